using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Caching
{
    /// <summary>
    /// A caching header made of cache directives: Cache-Control or Pragma
    /// </summary>
    public class CacheControlElement : ConfigurationElement
    {
        /// <summary>
        /// Whether the header is written
        /// </summary>
        [ConfigurationProperty("enabled")]
        public bool Enabled => (bool)this["enabled"];

        /// <summary>
        /// The cache directives
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public CacheControlElementCollection Values => (CacheControlElementCollection)this[""];
    }
}
