using System;
using System.Globalization;

namespace SYRIVO.Helper.Common
{
    /// <summary>
    /// Erweiterungsmethoden für Zeichenketten.
    /// </summary>
    public static class StringErweiterungen
    {
        /// <summary>
        /// Setzt die Argumente in die Formatzeichenkette ein (wie string.Format, aktuelle Kultur).
        /// </summary>
        /// <param name="format">Die Formatzeichenkette.</param>
        /// <param name="args">Die einzusetzenden Werte.</param>
        /// <returns>Die formatierte Zeichenkette.</returns>
        public static string FormatString(this string format, params object[] args)
        {
            if (format == null)
            {
                throw new ArgumentNullException("format");
            }
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
