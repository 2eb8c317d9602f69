using System.ComponentModel;

namespace SeltaRio.Security.Shim
{
    /// <summary>
    /// The cache-control header value to set
    /// </summary>
    [TypeConverter(typeof(CacheControlTypeConverter))]
    public enum CacheControlType
    {
        /// <summary>
        /// No cache-control value
        /// </summary>
        None = 0,
        /// <summary>
        /// Public cache-control value
        /// </summary>
        Public = 1,
        /// <summary>
        /// Private cache-control value
        /// </summary>
        Private = 2,
        /// <summary>
        /// NoCache cache-control value
        /// </summary>
        NoCache = 3,
        /// <summary>
        /// NoStore cache-control value
        /// </summary>
        NoStore = 4,
        /// <summary>
        /// MustRevalidate cache-control value
        /// </summary>
        MustRevalidate = 5,
        /// <summary>
        /// ProxyRevalidate cache-control value
        /// </summary>
        ProxyRevalidate = 6
    }
}
