using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Base
{
    /// <summary>
    /// The relative path prefixes of an exclude element, keyed by relativePath
    /// </summary>
    public class LocationElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Creates an empty location
        /// </summary>
        protected override ConfigurationElement CreateNewElement() => new LocationElement();

        /// <summary>
        /// Gives the relative path of a location
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element) => ((LocationElement)element).RelativePath;
    }
}
