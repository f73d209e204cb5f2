using System;
using System.Collections.Generic;
using System.Globalization;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Info-Klasse für die Analysezeitpunkte
    /// </summary>
    public class BT_AnalyseZeitraumInfo : BT_InfoBasis
    {
        /// <summary>
        /// Liefert das Datum 
        /// </summary>
        public DateTime? Zeitpunkt
        {
            get;
            private set;
        }

        /// <summary>
        /// Liefert den Schlüssel (= Datum im Format dd.MM.yyyy) für den Zeitpunkt - sonst null
        /// </summary>
        public override string Schluessel
        {
            // The key has the same dd.MM.yyyy form that FuelleBipro parses back.
            get { return Zeitpunkt.HasValue ? CreateAuswahlEintrag(Zeitpunkt.Value).Schluessel : null; }
        }

        /// <summary>
        /// Liefert die Liste der verfügbaren Analysezeitpunkte
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(DateTime? zusageDatum)
        {
            const int MinimumFuerLaufendesJahr = 2016;
            // Starts one year before the current one, but never before 2016.
            int vonJahr = DateTime.Today.Year - 1;
            if (vonJahr < MinimumFuerLaufendesJahr)
                vonJahr = MinimumFuerLaufendesJahr;

            // Ends one year after the current one, but never before 2017, so the default of the
            // first of next month (see Create) is selectable in December too.
            int bisJahr = Math.Max(2017, DateTime.Today.Year + 1);
            if (zusageDatum != null)
            {
                // A commitment date outside the default range widens the list so the stored date
                // is always selectable.
                vonJahr = Math.Min(vonJahr, zusageDatum.Value.Year);
                bisJahr = Math.Max(bisJahr, zusageDatum.Value.Year);
            }

            DateTime erstes = new DateTime(vonJahr, 1, 1);

            // Steps month by month from 1 January of vonJahr, so entries are first-of-month dates;
            // the last entry is 1 December of bisJahr, which is still before 31 December. Example:
            // vonJahr 2016, bisJahr 2017 gives 24 entries.
            for (DateTime datum = erstes; datum < new DateTime(bisJahr, 12, 31); datum = datum.AddMonths(1))
            {
                yield return CreateAuswahlEintrag(datum);
            }
        }

        /// <summary>
        /// Erzeugt eine Datumsverwaltung, die sich auf den Zusagestart bezieht.
        /// </summary>
        public static BT_AnalyseZeitraumInfo Create(BT_Produkt lebenProdukt)
        {
            // Fallback order: commitment date of the BAV part, then product start, then the first
            // of next month. The fixed 1 January 2015 only applies when the system year is before
            // 2015.
            var datum = (lebenProdukt != null && lebenProdukt.BAV != null && lebenProdukt.BAV.Zusagedatum_DateTime != null) 
                ? lebenProdukt.BAV.Zusagedatum_DateTime.Value
                : (lebenProdukt != null && lebenProdukt.Beginn_DateTime != null)
                ? lebenProdukt.Beginn_DateTime.Value
                : (DateTime.Today.Year >= 2015)
                ? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1)
                : new DateTime(2015, 1, 1);
            
            return Create(datum);
        }

        /// <summary>
        /// Erzeugt über einen beliebigen Datumswert den Analysezeitraum.
        /// </summary>
        public static BT_AnalyseZeitraumInfo Create(DateTime datum)
        {
            var eintraege = CreateAuswahlEintrag(datum);            
            return new BT_AnalyseZeitraumInfo() { Zeitpunkt = datum, Text = eintraege.Wert };
        }

        /// <summary>
        /// Erstellt die Steuertermin-Info für die Personendaten (Steuerjahr und Steuermonat). Liefert null falls im Personenobjekt das Steuerjahr bzw. der Steuermonat nicht sinnvoll gefüllt sind.
        /// </summary>
        public static BT_AnalyseZeitraumInfo Create(BT_Person _person)
        {
            // Returns null unless both tax year and tax month are set. The month comes from
            // GetSteuerMonatInt, and the day is always 1.
            return (_person == null || _person.Einkommenssteuer == null || _person.Einkommenssteuer.SteuerJahr == null || _person.Einkommenssteuer.SteuerMonat == null)
                ? null
                : Create(new DateTime(_person.Einkommenssteuer.SteuerJahr.Value, _person.GetSteuerMonatInt(), 1));
        }

        /// <summary>
        /// Liefert den AuswahlEintrag für die übergebene DateTime.
        /// </summary>
        public static BT_AuswahlEintrag<string> CreateAuswahlEintrag(DateTime termin)
        {
            // The key is culture-independent; the display text ("y", year-month pattern) follows
            // the current culture.
            return new BT_AuswahlEintrag<string>(termin.ToString("dd.MM.yyyy"), termin.ToString("y"));
        }

        /// <summary>
        /// Fuellt das Zusagedatum und das Steuerjahr und den Steuermonat im Personenobjekt.
        /// </summary>
        public static void FuelleBipro(string termin, BT_Person person, BT_Produkt lebenProdukt)
        {
            // With no person and no date there is nothing to write. A date without a person is an
            // error.
            if (person == null && string.IsNullOrEmpty(termin))
                return;
            if (person == null)
                throw new ArgumentNullException("_person", "interner Fehler: BT_AnalyseZeitraumInfo.FuelleBipro(..) benötigt gültige BiPRO-Person");
            if (person.Einkommenssteuer == null)
                person.Einkommenssteuer = new BT_Einkommenssteuer();

            // An empty or blank date clears tax year and month but leaves the commitment date
            // untouched.
            if (string.IsNullOrWhiteSpace(termin))
            {
                person.Einkommenssteuer.SteuerJahr = null;
                person.Einkommenssteuer.SteuerMonat = null;
                return;
            }
            // Any parse failure is reported as ArgumentException. A failure inside SetSteuerTermin
            // or the commitment-date assignment is mapped the same way, so the original exception
            // is lost.
            try
            {
                // Only the exact dd.MM.yyyy form is accepted, which is what the selection keys
                // produce.
                var datum = DateTime.ParseExact(termin, "dd.MM.yyyy", CultureInfo.InvariantCulture);

                person.Einkommenssteuer.SetSteuerTermin(datum);
                if (lebenProdukt != null && lebenProdukt.BAV != null)
                    lebenProdukt.BAV.Zusagedatum_DateTime = datum;
            }
            catch (Exception)
            {
                throw new ArgumentException("Keine Umwandlung des Termin-Strings in ein Datum möglich -> Steuermonat und Steuerjahr können nicht bestückt werden", "termin: " + termin);
            }
        }

        /// <summary>
        /// Setzt Steuermonat und Steuerjahr der Person anhand des Termins.
        /// </summary>
        public static void FuelleBipro(DateTime _termin, BT_Person _person)
        {
            // Unlike the string overload, a null person is silently ignored here, and no
            // commitment date is written.
            if (_person == null)
                return;
            if (_person.Einkommenssteuer == null)
                _person.Einkommenssteuer = new BT_Einkommenssteuer();

            _person.Einkommenssteuer.SetSteuerTermin(_termin);
        }
    }
}
