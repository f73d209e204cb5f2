namespace SYRIVO.Net.BL.MELTENEX
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    ///     Hilfsfunktionen zum einfachen Konvertieren von Enumerationswerten.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        ///     Zu einem Enumerationswert wird der Name des Enumerators zurückgegeben, welcher mit EnumMemberAttribute.Value
        ///     übereinstimmt.
        /// </summary>
        /// <param name="enumeration">
        ///     Enumerationswert
        /// </param>
        /// <param name="value">
        ///     EnumMemberAttribute.Value
        /// </param>
        /// <returns>
        ///     Name des Enumerators
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Parameter is not null.")]
        public static string GetNameByEnumMemberAttribute(this Enum enumeration, string value)
        {
            // Only public fields are searched, which for an enum are exactly its members; the
            // value of the enumeration argument serves only to supply the type.
            Type type = enumeration.GetType();
            string ret = string.Empty;

            foreach (FieldInfo field in type.GetFields())
            {
                var attributes =
                    field.GetCustomAttributes(typeof(EnumMemberAttribute), false);
                // Fields without EnumMemberAttribute are skipped, and only the first attribute of
                // a field is compared.
                if (attributes != null && attributes.Length > 0)
                {
                    if ((attributes[0] as EnumMemberAttribute).Value == value)
                    {
                        ret = field.Name;
                        break;
                    }
                }
            }

            // An empty string means no member carries the given value; the first match in field
            // order wins.
            return ret;
        }
    }
}
