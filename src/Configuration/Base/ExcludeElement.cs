using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Base
{
    /// <summary>
    /// The paths that a header is not written for
    /// </summary>
    public class ExcludeElement : ConfigurationElement
    {
        /// <summary>
        /// The excluded relative path prefixes
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public LocationElementCollection Values => (LocationElementCollection)this[""];
    }
}
