using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Caching
{
    /// <summary>
    /// The Expires settings
    /// </summary>
    public class ExpiresElement : ConfigurationElement
    {
        /// <summary>
        /// Whether the header is written
        /// </summary>
        [ConfigurationProperty("enabled")]
        public bool Enabled => (bool)this["enabled"];

        /// <summary>
        /// The value written as it is, such as -1 or 0
        /// </summary>
        [ConfigurationProperty("value")]
        public int Value => (int)this["value"];
    }
}
