using System.Configuration;
using System.Web.Configuration;
using SeltaRio.Security.Shim.Configuration.Caching;
using SeltaRio.Security.Shim.Configuration.Csp;
using SeltaRio.Security.Shim.Configuration.Hsts;
using SeltaRio.Security.Shim.Configuration.XContentTypeOptions;
using SeltaRio.Security.Shim.Configuration.XFrameOptions;
using SeltaRio.Security.Shim.Configuration.XXssProtection;

namespace SeltaRio.Security.Shim.Configuration
{
    /// <summary>
    /// The secureHeaders section of the web.config
    /// </summary>
    public class ShimConfiguration : ConfigurationSection
    {
        /// <summary>
        /// Reads the secureHeaders section of the application's web.config
        /// </summary>
        public static ShimConfiguration GetConfiguration()
        {
            return (ShimConfiguration)WebConfigurationManager.GetSection("secureHeaders");
        }

        /// <summary>
        /// Whether the module writes any header
        /// </summary>
        [ConfigurationProperty("enabled")]
        public bool Enabled => (bool)this["enabled"];

        /// <summary>
        /// The Cache-Control, Expires and Pragma settings
        /// </summary>
        [ConfigurationProperty("caching")]
        public CachingElement Caching => (CachingElement)this["caching"];

        /// <summary>
        /// The Content-Security-Policy settings
        /// </summary>
        [ConfigurationProperty("contentSecurityPolicy")]
        public CspElement ContentSecurityPolicy => (CspElement)this["contentSecurityPolicy"];

        /// <summary>
        /// The Strict-Transport-Security settings
        /// </summary>
        [ConfigurationProperty("strictTransportSecurity")]
        public StrictTransportSecurityElement StrictTransportSecurity => (StrictTransportSecurityElement)this["strictTransportSecurity"];

        /// <summary>
        /// The X-Content-Type-Options settings
        /// </summary>
        [ConfigurationProperty("xContentTypeOptions")]
        public XContentTypeOptionsElement XContentTypeOptions => (XContentTypeOptionsElement)this["xContentTypeOptions"];

        /// <summary>
        /// The X-Frame-Options settings
        /// </summary>
        [ConfigurationProperty("xFrameOptions")]
        public XFrameOptionsElement XFrameOptions => (XFrameOptionsElement)this["xFrameOptions"];

        /// <summary>
        /// The X-XSS-Protection settings
        /// </summary>
        [ConfigurationProperty("xXssProtection")]
        public XXssProtectionElement XXssProtection => (XXssProtectionElement)this["xXssProtection"];
    }
}
