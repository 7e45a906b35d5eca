using System;
using System.ComponentModel;
using System.Globalization;

namespace Zalvazo.WPF.UserControls
{
    /// <summary>
    /// The HID usage and usage page that a control reads; XAML sets it as one attribute,
    /// "usage,page" in decimal, such as UsagePage="48,1".
    /// </summary>
    [TypeConverter(typeof(UsagePageConverter))]
    public struct UsagePage
    {
        public UsagePage(ushort usage, ushort page)
        {
            this.Usage = usage;
            this.Page = page;
        }

        public ushort Usage { get; }

        public ushort Page { get; }
    }

    /// <summary>
    /// Converts "usage,page" to a <see cref="UsagePage"/>.
    /// </summary>
    public class UsagePageConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text))
                return base.ConvertFrom(context, culture, value);
            string[] parts = text.Split(',');
            return new UsagePage(ushort.Parse(parts[0], CultureInfo.InvariantCulture), ushort.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }
}
