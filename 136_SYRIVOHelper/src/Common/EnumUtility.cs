using System;
using System.Linq;
using System.Reflection;

namespace SYRIVO.Helper.Common
{
    /// <summary>
    /// Hilfsfunktionen für Enum-Werte.
    /// </summary>
    public static class EnumUtility
    {
        /// <summary>
        /// Liefert die Textdarstellung eines Enum-Wertes, wie sie serialisiert wird: den Wert des
        /// EnumMember-Attributs (z.B. "10" für Oktober_10), sonst den Namen des Wertes. Ein Wert ohne
        /// eigenen Namen (z.B. kombinierte Flags) wird wie von ToString() geliefert.
        /// </summary>
        public static string ConvertToEnumString(Enum wert)
        {
            if (wert == null)
            {
                throw new ArgumentNullException(nameof(wert));
            }

            string name = wert.ToString();
            FieldInfo feld = wert.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (feld == null)
            {
                return name;
            }

            // Über die Attributdaten gelesen, damit keine Referenz auf System.Runtime.Serialization nötig ist.
            CustomAttributeData enumMember = feld.GetCustomAttributesData()
                .FirstOrDefault(a => a.AttributeType.FullName == "System.Runtime.Serialization.EnumMemberAttribute");
            if (enumMember != null)
            {
                CustomAttributeNamedArgument wertArgument = enumMember.NamedArguments.FirstOrDefault(a => a.MemberName == "Value");
                if (wertArgument.MemberInfo != null && wertArgument.TypedValue.Value is string text)
                {
                    return text;
                }
            }
            return name;
        }
    }
}
