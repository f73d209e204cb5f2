using System;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.BavBasis
{
    /// <summary>
    /// Helperklasse für Tätigkeiten rund um den NÜRNBERGER BavBeratungsbogen
    /// </summary>
    public class BT_BavBeratungsbogenHelper
    {

        /// <summary>
        /// Ermittelt den Betrag hinter der Bezeichnung "Betrag" im BavBeratungsbogen 
        /// für den Baustein "Angebot für arbeitnehmerfinanzierte Entgeltumwandlung"
        /// </summary>
        /// <param name="vertrag">BavVertrag</param>
        /// <returns>Betrag bzw. null</returns>
        public static Decimal? GetBetragBavBeratungsbogen(BT_BestehenderBavVertrag vertrag)
        {
            // All three contribution objects are fetched before any branching, so the final
            // override below can use the total contribution whatever path was taken.
            BT_Beitrag beitragArbeitnehmer = vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
            BT_Beitrag beitragArbeitgeber = vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
            BT_Beitrag beitragEntgeltgrenze1 = vertrag.GetEinBeitragObjekt(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            Decimal? Betrag = null;

            // Vorgabeberechnung ist Bruttobeitrag: P := I
            if (vertrag.VorgabeBerechnung != null && vertrag.VorgabeBerechnung.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
            {
                // bei reiner Entgeltumwandlung gibt's nur einen Beitrag: den von Arbeitnehmer
                if (IstEntgeltOderKeine(vertrag))
                {
                    //P.Arbeitnehmerbeitrag := I.Arbeitnehmerbeitrag
                    if (beitragArbeitnehmer != null)
                        Betrag = beitragArbeitnehmer.Betrag;
                }
                // Vorgabe Bruttobeitrag, Finanzierungsform arbeitgeberfinanzierte Entgeltumwandlung oder reine Finanzierung durch Arbeitgeber = unbekannt:
                // P.Arbeitgeberbeitrag := I.Arbeitgeberbeitrag
                else if (vertrag.Finanzierungsform.Equals(BT_ST_Finanzierungsform.Arbeitgeberfinanziert))
                {
                    // Only the employer contribution counts here; if none exists, the amount stays
                    // null unless the total contribution below replaces it.
                    if (beitragArbeitgeber != null)
                        Betrag = beitragArbeitgeber.Betrag;
                }
                // Vorgabe Bruttobeitrag und Finanzierungsform arbeitnehmerfinanzierte Entgeltumwandlung: P := I
                else
                {
                    // In this branch the total contribution is the amount shown; the override
                    // after the block then sets the same value again.
                    if (beitragEntgeltgrenze1 != null)
                        Betrag = beitragEntgeltgrenze1.Betrag;
                }
            }

            // Leistungszusage
            else if (vertrag.VorgabeBerechnung != null && vertrag.VorgabeBerechnung.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente && vertrag.VersicherungssummeOderLeistung != null)
            {
                // P.Wert := VersicherungssummeOderLeistung
                Betrag = vertrag.VersicherungssummeOderLeistung.Wert;
            }

            // Im BavBeratungsbogen wird die Zusage als Gesamtbeitrag angegeben
            // Im AngebotBav wird die Zusage ausgefüllt, und im BavBeratungsbogenAenderung wird er bei jeder Anpassung mit ausgefüllt
            // Ist er gleich Entgeltgrenze 1, wird nichts verändert, ansonsten überschrieben
            if (beitragEntgeltgrenze1 != null)
                Betrag = beitragEntgeltgrenze1.Betrag;

            // Stays null when no calculation basis matches and there is no total contribution, so
            // callers must handle a missing amount.
            return Betrag;
        }


        /// <summary>
        /// Ermittelt den Zuschuss zur Entgeltumwandlung im BavBeratungsbogen
        /// </summary>
        /// <param name="vertrag">BavVertrag</param>
        /// <returns>Summe aus Betrag und Wert bzw. null</returns>
        public static Tuple<Decimal?, BT_ST_Werteinheit> GetZuschussZurEntgeltumwandlung(BT_BestehenderBavVertrag vertrag)
        {
            // A subsidy is reported only for pure salary conversion or an unknown financing form;
            // every other form returns null.
            if (BT_BavBeratungsbogenHelper.IstEntgeltOderKeine(vertrag))
            {
                BT_Beitrag beitragArbeitgeber = vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);

                // With no employer contribution there is nothing to show as a subsidy.
                if (beitragArbeitgeber == null)
                    return null;

                // A euro amount takes precedence over a percentage; if both are set, the
                // percentage is never returned.
                if (beitragArbeitgeber.Betrag != null)
                    return new Tuple<Decimal?, BT_ST_Werteinheit>(beitragArbeitgeber.Betrag, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);

                else if (beitragArbeitgeber.Prozentsatz != null)
                    return Tuple.Create(beitragArbeitgeber.Prozentsatz, BT_ST_Werteinheit.Prozent_10);
            }

            // Also reached when the employer contribution has neither an amount nor a percentage.
            return null;
        }


        /// <summary>
        /// Ermittelt, ob der Vertrag ein Vertrag zur reinen Entgeltumwandlung ist
        /// </summary>
        /// <param name="vertrag">BavVertrag</param>
        /// <returns>True, falls Entgeltvertrag</returns>
        public static bool IstEntgeltOderKeine(BT_BestehenderBavVertrag vertrag)
        {
            // wenn Finanzierungsform unbekannt ist (-> NULL) oder Entgeltumwandlung --> 
            // bei reiner Entgeltumwandlung kann Bezeichnung und Beitrag anders sein
            return (vertrag.Finanzierungsform.Equals(BT_ST_Finanzierungsform.Entgeldumwandlung) || vertrag.Finanzierungsform == null);
        }

        /// <summary>
        /// Ermittelt die Versorgungsart im AngebotPruefung bzw. passende Bezeichnung 
        /// für Baustein "Zusammenfassung bereits bestehender bAV-Verträge" im BavBeratungsbogen
        /// </summary>
        /// <param name="versichertePerson">Versicherte Person in der bAV</param>
        /// <returns>BT_ST_Versorgungsart bzw. null</returns>
        public static BT_ST_Versorgungsart? GetVersorgungsart(BT_Person versichertePerson)
        {
            // The person must not be null; the partner analysis data may be, and then there is no
            // pension type.
            BT_AnalysePartnerDaten analysePartnerdaten = versichertePerson.GetAnalysePartnerDaten();

            if (analysePartnerdaten == null)
                return null;

            // An empty list of existing provisions yields null, the same as finding no match.
            if (analysePartnerdaten.VorhandeneVersorgung.Count == 0)
                return null;

            // gewünschte oder gesuchte Versorgungsart (betriebliche Altersvorsorge) bzw. nicht vorhandene Vorsorge (null) wird nicht berücksichtigt
            BT_Versorgungsbaustein versorgung = analysePartnerdaten.VorhandeneVersorgung.Find(x => x != null &&
                !(x is BT_GesetzlicherVersorgungsbaustein) &&
                !(x is BT_VorhandenerVersorgungsbaustein) &&
                !(x is BT_VersorgungsSumme) &&
                !(x is BT_PrivaterVersorgungsbaustein) &&
                !(x is BT_GewuenschterVersorgungsbaustein) &&
                !(x is BT_Leistungsbaustein));

            // Find returns the first entry that survives the type filter, so the list order
            // decides which pension type wins.
            if (versorgung != null)
                return versorgung.ArtID;

            return null;
        }


        /// <summary>
        /// Ermittelt die Gesellschaftsbezeichnung aus dem Angebot für den entsprechenden Durchführungsweg
        /// </summary>
        /// <param name="produkt">Bav Produkt</param>
        /// <returns>Gesellschaftsbezeichnung</returns>
        public static string GetGesellschaftAusAngebot(BT_Produkt produkt)
        {
            // Starts as an empty string, so callers get "" rather than null for a missing product,
            // an unknown route or an unlisted group company.
            String sGesellschaft = "";

            if (produkt == null)
                return sGesellschaft;

            BT_ST_Durchfuehrungsweg? durchfuehrungsweg = produkt.GetDurchfuehrungsweg();

            if (durchfuehrungsweg != null)
            {
                // The cast is valid only because null was ruled out just above; routes not listed
                // keep the empty name.
                switch ((BT_ST_Durchfuehrungsweg)durchfuehrungsweg)
                {
                    case BT_ST_Durchfuehrungsweg.Pensionszusage:
                    case BT_ST_Durchfuehrungsweg.Direktversicherung:
                        // Direct commitment and direct insurance share this branch; any other
                        // group company leaves the name empty.
                        if (produkt.GetKonzernGesellschaft() == BT_ST_Konzerngesellschaft.NLV)
                            sGesellschaft = "NÜRNBERGER Lebensversicherung AG";
                        else if (produkt.GetKonzernGesellschaft() == BT_ST_Konzerngesellschaft.NBL)
                            sGesellschaft = "NÜRNBERGER Beamten Lebensversicherung AG";
                        break;
                    case BT_ST_Durchfuehrungsweg.Pensionskasse:
                        sGesellschaft = "NÜRNBERGER Pensionskasse AG";
                        break;
                    case BT_ST_Durchfuehrungsweg.Pensionsfonds:
                        // This name comes from the route alone, because the company is not set on
                        // the product.
                        sGesellschaft = "NÜRNBERGER Pensionsfonds AG"; // nicht bekannt, da die Gesellschaft im Produkt nicht gesetzt wird, sondern erst im BavVertrag bei iA; deswegen in Helperklasse
                        break;
                    case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                        sGesellschaft = "NÜRNBERGER überbetriebliche Versorgungskasse e.V.";
                        break;
                }
            }
            return sGesellschaft;
        }

    }
}
