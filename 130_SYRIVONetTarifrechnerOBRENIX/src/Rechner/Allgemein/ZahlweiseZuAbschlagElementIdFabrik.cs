using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Diese Klasse wird benutzt, um abhängig von einer konkreten Zahlweise die Element-Id des Beitrages zu ermitteln, welcher Zahlweisenzu- oder abschläge verwaltet.
    ///  (Es wird benutzt, um die Zahlweise schon am Anfang des Rechenwegs zu erfassen (also in der Produktrechnertabelle) und somit die Berechnung der Zahlweiseabhängigen 
    /// Zuschläge und Abschläge hinterher einfacher erscheinen zu lassen.)
    /// </summary>
    internal class ZahlweiseZuAbschlagElementIdFabrik : IElementIdFabrik
    {
        #region Konstruktoren

        /// <summary>
        /// Sammelt alle verfügbaren Zahlweisendaten, um die Element-Id zu ermitteln, welche zur weiteren Berechnung des Beitrags benutzt werden.
        /// </summary>
        /// <param name="produktDaten">Das Produkt, dessen Zahlweise zur Bestimmung der Element-Id benutzt wird.</param>
        public ZahlweiseZuAbschlagElementIdFabrik(BiPROZugriffProdukt produktDaten)
        {
            // Fails early so that a missing product is reported as such and not as a later null
            // access.
            if (produktDaten == null) throw new ArgumentNullException("produktDaten");

            // Checks that the product carries a payment frequency before .Value is read on the
            // next line, so a missing frequency gives a readable domain error instead of an
            // InvalidOperationException.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetZahlweise(), AllgemeineMeldungstexte.Zahlweise);
            zahlweise = produktDaten.GetZahlweise().Value;
        }

        /// <summary>
        /// Sammelt alle verfügbaren Zahlweisendaten, um die Element-Id zu ermitteln, welche zur weiteren Berechnung des Beitrags benutzt werden.
        /// </summary>
        /// <param name="zahlungsweise">Gibt explizit die Zahlweise vor.</param>
        public ZahlweiseZuAbschlagElementIdFabrik(BT_ST_Zahlungsweise zahlungsweise)
        {
            // No check is done here; an unsupported value only fails later in BestimmeElementId.
            zahlweise = zahlungsweise;
        }

        #endregion Konstruktoren

        #region Öffentliche Methoden

        /// <summary>
        /// Bestimmt die Element-Id des zu benutzenden Beitrags an und abhängig von der Tabelle, die aufgerufen wird.
        /// </summary>
        public int BestimmeElementId()
        {
            // Die Ausgangselementid entspricht der grundlegenden Zahlweisentabelle.
            var elementId = 9001000;

            // The offset from the base id equals the number of payments per year, with 99 for a
            // single payment. For example, quarterly gives 9001000 + 4 = 9001004 and monthly gives
            // 9001012. The surcharge table must hold rows with exactly these ids.
            switch (zahlweise)
            {
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    elementId++;
                    break;
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    elementId += 2;
                    break;
                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    elementId += 4;
                    break;
                case BT_ST_Zahlungsweise.Monatlich_8:
                    elementId += 12;
                    break;
                case BT_ST_Zahlungsweise.Einmalig_6:
                    elementId += 99;
                    break;
                default:
                    // Any frequency outside the five handled here throws instead of returning the
                    // base id, so an unmapped frequency can never pick the base table row by
                    // mistake.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeineElementIDZuZahlweiseGefunden, zahlweise);
            }

            return elementId;
        }

        #endregion Öffentliche Methoden

        #region Felder

        private BT_ST_Zahlungsweise zahlweise;

        #endregion Felder
    }
}
