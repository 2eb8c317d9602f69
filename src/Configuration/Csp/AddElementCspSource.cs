using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Csp
{
    /// <summary>
    /// One source of a policy directive
    /// </summary>
    public class AddElementCspSource : ConfigurationElement
    {
        /// <summary>
        /// The source, such as self, none or a URI
        /// </summary>
        [ConfigurationProperty("value", IsKey = true)]
        public string Value => (string)this["value"];
    }
}
