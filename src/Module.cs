using System;
using System.Web;
using SeltaRio.Security.Shim.Configuration;
using SeltaRio.Security.Shim.Configuration.Base;
using SeltaRio.Security.Shim.Configuration.Caching;
using SeltaRio.Security.Shim.Configuration.Csp;
using SeltaRio.Security.Shim.Configuration.Hsts;
using SeltaRio.Security.Shim.Configuration.XContentTypeOptions;
using SeltaRio.Security.Shim.Configuration.XFrameOptions;
using SeltaRio.Security.Shim.Configuration.XXssProtection;
using SeltaRio.Security.Shim.Resources;
using System.Collections.Generic;
using System.Linq;

namespace SeltaRio.Security.Shim
{
    /// <summary>
    /// The HttpModule which adds security-related headers to all outbound responses
    /// </summary>
    public class Module :IHttpModule
    {
        /// <summary>
        /// Application-state keys. HttpApplicationState is shared by every module instance and
        /// request in the application, so anything stored under these keys is built once and then
        /// reused until it is removed.
        /// </summary>
        private const string CONFIG_KEY = "SecureHeadersConfiguration";
        private const string PATH_POCO_LIST = "SecureHeadersPathPocoList";
        /// <summary>
        /// The EXPIRES key is not read or written anywhere in this class; Expires is formatted from
        /// the configuration on every response instead.
        /// </summary>
        private const string EXPIRES_VALUE_KEY = "EXPIRESVALUE";
        private const string PRAGMA_VALUE_KEY = "PRAGMAVALUE";
        private const string CSP_VALUE_KEY = "CONTENTSECURITYPOLICYVALUE";
        private const string HSTS_VALUE_KEY = "STRICTTRANSPORTSECURITYVALUE";
        private const string XCONTENTTYPEOPTIONS_VALUE_KEY = "XCONTENTTYPEOPTIONSVALUE";
        private const string XFRAMEOPTIONS_VALUE_KEY = "XFRAMEOPTIONSVALUE";
        private const string X_XSSPROTECTION_VALUE_KEY = "XXSSPROTECTIONVALUE";
        /// <summary>
        /// Overwritten at the start of every PreSendRequestHeaders call. The set and get helpers
        /// below read this field and the context field, so they only work after the handler has
        /// assigned both.
        /// </summary>
        private ShimConfiguration config;
        /// <summary>
        /// Creates the shared dictionary on first access. It returns whatever is stored under
        /// PATH_POCO_LIST, which Dispose removes again.
        /// </summary>
        private Dictionary<string, RelativePathConfig> pathPOCOList
        {
            get
            {
                if (context.Application[PATH_POCO_LIST] == null)
                {
                    context.Application[PATH_POCO_LIST] = new Dictionary<string, RelativePathConfig>();
                }

                return (Dictionary<string, RelativePathConfig>)context.Application[PATH_POCO_LIST];

            }
        }
        /// <summary>
        /// The HttpContext of the response being processed. It is assigned in the handler and also
        /// checked by Dispose.
        /// </summary>
        private HttpContext context;
        /// <summary>
        /// Adds the Init method to the HttpModule, sets and loads the configuration for the module
        /// </summary>
        /// <param name="app">The HttpApplication running the module instance</param>
        public void Init(HttpApplication app)
        {
            // The configuration is loaded here so that it is already in application state before
            // the first response is sent. The handler is added after it, so that a configuration
            // that fails to load is answered with the host's error page.
            getConfiguration(app.Context);
            app.PreSendRequestHeaders += module_PreSendRequestHeaders;
        }

        /// <summary>
        /// Runs just before the response headers are sent. It first computes which headers apply to
        /// this path, then writes them. Headers go out in a fixed order: caching, CSP, HSTS,
        /// X-Content-Type-Options, X-Frame-Options, X-XSS-Protection.
        /// </summary>
        private void module_PreSendRequestHeaders(object sender, EventArgs e)
        {
            var app = sender as System.Web.HttpApplication;
            if (app == null)
            {
                return;
            }
            context = app.Context;
            if (context == null)
            {
                return;
            }
            // Comes from application state after the first load, so edits to the configuration are
            // not picked up while the application is running.
            config = getConfiguration(context);
            // if this isn't enabled, just do nothing
            if (!config.Enabled)
            {
                return;
            }
            var relativePath = getRelativeRequestPath();
            // Starts from RelativePathConfig's own defaults. The code below only sets the caching
            // flags and only turns the other header flags off.
            RelativePathConfig pathConfig = new RelativePathConfig();
            pathConfig.RelativePath = relativePath;
            // A caching flag is assigned only when both the caching section and that sub-setting
            // are enabled, and then it becomes true exactly when the path is not excluded.
            // Otherwise the flag keeps its default.
            if (config.Caching.Enabled)
            {
                var caching = !isPageExcluded(relativePath, config.Caching.Exclude.Values);
                if (config.Caching.CacheControl.Enabled)
                {
                    pathConfig.CacheControlEnabled = caching;
                }
                if (config.Caching.Expires.Enabled)
                {
                    pathConfig.CachingExpiresEnabled = caching;
                }
                if (config.Caching.Pragma.Enabled)
                {
                    pathConfig.CachingPragmaEnabled = caching;
                }
            }
            // CSP is the one header whose section Enabled flag is checked here; the other headers
            // depend only on their exclusion lists and the RelativePathConfig defaults.
            if (!config.ContentSecurityPolicy.Enabled || isPageExcluded(relativePath, config.ContentSecurityPolicy.Exclude.Values))
            {
                pathConfig.ContentSecurityPolicyEnabled = false;
            }
            if (isPageExcluded(relativePath, config.XContentTypeOptions.Exclude.Values))
            {
                pathConfig.XContentTypeOptionsEnabled = false;
            }
            if (isPageExcluded(relativePath, config.StrictTransportSecurity.Exclude.Values))
            {
                pathConfig.StrictTransportSecurityEnabled = false;
            }
            if (isPageExcluded(relativePath, config.XFrameOptions.Exclude.Values))
            {
                pathConfig.XFrameOptionsEnabled = false;
            }
            if (isPageExcluded(relativePath, config.XXssProtection.Exclude.Values))
            {
                pathConfig.XXssProtectionEnabled = false;
            }
            // Any one of the three caching flags being true is enough to enter setCachingHeaders.
            // That method then checks each flag separately.
            if (pathConfig.CacheControlEnabled || pathConfig.CachingExpiresEnabled || pathConfig.CachingPragmaEnabled)
            {
                setCachingHeaders(pathConfig);
            }
            if (pathConfig.ContentSecurityPolicyEnabled)
            {
                setCspHeader(pathConfig);
            }
            if (pathConfig.StrictTransportSecurityEnabled)
            {
                setHstsHeader(pathConfig);
            }
            if (pathConfig.XContentTypeOptionsEnabled)
            {
                setXContentTypeOptionsHeader(pathConfig);
            }
            if (pathConfig.XFrameOptionsEnabled)
            {
                setXFrameOptionsHeader(pathConfig);
            }
            if (pathConfig.XXssProtectionEnabled)
            {
                setXXssProtectionHeader(pathConfig);
            }
        }

        /// <summary>
        /// Dispose of the module, this doesn't remove the HttpApplication object, it just clears out the cached POCO list
        /// </summary>
        public void Dispose()
        {
            // If no response has been handled, context is still null and application state is left
            // untouched.
            if (context == null)
            {
                return;
            }
            context.Application.Remove(PATH_POCO_LIST);
        }


        /// <summary>
        /// Loads the configuration on the first call and stores it with Application.Add. Every
        /// later call returns that same stored instance.
        /// </summary>
        private ShimConfiguration getConfiguration(HttpContext context)
        {
            ShimConfiguration configuration = null;
            if (context.Application[CONFIG_KEY] == null)
            {
                configuration = ShimConfiguration.GetConfiguration();
                context.Application.Add(CONFIG_KEY, configuration);
            }
            else
            {
                configuration = (ShimConfiguration)context.Application[CONFIG_KEY];
            }
            return configuration;
        }

        /// <summary>
        /// Case-insensitive prefix match against each configured location, stopping at the first
        /// hit. An empty collection means not excluded. Example: "/Admin/Users" is excluded by a
        /// location of "/admin", and so is "/administrator", because only StartsWith is tested.
        /// </summary>
        private bool isPageExcluded(string relativePath, LocationElementCollection locations)
        {
            var excluded = false;
            if (locations.Count == 0)
            {
                return excluded;
            }
            foreach (LocationElement location in locations)
            {
                excluded = relativePath.StartsWith(location.RelativePath, StringComparison.OrdinalIgnoreCase);
                if (excluded)
                {
                    break;
                }
            }
            return excluded;
        }
        
        /// <summary>
        /// Without route data, this is Request.Path. With MVC route data, the route values are
        /// joined with "/" in the order the value collection enumerates them. Example: controller
        /// "Home" and action "Index" give "/Home/Index". Exclusion locations must match that form.
        /// </summary>
        private string getRelativeRequestPath()
        {
            var path = context.Request.Path;
            // handle the MVC case
            if(context.Request.RequestContext!=null 
                && context.Request.RequestContext.RouteData!=null
                && context.Request.RequestContext.RouteData.Values != null
                && context.Request.RequestContext.RouteData.Values.Values!=null
                && context.Request.RequestContext.RouteData.Values.Values.Count > 0)
            {
                path=String.Format("/{0}",String.Join("/", context.Request.RequestContext.RouteData.Values.Values));
            }
            
            return path;
        }

        private void setCachingHeaders(RelativePathConfig pathConfig)
        {
            if (pathConfig.CacheControlEnabled)
            {
                // cache-control
                foreach (AddElementCacheControl add in config.Caching.CacheControl.Values)
                {
                    var value = add.Value;
                    if (value == CacheControlType.NoCache)
                    {
                        context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    }
                    if (value == CacheControlType.NoStore)
                    {
                        context.Response.Cache.SetNoStore();
                    }
                    if (value == CacheControlType.MustRevalidate)
                    {
                        context.Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                    }
                    if (value == CacheControlType.ProxyRevalidate)
                    {
                        context.Response.Cache.SetRevalidation(HttpCacheRevalidation.ProxyCaches);
                    }
                    if (value == CacheControlType.Private)
                    {
                        context.Response.Cache.SetCacheability(HttpCacheability.Private);
                    }
                    if (value == CacheControlType.Public)
                    {
                        context.Response.Cache.SetCacheability(HttpCacheability.Public);
                    }
                }
            }
            if (pathConfig.CachingExpiresEnabled)
            {
                // expires
                context.Response.AddHeader(HeaderValues.ExpiresHeader, config.Caching.Expires.Value.ToString());
            }
            if (pathConfig.CachingPragmaEnabled)
            {
                // Because pathConfig is created new for each response, this check always passes.
                // The value itself is then read from the application-state cache.
                if (string.IsNullOrEmpty(pathConfig.CachingPragmaHeaderValue))
                {
                    pathConfig.CachingPragmaHeaderValue = getPragmaHeaderValue(config.Caching.Pragma, context);
                }
                // pragma
                context.Response.AddHeader(HeaderValues.PragmaHeader, pathConfig.CachingPragmaHeaderValue);
            }
        }
        private string getPragmaHeaderValue(CacheControlElement e, HttpContext context)
        {
            if (context.Application[PRAGMA_VALUE_KEY] == null)
            {
                string value = string.Empty;
                foreach (AddElementCacheControl add in e.Values)
                {
                    value = $"{value}{getCacheItemValue(add.Value)}, ";
                }

                value = value.TrimEnd(',', ' ');
                context.Application[PRAGMA_VALUE_KEY] = value;
                return value;
            }
            return context.Application[PRAGMA_VALUE_KEY].ToString();
        }
        /// <summary>
        /// Maps each enum member to its keyword string from HeaderValues. None, or any undefined
        /// value, maps to an empty string.
        /// </summary>
        private string getCacheItemValue(CacheControlType type)
        {
            switch (type)
            {
                case CacheControlType.MustRevalidate:
                    return HeaderValues.MustRevalidate;
                case CacheControlType.NoCache:
                    return HeaderValues.NoCache;
                case CacheControlType.NoStore:
                    return HeaderValues.NoStore;
                case CacheControlType.Private:
                    return HeaderValues.Private;
                case CacheControlType.ProxyRevalidate:
                    return HeaderValues.ProxyRevalidate;
                case CacheControlType.Public:
                    return HeaderValues.Public;
                default:
                    return string.Empty;
            }

        }
        private void setCspHeader(RelativePathConfig pathConfig)
        {
            if (string.IsNullOrEmpty(pathConfig.CSPHeaderValue))
            {
                pathConfig.CSPHeaderValue = getCspHeaderValue(config.ContentSecurityPolicy,context);
            }
            // ReportOnly chooses between the report-only header name and the enforcing one. The
            // value is the same either way.
            var cspHeaderName = config.ContentSecurityPolicy.ReportOnly 
                ? HeaderValues.CspReportOnlyHeader : HeaderValues.CspHeader;
            context.Response.AddHeader(cspHeaderName, pathConfig.CSPHeaderValue);

        }
        /// <summary>
        /// Appends the enabled directives in a fixed order, from default-src through report-uri,
        /// regardless of their order in the configuration.
        /// </summary>
        private string getCspHeaderValue(CspElement e, HttpContext context)
        {
            if (context.Application[CSP_VALUE_KEY] == null)
            {
                var value = string.Empty;
                // default source
                if (e.DefaultSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspDefaultSource, e.DefaultSource)}";
                }
                // script-src
                if (e.ScriptSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspScriptSource, e.ScriptSource)}";
                }
                // object-src
                if (e.ObjectSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspObjectSource, e.ObjectSource)}";
                }
                // style-src
                if (e.StyleSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspStyleSource, e.StyleSource)}";
                }
                // img-src
                if (e.ImageSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspImageSource, e.ImageSource)}";
                }
                // media-src
                if (e.MediaSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspMediaSource, e.MediaSource)}";
                }
                // frame-src
                if (e.FrameSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspFrameSource, e.FrameSource)}";
                }
                // font-src
                if (e.FontSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspFontSource, e.FontSource)}";
                }
                // connect-src
                if(e.ConnectSource.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspConnectSource, e.ConnectSource)}";
                }
                // report-uri
                if (e.ReportUri.Enabled)
                {
                    value = $"{value}{getCSPDirective(HeaderValues.CspReportUri, e.ReportUri)}";
                }
                // Each directive ends in " ; ", so collapsing " ;" and trimming turns "default-src
                // 'self' ; img-src * ; " into "default-src 'self'; img-src *;". If no directive is
                // enabled, an empty string is cached and sent.
                value = value.Replace(" ;", ";");
                value = value.Trim();
                context.Application[CSP_VALUE_KEY] = value;
                return value;
            }
            return context.Application[CSP_VALUE_KEY].ToString();
        }
        /// <summary>
        /// Returns the directive name, then each configured source, then any unsafe keywords, each
        /// followed by a space, and finally "; ". The unsafe keywords apply only to script-src
        /// (inline and eval) and style-src (inline only). Other elements, including report-uri, get
        /// just their values.
        /// </summary>
        private string getCSPDirective(string directive, CspSourceBaseElement sourceElement)
        {
            var value = $"{directive} ";
            foreach (AddElementCspSource add in sourceElement.Values)
            {
                value = $"{value}{getCSPItemValue(add.Value)} ";
            }
            if (sourceElement is ScriptSourceElement)
            {
                if (((ScriptSourceElement)sourceElement).UnsafeInline)
                {
                    value = $"{value}{HeaderValues.CspUnsafeInline} ";
                }
                if (((ScriptSourceElement)sourceElement).UnsafeEval)
                {
                    value = $"{value}{HeaderValues.CspUnsafeEval} ";
                }
            }
            else if (sourceElement is StyleSourceElement)
            {
                if (((StyleSourceElement)sourceElement).UnsafeInline)
                {
                    value = $"{value}{HeaderValues.CspUnsafeInline} ";
                }
            }
            value = $"{value}; ";
            return value;
        }
        /// <summary>
        /// The none and self keywords are matched case-insensitively and returned quoted, in
        /// HeaderValues' spelling. Example: "SELF" becomes the CspSelf constant in single quotes.
        /// Any other source, such as a host or scheme, passes through unchanged.
        /// </summary>
        private string getCSPItemValue(string item)
        {
            if (String.Compare(item, HeaderValues.CspNone, true) == 0)
            {
                return $"'{HeaderValues.CspNone}'";
            }
            if (String.Compare(item, HeaderValues.CspSelf, true) == 0)
            {
                return $"'{HeaderValues.CspSelf}'";
            }
            return item;
        }
        private void setHstsHeader(RelativePathConfig pathConfig)
        {
            // The value is taken from the application-state cache; only the header name comes from
            // HeaderValues.
            if (string.IsNullOrEmpty(pathConfig.HstsHeaderValue))
            {
                pathConfig.HstsHeaderValue = getHstsHeaderValue(config.StrictTransportSecurity, context);
            }
            context.Response.AddHeader(HeaderValues.HstsHeader, pathConfig.HstsHeaderValue);
        }
        private string getHstsHeaderValue(StrictTransportSecurityElement e, HttpContext context)
        {
            // The HSTS value is computed once per application. For example, a MaxAge of 31536000
            // with IncludeSubDomains gives "max-age=31536000; includeSubDomains".
            if (context.Application[HSTS_VALUE_KEY] == null)
            {
                // MaxAge is written exactly as the configuration holds it. IncludeSubDomains is
                // appended after "; " only when it is set.
                string value = string.Format("{0}={1}", HeaderValues.HstsMaxAge, e.MaxAge);
                if (e.IncludeSubDomains)
                {
                    value = $"{value}; {HeaderValues.HstsIncludeSubDomains}";
                }
                context.Application[HSTS_VALUE_KEY] = value;
                return value;
            }
            return context.Application[HSTS_VALUE_KEY].ToString();
        }
        private void setXContentTypeOptionsHeader(RelativePathConfig pathConfig)
        {
            // The cached value comes from getContentTypeOptionsHeaderValue. An enum value of None
            // produces an empty header value.
            if (string.IsNullOrEmpty(pathConfig.ContentTypeOptionsHeaderValue))
            {
                pathConfig.ContentTypeOptionsHeaderValue = getContentTypeOptionsHeaderValue(config.XContentTypeOptions, context);
            }
            context.Response.AddHeader(HeaderValues.XContentTypeOptionsHeader, pathConfig.ContentTypeOptionsHeaderValue);
        }
        private string getContentTypeOptionsHeaderValue(XContentTypeOptionsElement e, HttpContext context)
        {
            if (context.Application[XCONTENTTYPEOPTIONS_VALUE_KEY] == null)
            {
                string value = getContentTypeOptionValue(e.Value);
                context.Application[XCONTENTTYPEOPTIONS_VALUE_KEY] = value;
                return value;
            }
            return context.Application[XCONTENTTYPEOPTIONS_VALUE_KEY].ToString();
        }
        /// <summary>
        /// NoSniff is the only member that produces text; None and anything else give an empty
        /// string.
        /// </summary>
        private string getContentTypeOptionValue(XContentTypeOptions type)
        {
            if (type == XContentTypeOptions.NoSniff)
            {
                return HeaderValues.XContentTypeOptionsNoSniff;
            }
            return string.Empty;
        }
        private void setXFrameOptionsHeader(RelativePathConfig pathConfig)
        {
            if (string.IsNullOrEmpty(pathConfig.XFrameOptionsHeaderValue))
            {
                pathConfig.XFrameOptionsHeaderValue = getXFrameOptionsHeaderValue(config.XFrameOptions, context);
            }
            context.Response.AddHeader(HeaderValues.XFrameOptionsHeader, pathConfig.XFrameOptionsHeaderValue);
        }
        private string getXFrameOptionsHeaderValue(XFrameOptionsElement e, HttpContext context)
        {
            if (context.Application[XFRAMEOPTIONS_VALUE_KEY] == null)
            {
                string value = getXFrameOptionsValue(e.Value);
                if (e.Value == XFrameOptionType.AllowFrom)
                {
                    value = $"{value} {e.AllowFromUri}";
                }
                context.Application[XFRAMEOPTIONS_VALUE_KEY] = value;
                return value;
            }
            return context.Application[XFRAMEOPTIONS_VALUE_KEY].ToString();
        }
        /// <summary>
        /// Maps the enum to its HeaderValues keyword. None falls through to an empty string.
        /// </summary>
        private string getXFrameOptionsValue(XFrameOptionType type)
        {
            switch(type)
            {
                case XFrameOptionType.AllowFrom:
                    return HeaderValues.XFrameOptionsAllowFrom;
                case XFrameOptionType.Deny:
                    return HeaderValues.XFrameOptionsDeny;
                case XFrameOptionType.SameOrigin:
                    return HeaderValues.XFrameOptionsSameOrigin;
                default:
                    return string.Empty;
            }
        }
        private void setXXssProtectionHeader(RelativePathConfig pathConfig)
        {
            if (string.IsNullOrEmpty(pathConfig.XXssProtectionHeaderValue))
            {
                pathConfig.XXssProtectionHeaderValue = getXXssProtectionHeaderValue(config.XXssProtection,context);
            }
            context.Response.AddHeader(HeaderValues.XXssProtectionHeader, pathConfig.XXssProtectionHeaderValue);
        }
        /// <summary>
        /// Starts from the configured Value's string form. When Block is set, the block-mode
        /// keyword is appended after "; ". The result is stored in application state on the first
        /// call and reused afterwards.
        /// </summary>
        private string getXXssProtectionHeaderValue(XXssProtectionElement e, HttpContext context)
        {
            if (context.Application[X_XSSPROTECTION_VALUE_KEY] == null)
            {
                string value = e.Value.ToString();
                if (e.Block)
                {
                    value = $"{value}; {HeaderValues.XXssProtectionBlockMode}";
                }
                context.Application[X_XSSPROTECTION_VALUE_KEY] = value;
                return value;
            }
            return context.Application[X_XSSPROTECTION_VALUE_KEY].ToString();
        }
    }
}
