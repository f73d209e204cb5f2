/*
 * Reads, and can clear, the personal data of one person in a DatenBestandsAktionLeben record: the
 * Versicherungsnehmer, partner 1 or partner 2. The current Person value in _person decides whether
 * each getter reads the VN_, VP1_ or VP2_ field; SetPerson changes it between calls on the same
 * record. Most string getters pass the raw value through KrankenDatenUtil.GetGültigenWert,
 * together with an attribute name and its BT_ type. Some getters build objects: the address and
 * the occupation. The getters for prior customer status, contract numbers and agency depend on
 * prior contracts, which are loaded once per helper by KundensatzId and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Suche;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten
{
    /// <summary>
    /// Works on a record it does not own. Reads go through the Get methods for the person chosen in
    /// _person, and LöschePersonendaten writes null into that person's fields of the same record.
    /// </summary>
    internal sealed class DatenBestandsAktionLebenHelper
    {
        #region Attribute

        /// <summary>
        /// Chooses which set of fields (VN_, VP1_ or VP2_) every getter and setter uses. It is
        /// mutable, so one helper can serve all three persons of a record in turn.
        /// </summary>
        private Person _person;
        /// <summary>
        /// The record that all getters read and all private setters write. It is fixed for the
        /// helper's lifetime and never null after construction.
        /// </summary>
        private readonly DatenBestandsAktionLeben _kundenDaten;
        /// <summary>
        /// Lazy cache of prior contracts for the record's KundensatzId. Null means not loaded yet.
        /// It is shared by all persons, because SetPerson does not reset it.
        /// </summary>
        private List<DatenBestandsAktionKrankenVorvertrag> _vorverträge;

        #endregion

        #region Konstruktor
        /// <summary>
        /// The person defaults to the Versicherungsnehmer. A caller that needs partner data passes
        /// Vp1 or Vp2 here, or calls SetPerson later.
        /// </summary>
        public DatenBestandsAktionLebenHelper(DatenBestandsAktionLeben kundenDaten, Person person = Person.Vn)
        {
            // Rejecting null here lets every later member dereference _kundenDaten without its own
            // check.
            if (kundenDaten == null)
            {
                throw new ArgumentNullException("kundenDaten");
            }
            _kundenDaten = kundenDaten;
            _person = person;
        }

        #endregion

        #region Lesen
        /// <summary>
        /// Does not depend on _person: the external customer number belongs to the record, so it is
        /// the same for all three persons.
        /// </summary>
        public string GetKundennummerExtern()
        {
            return KrankenDatenUtil.GetGültigenWert("PartnernummerVM", typeof(BT_Person), _kundenDaten.KundennummerExtern);
        }
        /// <summary>
        /// Same pattern as the other string getters: the person's raw field goes to GetGültigenWert
        /// under the attribute name "Titel" of BT_Person, and that call's result is returned.
        /// </summary>
        public string GetTitel()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Titel", typeof(BT_Person), _kundenDaten.VN_Titel);
                    // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Titel", typeof(BT_Person), _kundenDaten.VP1_Titel);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Titel", typeof(BT_Person), _kundenDaten.VP2_Titel);
            }
            // Reached only for a Person value other than Vn, Vp1 or Vp2; the caller then gets null
            // rather than an exception.
            return null;
        }
        /// <summary>
        /// Enum values are returned as stored, without going through GetGültigenWert; null means
        /// unset or an unhandled Person value.
        /// </summary>
        public BT_ST_Anredeschluessel? GetAnrede()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return _kundenDaten.VN_Anrede;
                // Partner 1
                case Person.Vp1:
                    return _kundenDaten.VP1_Anrede;
                // Partner 2
                case Person.Vp2:
                    return _kundenDaten.VP2_Anrede;
            }
            return null;
        }
        /// <summary>
        /// For example, with _person set to Vp1, the VP1_Name field is returned after passing
        /// through GetGültigenWert with "Name" and BT_Person.
        /// </summary>
        public string GetName()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Name", typeof(BT_Person), _kundenDaten.VN_Name);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Name", typeof(BT_Person), _kundenDaten.VP1_Name);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Name", typeof(BT_Person), _kundenDaten.VP2_Name);
            }
            return null;
        }
        public string GetVorname()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Vorname", typeof(BT_Person), _kundenDaten.VN_Vorname);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Vorname", typeof(BT_Person), _kundenDaten.VP1_Vorname);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Vorname", typeof(BT_Person), _kundenDaten.VP2_Vorname);
            }
            return null;
        }
        /// <summary>
        /// Private because the address parts are exposed only as one object through
        /// GetPartneranschrift. The same holds for GetHausnummer, GetPostleitzahl and GetOrt.
        /// </summary>
        private string GetStraße()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Strasse", typeof(BT_Adresse), _kundenDaten.VN_Straße);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Strasse", typeof(BT_Adresse), _kundenDaten.VP1_Straße);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Strasse", typeof(BT_Adresse), _kundenDaten.VP2_Straße);
            }
            return null;
        }
        private string GetHausnummer()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Hausnummer", typeof(BT_Adresse), _kundenDaten.VN_Hausnummer);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Hausnummer", typeof(BT_Adresse), _kundenDaten.VP1_Hausnummer);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Hausnummer", typeof(BT_Adresse), _kundenDaten.VP2_Hausnummer);
            }
            return null;
        }
        private string GetPostleitzahl()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Postleitzahl", typeof(BT_Adresse), _kundenDaten.VN_Postleitzahl);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Postleitzahl", typeof(BT_Adresse), _kundenDaten.VP1_Postleitzahl);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Postleitzahl", typeof(BT_Adresse), _kundenDaten.VP2_Postleitzahl);
            }
            return null;
        }
        private string GetOrt()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Ort", typeof(BT_Adresse), _kundenDaten.VN_Ort);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Ort", typeof(BT_Adresse), _kundenDaten.VP1_Ort);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Ort", typeof(BT_Adresse), _kundenDaten.VP2_Ort);
            }
            return null;
        }
        /// <summary>
        /// Telephone number and e-mail address both use the attribute "Kommunikationsadresse" of
        /// BT_Kommunikationsverbindung; only the source field differs.
        /// </summary>
        public string GetTelefonnummer()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung), _kundenDaten.VN_Telefonnummer);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung), _kundenDaten.VP1_Telefonnummer);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung), _kundenDaten.VP2_Telefonnummer);
            }
            return null;
        }
        public string GetEmailadresse()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung), _kundenDaten.VN_Emailadresse);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung), _kundenDaten.VP1_Emailadresse);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung), _kundenDaten.VP2_Emailadresse);
            }
            return null;
        }


        /// <summary>
        /// The date is returned unchanged. Unlike the string getters, it is not passed through
        /// GetGültigenWert.
        /// </summary>
        public DateTime? GetGeburtsdatum()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return _kundenDaten.VN_Geburtsdatum;
                // Partner 1
                case Person.Vp1:
                    return _kundenDaten.VP1_Geburtsdatum;
                // Partner 2
                case Person.Vp2:
                    return _kundenDaten.VP2_Geburtsdatum;
            }
            return null;
        }
        public BT_ST_Geschlecht? GetGeschlecht()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return _kundenDaten.VN_Geschlecht;
                // Partner 1
                case Person.Vp1:
                    return _kundenDaten.VP1_Geschlecht;
                // Partner 2
                case Person.Vp2:
                    return _kundenDaten.VP2_Geschlecht;
            }
            return null;
        }
        /// <summary>
        /// Turns the stored occupation of the current person into an occupation object, in one of
        /// two ways depending on the record's NuernbergerBestandsaktion flag. The result is the
        /// Berufstaetigkeit of a new BT_Person, which is set only when a lookup succeeds.
        /// </summary>
        public BT_Berufstaetigkeit GetBeruf()
        {
            string beruf;
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    beruf = _kundenDaten.VN_Beruf;
                    break;
                // Partner 1
                case Person.Vp1:
                    beruf = _kundenDaten.VP1_Beruf;
                    break;
                // Partner 2
                case Person.Vp2:
                    beruf = _kundenDaten.VP2_Beruf;
                    break;
                // For an unhandled Person value, the empty string makes the key branch below skip
                // any lookup.
                default:
                    beruf = string.Empty;
                    break;
            }

            // Prüfung ob Beruf gültig ist.
            // NürnbergerBestandsaktion
            var bestandsbaktion = new BT_Person();
            // Only a value of true takes the key branch; any other value falls through to the text
            // search.
            if (_kundenDaten.NuernbergerBestandsaktion == true)
            {
                // A blank key is never looked up, so the occupation is left unset.
                if (!String.IsNullOrWhiteSpace(beruf))
                {
                    // Berufskriterienbibilothek hat Schlüssel immer siebenstellig erwartet.
                    if (beruf.Length < 7)
                    {
                        // Example: a stored key "4711" becomes "0004711". Keys of seven or more
                        // characters are passed on unchanged.
                        beruf = beruf.PadLeft(7, '0');
                    }

                    var text = BT_Berufkriterien.GetBerufZuSchluessel(beruf);
                    // Key and text are set only when the key lookup yields a non-blank text; an
                    // unknown key leaves the occupation unset.
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        bestandsbaktion.SetKVBerufsschluessel(beruf);
                        bestandsbaktion.SetKVBeruf(text);
                    }
                }
            }
            else
            {
                // In this branch the stored value is treated as occupation text, not as a key. It
                // is searched as given, even when blank or null.
                var krankenersteberuf = BT_BerufeSucheKV.GetKrankenBerufOhneIndex(beruf);
                // Only an unambiguous result is accepted. No hit, or two or more
                // BT_Suchergebniselement hits, leaves the occupation unset.
                if (krankenersteberuf != null && krankenersteberuf.OfType<BT_Suchergebniselement>().Count() == 1)
                {
                    var stringberuf = krankenersteberuf.OfType<BT_Suchergebniselement>().First().Treffer;
                    // Here the key is derived from the matched text, which is the reverse of the
                    // key branch above.
                    bestandsbaktion.SetKVBerufsschluessel(BT_Berufkriterien.GetBerufsschluessel(stringberuf));
                    bestandsbaktion.SetKVBeruf(stringberuf);
                }
            }

            // Reads the property from the object filled above, so both branches share this single
            // exit.
            return bestandsbaktion.Berufstaetigkeit;
        }

        /// <summary>
        /// The value is validated under the attribute name "Steueridentifikationsnummer", whatever
        /// the stored field is called.
        /// </summary>
        public string GetSteuernummer()
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    return KrankenDatenUtil.GetGültigenWert("Steueridentifikationsnummer", typeof(BT_Person), _kundenDaten.VN_Steuernummer);
                // Partner 1
                case Person.Vp1:
                    return KrankenDatenUtil.GetGültigenWert("Steueridentifikationsnummer", typeof(BT_Person), _kundenDaten.VP1_Steuernummer);
                // Partner 2
                case Person.Vp2:
                    return KrankenDatenUtil.GetGültigenWert("Steueridentifikationsnummer", typeof(BT_Person), _kundenDaten.VP2_Steuernummer);
            }
            return null;
        }
        /// <summary>
        /// Combines the four private address getters of the current person into one address. The
        /// type is always Privatanschrift, so all four parts come from the same person.
        /// </summary>
        public BT_Partneranschrift GetPartneranschrift()
        {
            var adr = new BT_Partneranschrift
            {
                ArtID = BT_ST_Anschriftart.Privatanschrift,
                Strasse = GetStraße(),
                Hausnummer = GetHausnummer(),
                Postleitzahl = GetPostleitzahl(),
                Ort = GetOrt(),
            };
            return adr;
        }

        /// <summary>
        /// Gives true or null, never false. It may query the database on its first call through
        /// HatVorverträge and can throw the BT_Exception raised there. It does not read the stored
        /// VN_/VP1_/VP2_BereitsKunde fields.
        /// </summary>
        public Boolean? GetBereitsKunde()
        {
            if (HatVorverträge())
                return true;
            return null;
        }
        /// <summary>
        /// Returns an empty list when there are no prior contracts, never null.
        /// </summary>
        public BT_List<string> GetVertragsnummer()
        {
            var vertragsnummern = new BT_List<string>();
            if (GetBereitsKunde() == true)
            {
                // Gives one entry per prior contract in Id order, so duplicates are kept. A null
                // contract number becomes an empty string before validation.
                vertragsnummern.AddRange(
                    _vorverträge.Select(
                        v => KrankenDatenUtil.GetGültigenWert("Vertragsnummer", typeof (BT_PartnerErweiterung),
                            v.Vorvertragsnummer ?? string.Empty)));
            }
            return vertragsnummern;
        }

        /// <summary>
        /// If there are prior contracts, the agency comes from the first one loaded, which is the
        /// one with the lowest Id because of the query's ORDER BY. Otherwise it comes from the
        /// record's Betreuungsstelle.
        /// </summary>
        public String GetBetreuungsagentur()
        {
            if (HatVorverträge())
                return KrankenDatenUtil.GetGültigenWert("Betreuung", typeof(BT_Niederlassungsdaten),
                             _vorverträge.First().Betreuungsnummer);
            return KrankenDatenUtil.GetGültigenWert("Betreuung", typeof(BT_Niederlassungsdaten),
                            _kundenDaten.Betreuungsstelle);
        }
        /// <summary>
        /// Like the external customer number, this does not depend on _person.
        /// </summary>
        public String GetKundensatzId()
        {
            return KrankenDatenUtil.GetGültigenWert("Kundensatznummer", typeof(BT_BestandsaktionDaten),
                _kundenDaten.KundensatzId);
        }
        #endregion

        #region Schreiben
        /// <summary>
        /// This and the other private setters below are called only by LöschePersonendaten, with
        /// null. Each writes only the field of the current person and leaves the other two persons
        /// untouched.
        /// </summary>
        private void SetTitel(string titel)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Titel = titel;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Titel = titel;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Titel = titel;
                    break;
            }
        }
        private void SetAnrede(BT_ST_Anredeschluessel? anrede)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Anrede = anrede;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Anrede = anrede;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Anrede = anrede;
                    break;
            }
        }
        private void SetName(string name)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Name = name;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Name = name;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Name = name;
                    break;
            }
        }
        private void SetVorname(string vorname)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Vorname = vorname;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Vorname = vorname;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Vorname = vorname;
                    break;
            }
        }
        private void SetStraße(string straße)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Straße = straße;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Straße = straße;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Straße = straße;
                    break;
            }
        }
        private void SetHausnummer(string hausnummer)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Hausnummer = hausnummer;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Hausnummer = hausnummer;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Hausnummer = hausnummer;
                    break;
            }
        }
        private void SetPostleitzahl(string postleitzahl)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Postleitzahl = postleitzahl;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Postleitzahl = postleitzahl;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Postleitzahl = postleitzahl;
                    break;
            }
        }
        private void SetOrt(string ort)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Ort = ort;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Ort = ort;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Ort = ort;
                    break;
            }
        }
        private void SetTelefonnummer(string telefonnummer)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Telefonnummer = telefonnummer;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Telefonnummer = telefonnummer;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Telefonnummer = telefonnummer;
                    break;
            }
        }
        private void SetEmailadresse(string emailadresse)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Emailadresse = emailadresse;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Emailadresse = emailadresse;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Emailadresse = emailadresse;
                    break;
            }
        }
        private void SetGeburtsdatum(DateTime? geburtsdatum)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Geburtsdatum = geburtsdatum;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Geburtsdatum = geburtsdatum;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Geburtsdatum = geburtsdatum;
                    break;
            }
        }
        private void SetGeschlecht(BT_ST_Geschlecht? geschlecht)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Geschlecht = geschlecht;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Geschlecht = geschlecht;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Geschlecht = geschlecht;
                    break;
            }
        }
        private void SetBeruf(string beruf)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Beruf = beruf;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Beruf = beruf;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Beruf = beruf;
                    break;
            }
        }
        /// <summary>
        /// Clears the stored flag of the current person. GetBereitsKunde ignores this flag and
        /// derives its answer from the prior contracts.
        /// </summary>
        private void SetPersonBereitsKunde(bool? bereitskunde)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_BereitsKunde = bereitskunde;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_BereitsKunde = bereitskunde;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_BereitsKunde = bereitskunde;
                    break;
            }
        }
        private void SetSteuernummer(string steuernummer)
        {
            switch (_person)
            {
                // Versicherungsnehmer
                case Person.Vn:
                    _kundenDaten.VN_Steuernummer = steuernummer;
                    break;
                // Partner 1
                case Person.Vp1:
                    _kundenDaten.VP1_Steuernummer = steuernummer;
                    break;
                // Partner 2
                case Person.Vp2:
                    _kundenDaten.VP2_Steuernummer = steuernummer;
                    break;
            }
        }
        

        /// <summary>
        /// Setzt den Persontyp, für den die Leben-Bestandsaktionsdaten
        /// gelesen und geschrieben werden.
        /// </summary>
        /// <param name="typ"></param>
        public void SetPerson(Person typ)
        {
            // Changing the person does not clear _vorverträge. Contract data loaded earlier for
            // the record's KundensatzId stays in use for the new person.
            _person = typ;
        }
        /// <summary>
        /// Löscht alle Persondendten.
        /// </summary>
        public void LöschePersonendaten()
        {
            // Nulls all fields of the current person only, through the private setters.
            // Record-level values (KundensatzId, Betreuungsstelle, KundennummerExtern) and the
            // cached prior contracts are kept.
            SetTitel(null);
            SetAnrede(null);
            SetName(null);
            SetVorname(null);
            SetStraße(null);
            SetHausnummer(null);
            SetPostleitzahl(null);
            SetOrt(null);
            SetTelefonnummer(null);
            SetEmailadresse(null);
            SetGeburtsdatum(null);
            SetGeschlecht(null);
            SetBeruf(null);
            SetPersonBereitsKunde(null);
            SetSteuernummer(null);
        }

        #endregion

        // ReSharper disable InconsistentNaming
        internal class DatenBestandsAktionKrankenVorvertrag
        // ReSharper restore InconsistentNaming
        {
            /// <summary>
            /// One row of the prior-contract table. Each property is null when the database column
            /// is NULL.
            /// </summary>
            public string KundensatzId { get; set; }
            public string Vorvertragsnummer { get; set; }
            public string Betreuungsnummer { get; set; }
        }

        /// <summary>
        /// Runs the lazy load first, so the first call may hit the database and may throw. Later
        /// calls use the cache.
        /// </summary>
        public bool HatVorverträge()
        {
            LadeVorverträge();
            return _vorverträge.Any();
        }

        #region Haken (Kunde/Hat Vertrag) 

        /// <summary>
        /// Fills _vorverträge at most once per helper. It reads the access information from the
        /// "BestandsAktionKonfiguration" settings, decrypts the password in the connection string,
        /// and then loads every row for the record's KundensatzId.
        /// </summary>
        private void LadeVorverträge()
        {
            // A list that is already set, even an empty one, is reused without querying again.
            if (_vorverträge != null)
            {
                return;
            }
            // The list is assigned before the connection string and KundensatzId are checked and
            // before the query runs. An early return therefore caches an empty list and is never
            // retried. A failure while looking up the configuration, querying or reading leaves
            // the cache unset, so the next call loads again.

            var connectionstringDecrypted = BT_AllgemeinerDataProvider.EntschluesselePasswortAusConString(
                BT_Konfiguration.GetKonfiguration<BestandsAktionKonfiguration>("BestandsAktionKonfiguration")
                    .Zugriffsinformation);
            _vorverträge = new List<DatenBestandsAktionKrankenVorvertrag>();
            // A blank connection string or KundensatzId means "no prior contracts" without a
            // query, so HatVorverträge returns false.
            if (string.IsNullOrWhiteSpace(connectionstringDecrypted)
                || string.IsNullOrWhiteSpace(_kundenDaten.KundensatzId))
                return;
            try
            {
                using (var conn = new System.Data.SqlClient.SqlConnection(connectionstringDecrypted))
                {
                    // The Id column is selected only to order the rows. This order decides which
                    // row GetBetreuungsagentur treats as first.
                    using (
                        var cmd =
                            new System.Data.SqlClient.SqlCommand(
                                @"SELECT [Id],[KundensatzId],[Vorvertragsnummer],[Betreuungsnummer]
                                                       FROM [LebenbestandsaktionenVorvertragsdaten]
                                                       WHERE [KundensatzId] = @KundensatzId
                                                       ORDER BY Id", conn))
                    {
                        // Vorverträge sollen nur geladen werden, wenn diese auf die Person gespeichert wurden.
                        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter(@"@KundensatzId", System.Data.SqlDbType.VarChar)
                        {
                            Value = _kundenDaten.KundensatzId
                        });
                        // The connection opens only after the parameter is set. The using blocks
                        // close reader, command and connection even when reading fails.
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Rows go straight into the cache list, so every row read before a
                                // failure is discarded by the catch block below.
                                _vorverträge.Add(new DatenBestandsAktionKrankenVorvertrag
                                {
                                    KundensatzId = reader.IsDBNull(reader.GetOrdinal("KundensatzId"))
                                        ? null
                                        : reader.GetString(reader.GetOrdinal("KundensatzId")),
                                    Vorvertragsnummer = reader.IsDBNull(reader.GetOrdinal("Vorvertragsnummer"))
                                        ? null
                                        : reader.GetString(reader.GetOrdinal("Vorvertragsnummer")),
                                    Betreuungsnummer = reader.IsDBNull(reader.GetOrdinal("Betreuungsnummer"))
                                        ? null
                                        : reader.GetString(reader.GetOrdinal("Betreuungsnummer")),
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Resetting the cache makes the failed load count as never run, so a partly filled
                // list is never used later.
                _vorverträge = null;
                // The database error is wrapped as the inner exception of a BT_Exception of type
                // Exception. Callers of HatVorverträge and of the getters built on it receive this
                // wrapped error.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Exception,
                    BT_ST_Meldung.Exception,
                    "Beim der Ermittlung der Vorvertragsdaten ist ein Fehler aufgetreten."), ex);
            }
        }

        #endregion


    }
}
