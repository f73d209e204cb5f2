/*
 * Builds the print blocks for one insured person's risk-assessment questions and appends them, in
 * print order, to a caller-owned list of BT_DruckInfo blocks. GesundheitsFragenUeberPos works in
 * two passes. The first pass splits each question complex (job, hobby, abroad, insurance, income,
 * health) with liefereZerlegtenFragenkomplex into a main part and a "_copy" part, prints each main
 * part, and adds blocks for health-insurance status, income and the C3/C5 blocks. The second pass
 * runs only when the application has a life product, and prints the "_copy" parts under its own
 * heading and table header. BerufsStandScoringfragen separately turns a person's
 * occupational-status key into a German label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Risikopruefung = SYRIVO.Net.DM.Bipro.Leben.BT_Risikopruefung;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Appends to _mVariantenListe and returns nothing. _vp must have a birth date, because
        /// Geburtsdatum_DateTime.Value is read unguarded. _vp.ZusaetzlichePartnerdaten must hold a
        /// BT_Risikopruefung, because its Fragenkomplex is read without a null check. _kvProd may
        /// be null; then the health-insurance block is skipped. _druckInfFuss may be null; it is
        /// only attached as footer when set.
        /// </summary>
        public void GesundheitsFragenUeberPos(BT_Person _vp, BT_Antrag _antrag, BT_DruckInfo _druckInfFuss, ref List<BT_DruckInfo> _mVariantenListe, BT_KrankenProdukt _kvProd)
        {
            BT_DruckInfo tabellenKopf = null;
            // Passed by ref to every AusgebenGesundheitsfragen call, so one flag value is carried
            // across all sections of a pass. It is set back to true before the second pass starts.
            bool erstezeile = true;
            // True only when the application has a life product. It goes to the first-pass
            // question calls, except the income call, which omits it. It is forced to false before
            // the second pass.
            bool formularVersion = false;
            // Turns on the second pass. It is set only when a life product exists and is then also
            // passed to every second-pass question call.
            bool zvsPruefung = false;

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt = null;
            if (_antrag.HatLeben())
            {
                // Only the first life product is used. produkt stays null when there is no life
                // contract, and every product-dependent block below is guarded by that null.
                produkt = _antrag.GetLebenProdukte().FirstOrDefault();
                if (produkt != null)
                {
                    formularVersion = true;
                }
            }

            // The type resolves to the Bipro.Leben BT_Risikopruefung through the alias at the top.
            // Only the first such entry is used.
            BT_Risikopruefung _mRisikopruefung = _vp.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
            BT_Tarif krankenTarif = null;
            if (_kvProd != null)
            {
                // _kvProd only decides whether to look. The tariff itself is searched in
                // TAA.GetKrankenProdukt(), and it is non-null only if that product holds a
                // BT_Tarif with one of the three listed TarifIDs.
                krankenTarif = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6" || p.TarifID == "PEG" || p.TarifID == "SG1").FirstOrDefault();
            }
            
            // Example: a person named N born on 1 Feb 1980 gives "N, geb. 01.02.1980". A blank
            // name gives "Geburtsdatum: 01.02.1980". The dots in the format are literal, so the
            // separator does not depend on culture.
            string vpName = "";
            if (!String.IsNullOrWhiteSpace(_vp.NamensString()))
            {
                vpName = _vp.NamensString();
                vpName += ", geb. ";
                vpName += _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
            }
            else
            {
                vpName = "Geburtsdatum: ";
                vpName += _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
            }
            // The heading block (410) opens a group and carries the person label. It is added
            // before any question block, so it always comes first. tabellenKopf (422) is the table
            // header for the first pass only.
            BT_DruckInfo vari_Pos = new BT_DruckInfo("0_PosUeb") { VariantenNrInReport = 410, Abstand = BT_BausteinAbstand.KeinAbstand, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, ElmevexName = "Gesundheitsfragen.elmevex" };
            tabellenKopf = new BT_DruckInfo("0_PosUU2") { VariantenNrInReport = 422, ElmevexName = "Gesundheitsfragen.elmevex" };
            vari_Pos.VariablenListe.Add(new BT_DruckVarWert("Vp", vpName));
            _mVariantenListe.Add(vari_Pos);

            // Each complex kind has a pair filled through out parameters of
            // liefereZerlegtenFragenkomplex: the plain variable is printed in the first pass, the
            // _copy variable in the second. If the first pass is skipped, all pairs stay null.
            BT_Fragenkomplex __FK_Beruf = null;
            BT_Fragenkomplex __FK_Beruf_copy = null;

            BT_Fragenkomplex __FK_Hobby = null;
            BT_Fragenkomplex __FK_Hobby_copy = null;

            BT_Fragenkomplex __FK_Ausland = null;
            BT_Fragenkomplex __FK_Ausland_copy = null;

            BT_Fragenkomplex __FK_Einkommen = null;
            BT_Fragenkomplex __FK_Einkommen_copy = null;

            BT_Fragenkomplex __FK_Gesundheit = null;
            BT_Fragenkomplex __FK_Gesundheit_copy = null;

            BT_Fragenkomplex __FK_Versicherung = null;
            BT_Fragenkomplex __FK_Versicherung_copy = null;

            // The whole first pass, including the health-insurance and income blocks, runs only
            // when at least one question complex exists.
            if (_mRisikopruefung.Fragenkomplex.Count > 0)
            {
                // Called even when produkt is null, that is, for applications without a life
                // product.
                LiefereBausteinBT000_100_C11(produkt, _druckInfFuss, "POS", _vp);

                #region Berufsstand

                // The section order here fixes the print order: job, hobby, abroad, insurance,
                // health-insurance status, income, then the C3/C5 blocks and the health questions.
                AllgemeinDruckFormulare.liefereZerlegtenFragenkomplex(_mRisikopruefung, BT_EnumFragenkomplexArtBasis.Beruf, out __FK_Beruf, out __FK_Beruf_copy);
                if (__FK_Beruf != null)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Beruf, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion);
                }

                #endregion Berufsstand

                #region Hobby

                AllgemeinDruckFormulare.liefereZerlegtenFragenkomplex(_mRisikopruefung, BT_EnumFragenkomplexArtBasis.Hobby, out __FK_Hobby, out __FK_Hobby_copy);
                if (__FK_Hobby != null)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Hobby, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion);
                }

                #endregion Hobby

                #region Ausland

                AllgemeinDruckFormulare.liefereZerlegtenFragenkomplex(_mRisikopruefung, BT_EnumFragenkomplexArtErweitert.Ausland, out __FK_Ausland, out __FK_Ausland_copy);
                if (__FK_Ausland != null)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Ausland, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion);
                }
                #endregion Ausland

                #region Versicherung

                AllgemeinDruckFormulare.liefereZerlegtenFragenkomplex(_mRisikopruefung, BT_EnumFragenkomplexArtErweitert.Versicherung, out __FK_Versicherung, out __FK_Versicherung_copy);
                if (__FK_Versicherung != null)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Versicherung, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion);
                }

                #endregion Versicherung
                #region Zusatz-Versicherung des HauptVp, wenn KVDTA mit VP == HpVp gebucht wird

                // krankenTarif is only set when _kvProd is non-null, so the short-circuit keeps
                // _kvProd from being dereferenced when null. The block prints only when the health
                // product's insured person is this _vp.
                if (krankenTarif != null && _kvProd.GetVersichertePerson(PartnerListe).PartnerID == _vp.PartnerID)
                {
                    vari_Pos = new BT_DruckInfo("_100C2a.2") { VariantenNrInReport = 10300, Abstand = default(BT_BausteinAbstand), ElmevexName = "Gesundheitsfragen.elmevex" };
                    // Width for a blank fill-in field. It is used whenever the insurer name is
                    // unknown.
                    var breite = 830;
                    if (_druckInfFuss != null)
                    {
                        vari_Pos.FussBaustein = _druckInfFuss;
                    }
                    vari_Pos.TabellenKopf = tabellenKopf;
                    var variablen = new List<BT_DruckVarWert>();
                    variablen.Add(new BT_DruckVarWert("BT000_100_Z93", LiefereVariableBT000_100_Z93(produkt)));
                    // Three outcomes: private gives the checkboxes 1/0, statutory gives 0/1, and
                    // neither leaves both checkboxes and the insurer name as open form fields.
                    // Private is tested first, so it wins if both tests would hold.
                    if (_vp.IstPrivatKrankenVersichert())
                    {
                        variablen.Add(new BT_DruckVarWert("KKVversichertPrivat", 1) { Checkbox = true });
                        variablen.Add(new BT_DruckVarWert("KKVversichertGesetzlich", 0) { Checkbox = true });
                        // A missing insurer object and a blank name are treated the same way: the
                        // field stays an empty form field of width 830.
                        if (_vp.PrivateKrankenversicherung == null || string.IsNullOrWhiteSpace(_vp.PrivateKrankenversicherung.PkvName))
                        {
                            variablen.Add(new BT_DruckVarWert("KVversichertKasse", "") { FeldBreite = breite, FormularfeldBleiben = true, FeldName = "KVversichertKasse" });
                        }
                        else
                        {
                            variablen.Add(new BT_DruckVarWert("KVversichertKasse", _vp.PrivateKrankenversicherung.PkvName));
                        }
                    }
                    else if (_vp.IstGesetzlichKrankenVersichert() == true)
                    {
                        variablen.Add(new BT_DruckVarWert("KKVversichertPrivat", 0) { Checkbox = true });
                        variablen.Add(new BT_DruckVarWert("KKVversichertGesetzlich", 1) { Checkbox = true });
                        if (_vp.GesetzlicheKrankenversicherung == null || string.IsNullOrWhiteSpace(_vp.GesetzlicheKrankenversicherung.ZalrorixName))
                        {
                            variablen.Add(new BT_DruckVarWert("KVversichertKasse", "") { FeldBreite = breite, FormularfeldBleiben = true, FeldName = "KVversichertKasse" });
                        }
                        else
                        {
                            variablen.Add(new BT_DruckVarWert("KVversichertKasse", _vp.GesetzlicheKrankenversicherung.ZalrorixName));
                        }
                    }
                    else
                    {
                        variablen.Add(new BT_DruckVarWert("KKVversichertPrivat", "") { Checkbox = true, FormularfeldBleiben = true, FeldName = "KKVversichert" });
                        variablen.Add(new BT_DruckVarWert("KKVversichertGesetzlich", "") { Checkbox = true, FormularfeldBleiben = true, FeldName = "KVversichert" });
                        variablen.Add(new BT_DruckVarWert("KVversichertKasse", "") { FeldBreite = breite, FormularfeldBleiben = true, FeldName = "KVversichertKasse" });
                    }
                    vari_Pos.VariablenListe = variablen;
                    _mVariantenListe.Add(vari_Pos);

                    // The member block (10310) is printed only when statutory insurance exists and
                    // names a member. It sets no Elmevex name, footer or table header, and follows
                    // the previous block directly.
                    if (_vp.GesetzlicheKrankenversicherung != null && _vp.GesetzlicheKrankenversicherung.Mitglied != null)
                    {
                        vari_Pos = new BT_DruckInfo("0_C2b.2") { VariantenNrInReport = 10310, Abstand = BT_BausteinAbstand.unmittelbar, };
                        variablen = new List<BT_DruckVarWert>();
                        // The member is looked up by PartnerID among the application's partners.
                        // The result is null if no partner matches or the match is not a
                        // BT_Person, and that leads to the blank form field below.
                        var _mitglied = _antrag.Partnerliste().FirstOrDefault(_partner => _partner.PartnerID == _vp.GesetzlicheKrankenversicherung.Mitglied.PartnerID) as BT_Person;
                        if (_mitglied != null && !string.IsNullOrWhiteSpace(_mitglied.NamensString()))
                        {
                            variablen.Add(new BT_DruckVarWert("KVversichertMitglied", _mitglied.NamensString()));
                        }
                        else
                        {
                            variablen.Add(new BT_DruckVarWert("KVversichertMitglied", "") { FeldBreite = 830, FormularfeldBleiben = true, FeldName = "KVversichertMitglied" });
                        }
                        vari_Pos.VariablenListe = variablen;
                        _mVariantenListe.Add(vari_Pos);
                    }
                }
                #endregion Zusatz-Versicherung des HauptVp, wenn KVDTA mit VP == HpVp gebucht wird

                #region Einkommen

                // Unlike the other first-pass calls, this one passes no formularVersion.
                AllgemeinDruckFormulare.liefereZerlegtenFragenkomplex(_mRisikopruefung, BT_EnumFragenkomplexArtErweitert.Einkommen, out __FK_Einkommen, out __FK_Einkommen_copy);
                if (__FK_Einkommen != null)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Einkommen, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe);
                }
                else if (produkt != null)
                {
                    // _ausbildungFertig and _berufGK are true whenever the product has no BU for
                    // this person, so the school-pupil and student checks only matter when BU is
                    // present. This branch runs only when a life product exists.
                    var _ausbildungFertig = !_vp.IstSchueler() || !produkt.HatBU(_vp);
                    var _berufGK = !_vp.IstBerufStudentSchuelerBu() || !produkt.HatBU(_vp);
                    // Excludes one product setup. It requires all four of these: the main
                    // insurance name contains "6", it is fund-linked, IstBieneMaja holds, and
                    // there is exactly one supplementary insurance.
                    var _istMetropolen = produkt.GetHauptVersicherung().Bezeichnung.Contains("6") && produkt.GetHauptVersicherung().IstFondsgebunden() && produkt.GetHauptVersicherung().IstBieneMaja() && produkt.GetZusatzVersicherungen().Count() == 1;
                    // When true, this on its own enables the income block and bypasses the BU,
                    // education and _istMetropolen tests below.
                    var _istPflegeRente14 = produkt.IstPflegeRente() && produkt.GetHauptVersicherung().Bezeichnung.Contains("14");
                    // Example: a product with a BUZ pension for _vp, where _vp is not a pupil and
                    // not in the excluded setup, gets the block. The same product set up as
                    // _istMetropolen does not, unless _istPflegeRente14 holds.
                    if ((((produkt.HatBuzRente(_vp) || (produkt.GetHauptVersicherung()) is BT_ArbeitskraftAbsicherung) ||
                        (produkt.HatZvsSchnellHilfe(_vp) || (produkt.IstNES())) ||
                        (produkt.HatUnfallBUZvsUR(_vp)))
                        && _ausbildungFertig && _berufGK && !_istMetropolen) || _istPflegeRente14)
                    {
                        // Income block (375), built only when no income question complex exists.
                        // It gets the footer and the first-pass table header.
                        vari_Pos = new BT_DruckInfo("0_100C2.2") { VariantenNrInReport = 375, Abstand = default(BT_BausteinAbstand), ElmevexName = "Gesundheitsfragen.elmevex" };
                        if (_druckInfFuss != null)
                        {
                            vari_Pos.FussBaustein = _druckInfFuss;
                        }
                        vari_Pos.TabellenKopf = tabellenKopf;
                        var variablen = new List<BT_DruckVarWert>();
                        // Lifted nullable comparisons: a null income counts as not > 0. Example:
                        // all three years null or 0 means neither checkbox variable is added; any
                        // positive year marks net with 1 and gross with 0.
                        if (_vp.GetNettoEinkommenLaufendesJahr(produkt.Beginn_DateTime) > 0 || _vp.GetNettoEinkommenVorjahr(produkt.Beginn_DateTime) > 0 || _vp.GetNettoEinkommenVorVorjahr(produkt.Beginn_DateTime) > 0)
                        {
                            variablen.Add(new BT_DruckVarWert("KEinkommenBrutto", 0) { Checkbox = true });
                            variablen.Add(new BT_DruckVarWert("KEinkommenNetto", 1) { Checkbox = true });
                        }
                        // Each year prints the converted value when non-null, so a stored 0 still
                        // prints. A null year leaves an open form field of width 400.
                        if (_vp.GetNettoEinkommenVorjahr(produkt.Beginn_DateTime) != null)
                        {
                            variablen.Add(new BT_DruckVarWert("EinkommenLetztes", BT_AllgemeineFunktionen.KonvertToString(_vp.GetNettoEinkommenVorjahr(produkt.Beginn_DateTime))));
                        }
                        else
                        {
                            variablen.Add(new BT_DruckVarWert("EinkommenLetztes", "") { FeldBreite = 400, FormularfeldBleiben = true });
                        }
                        if (_vp.GetNettoEinkommenVorVorjahr(produkt.Beginn_DateTime) != null)
                        {
                            variablen.Add(new BT_DruckVarWert("EinkommenVorletztes", BT_AllgemeineFunktionen.KonvertToString(_vp.GetNettoEinkommenVorVorjahr(produkt.Beginn_DateTime))));
                        }
                        else
                        {
                            variablen.Add(new BT_DruckVarWert("EinkommenVorletztes", "") { FeldBreite = 400, FormularfeldBleiben = true });
                        }
                        if (_vp.GetNettoEinkommenLaufendesJahr(produkt.Beginn_DateTime) != null)
                        {
                            variablen.Add(new BT_DruckVarWert("EinkommenLaufend", BT_AllgemeineFunktionen.KonvertToString(_vp.GetNettoEinkommenLaufendesJahr(produkt.Beginn_DateTime))));
                        }
                        else
                        {
                            variablen.Add(new BT_DruckVarWert("EinkommenLaufend", "") { FeldBreite = 400, FormularfeldBleiben = true });
                        }
                        // An empty value for this variable is always added to the income block.
                        variablen.Add(new BT_DruckVarWert("BT000_ZVS.Z2", ""));
                        vari_Pos.VariablenListe = variablen;
                        _mVariantenListe.Add(vari_Pos);
                    }
                }
                #endregion Einkommen

                #region Gesundheit

                // Split here, but its main part is printed only after the C3 and C5 blocks below.
                AllgemeinDruckFormulare.liefereZerlegtenFragenkomplex(_mRisikopruefung, BT_EnumFragenkomplexArtBasis.Gesundheit, out __FK_Gesundheit, out __FK_Gesundheit_copy);
                
                if (_antrag.HatLeben() && produkt != null)
                {
                    BT_ArbeitskraftAbsicherung _mAa = null;
                    BT_Elementarprodukt _HauptVaElempr = produkt.GetHauptVersicherung();
                    BT_Person vP = _vp;

                    // The first match in this order wins: the main insurance as
                    // BT_ArbeitskraftAbsicherung, then the BUZ pension getters, accident pension,
                    // and the three waiver getters. _mAa stays null if none matches and is passed
                    // as null to C3 and C5.
                    if (_HauptVaElempr is BT_ArbeitskraftAbsicherung)
                    {
                        _mAa = produkt.GetHauptVersicherung() as BT_ArbeitskraftAbsicherung;
                    }
                    else if (produkt.GetBuzRenteROderRaOderRd(vP) != null)
                    {
                        _mAa = produkt.GetBuzRenteROderRaOderRd(vP);
                    }
                    else if (produkt.GetBuzRenteRR(vP) != null)
                    {
                        _mAa = produkt.GetBuzRenteRR(vP);
                    }
                    else if (produkt.GetUnfallrenteUR(vP) != null)
                    {
                        _mAa = produkt.GetUnfallrenteUR(vP);
                    }
                    else if (produkt.GetBeitragsbefreiungB(vP) != null)
                    {
                        _mAa = produkt.GetBeitragsbefreiungB(vP);
                    }
                    else if (produkt.GetBeitragsbefreiungBp(vP) != null)
                    {
                        _mAa = produkt.GetBeitragsbefreiungBp(vP);
                    }
                    else if (produkt.GetUnfallbeitragsbefreiungUB(vP) != null)
                    {
                        _mAa = produkt.GetUnfallbeitragsbefreiungUB(vP);
                    }

                    // C3 is called before C5, and both run before the health questions, with an
                    // empty string as the last argument.
                    LiefereBausteinBT000_100_C3(produkt, _druckInfFuss, tabellenKopf, vP, _mAa, "");
                    LiefereBausteinBT000_100_C5(produkt, _druckInfFuss, tabellenKopf, vP, _mAa, "");
                }

                // The health questions close the first pass.
                if (__FK_Gesundheit != null)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Gesundheit, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion);
                }

                #endregion Gesundheit
            }
            // This condition is the only thing that turns on the second pass. formularVersion is
            // cleared so second-pass calls get false together with zvsPruefung true.
            if (_antrag.HatLeben() && produkt != null)
            {
                zvsPruefung = true;

                formularVersion = false;
            }
            // The same non-empty check as the first pass. The _copy variables are only filled when
            // the first pass ran.
            if (zvsPruefung && _mRisikopruefung.Fragenkomplex.Count > 0)
            {
                // Resets the shared flag, so the second pass starts as the first did.
                erstezeile = true;
                // Second-pass heading (400), built like the first heading but without a table
                // header.
                vari_Pos = new BT_DruckInfo("0_PosZusA") { VariantenNrInReport = 400, Abstand = BT_BausteinAbstand.KeinAbstand, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, ElmevexName = "Gesundheitsfragen.elmevex" };
                vari_Pos.TabellenKopf = null;
                vari_Pos.VariablenListe.Add(new BT_DruckVarWert("Vp", vpName));
                _mVariantenListe.Add(vari_Pos);

                // Replaces the 422 header. Every later call uses 423.
                tabellenKopf = new BT_DruckInfo("0_PosUU3") { VariantenNrInReport = 423, ElmevexName = "Gesundheitsfragen.elmevex" };

                #region Beruf Hobby

                // Beruf, Hobby, Ausland and Versicherung copies are printed only when they have at
                // least one Element.
                if (__FK_Beruf_copy != null && __FK_Beruf_copy.Element != null && __FK_Beruf_copy.Element.Count > 0)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Beruf_copy, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion, zvsPruefung);
                }
                if (__FK_Hobby_copy != null && __FK_Hobby_copy.Element != null && __FK_Hobby_copy.Element.Count > 0)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Hobby_copy, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion, zvsPruefung);
                }

                #endregion Beruf Hobby

                #region Ausland Versicherung

                if (__FK_Ausland_copy != null && __FK_Ausland_copy.Element != null && __FK_Ausland_copy.Element.Count > 0)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Ausland_copy, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion, zvsPruefung);
                }
                if (__FK_Versicherung_copy != null && __FK_Versicherung_copy.Element != null && __FK_Versicherung_copy.Element.Count > 0)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Versicherung_copy, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion, zvsPruefung);
                }

                #endregion Ausland Versicherung

                #region Gesundheit

                // The health copy is checked only for null. An empty Element list is still passed
                // on.
                if (__FK_Gesundheit_copy != null)
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(__FK_Gesundheit_copy, ref erstezeile, _druckInfFuss, tabellenKopf, ref _mVariantenListe, formularVersion, zvsPruefung);
                }

                #endregion Gesundheit
            }
        }

        /// <summary>
        /// Returns "" when the person, Berufstaetigkeit or StellungImBeruf is null, or when the key
        /// is not one of "1" to "15". _vvg true merges subtypes into one label. Example: key "9"
        /// with SelbststaendigGRVPflichtig_53 gives "Selbstständiger (GRV-pflichtig)" when _vvg is
        /// false, and "Selbstständiger" when it is true.
        /// </summary>
        public string BerufsStandScoringfragen(BT_Person _person, bool _vvg = false)
        {
            var ausgabe = "";
            if (_person != null && _person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null)
            {
                // The raw status value refines the label within keys "6", "9", "12" and "15". It
                // is compared against both the Erweitert and the Basis enum.
                var stellungimBeruf = _person.Berufstaetigkeit.StellungImBeruf;
                // The switch uses the string key from LiefereStellungImBerufAlsSchluessel, not the
                // enum itself.
                switch (LiefereStellungImBerufAlsSchluessel(_person))
                {
                    case "1":
                        ausgabe = "Angestellter";
                        break;

                    case "2":
                        ausgabe = "Angestellter, öffentlicher Dienst";
                        break;

                    case "3":
                        ausgabe = "Arbeiter";
                        break;

                    case "4":
                        ausgabe = "Beamter";
                        break;

                    case "5":
                        ausgabe = "Beamtenanwärter";
                        break;

                    // With _vvg false, only Polizist_51 gives "Polizist"; any other status under
                    // this key gives "Soldat/Bundespolizei".
                    case "6":
                        if (_vvg == true)
                        {
                            ausgabe = "Soldat/Polizei/Bundespolizei";
                        }
                        else
                        {
                            if (stellungimBeruf == BT_EnumStellungImBerufErweitert.Polizist_51)
                            {
                                ausgabe = "Polizist";
                            }
                            else
                            {
                                ausgabe = "Soldat/Bundespolizei";
                            }
                        }
                        break;

                    case "7":
                        ausgabe = "Praktikant";
                        break;

                    case "8":
                        ausgabe = "Freiwillig Wehrdienstleistende/BFD";
                        break;

                    case "9":
                        // With _vvg false, the GRV and Versorgungswerk statuses get their own
                        // labels; any other status under this key gives plain "Selbstständiger".
                        if (_vvg == true)
                        {
                            ausgabe = "Selbstständiger";
                        }
                        else
                        {
                            if (stellungimBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
                            {
                                ausgabe = "Selbstständiger (GRV-pflichtig)";
                            }
                            else if (stellungimBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54)
                            {
                                ausgabe = "Selbstständiger (Versorgungswerk)";
                            }
                            else
                            {
                                ausgabe = "Selbstständiger";
                            }
                        }
                        break;

                    case "10":
                        ausgabe = "Freiberufler";
                        break;

                    case "11":
                        ausgabe = "Freier Mitarbeiter";
                        break;

                    case "12":
                        // With _vvg false, Lehramtsstudent_55 gives "Lehramtstudent"; any other
                        // status gives "Student".
                        if (_vvg == true)
                        {
                            ausgabe = "Student";
                        }
                        else
                        {
                            if (stellungimBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55)
                            {
                                ausgabe = "Lehramtstudent";
                            }
                            else
                            {
                                ausgabe = "Student";
                            }
                        }
                        break;

                    case "13":
                        ausgabe = "Auszubildender";
                        break;

                    case "14":
                        ausgabe = "Arbeitsloser";
                        break;

                    case "15":
                        // With _vvg false, only HausfrauMann_08 gives "Hausfrau"; any other status
                        // under this key gives "nicht erwerbstätig".
                        if (_vvg == true)
                        {
                            ausgabe = "Unbeschäftigter (nicht erwerbstätig)";
                        }
                        else
                        {
                            if (stellungimBeruf == BT_EnumStellungImBerufBasis.HausfrauMann_08)
                            {
                                ausgabe = "Hausfrau";
                            }
                            else
                            {
                                ausgabe = "nicht erwerbstätig";
                            }
                        }
                        break;

                    // An unknown key leaves ausgabe as the empty string.
                    default:
                        break;
                }
            }
            return ausgabe;
        }
    }
}
