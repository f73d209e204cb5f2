/*
 * Builds the on-screen summary for a life insurance offer as an ordered list of output objects,
 * taken from the product's main insurance. Funeral-provision and death-benefit tariffs get the
 * insured sum, the monthly premium and the bAV mix block. Funeral provision adds a text
 * description of the chosen model variant, any add-on amounts and a note on regional costs. Every
 * other tariff gets a fixed sequence of premium, dynamics and health daily-allowance blocks, an
 * optional maturity-benefit table and finally the death-risk block. The Baustein helpers all
 * append to the same list, so the order of calls is the order of the lines on screen.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns the filled list as an IEnumerable. The main insurance from GetHauptVersicherung
        /// is used without a null check, so the product is expected to have one. Branching depends
        /// on the main insurance's type, tariff flags and surplus setting, not on the product
        /// itself.
        /// </summary>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeNAusgabe(BT_Produkt _produkt, int _fussNoteCount)
        {
            List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
            BT_Elementarprodukt postHv = _produkt.GetHauptVersicherung();
            // A missing duration becomes 0. The value is only passed on to
            // GesamteKapitalabfindungMitBwr in the death-cover maturity tables further down.
            int dauer = postHv.DauerInJahren() ?? 0;

            // Funeral provision and death benefit share the next three blocks. For a death-benefit
            // tariff the section ends after the bAV mix block, because only funeral provision
            // continues into the model description.
            if (postHv.IstBestattungsvorsorge() || postHv.IstSterbegeld())
            {
                // The leading blank line is added only in this branch; the other branch starts
                // directly with the insured sum.
                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                BausteinVersicherungssumme(liste, postHv);
                BausteinBruttobeitragMonat(liste, postHv.GewuenschteZahlungsweise, _produkt);

                BausteinBeitragBavMisch(liste, postHv.GewuenschteZahlungsweise, _produkt);
                if (postHv.IstBestattungsvorsorge())
                {
                    // When Create returns null, only the fallback line below is added. The whole
                    // rest of the section is then skipped, including the add-on packages and the
                    // regional-cost note.
                    BT_BestattungsgeldModellInfo infoBestattungsvorsorge = BT_BestattungsgeldModellInfo.Create(postHv);
                    if (infoBestattungsvorsorge == null)
                    {
                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Bestattungsvorsorge-Modell konnte nicht ermittelt werden."));
                    }
                    else
                    {
                        // The benefit amount is nullable; a null argument to String.Format gives
                        // an empty string, so the headline would show "in Höhe von  EUR".
                        int? bestatterleistung = BT_BestattungsvorsorgeRechner.GetBestatterleistung(infoBestattungsvorsorge, postHv);

                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die Kuratorium Deutsche Bestattungskultur e. V. sorgt für die Durchführung der Bestattung. Die Beispiel Vorsorgekasse sichert die Bestattungskosten ab. Durch den Kuratorium Deutsche Bestattungskultur e.V. profitieren Sie von vielen weiteren Leistungen wie z.B. weltweite Auslandsrückholgarantie."));
                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Sie haben sich für folgende Absicherung entschieden:"));
                        // The custom format "0,0" groups thousands and forces at least two digits.
                        // For example, 5000 appears as "5.000" under de-DE and 5 appears as "05".
                        liste.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(String.Format("Bestattungsvorsorge {0} in Höhe von {1:0,0} EUR", infoBestattungsvorsorge.Schluessel, bestatterleistung)));

                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        // The variant is compared against the static model instances one after
                        // another. Each described variant writes its service items with a blank
                        // line after every item. A variant that matches none of the five checks
                        // adds no description lines at all.
                        if (infoBestattungsvorsorge.Variante == BT_BestattungsgeldModellInfo.Standard.Variante)
                        {
                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Beratung und Organisation einer schlichten Erd-, Feuer- oder Seebestattung ohne Trauerfeier durch ein Partnerinstitut des Kuratoriums Deutsche Bestattungskultur e.V."));
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Einfacher Sarg mit Innenausstattung, Urne"));
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Bekleidung und Versorgung des Verstorbenen"));
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Überführung im Stadtkreis und zum Krematorium"));
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Erledigen der Formalitäten"));
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Abschiednahme im Kreis der Familie ohne Trauerfeier"));
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Kosten für Friedhof, Krematorium und Reederei bis max. 400 EUR"));
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                        }
                        else
                            if (infoBestattungsvorsorge.Variante == BT_BestattungsgeldModellInfo.Classic.Variante)
                            {
                                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Beratung und Organisation einer klassischen Erd-, Feuer- oder Seebestattung mit Trauerfeier durch ein Partnerinstitut des Kuratoriums Deutsche Bestattungskultur e.V."));
                                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Massiver Sarg (Kiefer oder Ähnliches) mit passender Innenausstattung, Kupferurne"));
                                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Bekleidung und Versorgung des Verstorbenen"));
                                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("2 Überführungen im Stadtkreis und zum Krematorium"));
                                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Erledigen der Formalitäten"));
                                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Abschiednahme im Kreis der Familie mit Trauerfeier, Trauerkarten und Blumendekoration des Sargs"));
                                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Kosten für Friedhof, Krematorium und Reederei bis max. 400 EUR"));
                                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                            }
                            else
                                if (infoBestattungsvorsorge.Variante == BT_BestattungsgeldModellInfo.Tradition.Variante)
                                {

                                    liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Beratung und Organisation einer traditionellen Bestattung mit Trauerfeier durch ein Partnerinstitut des Kuratoriums Deutsche Bestattungskultur e.V."));
                                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Massiver, hochwertiger Sarg (Eiche oder Ähnliches) mit passender Innenausstattung, hochwertige Urne"));
                                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Bekleidung und Versorgung des Verstorbenen"));
                                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("2 Überführungen im Stadtkreis"));
                                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Erledigen der Formalitäten"));
                                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Abschiednahme im Kreis der Familie mit Trauerfeier; Kerzen, Orgelspiel, Trauerkarten und Blumenschmuck des Sargs"));
                                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Kosten für Friedhof, Krematorium und Reederei bis max. 400 EUR"));
                                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                                }
                                else
                                    if (infoBestattungsvorsorge.Variante == BT_BestattungsgeldModellInfo.Plus.Variante)
                                    {

                                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Beratung und Organisation einer exklusiven Bestattung mit Trauerfeier durch ein Partnerinstitut des Kuratoriums Deutsche Bestattungskultur e.V."));
                                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Edler Sarg oder Truhe (Designersarg, Mahagoni oder Ähnliches) mit entsprechender Innenausstattung, hochwertige Urne"));
                                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Bekleidung und Versorgung des Verstorbenen"));
                                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("2 Überführungen im Stadtkreis"));
                                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Erledigen der Formalitäten"));
                                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Aufbahren zur Abschiednahme im Kreis der Familie und Betreuung auf dem Friedhof zur gehobenen Trauerfeier mit Kerzen und Orgelspiel"));
                                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Blumendekoration der Kapelle, großer Blumenschmuck des Sargs mit passendem Kranz, Trauerkarten, Anzeige in der Tageszeitung, Danksagungen"));
                                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                        liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Kosten für Friedhof, Krematorium und Reederei bis max. 400 EUR"));
                                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    }
                                    else
                                        if (infoBestattungsvorsorge.Variante == BT_BestattungsgeldModellInfo.Individuell.Variante)
                                        {
                                            // The individual variant gets a single line with no
                                            // trailing blank line. The check further down also
                                            // leaves out the regional-cost note for it.
                                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die Leistungen können Sie nach Ihren Vorstellungen gemeinsam mit dem Bestattungsinstitut gestalten und festlegen."));

                                        }

                        // Both add-on amounts are read by their key and may be null. In C#, a
                        // lifted comparison such as null > 0 is false, so a missing value is
                        // handled the same way as 0 in the checks below.
                        int? zuschussGebühren = BT_BestattungsgeldInEurInfo.LeseBipro(postHv, "ZusatzgeldGebuehrenInEUR");
                        int? zuschussGrabpflege = BT_BestattungsgeldInEurInfo.LeseBipro(postHv, "ZusatzgeldGrabpflegeInEUR");
                        // The "Zusatzpaket" heading appears only if at least one add-on amount is
                        // positive. Each positive amount then gets its own bold line, using the
                        // same "0,0" grouping as the main benefit.
                        if (zuschussGebühren > 0 ||
                          zuschussGrabpflege > 0)
                        {
                                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Außerdem haben Sie folgendes Zusatzpaket gewählt:"));
                                if (zuschussGebühren > 0)
                                {
                                    liste.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(String.Format("Zusatzleistung für Gebühren {0:0,0} EUR", zuschussGebühren)));
                                }
                                if (zuschussGrabpflege > 0)
                                {
                                    liste.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(String.Format("Zusatzleistung für Grabpflege {0:0,0} EUR", zuschussGrabpflege)));
                                }
                        }

                        // This test uses inequality, so the regional-cost note is also shown for a
                        // variant that matched none of the description branches above. Only the
                        // individual variant is excluded.
                        if (infoBestattungsvorsorge.Variante != BT_BestattungsgeldModellInfo.Individuell.Variante)
                        {
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die tatsächlichen Kosten einer Bestattung unterscheiden sich regional. Daher sind die beschriebenen Leistungen des Vorsorgemodells beispielhaft zu sehen."));
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        }
                    }
                }
            }
            else
            {
                // This is the path for all other tariffs. Insured sum, premium deposit, gross
                // monthly premium, net premium by payment mode and the bAV mix are added in
                // exactly this order.
                BausteinVersicherungssumme(liste, postHv);

                BausteinBeitragsdepoteinzahlung(liste, _produkt);

                BausteinBruttobeitragMonat(liste, postHv.GewuenschteZahlungsweise, _produkt);
                BausteinBeitragNettoGemaessZahlweise(liste, _produkt);
                BausteinBeitragBavMisch(liste, postHv.GewuenschteZahlungsweise, _produkt);

                //Dynamik
                BausteinDynamik(liste, postHv, string.Empty, true);

                // Wenn das Kranken-Produkt erfasst ist
                BausteinKrankenTagegeldBeitrag(liste, TAA.GetKrankenProdukt());
                // The health product is fetched again here, only to decide on the trailing blank
                // line. The separator is added only when a health product exists, while the
                // Baustein call above runs either way.
                if (TAA.GetKrankenProdukt() != null)
                {
                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
                // The maturity-benefit output is skipped for lifelong tariffs. The death-risk
                // block at the end is still added for them.
                if (!postHv.IstLebenslangerTarif())
                {
                    // Endowment policies use their own maturity helper. Death-cover policies get a
                    // table only under one of the two conditions below, and any other
                    // main-insurance type adds nothing here.
                    if (postHv is BT_KapitalbildendeVersicherung)
                        BausteinErlebenKapitaltarifKonventionell(liste, _produkt);
                    else if (postHv is BT_TodesfallAbsicherung)
                    {
                        // The rate-bearing variant of the table needs both a projection rate and
                        // an invest bonus. The rate itself goes into the row label next to a
                        // superscript footnote marker.
                        if (postHv.Hochrechnungszins != null && postHv.HatInvestBonus())
                        {
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erleben"));
                            // {0:0.##} shows the projection rate with up to two decimals, so 2.5 is
                            // shown as "2,5 %" under de-DE. The marker and the closing ")" are joined onto the format
                            // string itself, not passed in as a format argument.
                            string ueberschrift = String.Format("mögliche Ablaufleistung bei {0:0.##} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")", postHv.Hochrechnungszins);
                            // The same call appears in both table variants: null as the second
                            // argument, and the duration from above, which is 0 when none is set.
                            string inhalt = GesamteKapitalabfindungMitBwr(_produkt, null, dauer);
                            // The label column is left-aligned with horizontal size 2, and the
                            // amount column is right-aligned with size 1.
                            liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(ueberschrift, inhalt, _ausrichtung1: HorizontaleAusrichtung.Linksbuendig, _ausrichtung2: HorizontaleAusrichtung.Rechtsbuendig, _horizontaleGroesse1: 2, _horizontaleGroesse2: 1));
                        }
                        else
                            if ((postHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00
                            || (postHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 && postHv.HatTodesfallleistungFallend())))
                        {
                            // This is reached without an invest bonus or projection rate. It
                            // applies when surplus is accumulated, or when it is offset against
                            // the premium while the death benefit falls. The row label then
                            // carries no interest rate; any other surplus setting shows no
                            // maturity table.
                            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            liste.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erleben"));
                            string inhalt = GesamteKapitalabfindungMitBwr(_produkt,null, dauer);
                            liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche Ablaufleistung", inhalt, _ausrichtung1: HorizontaleAusrichtung.Linksbuendig, _ausrichtung2: HorizontaleAusrichtung.Rechtsbuendig, _horizontaleGroesse1: 2, _horizontaleGroesse2: 1));
                        }
                    }
                }

                // The death-risk block is added for every tariff on this path, lifelong or not,
                // and always comes last.
                BausteinBeiTodKapitalRisiko(liste, _produkt);
            }
            // When the funeral model cannot be determined, the list holds the leading blank line,
            // the sum, premium and bAV blocks, and the single fallback line.
            return liste;
        }
    }
}
