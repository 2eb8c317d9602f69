using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Csp
{
    /// <summary>
    /// The style-src directive
    /// </summary>
    public class StyleSourceElement : CspSourceBaseElement
    {
        /// <summary>
        /// Whether 'unsafe-inline' is added
        /// </summary>
        [ConfigurationProperty("unsafeInline")]
        public bool UnsafeInline => (bool)this["unsafeInline"];
    }
}
