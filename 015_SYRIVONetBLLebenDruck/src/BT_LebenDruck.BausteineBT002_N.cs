/*
 * Builds the print blocks of a life-insurance document and appends them, in call order, to the
 * shared m_variantenListe that the rest of the partial class reads. Each method chooses a template
 * variant from product checks such as Dax pension, concept tariff or fund-linked, and fills that
 * variant's variable list with formatted dates and EUR amounts. Several methods call further block
 * builders and then flag whatever entry is last in the list, so the order of appends sets which
 * entry closes a group. Blocks that share one group use ErsterBausteinInGruppe, AnGruppeAnhaengen
 * and LetzterBausteinInGruppe, and an optional footer block can be attached to each entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Variablen


        #endregion

        #region Methoden

        /// <summary>
        /// Adds the group opener for the insured person's data, then lets
        /// LiefereBaustein_BT003_N_Z2 append to the same group, and finally closes the group on the
        /// last list entry.
        /// </summary>
        public void LiefereBaustein_BT002_N3(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // The main insurance supplies the start and expiry dates, and the product supplies the
            // insured person.
            var eProd = _prod.GetHauptVersicherung();
            var vp = _prod.GetVersichertePersonHV(PartnerListe);

            List<BT_DruckVarWert> liste = new List<BT_DruckVarWert>();

            BT_DruckInfoGruppen gruppe;
            // A survivor pension switches to the variant that also prints the co-insured person's
            // birth date and the percentage from Stufe; otherwise the plain variant is used.
            if (eProd.HatHinterbliebenenrente())
            {
                gruppe = new BT_DruckInfoGruppen("2_N3.2") {VariantenNrInReport = 2031};
            }
            else
            {
                gruppe = new BT_DruckInfoGruppen("2_N3.1") {VariantenNrInReport = 2030};
            }

            // The footer is only overwritten when one is passed, so a null argument leaves the
            // group's own default in place.
            if (_druckFuss != null)
            {
                gruppe.FussBaustein = _druckFuss;
            }

            // This entry opens the group; the closing flag is set after the follow-up blocks have
            // been appended.
            gruppe.ErsterBausteinInGruppe = true;
            gruppe.AnGruppeAnhaengen = true;

            liste.Add(new BT_DruckVarWert("Welcher", LiefereTextFuerWenDaten(vp)));

            // A missing birth date prints as an empty value rather than failing on .Value.
            if (vp.Geburtsdatum_DateTime != null)
            {
                liste.Add(new BT_DruckVarWert("Gebdat", vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                liste.Add(new BT_DruckVarWert("Gebdat", ""));
            }

            if (eProd.HatHinterbliebenenrente())
            {
                // With no co-insured person, GebdatMVP is not added at all, but HProz still is, so
                // the template must tolerate the missing variable.
                BT_Person mvp = _prod.GetMitVersichertePersonHV(PartnerListe);

                if (mvp != null)
                {
                    if (mvp.Geburtsdatum_DateTime != null)
                    {
                        liste.Add(new BT_DruckVarWert("GebdatMVP",
                                                      mvp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        liste.Add(new BT_DruckVarWert("GebdatMVP", ""));
                    }
                }

                liste.Add(new BT_DruckVarWert("HProz", Stufe(_prod) + " %"));
            }

            liste.Add(eProd.Beginn_DateTime != null
                          ? new BT_DruckVarWert("VBeginn", eProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy"))
                          : new BT_DruckVarWert("VBeginn", "<nicht vorhanden>"));

            liste.Add(new BT_DruckVarWert("RenBeg", BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
            // Endalt is the insured person's age at the main insurance's expiry date, printed as a
            // whole number.
            liste.Add(new BT_DruckVarWert("Endalt", vp.Lebensalter(eProd.Ablauf_DateTime).ToString()));

            gruppe.VariablenListe = liste;

            m_variantenListe.Add(gruppe);

            // Passing true lets the follow-up block join the group opened above.
            LiefereBaustein_BT003_N_Z2(_prod, true, _druckFuss);

            // This may flag an entry added by LiefereBaustein_BT003_N_Z2 rather than gruppe; the
            // list must not be empty at this point, or Last throws InvalidOperationException.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }

        /// <summary>
        /// Adds the block of guaranteed and total pension and capital values. The follow-up blocks
        /// from LiefereBaustein_BT003_N_Z5 and LiefereBaustein_BT003_N_Z3 are appended even when no
        /// variant matches.
        /// </summary>
        public void LiefereBaustein_BT002_N4(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            var eProd = _prod.GetHauptVersicherung();

            BT_DruckInfoGruppen gruppe = null;

            // A null or negative duration becomes 0, so a value of -2 passes 0 to the pension and
            // capital helpers.
            int dauer = Math.Max(eProd.DauerInJahren() ?? 0, 0);

            string teilLiquiZum = "";
            // Without an expiry date, WerteZum prints as an empty string.
            if (eProd.Ablauf_DateTime != null)
            {
                teilLiquiZum = eProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
            }

            // The checks run in order, and the first match wins, so a Dax pension that is also a
            // concept tariff gets variant 2_N4.1.
            if (_prod.IstDaxRente())
            {
                gruppe = new BT_DruckInfoGruppen("2_N4.1") {VariantenNrInReport = 2040, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
            }
            else if (eProd.IstKonzeptTarif())
            {
                gruppe = new BT_DruckInfoGruppen("2_N4.2") { VariantenNrInReport = 2041, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen };
            }
            else if (eProd.HatSicherungskonzept() || eProd.IstGTarif())
            {
                gruppe = new BT_DruckInfoGruppen("2_N4.8") { VariantenNrInReport = 2047, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen };
            }
            else if (eProd.HatInvestBonus())
            {
                gruppe = new BT_DruckInfoGruppen("2_N4.3") { VariantenNrInReport = 2042, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen };
            }
            else if (eProd.IstFondsgebunden() && (!_prod.IstBav()) || eProd.IstFondsgebunden() && _prod.IstDirektversicherung())
            {
                gruppe = new BT_DruckInfoGruppen("2_N4.5") { VariantenNrInReport = 2044, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen };
            }
            else if (!eProd.IstFondsgebunden() && (!eProd.IstKonzeptTarif()) && (!eProd.IstDaxRente()))
            {
                gruppe = new BT_DruckInfoGruppen("2_N4.4") { VariantenNrInReport = 2043, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen };
            }

            if (gruppe != null)
            {
                gruppe.AnGruppeAnhaengen = true;
                gruppe.ErsterBausteinInGruppe = true;

                if (_druckFuss != null)
                {
                    gruppe.FussBaustein = _druckFuss;
                }

                gruppe.VariablenListe.Add(new BT_DruckVarWert("GesZins", GesamtzinssatzVorRB(_prod, GetSzenario())));
                gruppe.VariablenListe.Add(new BT_DruckVarWert("IProz", ProzentsatzFondsanteile(_prod, GetSzenario())));
                gruppe.VariablenListe.Add(new BT_DruckVarWert("WerteZum", teilLiquiZum));

                // For an immediate, investment-oriented fund pension, the stored
                // guaranteed-pension value is printed with two decimals; every other product
                // computes the monthly value from the duration.
                if (eProd.IstFondsgebunden() && eProd.IstSofortbeginnendeRente() &&
                    eProd.IstInvestmentorientierteRente_R())
                {
                    gruppe.VariablenListe.Add(new BT_DruckVarWert("GarRente", eProd.GetVersicherungssummeOderLeistungWert(
                                                                  BT_EnumVersicherungssummeOderLeistungBasis.
                                                                      GarantierteRente).
                                                                  ToString("N2") +
                                                              " EUR"));
                }
                else
                {
                    gruppe.VariablenListe.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_prod, dauer) + " EUR"));
                }

                gruppe.VariablenListe.Add(new BT_DruckVarWert("GarKapital",
                                                              GarantierteKapitalabfindung(_prod, dauer) + " EUR"));
                gruppe.VariablenListe.Add(new BT_DruckVarWert("IProz", ProzentsatzFondsanteile(_prod, GetSzenario())));

                // The same product test as above selects the stored total pension instead of the
                // computed monthly value including bonuses.
                if (eProd.IstFondsgebunden() && eProd.IstSofortbeginnendeRente() &&
                    eProd.IstInvestmentorientierteRente_R())
                {
                    gruppe.VariablenListe.Add(new BT_DruckVarWert("GesRente", eProd.GetVersicherungssummeOderLeistungWert(
                                                                  BT_EnumVersicherungssummeOderLeistungBasis.
                                                                      GesamteRente).
                                                                  ToString("N2") +
                                                              " EUR"));
                }
                else
                {
                    gruppe.VariablenListe.Add(new BT_DruckVarWert("GesRente",
                                                                  GesamteRenteMtlMitBwr(_prod, dauer, GetSzenario()) +
                                                                  " EUR"));
                }

                gruppe.VariablenListe.Add(new BT_DruckVarWert("GesKapital",
                                                              GesamteKapitalabfindungMitBwr(_prod, GetSzenario(), dauer) +
                                                              " EUR"));
                // The pension guarantee factor is printed with six decimals, unlike the
                // two-decimal EUR amounts.
                gruppe.VariablenListe.Add(new BT_DruckVarWert("GarRentenfaktor",
                                                              eProd.
                                                                  GetVersicherungssummeOderLeistungWert(
                                                                      BT_EnumVersicherungssummeOderLeistungErweitert.
                                                                          Rentengarantiefaktor).ToString("N6")));


                m_variantenListe.Add(gruppe);
            }

            // The order of the two follow-up blocks decides which entry the closing flag below is
            // set on.
            LiefereBaustein_BT003_N_Z5(_prod, dauer, true, _druckFuss);
            LiefereBaustein_BT003_N_Z3(_prod, true, _druckFuss);

            // If gruppe was null, this closes whatever entry is last, which may belong to an
            // earlier block.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }

        /// <summary>
        /// Prints the gross and net contribution for the payment interval and, when a refund comes
        /// back from LiefereBaustein_BT000_N_Z1, a second block with both amounts raised by that
        /// refund. The _todProd parameter is not read here.
        /// </summary>
        public void LiefereBaustein_BT002_N5(BT_Produkt _prod, BT_Produkt _todProd, BT_DruckInfo _druckFuss = null)
        {
            var eProd = _prod.GetHauptVersicherung();

            BT_DruckInfo liste;
            // Products with a contribution deduction use the 2_N5.2 variants; all others use
            // 2_N5.1. The same test is repeated for the refund block below.
            if (_prod.HatBeitragsabzug())
            {
                liste = new BT_DruckInfo("2_N5.2a") {VariantenNrInReport = 2055, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
            }
            else
            {
                liste = new BT_DruckInfo("2_N5.1a") {VariantenNrInReport = 2050, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
            }

            if (_druckFuss != null)
            {
                liste.FussBaustein = _druckFuss;
            }

            List<BT_DruckVarWert> ganzeListe = new List<BT_DruckVarWert>();

            ganzeListe.Add(new BT_DruckVarWert("Brutto", BeitragBruttoGemaessZahlweise(_prod) + " EUR"));
            // The net amount is taken for the Zinsen_02 scenario, not for the scenario returned by
            // GetSzenario.
            ganzeListe.Add(new BT_DruckVarWert("Netto",
                                               BeitragNettoGemaessZahlweise(_prod, BT_ST_Szenario.Zinsen_02) + " EUR"));
            ganzeListe.Add(new BT_DruckVarWert("BT000_Z8",
                                               BT_EnumToString.Zahlweise(_prod.GetZahlweise())));

            liste.VariablenListe = ganzeListe;

            m_variantenListe.Add(liste);

            // Looks up the first contribution that matches the product's payment interval and has
            // the total-contribution kind; if none matches, BruttoBeitrag stays null.
            BT_Beitrag beitrag = _prod.Beitrag.
                FirstOrDefault(_beitr => _beitr.Zahlungsweise == _prod.GetZahlweise() &&
                                         _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            decimal? BruttoBeitrag = null;
            if (beitrag != null)
            {
                if (beitrag.Betrag != null)
                {
                    BruttoBeitrag = beitrag.Betrag;
                }
            }

            // The net amount is looked up the same way, using the kind for the net contribution to
            // be paid.
            beitrag = _prod.Beitrag.
                FirstOrDefault(_beitr => _beitr.Zahlungsweise == _prod.GetZahlweise() &&
                                         _beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
            decimal? NettoBeitrag = null;
            if (beitrag != null)
            {
                if (beitrag.Betrag != null)
                {
                    NettoBeitrag = beitrag.Betrag;
                }
            }

            decimal? BeitragsErstattung = null;
            // This is called after the first block has been added, so any entries it appends
            // follow that block.
            LiefereBaustein_BT000_N_Z1(_prod, out BeitragsErstattung);

            if (BeitragsErstattung != null)
            {
                // Nullable addition yields null when a contribution is missing, and that prints as
                // 0 below; for example, 100 gross plus a refund of 20 prints 120.00 EUR in the
                // current culture's format.
                BruttoBeitrag = BruttoBeitrag + BeitragsErstattung;
                NettoBeitrag = NettoBeitrag + BeitragsErstattung;

                if (_prod.HatBeitragsabzug())
                {
                    // The extra 3 added to the spacing separates this block from the preceding
                    // entries.
                    liste = new BT_DruckInfo("2_N5.2b") {VariantenNrInReport = 2056, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen + 3};
                }
                else
                {
                    liste = new BT_DruckInfo("2_N5.1b") {VariantenNrInReport = 2051, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen + 3};
                }


                ganzeListe = new List<BT_DruckVarWert>();
                ganzeListe.Add(new BT_DruckVarWert("Brutto", (BruttoBeitrag ?? 0).ToString("N2") + " EUR"));
                ganzeListe.Add(new BT_DruckVarWert("Netto", (NettoBeitrag ?? 0).ToString("N2") + " EUR"));

                liste.VariablenListe = ganzeListe;

                m_variantenListe.Add(liste);
            }
        }

        /// <summary>
        ///  -----------------------------------------------
        /// | o Ja, einen Teil des                          |
        /// |   Versorgungsbeitrags kann ich alternativ als |
        /// |   freiwilligen Beitrag zur gesetzlichen       |
        /// |   Rentenversicherung ansparen (Basisrente).   |
        /// |    -----------------------------------------
        /// </summary>
        public void LiefereBaustein_BT002_N6(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // Adds up tax figures for each year of the stored net history, for the option of
            // saving part of the contribution as a basic pension.
            BT_NettoVerlauf nvl = AnalyseDaten.
                GetNettoVerlauf(_prod.ID);

            decimal verBeitrag = 0;
            decimal steuersparung = 0;
            decimal ebNachSteuern = 0;

            List<BT_Verlaufseintrag> VerlauefeJahr = null;

            if (nvl != null)
            {
                VerlauefeJahr = nvl.Verlaufseintrag;
            }

            // Without a net history, or without yearly entries, the method returns and adds no
            // block.
            if (VerlauefeJahr == null)
            {
                return;
            }

            foreach (BT_Verlaufseintrag verl in VerlauefeJahr.Where(_eintrag => _eintrag != null))
            {
                // The tax calculation is run once per non-null yearly entry, with false as its
                // third argument.
                BT_SteuerErgBasisRente steuer = BT_SteuerRechnerBasis.WerteSteuerFin(AnalyseDaten, verl, false);
                // A null result or a null SteuerSparBasisRente adds nothing to the tax saving.
                steuersparung += steuer?.SteuerSparBasisRente ?? 0;

                // Years without a result, or without an after-tax contribution, add nothing to
                // ebNachSteuern.
                if (steuer != null)
                {
                    if (steuer.BeitragBasisRenteNachSteuern != null)
                    {
                        ebNachSteuern += steuer.BeitragBasisRenteNachSteuern.Value;
                    }
                }

                // The customer's yearly private contribution comes from the history entry itself,
                // but it is only counted in years whose tax result has a basic-pension
                // contribution; with three entries and two such results, only those two years are
                // summed.
                if (steuer != null)
                {
                    if (steuer.BeitragBasisRente != null)
                    {
                        verBeitrag += verl.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.Privat_08);
                    }
                }
            }

            // All three totals print with two decimals and EUR, and are 0.00 when no year
            // contributed.
            BT_DruckInfo gruppe = new BT_DruckInfo("2_N6.1") {VariantenNrInReport = 2060};
            if (_druckFuss != null)
            {
                gruppe.FussBaustein = _druckFuss;
            }
            gruppe.VariablenListe.Add(new BT_DruckVarWert("Eigenbeitrag", verBeitrag.ToString("N2") + " EUR"));
            gruppe.VariablenListe.Add(new BT_DruckVarWert("Steuerersparnis", steuersparung.ToString("N2") + " EUR"));
            gruppe.VariablenListe.Add(new BT_DruckVarWert("EBNachSteuer", ebNachSteuern.ToString("N2") + " EUR"));

            m_variantenListe.Add(gruppe);
        }

        /// <summary>
        /// -----------------------------------------------
        /// | o Absicherung vor Beendigung der Ansparphase  |
        /// |   während der Leistungsphase                  |
        /// |   bei Erwerbs- oder Berufsunfähigkeit (keine  |
        /// |   vertiefende ärztliche Unter-suchung)        |
        /// |    -----------------------------------------
        /// </summary>
        public void LiefereBaustein_BT002_N7(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // Adds the cover block for the savings phase only for deferred pensions; an immediate
            // pension adds nothing.
            BT_Elementarprodukt eProd = _prod.GetHauptVersicherung();

            BT_DruckInfoGruppen gruppe = null;

            if (!eProd.IstSofortbeginnendeRente())
            {
                // Checks run in order, and the first match wins: Dax, concept tariff, advantage
                // pension, InvestGarant, then any other fund-linked product, with 2_N7.4 for
                // everything else.
                if (_prod.IstDaxRente())
                {
                    gruppe = new BT_DruckInfoGruppen("2_N7.1") {VariantenNrInReport = 2070, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
                }
                else if (eProd.IstKonzeptTarif())
                {
                    gruppe = new BT_DruckInfoGruppen("2_N7.2") {VariantenNrInReport = 2071, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
                }
                else if (eProd.IstVorteilsRente())
                {
                    gruppe = new BT_DruckInfoGruppen("2_N7.3") {VariantenNrInReport = 2072, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
                }
                else if (eProd.IstInvestGarant())
                {
                    gruppe = new BT_DruckInfoGruppen("2_N7.7") {VariantenNrInReport = 2076, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
                }
                else if (eProd.IstFondsgebunden())
                {
                    gruppe = new BT_DruckInfoGruppen("2_N7.6") {VariantenNrInReport = 2075, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
                }
                else
                {
                    gruppe = new BT_DruckInfoGruppen("2_N7.4") {VariantenNrInReport = 2073, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
                }

                // The template file name is set for every variant in this method.
                gruppe.ElmevexName = "Absicherung.elmevex";

                if (_druckFuss != null)
                {
                    gruppe.FussBaustein = _druckFuss;
                }

                m_variantenListe.Add(gruppe);
            }
        }

        /// <summary>
        /// -----------------------------------------------
        /// |   nach Beendigung der Ansparphase während der |
        /// |   Leistungsphase                              |
        /// |    -----------------------------------------
        /// </summary>
        public void LiefereBaustein_BT002_N8(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // bAV and Nbl products get no block for the payout phase.
            if (_prod.IstBav() || _prod.IstNbl())
            {
                return;
            }

            BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("2_N8.1") {VariantenNrInReport = 2080, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen};
            gruppe.ElmevexName = "Absicherung.elmevex";

            if (_druckFuss != null)
            {
                gruppe.FussBaustein = _druckFuss;
            }

            m_variantenListe.Add(gruppe);
        }

        /// <summary>
        ///  -----------------------------------------------
        ///  |                  Absicherungsvorschlag Pflegerente                |
        ///  -----------------------------------------------
        /// </summary>
        public void AbsicherungsvorschlagPflegeRente()
        {
            BT_DruckInfo druck = null;

            // Builds the complete care-pension proposal from the class's main-product fields
            // (_hvProd, _elProdHv, insuredPerson). Logos are added first, and the list is passed
            // by ref, so the call may replace m_variantenListe itself.
            AllgemeinDruckFormulare.AnhaengenLogos(
                _hvProd, ref m_variantenListe, Daten.Vermittler);

            // The cover letter block carries the policyholder's name and the text from
            // LiefereTextVariableBT006_A1.
            druck = new BT_DruckInfo("0_N1_06.1") {VariantenNrInReport = 60, ElmevexName = "Absicherung.elmevex"};
            List<BT_DruckVarWert> liste = new List<BT_DruckVarWert>();
            druck.VariablenListe = liste;

            liste.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(VersicherungsNehmer)));
            liste.Add(new BT_DruckVarWert("BT006_A1", LiefereTextVariableBT006_A1(_hvProd)));
            m_variantenListe.Add(druck);

            // The BT006 blocks are interleaved with the 6_N blocks in a fixed order that sets the
            // printed sequence.
            LiefereBausteinBT006_N1(_hvProd);

            druck = new BT_DruckInfo("6_N001") {VariantenNrInReport = 6200};
            druck.VariablenListe.Add(new BT_DruckVarWert("Welcher", LiefereTextFuerWenDaten(insuredPerson)));

            if (insuredPerson.Geburtsdatum_DateTime != null)
            {
                druck.VariablenListe.Add(new BT_DruckVarWert("Gebdat", insuredPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                druck.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
            }

            druck.VariablenListe.Add(_elProdHv.Beginn_DateTime == null
                                         ? new BT_DruckVarWert("VBeginn", "<nicht vorhanden>")
                                         : new BT_DruckVarWert("VBeginn", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

            string Endalt = "", VEnde = "";

            // End age and end date are derived only from the first contribution's duration; with
            // no contributions, no duration or no year count, both print empty.
            if (_hvProd.Beitrag.Count > 0)
            {
                BT_Beitrag Beitrag = _hvProd.Beitrag[0];
                if (Beitrag.Dauer != null)
                {
                    if (Beitrag.Dauer.LaufzeitJahre != null && _elProdHv.Beginn_DateTime != null)
                    {
                        // Without a start date of the main insurance, both values print empty,
                        // as VBeginn above allows for that case.
                        DateTime VersEnde =
                            _elProdHv.Beginn_DateTime.Value.
                                AddYears(Beitrag.Dauer.LaufzeitJahre ?? 0).AddMonths(Beitrag.Dauer.LaufzeitMonate ?? 0);
                        // For example, a start plus 10 years and 6 months gives the end date, and
                        // Endalt is the insured person's age on that day.
                        Endalt = insuredPerson.Lebensalter(VersEnde).ToString();
                        VEnde = VersEnde.ToString("dd.MM.yyyy");
                    }
                }
            }

            druck.VariablenListe.Add(new BT_DruckVarWert("Endalt", Endalt));
            druck.VariablenListe.Add(new BT_DruckVarWert("VEnde", VEnde));
            m_variantenListe.Add(druck);

            LiefereBausteinBT006_N2(_hvProd);

            LiefereBausteinBT006_N3(_hvProd);

            LiefereBausteinBT006_N4(_hvProd);

            druck = new BT_DruckInfo("6_N002") {VariantenNrInReport = 6210};
            m_variantenListe.Add(druck);

            LiefereBausteinBT006_N5(_hvProd);

            // Joins the entry added last by LiefereBausteinBT006_N5 to the footer that follows: an
            // ungrouped entry opens a new group, and an entry that closed its group is reopened.
            var lastDruck = m_variantenListe.Last();

            if (!lastDruck.AnGruppeAnhaengen.GetValueOrDefault())
            {
                lastDruck.ErsterBausteinInGruppe = true;
                lastDruck.AnGruppeAnhaengen = true;
            }
            else if (lastDruck.LetzterBausteinInGruppe.GetValueOrDefault())
            {
                lastDruck.LetzterBausteinInGruppe = false;
            }

            // The footer ends the group, so it always prints together with the entry before it.
            druck = new BT_DruckInfo("0_Fuss") {VariantenNrInReport = 1, Abstand = BT_BausteinAbstand.LKMMitSindVZeilen + 3};
            druck.LetzterBausteinInGruppe = true;
            druck.AnGruppeAnhaengen = true;
            m_variantenListe.Add(druck);
        }

        #endregion
    }
}
