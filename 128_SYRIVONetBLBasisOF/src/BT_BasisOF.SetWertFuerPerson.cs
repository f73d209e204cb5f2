/*
 * Copies values from input fields (BT_ErfassungsfeldInfo trees, each node identified by its
 * Schluessel string) onto partners, persons, addresses and applications. SetWertVvgSenden and
 * SetWert(list, Produktbaustein) first pick the target partner, such as the spouse application's
 * policyholder, the broker, the insured person of the main insurance or the policyholder. They
 * then hand each child field to SetWertFuerPerson. SetWertFuerPerson dispatches on the key: group
 * keys recurse into their children, name and address keys go to SetAnschrift, contact keys call
 * partner setters, and any other key falls to SetWertPerson. SetAdresseUebernehmen and
 * AdresseUebernehmen copy one person's name and address to other persons. The Obj variants check
 * the runtime type of an object argument, and on a mismatch they log and throw a BT_Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        #region VVG

        /// <summary>
        /// Fills the VVG handover fields of the current or the spouse application and the matching
        /// recipient or broker person, one child field at a time.
        /// </summary>
        private void SetWertVvgSenden(List<BT_ErfassungsfeldInfo> _liste, BT_Partner _empfaenger)
        {
            // When the expander field is not found, the method ends without touching any object.
            BT_ErfassungsfeldInfo efiVvgAushaendigen = _liste.SucheEfiMitAktualisiertenKindInfos("ExpanderVerbraucherinformationenVVGaushaendigen");
            if (efiVvgAushaendigen != null)
            {
                foreach (BT_ErfassungsfeldInfo efi in efiVvgAushaendigen.KindInfos)
                {
                    // The test only looks at the expander's parent, not at efi, so every child of
                    // the expander takes the same branch: all go to the spouse application or all
                    // go to the main one.
                    if (efiVvgAushaendigen.ElternInfo != null && efiVvgAushaendigen.ElternInfo.Schluessel == "GruppeAbschlussEhegatte")
                    {
                        // EhegattenAntrag, so dass dortige Daten mitverarbeitet werden
                        BT_TAA ehegattenAntrag = this.Antrag.WeitereTAAs.FirstOrDefault();
                        // Only the first entry of WeitereTAAs is treated as the spouse
                        // application, and it is used only when it is also a BT_Antrag.
                        if (ehegattenAntrag != null)
                        {
                            BT_Antrag taaObjEhegatte = ehegattenAntrag as BT_Antrag;
                            if (taaObjEhegatte != null)
                            {
                                // The caller's recipient is replaced by the spouse application's
                                // policyholder, and this replacement also holds for all later
                                // children. If no partner has the policyholder's ID, the recipient
                                // becomes null and SetWertFuerPerson returns without effect.
                                _empfaenger = ehegattenAntrag.Partner.FirstOrDefault(_partner => _partner.PartnerID == ehegattenAntrag.Versicherungsnehmer.PartnerID);

                                // On the spouse path the application is set before the person
                                // fields, while on the main path the person fields come first.
                                SetWertAntrag(efi, taaObjEhegatte);

                                if (efi.Schluessel == "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG")
                                {
                                    BT_Vermittler ersterVermittler = ehegattenAntrag.Vermittler.FirstOrDefault();
                                    if (ersterVermittler != null)
                                    {
                                        // The broker is the partner whose ID matches the first
                                        // Vermittler entry. If that partner is not a
                                        // BT_JuristischePerson, the cast gives null and the e-mail
                                        // field is left unset.
                                        BT_JuristischePerson vermittler = ehegattenAntrag.Partnerliste().FirstOrDefault(_partner => _partner.PartnerID == ersterVermittler.PartnerID) as BT_JuristischePerson;
                                        SetWertFuerPerson(efi, vermittler);
                                    }
                                }
                                else
                                {
                                    SetWertFuerPerson(efi, _empfaenger);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (efi.Schluessel == "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG")
                        {
                            // On the main application the broker e-mail goes to
                            // AktuellerVermittlerAlsJurPerson instead of a partner looked up in
                            // the application.
                            SetWertFuerPerson(efi, AktuellerVermittlerAlsJurPerson);
                        }
                        else
                        {
                            SetWertFuerPerson(efi, _empfaenger);
                        }
                        // Every child is also applied to the main application, whatever partner
                        // received it above.
                        SetWertAntrag(efi, Antrag);
                    }
                }
            }
        }

        #endregion

        #region Oberflächensteuerungsspezifisch

        /// <summary>
        /// Methode, um BT_Produktbaustein.Wert auf die konkrete Implementierung setzen zu können.
        /// </summary>
        /// <param name="_liste">Liste, mit den Erfassungsfeldern(BT_ErfassungsfeldInfo))</param>
        /// <param name="_produktBaustein">führt _produktBaustein.Wert = _erfassungsfeldId.GetWert aus</param>
        public virtual void SetWert(List<BT_ErfassungsfeldInfo> _liste, BT_Produktbaustein _produktBaustein)
        {
            // The list-only overload runs first, and the net-income handling below is added on top
            // of it.
            SetWert(_liste);

            // EinkommenNetto
            BT_Partner partner = null;
            BT_Partner vp = null;
            string vpID = string.Empty;
            // The insured person's ID is only looked up when the building block is a BT_Produkt
            // with a main insurance that has an insured person. Otherwise vpID stays empty.
            BT_Produkt hilfsProdukt = _produktBaustein as BT_Produkt;
            if (hilfsProdukt != null)
            {
                BT_Elementarprodukt hauptVersicherung = hilfsProdukt.GetHauptVersicherung();
                if (hauptVersicherung != null && hauptVersicherung.VersichertePerson != null)
                {
                    vpID = hauptVersicherung.VersichertePerson.PartnerID;
                }
            }
            
            BT_TAA taa = this.TAA;
            if (taa != null)
            {
                // Both lookups are skipped when there is no policyholder or no partner, which
                // leaves partner and vp null.
                if (taa.Versicherungsnehmer != null && taa.Partner.Count > 0)
                {
                    partner = taa.Partner.FirstOrDefault(_partner => _partner.PartnerID == taa.Versicherungsnehmer.PartnerID);
                    // vp is null when no partner carries the insured person's ID.
                    vp = taa.Partner.FirstOrDefault(_partner => _partner.PartnerID == vpID);
                }
            }
            else
            {
                // Without a TAA only the customer is available, vp stays null, and so every income
                // field goes to Kunde.
                partner = this.Kunde;
            }

            BT_ErfassungsfeldInfo efieinkommenNetto = _liste.SucheEfiMitAktualisiertenKindInfos("UeberschriftJahresEinkommenNetto");
            if (efieinkommenNetto != null)
            {
                foreach (BT_ErfassungsfeldInfo efi in efieinkommenNetto.KindInfos)
                {
                    // The insured person takes precedence. For example, with policyholder A and
                    // insured person B on the main insurance, every net-income child is written to
                    // B, and A receives nothing.
                    if (vp != null)
                    {
                        SetWertPerson(efi, vp, _produktBaustein);
                    }
                    else
                    {
                        SetWertPerson(efi, partner, _produktBaustein);
                    }
                }
            }
        }

        /// <summary>
        /// Setzt Efi ausgehend von Partner
        /// </summary>
        /// <param name="_erfassungInfo">per Schlüssel erkannte Erfassung Information</param>
        /// <param name="_partner">Anschrift, E-Mail, Telefon</param>
        public static void SetWertFuerPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Partner _partner)
        {
            // A null field, a null partner or a field flagged to skip its setter leaves the
            // partner unchanged.
            if (_erfassungInfo == null) return;

            if (_partner == null) return;

            if (_erfassungInfo.IstSetterNichtAufrufen()) return;

            // The cast yields null when the field is not string-typed, and only the name and
            // address keys below depend on it.
            BT_ErfassungsfeldInfo<string> efi = _erfassungInfo as BT_ErfassungsfeldInfo<string>;
            string schluessel = _erfassungInfo.Schluessel;

            switch (schluessel)
            {
                // These group keys carry no value of their own. Their children are handled with
                // the same partner, and nested groups recurse further.
                case "AnredeTitel":
                case "StrasseHausnummer":
                case "LandPlzOrt":
                    foreach (BT_ErfassungsfeldInfo kindInfo in _erfassungInfo.KindInfos)
                    {
                        SetWertFuerPerson(kindInfo, _partner);
                    }
                    break;

                case "Anrede":
                case "Titel":
                case "Vorname":
                case "Nachname":
                case "NameFirma":
                case "Strasse":
                case "Hausnummer":
                case "Laenderkuerzel":
                case "PLZ":
                case "Ort":
                    // A missing or null string value leaves the name and address untouched. The
                    // contact keys below, by contrast, pass whatever WertText returns straight to
                    // the setter.
                    if (efi == null || efi.Wert == null) break;
                    SetAnschrift(schluessel, efi.Wert, _partner);
                    break;
                // Both VVG keys write the VVG e-mail of the partner, so the caller decides whether
                // that partner is the recipient or the broker.
                case "EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG":
                case "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG":
                    String wertEmailAdrE = _erfassungInfo.WertText();
                    _partner.SetEMailfuerVVG(wertEmailAdrE);
                    break;
                case "EMail":
                    String wertEmailAdr = _erfassungInfo.WertText();
                    _partner.SetEMail(wertEmailAdr);
                    break;
                case "Mobil":
                    String wertHandy = _erfassungInfo.WertText();
                    _partner.SetTelefonMobil(wertHandy);
                    break;
                case "Telefon":
                    String wert = _erfassungInfo.WertText();
                    // For a BT_Person the number becomes the private phone; for any other partner
                    // type it becomes the business phone.
                    if (_partner is BT_Person)
                    {
                        _partner.SetTelefonPrivat(wert);
                    }
                    else
                    {
                        _partner.SetTelefonGeschaeftlich(wert);
                    }
                    break;
                case "Telefax":
                    String wertFax = _erfassungInfo.WertText();
                    _partner.SetFax(wertFax);
                    break;

                case "Familienstand":
                    BT_Person personFamilienstand = _partner as BT_Person;
                    if (personFamilienstand == null) break;
                    String hilfsFamilienstand = _erfassungInfo.WertText();
                    // A blank or whitespace-only text clears the marital status to null instead of
                    // parsing it into the enum.
                    if (!string.IsNullOrWhiteSpace(hilfsFamilienstand))
                    {
                        personFamilienstand.Familienstand = BT_DatenAllgemein.GetEnumAusText<BT_ST_Familienstand>(hilfsFamilienstand);
                    }
                    else
                    {
                        personFamilienstand.Familienstand = null;
                    }
                    break;
                case "Staatsangehoerigkeit":
                    BT_Person personKonstante = _partner as BT_Person;
                    if (personKonstante == null) break;
                    System.String hilfsStaatsangehoerigkeit = _erfassungInfo.WertText();
                    // Unlike Familienstand, the text is converted without a blank check, so the
                    // result for empty input depends on LaenderKuerzelToEnum.
                    personKonstante.Staatsangehoerigkeit = BT_LandInfo.LaenderKuerzelToEnum(hilfsStaatsangehoerigkeit);
                    break;
                default:
                    // Unknown keys fall through to the general person setter with the original
                    // field, whatever its value type.
                    SetWertPerson(_erfassungInfo, _partner, null);
                    break;
            }
        }

        /// <summary>
        /// EFI mit Erfassung- und BT_Anchrift setzen
        /// </summary>
        /// <param name="_schluessel">Efi-Schluessel</param>
        /// <param name="_wert">Efi-Wert</param>
        /// <param name="_partner">BT_Partner</param>
        public static void SetAnschrift(String _schluessel, String _wert, BT_Partner _partner)
        {
            // Adresse
            BT_Partneranschrift partnerAnsch = _partner.Anschrift.FirstOrDefault();

            // Only the partner's first address is edited. Address keys do nothing when the partner
            // has none, because no new address is created here.
            switch (_schluessel)
            {
                case "Anrede":
                    _partner.SetAnrede(_wert);
                    BT_Person person = _partner as BT_Person;
                    if (person == null) break;
                    // The gender is derived from the salutation text: a value equal to the name of
                    // Herr_1 gives Maennlich_1, and any other value, including an empty one, gives
                    // Weiblich_2.
                    person.Geschlecht = (_wert == BT_ST_Anredeschluessel.Herr_1.ToString() ? BT_ST_Geschlecht.Maennlich_1 : BT_ST_Geschlecht.Weiblich_2);
                    break;
                case "Titel":
                    BT_Person personTitel = _partner as BT_Person;
                    if (personTitel == null) break;
                    personTitel.Titel = _wert;
                    break;
                case "Vorname":
                    BT_Person personVorname = _partner as BT_Person;
                    if (personVorname == null) break;
                    personVorname.Vorname = _wert;
                    break;
                case "Nachname":
                    // Nachname writes Name for every partner type, whereas Titel and Vorname apply
                    // only to a BT_Person.
                    _partner.Name = _wert;
                    break;
                case "NameFirma":
                    _partner.SetNameLang(_wert);
                    break;
                case "Strasse":
                    if (partnerAnsch == null) break;
                    partnerAnsch.Strasse = _wert;
                    break;
                case "Hausnummer":
                    if (partnerAnsch == null) break;
                    partnerAnsch.Hausnummer = _wert;
                    break;
                case "Laenderkuerzel":
                    if (partnerAnsch == null) break;
                    partnerAnsch.Land = BT_LandInfo.LaenderKuerzelToEnum(_wert);
                    break;
                case "PLZ":
                    if (partnerAnsch == null) break;
                    partnerAnsch.Postleitzahl = _wert;
                    break;
                case "Ort":
                    if (partnerAnsch != null)
                    {
                        // The city is cut to its first 30 characters. For example, a 35-character
                        // name keeps characters 1 to 30, while a name of exactly 30 characters is
                        // stored unchanged.
                        if (_wert != null && _wert.Length > 30)
                        {
                            _wert = _wert.Substring(0, 30);
                        }
                        partnerAnsch.Ort = _wert;
                    }
                    break;
            }
            
            // After any key, including name keys, an existing first address is marked as a private
            // address.
            if (partnerAnsch != null)
            {
                partnerAnsch.ArtID = BT_ST_Anschriftart.Privatanschrift;
            }
        }

        /// <summary>
        /// Beruf.Oberbegriff und Speziell --> Branche
        /// </summary>
        /// <param name="_kunde">BT_Person.Beruf.Branche</param>
        /// <param name="_branchenEfi">Umwandlung in Enum BT_EnumBerufsBrancheBasis</param>
        public static void SetBranche(BT_Person _kunde, BT_ErfassungsfeldInfo _branchenEfi)
        {
            // When the general branch field has been updated, the sibling BrancheSpeziell is
            // flagged so that setters that check IstSetterNichtAufrufen skip it.
            if (_branchenEfi.Schluessel.Equals("BrancheOberbegriff") && _branchenEfi.IstAktualisiert())
            {
                _branchenEfi.SetGeschwisterInfoSetterNichtAufrufen("BrancheSpeziell");
            }
            // The branch is always taken from the field passed in, whether that is the general or
            // the specific one, and it is cast from GetEnumItem.
            _kunde.Berufstaetigkeit.Branche = (BT_EnumBerufsBrancheBasis)BT_EnumBerufsBrancheBasis.GetEnumItem(_branchenEfi.WertText());
        }

        /// <summary>
        /// 1.) jede BT_Person besitzt einen Datenbankkontakt als Komposition
        /// 2.) existiert für die kompositionsverbundene Person nach Setzen der GUI-Erfassungswerte (ID-Feld !Default) mehr als eine Liste mit BT_Personen (Selbsthilfe: mehrer VP's), dann hat der Anwender die Möglichkeit im Erfassungsfeld(Schlüssel -->"ButtonAdresseUebernehmen")
        /// die Adresse der ersten BT_Person -> Komposition -> Datenbankkontakt als !Default an die übergebene Selbsthilfe-Personen als Liste: List<BT_Person>._nachPersonen --> "übernehmen"
        /// </summary>
        /// <param name="_efi">BT_ErfassungsfeldInfo, muss "ButtonAdresseUebernehmen" haben</param>
        /// <param name="_vonPerson"></param>
        /// <param name="_nachPersonen"></param>
        public static void SetAdresseUebernehmen(BT_ErfassungsfeldInfo _efi, BT_Person _vonPerson, List<BT_Person> _nachPersonen)
        {
            // The button may sit anywhere below _efi. The copy runs only when its value is true
            // and it has been updated.
            BT_ErfassungsfeldInfo efiButtonAdresseUebernehmen = _efi.SucheEindeutigenNachkommen("ButtonAdresseUebernehmen");
            if (efiButtonAdresseUebernehmen != null && efiButtonAdresseUebernehmen.WertBool() == true && efiButtonAdresseUebernehmen.IstAktualisiert())
            {
                foreach (BT_Person nachPerson in _nachPersonen)
                {
                    // The source person may be part of the target list, and it is skipped by
                    // comparing PartnerIDs.
                    if (nachPerson.PartnerID != _vonPerson.PartnerID)
                    {
                        AdresseUebernehmen(_vonPerson, nachPerson);
                    }
                }
            }
        }

        /// <summary>
        /// 1.) jede BT_Person besitzt einen Datenbankkontakt -> Komposition
        /// 2.) existiert für die kompositionsverbundene Person nach Setzen der GUI-Erfassungswerte (ID-Feld !Default) mehr als eine Liste mit BT_Personen (Selbsthilfe: mehrer VP's), dann hat der Anwender die Möglichkeit im Erfassungsfeld(Schlüssel -->"ButtonAdresseUebernehmen")
        /// die manuell erfasste "Anschrift" der ersten BT_Person -> Komposition -> Datenbankkontakt auf !Default an die übergebene Selbsthilfe-Personen als Liste: List<BT_Person>._nachPersonen --> "übernehmen"
        /// </summary>
        /// <param name="_vonPerson">Trägt den Wert mit einem Erfassungsfeldern(BT_ErfassungsfeldInfo -> "ButtonAdresseUebernehmen")</param>
        /// <param name="_nachPerson">Wird _vonPerson erfasst, dann wird auch die "Anschrift" an die _nachPerson übertragen</param>
        public static void AdresseUebernehmen(BT_Person _vonPerson, BT_Person _nachPerson)
        {
            if (_vonPerson != null && _nachPerson != null)
            {
                // The name is copied only into a target whose name is empty or whitespace, so a
                // name that was already entered is kept.
                if (!string.IsNullOrWhiteSpace(_vonPerson.Name) && string.IsNullOrWhiteSpace(_nachPerson.Name))
                {
                    _nachPerson.Name = _vonPerson.Name;
                }

                // Only the source's first address is read. When the source has none, the target's
                // addresses stay as they are.
                BT_Partneranschrift anschrift = _vonPerson.Anschrift.FirstOrDefault();
                // Sind die Erfassungsdaten der persönlichen Anschrift nicht in einer Anschrift-Komposition vorhanden, also _vonPerson, dann bleiben die vorhanden Daten erhalten. Wenn die Anschrift-Komposition vorhanden ist, die danach übergebene Person -> _nachPerson,
                // dann wird die Anschrift-Eingabe an die folgenden Erfassungs-Personen übergeben. Gibt es kein Anschrift bei _nachPerson, dann wird sie im Komp. mit der Quelle der _vonPerson Anschrift befüllt.
                if (anschrift != null)
                {
                    // A target without any address receives the source's first address as a new
                    // list entry.
                    if (_nachPerson.Anschrift.Count == 0)
                    {
                        _nachPerson.Anschrift.Add(anschrift);
                    }
                    else
                    {
                        // Otherwise every address of the target is overwritten with street, house
                        // number, country, postcode and city. Fields that are not listed, such as
                        // ArtID, keep their values.
                        foreach (BT_Partneranschrift nachAnschrift in _nachPerson.Anschrift)
                        {
                            nachAnschrift.Strasse = anschrift.Strasse;
                            nachAnschrift.Hausnummer = anschrift.Hausnummer;
                            nachAnschrift.Land = anschrift.Land;
                            nachAnschrift.Postleitzahl = anschrift.Postleitzahl;
                            nachAnschrift.Ort = anschrift.Ort;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wert setzen für TAA <see cref="SetWertTAA"/>
        /// </summary>
        /// <param name="_info">d</param>
        /// <param name="_taa">d</param>
        public void SetWertTAAObj(BT_ErfassungsfeldInfo _info, object _taa)
        {
            BT_TAA taa = _taa as BT_TAA;
            // A null argument is passed on to SetWertTAA as null. Only a non-null object that is
            // not a BT_TAA is logged and thrown as an error.
            if ((_taa != null) && (taa == null))
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "setWertTAA benötigt BT_TAA"));
                Log4BT.Fehler(BT_LogBereich.OF, ex, "setWertTAA benötigt BT_TAA");
                throw ex;
            }

            SetWertTAA(_info, taa);
        }

        /// <summary>
        /// Unlike SetWertTAAObj, a null argument is also rejected, because the type test fails for
        /// null.
        /// </summary>
        public void SetWertIstErziehungsberechtigtObj(BT_ErfassungsfeldInfo _erfassungsfeldinfo, object _erwachsen)
        {
            // The argument must be a person; it is set as legal guardian for every insured
            // child of the application.
            if (!(_erwachsen is BT_Person))
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "SetWertIstErziehungsberechtigtObj benötigt BT_Person"));
                Log4BT.Fehler(BT_LogBereich.OF, ex, "SetWertIstErziehungsberechtigtObj benötigt BT_Person");
                throw ex;
            }
            // Whether an insured person counts as a child is decided by IstKind against the
            // application. When there are no children, only the type check takes effect.
            foreach (var kind in GetVersichertePersonen().Where(vp => vp.IstKind(Antrag)))
            {
                SetWertIstErziehungsberechtigt(_erfassungsfeldinfo, (BT_Person)_erwachsen, kind);
            }
        }

        #endregion
    }
}
