/*
 * Builds the variable text lines of a print document from a provision object and its product,
 * German labels included. LiefereVariableBT000_Z31 writes the amount and increase details, and
 * LiefereVariableBT000_Z34 writes only the matching label line. LiefereVariableBT000_Z37 returns
 * an age as a string. Each of the first two methods and Z37 creates its own BT_PzuDruckHelper from
 * TAA, so nothing is cached between calls; the helper supplies the cover type, the dates and the
 * present values.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {

        /// <summary>
        /// Returns an empty string for null input. Age provisions get a one-line label and amount.
        /// Every other type gets a multi-line description joined with "\n". A present-value check
        /// at the end can replace the whole result.
        /// </summary>
        public string LiefereVariableBT000_Z31(BT_Versorgung versorgung)
        {
            if (versorgung == null)
                return string.Empty;

            var pzuHelper = new BT_PzuDruckHelper(TAA);
            var variableContent = "";

            if (versorgung is BT_AltersVersorgung)
            {
                // VerzichtBetrag with AnwartschaftBetrag gets the same monthly label as the
                // default branch, so only Einmalig_6 switches to the lump-sum label.
                if (versorgung.Auszahlungsweise ==
                    DM.Bipro.Datentypen.BT_ST_Zahlungsweise.VerzichtBetrag &&
                    pzuHelper.ArtDerRueckdeckung.HasValue &&
                    pzuHelper.ArtDerRueckdeckung ==
                    BT_ST_TopArt.AnwartschaftBetrag)
                    variableContent = @"monatliche Rente: ";
                else if (versorgung.Auszahlungsweise ==
                         DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
                    variableContent = @"einmaliges Kapital: ";
                else
                    variableContent = @"monatliche Rente: ";
                // N2 formats with two decimals in the current culture, so 1234.5 becomes
                // "1.234,50" under a German culture. Without Betrag only the label remains.
                if (versorgung.Betrag.HasValue)
                    variableContent += versorgung.Betrag.Value.ToString("N2") +
                                       @" EUR";
            }
            else
            {
                // The label depends only on whether an increase exists, not on whether a fixed
                // amount or a percentage follows.
                variableContent = versorgung.Steigerung == null
                                      ? @"Festbetrag: "
                                      : @"Grundbetrag: ";
                // Only invalidity and widow provisions carry a percentage; for any other type it
                // stays null.
                var prozentWert = default(decimal?);
                if (versorgung is BT_InvalidenVersorgung)
                    prozentWert = (
                        versorgung as BT_InvalidenVersorgung).Prozentsatz;
                else if (versorgung is BT_WitwenVersorgung)
                    prozentWert = (
                        versorgung as BT_WitwenVersorgung).Prozentsatz;

                // Betrag takes precedence over the percentage. Example: a widow provision with
                // Prozentsatz 60, no Betrag and no increase, not paid once, yields "Festbetrag:
                // 60,00 % der Altersleistung / Invaliditätsleistung (monatliche Rente)".
                if (versorgung.Betrag.HasValue)
                    variableContent += versorgung.Betrag.Value.ToString("N2") +
                                       @" EUR";
                else if (prozentWert.HasValue)
                {
                    variableContent += prozentWert.Value.ToString("N2") +
                                       @" % der Altersleistung";
                    if (versorgung is BT_WitwenVersorgung)
                        variableContent += @" / Invaliditätsleistung";
                }
                                    

                // With an increase, the monthly suffix is placed after the reachable claim further
                // down instead of here.
                if (versorgung.Steigerung == null &&
                    versorgung.Auszahlungsweise !=
                    DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
                    variableContent += @" (monatliche Rente)";

                if (versorgung.Steigerung != null)
                {
                    variableContent += "\nSteigerungsbetrag p. a.: ";

                    // An Art matching none of the three cases adds no value text after the label.
                    // A null Wert prints as 0,00.
                    if (versorgung.Steigerung.Art ==
                        BT_ST_SteigerungArt.SteigerungInProzent)
                        variableContent += (versorgung.Steigerung.Wert ??
                                            decimal.Zero).ToString("N2") +
                                           @" % des Vorjahresbetrages";
                    else if (versorgung.Steigerung.Art ==
                             BT_ST_SteigerungArt.SteigerungInProzentAltersleistung)
                        variableContent += (versorgung.Steigerung.Wert ??
                                            decimal.Zero).ToString("N2") +
                                           @" % der Altersleistung";
                    else if (versorgung.Steigerung.Art ==
                             BT_ST_SteigerungArt.SteigerungInEur)
                        variableContent += (versorgung.Steigerung.Wert ??
                                            decimal.Zero).ToString("N2") +
                                           @" EUR";

                    // The start-date line appears only when a date is set, and it always uses the
                    // dd.MM.yyyy pattern.
                    variableContent += versorgung.Steigerung.Beginn_DateTime !=
                                       null
                                           ? "\nSteigerung ab: " +
                                             versorgung.Steigerung.
                                                 Beginn_DateTime.Value.ToString
                                                 (
                                                     @"dd.MM.yyyy")
                                           : "";

                    // Comparing with true handles a nullable flag, so null counts as false and
                    // prints the count line. A missing Anzahl prints 0.
                    variableContent += true ==
                                       versorgung.Steigerung.
                                           BisAltersleistungsbeginn
                                           ? "\nSteigerungen bis Altersleistungsbeginn"
                                           : "\nAnzahl Steigerungen: " +
                                             (versorgung.Steigerung.Anzahl ??
                                              0).
                                                 ToString();

                    variableContent +=
                        "\nerreichbarer Anspruch bis Altersleistungsbeginn ";
                    // The helper computes the reachable claim from this provision; a null result
                    // prints as 0,00 EUR.
                    variableContent +=
                        (pzuHelper.ErreichbarerAnspruchBisAltersleistungsbeginn(versorgung) ??
                         decimal.Zero).ToString("N2") + @" EUR";
                    variableContent +=
                        versorgung.Auszahlungsweise !=
                        DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6
                            ? @" (monatliche Rente)"
                            : "";
                }

                // Lebenslang set to null or false both print "abgekürzt". Lump-sum invalidity
                // provisions get no variant line.
                if (versorgung is BT_InvalidenVersorgung)
                    if (versorgung.Auszahlungsweise !=
                        DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
                        variableContent +=
                            "\nVariante " +
                            (((BT_InvalidenVersorgung) versorgung).Lebenslang ==
                             true
                                 ? @"lebenslang"
                                 : @"abgekürzt");
            }

            // Runs after the text is built. For age and widow provisions it returns only the
            // present-value sentence and drops everything above. Invalidity and other types keep
            // the built text.
            if (IstBarwertorientiert())
            {
                if (versorgung is BT_AltersVersorgung)
                {
                    return "Barwert in Höhe von " +
                           pzuHelper.BarwertAlter.ToString("N2") + " EUR";
                }

                if (versorgung is BT_WitwenVersorgung)
                {
                    return "Barwert in Höhe von " +
                           pzuHelper.GetBarwertTod().ToString("N2") + " EUR";
                }
            }

            return variableContent;
        }

        /// <summary>
        /// Returns only the label line, always ending in a newline. Empty for null.
        /// </summary>
        public string LiefereVariableBT000_Z34(BT_Versorgung versorgung)
        {
            if (versorgung == null)
                return string.Empty;

            var pzuHelper = new BT_PzuDruckHelper(TAA);
            var variableContent = "";

            if (versorgung is BT_InvalidenVersorgung)
            {
                variableContent = "monatliche Rente:\n";
            }
            else
            {
                // Order matters. VerzichtBetrag with AnwartschaftBetrag is checked first. Any
                // other known cover type then gives the lump-sum label whatever the payout mode.
                // Only when the cover type is unknown does Einmalig_6 decide.
                if (versorgung.Auszahlungsweise ==
                    DM.Bipro.Datentypen.BT_ST_Zahlungsweise.VerzichtBetrag &&
                    pzuHelper.ArtDerRueckdeckung.HasValue &&
                    pzuHelper.ArtDerRueckdeckung ==
                    BT_ST_TopArt.AnwartschaftBetrag)
                    variableContent = "monatliche Rente:\n";
                else if (pzuHelper.ArtDerRueckdeckung.HasValue &&
                         pzuHelper.ArtDerRueckdeckung !=
                         BT_ST_TopArt.AnwartschaftBetrag)
                    variableContent = "einmaliges Kapital:\n";
                else if (versorgung.Auszahlungsweise ==
                         DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
                    variableContent = "einmaliges Kapital:\n";
                else
                    variableContent = "monatliche Rente:\n";
            }
            return variableContent;

        }

        /// <summary>
        /// Returns an empty string for a main insurance that starts immediately. Otherwise returns
        /// the age at which the age benefit starts.
        /// </summary>
        private string LiefereVariableBT000_Z37(DM.Bipro.Leben.BT_Produkt _bavProdukt)
        {
            if (_bavProdukt.GetHauptVersicherung().
                    IstSofortbeginnendeRente())
                return "";
            int altersleistungsbeginn = 0;

            // The age from the commitment is preferred, and the main insurance's Endalter is the
            // fallback. A null value in either source gives 0.
            if (_bavProdukt.BAV.Zusage.AltersleistungsBeginn != null &&
                _bavProdukt.BAV.Zusage.AltersleistungsBeginn.Alter != null)
            // dies ist wichtig für den Produkttyp "sofortbeginnende 
            // Altersleistung" (ohne HV >>> liefert dann "Null")
            {
                altersleistungsbeginn =
                    _bavProdukt.BAV.Zusage.AltersleistungsBeginn.Alter.
                        LaufzeitJahre ?? 0;
            }
            else
            {
                altersleistungsbeginn =
                    _bavProdukt.GetHauptVersicherung().Endalter ?? 0;
            }

            // A missing commitment date becomes the default DateTime, which sorts before the
            // reference date and so takes the 65 branch below.
            var zusagedatum = new BT_PzuDruckHelper(TAA).Zusagedatum ??
                              new DateTime();

            var refDateFuerKlausel2016 = new DateTime(2016, 02, 01);

            var hauptversicherter =
                _bavProdukt.GetVersichertePersonHV(PartnerListe);

            // The floor applies only when IstBeherrschenderGgf holds for the main insured person:
            // 65 before the reference date, 67 on or after it. Example: age 63 with an earlier
            // date gives "65"; age 68 stays "68".
            if (zusagedatum < refDateFuerKlausel2016 &&
                hauptversicherter.IstBeherrschenderGgf())
                // Klausel 8 (neu)
                return Math.Max(altersleistungsbeginn, 65).ToString();
            if (zusagedatum >= refDateFuerKlausel2016 &&
                hauptversicherter.IstBeherrschenderGgf())
                // Klausel 8 (neu)
                return Math.Max(altersleistungsbeginn, 67).ToString();

            // All other persons get the age unchanged, including 0 when no age was found.
            return altersleistungsbeginn.ToString();
        }

    }
}
