using System.Configuration;
using SeltaRio.Security.Shim.Configuration.Base;

namespace SeltaRio.Security.Shim.Configuration.XXssProtection
{
    /// <summary>
    /// The X-XSS-Protection settings
    /// </summary>
    public class XXssProtectionElement : ConfigurationElement
    {
        /// <summary>
        /// The paths that get no X-XSS-Protection header
        /// </summary>
        [ConfigurationProperty("exclude")]
        public ExcludeElement Exclude => (ExcludeElement)this["exclude"];

        /// <summary>
        /// The filter switch, 0 or 1
        /// </summary>
        [ConfigurationProperty("value")]
        public int Value => (int)this["value"];

        /// <summary>
        /// Whether mode=block is added
        /// </summary>
        [ConfigurationProperty("block")]
        public bool Block => (bool)this["block"];
    }
}
