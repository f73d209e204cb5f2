/*
 * Builds the label texts and print blocks for one form's numbered lines from a person, a product
 * or an elementary product. The string methods pick a fixed German text by branching on the
 * person's position in the company, the product kind, the payment mode or the TALDAZA financing,
 * and return an empty string where the line should stay blank. The block methods first decide
 * whether their block applies at all, using the person number, BAV or not, and a tariff-ending
 * threshold of 2900. They then set the report variant, spacing, group attachment and optional
 * footer, add variables (leaving missing data as fillable form fields) and append the block to the
 * inherited m_variantenListe. Because each block is appended, the order in which the caller
 * invokes these methods is the order of the blocks in that list. Several results also depend on
 * inherited state: _antragCloud, PersonenListe, VersichertePerson and AktuellerBenutzer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region .. Variablen für GARMEVIO 0_100.pdf

        //Z32
        public string LiefereVariableBT000_100_Z32(BT_Person _person, BT_Produkt _produkt)
        {
            // Returns "" when there is no employment data or no position. Past those checks, wert
            // can also stay empty when no branch matches, for example a non-employee on a product
            // that is neither Direktversicherung nor BAV.
            string wert = "";

            //nie keine Berufstätigkeit vorhanden sein
            if (_person.Berufstaetigkeit == null)
            { return ""; }
            //oder leer eingegeben.
            if (!_person.Berufstaetigkeit.StellungImBetrieb.HasValue)
            { return ""; }

            // Arbeitnehmer is tested before the product kind, so an employee gets this text on
            // every product.
            if (_person.Berufstaetigkeit.StellungImBetrieb.Value == BT_ST_StellungImBetrieb.Arbeitnehmer)
            {
                wert = "Arbeitnehmer";
            }
            else if (_produkt.IstDirektversicherung())
            {
                // Direktversicherung is tested before IstBav, so any non-employee position on such
                // a product gets this combined text, even if the product would also answer true to
                // IstBav.
                wert = "GF/GGF/Vorstand";
            }
            else if (_produkt.IstBav())
            {
                if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Angehoeriger)
                {
                    // Only a value of true selects the PSV text; every other value goes to the
                    // "nicht PSV-Pflichtig" text.
                    if (_person.Berufstaetigkeit.PsvPflichtig == true)
                    {
                        wert = "Familienangehöriger, PSV-Pflichtig";
                    }
                    else
                    {
                        wert = "Familienangehöriger, nicht PSV-Pflichtig";
                    }
                }
                else if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.BeherrschenderGesellschafterGeschaeftsfuehrer)
                {
                    wert = "beherrschender Gesellschafter-Geschäftsführer (GGF) / Vorstand";
                }
                else if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.NichtBeherrschenderGesellschafterGeschaeftsfuehrer)
                {
                    if (_person.Berufstaetigkeit.PsvPflichtig == true)
                    {
                        wert = "nicht beherrschender Gesellschafter-Geschäftsführer (GGF) / Vorstand, PSV-pflichtig";
                    }
                    else
                    {
                        wert = "nicht beherrschender Gesellschafter-Geschäftsführer (GGF) / Vorstand, nicht PSV-pflichtig";
                    }
                }
                else if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.NichtBeteiligterGeschaeftsfuehrer)
                {
                    wert = "nicht beteiligter Geschäftsführer / Vorstand";
                }
            }
            return wert;
        }

        //Z32
        public string LiefereVariableBT000_100_Z32a(BT_Person _person, BT_Produkt _produkt)
        {
            // GetBerufsstatus is called again for each comparison, up to four times. The final
            // else makes "Anwärter/in" the result for every status not listed.
            string wert = "";

            //Altersrentner / Witwe/r / Invalide/r / Ausgeschiedene / Anwärter

            if (_person.GetBerufsstatus() == BT_ST_Berufsstatus.Altersrentner)
            {
                wert = "Altersrentner/in";
            }
            else if (_person.GetBerufsstatus() == BT_ST_Berufsstatus.Witwe_r)
            {
                wert = "Witwe/r";
            }
            else if (_person.GetBerufsstatus() == BT_ST_Berufsstatus.Invalide_r)
            {
                wert = "Invalide/r";
            }
            else if (_person.GetBerufsstatus() == BT_ST_Berufsstatus.Geschiedene_r)
            {
                wert = "Ausgeschiedene/r";
            }
            else
            {
                wert = "Anwärter/in";
            }

            return wert;
        }

        //Z36
        public string LiefereVariableBT000_100_Z36(BT_Produkt _produkt, bool _technDB = false)
        {
            // On Pensionskasse products the label is blanked whatever _technDB says. Otherwise
            // _technDB picks the short label "Status" instead of "Stellung im Betrieb".
            if (_produkt.IstPensionskasse())
            {
                return "";
            }
            if (_technDB == true)
            {
                return "Status";
            }
            return "Stellung im Betrieb";
        }

        //Z37
        public string LiefereVariableBT000_100_Z37(BT_Produkt _produkt)
        {
            // The same Pensionskasse test as Z36, so both labels go blank together on such
            // products.
            if (_produkt.IstPensionskasse())
            {
                return "";
            }
            return "Organ";
        }

        //Z38
        public string LiefereVariableBT000_100_Z38(BT_Person _person, BT_Produkt _produkt)
        {
            // Gives the yes/no answer for the positions Z32 describes. An employee is "nein" on
            // every product, and any other position is "ja" on Direktversicherung. On
            // Unterstützungskasse, Pensionszusage or Pensionsfonds the answer depends on the
            // position: only Angehoeriger gives "nein". Every other case returns "", for example a
            // non-employee on a Pensionskasse.
            if (_person.Berufstaetigkeit != null)
            {
                if (_person.Berufstaetigkeit.StellungImBetrieb != null)
                {
                    if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Arbeitnehmer)
                    {
                        return "nein";
                    }
                    else if (_produkt.IstDirektversicherung())
                    {
                        return "ja";
                    }
                    else if (_produkt.IstUnterstuetzungskasse() || _produkt.IstPensionszusage() || _produkt.IstPensionsfonds())
                    {
                        if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Angehoeriger)
                        {
                            return "nein";
                        }
                        else if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.BeherrschenderGesellschafterGeschaeftsfuehrer)
                        {
                            return "ja";
                        }
                        else if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.NichtBeherrschenderGesellschafterGeschaeftsfuehrer)
                        {
                            return "ja";
                        }
                        else if (_person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.NichtBeteiligterGeschaeftsfuehrer)
                        {
                            return "ja";
                        }
                    }
                }
            }
            return "";
        }

        //Z40
        public void LiefereBausteinBT000_100_Z40(BT_Produkt _produkt, BT_Person _person, BT_DruckInfo _fuss, int _nrPerson)
        {
            // Only the first insured person gets this block; for person 2, or for any non-BAV
            // product, nothing is added to m_variantenListe.
            if (_nrPerson != 1)
            {
                return;
            }
            if (!_produkt.IstBav())
                return;

            // _baustein and _baust refer to the same object. The extended type is needed for
            // AddDeleteZeile, and the variables added through _baustein land in that same block.
            BT_DruckInfo _baustein = null;

            BT_DruckInfoErweitert _baust = new BT_DruckInfoErweitert("0_Z40");
            _baust.VariantenNrInReport = 272;
            _baust.Abstand = BT_BausteinAbstand.KeinAbstand;
            _baust.ZusatzInfo = BT_BausteinZusatzInfo.ObereMinimierung;
            _baust.AnGruppeAnhaengen = true;

            _baustein = _baust;

            if (_fuss != null)
            {
                _baust.FussBaustein = _fuss;
            }

            //spezialfälle für die Sonderzeilen/f1-f2-Felder in Z40
            if (_produkt.IstDirektversicherung() || _produkt.IstPensionskasse())
            {
                _baust.AddDeleteZeile(0, 1);
            }
            else
            {
                _baust.AddDeleteZeile(1, 1);
            }

            // Without a person or without employment data, the else branch below adds both
            // variables as empty fields that always stay fillable.
            if (_person != null && _person.Berufstaetigkeit != null)
            {
                if (_person.Berufstaetigkeit.Betriebseintritt_DateTime != null)
                {
                    // The entry date is printed day.month.year, so 1 March 2015 becomes
                    // "01.03.2015".
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("Betriebseintritt", _person.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    // With no company entry date the field stays open. Like PersNr below, it
                    // always stays a form field, whatever _antragCloud is.
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("Betriebseintritt", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_BetriebseintrittVP" + (_nrPerson) });
                }

                if (_person.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Personalnummer))
                {
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("PersNr", insuredPerson.Berufstaetigkeit.Personalnummer) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "Ca_PersNr" + _nrPerson });
                }
                else
                {
                    // A blank or whitespace-only Personalnummer gives an empty field that stays
                    // fillable regardless of _antragCloud.
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("PersNr", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "Ca_PersNr" + _nrPerson });
                }
            }
            else
            {
                _baustein.VariablenListe.Add(new BT_DruckVarWert("Betriebseintritt", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_BetriebseintrittVP" + (_nrPerson) });
                _baustein.VariablenListe.Add(new BT_DruckVarWert("PersNr", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "Ca_PersNr" + _nrPerson });
            }

            m_variantenListe.Add(_baustein);
        }

        //42
        public void LiefereBausteinBT000_100_Z42(BT_Produkt _produkt, BT_Person _person, bool _ausgeben, BT_DruckInfo _fuss, int _nrPerson)
        {
            // Z42 only covers non-BAV products whose tariff ending is below 2900. Z42a takes the
            // same products from 2900 upward, so a main insurance ending in 2899 goes to this
            // block and one ending in 2900 goes to Z42a.
            if (_produkt.IstBav())
                return;

            if (base.TarifEndung(_produkt.GetHauptVersicherung(), 4) >= 2900)
                return;

            BT_DruckInfo _baustein;

            _baustein = new BT_DruckInfo("0_Z42");
            _baustein.VariantenNrInReport = 271;
            _baustein.Abstand = BT_BausteinAbstand.KeinAbstand;

            _baustein.AnGruppeAnhaengen = true;

            if (_fuss != null)
            {
                _baustein.FussBaustein = _fuss;
            }

            // With no person, both checkboxes are added unticked and the since-date is an empty
            // field. All three follow _antragCloud for whether they stay form fields.
            if (_person != null)
            {
                if (_person.Berufstaetigkeit != null && _ausgeben)
                {
                    // Public service or Beamter is tested first, so such a person gets both boxes
                    // unticked even when StellungImBeruf says self-employed or employed.
                    if (_person.IstOeffentlicherDienst() || _person.IstBeamter())
                    {
                        // Both checkbox variables share the field name, for example
                        // "CA_KStellungBerufVP1" for person 1; the value 1 ticks a box and 0
                        // leaves it empty.
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("Kselbststaendig", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("KAngestellter", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                    }
                    else if (_person.Berufstaetigkeit.StellungImBeruf != null)
                    {
                        if (_person.IstSelbststaendig())
                        {
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("Kselbststaendig", 1) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("KAngestellter", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                        }
                        else if (_person.IstAngestellt())
                        {
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("KAngestellter", 1) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("Kselbststaendig", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                        }
                        else
                        {
                            // A StellungImBeruf that counts as neither self-employed nor employed
                            // leaves both boxes unticked.
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("Kselbststaendig", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("KAngestellter", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                        }
                    }
                    else
                    {
                        // With no StellungImBeruf, the boxes always stay form fields so the
                        // position can still be ticked by hand.
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("Kselbststaendig", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = true });
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("KAngestellter", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = true });
                    }

                    // A known since-date is printed as text. Without one, the field stays fillable
                    // only when the person is self-employed or the position is unknown; for
                    // everyone else it becomes plain empty text that cannot be filled.
                    if (_person.Berufstaetigkeit.SelbststaendigSeit_DateTime != null)
                    {
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("SelbststaendigSeit", _person.Berufstaetigkeit.SelbststaendigSeit_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else if (_person.IstSelbststaendig() || _person.Berufstaetigkeit.StellungImBeruf == null)
                    {
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("SelbststaendigSeit", "") { FeldBreite = 350, FormularfeldBleiben = true, FeldName = "CA_SelbststaendigSeitVP" + (_nrPerson) });
                    }
                    else
                    {
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("SelbststaendigSeit", ""));
                    }
                }
                else
                {
                    // When employment data is missing or _ausgeben is false, no checkbox variables
                    // are added at all, only a named since-date variable without a value.
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("SelbststaendigSeit") { FeldBreite = 350, FeldName = "CA_SelbststaendigSeitVP" + (_nrPerson) });
                }
            }
            else
            {
                _baustein.VariablenListe.Add(new BT_DruckVarWert("Kselbststaendig", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                _baustein.VariablenListe.Add(new BT_DruckVarWert("KAngestellter", 0) { Checkbox = true, FeldName = "CA_KStellungBerufVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
                _baustein.VariablenListe.Add(new BT_DruckVarWert("SelbststaendigSeit") { FeldBreite = 350, FeldName = "CA_SelbststaendigSeitVP" + (_nrPerson), FormularfeldBleiben = _antragCloud });
            }
            m_variantenListe.Add(_baustein);
        }

        public void LiefereBausteinBT000_100_Z42a(BT_Produkt _produkt, BT_Person _person, bool _ausgeben, BT_DruckInfo _fuss, int _nrPerson)
        {
            if (_produkt.IstBav())
                return;

            // Z42a only applies from tariff ending 2900 upward, the range Z42 skips.
            if (base.TarifEndung(_produkt.GetHauptVersicherung(), 4) < 2900)
                return;

            // The block is skipped when the first BT_ArbeitskraftAbsicherung insuring this person
            // (matched by PartnerID) has a Berufsgruppe and HatSchuelerBU is false for
            // PersonenListe. It is printed when no such elementary product exists, when its
            // Berufsgruppe is null, or when HatSchuelerBU is true.
            if ((from _ep in _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>() where _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _person.PartnerID select _ep).FirstOrDefault() != null && (from _ep in _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>() where _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _person.PartnerID select _ep).FirstOrDefault().Berufsgruppe != null && !_produkt.HatSchuelerBU(PersonenListe))
                return;

            BT_DruckInfo _baustein;
            _baustein = new BT_DruckInfo("0_Z42a");
            _baustein.VariantenNrInReport = 273;
            _baustein.Abstand = BT_BausteinAbstand.KeinAbstand;

            _baustein.AnGruppeAnhaengen = true;

            if (_fuss != null)
            {
                _baustein.FussBaustein = _fuss;
            }


            // A blank result from BerufsStandScoringfragen becomes an open wide field that always
            // stays fillable; a non-blank result is printed as plain text.
            string _istBerufsstand = BerufsStandScoringfragen(_person, false);
            if (string.IsNullOrWhiteSpace(_istBerufsstand))
            {
                _baustein.VariablenListe.Add(new BT_DruckVarWert("Berufsstand", null) { FeldBreite = 1330, FeldName = "CA_BerufsstandVP" + (_nrPerson), FormularfeldBleiben = true });
            }
            else
            {
                _baustein.VariablenListe.Add(new BT_DruckVarWert("Berufsstand", _istBerufsstand));
            }


            m_variantenListe.Add(_baustein);
        }

        public void LiefereBausteinBT000_100_Z47(BT_Produkt _produkt, BT_Person _person, bool _ausgeben, BT_DruckInfo _fuss, int _nrPerson)
        {
            // This check does not depend on BAV, so from tariff ending 2900 no Branche block is
            // added for any product.
            if (base.TarifEndung(_produkt.GetHauptVersicherung(), 4) >= 2900)
                return;
            string _brancheWert = "";



            // BAV with an Arbeitskraft cover for this person gets the label "Branche". BAV without
            // one gets an empty label, and the check below then adds no block. Non-BAV products
            // get "Branche / Dienststelle".
            if (_produkt.IstBav())
            {
                if (_produkt.HatArbeitskraftAbsicherungen(_person))
                {
                    _brancheWert = "Branche";
                }
                else
                {
                    _brancheWert = "";
                }
            }
            else
            {
                _brancheWert = "Branche / Dienststelle";
            }
            if (string.IsNullOrWhiteSpace(_brancheWert))
            {
                return;
            }

            BT_DruckInfo _baustein;

            _baustein = new BT_DruckInfo("0_Z47");
            _baustein.VariantenNrInReport = 270;
            _baustein.Abstand = BT_BausteinAbstand.KeinAbstand;

            _baustein.AnGruppeAnhaengen = true;

            if (_fuss != null)
            {
                _baustein.FussBaustein = _fuss;
            }
            // The label is always added before the value variable, whichever branch follows.
            _baustein.VariablenListe.Add(new BT_DruckVarWert("BrancheText", _brancheWert));


            if (_person.Berufstaetigkeit != null && _ausgeben)
            {
                if (_produkt.IstBav() && !_produkt.HatArbeitskraftAbsicherungen(_person))
                {
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("Branche", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_BrancheVP" + (_nrPerson) });
                }
                else if (_person.Berufstaetigkeit.Branche == BT_EnumBerufsBrancheBasis.Sonstige_9900 && !string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.SonstigeBranche))
                {
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("Branche", _person.Berufstaetigkeit.SonstigeBranche) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_BrancheVP" + (_nrPerson) });
                }
                else
                {
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("Branche", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_BrancheVP" + (_nrPerson) });
                }
            }
            else
            {
                // When employment data is missing or _ausgeben is false, the variable carries only
                // its name and width, with no value and no FormularfeldBleiben setting.
                _baustein.VariablenListe.Add(new BT_DruckVarWert("Branche") { FeldBreite = 1330, FeldName = "CA_BrancheVP" + (_nrPerson) });
            }
            m_variantenListe.Add(_baustein);
        }

        //Z62
        public string LiefereVariableBT000_100_Z62(BT_Elementarprodukt elProd)
        {
            // Fund-linked elementary products always get an "Investmentanlage" text. Deferred
            // annuities add "vor Rentenbeginn", and a non-fund annuity that is not deferred is
            // labelled "Rentenform" instead of "Überschussverwendung".
            if (elProd.IstRententarif())
            {
                if (elProd.IstAufgeschoben())
                {
                    return elProd.IstFondsgebunden() ? "Investmentanlage vor Rentenbeginn" : "Überschussverwendung vor Rentenbeginn";
                }
                return elProd.IstFondsgebunden() ? "Investmentanlage" : "Rentenform";
            }
            else
            {
                return elProd.IstFondsgebunden() ? "Investmentanlage" : "Überschussverwendung";
            }
        }

        //Z63
        public string LiefereVariableBT000_100_Z63(BT_Produkt _produkt)
        {
            // Only the single-premium payment mode produces text, and that text ends with a space.
            // Every other payment mode returns "".
            if (_produkt.GetHauptVersicherung().GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
            {
                return "gegen Einmalbeitrag ";
            }
            return "";
        }
        public string LiefereVariableBT000_100_Z71(BT_Produkt _prod, bool _bu = false)
        {
            // Without BAV data the line is empty instead of "ja".
            if (_prod.BAV == null)
                return "";



            // The answer is only "nein" for balance-sheet TALDAZA when the Versorgungsart is listed in
            // NichtBewertung: BerufsunfaehigkeitHinterbliebene when _bu is set, Alter otherwise.
            // Every other case is "ja".
            if (_prod.IstTaldazaBilanzfoermig())
            {
                if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza != null)
                {
                    if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig != null)
                    {
                        // _bu only chooses which Versorgungsart is looked up. With NichtBewertung
                        // holding only Alter, the call with _bu false returns "nein" and the call
                        // with _bu true returns "ja".
                        if (_bu)
                        {
                            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Contains(BT_ST_Versorgungsart.BerufsunfaehigkeitHinterbliebene))
                            { return "nein"; }
                        }
                        else
                        {
                            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Contains(BT_ST_Versorgungsart.Alter))
                            { return "nein"; }
                        }
                    }
                }
            }
            return "ja";
        }

        public string LiefereVariableBT000_100_Z75(BT_Produkt _prod)
        {
            // Without BAV data the line is empty.
            if (_prod.BAV == null)
                return "";

            // The bilanzförmig test comes first. A versicherungsförmig TALDAZA adds the plan name,
            // and any other BAV product gets the plain "versicherungsförmig" text.
            if (_prod.IstTaldazaBilanzfoermig())
                return "bilanzförmig (Pensionsplan L2)";
            else if (_prod.IstTaldazaVersicherungsfoermig())
                return "versicherungsförmig (Pensionsplan L)";
            return "versicherungsförmig";
        }

        public string LiefereVariableBT000_100_Z76(BT_Produkt _prod)
        {
            // Without BAV data no table name is returned.
            if (_prod.BAV == null)
                return "";

            // Balance-sheet TALDAZA uses the Heubeck table. Any other BAV uses DAV2004R.
            if (_prod.IstTaldazaBilanzfoermig())
                return "Heubeck RT2005G";
            else
                return "DAV2004R";
        }

        public string LiefereVariableBT000_100_Z79(BT_Produkt _prod)
        {
            // This asks the main insurance whether it is a DAX rent, while Z80 asks the product
            // itself.
            if (_prod.GetHauptVersicherung().IstDaxRente())
            {
                return "Beitragssumme";
            }
            else
            {
                return "Jährliche Rente";
            }
        }
        public string LiefereVariableBT000_100_Z80(BT_Produkt _prod)
        {
            if (_prod.IstDaxRente())
            {
                // The notice begins with a line break and is wrapped in quotation marks, so it
                // prints on its own line after the preceding text.
                return "\n\"DAX® ist eine eingetragene Marke der Deutschen Börse AG\"";
            }
            else
            {
                return "";
            }
        }

        public string LiefereVariableBT000_100_Z81(BT_Produkt _prod, ref string _wert)
        {
            // The label is the return value and the matching value comes back through _wert. When
            // no case applies, both are empty.
            BT_Elementarprodukt _hptVS = _prod.GetHauptVersicherung();
            // _wert is reset first, so a stale value from the caller never survives a path that
            // does not set it.
            _wert = "";
            string _var = "";

            // This first case needs a two-digit tariff ending of 10 and all three flags, and it
            // uses fixed texts. It takes precedence over the two period-based cases below.
            if (base.TarifEndung(_hptVS, 2) == 10 && _hptVS.HatSicherungskonzept() && _hptVS.IstNFV() && _hptVS.IstVWL())
            {
                _var = "Flexible Ablaufphase";
                _wert = "5 Jahre (beitragspflichtig)";
            }
            else if (_prod.IstTarifMitAbrufzeitraum())
            {
                // Years above 1 use the plural and exactly 1 the singular, so 3 gives "3 Jahre"
                // and 1 gives "1 Jahr". Any other result, such as 0, gives "keiner".
                if (_hptVS.GetAbrufphaseJahre() > 1)
                { _wert = ((_hptVS.GetAbrufphaseJahre() != null ? _hptVS.GetAbrufphaseJahre() : 0)) + " Jahre"; }
                else
                {
                    if (_hptVS.GetAbrufphaseJahre() == 1)
                    { _wert = ((_hptVS.GetAbrufphaseJahre() != null ? _hptVS.GetAbrufphaseJahre() : 0)) + " Jahr"; }
                    else
                    {
                        _wert = "keiner";
                    }
                }
                _var = "Abrufzeitraum";
            }
            else if (BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(_prod, base.VersichertePerson, base.AktuellerBenutzer))
            {
                if (_hptVS.GetAbrufphaseJahre() > 1)
                { _wert = ((_hptVS.GetAbrufphaseJahre() != null ? _hptVS.GetAbrufphaseJahre() : 0)) + " Jahre"; }
                else
                {
                    if (_hptVS.GetAbrufphaseJahre() == 1)
                    { _wert = ((_hptVS.GetAbrufphaseJahre() != null ? _hptVS.GetAbrufphaseJahre() : 0)) + " Jahr"; }
                    else
                    {
                        _wert = "keine";
                    }
                }
                _var = "Flexible Abrufphase";
            }
            return _var;
        }

        public string LiefereVariableBT000_100_Z82(BT_Produkt _prod)
        {
            BT_Elementarprodukt _hptVS = _prod.GetHauptVersicherung();


            // A lifelong tariff prints no end date. Otherwise, Endalter 67 with an expiry date of
            // 1 Dec 2050 gives "bis Endalter 67 / bis 01.12.2050"; this branch relies on
            // Ablauf_DateTime having a value.
            if (_hptVS.IstLebenslangerTarif())
            {
                return "lebenslang";
            }
            else
            {
                return "bis Endalter " + _hptVS.Endalter + " / bis " + _hptVS.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
            }
        }

        #endregion
    }
}
