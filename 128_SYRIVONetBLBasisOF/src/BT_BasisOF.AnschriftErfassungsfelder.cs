/*
 * Builds the trees of input-field descriptors (BT_ErfassungsfeldInfo) for the address and
 * personal-data sections of an entry form, and reads single values out of a partner's
 * relationships and phone connections. GetAnschriftErfassungsfelder chooses its fields by whether
 * the partner is a BT_Person, a BT_JuristischePerson or neither, and by the group key and BAV flag
 * it is given. GetAnschriftErfassungsfelderFuerLV chains the public helpers further down in a
 * fixed order. The phone helpers select the n-th phone-like connection, and when none exists they
 * append a new one to the person's Kommunikationsverbindung list, so building the form changes the
 * partner object. Most fields are bound to the partner through the GetWertPersonObj and
 * SetWertPersonObj delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Business Logik,
    /// speziell für die Eingabemaske,
    /// von gemeinsamer genutzten Oberflächenfunktionen.
    /// </summary>
    public partial class BT_BasisOF : SYRIVO.Net.BL.Basis.BT_Basis, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Returns the name of the partner behind an additional conversation participant of the
        /// first BT_Beratung found in the business process, or null when any step of the lookup
        /// finds nothing.
        /// </summary>
        private static string GetWeitereGespraechsteilnehmer(BT_Geschaeftsvorgang _gevo, int _teilnehmerCounter, int _indexTeilnehmerliste)
        {
            // A null process, a negative counter or a negative index each give null before the
            // process data is read.
            if (_gevo == null)
            {
                return null;
            }

            if (_teilnehmerCounter < 0)
            {
                return null;
            }

            if (_indexTeilnehmerliste < 0)
            {
                return null;
            }

            // Only the first BT_Beratung in the additional process data is used; any later ones
            // are ignored.
            BT_Beratung beratung = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

            // The size check uses _teilnehmerCounter, not the index. With two participants, any
            // counter from 0 to 2 passes and a counter of 3 gives null.
            if (beratung == null || beratung.WeitereGespraechsTeilnehmer.Count < _teilnehmerCounter)
            {
                return null;
            }

            // The participant is picked by _indexTeilnehmerliste, which is 0-based, from the list
            // in its enumeration order.
            BT_GespraechsPartner gespraechsPartner = beratung.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste);

            if (gespraechsPartner == null)
            {
                return null;
            }

            // The participant only holds a PartnerID. The partner data, and with it the name, is
            // resolved through the process.
            BT_Partner partner = _gevo.GetPartner(gespraechsPartner.PartnerID);

            if (partner == null)
            {
                return null;
            }

            return partner.Name;
        }

        /// <summary>
        /// Reads one field of _partner's relationship to the policyholder. The field's Schluessel
        /// selects whether the relationship type or the free-text other relationship is returned.
        /// </summary>
        public static string GetWertPartnerBeziehungZuVn(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Partner _partner, BT_Partner _versicherungsnehmer)
        {
            if (_partner == null || _versicherungsnehmer == null)
            {
                return null;
            }

            // Only a relationship whose PartnerID equals the policyholder's counts. If there are
            // several, the first one wins. If there is none, the result is null before the field
            // info is touched.
            BT_Partnerbeziehung partnerbeziehung = _partner.Partnerbeziehung.FirstOrDefault(bez => bez.PartnerID == _versicherungsnehmer.PartnerID);

            if (partnerbeziehung == null)
            {
                return null;
            }

            // _erfassungsfeldInfo must not be null once a matching relationship is found, because
            // its Schluessel is read here.
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "Verwandtschaftsgrad":
                    if (partnerbeziehung.Art == null)
                    {
                        return null;
                    }
                    return partnerbeziehung.Art.Wert.ToString();

                case "sonstigeBeziehung":
                    return partnerbeziehung.SonstigePartnerbeziehung;
            }

            // A field key other than the two handled above gives null.
            return null;
        }

        /// <summary>
        /// Filters the partner's connections to mobile, fax and private phone. Where keeps the
        /// source order, so the position in this sequence is the phone index used by the overload
        /// below.
        /// </summary>
        private static IEnumerable<BT_Kommunikationsverbindung> GetTelefonKommunikationsverbindung(BT_Partner _partner)
        {
            return _partner.Kommunikationsverbindung.Where(k => k.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.TelefonnummerMobil_30
                                                             || k.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.Telefax_40
                                                             || k.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.TelefonnummerPrivat_10);
        }

        /// <summary>
        /// Returns the phone-like connection at position _index, or null when there are not enough.
        /// Example: with the connections private phone, e-mail, mobile, the filter gives [private,
        /// mobile], so index 1 returns the mobile entry and index 2 returns null.
        /// </summary>
        public static BT_Kommunikationsverbindung GetTelefonKommunikationsverbindung(BT_Partner _partner, int _index)
        {
            List<BT_Kommunikationsverbindung> teleforbindungen = GetTelefonKommunikationsverbindung(_partner).ToList();

            // Only the upper bound is checked, so _index must not be negative.
            if (teleforbindungen.Count() <= _index)
            {
                return null;
            }

            return teleforbindungen.ToList()[_index];
        }

        /// <summary>
        /// Liefert die Erfassungsfelder für die Anschrift einer Person.
        /// </summary>
        /// <param name="_partner">Partner</param>
        /// <param name="_gruppe">gruppe</param>
        /// <param name="_ueberschrift">ueberschrift</param>
        /// <param name="_expander">expander</param>
        /// <param name="_istDv">true, wenn kein BiPro-Partner</param>
        /// <returns>Die Erfassungsfelder</returns>
        public BT_ErfassungsfeldInfo GetAnschriftErfassungsfelder(BT_Partner _partner, string _gruppe, string _ueberschrift, bool _expander = true, bool _istDv = false, bool _istBav = false, bool _istAuslandsreise = false)
        {
            // At most one of these casts succeeds. When both are null the partner is neither kind,
            // and it gets the company-name branch below.
            BT_Person person = _partner as BT_Person;
            BT_JuristischePerson jP = _partner as BT_JuristischePerson;
            
            // _expander only chooses how the group is presented: an expandable top-level item or a
            // group with a bold heading.
            BT_ErfassungsfeldInfo gruppe = _expander ? BT_ErfassungsfeldFabrik.InfoOberpunkt(_gruppe, _ueberschrift)
                                                     : BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe(_gruppe, _ueberschrift);

            // Composite row that holds the salutation and the title side by side. It is used only
            // for natural persons.
            BT_ErfassungsfeldInfo<string> _anredeTitel = new BT_ErfassungsfeldInfo<string> { Schluessel = "AnredeTitel", AnzeigeText = "Anrede Titel", Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.AnredeTitel};
            BT_ErfassungsfeldInfo<string> anrede = BT_ErfassungsfeldFabrik.InfoComboBox("Anrede", "Anrede", SYRIVO.Net.BL.Basis.BT_Auswahllisten.AnredeComboboxHerrFrau);
            
            #region Anschrift

            // For persons, the composite row is attached to the group first, and the salutation
            // and then the title go into it. For all other partners the salutation goes straight
            // into the group.
            if (person != null)
            {
                _anredeTitel.AddTo(gruppe);

                // Presets the salutation from the gender: male gives Herr_1 and female gives
                // Frau_2. Any other gender leaves the default unset.
                if (person.Geschlecht != null)
                {
                    switch (person.Geschlecht)
                    {
                        case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschlecht.Maennlich_1:
                            anrede.StandardWert = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Herr_1.ToString();
                            break;
                        case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschlecht.Weiblich_2:
                            anrede.StandardWert = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Frau_2.ToString();
                            break;
                    }
                }

                if (base.Analyse != null)
                {
                    anrede.AuswahlListe = SYRIVO.Net.BL.Basis.BT_Auswahllisten.AnredeComboboxHerrFrau;
                }

                // In BAV mode, only the salutations of the two insured-person groups get the BAV3
                // mark.
                if (_istBav)
                {
                    if (_gruppe == "GruppeAnschriftVP" ||
                        _gruppe == "GruppeAnschriftVP2")
                    {
                        anrede.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.BAV3);
                    }
                }
                // Salutation of a person, bound with both getter and setter so that entries are
                // written back to the partner.
                anrede.AddTo(_anredeTitel, _partner, GetWertPersonObj, SetWertPersonObj);
            }
            else
            {

                if (jP != null)
                {
                    // For employer and preferred-undertaker groups, the factory's Herr/Frau
                    // combobox is replaced by one using the general Anrede list. It gets the BAV3
                    // mark, a default of OhneAnrede_0 and a setter.
                    if (_gruppe == "GruppeAnschriftArbeitgeber" ||
                        _gruppe == "GruppeAnschriftWunschbestatter")
                    {
                        anrede = BT_ErfassungsfeldFabrik.InfoComboBox("Anrede", "Anrede", SYRIVO.Net.BL.Basis.BT_Auswahllisten.Anrede);
                        anrede.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.BAV3);
                        anrede.AddTo(gruppe, _partner, GetWertPersonObj, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel.OhneAnrede_0.ToString(), SetWertPersonObj);
                    }
                    else
                    {
                        // For other legal-person groups the salutation is only bound with a
                        // getter, so edits are not written back through this binding.
                        anrede.AddTo(gruppe, _partner, GetWertPersonObj);
                    }
                }
                else
                {
                    // Partners that are neither persons nor legal persons are treated like
                    // ordinary legal-person groups: getter only.
                    anrede.AddTo(gruppe, _partner, GetWertPersonObj);
                }
            }

            // The title field goes into the salutation/title row, while first and last name become
            // separate rows of the group. These fields are attached with Add after
            // GetWertOderStandardPerson, not through AddTo with delegates.
            if (person != null)
            {
                BT_ErfassungsfeldInfo<string> titel = BT_ErfassungsfeldFabrik.InfoString("Titel", "Titel");
                GetWertOderStandardPerson(titel, _partner);
                _anredeTitel.Add(titel);

                BT_ErfassungsfeldInfo<string> vorname = BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname");
                GetWertOderStandardPerson(vorname, _partner);
                gruppe.Add(vorname);

                BT_ErfassungsfeldInfo<string> nachname = BT_ErfassungsfeldFabrik.InfoString("Nachname", "Nachname");
                GetWertOderStandardPerson(nachname, _partner);
                gruppe.Add(nachname);
            }
            else
            {
                // Every partner that is not a BT_Person gets a single company-name field keyed
                // "NameFirma" in place of first and last name.
                BT_ErfassungsfeldInfo<string> vorname = BT_ErfassungsfeldFabrik.InfoString("NameFirma", "Firmenname");
                GetWertOderStandardPerson(vorname, _partner);
                gruppe.Add(vorname);
            }

            #endregion

            // The second insured person in BAV mode gets only salutation and name. Street, house
            // number and the country/postcode/town rows are skipped for that group alone.
            if (!(_gruppe == "GruppeAnschriftVP2" && _istBav))
            {
                // Composite row holding street and house number. Its Wert is set to the same text
                // as its key.
                BT_ErfassungsfeldInfo<string> _strasseHausnummer = new BT_ErfassungsfeldInfo<string> {
                    Schluessel = "StrasseHausnummer",
                    AnzeigeText = "Straße Hausnummer",
                    Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.StrasseHausnummer,
                    Wert = "StrasseHausnummer"
                };

                gruppe.Add(_strasseHausnummer);

                BT_ErfassungsfeldInfo<string> strasse = BT_ErfassungsfeldFabrik.InfoString("Strasse", "Straße");
                GetWertOderStandardPerson(strasse, _partner);

                _strasseHausnummer.Add(strasse);

                BT_ErfassungsfeldInfo<string> hausnummer = BT_ErfassungsfeldFabrik.InfoString("Hausnummer", "Hausnummer");
                GetWertOderStandardPerson(hausnummer, _partner);

                _strasseHausnummer.Add(hausnummer);

                // Only the employer group passes true for the third flag. _istDv and
                // _istAuslandsreise are passed through unchanged.
                LandPlzOrtEfisHinzufuegen(_partner, gruppe, false, false, _gruppe == "GruppeAnschriftArbeitgeber", _istDv, _istAuslandsreise);
            }

            return gruppe;
        }

        /// <summary>
        /// Liefert die Erfassungsfelder für die Anschrift einer Person.
        /// </summary>
        /// <param name="_person">Person</param>
        /// <param name="_gruppe">gruppe</param>
        /// <param name="_ueberschrift">ueberschrift</param>
        /// <returns>Die Erfassungsfelder</returns>
        public BT_ErfassungsfeldInfo GetAnschriftErfassungsfelderFuerLV(BT_Person _person, string _gruppe, string _ueberschrift, bool geburtsnameEfiHinzufuegen = false)
        {
            // A null person gives null, not an empty group.
            if (_person == null)
            {
                return null;
            }

            BT_ErfassungsfeldInfo gruppe = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe(_gruppe, _ueberschrift);


            #region Anschrift

            // The order of these calls is the order of the rows in the group: salutation/title,
            // first name, last name, optional birth name, street/house number,
            // country/postcode/town, phone 1, e-mail, and then the fields below.
            AnredeTitelEfisHinzufuegen(_person, gruppe);
            VornameEfiHinzufuegen(_person, gruppe);
            NachnameEfiHinzufuegen(_person, gruppe);

            if (geburtsnameEfiHinzufuegen)
            {
                GeburtsnameEfiHinzufuegen(_person, gruppe);

            }
            StrasseHausnummerFuerPersonHinzufuegen(_person, gruppe);

            LandPlzOrtEfisHinzufuegen(_person, gruppe, false, false);
            Telefon1FuerPersonHinzufuegen(_person, gruppe);
            EmailadresseEfiHinzufuegen(_person, gruppe);

            // Marital status and nationality are shown only when their field builders return a
            // field. They are made optional, lose any preset default, get a fixed Uid and are
            // bound with getter and setter.
            var familienstandEfi = GetFamilienstandEfi(_person);
            if (familienstandEfi != null)
            {
                familienstandEfi.PflichtFeld = false;
                familienstandEfi.StandardWert = null;
                familienstandEfi.Uid = "kundeFamilienstand";
                familienstandEfi.AddTo(gruppe, _person, GetWertPersonObj, SetWertPersonObj);
            }

            var staatsangehoerigkeitEfi = GetStaatsangehoerigkeitEfi(_person);
            if (staatsangehoerigkeitEfi != null)
            {
                staatsangehoerigkeitEfi.PflichtFeld = false;
                staatsangehoerigkeitEfi.Uid = "kundeStaatsangehoerigkeit";
                staatsangehoerigkeitEfi.StandardWert = null;
                staatsangehoerigkeitEfi.AddTo(gruppe, _person, GetWertPersonObj, SetWertPersonObj);

            }
            GeburtsortEfiHinzufuegen(_person, gruppe);

            // The occupational status field is added when no BT_BerufsstandInfo can be built, or
            // when TechnischeDaten has no entry for the partner's ID followed by "Stellung". For
            // example, a PartnerID of 7 is looked up as "7Stellung".
            if (BT_BerufsstandInfo.Create(_person) == null || !TechnischeDaten.HatEintragMitSchluessel(_person.PartnerID + "Stellung"))
            {
                BerufsstandEfiHinzufuegen(_person, gruppe);
            }
            // Likewise, the occupation field is added when the person's occupation is blank, or
            // when there is no technical entry keyed by the PartnerID plus "Beruf".
            if (string.IsNullOrWhiteSpace(_person.GetBeruf()) ||
                !TechnischeDaten.HatEintragMitSchluessel(_person.PartnerID + "Beruf")
                )
            {
                AusgeuebteTaetigkeitHinzufuegen(_person, gruppe);
            }

            #endregion

            return gruppe;
        }

        /// <summary>
        /// Birth-name field whose maximum length comes from the Geburtsname property of BT_Person.
        /// It is bound with a getter only.
        /// </summary>
        private void GeburtsnameEfiHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
        {
            BT_ErfassungsfeldInfo<string> _geburtsname = new BT_ErfassungsfeldInfo<string> {
                Schluessel = "Geburtsname",
                AnzeigeText = "Geburtsname",
                Max = GetMaxFeldlaenge(nameof(BT_Person.Geburtsname), typeof(BT_Person))
            };
            _geburtsname.AddTo(_gruppe, _person, GetWertPersonObj);
        }

        

        /// <summary>
        /// HoleBerufEfi may return null, in which case nothing is added. A field that is returned
        /// is always made optional here.
        /// </summary>
        public void AusgeuebteTaetigkeitHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
        {
            BT_ErfassungsfeldInfo<string> berufInfo = HoleBerufEfi();
            if (berufInfo != null)
            {
                berufInfo.PflichtFeld = false;
                berufInfo.AddTo(_gruppe, _person, GetWertPersonObj);
            }
        }

        /// <summary>
        /// GeburtsortEfiHinzufuegen
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        public void GeburtsortEfiHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe, bool _pflichtfeld = false)
        {
            // Birthplace field, optional unless the caller asks otherwise. Its maximum length
            // follows the Geburtsort property of BT_Person.
            BT_ErfassungsfeldInfo<string> _geburtsort = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Geburtsort",
                PflichtFeld = _pflichtfeld,
                AnzeigeText = "Geburtsort",
                Uid = "kundeGeburtsort",
                Max = GetMaxFeldlaenge(nameof(BT_Person.Geburtsort), typeof(BT_Person)),
              
            };
            DatenpaareFuerFeldlaenge5Hinzufuegen(_geburtsort);
            _geburtsort.AddTo(_gruppe, _person, GetWertPersonObj);
        }

        /// <summary>
        /// StrasseHausnummerFuerPersonHinzufuegen
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        public void StrasseHausnummerFuerPersonHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe,bool _pflichtfeld = false)
        {
            // Adds a composite street/house-number row and fills it with the two fields.
            // _pflichtfeld marks both of them as required or both as optional, and their maximum
            // lengths follow the matching BT_Partneranschrift properties.
            BT_ErfassungsfeldInfo<string> _strasseHausnummer = new BT_ErfassungsfeldInfo<string> {
                Schluessel = "StrasseHausnummer",
                AnzeigeText = "Straße Hausnummer",
                Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.StrasseHausnummer,
                Wert = "StrasseHausnummer"
            };

            _gruppe.Add(_strasseHausnummer);

            BT_ErfassungsfeldInfo<string> strasse = BT_ErfassungsfeldFabrik.InfoString("Strasse", "Straße");
            strasse.PflichtFeld = _pflichtfeld;
            strasse.Uid = "kundeStrasse";
            strasse.Max = GetMaxFeldlaenge(nameof(BT_Partneranschrift.Strasse), typeof(BT_Partneranschrift));
            DatenpaareFuerFeldlaenge5Hinzufuegen(strasse);
            // Street and house number get different DatenpaareFuerFeldlaenge helpers (5 and 2) but
            // are otherwise configured alike.
            strasse.AddTo(_strasseHausnummer, _person, GetWertPersonObj);

            BT_ErfassungsfeldInfo<string> hausnummer = BT_ErfassungsfeldFabrik.InfoString("Hausnummer", "Hausnummer");
            hausnummer.PflichtFeld = _pflichtfeld;
            hausnummer.Uid = "kundeHausnummer";
            hausnummer.Max = GetMaxFeldlaenge(nameof(BT_Partneranschrift.Hausnummer), typeof(BT_Partneranschrift));
            DatenpaareFuerFeldlaenge2Hinzufuegen(hausnummer);
            hausnummer.AddTo(_strasseHausnummer, _person, GetWertPersonObj);
        }

        /// <summary>
        /// PlzOrtZeileFuerPersonHinzufügen
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        public void PlzOrtZeileFuerPersonHinzufügen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
        {
            // Composite postcode/town row. Unlike street and house number, both fields here are
            // always required, whatever the caller wants.
            BT_ErfassungsfeldInfo<string> _plzOrt = new BT_ErfassungsfeldInfo<string> {
                Schluessel = "PlzOrt",
                AnzeigeText = "PLZ Ort",
                Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.PlzOrt,
                Wert = "PlzOrt"
            };

            _gruppe.Add(_plzOrt);

            BT_ErfassungsfeldInfo<string> plz = BT_ErfassungsfeldFabrik.InfoString("PLZ", "Plz");
            plz.PflichtFeld = true;
            plz.Max = GetMaxFeldlaenge(nameof(BT_Partneranschrift.Postleitzahl), typeof(BT_Partneranschrift));
            plz.AddTo(_plzOrt, _person, GetWertPersonObj);

            BT_ErfassungsfeldInfo<string> ort = BT_ErfassungsfeldFabrik.InfoString("Ort", "Ort");
            ort.PflichtFeld = true;
            ort.Max = GetMaxFeldlaenge(nameof(BT_Partneranschrift.Ort), typeof(BT_Partneranschrift));
            ort.AddTo(_plzOrt, _person, GetWertPersonObj);
        }

        /// <summary>
        /// Telefon1FuerPersonHinzufuegen
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        public void Telefon1FuerPersonHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
        {
            // Builds the first phone row: a phone-type selection and a number field, both inside a
            // composite row keyed "ZeileTelefontypnummer1".
            BT_ErfassungsfeldInfo<string> _plzOrt = new BT_ErfassungsfeldInfo<string> {
                Schluessel = "ZeileTelefontypnummer1",
                AnzeigeText = "Telefon",
                Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.Telefon
            };

            _plzOrt.AddTo(_gruppe);

            // Index 0 is the first mobile, fax or private-phone connection of the person.
            BT_Kommunikationsverbindung telefon = GetTelefonKommunikationsverbindung(_person, 0);

            // When the person has no phone-like connection, an empty private-phone entry is
            // appended to the person's list. A second call then finds it at index 0 and does not
            // add another.
            if (telefon == null)
            {
                telefon = new BT_Kommunikationsverbindung { ArtID = BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 };
                _person.Kommunikationsverbindung.Add(telefon);
            }

            // The type selection gets its choices from Telefonnummertyp for this person. It is
            // bound like the other fields, through the getter delegate.
            BT_ErfassungsfeldInfo<string> telefontyp = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Auswahl",
                AuswahlListe = SYRIVO.Net.BL.Basis.BT_Auswahllisten.Telefonnummertyp(_person),
                Uid = "kundeTelefonTyp",
            };

            telefontyp.AddTo(_plzOrt, _person, GetWertPersonObj);

            // The first phone number has a fixed maximum length of "15" and a Uid. The second
            // phone row differs in both.
            var plz = new BT_ErfassungsfeldInfo<string> {
                Schluessel = "Telefon",
                AnzeigeText = "Telefon 1",
                Uid = "kundeTelefon1",
                Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.Telefon,
                Max = "15"
            };
            DatenpaareFuerFeldlaenge4Hinzufuegen(plz);
            plz.AddTo(_plzOrt, _person, GetWertPersonObj);
        }

        /// <summary>
        /// Telefon2FuerPersonHinzufuegen
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        public void Telefon2FuerPersonHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
        {
            // Second phone row, built like the first but keyed "ZeileTelefontypnummer2". Neither
            // of its fields gets a Uid.
            BT_ErfassungsfeldInfo<string> _plzOrt = new BT_ErfassungsfeldInfo<string> {
                Schluessel = "ZeileTelefontypnummer2",
                AnzeigeText = "Telefon",
                Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.Telefon
            };

            _plzOrt.AddTo(_gruppe);

            // Uses index 1, so the result depends on the first phone entry already existing. With
            // an empty list, calling Telefon1 first creates entry 0 and this call creates entry 1.
            // Calling this method alone on an empty list appends an entry that lands at index 0,
            // and it keeps appending on each call until two phone-like entries exist.
            BT_Kommunikationsverbindung telefon = GetTelefonKommunikationsverbindung(_person, 1);

            if (telefon == null)
            {
                telefon = new BT_Kommunikationsverbindung { ArtID = BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 };
                _person.Kommunikationsverbindung.Add(telefon);
            }

            BT_ErfassungsfeldInfo<string> telefontyp = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Auswahl",
                AuswahlListe = SYRIVO.Net.BL.Basis.BT_Auswahllisten.Telefonnummertyp(_person),
            };

            telefontyp.AddTo(_plzOrt, _person, GetWertPersonObj);

            // The maximum length of the second number comes from the Kommunikationsadresse
            // property of BT_Kommunikationsverbindung, not from a fixed value.
            var plz = new BT_ErfassungsfeldInfo<string> {
                Schluessel = "Telefon",
                AnzeigeText = "Telefon 2",
                Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.Telefon,
                Max = GetMaxFeldlaenge(nameof(BT_Kommunikationsverbindung.Kommunikationsadresse), typeof(BT_Kommunikationsverbindung))
            };
            plz.AddTo(_plzOrt, _person, GetWertPersonObj);
        }
    }
}
