using System.Configuration;
using SeltaRio.Security.Shim.Configuration.Base;

namespace SeltaRio.Security.Shim.Configuration.Csp
{
    /// <summary>
    /// The Content-Security-Policy settings
    /// </summary>
    public class CspElement : ConfigurationElement
    {
        /// <summary>
        /// Whether the header is written
        /// </summary>
        [ConfigurationProperty("enabled")]
        public bool Enabled => (bool)this["enabled"];

        /// <summary>
        /// Whether the policy goes out as Content-Security-Policy-Report-Only
        /// </summary>
        [ConfigurationProperty("reportOnly")]
        public bool ReportOnly => (bool)this["reportOnly"];

        /// <summary>
        /// The paths that get no policy
        /// </summary>
        [ConfigurationProperty("exclude")]
        public ExcludeElement Exclude => (ExcludeElement)this["exclude"];

        /// <summary>
        /// The default-src directive
        /// </summary>
        [ConfigurationProperty("defaultSource")]
        public CspSourceBaseElement DefaultSource => (CspSourceBaseElement)this["defaultSource"];

        /// <summary>
        /// The script-src directive
        /// </summary>
        [ConfigurationProperty("scriptSource")]
        public ScriptSourceElement ScriptSource => (ScriptSourceElement)this["scriptSource"];

        /// <summary>
        /// The object-src directive
        /// </summary>
        [ConfigurationProperty("objectSource")]
        public CspSourceBaseElement ObjectSource => (CspSourceBaseElement)this["objectSource"];

        /// <summary>
        /// The style-src directive
        /// </summary>
        [ConfigurationProperty("styleSource")]
        public StyleSourceElement StyleSource => (StyleSourceElement)this["styleSource"];

        /// <summary>
        /// The img-src directive
        /// </summary>
        [ConfigurationProperty("imageSource")]
        public CspSourceBaseElement ImageSource => (CspSourceBaseElement)this["imageSource"];

        /// <summary>
        /// The media-src directive
        /// </summary>
        [ConfigurationProperty("mediaSource")]
        public CspSourceBaseElement MediaSource => (CspSourceBaseElement)this["mediaSource"];

        /// <summary>
        /// The frame-src directive
        /// </summary>
        [ConfigurationProperty("frameSource")]
        public CspSourceBaseElement FrameSource => (CspSourceBaseElement)this["frameSource"];

        /// <summary>
        /// The font-src directive
        /// </summary>
        [ConfigurationProperty("fontSource")]
        public CspSourceBaseElement FontSource => (CspSourceBaseElement)this["fontSource"];

        /// <summary>
        /// The connect-src directive
        /// </summary>
        [ConfigurationProperty("connectSource")]
        public CspSourceBaseElement ConnectSource => (CspSourceBaseElement)this["connectSource"];

        /// <summary>
        /// The report-uri directive
        /// </summary>
        [ConfigurationProperty("reportUri")]
        public CspSourceBaseElement ReportUri => (CspSourceBaseElement)this["reportUri"];
    }
}
