using System.ComponentModel;

namespace SeltaRio.Security.Shim
{
    /// <summary>
    /// The X-Frame-Options value to set
    /// </summary>
    [TypeConverter(typeof(XFrameOptionTypeConverter))]
    public enum XFrameOptionType
    {
        /// <summary>
        /// No XFrameOptions value
        /// </summary>
        None = 0,
        /// <summary>
        /// Deny XFrameOptions value
        /// </summary>
        Deny,
        /// <summary>
        /// SameOrigin XFrameOptions value
        /// </summary>
        SameOrigin,
        /// <summary>
        /// AllowFrom XFrameOptions value
        /// </summary>
        AllowFrom

    }
}
