/*
 * Copies values entered in form fields (BT_ErfassungsfeldInfo) into business objects: consultation
 * data of a business transaction, a partner's phone connections, a partner's relationship to the
 * policyholder and a person's church tax rate. Each field's Schluessel selects the target, and
 * group fields recurse into their KindInfos. Consultation data lives in the first BT_Beratung of
 * ZusaetzlicheGeschaeftsvorgangDaten, created on demand. SetWert first resolves the person the
 * fields belong to and routes every field through SetWertFuerPerson. It then handles the
 * additional-forms and VVG sending sections with a recipient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Haftpflicht;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        public static void SetWertGeschaeftsvorgangObj(BT_ErfassungsfeldInfo _efi, object _gevo)
        {
            // A null _gevo passes this check and reaches SetWertGeschaeftsvorgang, which returns
            // at once. Any other type is logged and thrown as BT_Exception.
            if (_gevo != null && !(_gevo is BT_Geschaeftsvorgang))
            {
                BT_Exception exep = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertGeschaeftsvorgangObj benötigt BT_Geschaeftsvorgang"), null);
                Log4BT.Fehler(BT_LogBereich.BL, exep, "GetWertGeschaeftsvorgangObj benötigt BT_Geschaeftsvorgang");
                throw exep;
            }
            SetWertGeschaeftsvorgang(_efi, (BT_Geschaeftsvorgang)_gevo);
        }

        public static void SetWertGeschaeftsvorgang(BT_ErfassungsfeldInfo _efi, BT_Geschaeftsvorgang _gevo)
        {
            // Missing field info or transaction makes the call a no-op, so callers may pass unset
            // objects.
            if (_efi == null || _gevo == null)
            {
                return;
            }
            var wert = _efi.Schluessel;

            switch (wert)
            {
                case "OrtDerBeratungAuswahl":
                    {
                        string text = _efi.WertText();
                        BT_Beratung bera = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                        // A BT_Beratung is created only when there is a value to store. If one
                        // already exists, a null text is written through and clears the field.
                        if (bera == null)
                        {
                            if (text == null)
                            {
                                break;
                            }
                            _gevo.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                            bera = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                        }
                        bera.OrtDerBeratungAuswahl = text;
                        break;
                    }
                case "OrtDerBeratungFreieEingabe":
                    {
                        string text = _efi.WertText();
                        BT_Beratung bera = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                        if (bera == null)
                        {
                            if (text == null)
                            {
                                break;
                            }
                            _gevo.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                            bera = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                        }
                        bera.OrtDerBeratung = text;
                        break;
                    }
                // Participant n is passed as counter n and list index n-1.
                // SetWeitereGespraechsteilnehmer uses the counter for the Count check and the
                // index for access.
                case "WeitereGespraechsteilnehmer1":
                    SetWeitereGespraechsteilnehmer(_efi, _gevo, 1, 0);
                    break;
                case "WeitereGespraechsteilnehmer2":
                    SetWeitereGespraechsteilnehmer(_efi, _gevo, 2, 1);
                    break;
                case "WeitereGespraechsteilnehmer3":
                    SetWeitereGespraechsteilnehmer(_efi, _gevo, 3, 2);
                    break;
                case "WeitereGespraechsteilnehmer4":
                    SetWeitereGespraechsteilnehmer(_efi, _gevo, 4, 3);
                    break;
                // A group field carries no value of its own. Each child is fed back into this
                // method, so "GespraechBeginn" and "GespraechEnde" children land in the cases
                // below.
                case "GruppeGespraechVonBis":
                    {
                        foreach (BT_ErfassungsfeldInfo item in _efi.KindInfos)
                        {
                            SetWertGeschaeftsvorgang(item, _gevo);
                        }
                        break;
                    }
                case "GespraechBeginn":
                    {
                        DateTime? time = _efi.WertDatum();
                        // A null date is ignored rather than written, so an emptied field keeps
                        // the previously stored begin time.
                        if (time == null)
                        {
                            break;
                        }
                        // Ensures a BT_Beratung exists, so the FirstOrDefault below cannot return
                        // null.
                        if (_gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
                        {
                            _gevo.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                        }
                        _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault().GespraechBeginn_DateTime = time;
                        break;
                    }
                case "GespraechEnde":
                    {
                        DateTime? time = _efi.WertDatum();
                        // As with the begin time, a null end date leaves the stored value
                        // unchanged.
                        if (time != null)
                        {
                            if (_gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
                            {
                                _gevo.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                            }
                            _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault().GespraechEnde_DateTime = time;
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps two lists in step: the transaction's Partnerliste holds the BT_Person carrying the
        /// name, and the Beratung's WeitereGespraechsTeilnehmer holds only a BT_GespraechsPartner
        /// referring to it by PartnerID.
        /// </summary>
        protected static void SetWeitereGespraechsteilnehmer(BT_ErfassungsfeldInfo _efi, BT_Geschaeftsvorgang _gevo, int _teilnehmerCounter, int _indexTeilnehmerliste)
        {
            string text = _efi.WertText();

            // The Beratung is created even when the text is blank, unlike the OrtDerBeratung
            // cases.
            if (_gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
            {
                _gevo.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
            }
            BT_Beratung bera = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(text))
            {
                // Count >= counter means the index is inside the list. With counter 2 and index 1,
                // a list of two entries passes and ElementAt(1) is read.
                if (bera.WeitereGespraechsTeilnehmer.Count >= _teilnehmerCounter && bera.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste) != null)
                {
                    BT_GespraechsPartner partner = bera.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste);
                    // An existing slot only renames its partner; if no partner with that ID is
                    // found, nothing changes.
                    BT_Partner partnerPerson = _gevo.GetPartner(partner.PartnerID);
                    if (partnerPerson != null)
                    {
                        partnerPerson.Name = text;
                    }
                }
                else
                {
                    // A new person gets a fresh GUID as PartnerID, which links the partner entry
                    // and the participant entry.
                    BT_Person p = new BT_Person { PartnerID = Guid.NewGuid().ToString(), Name = text };
                    _gevo.Partnerliste().Add(p);
                    // When the slot exists, it is inserted before the current entry. Otherwise it
                    // is appended, so participant 3 typed into an empty list ends up at position
                    // 0.
                    if (bera.WeitereGespraechsTeilnehmer.Count >= _teilnehmerCounter)
                    {
                        bera.WeitereGespraechsTeilnehmer.Insert(_indexTeilnehmerliste, new BT_GespraechsPartner { PartnerID = p.PartnerID });
                    }
                    else
                    {
                        bera.WeitereGespraechsTeilnehmer.Add(new BT_GespraechsPartner { PartnerID = p.PartnerID });
                    }
                }
            }
            else
            {
                // A blank text removes the participant in that slot and its person from the
                // Partnerliste. Entries after it move down by one.
                if (bera.WeitereGespraechsTeilnehmer.Count >= _teilnehmerCounter && bera.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste) != null)
                {
                    BT_GespraechsPartner partner = bera.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste);
                    BT_Partner partnerPerson = _gevo.GetPartner(partner.PartnerID);
                    if (partnerPerson != null)
                    {
                        _gevo.Partnerliste().Remove(partnerPerson);
                    }
                    bera.WeitereGespraechsTeilnehmer.RemoveAt(_indexTeilnehmerliste);
                }
            }

        }

        /// <summary>
        /// With church tax due, persons living in Baden-Württemberg or Bayern get 8.0 and all other
        /// states 9.0. With no known state, the rate is left unchanged.
        /// </summary>
        private static void SetKirchensteuersatzAbhaenigVonBundesland(BT_Person _person)
        {
            // Any result other than true, including a null one, clears the rate in the else
            // branch.
            if(_person.IstKirchensteuerpflichtig() == true)
            {
                BT_ST_Bundesland? bundesland = _person.GetBundeslandWohnort();
                if (bundesland.HasValue)
                {
                    if (bundesland == BT_ST_Bundesland.BadenWuerttemberg_BW || bundesland == BT_ST_Bundesland.Bayern_BY)
                    {
                        _person.SetKirchensteuersatz(8.0m);
                    }
                    else
                    {
                        _person.SetKirchensteuersatz(9.0m);
                    }
                }
            }
            else
            {
                _person.SetKirchensteuersatz(null);
            }
        }

        /// <summary>
        /// Only rows with children are processed, and only keys "ZeileTelefontypnummer1" and
        /// "ZeileTelefontypnummer2" are handled. They map to phone connection 0 and 1 of the
        /// partner.
        /// </summary>
        public static void SetTelefontypnummer(BT_Partner _partner, BT_ErfassungsfeldInfo _zeile)
        {
            if (_zeile.KindInfos.Count > 0)
            {
                if (_zeile.Schluessel == "ZeileTelefontypnummer1")
                {
                    BT_Kommunikationsverbindung telefom = GetTelefonKommunikationsverbindung(_partner, 0);
                    if (telefom == null)
                    {
                        // A missing first connection is created with type Telefon for a legal
                        // entity and TelefonnummerPrivat_10 for others. A missing second one is
                        // always created as Telefon.
                        telefom = new BT_Kommunikationsverbindung { ArtID = _partner is BT_JuristischePerson ? BT_ST_Kommunikationstyp.Telefon : BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 };
                        _partner.Kommunikationsverbindung.Add(telefom);
                    }
                    SetTelefontypnummerausZeile(telefom, _zeile);
                }
                else if (_zeile.Schluessel == "ZeileTelefontypnummer2")
                {
                    BT_Kommunikationsverbindung telefom = GetTelefonKommunikationsverbindung(_partner, 1);
                    if (telefom == null)
                    {
                        telefom = new BT_Kommunikationsverbindung { ArtID = BT_ST_Kommunikationstyp.Telefon };
                        _partner.Kommunikationsverbindung.Add(telefom);
                    }
                    SetTelefontypnummerausZeile(telefom, _zeile);
                }
            }
        }

        public static void SetWertPartnerBeziehungZuVn(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Partner _partner, BT_Partner _versicherungsnehmer)
        {
            // IstSetterNichtAufrufen lets a field opt out of being written back.
            if (_erfassungsfeldInfo == null || _erfassungsfeldInfo.IstSetterNichtAufrufen())
            {
                return;
            }
            if (_partner == null || _versicherungsnehmer == null)
            {
                return;
            }

            string text = _erfassungsfeldInfo.WertText();
            // A null text changes nothing, and no relationship entry is created for it.
            if(text != null)
            {
                // The relationship is keyed by the policyholder's PartnerID in the partner's
                // Partnerbeziehung list. It is created on first use, so repeated calls update the
                // same entry.
                BT_Partnerbeziehung bez = _partner.Partnerbeziehung.FirstOrDefault(b => b.PartnerID == _versicherungsnehmer.PartnerID);
                if(bez == null)
                {
                    bez = new BT_Partnerbeziehung { PartnerID = _versicherungsnehmer.PartnerID };
                    _partner.Partnerbeziehung.Add(bez);
                }
                if (_erfassungsfeldInfo.Schluessel == "Verwandtschaftsgrad")
                {
                    // GetEnumItem resolves the text, and the "as" cast yields null when the result
                    // is not a BT_EnumPartnerbeziehungBasis. That null is stored as Art.
                    BT_EnumPartnerbeziehungBasis artBez = BT_EnumPartnerbeziehungBasis.GetEnumItem(text) as BT_EnumPartnerbeziehungBasis;
                    bez.Art = artBez;
                    if (artBez != BT_EnumStellungImBerufBasis.Sonstiges_99)
                    {
                        bez.SonstigePartnerbeziehung = null;
                    }
                }
                else if (_erfassungsfeldInfo.Schluessel == "sonstigeBeziehung")
                {
                    // The free text is stored as it is, without checking the selected relationship
                    // kind.
                    bez.SonstigePartnerbeziehung = text;
                }
            }
        }

        /// <summary>
        /// A null type or number leaves the existing value of the connection untouched, so only
        /// supplied parts overwrite.
        /// </summary>
        private static void SetTelefontypnummer(BT_Kommunikationsverbindung _kommunikation, BT_ST_Kommunikationstyp? _typ, string _telefonnr)
        {
            if (_typ != null)
                _kommunikation.ArtID = _typ;
            if (_telefonnr != null)
                _kommunikation.Kommunikationsadresse = _telefonnr;
        }

        public static void SetTelefontypnummerausZeile(BT_Kommunikationsverbindung _telefon, BT_ErfassungsfeldInfo _zeile)
        {
            string telefonnummer = null;
            BT_ST_Kommunikationstyp? typ = null;

            // Children are found by key: "Auswahl" holds the type text, and "Telefon" holds the
            // number. A missing child results in a null, which the setter skips.
            BT_ErfassungsfeldInfo efiTypAuswahl = _zeile.KindInfos.FirstOrDefault(k => k.Schluessel == "Auswahl");
            BT_ErfassungsfeldInfo efiTelefonnummer = _zeile.KindInfos.FirstOrDefault(k => k.Schluessel == "Telefon");
            if (efiTypAuswahl != null && efiTypAuswahl.WertText() != null)
            {
                // The selection text is converted to the enum by GetEnumAusText and passed as the
                // new ArtID.
                typ = BT_DatenAllgemein.GetEnumAusText<BT_ST_Kommunikationstyp>(efiTypAuswahl.WertText());
            }
            if (efiTelefonnummer != null)
            {
                telefonnummer = efiTelefonnummer.WertText();
            }
            SetTelefontypnummer(_telefon, typ, telefonnummer);
        }

        public virtual void SetWert(List<BT_ErfassungsfeldInfo> _liste)
        {
            // Casting null to BT_Partner selects the overload below. With no explicit recipient,
            // the resolved policyholder or customer receives the mails.
            SetWert(_liste, (BT_Partner)null);
        }

        /// <summary>
        /// allgemeine Befüllung der Oberfläche
        /// </summary>
        public void SetWert(List<BT_ErfassungsfeldInfo> _liste, BT_Partner _emailEmpfaenger = null)
        {
            BT_Partner _partner = null;

            // With a TAA, the person is the entry in TAA.Partner whose PartnerID matches the
            // Versicherungsnehmer. It stays null if no Versicherungsnehmer, no partners or no
            // match exist. Without a TAA, Kunde is used.
            if (TAA != null)
            {
                if(TAA.Versicherungsnehmer != null && TAA.Partner != null && TAA.Partner.Count > 0)
                    _partner = TAA.Partner.FirstOrDefault(p => p.PartnerID == TAA.Versicherungsnehmer.PartnerID);
            }
            else 
                _partner = Kunde;

             
            // Every field is applied to the resolved person first. The two sending sections below
            // run afterwards over the same list.
            foreach (BT_ErfassungsfeldInfo item in _liste)
            {
                SetWertFuerPerson(item, _partner);
            }

            // An explicit mail recipient takes precedence over the resolved person for both
            // sending sections.
            SetWertZusatzformulareSenden(_liste, _emailEmpfaenger ?? _partner);

            SetWertVvgSenden(_liste, _emailEmpfaenger ?? _partner);
        }

        private void SetWertZusatzformulareSenden(List<BT_ErfassungsfeldInfo> _liste, BT_Partner _empfaenger)
        {
            // Looks up the expander section for additional forms. If it is absent, nothing is
            // written.
            var efiZusatzformulareAushaendigen = _liste.SucheEfiMitAktualisiertenKindInfos("ExpanderZusatzFormulareaushaendigen", false);

            if (efiZusatzformulareAushaendigen != null)
            {
                foreach (var efi in efiZusatzformulareAushaendigen.KindInfos)
                {
                    // The broker's e-mail field is written to the current broker as a legal
                    // entity. All other children are written to the recipient.
                    if (efi.Schluessel == "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG")
                    {
                        SetWertFuerPerson(efi, this.AktuellerVermittlerAlsJurPerson);
                    }
                    else
                    {
                        SetWertFuerPerson(efi, _empfaenger);
                    }

                    // Every child is also applied to the Antrag, after the person-related write.
                    SetWertAntrag(efi, Antrag);
                }
            }
        }
    }
}
