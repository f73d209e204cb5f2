/*
 * Models an intermediary (BT_Vermittler) and three shared message bases for requests, responses
 * and process errors, all carrying both DataContract and XmlSerializer attributes. The
 * intermediary keeps its identifiers in private fields behind validating setters. Branch data,
 * sales channel and further intermediary type live instead in an extension object, reached through
 * one private accessor that creates or converts it on demand. Branch data comes either from a data
 * adapter keyed by an identifier or from a fixed per-user registry key, and either path can also
 * fill a supplied agency person with name, address and contact entries. Cooperation partners are
 * not stored on the intermediary; they are found in, and added to, a business transaction by
 * matching relationships against that transaction's first intermediary's PartnerID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using Microsoft.Win32;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Allgemein {
    /// <summary>
    /// BT_Vermittler
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Vermittler", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_Vermittler : BT_Objekt {
        #region Felder

        [XmlIgnore]
        private string m_VermittlernummerVU;

        [XmlIgnore]
        private string m_VermittlernummerVM;

        [XmlIgnore]
        private string m_PartnerID;

        [XmlIgnore]
        private string m_IHKRegistrierungsnummer;

        /// <summary>
        /// Nullable so an unknown activity label can be kept as "no value": mapArtDerTaetigkeit
        /// returns null for any text it does not recognise.
        /// </summary>
        [XmlIgnore]
        private BT_ST_Vermittlerart? m_Art;

        /// <summary>
        /// Stays null until the Vermittlerrolle getter first runs, which creates an empty list.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Vermittlerrolle> m_Vermittlerrolle;

        #endregion

        #region Methoden

        /// <summary>
        /// Creates an empty branch data object on first use so the value always has a container.
        /// Reading Niederlassungsdaten goes through VermittlerErweiterung, which may itself create
        /// or convert the extension first.
        /// </summary>
        public void SetInkassostelle(string _inkassoStelle) {
            if (Niederlassungsdaten == null) {
                Niederlassungsdaten = new BT_Niederlassungsdaten();
            }

            Niederlassungsdaten.Inkasso = _inkassoStelle;
        }

        /// <summary>
        /// Yields an empty string instead of null when no branch data exists. Even this null check
        /// reads through VermittlerErweiterung, so a mere read attaches a new empty extension when
        /// Erweiterung was null.
        /// </summary>
        public string GetInkassostelle() {
            if (Niederlassungsdaten == null) {
                return string.Empty;
            }

            return Niederlassungsdaten.Inkasso;
        }

        /// <summary>
        /// Same lazy-create pattern as SetInkassostelle; the value ends up in the extension, not in
        /// a field of this class.
        /// </summary>
        public void SetBetreuungsstelle(string _betreuungsStelle) {
            if (Niederlassungsdaten == null) {
                Niederlassungsdaten = new BT_Niederlassungsdaten();
            }

            Niederlassungsdaten.Betreuung = _betreuungsStelle;
        }

        /// <summary>
        /// Empty string, never null, when branch data is absent; a stored null Betreuung is still
        /// returned as null.
        /// </summary>
        public string GetBetreuungsstelle() {
            if (Niederlassungsdaten == null) {
                return string.Empty;
            }

            return Niederlassungsdaten.Betreuung;
        }

        /// <summary>
        /// Order matters: the data-adapter overload of Lade later assigns a fresh branch data
        /// object that leaves Registergericht unset, so a value written here before that call is
        /// lost.
        /// </summary>
        public void SetRegistergericht(string _registergericht) {
            if (Niederlassungsdaten == null) {
                Niederlassungsdaten = new BT_Niederlassungsdaten();
            }

            Niederlassungsdaten.Registergericht = _registergericht;
        }

        /// <summary>
        /// Writes the property as it is spelled on BT_Niederlassungsdaten; the registry overload of
        /// Lade fills the same property from the entry "Geschaeftsfuehrer".
        /// </summary>
        public void SetGeschaeftsfuehrer(string _geschaeftsfuehrer) {
            if (Niederlassungsdaten == null) {
                Niederlassungsdaten = new BT_Niederlassungsdaten();
            }

            Niederlassungsdaten.Geschaerftsfuehrer = _geschaeftsfuehrer;
        }

        /// <summary>
        /// Both Lade overloads overwrite this value with their own source, so calling it before
        /// Lade has no lasting effect.
        /// </summary>
        public void SetErfasser(string _erfasser) {
            if (Niederlassungsdaten == null) {
                Niederlassungsdaten = new BT_Niederlassungsdaten();
            }

            Niederlassungsdaten.Erfasser = _erfasser;
        }

        /// <summary>
        /// Empty string when there is no branch data object.
        /// </summary>
        public string GetErfasser() {
            if (Niederlassungsdaten == null) {
                return string.Empty;
            }

            return Niederlassungsdaten.Erfasser;
        }

        /// <summary>
        /// Creates the container on demand like the other setters.
        /// </summary>
        public void SetAuswerter(string _auswerter) {
            if (Niederlassungsdaten == null) {
                Niederlassungsdaten = new BT_Niederlassungsdaten();
            }

            Niederlassungsdaten.Auswerter = _auswerter;
        }

        /// <summary>
        /// Empty string when there is no branch data object.
        /// </summary>
        public string GetAuswerter() {
            if (Niederlassungsdaten == null) {
                return string.Empty;
            }

            return Niederlassungsdaten.Auswerter;
        }

        /// <summary>
        /// Both Lade overloads replace this value from their source.
        /// </summary>
        public void SetEigeneAgentur(string _eigeneAgentur) {
            if (Niederlassungsdaten == null) {
                Niederlassungsdaten = new BT_Niederlassungsdaten();
            }

            Niederlassungsdaten.EigeneAgentur = _eigeneAgentur;
        }

        /// <summary>
        /// Loads through the data adapter without touching any agency person.
        /// </summary>
        public void Lade(string _obtKennung) {
            Lade(_obtKennung, null);
        }

        /// <summary>
        /// The cast picks the registry overload; a bare null would be ambiguous between
        /// Lade(string) and Lade(BT_JuristischePerson).
        /// </summary>
        public void Lade() {
            Lade((BT_JuristischePerson) null);
        }

        /// <summary>
        /// The adapter is disposed as soon as the record is returned; every later step works only
        /// on that entity.
        /// </summary>
        public void Lade(string _obtKennung, BT_JuristischePerson _agentur) {
            INiederlassungsDatenEntitaet nlDaten;
            using(var da = new dbOnlineBTNldDataAdapter()) {
                nlDaten = da.GetNiederlassungsDaten(_obtKennung);
            }

            // Only five branch fields are taken over. Geschaerftsfuehrer, Registergericht and
            // HaftungsdachpartnerDerFFPB stay at their defaults in the new object, and anything
            // set earlier through the Set methods is dropped once it is assigned below.
            var nlErgebnis = new BT_Niederlassungsdaten {
                                                            Auswerter = nlDaten.Auswerter,
                                                            Erfasser = nlDaten.Erfasser,
                                                            Betreuung = nlDaten.Betreuung,
                                                            Inkasso = nlDaten.Inkasso,
                                                            EigeneAgentur = nlDaten.EigeneAgentur
                                                        };

            // Art runs first, so if a later validating setter throws, Art is already changed but
            // Niederlassungsdaten is not.
            Art = mapArtDerTaetigkeit(nlDaten.ArtDerTaetigkeit);
            // VM number comes from Verkaeufer and VU number from Abschluss. Both setters throw
            // BT_Exception on an invalid non-null value, which stops the remaining assignments.
            VermittlernummerVM = nlDaten.Verkaeufer;
            VermittlernummerVU = nlDaten.Abschluss;
            Niederlassungsdaten = nlErgebnis;
            IHKRegistrierungsnummer = nlDaten.RegistrierungsNr;

            // Agency data is appended, not replaced: each call adds another address and up to
            // three contact entries, so loading twice into the same person duplicates them.
            if (_agentur != null) {
                _agentur.Name = nlDaten.FirmenName;
                _agentur.Anschrift.Add(new BT_Partneranschrift {
                                                                   Strasse = nlDaten.Strasse,
                                                                   Postleitzahl = nlDaten.Plz,
                                                                   Ort = nlDaten.Wohnort
                                                               });

                // Empty values add no entry. For example, an empty Telefon with filled Fax and
                // Email yields two entries, fax first and then e-mail, in the fixed order phone,
                // fax, e-mail.
                if (!nlDaten.Telefon.Equals(string.Empty)) {
                    _agentur.Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung {
                                                                                               ArtID = BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20,
                                                                                               Kommunikationsadresse = nlDaten.Telefon
                                                                                           });
                }

                if (!nlDaten.Fax.Equals(string.Empty)) {
                    _agentur.Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung {
                                                                                               ArtID = BT_ST_Kommunikationstyp.Telefax_40,
                                                                                               Kommunikationsadresse = nlDaten.Fax
                                                                                           });
                }

                if (!nlDaten.Email.Equals(string.Empty)) {
                    _agentur.Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung {
                                                                                               ArtID = BT_ST_Kommunikationstyp.EMail_50,
                                                                                               Kommunikationsadresse = nlDaten.Email
                                                                                           });
                }
            }
        }

        /// <summary>
        /// OpenSubKey with one argument opens the key read-only and returns null when it is absent.
        /// That null becomes a plain Exception before any property changes. The using block
        /// disposes the key only after every value has been read.
        /// </summary>
        public void Lade(BT_JuristischePerson _agentur) {
            // Registry
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Evrador\\Niederlassungsdaten")) {
            if (key == null) {
                throw new Exception("Keine Niederlassungsdaten in Registry gefunden.");
            }

            // Unlike the data-adapter path, this also fills Geschaerftsfuehrer, Registergericht
            // (from "HandelsregisterNr") and the boolean flag. The flag is true only for the exact
            // string "1"; a numeric registry value 1 comes back empty from getReqValue and gives
            // false.
            var nlErgebnis = new BT_Niederlassungsdaten {
                                                            Auswerter = getReqValue(key, "Auswerter"),
                                                            Betreuung = getReqValue(key, "Betreuung"),
                                                            EigeneAgentur = getReqValue(key, "Eigen"),
                                                            Erfasser = getReqValue(key, "MitarbeiterName"),
                                                            Geschaerftsfuehrer = getReqValue(key, "Geschaeftsfuehrer"),
                                                            HaftungsdachpartnerDerFFPB = getReqValue(key, "haftffpd").Equals("1"),
                                                            Inkasso = getReqValue(key, "Inkasso"),
                                                            Registergericht = getReqValue(key, "HandelsregisterNr")
                                                        };

            // Registry entry names differ from property names: MitarbeiterNummer feeds
            // VermittlernummerVM, Abschluss feeds VermittlernummerVU and RegisNr feeds the IHK
            // number. Missing entries arrive as empty strings, not null.
            Art = mapArtDerTaetigkeit(getReqValue(key, "ArtderTaetigk"));
            VermittlernummerVM = getReqValue(key, "MitarbeiterNummer");
            VermittlernummerVU = getReqValue(key, "Abschluss");
            Niederlassungsdaten = nlErgebnis;
            IHKRegistrierungsnummer = getReqValue(key, "RegisNr");

            // Three name lines come from AgenturName_1 to _3; missing ones become empty strings
            // rather than leaving earlier values alone.
            if (_agentur != null) {
                _agentur.Name = getReqValue(key, "AgenturName_1");
                _agentur.Namenszusatz1 = getReqValue(key, "AgenturName_2");
                _agentur.Namenszusatz2 = getReqValue(key, "AgenturName_3");
                _agentur.Anschrift.Add(new BT_Partneranschrift {
                                                                   Strasse = getReqValue(key, "Strasse"),
                                                                   Postleitzahl = getReqValue(key, "Plz"),
                                                                   Ort = getReqValue(key, "Ort")
                                                               });

                // Each contact entry is read twice, once for the emptiness test and once for the
                // stored value.
                if (!getReqValue(key, "Telefon").Equals(string.Empty)) {
                    _agentur.Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung {
                                                                                               ArtID = BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20,
                                                                                               Kommunikationsadresse = getReqValue(key, "Telefon")
                                                                                           });
                }

                if (!getReqValue(key, "Fax").Equals(string.Empty)) {
                    _agentur.Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung {
                                                                                               ArtID = BT_ST_Kommunikationstyp.Telefax_40,
                                                                                               Kommunikationsadresse = getReqValue(key, "Fax")
                                                                                           });
                }

                if (!getReqValue(key, "Email").Equals(string.Empty)) {
                    _agentur.Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung {
                                                                                               ArtID = BT_ST_Kommunikationstyp.EMail_50,
                                                                                               Kommunikationsadresse = getReqValue(key, "Email")
                                                                                           });
                }
            }
            }
        }

        /// <summary>
        /// Liefert die Kooperationspartner
        /// </summary>
        /// <returns>Partner</returns>
        public List<BT_Partner> GetKooperatoren(BT_Geschaeftsvorgang _daten) {
            // Collects partners holding a Kooperationspartner_91 relationship whose PartnerID
            // equals that of the transaction's first intermediary. Results keep the order of
            // Partnerliste.
            var ergebnis = new List<BT_Partner>();
            // Only the first intermediary returned by GetVermittler is considered; any further
            // intermediaries are ignored.
            var vermittlerAlsPartner = _daten.GetVermittler().FirstOrDefault();

            // Any one matching relationship is enough, and a partner with several matching
            // relationships is still added once, because filtering is per partner.
            ergebnis.AddRange(_daten.Partnerliste().Where(p => p.Partnerbeziehung.Any(pb => pb.Art == BT_EnumPartnerbeziehungErweitert.Kooperationspartner_91 && pb.PartnerID == vermittlerAlsPartner.PartnerID)));

            return ergebnis;
        }

        /// <summary>
        /// Liefert den ersten Kooperationspartner
        /// </summary>
        /// <returns>Partner</returns>
        public BT_Partner GetKooperator1(BT_Geschaeftsvorgang _daten) {
            // Null when no partner matches.
            return GetKooperatoren(_daten).FirstOrDefault();
        }

        /// <summary>
        /// Liefert den zweiten Kooperationspartner
        /// </summary>
        /// <returns>Partner</returns>
        public BT_Partner GetKooperator2(BT_Geschaeftsvorgang _daten) {
            List<BT_Partner> ergebnis = GetKooperatoren(_daten);
            BT_Partner partner = null;

            // Requires exactly two matches. With one match, or with three or more, the result is
            // null rather than the second element.
            if (ergebnis.Count == 2) {
                partner = ergebnis[1];
            }
            return partner;
        }

        /// <summary>
        /// Fügt einen Kooperationspartner hinzu
        /// </summary>
        /// <returns>neuer Partner</returns>
        public BT_Partner AddKooperator(BT_Geschaeftsvorgang _daten) {
            // The new link points at the first intermediary, the same one GetKooperatoren matches
            // against, so the two methods stay consistent.
            var vermittler = _daten.GetVermittler().FirstOrDefault();

            // The transaction itself creates the person. This method only adds the relationship
            // that GetKooperatoren later looks for.
            BT_JuristischePerson kooperator = _daten.ErstelleNeueJuristischePerson();
            kooperator.Partnerbeziehung.Add(new BT_Partnerbeziehung(){Art = BT_EnumPartnerbeziehungErweitert.Kooperationspartner_91, PartnerID = vermittler.PartnerID});

            return kooperator;
        }

        /// <summary>
        /// Returns a value only when GetValue yields a .NET string, as it does for REG_SZ and, by
        /// default expanded, for REG_EXPAND_SZ. Missing entries and numeric, binary or multi-string
        /// values all yield an empty string, so callers never receive null.
        /// </summary>
        private string getReqValue(RegistryKey _key, string _eintrag) {
            Object abfrage = _key.GetValue(_eintrag);

            if (abfrage != null && abfrage.GetType().Equals(typeof(string))) {
                return (string) abfrage;
            }
            return string.Empty;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. A null input matches no case and yields null, as
        /// does any unlisted text.
        /// </summary>
        private BT_ST_Vermittlerart? mapArtDerTaetigkeit(string _in) {
            switch (_in) {
                // Six labels map one-to-one to their own intermediary kind.
                case "Vertriebsorganisation":
                    return BT_ST_Vermittlerart.Vertriebsorganisation_06;
                case "Makler":
                    return BT_ST_Vermittlerart.Makler_04;
                case "Mehrfachagent":
                    return BT_ST_Vermittlerart.Mehrfachagent_05;
                case "Generalagent":
                    return BT_ST_Vermittlerart.Generalagent_02;
                case "Hauptagent":
                    return BT_ST_Vermittlerart.Hauptagent_03;
                case "Angestellter im Innendienst":
                    return BT_ST_Vermittlerart.AngestellterImInnendienst_01;
                // These eight labels have no kind of their own and all collapse to
                // SonstigerVermittler_99.
                case "Unternehmeragentur":
                case "Autohausagentur":
                case "Ang. Außendienst (ohne VW)":
                case "Ang. Außendienst (MGA)":
                case "Ang. Außendienst (GA)":
                case "Ang. Außendienst (AH)":
                case "Nebenberuflicher Vermittler":
                case "Vertriebsrepräsentanz":
                    return BT_ST_Vermittlerart.SonstigerVermittler_99;
            }
            return null;
        }
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Leaves every field null; the role list appears on first read of Vermittlerrolle.
        /// </summary>
        public BT_Vermittler() {
        }

        /// <summary>
        /// Initialize runs after the base constructor, and only when the flag is true.
        /// </summary>
        public BT_Vermittler(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Setter rule shared by the string properties: validation runs only when the new value
        /// differs from the current one and is not null. Assigning null always succeeds, and
        /// re-assigning the current value skips the check.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VermittlernummerVU", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
        public string VermittlernummerVU {
            get { return m_VermittlernummerVU; }
            set {
                BT_Exception ex;
                // On failure the out parameter carries the exception that is thrown, and the field
                // keeps its old value.
                if (m_VermittlernummerVU != value && value != null && !BT_ST_Vermittlernummer.IsValid(value, out ex)) throw ex;
                m_VermittlernummerVU = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "VermittlernummerVM", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
        public string VermittlernummerVM {
            get { return m_VermittlernummerVM; }
            set {
                BT_Exception ex;
                // Same check as VermittlernummerVU, through the same validator.
                if (m_VermittlernummerVM != value && value != null && !BT_ST_Vermittlernummer.IsValid(value, out ex)) throw ex;
                m_VermittlernummerVM = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "PartnerID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MinLaenge = "1")]
        public string PartnerID {
            get { return m_PartnerID; }
            set {
                BT_Exception ex;
                // Validated by BT_ST_ID instead of a length type; null still bypasses the check.
                if (m_PartnerID != value && value != null && !BT_ST_ID.IsValid(value, out ex)) throw ex;
                m_PartnerID = value;
            }
        }

        /// <summary>
        /// Beim DIHK/IHK hinterlegte Registrierungsnummer des Vermittlers.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "IHKRegistrierungsnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        public string IHKRegistrierungsnummer {
            get { return m_IHKRegistrierungsnummer; }
            set {
                BT_Exception ex;
                // Checked by the 30-character text type that matches the declared MaxLaenge.
                if (m_IHKRegistrierungsnummer != value && value != null && !BT_ST_Text030.IsValid(value, out ex)) throw ex;
                m_IHKRegistrierungsnummer = value;
            }
        }

        /// <summary>
        /// Art des Vermittlers.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Art", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Vermittlerart? Art {
            get { return m_Art; }
            // No validation; any value or null is stored as given.
            set { m_Art = value; }
        }

        /// <summary>
        /// Rollen des Vermittlers
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Vermittlerrolle", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public BT_List<BT_Vermittlerrolle> Vermittlerrolle {
            get {
                // The getter never returns null. Setting the property to null only makes the next
                // read create a fresh empty list.
                if (m_Vermittlerrolle == null) m_Vermittlerrolle = new BT_List<BT_Vermittlerrolle>();
                return m_Vermittlerrolle;
            }
            set { m_Vermittlerrolle = value; }
        }

        [XmlIgnore]
        private BT_VermittlerErweiterung VermittlerErweiterung {
            get {
                if (Erweiterung == null) Erweiterung = new BT_VermittlerErweiterung();
                BT_VermittlerErweiterung ergebnis = Erweiterung as BT_VermittlerErweiterung;
                if (ergebnis == null) {
                    ergebnis = ErweiterungUmwandeln<BT_VermittlerErweiterung>();
                }

                if (ergebnis == null) {
                    // The message names the runtime type of the extension that could not be used.
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name)));
                }
                return ergebnis;
            }
        }

        [XmlIgnore]
        public BT_ST_WeitererVermittlertyp? WeitererVermittlertyp {
            // These three properties are XmlIgnore on this class; their values live only inside
            // the extension object.
            get { return VermittlerErweiterung.WeitererVermittlertyp; }
            set { VermittlerErweiterung.WeitererVermittlertyp = value; }
        }

        [XmlIgnore]
        public BT_ST_Vertriebsweg? Vertriebsweg {
            get { return VermittlerErweiterung.Vertriebsweg; }
            set { VermittlerErweiterung.Vertriebsweg = value; }
        }

        [XmlIgnore]
        public BT_Niederlassungsdaten Niederlassungsdaten {
            // Every Get and Set method above goes through this property, and so through the
            // extension accessor.
            get { return VermittlerErweiterung.Niederlassungsdaten; }
            set { VermittlerErweiterung.Niederlassungsdaten = value; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Overwrites the four identifiers with the literal "Test" and replaces the role list with
        /// one role built with initFlag true. Art and the extension are left untouched.
        /// </summary>
        public override void Initialize() {
            VermittlernummerVU = "Test";
            VermittlernummerVM = "Test";
            PartnerID = "Test";
            IHKRegistrierungsnummer = "Test";
            Vermittlerrolle = new BT_List<BT_Vermittlerrolle>();
            Vermittlerrolle.Add(new BT_Vermittlerrolle(true));
        }

        #endregion
    }

    /// <summary>
    /// BT_ProzessAnfrage
    /// <para />
    /// Abstraktes Element von dem alle ProzessAnfrage-Klassen abgeleitet sind. Enthält alle übergreifenden Attribute und Elemente
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ProzessAnfrage", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_ProzessAnfrage : BT_Objekt {
        #region Felder

        [XmlIgnore]
        private string m_ConsumerID;

        /// <summary>
        /// The field initializer gives every constructed instance this version even when Initialize
        /// never runs.
        /// </summary>
        [XmlIgnore]
        private string m_BiPROVersion = "2.1.0.3.0";

        #endregion

        #region Konstruktoren

        public BT_ProzessAnfrage() {
        }

        public BT_ProzessAnfrage(bool _initFlag)
            : base(_initFlag) {
            // Initialize runs only for a true flag, after the base constructor.
            if (_initFlag) Initialize();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Version des BiPRO Standards, auf den sich der Inhalt des Datenpaketes bezieht. Damit ist eine eindeutige Identifikation des Inhalts jeder Nachricht gewährleistet.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BiPROVersion", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(Pattern = @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}")]
        public string BiPROVersion {
            get { return m_BiPROVersion; }
            set {
                BT_Exception ex;
                // Null or an unchanged value skips BT_ST_Version; any other value must pass it or
                // the old value stays.
                if (m_BiPROVersion != value && value != null && !BT_ST_Version.IsValid(value, out ex)) throw ex;
                m_BiPROVersion = value;
            }
        }


        /// <summary>
        /// Kennung des Konsumenten der Vorgangsdaten respektive des Empfängers (beispielsweise um dessen gelesene Datenbestände zu individualisieren).
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ConsumerID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MaxLaenge = "50", MinLaenge = "0")]
        public string ConsumerID {
            get { return m_ConsumerID; }
            set {
                BT_Exception ex;
                // Limited by the 50-character text type named in BT_Valid.
                if (m_ConsumerID != value && value != null && !BT_ST_Text050.IsValid(value, out ex)) throw ex;
                m_ConsumerID = value;
            }
        }

        #endregion

        #region Methoden

        public override void Initialize() {
            // Writes the same literal as the field default, then ConsumerID "Test".
            BiPROVersion = "2.1.0.3.0";
            ConsumerID = "Test";
        }

        #endregion
    }

    /// <summary>
    /// BT_ProzessAntwort
    /// <para />
    /// Abstraktes Element von dem alle ProzessAntwort-Klassen abgeleitet sind. Enthält alle übergreifenden Attribute und Elemente
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ProzessAntwort", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_ProzessAntwort : BT_Objekt {
        #region Felder

        [XmlIgnore]
        private string m_ConsumerID;

        /// <summary>
        /// Unlike the version, Status has no default and stays null until set or initialised.
        /// </summary>
        [XmlIgnore]
        private BT_Status m_Status;

        /// <summary>
        /// Same default version string as in the request base.
        /// </summary>
        [XmlIgnore]
        private string m_BiPROVersion = "2.1.0.3.0";

        #endregion

        #region Konstruktoren

        public BT_ProzessAntwort() {
        }

        public BT_ProzessAntwort(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Version des BiPRO Standards, auf den sich der Inhalt des Datenpaketes bezieht. Damit ist eine eindeutige Identifikation des Inhalts jeder Nachricht gewährleistet.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BiPROVersion", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(Pattern = @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}")]
        public string BiPROVersion {
            get { return m_BiPROVersion; }
            set {
                BT_Exception ex;
                // Same guarded validation as in BT_ProzessAnfrage.
                if (m_BiPROVersion != value && value != null && !BT_ST_Version.IsValid(value, out ex)) throw ex;
                m_BiPROVersion = value;
            }
        }

        /// <summary>
        /// Kennung des Konsumenten der Vorgangsdaten respektive des Empfängers (beispielsweise um dessen gelesene Datenbestände zu individualisieren).
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ConsumerID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MaxLaenge = "50", MinLaenge = "0")]
        public string ConsumerID {
            get { return m_ConsumerID; }
            set {
                BT_Exception ex;
                // Same 50-character text check as the request's ConsumerID.
                if (m_ConsumerID != value && value != null && !BT_ST_Text050.IsValid(value, out ex)) throw ex;
                m_ConsumerID = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "Status", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public BT_Status Status {
            get { return m_Status; }
            // Stored as given, with no validation or lazy creation.
            set { m_Status = value; }
        }

        #endregion

        #region Methoden

        public override void Initialize() {
            BiPROVersion = "2.1.0.3.0";
            ConsumerID = "Test";
            // Initialisation also creates a Status built with initFlag true.
            Status = new BT_Status(true);
        }

        #endregion
    }

    /// <summary>
    /// BT_ProzessFehler
    /// <para />
    /// Element das alle Fehler aus einem Prozess zusammenfasst
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ProzessFehler", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_ProzessFehler : BT_Objekt {
        #region Felder

        [XmlIgnore]
        private BT_Status m_Status;

        /// <summary>
        /// Same version default as the other two message bases.
        /// </summary>
        [XmlIgnore]
        private string m_BiPROVersion = "2.1.0.3.0";

        #endregion

        #region Konstruktoren

        public BT_ProzessFehler() {
        }

        public BT_ProzessFehler(bool _initFlag)
            : base(_initFlag) {
            // Initialize runs only for a true flag.
            if (_initFlag) Initialize();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Version des BiPRO Standards, auf den sich der Inhalt des Datenpaketes bezieht. Damit ist eine eindeutige Identifikation des Inhalts jeder Nachricht gewährleistet.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BiPROVersion", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(Pattern = @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}")]
        public string BiPROVersion {
            get { return m_BiPROVersion; }
            set {
                BT_Exception ex;
                // Same guarded version check as the other message bases.
                if (m_BiPROVersion != value && value != null && !BT_ST_Version.IsValid(value, out ex)) throw ex;
                m_BiPROVersion = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "Status", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public BT_Status Status {
            get { return m_Status; }
            // Null unless assigned or set by Initialize.
            set { m_Status = value; }
        }

        #endregion

        #region Methoden

        public override void Initialize() {
            // Sets the version and a Status built with initFlag true; this class has no
            // ConsumerID.
            BiPROVersion = "2.1.0.3.0";
            Status = new BT_Status(true);
        }

        #endregion
    }
}
