using System.ComponentModel;
using System.Globalization;

namespace SeltaRio.Security.Shim
{
    /// <summary>
    /// Reads the XContentTypeOptions from configuration: the member's name or the header token, in any letter case
    /// </summary>
    public class XContentTypeOptionsConverter : EnumConverter
    {
        /// <summary>
        /// Creates the converter for XContentTypeOptions
        /// </summary>
        public XContentTypeOptionsConverter() : base(typeof(XContentTypeOptions))
        {
        }

        /// <summary>
        /// Converts a name or token such as the header writes it, hyphens dropped, to its member
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            return base.ConvertFrom(context, culture, text == null ? value : text.Replace("-", string.Empty));
        }
    }
}
