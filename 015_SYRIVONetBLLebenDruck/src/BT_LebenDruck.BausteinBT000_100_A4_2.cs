/*
 * Builds the policyholder section of a life insurance print by adding print blocks to
 * m_variantenListe in a fixed order. The order is: block A4g, then an address group, blocks A4h
 * and A4e, a marital status and contact group, blocks A4i and A4c, and finally an extended block
 * about existing customer status and contract numbers. Each variable follows one pattern: an empty
 * value is printed as "" with FormularfeldBleiben true, so it stays a fillable form field. A
 * filled value keeps its form field only when _antragCloud is set. The most recent stock action,
 * if there is one, decides whether marital status is printed and where contract numbers are read
 * from.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// _versicherungsNehmer may be null, and every block that reads it checks for that. _fuss
        /// is optional and is attached as footer only when it is given.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4_2(  BT_Partner _versicherungsNehmer,  bool _erstesElementInGruppe,  BT_DruckInfo _fuss,  SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt)
    {
      // The two flags for A4g depend on the position in the group. If this is the first element
      // and the product is NBL, both flags are true. If it is the first element and the product is
      // not NBL, both stay false. If it is not the first element, only _kigaTabAnzeigen is true.
      bool _kigaFlag = false;
      bool _kigaTabAnzeigen = false;

      if (_erstesElementInGruppe && _produkt.IstNbl())
      {
        _kigaFlag = true;
        _kigaTabAnzeigen = true;
      }
      else if (!_erstesElementInGruppe)
      {
        _kigaTabAnzeigen = true;
      }

      // A4g is added before any of this method's own groups, so it prints first.
      AusgebenBausteinBT000_100_A4g(_versicherungsNehmer, _fuss, _kigaFlag, _kigaTabAnzeigen);

            // This is the address group, variant 128. It uses its own variable list, which is
            // filled below and added to m_variantenListe after the Z92 label.
            BT_DruckInfoGruppen _gruppe = new BT_DruckInfoGruppen("0_100A4.2") { VariantenNrInReport = 128 };
            _gruppe.Abstand = BT_BausteinAbstand.VorImmerUndDanach;
			if (_fuss != null)
			{
				_gruppe.FussBaustein = _fuss;
			}
            _gruppe.AnGruppeAnhaengen = true;

            List<BT_DruckVarWert> _variablenGruppe = new List<BT_DruckVarWert>();
            _gruppe.VariablenListe = _variablenGruppe;

                // The as-cast yields null for partners that are not a BT_Person, for example a
                // legal entity. A4e, the marital status checkboxes and A4c then receive null.
                BT_Person _personVersicherungsNehmer = null;
                if (_versicherungsNehmer != null)
                {
                    _personVersicherungsNehmer = _versicherungsNehmer as BT_Person;
                }


            string _strasseVersicherungsnehmer = "";
            string _nummerVersicherungsnehmer = "";
            string _kennzeichenVersicherungsnehmer = "";
            string _plzVersicherungsnehmer = "";
            string _ortVersicherungsnehmer = "";

            // Only the first address is used. Each part is copied only when it is non-empty, so
            // any missing part stays "". The country enum is turned into text with
            // BT_EnumToString.Land, which is called once for the check and once for the value.
            if (_versicherungsNehmer != null &&  _versicherungsNehmer.Anschrift.Count > 0 && _versicherungsNehmer.Anschrift[0] != null)
            {
                if (!String.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Strasse))
                {
                    _strasseVersicherungsnehmer = _versicherungsNehmer.Anschrift[0].Strasse;
                }
                if (!String.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Hausnummer))
                {
                    _nummerVersicherungsnehmer = _versicherungsNehmer.Anschrift[0].Hausnummer;
                }
                if (!String.IsNullOrEmpty(BT_EnumToString.Land(_versicherungsNehmer.Anschrift[0].Land)))
                {
                    _kennzeichenVersicherungsnehmer = BT_EnumToString.Land(_versicherungsNehmer.Anschrift[0].Land);
                }
                if (!String.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Postleitzahl))
                {
                    _plzVersicherungsnehmer = _versicherungsNehmer.Anschrift[0].Postleitzahl;
                }
                if (!String.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Ort))
                {
                    _ortVersicherungsnehmer = _versicherungsNehmer.Anschrift[0].Ort;
                }
            }

            // The same branch repeats for each address part. An empty part is emitted as "" and
            // kept as a form field. A filled part is emitted with its value and stays editable
            // only when _antragCloud is set. Street, number, country code and postcode use width
            // 480, and Ort uses 1330.
            if (String.IsNullOrWhiteSpace(_strasseVersicherungsnehmer))
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Strasse", "") { FeldBreite = 480, FormularfeldBleiben = true });
            }
            else
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Strasse", _strasseVersicherungsnehmer) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            }

            if (String.IsNullOrWhiteSpace(_nummerVersicherungsnehmer))
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Hausnummer", "") { FeldBreite = 480, FormularfeldBleiben = true });
            }
            else
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Hausnummer", _nummerVersicherungsnehmer) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            
            }


            if (String.IsNullOrWhiteSpace(_kennzeichenVersicherungsnehmer))
            {
                _variablenGruppe.Add(new BT_DruckVarWert("LandKennzeichen", "") { FeldBreite = 480, FormularfeldBleiben = true });
            }
            else
            {
                _variablenGruppe.Add(new BT_DruckVarWert("LandKennzeichen", _kennzeichenVersicherungsnehmer) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            }


            if (String.IsNullOrWhiteSpace(_plzVersicherungsnehmer))
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Plz", "") { FeldBreite = 480, FormularfeldBleiben = true });
            }
            else
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Plz", _plzVersicherungsnehmer) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            }

            if (String.IsNullOrWhiteSpace(_ortVersicherungsnehmer))
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Ort", "") { FeldBreite = 1330, FormularfeldBleiben = true });
            }
            else
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Ort", _ortVersicherungsnehmer) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });
            }
            
            // The Z92 label reads "(Hauptgeschäftssitz)" only for a BT_JuristischePerson. A null
            // policyholder and any other partner type get "(Hauptwohnsitz)".
            if (_versicherungsNehmer != null && _versicherungsNehmer is BT_JuristischePerson)
            {
                _variablenGruppe.Add(new BT_DruckVarWert("BT000_100_Z92", "(Hauptgeschäftssitz)"));
            }
            else
            {
                _variablenGruppe.Add(new BT_DruckVarWert("BT000_100_Z92", "(Hauptwohnsitz)"));
            }
            // The address group is added before A4h is called, so it prints ahead of A4h and A4e.
            m_variantenListe.Add(_gruppe);







            AusgebenBausteinBT000_100_A4h(_versicherungsNehmer, _fuss);




                // A4e receives the person cast from above, which is null for non-person partners,
                // and the fixed argument 99.
                AusgebenBausteinBT000_100_A4e(_personVersicherungsNehmer, _fuss,99);

                // The last BT_BestandsaktionDaten entry in the additional business data, or null
                // if there is none. It is read again further down to choose the source of the
                // contract numbers.
                BT_BestandsaktionDaten _bestandsAktion = base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();


            // Marital status is printed unless the latest stock action has EvradorBestandsaktion
            // set. The same flag is passed on to block A4c.
            bool _flagFamStand = true;
            if (_bestandsAktion != null)
            {
                if (_bestandsAktion.EvradorBestandsaktion == true)
                {
                    _flagFamStand = false;
                }
            }



            // This is the second group, variant 913. Both _gruppe and _variablenGruppe are
            // replaced with new instances so the address group added above keeps its own list
            // unchanged.
            _gruppe = new BT_DruckInfoGruppen("0_A4.2.b") { VariantenNrInReport = 913 };
            _gruppe.Abstand = BT_BausteinAbstand.VorImmerUndDanach;
			if (_fuss != null)
			{
				_gruppe.FussBaustein = _fuss;
			}
            _gruppe.AnGruppeAnhaengen = true;

            _variablenGruppe = new List<BT_DruckVarWert>();
            _gruppe.VariablenListe = _variablenGruppe;

 
            // There are three checkbox outcomes, and both checkboxes share the field name
            // CA_FamStandVP0. With a known status and the flag set, exactly one box is ticked.
            // With no status, or with the flag cleared by the stock action, both are unticked and
            // kept as form fields. With no person at all, both are unticked and
            // FormularfeldBleiben is left at its default.
            if (_personVersicherungsNehmer != null)
            {
                if (_personVersicherungsNehmer.Familienstand != null && _flagFamStand)
                {
                    if (_personVersicherungsNehmer.IstVerheiratetInEingetragenerLebenspartnerschaft())
                    {
                        _variablenGruppe.Add(new BT_DruckVarWert("Kverheiratet", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_FamStandVP0" });
                        _variablenGruppe.Add(new BT_DruckVarWert("Knichtverheiratet", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_FamStandVP0" });
                    }
                    else
                    {
                        _variablenGruppe.Add(new BT_DruckVarWert("Knichtverheiratet", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_FamStandVP0" });
                        _variablenGruppe.Add(new BT_DruckVarWert("Kverheiratet", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_FamStandVP0" });
                    }
                }
                else
                {
                    _variablenGruppe.Add(new BT_DruckVarWert("Knichtverheiratet", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_FamStandVP0" });
                    _variablenGruppe.Add(new BT_DruckVarWert("Kverheiratet", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_FamStandVP0" });
                }
            }
            else
            {
                _variablenGruppe.Add(new BT_DruckVarWert("Kverheiratet", 0) { Checkbox = true, FeldName = "CA_FamStandVP0" });
                _variablenGruppe.Add(new BT_DruckVarWert("Knichtverheiratet", 0) { Checkbox = true, FeldName = "CA_FamStandVP0" });
            }
            


            if (_versicherungsNehmer != null)
            {

                // The e-mail goes into a field 1330 wide. EMail() is called once for the check and
                // once for the value.
                if (String.IsNullOrWhiteSpace(_versicherungsNehmer.EMail()))
                {
                    _variablenGruppe.Add(new BT_DruckVarWert("EMail", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_EMailVP0" });
                }
                else
                {
                    _variablenGruppe.Add(new BT_DruckVarWert("EMail", _versicherungsNehmer.EMail()) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_EMailVP0" });
                }

                // The phone entries that Telefon1() and Telefon2() read, in list order. Entry 0
                // labels Telefon1 and entry 1 labels Telefon2.
                BT_Kommunikationsverbindung[] _kom = _versicherungsNehmer.GetTelefonverbindungen().ToArray();
                // GPM_tel1 holds the type text of the first phone entry and is empty when Telefon1
                // is blank. Reading _kom[0] here, and _kom[1] for Telefon2, relies on the array
                // holding at least one entry, or at least two, whenever the matching number is
                // non-blank.
                if (String.IsNullOrWhiteSpace(_versicherungsNehmer.Telefon1()))
                {
                    _variablenGruppe.Add(new BT_DruckVarWert("Telefon1", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TelefonVP0" });
                    _variablenGruppe.Add(new BT_DruckVarWert("GPM_tel1", ""));

                }
                else
                {
                    _variablenGruppe.Add(new BT_DruckVarWert("Telefon1", _versicherungsNehmer.Telefon1()) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_TelefonVP0" });
                    _variablenGruppe.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(_kom[0].ArtID)));
                }

                // Telefon2 is written to the field CA_HandyVP0, and Telefon1 to CA_TelefonVP0.
                if (String.IsNullOrWhiteSpace(_versicherungsNehmer.Telefon2()))
                {
                    _variablenGruppe.Add(new BT_DruckVarWert("Telefon2", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_HandyVP0" });
                    _variablenGruppe.Add(new BT_DruckVarWert("GPM_tel2", ""));
                }
                else
                {
                    _variablenGruppe.Add(new BT_DruckVarWert("Telefon2", _versicherungsNehmer.Telefon2()) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_HandyVP0" });
                    _variablenGruppe.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(_kom[1].ArtID)));
                }
            }
            else
            {
                // Without a policyholder, all five contact variables are emitted empty. The
                // visible fields are kept as form fields, while the GPM type labels are plain
                // empty values.
                _variablenGruppe.Add(new BT_DruckVarWert("EMail", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_EMailVP0" });
                _variablenGruppe.Add(new BT_DruckVarWert("Telefon1", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TelefonVP0" });
                _variablenGruppe.Add(new BT_DruckVarWert("GPM_tel1", ""));
                _variablenGruppe.Add(new BT_DruckVarWert("Telefon2", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_HandyVP0" });
                _variablenGruppe.Add(new BT_DruckVarWert("GPM_tel2", ""));
            }
            // The contact group is added before A4i and A4c run, so their blocks follow it.
            m_variantenListe.Add(_gruppe);


                // A4i receives the product as well as the partner. A4c receives the person, which
                // may be null, and the marital status flag computed above.
                AusgebenBausteinBT000_100_A4i(_produkt, _versicherungsNehmer, _fuss);

                AusgebenBausteinBT000_100_A4c(_personVersicherungsNehmer, _produkt, _flagFamStand, _fuss, 0);



            // The extended block uses variant 139 and shows its number as a tooltip through
            // ZusatzInfo. It gets a fresh variable list, as the earlier groups do.
            BT_DruckInfoErweitert _erweitert = new BT_DruckInfoErweitert("100A4.1bb") { VariantenNrInReport = 139 };
            _erweitert.Abstand = BT_BausteinAbstand.VorImmerUndDanach;
			if (_fuss != null)
			{
				_erweitert.FussBaustein = _fuss;
			}
			_erweitert.AnGruppeAnhaengen = true;

            _erweitert.ZusatzInfo = BT_BausteinZusatzInfo.ZahlBausteiToolTip;
            _variablenGruppe = new List<BT_DruckVarWert>();
            _erweitert.VariablenListe = _variablenGruppe;

            // BereitsKunde is read as a nullable bool. When it is true, "yes" is ticked and
            // contract numbers are collected. When it is false, "no" is ticked and the number
            // field stays empty. When it is null, or there is no policyholder, both boxes stay
            // unticked and are kept as form fields.
            if (_versicherungsNehmer != null && _versicherungsNehmer.BereitsKunde != null && (bool)_versicherungsNehmer.BereitsKunde == true)
            {
                _variablenGruppe.Add(new BT_DruckVarWert("KNueKundeja", 1) { Checkbox = true, FeldName = "CA_KNueKundeVP0", FormularfeldBleiben = _antragCloud });
                _variablenGruppe.Add(new BT_DruckVarWert("KNueKundenein", 0) { Checkbox = true, FeldName = "CA_KNueKundeVP0", FormularfeldBleiben = _antragCloud });


                string _vertragsnr = "";
                // With a stock action, the number comes from the first previous or secondary
                // insurance in TAA cast to BT_Antrag. Only the first Vertragsnummer's
                // Versicherungsscheinnummer is used. The separator ", " is appended even when that
                // number entry is null.
                if (_bestandsAktion != null)
                {
                    BT_Antrag _antrag = TAA as BT_Antrag;

                        if (_antrag.VorNebenVersicherung != null && _antrag.VorNebenVersicherung.FirstOrDefault() != null)
                        {
                            BT_VorNebenVersicherung _vn = _antrag.VorNebenVersicherung.FirstOrDefault();
                            if (_vn != null && _vn.Vertragsnummer != null)
                            {
                                BT_Vertragsnummer _vnNummer = _vn.Vertragsnummer.FirstOrDefault();
                                if (_vnNummer != null)
                                {
                                    _vertragsnr = _vnNummer.Versicherungsscheinnummer;
                                }
                                _vertragsnr += ", ";
                            }

                        }

                }
                else
                {
                    // Without a stock action, every string in the policyholder's Vertragsnummer
                    // list is appended, each followed by ", ".
                    if (_versicherungsNehmer.Vertragsnummer != null)
                    {
                        foreach (string spalter in _versicherungsNehmer.Vertragsnummer)
                        {
                            _vertragsnr += spalter.ToString();
                            _vertragsnr += ", ";
                        }
                    }
                }

                if (!String.IsNullOrWhiteSpace(_vertragsnr))
                {
                    // The two characters removed are the trailing ", ". For example, "A1, B2, "
                    // becomes "A1, B2". A bare ", ", left when no number was found, passes the
                    // whitespace check and becomes "". It is then printed empty, with
                    // FormularfeldBleiben following _antragCloud.
                    String _vertragsnrNeu = _vertragsnr.Remove(_vertragsnr.Length - 2, 2);

                    _variablenGruppe.Add(new BT_DruckVarWert("NLVNummernVN", _vertragsnrNeu) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_NLVNummernVP0" });
                }
                else
                {
                    _variablenGruppe.Add(new BT_DruckVarWert("NLVNummernVN", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NLVNummernVP0" });
                }
            }
            else if (_versicherungsNehmer != null && _versicherungsNehmer.BereitsKunde != null)
            {
                _variablenGruppe.Add(new BT_DruckVarWert("KNueKundeja", 0) { Checkbox = true, FeldName = "CA_KNueKundeVP0", FormularfeldBleiben = _antragCloud });
                _variablenGruppe.Add(new BT_DruckVarWert("KNueKundenein", 1) { Checkbox = true, FeldName = "CA_KNueKundeVP0", FormularfeldBleiben = _antragCloud });
                // For a customer who is not an existing customer, the empty number field keeps its
                // form field only when _antragCloud is set. Other empty fields in this method
                // always keep theirs.
                _variablenGruppe.Add(new BT_DruckVarWert("NLVNummernVN", "") { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_NLVNummernVP0" });
            }
            else
            {
                _variablenGruppe.Add(new BT_DruckVarWert("KNueKundeja", 0) { Checkbox = true, FeldName = "CA_KNueKundeVP0", FormularfeldBleiben = true });
                _variablenGruppe.Add(new BT_DruckVarWert("KNueKundenein", 0) { Checkbox = true, FeldName = "CA_KNueKundeVP0", FormularfeldBleiben = true });
                _variablenGruppe.Add(new BT_DruckVarWert("NLVNummernVN", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NLVNummernVP0" });

            }







            // The extended block is the last entry this method adds itself.
            m_variantenListe.Add(_erweitert);



            // Last() here is the extended block just added, so it is the entry marked as closing
            // the group.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }
    }
}
