using System.Configuration;

namespace SeltaRio.Security.Shim.Configuration.Csp
{
    /// <summary>
    /// The sources of a policy directive, keyed by value
    /// </summary>
    public class CspSourceElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Creates an empty source
        /// </summary>
        protected override ConfigurationElement CreateNewElement() => new AddElementCspSource();

        /// <summary>
        /// Gives the value of a source
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element) => ((AddElementCspSource)element).Value;
    }
}
