using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Base
{
    /// <summary>
    /// A relative path prefix, such as "/static"
    /// </summary>
    public class LocationElement : ConfigurationElement
    {
        /// <summary>
        /// The relative path prefix
        /// </summary>
        [ConfigurationProperty("relativePath", IsKey = true)]
        public string RelativePath => (string)this["relativePath"];
    }
}
