namespace SYRIVO.Net.Global.IO.Csv.Objecter.Converter
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Standardkonvertierer zwischen Csv-Text und Eigenschaftswert. Zahlen und Datum werden in der
    /// aktuellen Kultur geschrieben (wie die Konvertierer der Module) und tolerant gelesen
    /// (siehe leseKommazahl, leseDatum); ein leerer Text ergibt bei
    /// Nullable-Typen und Referenztypen null, bei Werttypen den Standardwert. Ein Datum ohne
    /// Uhrzeit wird nur als Datum geschrieben.
    /// </summary>
    public class StandardKonvertierer<ZuKonvertierenderTyp> : IKonvertierer<ZuKonvertierenderTyp>
    {
        private static readonly Type s_typ = typeof(ZuKonvertierenderTyp);

        /// <summary>
        /// Der Typ ohne Nullable-Hülle.
        /// </summary>
        private static readonly Type s_basisTyp = Nullable.GetUnderlyingType(s_typ) ?? s_typ;

        public ZuKonvertierenderTyp TextZuFeld(string von)
        {
            if (s_typ == typeof(string))
            {
                return (ZuKonvertierenderTyp)(object)von;
            }

            if (string.IsNullOrWhiteSpace(von))
            {
                return default(ZuKonvertierenderTyp);
            }

            string text = von.Trim();
            CultureInfo kultur = CultureInfo.CurrentCulture;
            object wert;

            if (s_basisTyp.IsEnum)
            {
                wert = Enum.Parse(s_basisTyp, text, true);
            }
            else if (s_basisTyp == typeof(bool))
            {
                wert = leseWahrheitswert(text);
            }
            else if (s_basisTyp == typeof(DateTime))
            {
                wert = leseDatum(text, kultur);
            }
            else if (s_basisTyp == typeof(decimal) || s_basisTyp == typeof(double) || s_basisTyp == typeof(float))
            {
                wert = leseKommazahl(text, kultur);
            }
            else if (s_basisTyp == typeof(Guid))
            {
                wert = Guid.Parse(text);
            }
            else if (typeof(IConvertible).IsAssignableFrom(s_basisTyp))
            {
                wert = Convert.ChangeType(text, s_basisTyp, kultur);
            }
            else
            {
                wert = TypeDescriptor.GetConverter(s_basisTyp).ConvertFromString(null, kultur, text);
            }
            return (ZuKonvertierenderTyp)wert;
        }

        public string FeldZuText(ZuKonvertierenderTyp von)
        {
            object wert = von;
            if (wert == null)
            {
                return string.Empty;
            }

            CultureInfo kultur = CultureInfo.CurrentCulture;
            if (wert is DateTime)
            {
                DateTime datum = (DateTime)wert;
                return datum.TimeOfDay == TimeSpan.Zero ? datum.ToString("d", kultur) : datum.ToString(kultur);
            }
            if (wert is bool)
            {
                return ((bool)wert) ? "Ja" : "Nein";
            }
            if (wert is IFormattable)
            {
                return ((IFormattable)wert).ToString(null, kultur);
            }
            return wert.ToString();
        }

        /// <summary>
        /// Datumsformate, die unabhängig von der Kultur erkannt werden (deutsches Datum mit Punkten, ISO).
        /// </summary>
        private static readonly string[] s_datumsformate =
        {
            "dd.MM.yyyy", "d.M.yyyy", "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "d.M.yyyy H:mm:ss", "d.M.yyyy H:mm",
            "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss"
        };

        /// <summary>
        /// Liest ein Datum: zuerst die festen Formate, sonst nach der aktuellen Kultur.
        /// </summary>
        private static DateTime leseDatum(string text, CultureInfo kultur)
        {
            DateTime datum;
            if (DateTime.TryParseExact(text, s_datumsformate, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out datum))
            {
                return datum;
            }
            return DateTime.Parse(text, kultur);
        }

        /// <summary>
        /// Liest eine Kommazahl: zuerst ohne Tausendertrennzeichen nach der aktuellen Kultur, dann
        /// mit Punkt als Dezimaltrennzeichen, zuletzt mit Tausendertrennzeichen der aktuellen Kultur
        /// (z.B. "12,5", "12.5" und "1.234,50" unter deutscher Kultur).
        /// </summary>
        private static object leseKommazahl(string text, CultureInfo kultur)
        {
            decimal zahl;
            if (!decimal.TryParse(text, NumberStyles.Float, kultur, out zahl)
                && !decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out zahl))
            {
                zahl = decimal.Parse(text, NumberStyles.Number, kultur);
            }
            return Convert.ChangeType(zahl, s_basisTyp, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Liest Ja/Nein, True/False, J/N, X und 1/0 (ohne Groß-/Kleinschreibung).
        /// </summary>
        private static bool leseWahrheitswert(string text)
        {
            switch (text.ToUpperInvariant())
            {
                case "JA":
                case "J":
                case "TRUE":
                case "WAHR":
                case "X":
                case "1":
                    return true;
                case "NEIN":
                case "N":
                case "FALSE":
                case "FALSCH":
                case "0":
                    return false;
                default:
                    throw new FormatException(string.Format("'{0}' ist kein Wahrheitswert.", text));
            }
        }
    }
}
