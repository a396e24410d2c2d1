/*
 * Turns enum values into text and back using two sources: the CustomDisplayNameAttribute on each
 * enum field, and a '|'-separated resource string named after the enum type. GetCmdPrmText and
 * GetCmdPrmValue form a pair over the attribute names, and both fall back to the field name when a
 * field has no attribute. GetDispText reads the resource list by position. Each method catches all
 * exceptions and reports failure as a marker string or -1.
 */
namespace DataCommon
{
    using CS_APS.Properties;
    using System;

    public class EnumTextMgr
    {
        public static string GetCmdPrmText(object objEnum)
        {
            try
            {
                Type enumType = objEnum.GetType();
                // GetField returns null when the value has no field of that name, for example a
                // combined flag value. The call on that null then throws and lands in the catch.
                object[] customAttributes = enumType.GetField(objEnum.ToString()).GetCustomAttributes(typeof(CustomDisplayNameAttribute), false);
                if ((customAttributes != null) && (customAttributes.Length > 0))
                {
                    CustomDisplayNameAttribute attribute = customAttributes[0] as CustomDisplayNameAttribute;
                    if (attribute != null)
                    {
                        return attribute.DisplayName;
                    }
                }
                // A field without the attribute is shown by its own name.
                return objEnum.ToString();
            }
            catch (Exception)
            {
                // A null argument also ends here.
                return "*err2";
            }
        }

        public static string GetDispText(object objEnum)
        {
            try
            {
                Type type = objEnum.GetType();
                int num = 0;
                // num becomes the value's position in Enum.GetValues order, which sorts by
                // underlying value rather than by declaration order. The resource entries must
                // therefore follow that order.
                foreach (object enumValue in Enum.GetValues(type))
                {
                    if (enumValue.Equals(objEnum))
                    {
                        break;
                    }
                    num++;
                }
                // num reaches the count only when no value matched, meaning objEnum is not a
                // defined value of its type.
                if (num >= Enum.GetValues(type).Length)
                {
                    return "*err1";
                }
                // The resource key is the enum's simple type name. For example, a resource "A|B|C"
                // with the enum's third value gives num 2 and returns "C".
                string str = Resources.ResourceManager.GetString(type.Name);
                if ((str == null) || (str == ""))
                {
                    return "*err2";
                }
                string[] strArray = str.Split(new char[] { '|' });
                // "*err2" means the resource is missing or empty, "*err3" means it has too few
                // entries, and "*err4" means an exception was thrown.
                if ((strArray == null) || (strArray.Length <= num))
                {
                    return "*err3";
                }
                return strArray[num];
            }
            catch (Exception)
            {
                return "*err4";
            }
        }

        public static int GetCmdPrmValue(string strObjName, Type type)
        {
            try
            {
                foreach (object enumValue in Enum.GetValues(type))
                {
                    string name = "";
                    // Each field is compared by its attribute name when it has one and by its
                    // field name otherwise, the same choice GetCmdPrmText makes.
                    object[] customAttributes = type.GetField(enumValue.ToString()).GetCustomAttributes(typeof(CustomDisplayNameAttribute), false);
                    if ((customAttributes != null) && (customAttributes.Length > 0))
                    {
                        CustomDisplayNameAttribute attribute = customAttributes[0] as CustomDisplayNameAttribute;
                        if (attribute != null)
                        {
                            name = attribute.DisplayName;
                        }
                    }
                    else
                    {
                        name = enumValue.ToString();
                    }
                    if (strObjName == name)
                    {
                        // Only Byte, UInt16, Int16 and Int32 underlying types return the value.
                        // Any other underlying type gives -1 even when the name matches.
                        switch (Type.GetTypeCode(type))
                        {
                            case TypeCode.Byte:
                                return Convert.ToByte(enumValue);

                            case TypeCode.UInt16:
                                return Convert.ToUInt16(enumValue);

                            case TypeCode.Int16:
                                return Convert.ToInt16(enumValue);

                            case TypeCode.Int32:
                                return Convert.ToInt32(enumValue);
                        }
                        return -1;
                    }
                }
            }
            catch (Exception)
            {
                return -1;
            }
            // -1 here means no field's name matched strObjName.
            return -1;
        }
    }
}
