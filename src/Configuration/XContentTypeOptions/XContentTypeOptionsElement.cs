using System.Configuration;
using SeltaRio.Security.Shim.Configuration.Base;

namespace SeltaRio.Security.Shim.Configuration.XContentTypeOptions
{
    /// <summary>
    /// The X-Content-Type-Options settings
    /// </summary>
    public class XContentTypeOptionsElement : ConfigurationElement
    {
        /// <summary>
        /// The paths that get no X-Content-Type-Options header
        /// </summary>
        [ConfigurationProperty("exclude")]
        public ExcludeElement Exclude => (ExcludeElement)this["exclude"];

        /// <summary>
        /// The header value, such as nosniff
        /// </summary>
        [ConfigurationProperty("value")]
        public Shim.XContentTypeOptions Value => (Shim.XContentTypeOptions)this["value"];
    }
}
