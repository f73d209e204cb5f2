/*
 * Extension helpers for the life-insurance calculation: a display form for an occupational-group
 * value, age calculations from a person's birth date and an elementary product's start,
 * whole-month date differences, null-aware "earlier than" tests, and a check for a requested
 * occupational-pension contract variant. The nullable overloads of Differenz and liegtZeitlichVor
 * unwrap their arguments and hand off to the DateTime-only version, returning null as soon as
 * either side has no value. The age at the end of premium payment builds on the entry age, so both
 * share the same inputs and null rules.
 */
using System;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Analyse;

using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Sonstige Erweiterungsmethoden für DMs, die für die Kalkulation verwendet werden.
    /// </summary>
    public static class BT_DMErweiterungen
    {
        /// <summary>
        /// Hilfsmethode, die die Zeichenkettenrepräsentation des EnumBerufsgruppeBasis-DMs zurückliefert.
        /// </summary>
        public static string toString(this BT_EnumBerufsgruppeBasis berufsgruppe)
        {
            if (berufsgruppe == null)
            {
                return null;
            }

            // Drops the first character of the enum value's string form; the rest is returned
            // unchanged unless it encodes a "plus" suffix.
            var m_wert = berufsgruppe.Wert.ToString().Substring(1);

            if (m_wert.Length >= 5)
            {
                // A value qualifies only if it has at least five characters and its text after the
                // first character begins with "plus". It is then cut to that first character plus
                // "+", so a remainder of "Aplus" becomes "A+".
                if (m_wert.Substring(1).StartsWith("plus"))
                {
                    m_wert = m_wert.Substring(0, 1) + "+";
                }
            }
            return m_wert;
        }
        

        /// <summary>
        /// Gibt die Dauer zurück, die zwischen Geburtsdatum des Kunden und dem Tarifierungsstart liegt.<para />
        /// Liefert null, wenn der Kunde kein Geburtsdatum oder der Tarifierungsstart kein Datum hat.
        /// </summary>
        public static BT_Dauer GetEintrittsalterPerson(this BT_Person person, BT_Elementarprodukt elprod)
        {
            BT_Dauer eintrittsalter = null;

            if (person != null && elprod != null)
            {
                if (person.Geburtsdatum_DateTime.HasValue)
                {
                    if (elprod.Beginn_DateTime.HasValue)
                    {
                        // The shared date helper computes the duration from birth date to product
                        // start; any missing input above leaves the result null.
                        eintrittsalter = BT_AllgemeineFunktionen.BerechneDatumswerte(person.Geburtsdatum_DateTime, elprod.Beginn_DateTime);
                    }
                }
            }
            return eintrittsalter;
        }

        public static BT_Dauer GetAlterPersonBeiBeitragzahlungsende(this BT_Person person, BT_Elementarprodukt elprod)
        {
            BT_Dauer alterBeiBeitragszahlungsende = null;

            if (person != null && elprod != null)
            {
                if (person.Geburtsdatum_DateTime.HasValue)
                {
                    if (elprod.Beginn_DateTime.HasValue)
                    {
                        // The premium payment duration's years and months come from separate
                        // helpers. Only the years are required for a result; the months are
                        // optional.
                        int? beitragzahlungsdauerLaufzeitJahre = (elprod).GetBeitragszahlungsdauerInJahren();
                        
                        BT_Dauer eintrittsalter = person.GetEintrittsalterPerson(elprod);

                        if (eintrittsalter != null)
                        {
                            if (eintrittsalter.LaufzeitJahre != null && beitragzahlungsdauerLaufzeitJahre != null)
                            {
                                int? beitragzahlungsdauerLaufzeitMonate = (elprod).GetBeitragszahlungsdauerLaufzeitMonate();

                                int? alterBeiBeitragszahlungsendeLaufzeitJahre =
                                    eintrittsalter.LaufzeitJahre + beitragzahlungsdauerLaufzeitJahre;

                                int? alterBeiBeitragszahlungsendeLaufzeitMonate = null;

                                // Months are added only when both sides have them; otherwise the
                                // result has years and null months. Example: an entry age of 34
                                // years 8 months plus 25 years 6 months gives 59 years 14 months,
                                // which is carried to 60 years 2 months.
                                if (eintrittsalter.LaufzeitMonate != null &&
                                    beitragzahlungsdauerLaufzeitMonate != null)
                                {
                                    alterBeiBeitragszahlungsendeLaufzeitMonate =
                                        eintrittsalter.LaufzeitMonate + beitragzahlungsdauerLaufzeitMonate;

                                    // Only one carry is made, so each month part is expected to be
                                    // below 12.
                                    if (alterBeiBeitragszahlungsendeLaufzeitMonate >= 12)
                                    {
                                        alterBeiBeitragszahlungsendeLaufzeitJahre += 1;
                                        alterBeiBeitragszahlungsendeLaufzeitMonate -= 12;
                                    }

                                }

                                alterBeiBeitragszahlungsende = new BT_Dauer();
                                alterBeiBeitragszahlungsende.LaufzeitJahre = alterBeiBeitragszahlungsendeLaufzeitJahre;
                                alterBeiBeitragszahlungsende.LaufzeitMonate = alterBeiBeitragszahlungsendeLaufzeitMonate;
                            }
                        }
                    }
                }
            }
            return alterBeiBeitragszahlungsende;
        }

        /// <summary>
        /// Berechnet die Dauer zwischen zwei DateTime oder nullable DateTimes
        /// </summary>
        public static BT_Dauer Differenz(this DateTime? dt1, DateTime? dt2)
        {
            if (!dt1.HasValue || !dt2.HasValue)
                return null;

            return Differenz(dt1.Value, dt2.Value);
        }

        public static BT_Dauer Differenz(this DateTime? dt1, DateTime dt2)
        {
            if (!dt1.HasValue)
                return null;

            return Differenz(dt1.Value, dt2);
        }

        public static BT_Dauer Differenz(this DateTime dt1, DateTime? dt2)
        {
            if (!dt2.HasValue)
                return null;

            return Differenz(dt1, dt2.Value);
        }

        public static BT_Dauer Differenz(this DateTime dt1, DateTime dt2)
        {
            int jahre = 0;
            int monate = 0;

            // Only the year and month parts are compared. Days and times are ignored, so the
            // result is in whole calendar months.
            jahre = dt1.Year - dt2.Year;
            monate = dt1.Month - dt2.Month;

            // Negating both parts gives the same result whichever date is passed first.
            if (jahre < 0)
            {
                jahre = -jahre;
                monate = -monate;
            }

            // With at least one full year, a year is borrowed. If dt1 is in March and dt2 in
            // November twenty years earlier, the raw result is 20 years and -8 months, which
            // becomes 19 years and 4 months. Within the same year the month difference is simply
            // made positive.
            if (monate < 0)
            {
                if (jahre > 0)
                {
                    jahre--;
                    monate += 12;
                }
                else
                    monate = -monate;
            }
            return new BT_Dauer() { LaufzeitJahre = jahre, LaufzeitMonate = monate };
        }


        public static bool liegtZeitlichVor(this DateTime dt1, DateTime dt2) 
        {
            // True only when dt1 is strictly earlier; equal times yield false.
            return (dt1.CompareTo(dt2) == -1);
        }

        public static bool? liegtZeitlichVor(this DateTime? dt1, DateTime? dt2)
        {
            // Returns null rather than false when either date is missing, so callers can tell
            // "unknown" from "not earlier".
            if (dt1 == null || dt2 == null) return null;

            return liegtZeitlichVor(dt1.Value, dt2.Value);
        }


        public static bool? liegtZeitlichVor(this DateTime? dt1, DateTime dt2)
        {
            if (dt1 == null) return null;

            return liegtZeitlichVor(dt1.Value, dt2);
        }


        public static bool? liegtZeitlichVor(this DateTime dt1, DateTime? dt2)
        {
            if (dt2 == null) return null;

            return liegtZeitlichVor(dt1, dt2.Value);
        }

        public static bool HatGewuenschterBavVertragVariante(this BT_AnalysePartnerDaten analysePartnerDaten)
        {
            if (analysePartnerDaten == null)
            {
                // A null argument is treated as an internal error rather than answered with false.
                throw new ArgumentNullException("analysePartnerDaten, interner Fehler: GetGewünschterBavVertrag benötigt gültige BiPRO-Analyse-Partner-Daten");
            }

            // True when at least one requested contract is an occupational-pension contract with a
            // Stufe value set; other contract types are ignored.
            return analysePartnerDaten.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().FirstOrDefault(v => v.Stufe.HasValue) != null;

        }
    }
}
