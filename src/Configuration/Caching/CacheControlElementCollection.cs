using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Caching
{
    /// <summary>
    /// The cache directives of a caching header, keyed by value
    /// </summary>
    public class CacheControlElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Creates an empty cache directive
        /// </summary>
        protected override ConfigurationElement CreateNewElement() => new AddElementCacheControl();

        /// <summary>
        /// Gives the value of a cache directive
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element) => ((AddElementCacheControl)element).Value;
    }
}
