using System.Configuration;
using SeltaRio.Security.Shim.Configuration.Base;

namespace SeltaRio.Security.Shim.Configuration.Caching
{
    /// <summary>
    /// The Cache-Control, Expires and Pragma settings
    /// </summary>
    public class CachingElement : ConfigurationElement
    {
        /// <summary>
        /// Whether any caching header is written
        /// </summary>
        [ConfigurationProperty("enabled")]
        public bool Enabled => (bool)this["enabled"];

        /// <summary>
        /// The paths that get no caching header
        /// </summary>
        [ConfigurationProperty("exclude")]
        public ExcludeElement Exclude => (ExcludeElement)this["exclude"];

        /// <summary>
        /// The Cache-Control settings
        /// </summary>
        [ConfigurationProperty("cacheControl")]
        public CacheControlElement CacheControl => (CacheControlElement)this["cacheControl"];

        /// <summary>
        /// The Expires settings
        /// </summary>
        [ConfigurationProperty("expires")]
        public ExpiresElement Expires => (ExpiresElement)this["expires"];

        /// <summary>
        /// The Pragma settings
        /// </summary>
        [ConfigurationProperty("pragma")]
        public CacheControlElement Pragma => (CacheControlElement)this["pragma"];
    }
}
