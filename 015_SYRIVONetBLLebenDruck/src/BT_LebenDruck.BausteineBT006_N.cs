/*
 * Builds the print blocks for a life insurance offer. Each method inspects the product, its main
 * insurance and the insured person, picks one text variant by identifier string and report number,
 * fills named print variables, and appends the entry to the shared m_variantenListe. Entries are
 * appended, so the order of calls sets the order in the list; AbsicherungsvorschlagPrivatRente
 * fixes that order for the private pension proposal. Several methods read the class fields
 * _hvProd, _elProdHv and insuredPerson instead of, or alongside, their product parameter, so those
 * fields must describe the product being printed. Methods whose conditions do not apply return
 * without adding anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Kranken;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck:BT_LebenBasis
    {
        /// <summary>
        /// Picks one of five coverage headings. Tariff endings 14, 12 and 11 are tested before
        /// IstTTarif, so a T tariff with one of those endings gets the ending-based variant; for
        /// example, ending 12 yields 6_N1.4 with report number 6303. Every branch uses the same
        /// elmevex file, and the entry is always appended with heading spacing and the BT003_N.Z6
        /// text.
        /// </summary>
        public void LiefereBausteinBT006_N1(BT_Produkt _prod)
        {
            BT_Elementarprodukt _basisVs = _prod.GetHauptVersicherung();
            BT_DruckInfo _deb = null;
            if (TarifEndung(_basisVs) == 14)		// BU-Höher-Dynamik
            {
                _deb = new BT_DruckInfo("6_N1.5"); _deb.VariantenNrInReport = 6304; _deb.ElmevexName = "Absicherung.elmevex";
            }
            else if (TarifEndung(_basisVs) == 12)		// BUZ A/B
            {
                _deb = new BT_DruckInfo("6_N1.4"); _deb.VariantenNrInReport = 6303; _deb.ElmevexName = "Absicherung.elmevex";
            }
            else if (TarifEndung(_basisVs) == 11)
            {   // Arbeitskraftabsicherung (DU)
                _deb = new BT_DruckInfo("6_N1.3"); _deb.VariantenNrInReport = 6302; _deb.ElmevexName = "Absicherung.elmevex";
            }
            else if ((_prod.IstTTarif()))
            {   // A-Tarif
                _deb = new BT_DruckInfo("6_N1.2"); _deb.VariantenNrInReport = 6301; _deb.ElmevexName = "Absicherung.elmevex";
            }
            else
            {   // Risikoabsicherung
                _deb = new BT_DruckInfo("6_N1.1"); _deb.VariantenNrInReport = 6300; _deb.ElmevexName = "Absicherung.elmevex";
            }
            _deb.Abstand = BT_BausteinAbstand.Ueberschrift;
            _deb.VariablenListe.Add(new BT_DruckVarWert("BT003_N.Z6", LiefereTextVariableBT003_N_Z6(_prod)));
            m_variantenListe.Add(_deb);
        }

        /// <summary>
        /// Adds the deferral block only when the class field _elProdHv is a care insurance with a
        /// deferral period. The product parameter is not read, so _elProdHv and _hvProd must belong
        /// to the product being printed.
        /// </summary>
        public void LiefereBausteinBT006_N2(BT_Produkt _prod)
        {
            if (!(_elProdHv is BT_PflegeAbsicherung)) { return; }
            BT_PflegeAbsicherung _pflgAbs = (BT_PflegeAbsicherung)_elProdHv;
            if (_pflgAbs.Aufschubzeit == null) { return; }
            // A zero month count skips the block. A null count is not equal to zero and passes
            // this check. Endalt then prints empty, because an age plus null is null, and VEnde
            // falls back to the start date.
            if (_pflgAbs.Aufschubzeit.GetDauerInMonaten() == 0) { return; }

            BT_DruckInfo _deb = new BT_DruckInfo("6_N2.1"); _deb.VariantenNrInReport = 6310;
            _deb.Abstand = BT_BausteinAbstand.MonatsabsetzungGanzeZeile;
            // Integer division drops partial years. For example, 30 months give 2, so with entry
            // age 40 Endalt reads 42, while VEnde adds the full 30 months to the start date.
            int? iAufschubjahre = _pflgAbs.Aufschubzeit.GetDauerInMonaten()/12;

            _deb.VariablenListe.Add(new BT_DruckVarWert("Endalt", (BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + iAufschubjahre).ToString()));
            _deb.VariablenListe.Add(new BT_DruckVarWert("VEnde", _elProdHv.Beginn_DateTime.Value.AddMonths(_pflgAbs.Aufschubzeit.GetDauerInMonaten().HasValue ? _pflgAbs.Aufschubzeit.GetDauerInMonaten().GetValueOrDefault() : 0).ToString("dd.MM.yyyy")));

            m_variantenListe.Add(_deb);
        }

        /// <summary>
        /// Adds the waiting-period block for a care main insurance taken from the parameter. A
        /// missing period or a null or zero month count skips it; otherwise the count is printed
        /// followed by Monaten, for example 3 Monaten.
        /// </summary>
        public void LiefereBausteinBT006_N3(BT_Produkt _prod)
        {
            if (!(_prod.GetHauptVersicherung() is BT_PflegeAbsicherung)) { return; }
            BT_PflegeAbsicherung _pflgAbs = (BT_PflegeAbsicherung)_prod.GetHauptVersicherung();
            if (_pflgAbs.Karrenzzeit == null) { return; }
            if ((_pflgAbs.Karrenzzeit.GetDauerInMonaten() ?? 0) == 0) { return; }

            BT_DruckInfo _deb = new BT_DruckInfo("6_N3.1"); _deb.VariantenNrInReport = 6320;
            _deb.Abstand = BT_BausteinAbstand.MonatsabsetzungGanzeZeile;

            _deb.VariablenListe.Add(new BT_DruckVarWert("Karenz", _pflgAbs.Karrenzzeit.GetDauerInMonaten().ToString() + " Monaten"));
            m_variantenListe.Add(_deb);
        }

        /// <summary>
        /// Builds the care pension example block and then appends the BT003_N_Z3 block after it.
        /// Invest bonus wins over interest-bearing accumulation, and everything else gets 6_N4.2,
        /// so report numbers 6330, 6332 and 6331 do not follow the suffix order.
        /// </summary>
        public void LiefereBausteinBT006_N4(BT_Produkt _prod)
        {
            BT_DruckInfo _deb = null;
            BT_Elementarprodukt _elprodHv = _prod.GetHauptVersicherung();
            BT_Person _vp = _prod.GetVersichertePersonHV(PartnerListe);
            if (_elprodHv.HatInvestBonus()) {_deb = new BT_DruckInfo("6_N4.1"); _deb.VariantenNrInReport = 6330;}
            else if (_elprodHv.HatVerzinslicheAnsammlung()) {_deb = new BT_DruckInfo("6_N4.3"); _deb.VariantenNrInReport = 6332;}
            else {_deb = new BT_DruckInfo("6_N4.2"); _deb.VariantenNrInReport = 6331;}

            // The guaranteed care pensions for stages 1 to 3 are read as monthly amounts from the
            // field _elProdHv, formatted with two decimals and EUR.
            _deb.VariablenListe.Add(new BT_DruckVarWert("GarRenteI", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1,BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));
            _deb.VariablenListe.Add(new BT_DruckVarWert("GarRenteII", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2,BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));
            _deb.VariablenListe.Add(new BT_DruckVarWert("GarRenteIII", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3,BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));

            _deb.VariablenListe.Add(new BT_DruckVarWert("Geszins", GesamtzinssatzVorRB(_hvProd, GetSzenario())));

            // The fund share percentage only applies to invest bonus contracts, so IProz is
            // omitted otherwise.
            if (_elProdHv.HatInvestBonus())
            {
                _deb.VariablenListe.Add(new BT_DruckVarWert("IProz", ProzentsatzFondsanteile(_hvProd, GetSzenario())));
            }

            // Converts an age into an insurance year by subtracting the entry age. If
            // PflegeBeispielJahr2 returns 85 and the entry age is 35, year 50 drives both the
            // guaranteed and the total pension figures.
            int _laufendesversJahrFuer85 = PflegeBeispielJahr2(_prod,_vp) - BT_EintrittsalterHV.Eintrittsalter(_prod,_vp);
            _deb.VariablenListe.Add(new BT_DruckVarWert("GarRente85", GarantierteRenteMtl(_prod,_laufendesversJahrFuer85) + " EUR"));
            _deb.VariablenListe.Add(new BT_DruckVarWert("GesRente85", GesamteRenteMtlOhneBwr(_prod,_laufendesversJahrFuer85,GetSzenario()) + " EUR"));
            // The surplus death benefit is printed only with invest bonus or when surplus use
            // before benefit is Ansammlung_00.
            if ((_elProdHv.HatInvestBonus())||(_elProdHv.UeberschussverwendungVorLeistung==BT_EnumUeberschussverwendungBasis.Ansammlung_00))
            {
                _deb.VariablenListe.Add(new BT_DruckVarWert("GesUeb", TodesfallleistungAusUeberschuss(_prod,_laufendesversJahrFuer85,GetSzenario()) + " EUR"));
            }
            m_variantenListe.Add(_deb);

            // Called after the Add, so the Z3 block follows this one in the list.
            LiefereBaustein_BT003_N_Z3(_prod);

        }

        /// <summary>
        /// Premium block for care tariffs only; other main insurances return without output. Ending
        /// 11 selects 6_N5.2, ending 12 selects 6_N5.3, and all others select 6_N5.1.
        /// </summary>
        public void LiefereBausteinBT006_N5(BT_Produkt _prod)
        {
            BT_Elementarprodukt _elprodHv = _prod.GetHauptVersicherung();

            if (!_elprodHv.IstPflegeTarif()) { return; }

            BT_DruckInfo _deb = null; 
            if (TarifEndung(_elprodHv) == 11) // Demenzbaustein bEV
            {
                _deb = new BT_DruckInfo("6_N5.2"); _deb.VariantenNrInReport = 6341;
            }
            else if (TarifEndung(_elprodHv) == 12)
            {
                _deb = new BT_DruckInfo("6_N5.3"); _deb.VariantenNrInReport = 6342;
            }
            else { _deb = new BT_DruckInfo("6_N5.1"); _deb.VariantenNrInReport = 6340; }

            // Takes the first follow-up premium of _elProdHv. If that premium, its collection
            // period, its start date or its amount is missing, the date stays at the default
            // DateTime and the amount text stays empty.
            BT_Beitrag _bhv = _elProdHv.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Folgebeitrag).FirstOrDefault();
            DateTime _beitragBeginn = new DateTime();
            string _beitragsText = "";
            if (_bhv != null && _bhv.Erhebung != null && _bhv.Erhebung.Von_DateTime != null && _bhv.Betrag != null)
            {
                _beitragBeginn = _bhv.Erhebung.Von_DateTime ?? new DateTime();
                _beitragsText = _bhv.Betrag.Value.ToString("N2") + " EUR";
            }
            // The same date and amount fill both the single-premium and the follow-up variables.
            // Without a usable follow-up premium the date prints as 01.01.0001.
            _deb.VariablenListe.Add(new BT_DruckVarWert("DatumEinmalbeitrag", _beitragBeginn.ToString("dd.MM.yyyy")));
            _deb.VariablenListe.Add(new BT_DruckVarWert("Einmalbeitrag", _beitragsText));
            _deb.VariablenListe.Add(new BT_DruckVarWert("DatumFolgebeitrag", _beitragBeginn.ToString("dd.MM.yyyy")));
            _deb.VariablenListe.Add(new BT_DruckVarWert("Folgebeitrag", _beitragsText));
            _deb.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));

            if (TarifEndung(_elprodHv) == 12)
            { // Demenz
                // For ending 12 the gross amount is the first initial premium; with none,
                // FirstOrDefault yields 0, which prints as zero.
                decimal _anfangsbeitrag = _elProdHv.GetBeitrag(BT_EnumBeitragErweitert.Anfangsbeitrag).FirstOrDefault();
                _deb.VariablenListe.Add(new BT_DruckVarWert("Brutto", _anfangsbeitrag.ToString("N2") + " EUR"));

            }
            else
            {
                // Otherwise the gross amount is the total premium for the product's payment mode.
                // A matching entry must exist; a null Betrag on it prints as zero.
                BT_Beitrag _beitrag = _elProdHv.Beitrag.Where(beitr => beitr.Zahlungsweise == _hvProd.GetZahlweise() && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                _deb.VariablenListe.Add(new BT_DruckVarWert("Brutto", (_beitrag.Betrag??0).ToString("N2") + " EUR"));
            }
            _deb.VariablenListe.Add(new BT_DruckVarWert("BT006_N.Z1", LiefereTextVariableBT006_N_Z1(_prod)));

            m_variantenListe.Add(_deb);
        }

        /// <summary>
        /// Returns the note excluding VORSORGE EXTRA when the main insurance has dynamic
        /// projection, and an empty string otherwise.
        /// </summary>
        private string LiefereTextVariableBT006_N_Z1(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().DynamikHochrechung())
            {
                return "(ohne Berücksichtigung von VORSORGE EXTRA)";
            }
            else
            {
                return "";
            }
        }

        #region Absicherungsvorschlag

        /// <summary>
        /// Appends the offer logos and then a header entry. A DAX pension with care option gets
        /// 0_N1_03.2, a DAX pension without it gets 0_N1_03.3, and every other product gets
        /// 0_N1_03.1. The header carries the policyholder name and the BT003_A1 text.
        /// </summary>
        public void AbsicherungsvorschlagZulagenRente()
        {
            if (_hvProd.GetBeitragsbefreiungB(insuredPerson) == null)			// bei Beitragsbefreiung Baustein BUZ
            {
                _hvProd.GetBeitragsbefreiungBp(insuredPerson);
            }
            _hvProd.GetBuzRenteROderRaOderRd(insuredPerson);
            if (_hvProd.GetSchnellHilfeSH(insuredPerson) != null)
            {
                _hvProd.GetSchnellHilfeSH(insuredPerson);
            }

            if (TAA.GetKrankenProdukt() != null)
            {
                TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault();
            }

            BT_DruckInfoGruppen _debHeader = null;
            // Angebots-Bilder
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, true);

            if (_hvProd.IstDaxRente())
            {
                if (_elProdHv.HatPflegeoption()) { _debHeader = new BT_DruckInfoGruppen("0_N1_03.2"); _debHeader.VariantenNrInReport = 31; _debHeader.ElmevexName = "Absicherung.elmevex"; }
                else { _debHeader = new BT_DruckInfoGruppen("0_N1_03.3"); _debHeader.VariantenNrInReport = 32; _debHeader.ElmevexName = "Absicherung.elmevex"; }
            }
            else { _debHeader = new BT_DruckInfoGruppen("0_N1_03.1"); _debHeader.VariantenNrInReport = 30; _debHeader.ElmevexName = "Absicherung.elmevex"; }
            // A fresh list replaces the header's variable list before Name and BT003_A1 are added.
            List<BT_DruckVarWert> _pListe = new List<BT_DruckVarWert>();
            _debHeader.VariablenListe = _pListe;
            _pListe.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(VersicherungsNehmer)));
            _pListe.Add(new BT_DruckVarWert("BT003_A1", LiefereTextVariableBT003_A1(_hvProd)));
            m_variantenListe.Add(_debHeader);
        }

        /// <summary>
        /// Assembles the private pension proposal by appending the logos and then each block in
        /// document order. Each block method decides for itself whether it applies, so moving a
        /// call here moves its block in the output.
        /// </summary>
        public void AbsicherungsvorschlagPrivatRente()
        {
            BT_DruckInfoGruppen _debHeader = new BT_DruckInfoGruppen("0_Fuss");
            _debHeader.VariantenNrInReport = 1;
            _debHeader.ZusatzInfo = BT_BausteinZusatzInfo.HeaderFuss;
            _debHeader.FussAusgabe = BT_BausteinFussAusgeben.NichtAusgebenSeiteXvonY;
            _debHeader.ElmevexName = "Absicherung.elmevex";

            // Angebots-Bilder
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, true);

            // Logo + Name, Anrede
            LiefereBaustein_BT000_N1_Rente(_hvProd);

            // Grünservice
            LiefereBaustein_BT003_N1(_hvProd);

            // BUZ
            LiefereBaustein_BT000_N1_BUZ(_hvProd);

            // UBUZ
            LiefereBaustein_BT000_N1_UBUZ(_hvProd);

            // Schnellhilfe
            LiefereBaustein_BT000_N2(_hvProd);

            // Beitragsgesicherte Dynamik
            LiefereBaustein_BT000_N3();

            // Absicherung des Familieneinkommens
            LiefereBaustein_BT003_N2(_hvProd);

            // Zulagen/Partnerrente
            LiefereBaustein_BT000_N5(_hvProd);

            // BUZ
            LiefereBaustein_BT003_N3(_hvProd);			// das Gleiche wie BT003_N3_GRUENS. Darum in Unterbausteine einfügen, sonst falsche Ausgabe

            // Hinweise zur verzinslichen Ansammlung
            LiefereBaustein_BT000_N6(_hvProd);

            // 2.0 Geldanlage?
            AnhaengenBausteinBT000_A29(_hvProd);

            // Ende Vorschlag
            LiefereBaustein_BT003_N5(_hvProd);

            // Unterschrift
            LiefereBaustein_BT003_N7(_hvProd);
            LiefereBaustein_BT003_N8(_hvProd);

        }
        #endregion

        /// <summary>
        /// Chooses the greeting header. For DAX pensions, a direct insurance with care option gets
        /// 0_N1_03.2; other non-bAV contracts get 0_N1_03.2 or 0_N1_03.3 depending on the care
        /// option; the remaining bAV contracts get 0_N1_03.1. For private pensions, tariff ending 1
        /// outside Nbl and not a Vorteils pension gets 0_N1_03.4, and all others get 0_N1_03.1.
        /// </summary>
        public void LiefereBaustein_BT000_N1_Rente(BT_Produkt _prod)
        {
            BT_Elementarprodukt _ebv = _prod.GetHauptVersicherung();
            BT_DruckInfoGruppen _debHeader = null;
            if (_prod.IstDaxRente())
            {
                if (_prod.IstDirektversicherung() && _ebv.HatPflegeoption())
                {
                    _debHeader = new BT_DruckInfoGruppen("0_N1_03.2"); _debHeader.VariantenNrInReport = 31; _debHeader.ElmevexName = "Absicherung.elmevex";
                }
                else if (!_prod.IstBav())
                {
                    if (_ebv.HatPflegeoption())
                    { _debHeader = new BT_DruckInfoGruppen("0_N1_03.2"); _debHeader.VariantenNrInReport = 31; _debHeader.ElmevexName = "Absicherung.elmevex"; }
                    else
                    {
                        _debHeader = new BT_DruckInfoGruppen("0_N1_03.3");
                        _debHeader.VariantenNrInReport = 32;
                        _debHeader.ElmevexName = "Absicherung.elmevex";
                    }
                }
                else
                { _debHeader = new BT_DruckInfoGruppen("0_N1_03.1"); _debHeader.VariantenNrInReport = 30; _debHeader.ElmevexName = "Absicherung.elmevex"; }
            }
            else // private Rente
            {
                // The Nbl check reads the field _hvProd, not the parameter.
                if ((TarifEndung(_ebv) == 1) && !_hvProd.IstNbl() && !_ebv.IstVorteilsRente())
                {
                    _debHeader = new BT_DruckInfoGruppen("0_N1_03.4");
                    _debHeader.VariantenNrInReport = 33;
                    _debHeader.ElmevexName = "Absicherung.elmevex";
                }
                else
                {
                    _debHeader = new BT_DruckInfoGruppen("0_N1_03.1");
                    _debHeader.VariantenNrInReport = 30;
                    _debHeader.ElmevexName = "Absicherung.elmevex";
                }
            }

            // Every branch above assigns a header, so this block always runs.
            if (_debHeader != null)
            {
                List<BT_DruckVarWert> _pListe = new List<BT_DruckVarWert>();
                _debHeader.VariablenListe = _pListe;
                // For bAV the name comes from the first employer partner linked to the customer
                // instead of the policyholder.
                if (_prod.IstBav())
                {
                    BT_Partner partn = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
                    _pListe.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(partn)));
                }
                else
                {
                    _pListe.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(VersicherungsNehmer)));
                }
                _pListe.Add(new BT_DruckVarWert("BT003_A1", LiefereTextVariableBT003_A1(_prod)));

                // A picture element of type HeaderLeer, flagged with DeleteObj, is attached to the
                // header group before the header is appended.
                BT_DruckInfoErweitert _debErw = new BT_DruckInfoErweitert("Bild");
                _debErw.ZusatzInfo = BT_BausteinZusatzInfo.HeaderLeer;
                _debErw.DeleteObj = true;

                _debHeader.AddGruppeelemente(_debErw);
                m_variantenListe.Add(_debHeader);
            }
        }

        /// <summary>
        /// Adds one BUZ paragraph for the person, who defaults to the main insured person, but only
        /// if the product has a B or R component. A BUZ pension is checked first; only without one
        /// are premium waiver B and then Bp considered. In each path the first matching condition
        /// wins, and if none matches nothing is added. For example, an Nbl product with a BUZ C
        /// pension gets 0_N1.7 even for a student.
        /// </summary>
        public void LiefereBaustein_BT000_N1_BUZ(BT_Produkt _prod, BT_Person _person = null)
        {
            if (_person == null) { _person = _prod.GetVersichertePersonHV(PartnerListe); }
            if (!(_prod.HatBoderR(_person)))			{return;}
           
            BT_DruckInfo _debPara = null;
            BT_ArbeitskraftAbsicherung _uRA = _prod.GetBuzRenteROderRaOderRd(_person);
            if (_uRA != null)
            {
                if (_prod.IstNbl() && _uRA.IstBuzC()) { _debPara = new BT_DruckInfo("0_N1.7"); _debPara.VariantenNrInReport = 206; }
                else if (_prod.IstBieneMaja()){_debPara = new BT_DruckInfo("0_N1.10"); _debPara.VariantenNrInReport = 209;}
                else if (_uRA.IstSchuelerOderStudentBU(_person)) {_debPara = new BT_DruckInfo("0_N1.9"); _debPara.VariantenNrInReport = 208;}
                else if (_uRA.IstBuzC())
                {
                    if (_prod.IstBav()) { _debPara = new BT_DruckInfo("0_N1.4"); _debPara.VariantenNrInReport = 203; }
                    else { _debPara = new BT_DruckInfo("0_N1.2"); _debPara.VariantenNrInReport = 201; }
                }
            }
            else
            {   // Beitragsbefreiungsbausteine (Normale Arbeitskraftabsicherung)
                _uRA = _prod.GetBeitragsbefreiungB(_person);
                if (_uRA == null) { _uRA = _prod.GetBeitragsbefreiungBp(_person); }
                if (_uRA != null)
                {
                    // For BieneMaja products where this TarifEndung call gives 6, student status
                    // selects 0_N1.21 over 0_N1.20, ahead of all other checks in this path.
                    if (_prod.IstBieneMaja() && TarifEndung(_prod.GetHauptVersicherung(), 1) == 6)
                    {if (_person.IstSchuelerStudent()){ _debPara = new BT_DruckInfo("0_N1.21"); _debPara.VariantenNrInReport = 220; }
                     else { _debPara = new BT_DruckInfo("0_N1.20"); _debPara.VariantenNrInReport = 219; }
                    }
                    else if (_prod.IstNbl() && _uRA.IstBuzC()) { _debPara = new BT_DruckInfo("0_N1.17"); _debPara.VariantenNrInReport = 216; }
                    else if (_person.IstSchuelerStudent()) { _debPara = new BT_DruckInfo("0_N1.19"); _debPara.VariantenNrInReport = 218; }
                    else if (_uRA.IstBuzC())
                    {
                        if (_prod.IstBav()) { _debPara = new BT_DruckInfo("0_N1.14"); _debPara.VariantenNrInReport = 213; }
                        else { _debPara = new BT_DruckInfo("0_N1.12"); _debPara.VariantenNrInReport = 211; }
                    }
                }
            }
            // Every chosen paragraph uses heading spacing.
            if (_debPara != null){_debPara.Abstand = BT_BausteinAbstand.Ueberschrift;m_variantenListe.Add(_debPara);}
        }

        /// <summary>
        /// Adds the accident paragraph. An accident pension UR takes precedence with 0_N1.6; only
        /// without one does an accident premium waiver UB give 0_N1.16. If neither is present,
        /// nothing is added.
        /// </summary>
        public void LiefereBaustein_BT000_N1_UBUZ(BT_Produkt _prod, BT_Person _person = null)
        {
            if (_person == null) { _person = _prod.GetVersichertePersonHV(PartnerListe); }

            if (_prod.GetUnfallrenteUR(_person) != null)
            {
                BT_DruckInfo _debPara = new BT_DruckInfo("0_N1.6"); _debPara.VariantenNrInReport = 205;
                _debPara.Abstand = BT_BausteinAbstand.Ueberschrift;
                m_variantenListe.Add(_debPara);
            }
            else if (_prod.GetUnfallbeitragsbefreiungUB(_person) != null)
            {
                BT_DruckInfo _debPara = new BT_DruckInfo("0_N1.16"); _debPara.VariantenNrInReport = 215;
                _debPara.Abstand = BT_BausteinAbstand.Ueberschrift;
                m_variantenListe.Add(_debPara);
            }
        }

        /// <summary>
        /// Adds paragraph 0_N2.1 with heading spacing when the product has a quick-help component
        /// for the person, passing BT000_ZVS.Z2 as an empty variable.
        /// </summary>
        public void LiefereBaustein_BT000_N2(BT_Produkt _prod, BT_Person _pers = null)
        {
            BT_ArbeitskraftAbsicherung _schnellhilfe = null;
            if (_pers == null) { _pers = _prod.GetVersichertePersonHV(PartnerListe); }
            if (_prod.GetSchnellHilfeSH(_pers) != null) { _schnellhilfe = _prod.GetSchnellHilfeSH(_pers); }
            if (_schnellhilfe != null)
            {
                BT_DruckInfo _debGruen = new BT_DruckInfo("0_N2.1"); _debGruen.VariantenNrInReport = 250;
                _debGruen.Abstand = BT_BausteinAbstand.Ueberschrift;
                _debGruen.VariablenListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", ""));
                m_variantenListe.Add(_debGruen);
            }
        }
    }
}
