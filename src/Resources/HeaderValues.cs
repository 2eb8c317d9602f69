namespace SeltaRio.Security.Shim.Resources
{
    /// <summary>
    /// The header names and header value tokens that the module writes
    /// </summary>
    public static class HeaderValues
    {
        /// <summary>
        /// The Expires header name
        /// </summary>
        public const string ExpiresHeader = "Expires";
        /// <summary>
        /// The Pragma header name
        /// </summary>
        public const string PragmaHeader = "Pragma";
        /// <summary>
        /// The no-cache cache directive
        /// </summary>
        public const string NoCache = "no-cache";
        /// <summary>
        /// The no-store cache directive
        /// </summary>
        public const string NoStore = "no-store";
        /// <summary>
        /// The must-revalidate cache directive
        /// </summary>
        public const string MustRevalidate = "must-revalidate";
        /// <summary>
        /// The proxy-revalidate cache directive
        /// </summary>
        public const string ProxyRevalidate = "proxy-revalidate";
        /// <summary>
        /// The private cache directive
        /// </summary>
        public const string Private = "private";
        /// <summary>
        /// The public cache directive
        /// </summary>
        public const string Public = "public";
        /// <summary>
        /// The Content-Security-Policy header name
        /// </summary>
        public const string CspHeader = "Content-Security-Policy";
        /// <summary>
        /// The Content-Security-Policy-Report-Only header name
        /// </summary>
        public const string CspReportOnlyHeader = "Content-Security-Policy-Report-Only";
        /// <summary>
        /// The default-src directive
        /// </summary>
        public const string CspDefaultSource = "default-src";
        /// <summary>
        /// The script-src directive
        /// </summary>
        public const string CspScriptSource = "script-src";
        /// <summary>
        /// The object-src directive
        /// </summary>
        public const string CspObjectSource = "object-src";
        /// <summary>
        /// The style-src directive
        /// </summary>
        public const string CspStyleSource = "style-src";
        /// <summary>
        /// The img-src directive
        /// </summary>
        public const string CspImageSource = "img-src";
        /// <summary>
        /// The media-src directive
        /// </summary>
        public const string CspMediaSource = "media-src";
        /// <summary>
        /// The frame-src directive
        /// </summary>
        public const string CspFrameSource = "frame-src";
        /// <summary>
        /// The font-src directive
        /// </summary>
        public const string CspFontSource = "font-src";
        /// <summary>
        /// The connect-src directive
        /// </summary>
        public const string CspConnectSource = "connect-src";
        /// <summary>
        /// The report-uri directive
        /// </summary>
        public const string CspReportUri = "report-uri";
        /// <summary>
        /// The 'unsafe-inline' source, quoted
        /// </summary>
        public const string CspUnsafeInline = "'unsafe-inline'";
        /// <summary>
        /// The 'unsafe-eval' source, quoted
        /// </summary>
        public const string CspUnsafeEval = "'unsafe-eval'";
        /// <summary>
        /// The none source keyword, unquoted
        /// </summary>
        public const string CspNone = "none";
        /// <summary>
        /// The self source keyword, unquoted
        /// </summary>
        public const string CspSelf = "self";
        /// <summary>
        /// The Strict-Transport-Security header name
        /// </summary>
        public const string HstsHeader = "Strict-Transport-Security";
        /// <summary>
        /// The max-age directive
        /// </summary>
        public const string HstsMaxAge = "max-age";
        /// <summary>
        /// The includeSubDomains directive
        /// </summary>
        public const string HstsIncludeSubDomains = "includeSubDomains";
        /// <summary>
        /// The X-Content-Type-Options header name
        /// </summary>
        public const string XContentTypeOptionsHeader = "X-Content-Type-Options";
        /// <summary>
        /// The nosniff value
        /// </summary>
        public const string XContentTypeOptionsNoSniff = "nosniff";
        /// <summary>
        /// The X-Frame-Options header name
        /// </summary>
        public const string XFrameOptionsHeader = "X-Frame-Options";
        /// <summary>
        /// The DENY value
        /// </summary>
        public const string XFrameOptionsDeny = "DENY";
        /// <summary>
        /// The SAMEORIGIN value
        /// </summary>
        public const string XFrameOptionsSameOrigin = "SAMEORIGIN";
        /// <summary>
        /// The ALLOW-FROM value
        /// </summary>
        public const string XFrameOptionsAllowFrom = "ALLOW-FROM";
        /// <summary>
        /// The X-XSS-Protection header name
        /// </summary>
        public const string XXssProtectionHeader = "X-XSS-Protection";
        /// <summary>
        /// The mode=block value
        /// </summary>
        public const string XXssProtectionBlockMode = "mode=block";
    }
}
