/*
 * Builds the print variants for the report blocks VZ2 to VZ6 and the explanatory text for VZ7.
 * Each LiefereBaustein method looks up the insured person of the product through PartnerListe and
 * checks whether its block applies. If it does, it creates one BT_DruckInfo with a block id,
 * report variant number and spacing, fills its VariablenListe with named values, and adds it to
 * the shared m_variantenListe. A call that fails its check adds nothing, and no call adds more
 * than one entry. Daten.Modulname picks disability or age provision and the alternative block ids,
 * while Voreinstellungsdaten.Inflationsbetrachtung picks net or gross amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global;
using Modul = SYRIVO.Net.Global.Version.Modul;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
          /// <summary>
        /// Varianten für VZ2, wenn es Kinder und Stellenzulage gibt
        /// </summary>
        public void LiefereBausteinBT000_VZ2(BT_Produkt _prod, BT_Besoldungsdaten _besoldungsdaten, BT_ST_Versorgungsart versorgungsart)
        {
            // _vp is dereferenced below without a null check, so the product must resolve an
            // insured person from PartnerListe.
            BT_Person _vp = _prod.GetVersichertePersonHV(this.PartnerListe);

            // The block appears only when at least one child is linked to the insured person's
            // PartnerID; without children no entry is added.
            if (Daten.GetKinderZuPerson(_vp.PartnerID).Count() > 0)
            {
                // Block 0_VZ2.1 with report variant 1010 is appended to the preceding group with
                // the largest spacing.
                BT_DruckInfo _info = new BT_DruckInfo("0_VZ2.1");
                _info.VariantenNrInReport = 1010;

                _info.AnGruppeAnhaengen = true;
                _info.Abstand = BT_BausteinAbstand.XXXLgross;

                // brutto stays 0 when the person has no analysis partner data, which forces the "0
                // EUR" path below.
                decimal brutto;
                brutto = 0;

                BT_AnalysePartnerDaten _apd = _vp.GetAnalysePartnerDaten();
                if (_apd != null)
                {
                    brutto = _apd.GetBruttoGesetzlicheVersorgung(versorgungsart, false);
                }

                // The child share of the family allowance is printed only when a statutory gross
                // amount exists and salary data was passed. Example: a share of 1234.6 with German
                // culture settings is formatted by N0 as "1.235 EUR".
                if (brutto > 0 && _besoldungsdaten != null)
                {
                    if (_besoldungsdaten.FamilienzuschlagKinderanteil != null)
                    {
                        _info.VariablenListe.Add(new BT_DruckVarWert("StellenzulageWert", _besoldungsdaten.FamilienzuschlagKinderanteil.Value.ToString("N0") + " EUR"));
                    }
                    else
                    {
                        // Every path sets StellenzulageWert, so the template always finds this
                        // variable, falling back to "0 EUR" when the share is null.
                        _info.VariablenListe.Add(new BT_DruckVarWert("StellenzulageWert", "0 EUR"));
                    }
                }
                else
                {
                    _info.VariablenListe.Add(new BT_DruckVarWert("StellenzulageWert", "0 EUR"));

                }
                // Added only inside the children check, so VZ2 contributes either this single
                // entry or nothing.
                m_variantenListe.Add(_info);
            }
        }


        /// <summary>
        /// Varianten für VZ3, wenn es Witwenrentenversorgung gibt (verheiratet, kann aber auch überschrieben werden)
        /// </summary>
        public void LiefereBausteinBT000_VZ3(BT_Produkt _prod)
        {
            BT_Person _vp = _prod.GetVersichertePersonHV(this.PartnerListe);

            // The married test is made on insuredPerson, while the Familienstand null test is made
            // on _vp; both must pass, otherwise VZ3 adds nothing.
            if (!(_vp.Familienstand != null && insuredPerson.IstVerheiratet()))
                return;

            // Self-employed persons, including those in a professional pension scheme, never get a
            // VZ3 block.
            if (_vp.IstSelbststaendig() || _vp.IstSelbststaendigVersorgungswerk())
                return;

            // The branches are checked in this order: civil servant gets 0_VZ3.1, public service
            // gets 0_VZ3.2, and anyone else gets a block only in the SNA module.
            if (_vp.IstBeamter())
            {

                BT_DruckInfo _info = new BT_DruckInfo("0_VZ3.1");
                _info.VariantenNrInReport = 1050;
                _info.Abstand = BT_BausteinAbstand.MittelMid;

                IEnumerable<BT_Person> _kinder = Daten.GetKinderZuPerson(_vp.PartnerID);

                decimal prozHint = 0;

                // The survivor percentage is 12 per child plus 55 when married, capped at 100.
                // Example: two children and married give 24 + 55 = 79; four children and married
                // give 48 + 55 = 103, which prints as 100.
                prozHint = 12 * (decimal)_kinder.Count();
                if (_vp.IstVerheiratet())
                    prozHint += 55;

                prozHint = Math.Min(100, prozHint);

                _info.VariablenListe.Add(new BT_DruckVarWert("ProzHinter", prozHint.ToString()));
                // Both amounts come from the customer's analysis data in AnalysePartnerDatenKunde,
                // not from _vp: the disability sum fills RenteHinter and the death sum fills
                // VersorgungTod.
                _info.VariablenListe.Add(new BT_DruckVarWert("RenteHinter", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Erwerbsunfaehigkeit).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("VersorgungTod", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod).ToString("N0")));
                m_variantenListe.Add(_info);



            }
            else if (_vp.IstOeffentlicherDienst())
            {
                BT_DruckInfo _info = new BT_DruckInfo("0_VZ3.2");
                _info.VariantenNrInReport = 1051;

                _info.Abstand = BT_BausteinAbstand.MittelMid;


                // Six values follow. The g prefix reads the death provision and the k prefix the
                // orphan provision, while Grv is statutory, Z is existing first-tier provision and
                // Tod is the total. A missing block prints an empty string, and a present block
                // with a null Wert prints 0.
                BT_GesetzlicherVersorgungsbaustein _gv = AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);

                if (_gv != null)
                    _info.VariablenListe.Add(new BT_DruckVarWert("gWitweGrv", (_gv.Wert ?? 0).ToString("N0")));
                else
                    _info.VariablenListe.Add(new BT_DruckVarWert("gWitweGrv", ""));

                // _gv is reused for the orphan lookup; the death value has already been added to
                // the list.
                _gv = AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Waisenversorgung);
                if (_gv != null)
                    _info.VariablenListe.Add(new BT_DruckVarWert("kWitweGrv", (_gv.Wert ?? 0).ToString("N0")));
                else
                    _info.VariablenListe.Add(new BT_DruckVarWert("kWitweGrv", ""));

                // Existing provision is restricted to ErstVersorgung; other legal forms are not
                // counted in gWitweZ or kWitweZ.
                BT_VorhandenerVersorgungsbaustein _vv = AnalysePartnerDatenKunde.GetVorhandenVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.ErstVersorgung);
                if (_vv != null)
                    _info.VariablenListe.Add(new BT_DruckVarWert("gWitweZ", (_vv.Wert ?? 0).ToString("N0")));
                else
                    _info.VariablenListe.Add(new BT_DruckVarWert("gWitweZ", ""));

                _vv = AnalysePartnerDatenKunde.GetVorhandenVersorgung(BT_ST_Versorgungsart.Waisenversorgung, BT_ST_RechtlicheGestaltung.ErstVersorgung);
                if (_vv != null)
                    _info.VariablenListe.Add(new BT_DruckVarWert("kWitweZ", (_vv.Wert ?? 0).ToString("N0")));
                else
                    _info.VariablenListe.Add(new BT_DruckVarWert("kWitweZ", ""));

                // The totals come from GetVersorgungsSumme, which returns a block with its own
                // nullable Wert, unlike the decimal sums used in the civil-servant branch.
                BT_VersorgungsSumme _vs = AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.Tod);
                if (_vs != null)
                    _info.VariablenListe.Add(new BT_DruckVarWert("gWitweTod", (_vs.Wert ?? 0).ToString("N0")));
                else
                    _info.VariablenListe.Add(new BT_DruckVarWert("gWitweTod", ""));

                _vs = AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.Waisenversorgung);
                if (_vs != null)
                    _info.VariablenListe.Add(new BT_DruckVarWert("kWitweTod", (_vs.Wert ?? 0).ToString("N0")));
                else
                    _info.VariablenListe.Add(new BT_DruckVarWert("kWitweTod", ""));

                m_variantenListe.Add(_info);
            }
            else   // SNA
            {
                // Outside the SNA module a person who is neither civil servant nor public service
                // gets no VZ3 entry.
                if (Daten.Modulname == Modul.BRARODOR_SNA.ToString())
                {
                    // _info is assigned on both paths below before it is used, so the null start
                    // value is never read.
                    BT_DruckInfo _info = null;
                    if (_vp.IstOeffentlicherDienst())
                    {
                        _info = new BT_DruckInfo("0_VZ3.2");
                        _info.VariantenNrInReport = 1051;
                        _info.Abstand = BT_BausteinAbstand.MittelMid;
                    }
                    else
                    {
                        _info = new BT_DruckInfo("0_VZ3.4");
                        _info.VariantenNrInReport = 1052;
                        _info.Abstand = BT_BausteinAbstand.MittelMid;
                    }

                    {
                        // Only the two statutory values gWitweGrv and kWitweGrv are filled here,
                        // not the four existing-provision and total values of the 0_VZ3.2 branch
                        // above.
                        BT_GesetzlicherVersorgungsbaustein _gv = AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
                        if (_gv != null)
                        {
                            _info.VariablenListe.Add(new BT_DruckVarWert("gWitweGrv", (_gv.Wert ?? 0).ToString("N0")));
                        }
                        else
                        {
                            _info.VariablenListe.Add(new BT_DruckVarWert("gWitweGrv", ""));
                        }

                        _gv = AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Waisenversorgung);
                        if (_gv != null)
                        {
                            _info.VariablenListe.Add(new BT_DruckVarWert("kWitweGrv", (_gv.Wert ?? 0).ToString("N0")));
                        }
                        else
                        {
                            _info.VariablenListe.Add(new BT_DruckVarWert("kWitweGrv", ""));
                        }

                        // The entry is added in both inner cases, so inside the SNA module this
                        // branch always contributes one block.
                        m_variantenListe.Add(_info);
                    }
                }
            }
        }




        /// <summary>
        /// Varianten für BT000_VZ4
        /// </summary>
        public void LiefereBausteinBT000_VZ4(BT_Produkt _prod, bool _netto)
        {
            BT_Person _vp = _prod.GetVersichertePersonHV(this.PartnerListe);

            // In the BU module the disability provision is evaluated, and in every other module
            // the age provision.
            BT_ST_Versorgungsart versorgungsart = Daten.Modulname == Modul.BRARODOR_BU.ToString() ? BT_ST_Versorgungsart.Erwerbsunfaehigkeit : BT_ST_Versorgungsart.Alter;

            // GetAnalysePartnerDaten is dereferenced without a null check. The block is skipped
            // when the gross company pension for the chosen provision is exactly 0, even if the
            // net view is printed later.
            if (_vp.GetAnalysePartnerDaten().GetBetrieblicheVersorgungWert(BT_GewichteterWert.Brutto, versorgungsart) == 0)
            {
                return;
            }

            BT_DruckInfo _info;
            // The BU module uses 0_VZ4.3 with variant 1101, and all other modules use 0_VZ4.1 with
            // variant 1100; both append to the group with the largest spacing.
            if (Daten.Modulname == Modul.BRARODOR_BU.ToString())
            {
                _info = new BT_DruckInfo("0_VZ4.3");
                _info.VariantenNrInReport = 1101;

                _info.AnGruppeAnhaengen = true;
                _info.Abstand = BT_BausteinAbstand.XXXLgross;
            }
            else
            {
                _info = new BT_DruckInfo("0_VZ4.1");
                _info.VariantenNrInReport = 1100;

                _info.AnGruppeAnhaengen = true;
                _info.Abstand = BT_BausteinAbstand.XXXLgross;
            }


            // Only a true setting selects net amounts; any other value prints gross amounts.
            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                // DV40, DV3Nr63, PF, PK, UK and PZ map to ZulagenRente, BasisRente, Fonds,
                // Kapital, Umlagekasse and Pensionszusage. Both branches use the same keys, so the
                // template reads identical names and only the weighting differs.
                _info.VariablenListe.Add(new BT_DruckVarWert("DV40", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZulagenRente, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("DV3Nr63", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.BasisRente, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("PF", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Fonds, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("PK", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Kapital, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("UK", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Umlagekasse, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("PZ", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Pensionszusage, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));

            }
            else
            {
                _info.VariablenListe.Add(new BT_DruckVarWert("DV40", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZulagenRente, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("DV3Nr63", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.BasisRente, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("PF", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Fonds, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("PK", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Kapital, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("UK", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Umlagekasse, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("PZ", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Pensionszusage, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));

            }

            // Reached only when the gross company pension is non-zero, so VZ4 adds one entry or
            // none.
            m_variantenListe.Add(_info);
        }

        /// <summary>
        /// Varianten für BT000_VZ5
        /// </summary>
        public void LiefereBausteinBT000_VZ5(BT_Produkt _prod, bool _netto)
        {
            BT_Person _vp = _prod.GetVersichertePersonHV(this.PartnerListe);

            BT_ST_Versorgungsart versorgungsart = Daten.Modulname == Modul.BRARODOR_BU.ToString() ? BT_ST_Versorgungsart.Erwerbsunfaehigkeit : BT_ST_Versorgungsart.Alter;

            // Same gating as VZ4, but on the gross private provision; a value of 0 suppresses the
            // block.
            if (_vp.GetAnalysePartnerDaten().GetPrivateVersorgungWert(BT_GewichteterWert.Brutto, versorgungsart) == 0)
            {
                return;
            }

            BT_DruckInfo _info;

            // The BU module uses 0_VZ5.3 with variant 1111, and other modules use 0_VZ5.1 with
            // variant 1110.
            if (Daten.Modulname == Modul.BRARODOR_BU.ToString())
            {
                _info = new BT_DruckInfo("0_VZ5.3");
                _info.VariantenNrInReport = 1111;

                _info.AnGruppeAnhaengen = true;
                _info.Abstand = BT_BausteinAbstand.XXXLgross;
            }
            else
            {

                _info = new BT_DruckInfo("0_VZ5.1");
                _info.VariantenNrInReport = 1110;

                _info.AnGruppeAnhaengen = true;
                _info.Abstand = BT_BausteinAbstand.XXXLgross;
            }


            // Privat, Zulage and Basis map to Private, ZulagenRente and Basis; note that Basis
            // here is a different legal form value from the BasisRente used for DV3Nr63 in VZ4.
            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                _info.VariablenListe.Add(new BT_DruckVarWert("Privat", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Private, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("Zulage", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZulagenRente, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("Basis", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Basis, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
            }
            else
            {
                _info.VariablenListe.Add(new BT_DruckVarWert("Privat", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Private, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("Zulage", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZulagenRente, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
                _info.VariablenListe.Add(new BT_DruckVarWert("Basis", _vp.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Basis, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
            }

            m_variantenListe.Add(_info);
        }

        /// <summary>
        /// Varianten für BT000_VZ6
        /// </summary>
        public void LiefereBausteinBT000_VZ6(BT_Produkt _prod, bool _netto)
        {
            BT_Person _vp = _prod.GetVersichertePersonHV(this.PartnerListe);

            BT_ST_Versorgungsart versorgungsart = Daten.Modulname == Modul.BRARODOR_BU.ToString() ? BT_ST_Versorgungsart.Erwerbsunfaehigkeit : BT_ST_Versorgungsart.Alter;

            // Unlike VZ4 and VZ5, the gate counts the customer's existing Sonstig provisions
            // rather than testing an amount, so a single entry worth 0 still produces the block.
            if (AnalysePartnerDatenKunde.GetVorhandenVersorgungen(versorgungsart, BT_ST_RechtlicheGestaltung.Sonstig).Count > 0)
            {
                // There is no BU alternative; 0_VZ6.1 with variant 1120 is used in every module.
                BT_DruckInfo _info = new BT_DruckInfo("0_VZ6.1");
                _info.VariantenNrInReport = 1120;

                _info.AnGruppeAnhaengen = true;
                _info.Abstand = BT_BausteinAbstand.XXXLgross;

                if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                {
                    // The value is read from insuredPerson's analysis data, while the gate above
                    // used AnalysePartnerDatenKunde.
                    _info.VariablenListe.Add(new BT_DruckVarWert("SonstigeE", insuredPerson.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Sonstig, BT_GewichteterWert.Netto, versorgungsart).ToString("N0")));
                }
                else
                {
                    _info.VariablenListe.Add(new BT_DruckVarWert("SonstigeE", insuredPerson.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Sonstig, BT_GewichteterWert.Brutto, versorgungsart).ToString("N0")));
                }
                m_variantenListe.Add(_info);
            }
        }

        /// <summary>
        /// Liefert einen Text, der erklärt, wie die gesetzliche Rente angegeben wird
        /// </summary>
        /// <param name="_alter">EU (alter = false) oder Alter (alter = true)</param>
        /// <returns>Text der Erklährung</returns>
        public string LiefereTextBT000_VZ7(bool _alter = false)
        {
            //zuerst der Sonderfall fuer die gesetzliche Rente
            if (_alter && AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter) != null)
            {
                // The age block is looked up a second time and yields the approximation text only
                // when it was entered as Naeherung.
                if (AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter).VorgabeArt == BT_ST_NaeherungErfassung.Naeherung)
                {
                    return "Näherungsrechnung der gesetzlichen Bruttorente auf Basis des heutigen Einkommens bei 45 Beitragsjahren";
                }
            }

            // This is reached with _alter false, or with _alter true when the age check did not
            // return; in the latter case !_alter makes this condition false.
            if (!_alter && AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Erwerbsunfaehigkeit) != null)
            {
                // The disability block gets the same approximation test and text as the age block
                // above.
                if (AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Erwerbsunfaehigkeit).VorgabeArt == BT_ST_NaeherungErfassung.Naeherung)
                {
                    return "Näherungsrechnung der gesetzlichen Bruttorente auf Basis des heutigen Einkommens bei 45 Beitragsjahren";
                }
            }

            // Fallback for every other case: null analysis data, a missing block, a
            // non-approximation entry, or _alter true with an approximated disability block only.
            return "Eingabe des Kunden";
        }
    }
}
