using System.Configuration;
using SeltaRio.Security.Shim.Configuration.Base;

namespace SeltaRio.Security.Shim.Configuration.XFrameOptions
{
    /// <summary>
    /// The X-Frame-Options settings
    /// </summary>
    public class XFrameOptionsElement : ConfigurationElement
    {
        /// <summary>
        /// The paths that get no X-Frame-Options header
        /// </summary>
        [ConfigurationProperty("exclude")]
        public ExcludeElement Exclude => (ExcludeElement)this["exclude"];

        /// <summary>
        /// The header value, such as SAMEORIGIN
        /// </summary>
        [ConfigurationProperty("value")]
        public XFrameOptionType Value => (XFrameOptionType)this["value"];

        /// <summary>
        /// The URI written after ALLOW-FROM
        /// </summary>
        [ConfigurationProperty("allowFromUri")]
        public string AllowFromUri => (string)this["allowFromUri"];
    }
}
