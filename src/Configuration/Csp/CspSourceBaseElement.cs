using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Csp
{
    /// <summary>
    /// A policy directive and its sources
    /// </summary>
    public class CspSourceBaseElement : ConfigurationElement
    {
        /// <summary>
        /// Whether the directive is written
        /// </summary>
        [ConfigurationProperty("enabled")]
        public bool Enabled => (bool)this["enabled"];

        /// <summary>
        /// The sources of the directive
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public CspSourceElementCollection Values => (CspSourceElementCollection)this[""];
    }
}
