using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Csp
{
    /// <summary>
    /// The script-src directive
    /// </summary>
    public class ScriptSourceElement : CspSourceBaseElement
    {
        /// <summary>
        /// Whether 'unsafe-inline' is added
        /// </summary>
        [ConfigurationProperty("unsafeInline")]
        public bool UnsafeInline => (bool)this["unsafeInline"];

        /// <summary>
        /// Whether 'unsafe-eval' is added
        /// </summary>
        [ConfigurationProperty("unsafeEval")]
        public bool UnsafeEval => (bool)this["unsafeEval"];
    }
}
