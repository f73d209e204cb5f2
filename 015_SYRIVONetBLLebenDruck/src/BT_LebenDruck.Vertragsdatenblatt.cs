/*
 * Builds the print blocks of a contract data sheet in a life insurance print module and appends
 * them, in order, to m_variantenListe. The flags _aktion202, _aktion206, _aktion301 and _aktion302
 * choose which sections appear. Every block shares one footer block, created first, and the run
 * always ends with a signature block. For 202, 206 and 302 the data of up to three prior contracts
 * is gathered into print variables and into a list of VertragInfo entries. That list and a
 * method-level wiederinkraftsetzung flag then drive the later change page and the direct debit
 * section, so those sections must be built after the contract data.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Die Druckfunktionalität des Lebensversicherungs-Moduls
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// Writes nothing itself; every section is added to m_variantenListe, so the order of the
        /// Add calls below is the order of the blocks in that list. The _kopie parameter is not
        /// read in this body.
        /// </summary>
        private void Vertragsdatenblatt(bool _kopie)
        {
            // erforderliche Produktinformationen aufbereiten
            BT_VorNebenVersicherung bestandsprodukt = null;

            #region Aktionen - gemeinsam

            // Shared footer block, created once and set as FussBaustein on almost every block
            // below, so its variables (VN name and birth date) appear on all of them.
            BT_DruckInfo fussBaustein = null;
            BT_DruckInfo info = null;
            BT_DruckInfoGruppen gruppe = null;
            int i = 0;
            List<BT_DruckVarWert> varliste = null;

            // Takes the last BT_BestandsaktionDaten among the extra business-process data. Stays
            // null when the collection is null or holds no such entry, and every later use checks
            // for null.
            BT_BestandsaktionDaten bestandsaktion = Daten.ZusaetzlicheGeschaeftsvorgangDaten != null 
                                                        ? Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault() 
                                                        : null;

            varliste = new List<BT_DruckVarWert>();
            // A legal person as VN is named through VersicherungsNehmer. Otherwise the person view
            // is used, and an empty string is printed when neither is set.
            varliste.Add(new BT_DruckVarWert("NameVN", VersicherungsNehmer != null && VersicherungsNehmer is BT_JuristischePerson ? VersicherungsNehmer.NamensString(true)
                : VersicherungsNehmerAlsPerson != null ? VersicherungsNehmerAlsPerson.NamensString(true) : string.Empty));

            // Birth date is printed as dd.MM.yyyy, or empty when there is no person or no date.
            varliste.Add(new BT_DruckVarWert("GebDat", VersicherungsNehmerAlsPerson != null && VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime != null
                ? ((DateTime)VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime).ToString("dd.MM.yyyy") : string.Empty));

            // Footer template 0_549A001 with the name and birth date variables. NichtImBundle and
            // FussAusgabe.Immer are set so the footer is printed on every page.
            fussBaustein = new BT_DruckInfo("0_549A001", varliste);
            fussBaustein.VariantenNrInReport = 7;
            fussBaustein.ZusatzInfo = BT_BausteinZusatzInfo.NichtImBundle;
            fussBaustein.FussAusgabe = BT_BausteinFussAusgeben.Immer;

            // Logo als Übergabe erzeugen
            gruppe = new BT_DruckInfoGruppen("LogosZENDELIO");
            // Logo group referencing Logo.elmevex. It starts on a new page and is the first block
            // added to the list.
            gruppe.VariantenNrInReport = 30;
            gruppe.BausteinAufNeuerSeite = true;
            gruppe.ElmevexName = "Logo.elmevex";

            m_variantenListe.Add(gruppe);



            varliste = new List<BT_DruckVarWert>();
            // For actions 202, 206, 301 and 302 this variable is printed empty. Only other action
            // combinations fill it from the main product _hvProd.
            if (_aktion202 || _aktion206 || _aktion301 || _aktion302)
            {
                varliste.Add(new BT_DruckVarWert("BT000_100_X.Z10", string.Empty));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("BT000_100_X.Z10", liefereVariableBT000_100_XZ2(_hvProd)));
            }
            varliste.Add(new BT_DruckVarWert("BT000_549_Z0", liefereVariableBT000_549_Z0(_hvProd)));
            varliste.Add(new BT_DruckVarWert("BT000_549_Z1", liefereVariableBT000_549_Z1(_hvProd)));

            // Extended element for BT000_549_Z12 that is flagged for deletion unless action 301 is
            // active. The Z12 content therefore survives in the header group only for 301.
            BT_DruckInfoErweitert delinfo = new BT_DruckInfoErweitert("BT000_549_Z12");
            delinfo.ZusatzInfo = BT_BausteinZusatzInfo.NichtImBundle;
            if (!_aktion301) delinfo.DeleteObj = true;

            // Header group 0_549A000, built from Aktionen.elmevex. It carries the three variables
            // above and the conditional delete element.
            gruppe = new BT_DruckInfoGruppen("0_549A000", varliste);
            gruppe.ElmevexName = "Aktionen.elmevex";
            gruppe.VariantenNrInReport = 10;
            gruppe.Abstand = BT_BausteinAbstand.Halb;
            gruppe.FussBaustein = fussBaustein;
            gruppe.AddGruppeelemente(delinfo);

            m_variantenListe.Add(gruppe);

            // Emits the block about VN and insured person. It runs right after the header group,
            // so it sits between the header and the contract sections in list order.
            AusgebenBausteinVNistVP(insuredPerson, fussBaustein, bestandsaktion);

            // Collects one VertragInfo per prior contract that has a main insurance. The change
            // page (E sections) reads these entries for its rows and for its conditional blocks.
            List<VertragInfo> vertraege = new List<VertragInfo>();

            // Reference years of the allowance grant, derived from all prior/secondary contracts
            // on the application.
            string bezugsjahr = BezugsjahreZulagengewährung(Antrag.VorNebenVersicherung);
            // Annual premium of all prior contracts. It stays 0 unless bestandsaktion carries the
            // total and that total has a Betrag.
            decimal vorvertragsbeitrag = 0;
            // vorvertragsprodukt and vorvertrag are declared here, not inside the branches. The
            // direct debit section further down still reads vorvertrag after the branches have set
            // it.
            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt vorvertragsprodukt = null;
            BT_Elementarprodukt vorvertrag = null;
            BT_ZulagenDaten zulagenAltvertrag = null;
            string vsnrDesAltenVertrages = null;

            if (bestandsaktion != null && bestandsaktion.GesamtJahresBeitragAllerVorvertraege != null)
            {
                vorvertragsbeitrag = bestandsaktion.GesamtJahresBeitragAllerVorvertraege.Betrag ?? 0;
            }

            // Set when any of the first three prior contracts has status Beitragsfrei_6. It later
            // enables the direct debit section for 202, 206 and 302.
            bool wiederinkraftsetzung = false;

            #endregion


            // Vertragsdatenblatt 549 B1.2
            if (_aktion302 || _aktion202 || _aktion206)
            {
                // Block 0_549B1.2 carries the data retrieval date, the reference years and the
                // servicing office of the current agent. Each value falls back to an empty string.
                varliste = new List<BT_DruckVarWert>();

                varliste.Add(new BT_DruckVarWert("Abruftag", BestandsdatenStand(Antrag.VorNebenVersicherung) ?? string.Empty));
                varliste.Add(new BT_DruckVarWert("Bezugsjahr", bezugsjahr ?? string.Empty));
                varliste.Add(new BT_DruckVarWert("Abschluss", AktuellerVermittler != null && !string.IsNullOrWhiteSpace(AktuellerVermittler.GetBetreuungsstelle()) 
                    ? AktuellerVermittler.GetBetreuungsstelle() : string.Empty));

                // Report variant 40 with half spacing; this is the intro block before the
                // per-contract group.
                info = new BT_DruckInfo("0_549B1.2", varliste);
                info.VariantenNrInReport = 40;
                info.Abstand = BT_BausteinAbstand.Halb;
                info.FussBaustein = fussBaustein;

                m_variantenListe.Add(info);

                // A single variable list is shared by all three contract slots. Names are suffixed
                // with the slot number, e.g. VSNR_Info1, VSNR_Info2, VSNR_Info3.
                varliste = new List<BT_DruckVarWert>();

                // für jeden Vertrag Daten sammeln
                if (Antrag.VorNebenVersicherung != null)
                {
                    // Always runs three slots, matching the template. Slots beyond
                    // VorNebenVersicherung.Count keep bestandsprodukt null, and their variables
                    // are printed empty or with defaults. A fourth or later prior contract is not
                    // printed here.
                    for (i = 1; i <= 3; i++)
                    {
                        bestandsprodukt = null;
                        if (Antrag.VorNebenVersicherung.Count >= i)
                        {
                            bestandsprodukt = Antrag.VorNebenVersicherung[i - 1];
                            if (bestandsprodukt != null && bestandsprodukt.Vorvertragsstatus == BT_ST_Vertragsstatus.Beitragsfrei_6)
                            {
                                wiederinkraftsetzung = true;
                            }
                        }

                        // Resets the per-slot values so a missing slot does not reuse data from
                        // the previous iteration.
                        vorvertragsprodukt = null;
                        vorvertrag = null;
                        zulagenAltvertrag = null;
                        vsnrDesAltenVertrages = null;

                        if (bestandsprodukt != null)
                        {
                            // A temporary BT_Antrag is created only to reuse GetLebenProdukte on
                            // the stored Verkaufsprodukt. The first life product that has a main
                            // insurance becomes the prior contract product.
                            BT_Antrag antrag = new BT_Antrag();
                            antrag.Verkaufsprodukt = bestandsprodukt.Verkaufsprodukt;

                            vorvertragsprodukt = antrag.GetLebenProdukte().Where(prod => prod.GetHauptVersicherung() != null).FirstOrDefault();
                            vorvertrag = vorvertragsprodukt != null ? vorvertragsprodukt.GetHauptVersicherung() : null;

                            // Allowance data is read only when the main insurance is a
                            // BT_ZulagenRente; for other types zulagenAltvertrag stays null.
                            BT_ZulagenRente zra = vorvertrag as BT_ZulagenRente;
                            if (zra != null)
                            {
                                zulagenAltvertrag = zra.ZulagenDaten;
                            }
                            // The policy number comes from the first Vertragsnummer entry only.
                            if (bestandsprodukt.Vertragsnummer != null && bestandsprodukt.Vertragsnummer.FirstOrDefault() != null)
                            {
                                vsnrDesAltenVertrages = bestandsprodukt.Vertragsnummer.FirstOrDefault().Versicherungsscheinnummer;
                            }
                        }

                        varliste.Add(new BT_DruckVarWert("VSNR_Info" + i, !string.IsNullOrWhiteSpace(vsnrDesAltenVertrages) 
                            ? vsnrDesAltenVertrages : string.Empty));
                        
                        varliste.Add(new BT_DruckVarWert("Tarif_Info" + i, vorvertrag != null && !string.IsNullOrWhiteSpace(vorvertrag.Bezeichnung) 
                            ? vorvertrag.Bezeichnung : string.Empty));

                        string avwl = string.Empty;
                        if (zulagenAltvertrag != null && zulagenAltvertrag.AVWL == true)
                        {
                            // Both texts begin with a line break, so the marker prints on its own
                            // line under the slot's other text. It stays empty unless AVWL is
                            // true.
                            avwl = zulagenAltvertrag.Finanzierungsform == BT_ST_Finanzierungsform.AVWLprivat ? "\nAVWL privat" : "\nAVWL";
                        }
                        varliste.Add(new BT_DruckVarWert("AVWLprivat_Info" + i, avwl));

                        VertragInfo vertrag = new VertragInfo();
                        string dynamik = string.Empty;

                        if (vorvertrag != null)
                        {
                            // Only slots whose prior contract has a main insurance produce a
                            // VertragInfo. Empty slots and contracts without a main insurance
                            // never reach the change page.
                            vertraege.Add(vertrag);

                            // This gross monthly premium is replaced further down: by 0 for
                            // Beitragsfrei_6, or otherwise by the fetched monthly premium, or 0
                            // when that fetch fails.
                            vertrag.BeitragMtl = vorvertragsprodukt.Get_Bruttobeitrag(BT_ST_Zahlungsweise.Monatlich_8);
                            vertrag.Vsnr = vsnrDesAltenVertrages ?? string.Empty;

                            // Dynamik des Altvertrags lesen/setzen
                            BT_Dynamik alterDynBT = vorvertragsprodukt.Dynamik.Where(d => d != null && d.Wert != null && d.Wert > 0 && d.Wert != null).FirstOrDefault();
                            if (alterDynBT != null)
                            {
                                dynamik = string.Format("{0} %", ((decimal)alterDynBT.Wert).ToString("#.#"));
                            }

                            // The first ADG with non-blank text decides the final dynamic text.
                            // When that text contains "Plus 5 oder 10 Prozent", only the
                            // percentage is shown, or "keine" without one. Any other ADG text is
                            // appended, e.g. "3 %, " followed by the ADG.
                            BT_ADG alterADG = vorvertragsprodukt.ADG.Where(a => a != null && !string.IsNullOrWhiteSpace(a.ADG)).FirstOrDefault();
                            if (alterADG != null)
                            {
                                if (alterADG.ADG.Contains("Plus 5 oder 10 Prozent"))
                                {
                                    dynamik = alterDynBT != null ? string.Format("{0} %", ((decimal)alterDynBT.Wert).ToString("#.#")) : "keine";
                                }
                                else
                                {
                                    dynamik = !string.IsNullOrWhiteSpace(dynamik) ? dynamik + ", " + alterADG.ADG : alterADG.ADG;
                                }
                            }
                            else if (string.IsNullOrWhiteSpace(dynamik))
                            {
                                dynamik = "keine";
                            }
                        }

                        decimal MonatsBeitrAltV= 0.00m;
                        string tarifierungRohdaten = string.Empty;
                        // The return value, not the out parameter alone, decides below whether the
                        // premium is printed and used.
                        bool abrufErfolgreich = this.TryBestandsaktionenHoleVorvertragsbeitragMonatlich(bestandsprodukt, out MonatsBeitrAltV, out tarifierungRohdaten);

                        // Premium-free contracts print "0" and count as 0 on the change page,
                        // whatever the fetch returned.
                        if (bestandsprodukt != null && bestandsprodukt.Vorvertragsstatus == BT_ST_Vertragsstatus.Beitragsfrei_6)
                        {
                            varliste.Add(new BT_DruckVarWert("MonatsBeitr_Info" + i, "0"));
                            vertrag.BeitragMtl = 0.00m;
                        }
                        else
                        {
                            // A successful fetch of 1234.5 prints "1.234,50 EUR" under a German
                            // culture. A failed fetch prints an empty field and stores 0 for the
                            // change page.
                            varliste.Add(new BT_DruckVarWert("MonatsBeitr_Info" + i, abrufErfolgreich ? MonatsBeitrAltV.ToString("#,##0.00 EUR") : string.Empty));
                            vertrag.BeitragMtl = abrufErfolgreich ? MonatsBeitrAltV : 0.00m;
                        }

                        varliste.Add(new BT_DruckVarWert("Dynamik_Info" + i, dynamik));
                        varliste.Add(new BT_DruckVarWert("Beginn_Info" + i, vorvertrag != null && vorvertrag.Beginn_DateTime != null ? ((DateTime)vorvertrag.Beginn_DateTime).ToString("dd.MM.yyyy") : string.Empty));
                        varliste.Add(new BT_DruckVarWert("Ablauf_Info" + i, vorvertrag != null && vorvertrag.Ablauf_DateTime != null ? ((DateTime)vorvertrag.Ablauf_DateTime).ToString("dd.MM.yyyy") : string.Empty));
                        // The status text is printed only when both the stored contract and its
                        // main insurance exist.
                        varliste.Add(new BT_DruckVarWert("Status_Info" + i, bestandsprodukt != null && vorvertrag != null ? BT_EnumToString.Vertragsstatus(bestandsprodukt.Vorvertragsstatus) ?? string.Empty : string.Empty));
                        // ZulageAnteilig is copied only for contracts with status Beantragt or
                        // Beitragsfrei_6 whose allowances are marked as reduced. The flag later
                        // decides whether the ZulageAnteilig element is removed.
                        if (zulagenAltvertrag != null && zulagenAltvertrag.ZulagenGekuerzt == true && bestandsprodukt != null && (bestandsprodukt.Vorvertragsstatus == BT_ST_Vertragsstatus.Beantragt || bestandsprodukt.Vorvertragsstatus == BT_ST_Vertragsstatus.Beitragsfrei_6))
                        {
                            vertrag.ZulageAnteilig = zulagenAltvertrag.ZulagenGekuerzt.Value;
                        }

                        if (zulagenAltvertrag != null && zulagenAltvertrag.DauerantragLiegtVor.HasValue)
                        {
                            vertrag.Dauerantrag = zulagenAltvertrag.DauerantragLiegtVor.Value;
                        }

                        // Every status other than Beantragt marks the contract for reinstatement.
                        // Such contracts leave the allowance and tax option rows and go to the
                        // reinstatement block instead.
                        if (bestandsprodukt != null && bestandsprodukt.Vorvertragsstatus != BT_ST_Vertragsstatus.Beantragt)
                        {
                            vertrag.Wiederinkraftsetzung = true;
                        }

                        // The child count is printed only when the allowance action flags child
                        // data as present; otherwise the field stays empty, even with children
                        // listed.
                        int kinder = zulagenAltvertrag != null ? zulagenAltvertrag.Kinder.Count : 0;
                        if (zulagenAltvertrag != null && zulagenAltvertrag.ZulagenAktionKinderdatenVorhanden == true)
                        {
                            varliste.Add(new BT_DruckVarWert("Kinder_Info" + i, kinder.ToString()));
                        }
                        else
                        {
                            varliste.Add(new BT_DruckVarWert("Kinder_Info" + i, string.Empty));
                        }

                        // Three outcomes: "liegt vor", "liegt nicht vor", or an empty field when
                        // DauerantragLiegtVor has no value.
                        varliste.Add(new BT_DruckVarWert("Vollmacht_Dauerzul_Info" + i, zulagenAltvertrag != null && zulagenAltvertrag.DauerantragLiegtVor.HasValue
                            ? (zulagenAltvertrag.DauerantragLiegtVor == true ? "liegt vor" : "liegt nicht vor") : string.Empty));

                        StringBuilder jahre = new StringBuilder();
                        StringBuilder grundzulagen = new StringBuilder();
                        StringBuilder kinderzulagen = new StringBuilder();

                        if (zulagenAltvertrag != null)
                        {
                            // Lists at most the two earliest granted years in ascending order,
                            // skipping entries without a year. Years, basic allowances and child
                            // allowances line up by position, e.g. "2019, 2020" with "154,00 EUR,
                            // 175,00 EUR". Missing amounts print as 0,00 EUR.
                            foreach (var zg in zulagenAltvertrag.ZulagenGewaehrt.Where(zg => zg != null && zg.Jahr != null).OrderBy(zg => zg.Jahr).Take(2))
                            {
                                if (jahre.Length > 0)
                                {
                                    jahre.Append(", ");
                                }
                                jahre.Append(zg.Jahr);

                                if (grundzulagen.Length > 0)
                                {
                                    grundzulagen.Append(", ");
                                }
                                grundzulagen.Append((zg.Grundzulage ?? 0).ToString("#,##0.00 EUR"));

                                if (kinderzulagen.Length > 0)
                                {
                                    kinderzulagen.Append(", ");
                                }
                                kinderzulagen.Append((zg.Kinderzulage ?? 0).ToString("#,##0.00 EUR"));
                            }
                        }

                        varliste.Add(new BT_DruckVarWert("Zulage_Jahr_Info" + i, jahre.ToString()));
                        // The same year list fills both the granted-year and the applied-year
                        // variable.
                        varliste.Add(new BT_DruckVarWert("Zul_beantragt_Info" + i, jahre.ToString()));
                        varliste.Add(new BT_DruckVarWert("Grundzulage_Info" + i, grundzulagen.ToString()));
                        varliste.Add(new BT_DruckVarWert("Kinderzulage_Info" + i, kinderzulagen.ToString()));
                        
                    }


                    // Totals are added once, after all three slots, to the same variable list.
                    varliste.Add(new BT_DruckVarWert("JahresbeitragBisher", vorvertragsbeitrag.ToString("#,##0.00 EUR")));
                    // Without bestandsaktion the contract count is printed empty rather than 0.
                    varliste.Add(new BT_DruckVarWert("AnzahlVerträge", bestandsaktion != null ? bestandsaktion.AnzahlRelevanterRiestervertraege.ToString() : string.Empty));

                    // Group 1_549B1.2 carries the per-slot variables and ends with a page break.
                    gruppe = new BT_DruckInfoGruppen("1_549B1.2", varliste);
                    gruppe.VariantenNrInReport = 41;
                    gruppe.Abstand = BT_BausteinAbstand.Umbruch;
                    gruppe.FussBaustein = fussBaustein;
                    m_variantenListe.Add(gruppe);

                    // When no collected contract has ZulageAnteilig set, a delete element for
                    // ZulageAnteilig is attached to the group so that part of the template is
                    // removed.
                    if (vertraege.Where(v => v.ZulageAnteilig).Count() == 0)
                    {
                        gruppe.AddGruppeelemente(new BT_DruckInfoErweitert("ZulageAnteilig") { ZusatzInfo = BT_BausteinZusatzInfo.NichtImBundle, DeleteObj = true });
                    }
                }
            }
            else if (_aktion301)
            {
                varliste = new List<BT_DruckVarWert>();

                // Stays 0 when there is no prior contract, because the fetch below is then
                // skipped.
                decimal MonatsBruttogebuehr = 0;
                string vsnrDesBestandsvertrages = "";

                #region Daten des bestandene Arbeitgebervertrag
                
                // Only the first prior/secondary contract is used in this branch.
                if (Antrag.VorNebenVersicherung != null)
                {
                    bestandsprodukt = null;
                    if (Antrag.VorNebenVersicherung.Count>0)
                    {
                        bestandsprodukt = Antrag.VorNebenVersicherung[0];
                    }

                    if (bestandsprodukt != null)
                    {
                        // Same temporary-application lookup as in the three-slot loop: the first
                        // life product with a main insurance supplies vorvertrag.
                        BT_Antrag antrag = new BT_Antrag();
                        antrag.Verkaufsprodukt = bestandsprodukt.Verkaufsprodukt;

                            vorvertragsprodukt = antrag.GetLebenProdukte().Where(prod => prod.GetHauptVersicherung() != null).FirstOrDefault();
                            vorvertrag = vorvertragsprodukt != null ? vorvertragsprodukt.GetHauptVersicherung() : null;

                        if (bestandsprodukt.Vertragsnummer != null && bestandsprodukt.Vertragsnummer.FirstOrDefault() != null)
                        {
                            vsnrDesBestandsvertrages = bestandsprodukt.Vertragsnummer.FirstOrDefault().Versicherungsscheinnummer;
                        }

                        string hilf = "";
                        // The success result is not checked here; whatever the call leaves in
                        // MonatsBruttogebuehr is printed below.
                        TryBestandsaktionenHoleVorvertragsBruttobeitragOhneZVS(bestandsprodukt, out MonatsBruttogebuehr, out hilf);
                    }
                }
                
                #endregion

                varliste.Add(new BT_DruckVarWert("Abruftag", BestandsdatenStand(Antrag.VorNebenVersicherung) ?? string.Empty));
                varliste.Add(new BT_DruckVarWert("VSNR", !string.IsNullOrWhiteSpace(vsnrDesBestandsvertrages) ? vsnrDesBestandsvertrages : string.Empty));
                varliste.Add(new BT_DruckVarWert("Abschluss", AktuellerVermittler != null && !string.IsNullOrWhiteSpace(AktuellerVermittler.GetBetreuungsstelle())
                    ? AktuellerVermittler.GetBetreuungsstelle() : string.Empty));

                string tariftext = "";
                if (vorvertrag != null)
                {
                    tariftext = vorvertrag.Bezeichnung ?? "";
                }

                // Inserts a space before the first '+' when the tariff text contains "+R". For
                // example "ABC+R" becomes "ABC +R". The LastIndexOfAny > 0 check skips texts whose
                // only '+' is the first character.
                if (tariftext.Contains("+R") == true)
                {
                    char[] kennung = { '+' };
                    if (tariftext.LastIndexOfAny(kennung) > 0)
                    {
                        string t1 = tariftext.Substring(0, tariftext.IndexOfAny(kennung));
                        // t1.Length equals the index of the first '+', so this takes everything
                        // from the '+' to the end.
                        string t2 = tariftext.Substring(tariftext.IndexOfAny(kennung), tariftext.Length - t1.Length);
                        tariftext = t1 + " " + t2;
                    }
                }
                
                varliste.Add(new BT_DruckVarWert("Tarif", tariftext));

                VertragInfo vertrag = new VertragInfo();
                string dynamik = string.Empty;

                // As in the loop, a VertragInfo is collected only when a main insurance exists.
                // This branch does not build the E1 rows that read the list.
                if (vorvertrag != null)
                {
                    vertraege.Add(vertrag);

                    vertrag.BeitragMtl = vorvertragsprodukt.Get_Bruttobeitrag(BT_ST_Zahlungsweise.Monatlich_8);
                    vertrag.Vsnr = vsnrDesBestandsvertrages ?? string.Empty;

                    // Dynamik des Altvertrags lesen/setzen
                    BT_Dynamik alterDynBT = vorvertragsprodukt.Dynamik.Where(d => d != null && d.Wert != null && d.Wert > 0 && d.Wert != null).FirstOrDefault();
                    if (alterDynBT != null)
                    {
                        dynamik = string.Format("{0} %", ((decimal)alterDynBT.Wert).ToString("#.#"));
                    }

                    BT_ADG alterADG = vorvertragsprodukt.ADG.Where(a => a != null && !string.IsNullOrWhiteSpace(a.ADG)).FirstOrDefault();
                    // When the ADG contains "Plus 5 oder 10 Prozent", any percentage already set
                    // is kept; without a percentage the text becomes "keine". Any other ADG text
                    // is appended to the percentage.
                    if (alterADG != null && alterADG.ADG.Contains("Plus 5 oder 10 Prozent") == false)
                    {
                        dynamik = !string.IsNullOrWhiteSpace(dynamik) ? dynamik + ", " + alterADG.ADG : alterADG.ADG;
                    }
                    else if (string.IsNullOrWhiteSpace(dynamik))
                    {
                        dynamik = "keine";
                    }
                }

                varliste.Add(new BT_DruckVarWert("Dynamik", dynamik));
                varliste.Add(new BT_DruckVarWert("Beginn", vorvertrag != null && vorvertrag.Beginn_DateTime != null ? ((DateTime)vorvertrag.Beginn_DateTime).ToString("dd.MM.yyyy") : string.Empty));
                varliste.Add(new BT_DruckVarWert("Ablauf", vorvertrag != null && vorvertrag.Ablauf_DateTime != null ? ((DateTime)vorvertrag.Ablauf_DateTime).ToString("dd.MM.yyyy") : string.Empty));

                // Gross premium without the payment-frequency surcharge, formatted with two
                // decimals in the current culture plus " EUR".
                varliste.Add(new BT_DruckVarWert("BruttoOhneZvs", MonatsBruttogebuehr.ToString("N2") + " EUR"));
                varliste.Add(new BT_DruckVarWert("Endalter", vorvertrag != null ? vorvertrag.Endalter.ToString() : string.Empty));

                // Gross premium for the contract's own payment frequency, printed together with
                // the frequency text below.
                varliste.Add(new BT_DruckVarWert("BruttoMitZvs", vorvertragsprodukt != null ? vorvertragsprodukt.Get_BruttobeitragGemaessZahlweise().ToString("N2") + " EUR" : string.Empty));
                varliste.Add(new BT_DruckVarWert("Zw", vorvertragsprodukt != null ? BT_EnumToString.Zahlweise(vorvertragsprodukt.GetZahlweise()) : string.Empty));

                // Zusatzeigenschaften für den Arbeitgeber Antragausdruck verwenden
                BT_Person vp = VersicherungsNehmerAlsPerson;

                // Each yes/no pair is written as 1 and 0, so exactly one box of the pair is
                // checked.
                if (vp != null && !string.IsNullOrWhiteSpace(vp.Steueridentifikationsnummer))
                {
                    varliste.Add(new BT_DruckVarWert("SteueridentNrJa", 1) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("SteueridentNrNein", 0) { Checkbox = true });
                }
                else
                {
                    varliste.Add(new BT_DruckVarWert("SteueridentNrJa", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("SteueridentNrNein", 1) { Checkbox = true });
                }

                // A direct cast, so TAA must be a BT_Antrag here, otherwise an
                // InvalidCastException is thrown. A consent that is null or false checks the
                // "Nein" box.
                if (((BT_Antrag)TAA).EinwilligungSteuerlicheDatenuebermittlung == true)
                {
                    varliste.Add(new BT_DruckVarWert("EinwilligungJa", 1) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("EinwilligungNein", 0) { Checkbox = true });
                }
                else
                {
                    varliste.Add(new BT_DruckVarWert("EinwilligungJa", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("EinwilligungNein", 1) { Checkbox = true });
                }

                // Block 0_549B1.3 with page break; it replaces the three-slot group for action
                // 301.
                gruppe = new BT_DruckInfoGruppen("0_549B1.3", varliste);
                gruppe.VariantenNrInReport = 42;
                gruppe.Abstand = BT_BausteinAbstand.Umbruch;
                gruppe.FussBaustein = fussBaustein;
                m_variantenListe.Add(gruppe);
            }


            #region Änderungsseite - 549E1.1 ... 549E1.19
            // The change page is built only for 202, 206 and 302. Most of its values are empty
            // form fields with fixed widths and VDB_ field names, left fillable in the output.
            if (_aktion202 || _aktion206 || _aktion302)
            {
                varliste = new List<BT_DruckVarWert>();

                varliste.Add(new BT_DruckVarWert("Einkommen_Vorjahr", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Einkommen_Vorjahr" });

                varliste.Add(new BT_DruckVarWert("Grundzulage", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Grundzulage" });

                varliste.Add(new BT_DruckVarWert("Kinderzulage", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Kinderzulage" });

                // The only prefilled value in this block is the previous annual premium from
                // bestandsaktion, without currency text.
                varliste.Add(new BT_DruckVarWert("JahresbeitragAlt", vorvertragsbeitrag.ToString("#,##0.00")));
                varliste.Add(new BT_DruckVarWert("JahresbeitragNeu", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_JahresbeitragNeu" });
                varliste.Add(new BT_DruckVarWert("Mehrbeitrag", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Mehrbeitrag" });

                info = new BT_DruckInfo("3_549E1.1", varliste);
                info.VariantenNrInReport = 60;
                info.Abstand = BT_BausteinAbstand.Halb;
                info.FussBaustein = fussBaustein;
                m_variantenListe.Add(info);

                varliste = new List<BT_DruckVarWert>();
                // The deadline is always 01.01. of the current year, taken from the system clock
                // at print time.
                varliste.Add(new BT_DruckVarWert("Termin", "01.01." + DateTime.Now.Year));

                info = new BT_DruckInfo("3_549E1.2", varliste);
                info.VariantenNrInReport = 61;
                info.Abstand = BT_BausteinAbstand.Standard;
                // Opens a block group that the rows and the closing block 3_549E1.4 attach to.
                info.ErsterBausteinInGruppe = true;
                info.AnGruppeAnhaengen = true;
                info.FussBaustein = fussBaustein;
                m_variantenListe.Add(info);

                // Counts the allowance option rows; the counter also numbers the field names, e.g.
                // VDB_Termin_Zulagenopt1.
                i = 0;


                if (vertraege.Where(v => v.Wiederinkraftsetzung == false).Count() > 0)
                {
                    // One prefilled row per collected contract that is not marked for
                    // reinstatement. Every row uses the template variables ending in 1, and only
                    // the field names carry the running number.
                    foreach (var vinfo in vertraege.Where(v => v.Wiederinkraftsetzung == false))
                    {
                        i++;

                        varliste = new List<BT_DruckVarWert>();
                        varliste.Add(new BT_DruckVarWert("VSNR_Zulagenopt1", vinfo.Vsnr));
                        varliste.Add(new BT_DruckVarWert("Abweichend_Zulagenopt1", null) { Checkbox = true, FormularfeldBleiben = true, FeldName = "VDB_Abweichend_Zulagenopt" + i });
                        varliste.Add(new BT_DruckVarWert("Termin_Zulagenopt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Termin_Zulagenopt" + i });
                        varliste.Add(new BT_DruckVarWert("MonatsBeitr_Zulagenopt1", vinfo.BeitragMtl.ToString("#,##0.00")));
                        varliste.Add(new BT_DruckVarWert("MonatsBeitrNeu_Zulagenopt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_MonatsBeitrNeu_Zulagenopt" + i });

                        info = new BT_DruckInfo("3_549E1.3", varliste);
                        info.VariantenNrInReport = 62;
                        info.Abstand = BT_BausteinAbstand.FuenfTel;
                        info.AnGruppeAnhaengen = true;
                        info.FussBaustein = fussBaustein;
                        m_variantenListe.Add(info);
                    }
                }

                // Pads the allowance rows up to three with blank fillable rows. With two
                // contracts, i ends at 2 and one blank row with suffix 3 is added; with none,
                // three blank rows follow. With more than three contracts no padding is added.
                if (i < 3)
                {
                    for (int z = i; z < 3; z++)
                    {
                        i++;

                        varliste = new List<BT_DruckVarWert>();
                        varliste.Add(new BT_DruckVarWert("VSNR_Zulagenopt1", string.Empty) { FeldBreite = 320, FormularfeldBleiben = true, FeldName = "VDB_Zulagenopt" + i });
                        varliste.Add(new BT_DruckVarWert("Abweichend_Zulagenopt1", null) { Checkbox = true, FormularfeldBleiben = true, FeldName = "VDB_Abweichend_Zulagenopt" + i });
                        varliste.Add(new BT_DruckVarWert("Termin_Zulagenopt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Termin_Zulagenopt" + i });
                        // In blank rows the current monthly premium is also a fillable field, and
                        // its name has no VDB_ prefix.
                        varliste.Add(new BT_DruckVarWert("MonatsBeitr_Zulagenopt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "MonatsBeitr_Zulagenopt" + i });
                        varliste.Add(new BT_DruckVarWert("MonatsBeitrNeu_Zulagenopt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_MonatsBeitrNeu_Zulagenopt" + i });

                        info = new BT_DruckInfo("3_549E1.3", varliste);
                        info.VariantenNrInReport = 62;
                        info.Abstand = BT_BausteinAbstand.FuenfTel;
                        info.AnGruppeAnhaengen = true;
                        info.FussBaustein = fussBaustein;
                        m_variantenListe.Add(info);
                    }
                }

                // The closing block receives the variable list of the last row built above.
                info = new BT_DruckInfo("3_549E1.4", varliste);
                info.VariantenNrInReport = 63;
                info.Abstand = BT_BausteinAbstand.Standard;
                info.LetzterBausteinInGruppe = true;
                info.AnGruppeAnhaengen = true;
                info.FussBaustein = fussBaustein;
                m_variantenListe.Add(info);

                varliste = new List<BT_DruckVarWert>();
                varliste.Add(new BT_DruckVarWert("Termin", "01.01." + DateTime.Now.Year));

                // A second group with the same structure, for the tax option rows.
                info = new BT_DruckInfo("4_549E1.1", varliste);
                info.VariantenNrInReport = 70;
                info.Abstand = BT_BausteinAbstand.Halb;
                info.ErsterBausteinInGruppe = true;
                info.AnGruppeAnhaengen = true;
                info.FussBaustein = fussBaustein;
                m_variantenListe.Add(info);

                i = 0;
                // Same selection and numbering as the allowance rows, restarting at 1; no Count
                // check is needed because an empty selection just skips the loop.
                foreach (var vinfo in vertraege.Where(v => v.Wiederinkraftsetzung == false))
                {
                    i++;

                    varliste = new List<BT_DruckVarWert>();
                    varliste.Add(new BT_DruckVarWert("VSNR_Steueropt1", vinfo.Vsnr));
                    varliste.Add(new BT_DruckVarWert("Abweichend_Steueropt1", null) { Checkbox = true, FormularfeldBleiben = true, FeldName = "VDB_Abweichend_Steueropt" + i });
                    varliste.Add(new BT_DruckVarWert("Termin_Steueropt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Termin_Steueropt" + i });
                    varliste.Add(new BT_DruckVarWert("MonatsBeitr_Steueropt1", vinfo.BeitragMtl.ToString("#,##0.00")));
                    varliste.Add(new BT_DruckVarWert("MonatsBeitrNeu_Steueropt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_MonatsBeitrNeu_Steueropt" + i });

                    info = new BT_DruckInfo("4_549E1.2", varliste);
                    info.VariantenNrInReport = 71;
                    info.Abstand = BT_BausteinAbstand.FuenfTel;
                    info.AnGruppeAnhaengen = true;
                    info.FussBaustein = fussBaustein;
                    m_variantenListe.Add(info);
                }

                // Pads to three rows exactly as for the allowance options.
                if (i < 3)
                {
                    for (int z = i; z < 3; z++)
                    {
                        i++;

                        varliste = new List<BT_DruckVarWert>();
                        varliste.Add(new BT_DruckVarWert("VSNR_Steueropt1", string.Empty) { FeldBreite = 320, FormularfeldBleiben = true, FeldName = "VDB_Steueropt" + i });
                        varliste.Add(new BT_DruckVarWert("Abweichend_Steueropt1", null) { Checkbox = true, FormularfeldBleiben = true, FeldName = "VDB_Abweichend_Steueropt" + i });
                        varliste.Add(new BT_DruckVarWert("Termin_Steueropt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Termin_Steueropt" + i });
                        varliste.Add(new BT_DruckVarWert("MonatsBeitr_Steueropt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "MonatsBeitr_Steueropt" + i });
                        varliste.Add(new BT_DruckVarWert("MonatsBeitrNeu_Steueropt1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_MonatsBeitrNeu_Steueropt" + i });

                        info = new BT_DruckInfo("4_549E1.2", varliste);
                        info.VariantenNrInReport = 71;
                        info.Abstand = BT_BausteinAbstand.FuenfTel;
                        info.AnGruppeAnhaengen = true;
                        info.FussBaustein = fussBaustein;
                        m_variantenListe.Add(info);
                    }
                }

                // The closing block again receives the last row's variable list.
                info = new BT_DruckInfo("4_549E1.3", varliste);
                info.VariantenNrInReport = 72;
                info.Abstand = BT_BausteinAbstand.Standard;
                info.LetzterBausteinInGruppe = true;
                info.AnGruppeAnhaengen = true;
                info.FussBaustein = fussBaustein;
                m_variantenListe.Add(info);

                // The standing-order block appears only when at least one collected contract has
                // Dauerantrag false. Its policy numbers are joined with ", ".
                if (vertraege.Any(v => v.Dauerantrag == false))
                {
                    StringBuilder sb = new StringBuilder();

                    foreach (var vinfo in vertraege.Where(v => v.Dauerantrag == false))
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(vinfo.Vsnr);
                    }

                    varliste = new List<BT_DruckVarWert>();
                    // Because Any ensures a match, "keine" is printed only when every matched
                    // policy number is empty.
                    varliste.Add(new BT_DruckVarWert("VSNR_Dauerantr", sb.Length > 0 ? sb.ToString() : "keine"));

                    info = new BT_DruckInfo("5_549E1.1", varliste);
                    info.VariantenNrInReport = 80;
                    info.Abstand = BT_BausteinAbstand.Halb;
                    info.FussBaustein = fussBaustein;
                    m_variantenListe.Add(info);
                }


                // The reinstatement block appears only for contracts marked above. Each row pairs
                // the prefilled policy number with a checkbox, a deviation checkbox, a date field
                // and a new monthly premium field, numbered from 1.
                if (vertraege.Any(v => v.Wiederinkraftsetzung == true))
                {
                    varliste = new List<BT_DruckVarWert>();
                    varliste.Add(new BT_DruckVarWert("Termin", "01.01." + DateTime.Now.Year));

                    info = new BT_DruckInfo("6_549E1.1", varliste);
                    info.VariantenNrInReport = 90;
                    info.Abstand = BT_BausteinAbstand.Halb;
                    info.ErsterBausteinInGruppe = true;
                    info.AnGruppeAnhaengen = true;
                    info.FussBaustein = fussBaustein;
                    m_variantenListe.Add(info);

                    i = 0;
                    foreach (var vinfo in vertraege.Where(v => v.Wiederinkraftsetzung == true))
                    {
                        i++;

                        varliste = new List<BT_DruckVarWert>();
                        varliste.Add(new BT_DruckVarWert("Vertrag1", null) { Checkbox = true, FormularfeldBleiben = true, FeldName = "VDB_Vertrag" + i });
                        varliste.Add(new BT_DruckVarWert("VSNR_WIK1", vinfo.Vsnr));
                        varliste.Add(new BT_DruckVarWert("Abweichend1", null) { Checkbox = true, FormularfeldBleiben = true, FeldName = "VDB_Abweichend" + i });
                        varliste.Add(new BT_DruckVarWert("Termin1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_Termin" + i});
                        varliste.Add(new BT_DruckVarWert("MonatsBeitrNeu_Info1", string.Empty) { FeldBreite = 150, FormularfeldBleiben = true, FeldName = "VDB_MonatsBeitrNeu_Info" + i });

                        info = new BT_DruckInfo("6_549E1.2", varliste);
                        info.VariantenNrInReport = 91;
                        info.Abstand = BT_BausteinAbstand.FuenfTel;
                        info.AnGruppeAnhaengen = true;
                        info.FussBaustein = fussBaustein;
                        m_variantenListe.Add(info);
                    }
                    // The closing block of the reinstatement group receives the last row's
                    // variable list.
                    info = new BT_DruckInfo("6_549E1.3", varliste);
                    info.VariantenNrInReport = 92;
                    info.Abstand = BT_BausteinAbstand.Standard;
                    info.LetzterBausteinInGruppe = true;
                    info.AnGruppeAnhaengen = true;
                    info.FussBaustein = fussBaustein;
                    m_variantenListe.Add(info);
                }

                // This block is added for 202 and 206 only, not for 302.
                if (_aktion202 || _aktion206)
                {
                    info = new BT_DruckInfo("7_549E1.1");
                    info.VariantenNrInReport = 100;
                    info.Abstand = BT_BausteinAbstand.KeinAbstand;
                    info.FussBaustein = fussBaustein;
                    m_variantenListe.Add(info);
                }
            }
            else if (_aktion301)
            {
                // Action 301 gets a payment form: the two payment-type boxes start unchecked, and
                // every amount and date field stays fillable.
                varliste = new List<BT_DruckVarWert>();
                varliste.Add(new BT_DruckVarWert("Termin", "01.01." + DateTime.Now.Year));
                varliste.Add(new BT_DruckVarWert("KEinmalzahlung", 0) {Checkbox=true, FormularfeldBleiben=true});
                varliste.Add(new BT_DruckVarWert("KLaufendzahlung", 0) {Checkbox=true, FormularfeldBleiben=true});
                varliste.Add(new BT_DruckVarWert("Einmalbeitrag", string.Empty) { FormularfeldBleiben = true, FeldBreite = 210 });
                varliste.Add(new BT_DruckVarWert("Laufendbeitrag", string.Empty) { FormularfeldBleiben = true, FeldBreite = 210 });
                varliste.Add(new BT_DruckVarWert("EinmalbeitragZum", string.Empty) { FormularfeldBleiben = true, FeldBreite = 210 });
                varliste.Add(new BT_DruckVarWert("LaufendbeitragZum", string.Empty) { FormularfeldBleiben = true, FeldBreite = 210 });
                varliste.Add(new BT_DruckVarWert("ErsteZuzahlungAm", string.Empty) { FormularfeldBleiben = true, FeldBreite = 280 });
                varliste.Add(new BT_DruckVarWert("Kabweichend", 0) { Checkbox = true, FormularfeldBleiben = true });
                varliste.Add(new BT_DruckVarWert("BisJahr", System.Convert.ToString("")) { FormularfeldBleiben = true, FeldBreite = 60 });

                info = new BT_DruckInfo("0_549E1.2", varliste);
                info.VariantenNrInReport = 110;
                info.Abstand = BT_BausteinAbstand.Halb;
                info.FussBaustein = fussBaustein;
                m_variantenListe.Add(info);
           }

            #endregion


            #region Lastschrift - 549L1.1 ... 549L1.3
            // The direct debit section is built for 301 always. For 202, 206 and 302 it is built
            // only when one of the first three prior contracts is premium-free
            // (wiederinkraftsetzung).
            if (_aktion301 || ((_aktion202 || _aktion206 || _aktion302) && wiederinkraftsetzung == true))
            {
                varliste = new List<BT_DruckVarWert>();
                // vorvertrag holds what the branches above left. In the three-slot loop that is
                // the value from slot three, which is null when fewer than three prior contracts
                // exist.
                if (vorvertrag != null)
                {
                    // "NB" in the tariff name checks the NBL box, and any other name checks NLV.
                    // Without a prior contract both boxes stay unchecked and fillable.
                    if (vorvertrag.Bezeichnung != null && vorvertrag.Bezeichnung.Contains("NB"))
                    {
                        varliste.Add(new BT_DruckVarWert("KKonzern_NLV", 0) { Checkbox = true });
                        varliste.Add(new BT_DruckVarWert("KKonzern_NBL", 1) { Checkbox = true });
                    }
                    else
                    {
                        varliste.Add(new BT_DruckVarWert("KKonzern_NLV", 1) { Checkbox = true });
                        varliste.Add(new BT_DruckVarWert("KKonzern_NBL", 0) { Checkbox = true });
                    }
                }
                else
                {
                    varliste.Add(new BT_DruckVarWert("KKonzern_NLV", 0) { Checkbox = true, FormularfeldBleiben = true });
                    varliste.Add(new BT_DruckVarWert("KKonzern_NBL", 0) { Checkbox = true, FormularfeldBleiben = true });
                }

                // The box saying the account holder is the VN is always checked.
                varliste.Add(new BT_DruckVarWert("KKontoinhaberGleichVN", 1) { Checkbox = true });

                #region Bankverbindung herausfinden

                BT_Bankverbindung bankverbindung = null;

                BT_Antrag antrag = this.TAA as BT_Antrag;
                if (antrag != null)
                {
                    BT_Partnerrolle zahlendePerson = antrag.Beitragszahler;

                    if (zahlendePerson != null)
                    {
                        // The premium payer's SEPA account is read from the VN when the partner
                        // IDs match, which requires VersicherungsNehmer to be set. Otherwise the
                        // account is read from person partners with that ID; when several match,
                        // the last one wins.
                        if (zahlendePerson.PartnerID == this.VersicherungsNehmer.PartnerID)
                        {
                            bankverbindung = this.VersicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.SEPA);
                        }
                        else
                        {
                            foreach (BT_Partner partner in PartnerListe.Where(p => p.GetBasistyp() == BT_ST_Basistyp.Person && p.PartnerID == zahlendePerson.PartnerID))
                            {
                                bankverbindung = partner.GetBankverbindung(BT_ST_TypDerBankverbindung.SEPA);
                            }
                        }
                    }
                }


                if (bankverbindung != null)
                {
                    string iban = bankverbindung.IBAN;
                    if (!string.IsNullOrWhiteSpace(iban))
                    {
                        // The first two characters of the IBAN are dropped before printing. Under
                        // the IBAN format these are the country code, which the template is
                        // expected to print itself.
                        iban = iban.Remove(0, 2);
                    }

                    #region IBAN
                    // The emptiness test uses the raw IBAN: a blank IBAN leaves a wide fillable
                    // field, otherwise the shortened IBAN is printed.
                    if (string.IsNullOrWhiteSpace(bankverbindung.IBAN))
                    {
                        varliste.Add(new BT_DruckVarWert("IBAN", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                    }
                    else
                    {
                        varliste.Add(new BT_DruckVarWert("IBAN", iban));
                    }
                    #endregion

                    #region BIC
                    // A blank fillable BIC field is left only when the BIC is missing but an IBAN
                    // exists. Otherwise the stored BIC or an empty string is printed.
                    if (string.IsNullOrWhiteSpace(bankverbindung.BIC) && !string.IsNullOrWhiteSpace(iban))
                    {
                        varliste.Add(new BT_DruckVarWert("BIC", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                    }
                    else if (bankverbindung.BIC != null)
                    {
                        varliste.Add(new BT_DruckVarWert("BIC", bankverbindung.BIC));
                    }
                    else
                    {
                        varliste.Add(new BT_DruckVarWert("BIC", ""));
                    }
                    #endregion

                    #region Institut
                    // A blank fillable bank name field is left only when both the bank name and
                    // the IBAN are empty, a different rule from the BIC.
                    if (string.IsNullOrWhiteSpace(bankverbindung.Institut) && string.IsNullOrWhiteSpace(iban))
                    {
                        varliste.Add(new BT_DruckVarWert("Institut", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                    }
                    else if (bankverbindung.Institut != null)
                    {
                        varliste.Add(new BT_DruckVarWert("Institut", bankverbindung.Institut));
                    }
                    else
                    {
                        varliste.Add(new BT_DruckVarWert("Institut", ""));
                    }
                    #endregion
                }
                else
                {
                    // Without any bank account the whole block is left for manual entry. Only this
                    // case adds the account number and bank code fields.
                    varliste.Add(new BT_DruckVarWert("Kontonummer", "") { FeldBreite = 830, FormularfeldBleiben = true });
                    varliste.Add(new BT_DruckVarWert("Bankleitzahl", "") { FeldBreite = 530, FormularfeldBleiben = true });
                    varliste.Add(new BT_DruckVarWert("IBAN", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                    varliste.Add(new BT_DruckVarWert("BIC", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                    varliste.Add(new BT_DruckVarWert("Institut", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                }
                #endregion

                // The payment boxes are set only for direct debit. KZahlungEinmalig is checked
                // when the main product is single-payment or has a premium deposit, or when a
                // health or accident add-on is single-payment. KZahlungLastschrift is checked when
                // any of them pays regularly.
                if (antrag != null && antrag.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                {
                    bool laufend = false;
                    bool? kompositeKrankenIstLaufend = null;
                    bool? kompositeUnfallIstLaufend = null;

                    if (this.TAA.GetKrankenProdukt() != null)
                    {
                        kompositeKrankenIstLaufend = this.TAA.GetKrankenProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 ? false : true;
                    }

                    kompositeUnfallIstLaufend = null;
                    if (this.TAA.GetUnfallZusatzProdukt() != null)
                    {
                        kompositeUnfallIstLaufend = this.TAA.GetUnfallZusatzProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 ? false : true;
                    }

                    laufend = true;
                    if (_hvProd.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 || _hvProd.HatBeitragsdepot() == true)
                    {
                        laufend = false;
                    }

                    // Both boxes can be checked. For example, a monthly main product with a
                    // single-payment health product yields 1 for both.
                    if (laufend == false || (kompositeKrankenIstLaufend != null && kompositeKrankenIstLaufend == false) || (kompositeUnfallIstLaufend != null && kompositeUnfallIstLaufend == false))
                    {
                        varliste.Add(new BT_DruckVarWert("KZahlungEinmalig", 1) { Checkbox = true });
                    }
                    else
                    {
                        varliste.Add(new BT_DruckVarWert("KZahlungEinmalig", 0) { Checkbox = true });
                    }

                    if (laufend == true || (kompositeKrankenIstLaufend != null && kompositeKrankenIstLaufend == true) || (kompositeUnfallIstLaufend != null && kompositeUnfallIstLaufend == true))
                    {
                        varliste.Add(new BT_DruckVarWert("KZahlungLastschrift", 1) { Checkbox = true });
                    }
                    else
                    {
                        varliste.Add(new BT_DruckVarWert("KZahlungLastschrift", 0) { Checkbox = true });
                    }
                }

                // This check only tests for null, so an empty application date is printed as is.
                // The signature block below uses IsNullOrWhiteSpace instead.
                if (antrag != null && antrag.Antragsdatum_Datum != null)
                {
                    varliste.Add(new BT_DruckVarWert("Datum", antrag.Antragsdatum_Datum));
                }
                else
                {
                    // Today's date at midnight, printed as dd.MM.yyyy.
                    DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    varliste.Add(new BT_DruckVarWert("Datum", date.ToString("dd.MM.yyyy")));
                }

                BT_DruckInfoErweitert infoErweitert = new BT_DruckInfoErweitert("BlockUnterIban");
                infoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.NichtImBundle;
                // Except for action 301, AddDeleteZeile removes content of the BlockUnterIban
                // element.
                if (!_aktion301)
                    infoErweitert.AddDeleteZeile(0, 1);

                // The direct debit group, followed by block 1_549L1.1 with a page break.
                gruppe = new BT_DruckInfoGruppen("0_549L1.1", varliste);
                gruppe.VariantenNrInReport = 200;
                gruppe.Abstand = BT_BausteinAbstand.Halb;
                gruppe.FussBaustein = fussBaustein;
                gruppe.AddGruppeelemente(infoErweitert);
                m_variantenListe.Add(gruppe);

                info = new BT_DruckInfo("1_549L1.1");
                info.VariantenNrInReport = 202;
                info.Abstand = BT_BausteinAbstand.Umbruch;
                info.FussBaustein = fussBaustein;
                m_variantenListe.Add(info);

                // Einwilligungserklärung

                if (((BT_Antrag)TAA).EinwilligungSteuerlicheDatenuebermittlung != true && _aktion301)
                {
                    info = new BT_DruckInfo("0_549Z7.1");
                    info.VariantenNrInReport = 66;
                    info.ZusatzInfo = BT_BausteinZusatzInfo.NichtImBundleDaVomProdHeaderFFSeitenzahlSchonGezaehltWird;
                    info.Abstand = BT_BausteinAbstand.Umbruch;
                    m_variantenListe.Add(info);
                }

            }

            #endregion

            #region Unterschrift
            // The signature is always the last block. The place is a fillable field when the
            // application has no place, and the date falls back to today.
            varliste = new List<BT_DruckVarWert>();

            varliste.Add(Antrag != null && !string.IsNullOrWhiteSpace(Antrag.Antragsort)
                ? new BT_DruckVarWert("Ort", Antrag.Antragsort)
                : new BT_DruckVarWert("Ort", string.Empty) { FeldBreite = 525, FormularfeldBleiben = true });

            varliste.Add(new BT_DruckVarWert("Datum", Antrag != null && !string.IsNullOrWhiteSpace(Antrag.Antragsdatum_Datum)
              ? Antrag.Antragsdatum_Datum : DateTime.Now.ToString("dd.MM.yyyy")));

            // Template 0_100D2.2 is used instead of 0_100D2.1 when the insured person needs a
            // legal representative's signature.
            if (!insuredPerson.IstUnterschriftGesetzlicherVertreterNoetig())
            {
                info = new BT_DruckInfo("0_100D2.1", varliste);
                info.VariantenNrInReport = 160;
                info.Abstand = BT_BausteinAbstand.Halb;
            }
            else
            {
                info = new BT_DruckInfo("0_100D2.2", varliste);
                info.VariantenNrInReport = 161;
                info.Abstand = BT_BausteinAbstand.Halb;
            }

            info.FussBaustein = fussBaustein;
            m_variantenListe.Add(info);
            #endregion
        }

    }
}
