using System.Configuration;
using SeltaRio.Security.Shim.Configuration.Base;

namespace SeltaRio.Security.Shim.Configuration.Hsts
{
    /// <summary>
    /// The Strict-Transport-Security settings
    /// </summary>
    public class StrictTransportSecurityElement : ConfigurationElement
    {
        /// <summary>
        /// The paths that get no Strict-Transport-Security header
        /// </summary>
        [ConfigurationProperty("exclude")]
        public ExcludeElement Exclude => (ExcludeElement)this["exclude"];

        /// <summary>
        /// The max-age in seconds
        /// </summary>
        [ConfigurationProperty("maxAge")]
        public int MaxAge => (int)this["maxAge"];

        /// <summary>
        /// Whether includeSubDomains is added
        /// </summary>
        [ConfigurationProperty("includeSubDomains")]
        public bool IncludeSubDomains => (bool)this["includeSubDomains"];
    }
}
