/*
 * Builds the sequence of print blocks for a protection proposal. AbsicherungsvorschlagBieneMaja
 * appends logos, a header and then a fixed run of text blocks to the shared m_variantenListe. For
 * each block it picks a variant from traits of the main insurance product: junior protection
 * letter, DAX pension, invest guarantee, fund-linked, pension tariff, or tariff ending 6. The
 * helpers LiefereBaustein_BT000_N1_BieneMaja, LiefereBaustein_BT007_N2 and
 * LiefereBaustein_BT007_N4 append their own blocks to the same list, filling placeholder variables
 * from person data, contract dates and benefit figures. The method ends by turning the last
 * content block into a group member and adding a closing block and a footer group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {
        public void AbsicherungsvorschlagBieneMaja()
        {

            // The list is passed by ref, so this call may replace it; every block added below goes
            // into whatever list it leaves behind.
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, true, false, false, false);

            // Adds the header group block, so the list is never empty by the time Last() is used
            // near the end.
            LiefereBaustein_BT000_N1_BieneMaja(_hvProd);
            BT_DruckInfo trennBlock;

            // BT7_N1
            if (_hvProd.HatJuniorSchutzBrief())
            {
                // The order of checks sets priority: a product that is both invest-guarantee and
                // fund-linked gets 7_N1.5 (7004), not 7_N1.2, and a DAX pension wins over both.
                if (_elProdHv.IstDaxRente())
                    trennBlock = new BT_DruckInfo("7_N1.3") { VariantenNrInReport = 7002, Abstand = BT_BausteinAbstand.VollerAbstand };
                else if (_elProdHv.IstInvestGarant())
                    trennBlock = new BT_DruckInfo("7_N1.5") { VariantenNrInReport = 7004, Abstand = BT_BausteinAbstand.VollerAbstand };
                else if (_elProdHv.IstFondsgebunden())
                    trennBlock = new BT_DruckInfo("7_N1.2") { VariantenNrInReport = 7001, Abstand = BT_BausteinAbstand.VollerAbstand };
                else
                    trennBlock = new BT_DruckInfo("7_N1.4") { VariantenNrInReport = 7003, Abstand = BT_BausteinAbstand.VollerAbstand };
            }
            else
            {
                // Without a junior protection letter the product type plays no role here; the
                // variant is always 7_N1.1 (7000).
                trennBlock = new BT_DruckInfo("7_N1.1") { VariantenNrInReport = 7000, Abstand = BT_BausteinAbstand.VollerAbstand };
            }
            m_variantenListe.Add(trennBlock);

            // These standard blocks must come before the 7_N3 block is appended further down,
            // because each one adds itself to the list as it runs.
            LiefereBaustein_BT007_N2(_hvProd);
            LiefereBaustein_BT000_N1_BUZ(_hvProd, null);
            LiefereBaustein_BT000_N3();
            LiefereBaustein_BT000_N4();

            // BT7_N3
            if (_hvProd.IstRententarif())
                trennBlock = new BT_DruckInfo("7_N3.1") { VariantenNrInReport = 7030, Abstand = BT_BausteinAbstand.Klein };
            else
                trennBlock = new BT_DruckInfo("7_N3.2") { VariantenNrInReport = 7031, Abstand = BT_BausteinAbstand.Klein };

            // For tariffs whose ending digit is 6, the co-insured person is the one described in
            // the 7_N3 block; otherwise it is the insured person of the main insurance.
            BT_Person eb = null;
            if (TarifEndung(_elProdHv, 1) == 6)
                eb = _hvProd.GetMitVersichertePersonHV(PartnerListe);
            else
                eb = _hvProd.GetVersichertePersonHV(PartnerListe);

            // Looks for a contribution-waiver cover of kind B first and falls back to kind Bp; abs
            // may still be null, which the occupation text below allows for.
            BT_ArbeitskraftAbsicherung abs = _hvProd.GetBeitragsbefreiungB(eb);
            if (abs == null)
                abs = _hvProd.GetBeitragsbefreiungBp(eb);

            List<BT_DruckVarWert> vl = new List<BT_DruckVarWert>();
            vl.Add(new BT_DruckVarWert("Welcher", LiefereTextFuerWenDaten(eb)));
            if (eb.Geburtsdatum_DateTime != null)
                vl.Add(new BT_DruckVarWert("GebdatKind", eb.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            else
                vl.Add(new BT_DruckVarWert("GebdatKind", ""));

            // Builds the occupation text; an IBU/SBU product's occupational group takes precedence
            // over the waiver cover's group. Example: occupation "Tischler" with group "2" gives
            // "Tischler (Berufsgruppe 2)"; an empty occupation gives just "(Berufsgruppe 2)",
            // without a leading space.
            string beruf = "";
            if (eb.Berufstaetigkeit != null && eb.Berufstaetigkeit.Beruf != null)
                beruf = eb.Berufstaetigkeit.Beruf;
            if ((_elProdHv.IstIbu() || _elProdHv.IstSbu()) && _elProdHv.GetBerufsgruppe() != null)
            {
                if (!string.IsNullOrWhiteSpace(beruf))
                    beruf += " ";
                beruf += "(Berufsgruppe ";
                beruf += _elProdHv.GetBerufsgruppe();
                beruf += ")";
            }
            else if (abs != null && abs.GetBerufsgruppe() != null)
            {
                if (!string.IsNullOrWhiteSpace(beruf))
                    beruf += " ";
                beruf += "(Berufsgruppe ";
                beruf += abs.GetBerufsgruppe();
                beruf += ")";
            }
            vl.Add(new BT_DruckVarWert("Beruf", beruf));

            // A missing start date is printed as a placeholder text instead of a date.
            vl.Add(_elProdHv.Beginn_DateTime == null ? new BT_DruckVarWert("VersBeg", "<nicht vorhanden>") :
                    new BT_DruckVarWert("VersBeg", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            // The age is reckoned against the expiry date of the main elementary product.
            vl.Add(new BT_DruckVarWert("RenBegAlter", eb.Lebensalter(_elProdHv.Ablauf_DateTime).ToString()));
            // Like VersBeg and VEnde, a missing expiry date is printed as a placeholder.
            vl.Add(_elProdHv.Ablauf_DateTime == null ? new BT_DruckVarWert("Ablauf", "<nicht vorhanden>") :
                    new BT_DruckVarWert("Ablauf", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            // The benefit start comes from BeginnLeistung, so it can differ from the expiry date
            // printed as Ablauf and VEnde.
            vl.Add(new BT_DruckVarWert("RenBeg", BeginnLeistung(_hvProd).ToString("dd.MM.yyyy")));
            vl.Add(_elProdHv.Ablauf_DateTime == null ? new BT_DruckVarWert("VEnde", "<nicht vorhanden>") :
                    new BT_DruckVarWert("VEnde", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            // The 7_N3 block was created before the person lookup but is only added now, once all
            // of its variables are set.
            trennBlock.VariablenListe = vl;
            m_variantenListe.Add(trennBlock);


            // The first contribution entry defines the payment period. Its end is begin plus years
            // plus months; for example, begin 01.03.2024 with 20 years and 6 months gives
            // 01.09.2044. A missing month count counts as 0.
            BT_Beitrag gz = _hvProd.Beitrag.Count > 0 ? _hvProd.Beitrag[0] : null;
            if (gz != null && gz.Dauer != null && gz.Dauer.LaufzeitJahre != null && _elProdHv.Beginn_DateTime != null)
            {
                DateTime endeBZD = _elProdHv.Beginn_DateTime.Value.AddYears(gz.Dauer.LaufzeitJahre ?? 0).AddMonths(gz.Dauer.LaufzeitMonate ?? 0);
                // When the expiry date is null this lifted comparison is false, so no 7_N3a block
                // is added.
                if (endeBZD < _elProdHv.Ablauf_DateTime)
                {
                    // Single-premium contracts get no separate note on the end of the payment
                    // period.
                    if (_elProdHv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        //BT7_N3a.1
                        trennBlock = new BT_DruckInfo("7_N3a.1") { VariantenNrInReport = 7050, Abstand = BT_BausteinAbstand.VollerAbstand };
                        trennBlock.VariablenListe.Add(new BT_DruckVarWert("EndalterBZD", eb.Lebensalter(endeBZD).ToString()));
                        trennBlock.VariablenListe.Add(new BT_DruckVarWert("BZDEnde", endeBZD.ToString("dd.MM.yyyy")));
                        m_variantenListe.Add(trennBlock);
                    }
                }
            }

            // Tariff ending 6 adds a block with the insured person's birth date and their age at
            // the end of the supply phase. That age is reckoned at the start date plus the phase
            // length in years; for example, start 01.01.2025 and an 18-year phase are reckoned at
            // 01.01.2043.
            if (TarifEndung(_elProdHv, 1) == 6)
            {
                //BT7_N3b.1
                BT_Person vp = _hvProd.GetVersichertePersonHV(PartnerListe);
                trennBlock = new BT_DruckInfo("7_N3b.1") { VariantenNrInReport = 7060, Abstand = BT_BausteinAbstand.VollerAbstand };
                if (vp.Geburtsdatum_DateTime != null)
                    trennBlock.VariablenListe.Add(new BT_DruckVarWert("Gebdat", vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    trennBlock.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
                int? jahreVersorgungsphase = _hvProd.DauerVersorgungsphase(PartnerListe);
                // A missing supply-phase duration counts as 0 years, so VPhase then shows the age
                // at the start date.
                int vp2 = jahreVersorgungsphase ?? 0;

                trennBlock.VariablenListe.Add(_elProdHv.Beginn_DateTime == null ? new BT_DruckVarWert("VPhase", "<nicht vorhanden>") :
                        new BT_DruckVarWert("VPhase", vp.Lebensalter(_elProdHv.Beginn_DateTime.Value.AddYears(vp2)).ToString()));
                m_variantenListe.Add(trennBlock);
            }

            LiefereBaustein_BT000_N5(_hvProd);

            //BT7_N3c.2
            BT_Tarif krankenTarifPEG = null;
            BT_Tarif krankenTarifSG1 = null;
            // Looks up the health tariffs PEG and SG1 by TarifID; each stays null when no such
            // tariff exists.
            if (TAA.GetKrankenProdukt() != null)
            {
                krankenTarifPEG = (from p in TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>() where p.TarifID == "PEG" select p).FirstOrDefault();
                krankenTarifSG1 = (from p in TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>() where p.TarifID == "SG1" select p).FirstOrDefault();
            }
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt uhvElProd = null;
            // Only the first elementary product of the accident add-on is used, and only to test
            // whether one exists.
            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                BT_SUHVersicherung uhvProd = TAA.GetUnfallZusatzProdukt();
                if (uhvProd != null)
                    uhvElProd = uhvProd.Elementarprodukt.FirstOrDefault();
            }
            // Both health tariffs plus accident cover give 7_N3c.4. Accident cover with at most
            // one health tariff gives 7_N3c.3. One or both health tariffs without accident cover
            // give 7_N3c.2. With none of these, no block is added.
            if (krankenTarifPEG != null && krankenTarifSG1 != null && uhvElProd != null)
                trennBlock = new BT_DruckInfo("7_N3c.4") { VariantenNrInReport = 7072, Abstand = BT_BausteinAbstand.KeinAbstand };
            else if (uhvElProd != null)
                trennBlock = new BT_DruckInfo("7_N3c.3") { VariantenNrInReport = 7071, Abstand = BT_BausteinAbstand.KeinAbstand };
            else if (krankenTarifPEG != null || krankenTarifSG1 != null)
                trennBlock = new BT_DruckInfo("7_N3c.2") { VariantenNrInReport = 7070, Abstand = BT_BausteinAbstand.KeinAbstand };
            else
                trennBlock = null;

            if (trennBlock != null)
                m_variantenListe.Add(trennBlock);

            // BT007_N4
            LiefereBaustein_BT007_N4(_hvProd);

            // BT000_N6
            LiefereBaustein_BT000_N6(_hvProd, null, null);

            // BT000_A29
            AnhaengenBausteinBT000_A29(_hvProd, null, 12);

            // BT007_N6
            LiefereBaustein_BT007_N6(_hvProd);

            // Gruppe Schlussblock
            BT_DruckInfo lastElement = m_variantenListe.Last();
            // Whatever block ended up last is pulled into a group: it is marked as the group's
            // first block if it was not already attached to one, and it loses any last-in-group
            // flag. This lets 7_N001 and the footer below continue the group, with the footer
            // closing it.
            if (lastElement.AnGruppeAnhaengen == false)
                lastElement.ErsterBausteinInGruppe = true;
            lastElement.AnGruppeAnhaengen = true;
            if (lastElement.LetzterBausteinInGruppe == true)
                lastElement.LetzterBausteinInGruppe = false;

            // BT7_N001
            trennBlock = new BT_DruckInfo("7_N001") { VariantenNrInReport = 7140, Abstand = BT_BausteinAbstand.KeinAbstand, AnGruppeAnhaengen = true };
            // Uses the same layout file name as the header block of this proposal.
            trennBlock.ElmevexName = "Absicherung.elmevex";
            m_variantenListe.Add(trennBlock);

            // The footer is flagged as the last block in the group, which closes the group opened
            // above.
            BT_DruckInfoGruppen block99 = new BT_DruckInfoGruppen("0_Fuss") { VariantenNrInReport = 1, Abstand = BT_BausteinAbstand.VollerAbstand, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true };
            m_variantenListe.Add(block99);

        }

        /// <summary>
        /// Adds the header group block, with its Name variable set to the text for the
        /// policyholder.
        /// </summary>
        public void LiefereBaustein_BT000_N1_BieneMaja(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            BT_DruckInfoGruppen BT000_N1 = new BT_DruckInfoGruppen("0_N1_07.1") { VariantenNrInReport = 70, ElmevexName = "Absicherung.elmevex" };

            List<BT_DruckVarWert> BT000_N1_VariablenListe = new List<BT_DruckVarWert>();
            // The list is assigned before it is filled; because the block holds the same
            // reference, the Add call below still ends up in the block.
            BT000_N1.VariablenListe = BT000_N1_VariablenListe;
            BT000_N1_VariablenListe.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(this.VersicherungsNehmer)));
            m_variantenListe.Add(BT000_N1);
        }

        /// <summary>
        /// Picks the product-description variant: DAX pension, IBU, SBU, then pension tariffs.
        /// Pension tariffs split by tariff ending 6 versus others and by security concept, comfort
        /// pension or fund link. Products matching none of these add no block.
        /// </summary>
        public void LiefereBaustein_BT007_N2(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            BT_DruckInfo vari = null;
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hvElProd = _prod.GetHauptVersicherung();
            if (_prod.IstDaxRente())
                vari = new BT_DruckInfo("7_N2.8") { VariantenNrInReport = 7017 };
            else if (_prod.IstIbu())
                vari = new BT_DruckInfo("7_N2.10") { VariantenNrInReport = 7019 };
            else if (_prod.IstSbu())
                vari = new BT_DruckInfo("7_N2.12") { VariantenNrInReport = 7021 };
            else if (_prod.IstRententarif())
            {
                // With tariff ending 6 only the security concept matters; comfort and fund-linked
                // variants are not considered here.
                if (TarifEndung(hvElProd, 1) == 6)
                {
                    if (hvElProd.HatSicherungskonzept())
                        vari = new BT_DruckInfo("7_N2.2") { VariantenNrInReport = 7011 };
                    else
                        vari = new BT_DruckInfo("7_N2.1") { VariantenNrInReport = 7010 };
                }
                else
                {
                    if (hvElProd.IstComfortRente())
                        vari = new BT_DruckInfo("7_N2.5") { VariantenNrInReport = 7014 };
                    else if (hvElProd.IstFondsgebunden())
                    {
                        if (hvElProd.HatSicherungskonzept())
                            vari = new BT_DruckInfo("7_N2.4") { VariantenNrInReport = 7013 };
                        else
                            vari = new BT_DruckInfo("7_N2.3") { VariantenNrInReport = 7012 };
                    }
                    else
                        vari = new BT_DruckInfo("7_N2.7") { VariantenNrInReport = 7016 };
                }
            }
            // Every chosen variant is printed with no spacing before it.
            if (vari != null)
            {
                vari.Abstand = BT_BausteinAbstand.KeinAbstand;
                m_variantenListe.Add(vari);
            }
        }

        /// <summary>
        /// Adds the benefits block, then optional notes NZ1, NZ2 and NZ3, then the BT003_N_Z3
        /// block. Every branch of the first if/else chain sets a variant, so vari is never null
        /// when its variables are added.
        /// </summary>
        public void LiefereBaustein_BT007_N4(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hvElProd = _prod.GetHauptVersicherung(); 
            BT_DruckInfo vari = null;
            if (_prod.IstDaxRente())
                vari = new BT_DruckInfo("7_N4.5") { VariantenNrInReport = 7084, Abstand = BT_BausteinAbstand.Halb };
            else if (_prod.IstSbu() || _prod.IstIbu())
                vari = new BT_DruckInfo("7_N4.4") { VariantenNrInReport = 7083, Abstand = BT_BausteinAbstand.Halb };
            else if (hvElProd.HatSicherungskonzept() || hvElProd.HatInvestBonus())
                vari = new BT_DruckInfo("7_N4.1") { VariantenNrInReport = 7080, Abstand = BT_BausteinAbstand.Halb };
            else if (hvElProd.IstFondsgebunden())
                vari = new BT_DruckInfo("7_N4.2") { VariantenNrInReport = 7081, Abstand = BT_BausteinAbstand.Halb };
            else
                vari = new BT_DruckInfo("7_N4.3") { VariantenNrInReport = 7082, Abstand = BT_BausteinAbstand.Halb };

            // Without a junior protection letter only two figures are shown: the monthly
            // guaranteed pension with two decimals and the protection value with none.
            if (_prod.HatJuniorSchutzBrief()==false)
            {
                vari.VariablenListe.Add(new BT_DruckVarWert("BUZ", (hvElProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.MonatlichUeberweisung)).ToString("N2") + " EUR"));
                vari.VariablenListe.Add(new BT_DruckVarWert("Absicherung", WertDerAbsicherungFuerEp(hvElProd).ToString("N0") + " EUR"));
            }
            else
            {
                // Remaining years in whole numbers: a missing duration and a negative duration
                // both become 0.
                int nochJahre = Math.Max(hvElProd.DauerInJahren() ?? 0, 0);
                string zu = "";
                if (hvElProd.Ablauf_DateTime != null)
                    zu = hvElProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
                vari.VariablenListe.Add(new BT_DruckVarWert("WerteZum", zu));
                // Interest rate, fund share and the scenario-based values below all use the
                // scenario returned by GetSzenario.
                vari.VariablenListe.Add(new BT_DruckVarWert("GesZins", GesamtzinssatzVorRB(_prod, GetSzenario())));
                vari.VariablenListe.Add(new BT_DruckVarWert("IProz", ProzentsatzFondsanteile(_prod, GetSzenario())));
                // Fund-linked, immediately starting, investment-oriented pensions show their
                // stored benefit values directly; all other products compute the guaranteed and
                // total pension from the remaining years.
                if (hvElProd.IstFondsgebunden() && hvElProd.IstSofortbeginnendeRente() && hvElProd.IstInvestmentorientierteRente_R())
                    vari.VariablenListe.Add(new BT_DruckVarWert("GarRente", (hvElProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente)).ToString("N2") + " EUR"));
                else
                    vari.VariablenListe.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_prod, nochJahre) + " EUR"));
                vari.VariablenListe.Add(new BT_DruckVarWert("GarKapital", GarantierteKapitalabfindung(_prod, nochJahre) + " EUR"));
                if (hvElProd.IstFondsgebunden() && hvElProd.IstSofortbeginnendeRente() && hvElProd.IstInvestmentorientierteRente_R())
                    vari.VariablenListe.Add(new BT_DruckVarWert("GesRente", (hvElProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente)).ToString("N2") + " EUR"));
                else
                    vari.VariablenListe.Add(new BT_DruckVarWert("GesRente", GesamteRenteMtlMitBwr(_prod, nochJahre, GetSzenario(), 2) + " EUR"));
                vari.VariablenListe.Add(new BT_DruckVarWert("GesKapital", GesamteKapitalabfindungMitBwr(_prod, GetSzenario(), nochJahre) + " EUR"));
                // The pension guarantee factor is shown with six decimals.
                vari.VariablenListe.Add(new BT_DruckVarWert("RenFaktor", (hvElProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor)).ToString("N6")));
            }
            m_variantenListe.Add(vari);


            // Fund-linked tariffs ending in 6 get the NZ1 note and, in the following check, may
            // also get an NZ2 note.
            if (hvElProd.IstFondsgebunden() && TarifEndung(hvElProd, 1) == 6)
            {
                vari = new BT_DruckInfo("7_NZ1.1") { VariantenNrInReport = 7110, Abstand = BT_BausteinAbstand.VollerAbstand };
                m_variantenListe.Add(vari);
            }


            if (hvElProd.IstFondsgebunden() && TarifEndung(hvElProd, 1) == 6)
            {
                BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
                // The NZ2 note is only added when the insured person has at least one
                // labour-capacity protection. Its variant depends on whether the occupation is
                // school pupil, student or pupil-BU.
                if (_prod.GetArbeitskraftAbsicherungen(vp).Count() > 0)
                {
                    if (vp.IstBerufSchuelerStudentSchuelerBu())
                        vari = new BT_DruckInfo("7_NZ2.2") { VariantenNrInReport = 7121, Abstand = BT_BausteinAbstand.VollerAbstand };
                    else
                        vari = new BT_DruckInfo("7_NZ2.1") { VariantenNrInReport = 7120, Abstand = BT_BausteinAbstand.VollerAbstand };
                    m_variantenListe.Add(vari);
                }
            }


            // The NZ3 note is added when the co-insured person of _hvProd is younger than 8 at the
            // start date. For example, age 7 adds it and age 8 does not.
            if (TarifEndung(hvElProd, 1) == 6 && hvElProd.Beginn_DateTime != null && _hvProd.GetMitVersichertePersonHV(PartnerListe).Lebensalter(hvElProd.Beginn_DateTime.Value) < 8)
            {
                vari = new BT_DruckInfo("7_NZ3.1") { VariantenNrInReport = 7130, Abstand = BT_BausteinAbstand.VollerAbstand };
                m_variantenListe.Add(vari);
            }


            // The BT003_N_Z3 block always comes last, after any of the optional notes.
            LiefereBaustein_BT003_N_Z3(_prod, false, null);
        }
    }
}
