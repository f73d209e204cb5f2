using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Allgemeine Prüfungen der Tarifrechner. Jede Prüfung wirft beim ersten Verstoß eine
    /// <see cref="TarifrechnerException"/>, deren Text aus dem übergebenen Meldungstext und den
    /// eingesetzten Werten gebildet wird. Zahlen und Beträge werden in deutscher Schreibweise
    /// formatiert.
    /// </summary>
    internal static class AllgemeinesPrüfungsModul
    {
        #region Eigenschaften

        /// <summary>
        /// Kultur aller Meldungs- und Rechenwegtexte (deutsch), unabhängig von der Einstellung des Rechners.
        /// </summary>
        internal static CultureInfo Kultur { get; } = CultureInfo.GetCultureInfo("de-DE");

        #endregion Eigenschaften

        #region Fehlermeldungen

        /// <summary>
        /// Erstellt die fachliche Ausnahme mit dem Meldungstext, in den die Werte eingesetzt werden
        /// ({0}, {1}, ...). Null-Werte werden als leerer Text eingesetzt. Die Ausnahme wird nur
        /// erstellt, nicht geworfen.
        /// </summary>
        internal static TarifrechnerException ErstelleFehlermeldung(string meldungstext, params object[] werte)
        {
            string text = meldungstext ?? string.Empty;
            if (werte != null && werte.Length > 0)
            {
                text = string.Format(Kultur, text, werte);
            }
            return new TarifrechnerException(text);
        }

        #endregion Fehlermeldungen

        #region Prüfungen

        /// <summary>
        /// Prüft die Eingangsgrößen, die jeder Produktrechner benötigt: Tarifgeneration,
        /// Konzerngesellschaft, Tarifjahr, Tarifvariante und eine der beiden Sparten.
        /// </summary>
        internal static void PrüfeAllgemeineStandardEingangsgrößen(BiPROZugriffProdukt produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException(nameof(produktdaten));
            }

            PrüfeAufExistenzInBiPRO(produktdaten.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
            PrüfeAufExistenzInBiPRO(produktdaten.GetKonzerngesellschaft(), AllgemeineMeldungstexte.Konzerngesellschaft);
            PrüfeAufExistenzInBiPRO(produktdaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            PrüfeAufExistenzInBiPRO(produktdaten.GetTarifvariante(), AllgemeineMeldungstexte.Tarifvariante);

            // Mindestens eine der beiden Sparten muss gesetzt sein.
            if (produktdaten.GetSparte() == null && produktdaten.GetWeitereSparte() == null)
            {
                throw ErstelleFehlermeldung(AllgemeineMeldungstexte.FehlendeInformationInBiPROModell, AllgemeineMeldungstexte.ProduktSparte);
            }
        }

        /// <summary>
        /// Prüft, ob ein Wert im BiPRO-Modell angegeben ist. Fehlt er (null oder leerer Text), wird
        /// eine Ausnahme mit der Bezeichnung der fehlenden Information geworfen.
        /// </summary>
        internal static void PrüfeAufExistenzInBiPRO<T>(T wert, string bezeichnung)
        {
            string text = wert as string;
            if (wert == null || (text != null && text.Length == 0))
            {
                throw ErstelleFehlermeldung(AllgemeineMeldungstexte.FehlendeInformationInBiPROModell, bezeichnung);
            }
        }

        /// <summary>
        /// Prüft, ob der Wert einer der zulässigen Werte ist, und liefert ihn dann zurück. Sonst wird der
        /// Meldungstext mit dem Wert ({0}) und der Liste der zulässigen Werte ({1}) geworfen.
        /// </summary>
        internal static T PrüfeObElementInListe<T>(T element, IEnumerable<T> zulässigeWerte, string meldungstext)
        {
            if (zulässigeWerte == null)
            {
                throw new ArgumentNullException(nameof(zulässigeWerte));
            }
            if (!zulässigeWerte.Contains(element))
            {
                throw ErstelleFehlermeldung(meldungstext, element, string.Join(", ", zulässigeWerte));
            }
            return element;
        }

        /// <summary>
        /// Prüft, ob der Wert im Intervall [minimum, maximum] liegt (Grenzen eingeschlossen). Sonst wird
        /// der Meldungstext mit Wert ({0}), Minimum ({1}) und Maximum ({2}) geworfen.
        /// </summary>
        internal static void PrüfeObElementInIntervall<T>(T element, T minimum, T maximum, string meldungstext) where T : IComparable<T>
        {
            if (element == null || element.CompareTo(minimum) < 0 || element.CompareTo(maximum) > 0)
            {
                throw ErstelleFehlermeldung(meldungstext, element, minimum, maximum);
            }
        }

        #endregion Prüfungen

        #region Konvertierungen

        /// <summary>
        /// Liefert den fachlichen Zahlenwert eines BiPRO-Enum-Wertes. Das ist der im EnumMember
        /// hinterlegte Schlüssel (z.B. "10" für Oktober_10), nicht die Position im Enum. Hat der Wert
        /// keinen numerischen Schlüssel, wird der zugrunde liegende Zahlenwert geliefert.
        /// </summary>
        internal static int KonvertiereEnumZuInt<T>(T wert) where T : struct
        {
            Type typ = typeof(T);
            if (!typ.IsEnum)
            {
                throw new ArgumentException(typ.FullName, nameof(wert));
            }
            FieldInfo feld = typ.GetField(wert.ToString(), BindingFlags.Public | BindingFlags.Static);
            if (feld != null)
            {
                var enumMember = (EnumMemberAttribute)Attribute.GetCustomAttribute(feld, typeof(EnumMemberAttribute));
                int schlüssel;
                if (enumMember != null && int.TryParse(enumMember.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out schlüssel))
                {
                    return schlüssel;
                }
            }
            return Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        }

        #endregion Konvertierungen
    }
}
