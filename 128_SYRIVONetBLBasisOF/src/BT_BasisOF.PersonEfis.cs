/*
 * Builds the input-field descriptors (BT_ErfassungsfeldInfo) for a person's or partner's data:
 * salutation and title, names, occupation status, e-mail, country, postcode and city, federal
 * state, church tax, marital status, the single-parent flag and tax rates. Some methods attach a
 * field to a parent group through AddTo, passing getter and setter delegates bound to the person
 * object. Other methods return the field unattached, and the caller places it. The address and
 * country logic reads the instance's TAA at call time, so read-only, update and default behaviour
 * can change with the TAA set at that moment. Preset values are matched to a field by its
 * Schluessel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sach;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using Resource = SYRIVO.Net.BL.Basis.Properties.Resource;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Das BT_BasisOF ist die Schnittstelle, aus der primär die grafische
    /// Bedienoberfläche die Schaltflächen, Kontrollkästchen, Anzeigefelder
    /// und Auswahllisten gefüllt werden.
    /// </summary>
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {

        #region PersonArt

        /// <summary>
        /// Fuegt die AnredeTitel-Erfassungsfelder dem übergebenen Parameter hinzu
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        public void AnredeTitelEfisHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
        {
            // A container field that holds no person value of its own. The Anrede and Titel fields
            // are nested under it rather than placed directly in _gruppe.
            var anredeTitel = new BT_ErfassungsfeldInfo<string>
                                  {Schluessel = "AnredeTitel",
                                      AnzeigeText = "Anrede Titel",
                                      Typ = BT_Typ.TextBox,
                                  };
            // The container is added to _gruppe without getter or setter delegates; only its
            // children are bound to _person.
            anredeTitel.AddTo(_gruppe);

            // Anrede-ComboBox
            var anrede = BT_ErfassungsfeldFabrik.InfoComboBox("Anrede", "Anrede", BT_Auswahllisten.AnredeComboboxHerrFrau);
            anrede.PflichtFeld = false;
            anrede.Uid = "kundeAnredeTitel";
            anrede.Max = GetMaxFeldlaenge("Anrede", typeof(BT_Person));
            // The default salutation follows the person's gender: Maennlich_1 gives Herr_1 and
            // Weiblich_2 gives Frau_2. Any other gender leaves StandardWert unset, so no
            // salutation is preselected.
            switch (_person.Geschlecht)
            {
                case BT_ST_Geschlecht.Maennlich_1:
                    anrede.StandardWert = BT_ST_Anredeschluessel.Herr_1.ToString();
                    break;
                case BT_ST_Geschlecht.Weiblich_2:
                    anrede.StandardWert = BT_ST_Anredeschluessel.Frau_2.ToString();
                    break;
            }

            // Anrede is bound with both GetWertPersonObj and SetWertPersonObj, so edits go back to
            // the person through the setter.
            anrede.AddTo(anredeTitel, _person,
                         GetWertPersonObj,
                         SetWertPersonObj, false);
            // Titel
            BT_ErfassungsfeldInfo<string> titel = BT_ErfassungsfeldFabrik.InfoString("Titel", "Titel");
            titel.PflichtFeld = false;
            titel.Uid = "kundeTitel";
            titel.Max = GetMaxFeldlaenge("Titel", typeof(BT_Person));
            // Titel is bound only with the getter, unlike Anrede just above.
            titel.AddTo(anredeTitel, _person, GetWertPersonObj);
        }
        /// <summary>
        /// Fuegt die Vornamen-Erfassungsfelder dem übergebenen Parameter hinzu
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        /// <param name="_pflichtfeld"></param>
        public void VornameEfiHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe, bool _pflichtfeld = false)
        {
            BT_ErfassungsfeldInfo<string> vorName = BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname");
            // Optional unless the caller passes true for _pflichtfeld. The Uid "kundeVorname"
            // identifies the field on the surface.
            vorName.PflichtFeld = _pflichtfeld;
            vorName.Uid = "kundeVorname";
            vorName.Max = GetMaxFeldlaenge("Vorname", typeof(BT_Person));
            DatenpaareFuerFeldlaenge5Hinzufuegen(vorName);
            vorName.AddTo(_gruppe, _person, GetWertPersonObj);
        }
        /// <summary>
        /// Fuegt die Nachname-Erfassungsfelder dem übergebenen Parameter hinzu
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        /// <param name="_pflichtfeld"></param>
        public void NachnameEfiHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe, bool _pflichtfeld = false)
        {
            BT_ErfassungsfeldInfo<string> nachName = BT_ErfassungsfeldFabrik.InfoString("Nachname", "Nachname");
            nachName.PflichtFeld = _pflichtfeld;
            nachName.Uid = "kundeNachname";
            // The maximum length comes from the person's "Name" property, not from a property
            // called "Nachname", although the field key is "Nachname".
            nachName.Max = GetMaxFeldlaenge("Name", typeof(BT_Person));
            DatenpaareFuerFeldlaenge5Hinzufuegen(nachName);
            nachName.AddTo(_gruppe, _person, GetWertPersonObj);
        }

        /// <summary>
        /// Fuegt die Berufsstand-Erfassungsfelder dem übergebenen Parameter hinzu
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        public void BerufsstandEfiHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
        {
            // The choice list is built from BT_BerufsstandInfo.EinheitlicheListeLeben and copied
            // into a list. The field has no Max and no default value.
            var stellungImBeruf = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Berufsstand",
                AuswahlListe = BT_BerufsstandInfo.EinheitlicheListeLeben().ToList(),
                AnzeigeText = "Berufsstand",
                Uid = "kundeStellungImBeruf",
                PflichtFeld = false
            };
            stellungImBeruf.AddTo(_gruppe, _person, GetWertPersonObj);
        }

        /// <summary>
        /// Works out the expander heading for a person's address block by comparing PartnerIDs with
        /// the product's insured and co-insured persons. A null product or person, or a person
        /// matching neither, gives an empty string. The insured person is checked first, so if both
        /// share the PartnerID the first branch wins.
        /// </summary>
        public static string GetExpanderUeberschriftFuerAnschriftEfi(BT_Elementarprodukt _hv, BT_Person _person)
        {
            var expanderTitel = string.Empty;

            if (_hv == null || _person == null)
            {
                return expanderTitel;
            }

            // Schutzbrief
            if ((_hv.VersichertePerson != null) && (_person.PartnerID == _hv.VersichertePerson.PartnerID))
            {
                // Example for a Biene Maja product: with a provider it becomes "1. Versicherte
                // Person (Mitversicherter Versorger)", otherwise "1. Versicherte Person (Kind)".
                expanderTitel = "1. Versicherte Person";

                // Biene Maja
                if (_hv.IstBieneMaja())
                {
                    if (_hv.IstJuniorSchutzBriefEinVersorger())
                    {
                        expanderTitel += " (Mitversicherter Versorger)";
                    }
                    else
                    {
                        expanderTitel += " (Kind)";
                    }
                }
                    // VBU wird nicht extra angezeigt
                else if ((_hv.MitversichertePerson == null) || _hv.HatHinterbliebenenrente())
                {
                    // Outside Biene Maja, the numbering is dropped when there is no co-insured
                    // person or when a survivor's pension is included. If a co-insured person
                    // exists without a survivor's pension, the heading stays "1. Versicherte
                    // Person".
                    expanderTitel = "Versicherte Person";
                }
            }
            else if ((_hv.MitversichertePerson != null) && (_person.PartnerID == _hv.MitversichertePerson.PartnerID))
            {
                // For a Biene Maja product, " (Kind)" is appended only when there is a provider;
                // otherwise the heading stays "2. Versicherte Person". A survivor's pension
                // outside Biene Maja renames it to "Mitversicherte Person".
                expanderTitel = "2. Versicherte Person";
                // Biene Maja
                if (_hv.IstBieneMaja())
                {
                    if (_hv.IstJuniorSchutzBriefEinVersorger())
                    {
                        expanderTitel += " (Kind)";
                    }
                }
                else if (_hv.HatHinterbliebenenrente())
                {
                    expanderTitel = "Mitversicherte Person";
                }
            }
            return expanderTitel;
        }

        public BT_ErfassungsfeldInfo<string> GetEMailErfassungsfeld(BT_Partner _partner)
        {
            // Uses the generic string field, unlike EmailadresseEfiHinzufuegen: no Uid, no Max and
            // no address validation.
            return GetStringErfassungsfeld("EMail", "E-Mail", _partner);
        }

        public static BT_ErfassungsfeldInfo<string> GetStaatsangehoerigkeitEfi(BT_Partner _person)
        {
            // Returned unattached and not bound to a person, so the caller must add it to a group.
            // Germany is the default nationality.
            var erfassungsfeld = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Staatsangehoerigkeit",
                AnzeigeText = "Staatsangehörigkeit",
                AuswahlListe = BT_LandInfo.NationalitaetenListe,
                StandardWert = BT_ST_Laenderkennzeichen.Deutschland_D.ToString()                
            };
            DatenpaareFuerFeldlaenge6Hinzufuegen(erfassungsfeld);
            return erfassungsfeld;

        }

        /// <summary>
        /// Fuegt die EMail-Erfassungsfelder dem übergebenen Parameter hinzu
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        public void EmailadresseEfiHinzufuegen(BT_Partner _person, BT_ErfassungsfeldInfo _gruppe)
        {
            BT_ErfassungsfeldInfo<string> email = new BT_ErfassungsfeldInfo<string>
                                                      {
                                                          Schluessel = "EMail",
                                                          AnzeigeText = "E-Mail",
                                                          Uid = "kundeEmail",
                                                          Max = GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung))
                                                      };
            // A null or empty address gets no message. A non-empty address that fails
            // IstEmailAdresseGueltig gets an error if the field is mandatory at this point,
            // otherwise a warning. This check runs before PflichtFeld is set on the following
            // lines.
            if (!String.IsNullOrEmpty(_person.EMail()) && !IstEmailAdresseGueltig(_person.EMail()))
            {
                if (email.PflichtFeld)
                {
                    email.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.E_Plausibilitaet, Resource.FehlerEmailadresseFalsch));
                }
                else if (!email.PflichtFeld)
                {
                    email.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.E_Plausibilitaet, Resource.FehlerEmailadresseFalsch));
                }
            }
            // After validation the field is marked for update and set to optional, whatever the
            // branch above decided.
            email.UpdateNoetig = true;
            email.PflichtFeld = false;
            DatenpaareFuerFeldlaenge6Hinzufuegen(email);
            email.AddTo(_gruppe, _person, GetWertPersonObj);
        }

        /// <summary>
        /// Fuegt die Anschrift-Erfassungsfelder dem übergebenen Parameter hinzu
        /// </summary>
        public void LandPlzOrtEfisHinzufuegen(BT_Partner partner, BT_ErfassungsfeldInfo elterninfo, bool pflichtfeld = false, bool hauptwohnsitz = false, bool istBavArbeitgeber = false, bool istDv = false, bool istAuslandsreise = false, bool pruefen = false)
        {
            // hauptwohnsitz only changes the label; the fields underneath are the same either way.
            var anschriftAnzeigeText = hauptwohnsitz ? "Land PLZ Ort (Hauptwohnsitz)" : "Land PLZ Ort";
            // A TextLabel group whose Wert is its own key. The country, postcode and city fields
            // are attached under it, not directly under elterninfo.
            var anschriftGruppe = new BT_ErfassungsfeldInfo<string>
                                      {
                                          Schluessel = "LandPlzOrt",
                                          AnzeigeText = anschriftAnzeigeText,
                                          Typ = BT_Typ.TextLabel,
                                          PflichtFeld = pflichtfeld,
                                          Wert = "LandPlzOrt"
                                      };
            anschriftGruppe.AddTo(elterninfo);

            var laenderkuerzel = new BT_ErfassungsfeldInfo<string>
                                     {
                                         Schluessel = "Laenderkuerzel",
                                         AnzeigeText = "Land",
                                         Uid = "kundeLand",
                                         AuswahlListe = BT_LandInfo.GetListeLand(istBavArbeitgeber, istDv),
                                         PflichtFeld = pflichtfeld
                                     };
            DatenpaareFuerFeldlaenge6Hinzufuegen(laenderkuerzel);

            // GDV 3.0 Int - Bei Übergabe eines KB oder BKV Angebots ist eine Vorbelegung der Inland möglich
            if (istDv || TAA != null && TAA.IstBKv())
            {
                laenderkuerzel.UpdateNoetig = true;
            }

            // GDV 3.0 Int - Bei Auslandsreise oder Übergabe eines KB oder BKV Angebots ist das Feld nur lesend
            if (istAuslandsreise || TAA != null && TAA.IstBKv())
            {
                laenderkuerzel.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // String statt BT_ST_Laenderkennzeichen wegen Enumprobleme im DTO
            string standardWert = BT_ST_Laenderkennzeichen.Deutschland_D.ToString();
            // ausser bei Kundenrechner, hier soll kein Standardwert vorbelegt werden
            if (TAA != null && TAA.IstKundenrechner())
            {
                standardWert = null;
            }

            // Passes standardWert to AddTo along with the getter, the setter and false. The check
            // below reads the field's text only after this binding.
            laenderkuerzel.AddTo(anschriftGruppe, partner, GetWertPersonObj, standardWert,
                                 SetWertPersonObj, false);

            // GDV 3.0 Int - Für Kunden- und BKV-Rechner funktioniert nur DE
            if (TAA != null)
            {
                if (TAA.IstKundenrechner() || TAA.IstBKv())
                {
                    // For customer-calculator or BKV contexts, any country text that differs from
                    // Deutschland_D's string gets an error. That includes an empty value, which is
                    // possible when the customer-calculator default was null.
                    if (laenderkuerzel.WertText() != BT_ST_Laenderkennzeichen.Deutschland_D.ToString())
                    {
                        laenderkuerzel.AddMeldung(
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                    BT_ST_Meldung.E_ZALRORIX,
                                                                                    "Der Antragsabschluss ist nur möglich mit einem Wohnsitz innerhalb Deutschlands"));
                    }
                }
            }
            var postleitzahl = new BT_ErfassungsfeldInfo<string>
                                   {
                                       Schluessel = "PLZ",
                                       AnzeigeText = "PLZ",
                                       Uid = "kundePLZ",
                                       PflichtFeld = pflichtfeld,
                                       Max = GetMaxFeldlaenge("Postleitzahl", typeof(BT_Partneranschrift))
                                   };
            // The postcode's maximum length comes from BT_Partneranschrift.Postleitzahl.
            DatenpaareFuerFeldlaenge2Hinzufuegen(postleitzahl);
            postleitzahl.AddTo(anschriftGruppe, partner, GetWertPersonObj);

            var ortsname = new BT_ErfassungsfeldInfo<string>
                               {
                                   Schluessel = "Ort",
                                   AnzeigeText = "Ort",
                                   Uid = "kundeOrt",
                                   PflichtFeld = pflichtfeld,
                                   Max = GetMaxFeldlaenge("Ort", typeof(BT_Partneranschrift))
                               };
            DatenpaareFuerFeldlaenge5Hinzufuegen(ortsname);
            // Only when pruefen is true, the first address with a non-empty Ort is checked; this
            // is not necessarily the address being edited. A single digit anywhere, e.g. "Berlin
            // 10", triggers the error. Here partner.Anschrift must be non-null.
            if (pruefen)
            {
                // Ort kann keine Zahlen enthalten
                var bt_Partneranschrift = partner.Anschrift.FirstOrDefault(a => !String.IsNullOrEmpty(a.Ort));
                if (bt_Partneranschrift != null)
                    if (bt_Partneranschrift.Ort.Any(o => char.IsDigit(o)))
                    {
                        ortsname.AddMeldung(
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                    BT_ST_Meldung.E_Plausibilitaet,
                                                                                    "Bitte geben Sie keine Ziffern ein."));
                    }
            }
            // The city field is attached whether or not the check added a message.
            ortsname.AddTo(anschriftGruppe, partner, GetWertPersonObj);
        }

        /// <summary>
        /// Liefert Stringfelder, wertet aber Person oder Taträger teilweise je nach Eigenschaft aus.
        /// </summary>
        /// <param name="_personSchluessel"></param>
        /// <param name="_anzeigeText"></param>
        /// <param name="_partner"></param>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo<string> GetStringErfassungsfeld(string _personSchluessel, string _anzeigeText, BT_Partner _partner)
        {
            // Builds a bare string field with key and label only: no Uid, no Max and not added to
            // a group. Filling the value is left to GetWertOderStandardPerson with this field and
            // the partner.
            var efi = new BT_ErfassungsfeldInfo<string> { Schluessel = _personSchluessel, AnzeigeText = _anzeigeText };
			GetWertOderStandardPerson(efi, _partner);
            return efi;
        }

        public BT_ErfassungsfeldInfo<string> GetTelefonErfassungsfeld(BT_Partner _partner)
        {
            // The telephone, mobile and fax getters differ only in key and label and share the
            // same generic path.
            return GetStringErfassungsfeld("Telefon", "Telefon", _partner);
        }

        public BT_ErfassungsfeldInfo<string> GetMobilErfassungsfeld(BT_Partner _partner)
        {
            return GetStringErfassungsfeld("Mobil", "Mobil", _partner);
        }

        public BT_ErfassungsfeldInfo<string> GetFaxErfassungsfeld(BT_Partner _partner)
        {
            // The key is "Telefax" while the label shown is "Fax".
            return GetStringErfassungsfeld("Telefax", "Fax", _partner);
        }

        /// <summary>
        /// Liefert ein Bundesland-Erfassungsfeld - nur für lebende Personen - mit
        /// Voreinstellung
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_person"></param>
        /// <param name="_voreinstellungen"></param>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<string> BundeslandEfiHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            BT_Person _person,
            List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // Defaults to Hamburg, optional and not marked for update. Unlike most fields here it
            // binds with GetWertNurPersonObj and SetWertNurPersonObj.
            var efi = new BT_ErfassungsfeldInfo<string>
                          {
                              Schluessel = "Bundesland",
                              AnzeigeText = "Bundesland",
                              AuswahlListe = BT_Auswahllisten.Bundeslaender,
                              StandardWert = BT_ST_Bundesland.Hamburg_HBG.ToString(),
                              UpdateNoetig = false,
                              PflichtFeld = false
                          };
            // For civil servants the field is marked for update and relabelled as the state of the
            // place of work. A null person keeps the plain label.
            if (_person != null && _person.IstBeamter())
            {
                efi.UpdateNoetig = true;
                efi.AnzeigeText = "Bundesland (Arbeitsort)";
            }
            // Presets are applied after the Hamburg default has been set on the field.
            BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);
            efi.AddTo(_gruppe, _person, GetWertNurPersonObj, SetWertNurPersonObj, false);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> KirchensteuerEfiHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            BT_Person _person)
        {
            // A mandatory nullable-bool field whose default is false rather than null.
            var efi = new BT_ErfassungsfeldInfo<bool?>
                          {
                              Schluessel = "Kirchensteuer",
                              AnzeigeText = "Kirchensteuer",
                              PflichtFeld = true,
                              UpdateNoetig = false,
                              StandardWert = false
                          };
            efi.AddTo(_gruppe, _person, GetWertNurPersonObj, SetWertNurPersonObj, false);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<string> GetFamilienstandEfi(BT_Partner _person)
        {
            // Returned unattached and without a bound value. The default is the key of
            // BT_FamilienstandInfo.Ledig, and the list comes from ListeVorgabeFamilienstand.
            var efi = new BT_ErfassungsfeldInfo<string>
                          {
                              Schluessel = "Familienstand",
                              AnzeigeText = "Familienstand",
                              AuswahlListe = BT_FamilienstandInfo.ListeVorgabeFamilienstand().ToList(),
                              StandardWert = BT_FamilienstandInfo.Ledig.Schluessel,
                              UpdateNoetig = false,
                              PflichtFeld = false
                          };

            return efi;
        }

        public static void AlleinerziehendJNEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Person _person,
                                                           BT_TAA _taa)
        {
            // A null person or group returns silently without adding anything.
            if (_person == null)
            {
                return;
            }
            if (_gruppe == null)
            {
                return;
            }
            var hatKinder = BT_Basis.HatKinder(_person, _taa);
            var hatSteuerrechnungsartGrundtabelle = _person.HatSteuerrechnungsartGrundtabelle();
            // The field only appears when the person has children, according to HatKinder with the
            // given TAA, and uses the basic tax table. Otherwise nothing is added.
            if (hatKinder && hatSteuerrechnungsartGrundtabelle)
            {
                // Mandatory with a null default, so the user must make a yes or no choice.
                var efi = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "AlleinerziehendJN",
                    AnzeigeText = "Alleinerziehend",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    StandardWert = null
                };
                efi.AddTo(_gruppe, _person, GetWertNurPersonObj, SetWertNurPersonObj, false);
            }
        }

        public static BT_ErfassungsfeldInfo<int?> GetSteuersatzAktivenphaseEfi(BT_Person person, List<BT_ErfassungsfeldInfo> voreinstellungen = null)
        {
            // A percentage in the range 0 to 60. It is returned unattached and not bound to the
            // person.
            var efi = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "SteuersatzAktiv",
                AnzeigeText = "Steuersatz Aktivenphase",
                Einheit = "%",
                UpdateNoetig = false,
                Min = 0,
                Max = 60
            };

            // A null or empty preset list leaves StandardWert unset. Otherwise List.Find takes the
            // first preset whose Schluessel is "SteuersatzAktiv", and its number becomes the
            // default.
            if (voreinstellungen != null && voreinstellungen.Count > 0)
            {
                var stuersatzAktivEfi = voreinstellungen.Find(voreinstellungEfi => voreinstellungEfi.Schluessel == efi.Schluessel);

                if (stuersatzAktivEfi != null)
                {
                    efi.StandardWert = stuersatzAktivEfi.WertZahl();
                }
            }
            return efi;
        }

        public static BT_ErfassungsfeldInfo<int?> GetSteuersatzRentenphaseEfi(List<BT_ErfassungsfeldInfo> voreinstellungen = null)
        {
            // Same shape as the active-phase field, but keyed "SteuersatzRente" with no person
            // parameter.
            var efi = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "SteuersatzRente",
                AnzeigeText = "Steuersatz Rentenphase",
                Einheit = "%",
                UpdateNoetig = false,
                Min = 0,
                Max = 60
            };

            if (voreinstellungen != null && voreinstellungen.Count > 0)
            {
                // Only the first preset with the key "SteuersatzRente" is used. Without a match
                // the field keeps no default.
                var steuersatzRenteEfi = voreinstellungen.Find(voreinstellungEfi => voreinstellungEfi.Schluessel == efi.Schluessel);

                if (steuersatzRenteEfi != null)
                {
                    efi.StandardWert = steuersatzRenteEfi.WertZahl();
                }
            }
            return efi;
        }

        #endregion

    }
}
