/*
 * Turns the most recent employer-advice record in the business-process data into named print
 * variables for two report pages, BA871_001 and BA871_002. Each page method picks that record with
 * LastOrDefault and builds a fresh list of BT_DruckVarWert entries field by field. It then
 * attaches the list to a new BT_DruckInfo and appends that object to the shared m_variantenListe,
 * so pages appear there in the order the methods are called. Known values are written as text or
 * as checkbox entries. A missing or blank value mostly becomes an empty entry flagged
 * FormularfeldBleiben with a FeldBreite width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        // Erstellt die Seite BA871_001
        private void SeiteBeratungsBogenBA871_001()
        {
            // The first page is produced only when BavElementarProdukt() returns an object; with
            // null, nothing is added to m_variantenListe. SeiteBeratungsBogenBA871_002 has no such
            // check.
            if (BavElementarProdukt() == null)
            {
                return;
            }

            BT_DruckInfo druckInfo;
            // When several BT_BeratungArbeitgeber entries exist, only the last one in the
            // collection is used. With none, beratungEmpf stays null and each guarded section
            // below takes its placeholder branch.
            BT_BeratungArbeitgeber beratungEmpf = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().LastOrDefault();
            // The page object is created before any field is filled; its variable list is attached
            // only at the end of the method.
            druckInfo = new BT_DruckInfo("BA871_001") { VariantenNrInReport = 1100, BausteinAufNeuerSeite = true };
            var variablenListe = new List<BT_DruckVarWert>();

            // This section covers the previous provider and the kinds of arrangement. It needs
            // both the record and its BestehendeBav; otherwise the else branch writes the provider
            // fields as placeholders and adds no arrangement boxes.
            if (beratungEmpf != null && beratungEmpf.BestehendeBav != null)
            {
                // GruppenVertragVorhanden is a nullable bool handled as three states. True ticks
                // Ja (1) and clears Nein (0) and prints GruppenVertragBei as given. False does the
                // reverse with an empty name. Null takes the last branch.
                if (beratungEmpf.BestehendeBav.GruppenVertragVorhanden == true)
                {
                    variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftJa", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftNein", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("BisherigeGesellschaft", beratungEmpf.BestehendeBav.GruppenVertragBei));
                }
                else if (beratungEmpf.BestehendeBav.GruppenVertragVorhanden == false)
                {
                    variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftJa", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftNein", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("BisherigeGesellschaft", ""));
                }
                else
                {
                    // For an unknown answer, both boxes are 0 and the name is blank, all flagged
                    // FormularfeldBleiben, with the name field 890 wide. These are the same
                    // entries as when no BestehendeBav exists at all.
                    variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftJa", 0) { FormularfeldBleiben = true, Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftNein", 0) { FormularfeldBleiben = true, Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("BisherigeGesellschaft", "") { FormularfeldBleiben = true, FeldBreite = 890 });
                }

                if (beratungEmpf.BestehendeBav.RegelungBav != null)
                {
                    // Each listed arrangement ticks its own box, and kinds not present get no
                    // entry at all. An ArtId outside the four cases adds nothing, and a kind
                    // listed twice adds the same variable twice. For example, Einzelzusage plus
                    // Tarifvertrag yields KEinzelzusage=1 and KTarifvertrag=1 and no entry for
                    // KBetriebsvereinbarung or KVersorgung.
                    foreach (BT_RegelungBav regelungBav in beratungEmpf.BestehendeBav.RegelungBav)
                    {
                        switch (regelungBav.ArtId)
                        {
                            case BT_ST_RegelungBav.Einzelzusage:
                                variablenListe.Add(new BT_DruckVarWert("KEinzelzusage", 1) { Checkbox = true });
                                break;
                            case BT_ST_RegelungBav.Tarifvertrag:
                                variablenListe.Add(new BT_DruckVarWert("KTarifvertrag", 1) { Checkbox = true });
                                break;
                            case BT_ST_RegelungBav.Betriebsvereinbarung:
                                variablenListe.Add(new BT_DruckVarWert("KBetriebsvereinbarung", 1) { Checkbox = true });
                                break;
                            case BT_ST_RegelungBav.Versorgungssyst:
                                variablenListe.Add(new BT_DruckVarWert("KVersorgung", 1) { Checkbox = true });
                                break;
                        }
                    }
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftJa", 0) { FormularfeldBleiben = true,  Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KBisherigeGesellschaftNein", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("BisherigeGesellschaft", "") { FormularfeldBleiben = true, FeldBreite = 890 });
            }

            // The same guard is repeated for each section, and each else branch supplies the
            // complete placeholder set for the fields that section writes.
            if (beratungEmpf != null && beratungEmpf.BestehendeBav != null)
            {
                // Unlike GruppenVertragVorhanden, a null here adds neither box, so the two
                // Tarifvertrag checkbox variables are absent from the list rather than blank.
                // AufklaerungDokumentiert, UmwandlungVwlInBav and UmwandlungSonderzahlungInBav
                // below follow the same pattern.
                if (beratungEmpf.BestehendeBav.ArbeitgeberbeitragAufgrundTarifvertrag == true)
                {
                    variablenListe.Add(new BT_DruckVarWert("KArbeitgeberbeitragAufgrundTarifvertragJa", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KArbeitgeberbeitragAufgrundTarifvertragNein", 0) { Checkbox = true });
                }
                else if (beratungEmpf.BestehendeBav.ArbeitgeberbeitragAufgrundTarifvertrag == false)
                {
                    variablenListe.Add(new BT_DruckVarWert("KArbeitgeberbeitragAufgrundTarifvertragJa", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KArbeitgeberbeitragAufgrundTarifvertragNein", 1) { Checkbox = true });
                }
        
                // Only a positive count is printed. Null, zero or a negative value gives the blank
                // placeholder 1070 wide.
                if (beratungEmpf.BestehendeBav.AnzahlEntgeltumwandlungen != null && beratungEmpf.BestehendeBav.AnzahlEntgeltumwandlungen > 0)
                {
                    // The N0 format prints the count with group separators and no decimals using
                    // the current culture; for example, 1234 becomes "1.234" under a German
                    // culture.
                    variablenListe.Add(new BT_DruckVarWert("AnzahlUmwandler", beratungEmpf.BestehendeBav.AnzahlEntgeltumwandlungen.GetValueOrDefault().ToString("N0")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("AnzahlUmwandler", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                }

                // form collects the free text of a Sonstiges entry and stays empty unless such an
                // entry exists.
                String form = "";
                if (beratungEmpf.BestehendeBav.InformationArbeitnehmer.Count > 0)
                {
                    // As with RegelungBav, only the channels present add a ticked box; absent ones
                    // get no entry. If more than one Sonstiges entry exists, each overwrites form,
                    // so the text of the last one is printed.
                    foreach (BT_InformationArbeitnehmer infoArbeitnehmer in beratungEmpf.BestehendeBav.InformationArbeitnehmer)
                    {
                        switch (infoArbeitnehmer.ArtId)
                        {
                            case BT_ST_InformationArbeitnehmer.Aushang:
                                variablenListe.Add(new BT_DruckVarWert("KInfoAushang", 1) { Checkbox = true });
                                break;
                            case BT_ST_InformationArbeitnehmer.Betriebsversammlung:
                                variablenListe.Add(new BT_DruckVarWert("KInfoBetrieb", 1) { Checkbox = true });
                                break;
                            case BT_ST_InformationArbeitnehmer.Rundschreiben:
                                variablenListe.Add(new BT_DruckVarWert("KInfoMitarbeiter", 1) { Checkbox = true });
                                break;
                            case BT_ST_InformationArbeitnehmer.Sonstiges:
                                variablenListe.Add(new BT_DruckVarWert("KInfoSonst", 1) { Checkbox = true });
                                form = infoArbeitnehmer.Form;
                                break;
                        }
                    }
                }

                // Whitespace-only text counts as missing, so InfoSonst becomes the 480-wide
                // placeholder even when KInfoSonst was ticked.
                if (String.IsNullOrWhiteSpace(form))
                {
                    variablenListe.Add(new BT_DruckVarWert("InfoSonst", "") { FormularfeldBleiben = true, FeldBreite = 480 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("InfoSonst", form));
                }
            }
            else
            {
                // In the placeholder set for this section, both Tarifvertrag boxes and all four
                // channel boxes are 0. The count and InfoSonst are blank, each flagged
                // FormularfeldBleiben.
                variablenListe.Add(new BT_DruckVarWert("KArbeitgeberbeitragAufgrundTarifvertragJa", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KArbeitgeberbeitragAufgrundTarifvertragNein", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("AnzahlUmwandler", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                variablenListe.Add(new BT_DruckVarWert("KInfoAushang", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KInfoBetrieb", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KInfoMitarbeiter", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KInfoSonst", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("InfoSonst", "") { FormularfeldBleiben = true, FeldBreite = 480 });
            }

            if (beratungEmpf != null && beratungEmpf.BestehendeBav != null)
            {
                // Ja/Nein pair for the documented explanation; a null answer adds neither box.
                if (beratungEmpf.BestehendeBav.AufklaerungDokumentiert == true)
                {
                    variablenListe.Add(new BT_DruckVarWert("KAufklaerungDokumentiertJa", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KAufklaerungDokumentiertNein", 0) { Checkbox = true });
                }
                else if (beratungEmpf.BestehendeBav.AufklaerungDokumentiert == false)
                {
                    variablenListe.Add(new BT_DruckVarWert("KAufklaerungDokumentiertJa", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KAufklaerungDokumentiertNein", 1) { Checkbox = true });
                }

                // The text for the last information is printed only together with a true
                // AufklaerungDokumentiert. With false, null or blank text, the placeholder 1070
                // wide is used, so text stored next to a false answer is not shown.
                if (beratungEmpf.BestehendeBav.AufklaerungDokumentiert == true && !String.IsNullOrWhiteSpace(beratungEmpf.BestehendeBav.LetzteInformierungZeitraum))
                {
                    variablenListe.Add(new BT_DruckVarWert("LetzteInformierung", beratungEmpf.BestehendeBav.LetzteInformierungZeitraum));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("LetzteInformierung", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                }

                // Same three-state pattern as the Tarifvertrag pair: true ticks Ja, false ticks
                // Nein, null adds nothing.
                if (beratungEmpf.BestehendeBav.UmwandlungVwlInBav == true)
                {
                    variablenListe.Add(new BT_DruckVarWert("KUmwandlungVwlInBavJa", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KUmwandlungVwlInBavNein", 0) { Checkbox = true });
                }
                else if (beratungEmpf.BestehendeBav.UmwandlungVwlInBav == false)
                {
                    variablenListe.Add(new BT_DruckVarWert("KUmwandlungVwlInBavJa", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KUmwandlungVwlInBavNein", 1) { Checkbox = true });
                }

                if (beratungEmpf.BestehendeBav.UmwandlungSonderzahlungInBav == true)
                {
                    variablenListe.Add(new BT_DruckVarWert("KUmwandlungSonderzahlungInBavJa", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KUmwandlungSonderzahlungInBavNein", 0) { Checkbox = true });
                }
                else if (beratungEmpf.BestehendeBav.UmwandlungSonderzahlungInBav == false)
                {
                    variablenListe.Add(new BT_DruckVarWert("KUmwandlungSonderzahlungInBavJa", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KUmwandlungSonderzahlungInBavNein", 1) { Checkbox = true });
                }

                // Whitespace-only WeitereInformationen is treated like a missing value and gets
                // the placeholder 1070 wide.
                if (String.IsNullOrWhiteSpace(beratungEmpf.BestehendeBav.WeitereInformationen))
                {
                    variablenListe.Add(new BT_DruckVarWert("WeitereInfo", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("WeitereInfo", beratungEmpf.BestehendeBav.WeitereInformationen));
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("KAufklaerungDokumentiertJa", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KAufklaerungDokumentiertNein", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("LetzteInformierung", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                variablenListe.Add(new BT_DruckVarWert("KUmwandlungVwlInBavJa", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KUmwandlungVwlInBavNein", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KUmwandlungSonderzahlungInBavJa", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KUmwandlungSonderzahlungInBavNein", 0) { FormularfeldBleiben = true, Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("WeitereInfo", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
            }

            BT_BestehenderBavVertrag bestehenderVertrag = null;
            // Only the first BestehenderBavVertrag is printed; further contracts in the list do
            // not appear on this page. A null or empty list leaves bestehenderVertrag null and
            // selects the placeholder branch.
            if (beratungEmpf != null && beratungEmpf.BestehendeBav != null && beratungEmpf.BestehendeBav.BestehenderBavVertrag != null && beratungEmpf.BestehendeBav.BestehenderBavVertrag.Count > 0)
            {
                bestehenderVertrag = beratungEmpf.BestehendeBav.BestehenderBavVertrag.First();
            }

            if (bestehenderVertrag != null)
            {
                // A blank Durchfuehrungsweg text is written as a plain empty value, without
                // FormularfeldBleiben or a width. This differs from the placeholder used when
                // there is no contract.
                if (string.IsNullOrWhiteSpace(bestehenderVertrag.DurchfuehrungswegText))
                {
                    variablenListe.Add(new BT_DruckVarWert("BestehendeBavDurchfuehrungsweg", ""));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BestehendeBavDurchfuehrungsweg", bestehenderVertrag.DurchfuehrungswegText));
                }

                // The financing form maps to up to three boxes. NettoEntgelt ticks Entgelt, and
                // Arbeitgeberfinanziert ticks AGFinanziert. Any value other than the three handled
                // forms adds none of the boxes.
                if (bestehenderVertrag.Finanzierungsform == BT_ST_Finanzierungsform.NettoEntgelt)
                {
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavEntgelt", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavAGFinanziert", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavZuschuss", 0) { Checkbox = true });
                }
                else if (bestehenderVertrag.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavEntgelt", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavAGFinanziert", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavZuschuss", 0) { Checkbox = true });
                }
                else if (bestehenderVertrag.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert)
                {
                    // Mixed financing ticks two boxes at once, Entgelt and Zuschuss, and leaves
                    // AGFinanziert at 0.
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavEntgelt", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavAGFinanziert", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("KBestehendeBavZuschuss", 1) { Checkbox = true });
                }

                // Blank WeitereAngaben becomes a placeholder 1670 wide, the same width as in the
                // no-contract branch.
                if (string.IsNullOrWhiteSpace(bestehenderVertrag.WeitereAngaben))
                {
                    variablenListe.Add(new BT_DruckVarWert("BestehendeBavWeitereAngaben", "") { FormularfeldBleiben = true, FeldBreite = 1670 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BestehendeBavWeitereAngaben", bestehenderVertrag.WeitereAngaben));
                }

                // StellungImBeruf is printed as a text code from "1" to "6" following the order of
                // the cases; for example, Rentner gives "4".
                switch (bestehenderVertrag.StellungImBeruf)
                {
                    case BT_ST_StellungImBerufBav.Aktiv:
                        variablenListe.Add(new BT_DruckVarWert("BestehendeBavStatus", "1"));
                        break;
                    case BT_ST_StellungImBerufBav.Zusatzversorgung:
                        variablenListe.Add(new BT_DruckVarWert("BestehendeBavStatus", "2"));
                        break;
                    case BT_ST_StellungImBerufBav.Versorgungsanwärter:
                        variablenListe.Add(new BT_DruckVarWert("BestehendeBavStatus", "3"));
                        break;
                    case BT_ST_StellungImBerufBav.Rentner:
                        variablenListe.Add(new BT_DruckVarWert("BestehendeBavStatus", "4"));
                        break;
                    case BT_ST_StellungImBerufBav.Ausgeschieden:
                        variablenListe.Add(new BT_DruckVarWert("BestehendeBavStatus", "5"));
                        break;
                    case BT_ST_StellungImBerufBav.Sonstiges:
                        variablenListe.Add(new BT_DruckVarWert("BestehendeBavStatus", "6"));
                        break;
                    // Any other value, including an undefined one, gives a blank status
                    // placeholder 470 wide, matching the no-contract branch.
                    default:
                        variablenListe.Add(new BT_DruckVarWert("BestehendeBavStatus", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                        break;
                }

                if (string.IsNullOrWhiteSpace(bestehenderVertrag.Anbieter))
                {
                    // The Anbieter placeholder here is 1070 wide, while the no-contract branch
                    // uses 470 for the same variable.
                    variablenListe.Add(new BT_DruckVarWert("BestehendeBavAnbieter", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BestehendeBavAnbieter", bestehenderVertrag.Anbieter));
                }

                // Blank WeitereInformationen of the contract becomes the BestehendeBavWInfo
                // placeholder 1670 wide.
                if (string.IsNullOrWhiteSpace(bestehenderVertrag.WeitereInformationen))
                {
                    variablenListe.Add(new BT_DruckVarWert("BestehendeBavWInfo", "") { FormularfeldBleiben = true, FeldBreite = 1670 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BestehendeBavWInfo", bestehenderVertrag.WeitereInformationen));
                }
            }
            else
            {
                // With no contract, the text fields are blank placeholders with the listed widths.
                // Instead of the three financing checkboxes, a single BestehendeBavEntgelt entry
                // 290 wide is written.
                variablenListe.Add(new BT_DruckVarWert("BestehendeBavDurchfuehrungsweg", "") { FormularfeldBleiben = true, FeldBreite = 1670 });
                variablenListe.Add(new BT_DruckVarWert("BestehendeBavWeitereAngaben", "") { FormularfeldBleiben = true, FeldBreite = 1670 });
                variablenListe.Add(new BT_DruckVarWert("BestehendeBavEntgelt", "") { FormularfeldBleiben = true, FeldBreite = 290 });
                variablenListe.Add(new BT_DruckVarWert("BestehendeBavStatus", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                variablenListe.Add(new BT_DruckVarWert("BestehendeBavAnbieter", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                variablenListe.Add(new BT_DruckVarWert("BestehendeBavWInfo", "") { FormularfeldBleiben = true, FeldBreite = 1670 });
            }

            // This placeholder is added in every case, blank and 1670 wide; nothing in this method
            // writes a value to it.
            variablenListe.Add(new BT_DruckVarWert("BestehendeBavWInfo2", "") { FormularfeldBleiben = true, FeldBreite = 1670 });

            // The KeineVersorgung box depends on AusgabeBA871_008, which receives beratungEmpf
            // even when it is null. A false result adds no entry.
            if (AusgabeBA871_008(beratungEmpf))
            {
                variablenListe.Add(new BT_DruckVarWert("K871_001_KeineVersorgung", 1) { Checkbox = true });
            }
            // Neuordnung and Ueberpruefung each add a ticked box only when true; false or null
            // adds nothing, not even an unticked box.
            if (beratungEmpf != null && beratungEmpf.BestehendeBav != null && beratungEmpf.BestehendeBav.Neuordnung == true)
            {
                variablenListe.Add(new BT_DruckVarWert("K871_001_Neuordnung", 1) { Checkbox = true });
            }
            if (beratungEmpf != null && beratungEmpf.BestehendeBav != null && beratungEmpf.BestehendeBav.Ueberpruefung == true)
            {
                variablenListe.Add(new BT_DruckVarWert("K871_001_Ueberpruefung", 1) { Checkbox = true });
            }

            // The list is attached only after all fields are collected, and then the finished page
            // is appended to m_variantenListe.
            druckInfo.VariablenListe = variablenListe;
            m_variantenListe.Add(druckInfo);
        }

        // Erstellt die Seite BA871_002
        private void SeiteBeratungsBogenBA871_002()
        {
            BT_DruckInfo druckInfo;
            // This page uses variant number 1200 and is built regardless of BavElementarProdukt,
            // unlike BA871_001.
            druckInfo = new BT_DruckInfo("BA871_002") { VariantenNrInReport = 1200, BausteinAufNeuerSeite = true };
            var variablenListe = new List<BT_DruckVarWert>();

            // The same selection as in BA871_001: the last BT_BeratungArbeitgeber, or null if
            // there is none. The null-conditional on the next line then leaves empfehlung null as
            // well.
            BT_BeratungArbeitgeber beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().LastOrDefault();

            BT_List<BT_Empfehlung> empfehlung = beratung?.Empfehlung;

            // LiefereBeratungsDatum gets null as its first argument and the possibly null record
            // as its second. It is called twice, once for the blank check and once for the printed
            // value. A blank result gives the placeholder 1070 wide.
            if (string.IsNullOrWhiteSpace(LiefereBeratungsDatum(null, beratung)))
            {
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", LiefereBeratungsDatum(null, beratung)));
            }

            // With a null or empty recommendation list, both Misch fields get placeholders 1090
            // wide.
            if (empfehlung != null && empfehlung.Count() > 0)
            {
                // Each non-null recommendation adds its own weitererHinweisMisch1/Misch2 pair, so
                // two recommendations write each variable twice, in list order. A list holding
                // only null entries writes neither variable.
                foreach (BT_Empfehlung emp in empfehlung)
                {
                    if (emp != null)
                    {
                        // GetGrundBavAusEmpfehlung is called up to three times per field with the
                        // same argument: for the null check, for the blank check and for the
                        // printed text. A missing entry or a blank Beschreibung gives the
                        // placeholder 1090 wide.
                        if (emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.WeitereZusagenMisch1) != null && !string.IsNullOrWhiteSpace(emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.WeitereZusagenMisch1).Beschreibung))
                        {
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisMisch1", emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.WeitereZusagenMisch1).Beschreibung));
                        }
                        else
                        {
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisMisch1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
                        }
                        // Same handling as Misch1, with WeitereZusagenMisch2 as the looked-up
                        // kind.
                        if (emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.WeitereZusagenMisch2) != null && !string.IsNullOrWhiteSpace(emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.WeitereZusagenMisch2).Beschreibung))
                        {
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisMisch2", emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.WeitereZusagenMisch2).Beschreibung));
                        }
                        else
                        {
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisMisch2", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
                        }
                    }
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("weitererHinweisMisch1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
                variablenListe.Add(new BT_DruckVarWert("weitererHinweisMisch2", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
            }
            // Misch3 is always written as a blank placeholder 1090 wide; no data here fills it.
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisMisch3", "") { FormularfeldBleiben = true, FeldBreite = 1090 });

            // As in BA871_001, the page is added only once its list is complete.
            druckInfo.VariablenListe = variablenListe;
            m_variantenListe.Add(druckInfo);
        }
    }
}
