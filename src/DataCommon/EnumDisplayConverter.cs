/*
 * Lets enum fields carry a display name through CustomDisplayNameAttribute and converts between
 * those names and enum values. EnumDisplayConverter extends EnumConverter: each direction tries
 * the display name first and falls back to the base converter, which works with field names.
 */
namespace DataCommon
{
    using CS_APS.Properties;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    internal class CustomDisplayNameAttribute : DisplayNameAttribute
    {
        public CustomDisplayNameAttribute(string DispplayName)
        {
            // DisplayNameValue is the inherited field that DisplayName returns, so setting it here
            // is how the text reaches readers of DisplayName.
            this.DisplayNameValue = DispplayName;
        }
    }

    public class EnumDisplayConverter : EnumConverter
    {
        public EnumDisplayConverter(Type type) : base(type)
        {
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string str = value as string;
            if (str != null)
            {
                // Each field's display name is compared exactly. A field without the attribute
                // gives null and never matches a string.
                foreach (FieldInfo info in base.EnumType.GetFields())
                {
                    if (str == this.GetDisplayName(info))
                    {
                        // Enum members are static fields, so reading with a null instance yields
                        // the enum value.
                        return info.GetValue(null);
                    }
                }
            }
            // A string with no display-name match, or a value that is not a string, goes to
            // EnumConverter, so a plain field name still converts.
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Enum.GetName returns null for a value with no named field, and the method then
                // goes straight to the base conversion.
                string name = Enum.GetName(base.EnumType, value);
                if (name != null)
                {
                    string displayName = this.GetDisplayName(base.EnumType.GetField(name));
                    if (displayName != null)
                    {
                        return displayName;
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        private string GetDisplayName(FieldInfo fi)
        {
            if (fi == null)
            {
                return null;
            }
            Attribute customAttribute = Attribute.GetCustomAttribute(fi, typeof(DataCommon.CustomDisplayNameAttribute));
            DataCommon.CustomDisplayNameAttribute attribute = customAttribute as DataCommon.CustomDisplayNameAttribute;
            if (attribute != null)
            {
                return attribute.DisplayName;
            }
            // Null tells both conversions to fall back to EnumConverter.
            return null;
        }
    }
}
