using System;
using System.ComponentModel;

namespace SeltaRio.Security.Shim
{
    /// <summary>
    /// The X-Content-Type-Options value to set
    /// </summary>
    [TypeConverter(typeof(XContentTypeOptionsConverter))]
    public enum XContentTypeOptions
    {
        /// <summary>
        /// No XContentTypeOptions value
        /// </summary>
        None = 0,
        /// <summary>
        /// NoSniff XContentTypeOptions value
        /// </summary>
        NoSniff
    }
}
