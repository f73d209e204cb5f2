/*
 * Builds the ordered lists of print building blocks (BT_DruckInfo) for the health-insurance print
 * output. Each block has a block ID, an optional list of merge values and layout flags.
 * ErzeugeHinweiseAllgemein collects the general-notes blocks by testing the sold product for full
 * cover, Beihilfe, supplementary cover, Anwartschaft and particular tariffs.
 * ErzeugeÜbersichtPflegeabsicherung emits one grouped care-rate table per insured person.
 * ErzeugeTarifstring maps a tariff to a short label. The methods read state from the
 * BT_KrankenBasis base class, such as KrankenProdukte, VN and the Stichtag values, and the first
 * method also writes the werteListe and druckInf members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Beratungsprotokoll und Produktinformationsblatt Kranken
    /// </summary>
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        #region Allgemeine Hinweise

        /// <summary>
        /// "Allgemeine Hinweise" generieren
        /// </summary>
        /// <param name="verkaufsprodukt">Verkaufsprodukt</param>
        /// <returns>Liste</returns>
        IEnumerable<BT_DruckInfo> ErzeugeHinweiseAllgemein(BT_Verkaufsprodukt verkaufsprodukt)
        {
            // The section always opens with block BT700A000, and because BausteinAufNeuerSeite is
            // set, the general notes start on a new page.
            var lst = new List<BT_DruckInfo>
                          {
                             new BT_DruckInfo("BT700A000") { VariantenNrInReport = 7000, BausteinAufNeuerSeite = true }
                          };

            // Exactly one variant of block 710 is always added. Variant 7101 is used when
            // IstPflegjalvenexNPV returns true, otherwise variant 7100.
            lst.Add(!IstPflegjalvenexNPV()
                        ? new BT_DruckInfo("BT710A000") { VariantenNrInReport = 7100 }
                        : new BT_DruckInfo("BT710A001") { VariantenNrInReport = 7101 });

            // Gesetzliche Rahmenbedingungen
            if (HatVollversicherung() || HatBeihilfeversicherung())
            {
                // The legal-framework block is only added for full or Beihilfe cover.
                lst.Add(new BT_DruckInfo("BT740A000") { VariantenNrInReport = 7400 });
            }

            // Hinweise bei Zusatzversicherung
            if (HatZusatzversicherung())
            {
                // Both VN and its Gruppenvertragspartner are null-checked before the
                // group-contract variant 7301 is chosen. If either is missing, the plain variant
                // 7300 is used.
                lst.Add(VN != null && VN.Gruppenvertragspartner != null
                            ? new BT_DruckInfo("BT730A001") { VariantenNrInReport = 7301 }
                            : new BT_DruckInfo("BT730A000") { VariantenNrInReport = 7300 });
            }

            // The flag held on the instance is checked independently of the supplementary-cover
            // test above, so block 731 can appear with or without block 730.
            if (_hatTarifNpv)
            {
                lst.Add(new BT_DruckInfo("BT731A000") { VariantenNrInReport = 7310 });
            }

            // The small and large Anwartschaft checks are independent, so blocks 270 and 271 can
            // both appear.
            if (HatKleineAnwartschaft())
            {
                lst.Add(new BT_DruckInfo("BT270A000") { VariantenNrInReport = 2700 });
            }
            if (HatGrosseAnwartschaft())
            {
                lst.Add(new BT_DruckInfo("BT271A000") { VariantenNrInReport = 2710 });
            }

            // Individuelle Versorgungslückenberechnung
            // BT_Person, die HPV hat, der zugehörige Tarif, der Tarifbeginn, wenn nicht vorhanden dann Aktuelles Datum nehmen
            if (HatVollversicherung())
            {
                // FirstOrDefault yields null when no insured person satisfies IstAngestellt. That
                // person is passed on unchanged, and the gap block is only added when a product
                // comes back.
                var person = base.GetVersichertePersonen().OfType<BT_Person>().Where(vp => vp.IstAngestellt()).FirstOrDefault();
                var kp = HoleKrankenProdukt(person);
                if (kp != null)
                {
                    // A product starting on 01.03.2025 gives 2025. Without a start date, the
                    // current year is used.
                    var beginnjahr = kp.Beginn_DateTime.HasValue
                                         ? kp.Beginn_DateTime.Value.Year
                                         : DateTime.Today.Year;

                    // The variable d is reused for all three lookups. Each lookup calls
                    // WerteVersorgungsluecke again with the same person and year, and a missing
                    // key leaves d null, which prints as an empty string.
                    decimal? d; var lstvar = new List<BT_DruckVarWert>();
                    WerteVersorgungsluecke(person, beginnjahr).TryGetValue(BT_VersorgungsLueckeEnum.Jahr.ToString(), out d);
                    // Custom format "####" prints the year without separators or decimals, e.g.
                    // 2031m becomes "2031".
                    lstvar.Add(new BT_DruckVarWert("Jahr", d.HasValue ? d.Value.ToString("####") : string.Empty));
                    WerteVersorgungsluecke(person, beginnjahr).TryGetValue(BT_VersorgungsLueckeEnum.KVErhoehungspotenzial.ToString(), out d);
                    // "#,##0.00" follows the current culture. For example, 1234.5 prints as
                    // "1.234,50" under German settings.
                    lstvar.Add(new BT_DruckVarWert("WertKV", d.HasValue ? d.Value.ToString("#,##0.00") : string.Empty));
                    WerteVersorgungsluecke(person, beginnjahr).TryGetValue(BT_VersorgungsLueckeEnum.BeihilfeErhoehungspotenzial.ToString(), out d);
                    // The Beihilfe increase potential is written into the placeholder named
                    // WertPflege.
                    lstvar.Add(new BT_DruckVarWert("WertPflege", d.HasValue ? d.Value.ToString("#,##0.00") : string.Empty));

                    // Block 745 carries the three merge values Jahr, WertKV and WertPflege.
                    lst.Add(new BT_DruckInfo("BT745A000", lstvar) { VariantenNrInReport = 7450 });
                }
            }

            // Bei Beihilfeversicherung prüfen, ob BAK- bzw. BK-Tarife vertreten sind.
            var hbak = HatBeihilfeversicherung();
            if (HatVollversicherung() || hbak)
            {
                // pk becomes true when any product has a BAK tariff, and ak when any has a BK
                // tariff. Both flags stay false for full cover without Beihilfe.
                var pk = false;
                var ak = false;

                if (hbak)
                {
                    var kps = KrankenProdukte;
                    pk = kps.Any(kp => kp.HatBAK());
                    ak = kps.Any(kp => kp.HatBK());
                }

                // Block 750 appears for full cover, or for Beihilfe cover with a BK product.
                // Beihilfe cover with only BAK tariffs adds nothing here.
                if (HatVollversicherung() || ak)
                {
                    var dizbk = new BT_DruckInfo("BT750A000") { VariantenNrInReport = 7500 };
                    lst.Add(dizbk);

                    // When a BAK tariff is also present, blocks 750 and 751 form one group, with
                    // 750 marked first and 751 marked last. This keeps them together, with 1.5
                    // spacing before 751.
                    if (pk)
                    {
                        dizbk.ErsterBausteinInGruppe = true;
                        dizbk.AnGruppeAnhaengen = true;
                        lst.Add(new BT_DruckInfo("BT751A000")
                                    {
                                        VariantenNrInReport = 7510,
                                        Abstand = BT_BausteinAbstand.Anderthalb,
                                        LetzterBausteinInGruppe = true,
                                        AnGruppeAnhaengen = true
                                    });
                    }
                }
            }

            // Wichtige Hinweise zur Beitragsberechnung (Famile)
            if (HatVollversicherung() || HatBeihilfeversicherung())
            {
                // Block 720 depends on HatTarife for the four family tariff IDs FSN, FSB, FTN and
                // FTB.
                var lstTarife = new List<string>
                                    {
                                        BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.FSN),
                                        BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.FSB),
                                        BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.FTN),
                                        BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.FTB)
                                    };
                if (HatTarife(lstTarife))
                {
                    lst.Add(new BT_DruckInfo("BT720A000") { VariantenNrInReport = 7200 });
                }
            }

            // Wichtige Hinweise zum Ersatzsteuertarif
            var lstTariferst = new List<string> { KV_TarifID(BT_Tarif.KV_TARIFE.AERST) };
            if (HatVollversicherung() || HatBeihilfeversicherung())
            {
                // The tax note is skipped whenever any Anwartschaft or the AERST tariff is
                // present. Otherwise it carries the deductible amount from GetAbsetzbarenBetrag,
                // formatted like 1.234,50.
                if (!HatKleineAnwartschaft() && !HatGrosseAnwartschaft() && !HatTarife(lstTariferst))
                {
                    var mergevalues = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("wertFürSteuer",
                                                GetAbsetzbarenBetrag(verkaufsprodukt).ToString("#,##0.00"))
                        };
                    lst.Add(new BT_DruckInfo("BT760A000", mergevalues) { VariantenNrInReport = 7600 });
                }
            }

            // Wichtige Hinweise zur Beitragsrückerstattung und Übertragungswert
            if (HatVollversicherung() || HatBeihilfeversicherung())
            {
                if (HatÜbertragungswerte())
                {
                    lst.Add(new BT_DruckInfo("BT761A000") { VariantenNrInReport = 7610 });
                }
            }

            // Tarife mit Beitragsanpassung
            var temp = HoleTarifeMitBeitragsanpassung();
            // An empty or whitespace tariff string suppresses the block. Otherwise the tariffs are
            // printed with Stichtag as a short date in the current culture.
            if (!string.IsNullOrWhiteSpace(temp))
            {
                var lstvar = new List<BT_DruckVarWert>
                                 {
                                     new BT_DruckVarWert("Stichtag", Stichtag.ToShortDateString()),
                                     new BT_DruckVarWert("Tarife", temp)
                                 };
                lst.Add(new BT_DruckInfo("BT765A000", lstvar) { VariantenNrInReport = 7650 });
            }

            // Tarife mit Beitragsgarantie
            temp = HoleTarifeMitBeitragsgarantie();
            // This follows the same pattern as block 765, but the date placeholder is named Datum
            // and is filled from StichtagBeitragsgarantie.
            if (!string.IsNullOrWhiteSpace(temp))
            {
                var lstvar = new List<BT_DruckVarWert>
                                 {
                                     new BT_DruckVarWert("Datum", StichtagBeitragsgarantie.ToShortDateString()),
                                     new BT_DruckVarWert("Tarife", temp)
                                 };
                lst.Add(new BT_DruckInfo("BT766A000", lstvar) { VariantenNrInReport = 7660 });
            }

            // Tarife mit angepasstem Beitrag
            temp = HoleTarifeMitAngepasstenBeitrag();
            if (!string.IsNullOrWhiteSpace(temp))
            {
                // werteListe and druckInf are not local variables, so these assignments overwrite
                // class members. Other code reading them sees this block.
                werteListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Tarife", temp) };
                druckInf = new BT_DruckInfo("BT764A000", werteListe) { VariantenNrInReport = 7640 };
                lst.Add(druckInf);
            }

            // Wichtige Hinweise zu den von Ihnen gewählten Nettotarifen
            if (HatNettotarife())
            {
                lst.Add(new BT_DruckInfo("BT767A000") { VariantenNrInReport = 7670 });
            }

            // The list is never null and always holds at least blocks 700 and 710.
            return lst;
        }

        #endregion

        #region Gesetzliche Pflegeabsicherung

        /// <summary>
        /// Baut die Variablen für Pflegeabsicherungstabelle auf
        /// </summary>
        /// <returns></returns>
        IEnumerable<BT_DruckInfo> ErzeugeÜbersichtPflegeabsicherung()
        {
            // dizG always refers to the block added last, so the final block of each person's
            // table can be marked as the end of its group.
            var lst = new List<BT_DruckInfo>();
            BT_DruckInfo dizG = null;
            // i counts every product whose first insured partner is a BT_Person, even one without
            // care cover. If the first such person has no care cover, the next table is numbered
            // "2".
            var i = 0;
            var ersterBaustein = true;

            // BT_Person, die einem Produkt zugeordnet sind, auf dessen Elementarprodukt die Tarife liegen
            // in der Regel gibt es nur einen Tarife je PKV-Versicherungsverhältnis
            foreach (var kp in KrankenProdukte.Where(kp => kp.VersichertePerson.OfType<BT_VersichertePerson>().Any() &&
                                                            kp.Elementarprodukt.OfType<BT_Tarif>().Any()))
            {
                BT_Partner part;

                // Only the first insured-person role of each product is used.
                var rolle = kp.VersichertePerson.OfType<BT_VersichertePerson>().First();
                // part keeps the partner for NamensString. Partners that are not a BT_Person are
                // skipped and do not advance the numbering.
                var person = (part = HolePartner(rolle.PartnerID)) as BT_Person;
                if (person != null)
                {
                    i++;
                    var iStr = i.ToString();

                    if (HatPflegeversicherung(kp))
                    {
                        if (ersterBaustein)
                        {
                            // Header block 030 is only added for the first person with care cover,
                            // and it opens the group.
                            dizG = new BT_DruckInfo("BT030A000") { VariantenNrInReport = 300, Abstand = BT_BausteinAbstand.Doppelt, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
                            lst.Add(dizG);
                        }

                        // Namensbezeichnung ohne Vorname und Titel
                        var nameStr = part.NamensString(false);
                        var lstVar = new List<BT_DruckVarWert>();
                        lstVar.Add(new BT_DruckVarWert("Nr", iStr));
                        // If the name without first name and title is empty, the customer label
                        // from GetKundenbezeichnung is used instead.
                        lstVar.Add(new BT_DruckVarWert("Name", !string.IsNullOrWhiteSpace(nameStr) ? nameStr : GetKundenbezeichnung(person, true, 0, true)));
                        // From the second person on, this name block opens its own group, because
                        // block 030 opened the group only for the first person.
                        dizG = new BT_DruckInfo("BT031A000", lstVar) { VariantenNrInReport = 310, Abstand = BT_BausteinAbstand.Anderthalb, ErsterBausteinInGruppe = ersterBaustein == false, AnGruppeAnhaengen = true };
                        lst.Add(dizG);

                        // Pflegesätze der Pflege
                        var pflegeambulant = HolePflegesaetzeAmbulantMitPflegegrad(kp, true);
                        // The row is only printed when at least five rates exist. Indices 0 to 4
                        // fill stufe_1 to stufe_5, and any further values are ignored.
                        if (pflegeambulant != null && pflegeambulant.Count() >= 5)
                        {
                            lstVar = new List<BT_DruckVarWert>();
                            lstVar.Add(new BT_DruckVarWert("beschreibung", "ambulant pro Monat in EUR"));
                            lstVar.Add(new BT_DruckVarWert("stufe_1", pflegeambulant[0].ToString("N2")));
                            lstVar.Add(new BT_DruckVarWert("stufe_2", pflegeambulant[1].ToString("N2")));
                            lstVar.Add(new BT_DruckVarWert("stufe_3", pflegeambulant[2].ToString("N2")));
                            lstVar.Add(new BT_DruckVarWert("stufe_4", pflegeambulant[3].ToString("N2")));
                            lstVar.Add(new BT_DruckVarWert("stufe_5", pflegeambulant[4].ToString("N2")));
                            dizG = new BT_DruckInfo("BT032A000", lstVar) { VariantenNrInReport = 320, Abstand = BT_BausteinAbstand.Anderthalb, AnGruppeAnhaengen = true };
                            lst.Add(dizG);
                        }
                        var pflegestationaer = HolePflegesaetzeStationaerMitPflegegrad(kp, true);
                        // The stationary row uses the same five-value rule and the same block 320
                        // as the ambulant row, with a different description.
                        if (pflegestationaer != null && pflegestationaer.Count() >= 5)
                        {
                            lstVar = new List<BT_DruckVarWert>();
                            lstVar.Add(new BT_DruckVarWert("beschreibung", "stationär pro Monat in EUR"));
                            lstVar.Add(new BT_DruckVarWert("stufe_1", pflegestationaer[0].ToString("N2")));
                            lstVar.Add(new BT_DruckVarWert("stufe_2", pflegestationaer[1].ToString("N2")));
                            lstVar.Add(new BT_DruckVarWert("stufe_3", pflegestationaer[2].ToString("N2")));
                            lstVar.Add(new BT_DruckVarWert("stufe_4", pflegestationaer[3].ToString("N2")));
                            lstVar.Add(new BT_DruckVarWert("stufe_5", pflegestationaer[4].ToString("N2")));
                            dizG = new BT_DruckInfo("BT032A000", lstVar) { VariantenNrInReport = 320, Abstand = BT_BausteinAbstand.Anderthalb, AnGruppeAnhaengen = true };
                            lst.Add(dizG);
                        }

                        // Pflegetagegeld oder -rente
                        if (kp.HatPTF())
                        {
                            var pflegepauschale = HolePflegeEinmalleistung(kp);
                            // This row is only built for products with HatPTF and at least five
                            // values in the one-off benefit list.
                            if (pflegepauschale != null && pflegepauschale.Count() >= 5)
                            {
                                lstVar = new List<BT_DruckVarWert>();
                                lstVar.Add(new BT_DruckVarWert("beschreibung", "Einmalzahlung bei Eintritt der Pflegebedürftigkeit oder Höherstufung insgesamt höchstens"));
                                // geht nicht bei PT1
                                lstVar.Add(new BT_DruckVarWert("stufe_1", string.Empty));
                                lstVar.Add(new BT_DruckVarWert("stufe_2", pflegepauschale[1].ToString("#,##0 EUR")));
                                lstVar.Add(new BT_DruckVarWert("stufe_3", pflegepauschale[2].ToString("#,##0 EUR")));
                                lstVar.Add(new BT_DruckVarWert("stufe_4", pflegepauschale[3].ToString("#,##0 EUR")));
                                lstVar.Add(new BT_DruckVarWert("stufe_5", pflegepauschale[4].ToString("#,##0 EUR")));
                                dizG = new BT_DruckInfo("BT032A001", lstVar) { VariantenNrInReport = 321, Abstand = BT_BausteinAbstand.ZweiEinhalb, AnGruppeAnhaengen = true };
                                lst.Add(dizG);
                            }
                        }

                        // dizG cannot be null here, because block 031 was just assigned. Marking
                        // whichever block came last closes this person's group.
                        dizG.LetzterBausteinInGruppe = true;
                        if (ersterBaustein == false) // ab der zweiten Person erhält die Tabelle einen eigenen Kopf
                        {
                            // The extra table header reuses lstVar, which holds the last list
                            // built. That is the name list when no rate row was added.
                            dizG.TabellenKopf = new BT_DruckInfo("BT030A001", lstVar) { VariantenNrInReport = 301 };
                        }

                        // Clearing the flag makes every later person with care cover skip block
                        // 030 and get a header of its own.
                        ersterBaustein = false;
                    }
                }
            }

            // The list is empty when no product has both an insured person and a tariff, or when
            // none has care cover.
            return lst;
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// erstellt sprechende Tarifbeschreibung (für die Anlage) 
        /// </summary>
        /// <param name="tarif"></param>
        static string ErzeugeTarifstring(BT_Tarif tarif)
        {
            // The checks run in order and the first match wins. Care tariffs such as PTF, PTS or
            // NPV all map to "PT", and any unmatched tariff falls back to its TarifID.
            if (tarif.IstTA())
                return "TA";
            if (tarif.IstTS())
                return "TS";
            if (tarif.IstTF())
                return "TF";
            if (tarif.IstPTF() || tarif.IstPTS() || tarif.IstNPV())
                return "PT";
            if (tarif.IstBKTarif() || tarif.IstBAKTarif())
                return "BK/BAK";
            if (tarif.IstBSTarif() || tarif.IstBASTarif())
                return "BS/BAS";
            if (tarif.IstBE() || tarif.IstBAE())
                return "BE/BAE";
            return tarif.TarifID;
        }

        #endregion
    }
}
