using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Caching
{
    /// <summary>
    /// One cache directive
    /// </summary>
    public class AddElementCacheControl : ConfigurationElement
    {
        /// <summary>
        /// The cache directive, such as no-cache
        /// </summary>
        [ConfigurationProperty("value", IsKey = true)]
        public CacheControlType Value => (CacheControlType)this["value"];
    }
}
