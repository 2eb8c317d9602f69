namespace SeltaRio.Security.Shim
{
    /// <summary>
    /// The headers to write, and their values, for the response to one relative path
    /// </summary>
    public class RelativePathConfig
    {
        /// <summary>
        /// The relative path of the request
        /// </summary>
        public string RelativePath { get; set; }
        /// <summary>
        /// Whether the Cache-Control header is written; off until caching switches it on
        /// </summary>
        public bool CacheControlEnabled { get; set; }
        /// <summary>
        /// Whether the Expires header is written; off until caching switches it on
        /// </summary>
        public bool CachingExpiresEnabled { get; set; }
        /// <summary>
        /// Whether the Pragma header is written; off until caching switches it on
        /// </summary>
        public bool CachingPragmaEnabled { get; set; }
        /// <summary>
        /// Whether the Content-Security-Policy header is written
        /// </summary>
        public bool ContentSecurityPolicyEnabled { get; set; } = true;
        /// <summary>
        /// Whether the Strict-Transport-Security header is written
        /// </summary>
        public bool StrictTransportSecurityEnabled { get; set; } = true;
        /// <summary>
        /// Whether the X-Content-Type-Options header is written
        /// </summary>
        public bool XContentTypeOptionsEnabled { get; set; } = true;
        /// <summary>
        /// Whether the X-Frame-Options header is written
        /// </summary>
        public bool XFrameOptionsEnabled { get; set; } = true;
        /// <summary>
        /// Whether the X-XSS-Protection header is written
        /// </summary>
        public bool XXssProtectionEnabled { get; set; } = true;
        /// <summary>
        /// The Pragma header value
        /// </summary>
        public string CachingPragmaHeaderValue { get; set; }
        /// <summary>
        /// The Content-Security-Policy header value
        /// </summary>
        public string CSPHeaderValue { get; set; }
        /// <summary>
        /// The Strict-Transport-Security header value
        /// </summary>
        public string HstsHeaderValue { get; set; }
        /// <summary>
        /// The X-Content-Type-Options header value
        /// </summary>
        public string ContentTypeOptionsHeaderValue { get; set; }
        /// <summary>
        /// The X-Frame-Options header value
        /// </summary>
        public string XFrameOptionsHeaderValue { get; set; }
        /// <summary>
        /// The X-XSS-Protection header value
        /// </summary>
        public string XXssProtectionHeaderValue { get; set; }
    }
}
