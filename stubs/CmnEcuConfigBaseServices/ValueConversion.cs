// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): converts parameter values to and from their invariant text form.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Parameter types are bool, integers, floating point numbers, string and enums, each also nullable.
    /// Texts are "true"/"false", invariant numbers and enum member names.
    /// </summary>
    internal static class ValueConversion
    {
        internal const string BooleanValue = "BOOLEAN-VALUE";
        internal const string IntegerValue = "INTEGER-VALUE";
        internal const string FloatValue = "FLOAT-VALUE";
        internal const string EnumerationValue = "ENUMERATION-VALUE";
        internal const string TextualValue = "TEXTUAL-VALUE";

        internal static bool IsSupported(Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain.IsEnum)
            {
                return true;
            }

            switch (Type.GetTypeCode(plain))
            {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.Double:
                case TypeCode.String:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The value of a parameter that was never set: null for nullable types and string, the first
        /// declared member of an enum, else 0 or false.
        /// </summary>
        internal static object DefaultValue(Type type)
        {
            if (!type.IsValueType || Nullable.GetUnderlyingType(type) != null)
            {
                return null;
            }

            if (type.IsEnum)
            {
                FieldInfo first = type.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
                return first != null ? first.GetValue(null) : Activator.CreateInstance(type);
            }

            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// The AUTOSAR value element a parameter of this type is written as.
        /// </summary>
        internal static string ElementName(Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain.IsEnum)
            {
                return EnumerationValue;
            }

            switch (Type.GetTypeCode(plain))
            {
                case TypeCode.Boolean:
                    return BooleanValue;
                case TypeCode.Double:
                    return FloatValue;
                case TypeCode.String:
                    return TextualValue;
                default:
                    return IntegerValue;
            }
        }

        /// <summary>
        /// The DEST of a parameter's DEFINITION-REF, e.g. "INTEGER-PARAM-DEF".
        /// </summary>
        internal static string DefinitionDestination(Type type)
        {
            switch (ElementName(type))
            {
                case BooleanValue:
                    return "BOOLEAN-PARAM-DEF";
                case FloatValue:
                    return "FLOAT-PARAM-DEF";
                case EnumerationValue:
                    return "ENUMERATION-PARAM-DEF";
                case TextualValue:
                    return "STRING-PARAM-DEF";
                default:
                    return "INTEGER-PARAM-DEF";
            }
        }

        /// <summary>
        /// A readable name of the type for messages ("integer", "boolean", "EnumOsCounterType").
        /// </summary>
        internal static string TypeDescription(Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain.IsEnum)
            {
                return "member of " + plain.Name;
            }

            switch (ElementName(plain))
            {
                case BooleanValue:
                    return "boolean (true/false)";
                case FloatValue:
                    return "floating point number";
                case IntegerValue:
                    return "integer of type " + plain.Name;
                default:
                    return "text";
            }
        }

        /// <summary>
        /// Writes a value as text; false for a value that has no text form (NaN, infinity, an enum value
        /// that is no declared member).
        /// </summary>
        internal static bool TryFormat(object value, out string text)
        {
            text = null;
            if (value == null)
            {
                return false;
            }

            Type type = value.GetType();
            if (type.IsEnum)
            {
                text = Enum.GetName(type, value);
                return text != null;
            }

            switch (value)
            {
                case string stringValue:
                    text = stringValue;
                    return true;
                case bool boolValue:
                    text = boolValue ? "true" : "false";
                    return true;
                case double doubleValue:
                    text = doubleValue.ToString("R", CultureInfo.InvariantCulture);
                    return double.IsFinite(doubleValue);
                case IFormattable formattable:
                    text = formattable.ToString(null, CultureInfo.InvariantCulture);
                    return true;
                default:
                    text = value.ToString();
                    return false;
            }
        }

        /// <summary>
        /// Reads a value of the given type from its text; false when the text is no such value.
        /// An empty text gives null for a nullable type.
        /// </summary>
        internal static bool TryParse(string text, Type type, out object value)
        {
            value = null;
            Type underlying = Nullable.GetUnderlyingType(type);
            Type plain = underlying ?? type;
            if (plain == typeof(string))
            {
                value = text ?? string.Empty;
                return true;
            }

            string trimmed = (text ?? string.Empty).Trim();
            if (underlying != null && trimmed.Length == 0)
            {
                return true;
            }

            if (plain.IsEnum)
            {
                if (Enum.GetNames(plain).Contains(trimmed, StringComparer.Ordinal))
                {
                    value = Enum.Parse(plain, trimmed);
                    return true;
                }

                return false;
            }

            switch (Type.GetTypeCode(plain))
            {
                case TypeCode.Boolean:
                    return TryParseBoolean(trimmed, out value);
                case TypeCode.Double:
                    double doubleValue;
                    if (!double.TryParse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue))
                    {
                        return false;
                    }

                    value = doubleValue;
                    return true;
                default:
                    return TryParseInteger(trimmed, plain, out value);
            }
        }

        private static bool TryParseBoolean(string text, out object value)
        {
            value = null;
            if (string.Equals(text, "true", StringComparison.OrdinalIgnoreCase))
            {
                value = true;
            }
            else if (string.Equals(text, "false", StringComparison.OrdinalIgnoreCase))
            {
                value = false;
            }

            return value != null;
        }

        private static bool TryParseInteger(string text, Type type, out object value)
        {
            value = null;
            try
            {
                long longValue = long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
                value = Convert.ChangeType(longValue, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }
    }
}
