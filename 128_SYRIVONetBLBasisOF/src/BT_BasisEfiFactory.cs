using System;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

using Resource = SYRIVO.Net.BL.Basis.Properties.Resource;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Keeps no fields besides one constant, so the only state members share is in the objects that
    /// callers pass in.
    /// </summary>
    public static class BT_BasisEfiFactory
    {
        /// <summary>Schlüssel der Gruppe "Benutzer- und Programmeinstellungen" (BT_BasisOF.GetGruppeBenutzersteuerung).</summary>
        public const string GruppeBenutzersteuerung = "nld_varx1";

        #region Beratungsbogen

        /// <summary>
        /// Returns a bool? descriptor for the consultation sheet preset whose default and read-only
        /// state follow the intermediary's and user's permissions. As a side effect it clears
        /// _daten.BeratungsbogenJN when the sheet is forbidden or mandatory, so no earlier choice
        /// stays in the case data in those two cases. When the sheet is allowed and optional, the
        /// case data is left untouched and the field stays editable.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> GetBeratungsbogenVoreinstellungEfi(BT_Geschaeftsvorgang _daten, IBT_Benutzer _aktuellerbenutzer, BT_Vermittler _aktuellerVermittler)
        {
            BT_ErfassungsfeldInfo<bool?> e;

            // Starts from an editable mandatory field with default false, which is what the caller
            // gets when the sheet is allowed but not mandatory.
            e = new BT_ErfassungsfeldInfo<bool?>
                    {
                        Schluessel = "BeratungsbogenVoreinstellungTabAllgemein",
                        AnzeigeText = "Beratungsbogen",
                        UpdateNoetig = false,
                        PflichtFeld = true,
                        StandardWert = false
                    };

            // The "not allowed" check runs first and returns early, so if a combination were both
            // forbidden and mandatory, the forbidden outcome wins: default false and display only.
            if (!BT_Basis.IstBeratungsbogenErlaubt(_aktuellerVermittler, _aktuellerbenutzer))
            {
                _daten.BeratungsbogenJN = null;
                e.StandardWert = false;
                // Display-only keeps the user from switching the sheet on, and the hint text from
                // the resources is attached as a message of kind Hinweis.
                e.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                e.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), Resource.HinweisBeratungsbogenNichtErlaubt));
                return e;
            }

            // Mandatory case: the default becomes true and the field becomes display-only, so the
            // user cannot switch the sheet off.
            if (BT_Basis.IstBeratungsbogenVerpflichtend(_aktuellerVermittler, _aktuellerbenutzer))
            {
                _daten.BeratungsbogenJN = null;
                e.StandardWert = true;
                e.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                e.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), Resource.HinweisBeratungsbogenVerpflichtend));

                //Sonderregelung Analyse: Wenn kein Tarifangebot wird standardwert "false" gesetzt.
                if (_daten is BT_Analyse)
                {
                    // Only analysis cases whose Modulname matches Modul.Analyse as text get the
                    // exception; a BT_Analyse with another module name keeps default true.
                    if (_daten.Modulname == Modul.Analyse.ToString())
                    {
                        bool? berechnungMitTarifangebot = _daten.IsBerechnungMitTarifangebot();
                        // Comparing the bool? with false means only an explicit false reverts the
                        // default; null leaves it at true. Example: mandatory sheet, analysis with
                        // no tariff offer, so the default is false while the field stays
                        // display-only with the mandatory hint.
                        if (berechnungMitTarifangebot == false)                       
                        {
                            e.StandardWert = false;
                        }
                    }
                }   
            }
            return e;
        }

        /// <summary>
        /// Builds a second mandatory field for the preset and, as a side effect, appends a rule to
        /// _elterninfo.Bedingungen: when the field "BeratungsbogenVoreinstellungTabAllgemein"
        /// equals "true", this field is assigned "true", otherwise "false". Each call adds another
        /// rule, so calling it twice for the same parent registers the rule twice.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> GetZweitesBeratungsbogenVoreinstellungsEfi(BT_ErfassungsfeldInfo _elterninfo)
        {
            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "BeratungsbogenVoreinstellung",
                AnzeigeText = "Beratungsbogen",
                Kennzeichen = BT_Kennzeichen.Pflichtfeld
            };

            // The key in the condition must match the Schluessel that
            // GetBeratungsbogenVoreinstellungEfi uses, and the value is compared against the
            // string "true".
            var wennBedingung = new BT_EfiBedingung("BeratungsbogenVoreinstellungTabAllgemein", BT_Zugriff.Wert,
                                                BT_Vergleich.Gleich, "true");
            // The then and else actions both target this field's own key, so renaming the
            // Schluessel above means renaming it in both actions as well.
            var tunAktion = new BT_Anweisung("BeratungsbogenVoreinstellung", BT_Zugriff.Wert, BT_Methode.Zuweisen, "true");
            var sonstAktion = new BT_Anweisung("BeratungsbogenVoreinstellung", BT_Zugriff.Wert, BT_Methode.Zuweisen, "false");
            var bedingung = new BT_BedingungGenerator(wennBedingung, tunAktion, sonstAktion);

            // The rule is stored on the parent descriptor rather than on the returned field; ToEfi
            // converts the generator into the form Bedingungen holds.
            _elterninfo.Bedingungen.Add(bedingung.ToEfi());

            return efi;
        }
        #endregion

        /// <summary>
        /// Returns the upload switch with its value taken from the settings. A null setting is
        /// first filled with the default true and written back into _programmeinstellung, so after
        /// this call the setting is no longer null. Example: null becomes true with Wert true,
        /// while a stored false stays false.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> ProgrammeinstellungCloudAntragUebermitteln(BT_Programmeinstellung _programmeinstellung)
        {
            var ret = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = "ProgrammeinstellungCloudAntragUebermittelnJN",
                AnzeigeText = "Antragsdaten senden",
                UpdateNoetig = true,
                PflichtFeld = true,
                StandardWert = true
            };

            if (_programmeinstellung.CloudAntragUebermittelnJN == null) _programmeinstellung.CloudAntragUebermittelnJN = ret.StandardWert;
            ret.Wert = _programmeinstellung.CloudAntragUebermittelnJN;
            return ret;
        }

        /// <summary>
        /// Returns the hint switch only when uploading is explicitly true. For false or null it
        /// forces the stored hint setting to false and returns null, so callers must handle a
        /// missing descriptor. Because null counts as off, run
        /// ProgrammeinstellungCloudAntragUebermitteln first if its default true should apply.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> ProgrammeinstellungCloudAntragHinweisAnzeigen(BT_Programmeinstellung _programmeinstellung)
        {
            if (_programmeinstellung.CloudAntragUebermittelnJN == true)
            {
                var ret = new BT_ErfassungsfeldInfo<bool?>()
                {
                    Schluessel = "ProgrammeinstellungCloudAntragHinweisAnzeigenJN",
                    AnzeigeText = "Hinweis anzeigen",
                    UpdateNoetig = false,
                    PflichtFeld = true,
                    StandardWert = true
                };

                var wert = _programmeinstellung.HinweisCloudAntragAnzeigenJN;
                // Like the upload switch, a null hint setting gets the default true written back
                // before it is copied into Wert.
                if (wert == null) _programmeinstellung.HinweisCloudAntragAnzeigenJN = ret.StandardWert;
                ret.Wert = _programmeinstellung.HinweisCloudAntragAnzeigenJN;
                return ret;
            }
            else
            {
                _programmeinstellung.HinweisCloudAntragAnzeigenJN = false;
                return null;
            }
        }

        /// <summary>
        /// Output scope field defaulting to the Kurzausgabe key. It shares the Uid "umfangAusgabe"
        /// with UmfangAusgabeAbschlussEfi, which differs only in Schluessel and default.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> UmfangAusgabeEfi
        {
            get
            {
                var efi = new BT_ErfassungsfeldInfo<string>()
                {
                    AnzeigeText = "Umfang der Ausgabe",
                    Schluessel = "UmfangAusgabe",
                    PflichtFeld = false,
                    UpdateNoetig = false,
                    StandardWert = BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel,
                    Uid = "umfangAusgabe",
                    Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe
                };
                return efi;
            }
        }

        /// <summary>
        /// Variant for the closing step, defaulting to the AntragAusfertigungEVRADOR key of
        /// BT_UmfangDerAusgabeReiterAusgabe instead of Kurzausgabe.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> UmfangAusgabeAbschlussEfi
        {
            get
            {
                var efi = new BT_ErfassungsfeldInfo<string>()
                {
                    AnzeigeText = "Umfang der Ausgabe",
                    Schluessel = "UmfangAusgabeAbschluss",
                    PflichtFeld = false,
                    UpdateNoetig = false,
                    StandardWert = BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.Schluessel,
                    Uid = "umfangAusgabe",
                    Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe
                };
                return efi;
            }
        }

        /// <summary>
        /// Mandatory percentage field with the fixed default 14.6. No Min or Max is set, so only
        /// the mandatory flag constrains it here.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> ZalrorixBeitrag
        {
            get
            {
                var efi = new BT_ErfassungsfeldInfo<decimal?>()
                {
                    Schluessel = "ZalrorixBeitragssatz",
                    AnzeigeText = "ZALRORIX-Beitragssatz"
                };

                efi.StandardWert = (decimal)14.6;
                efi.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                efi.Einheit = "%";
                return efi;
            }
        }

        /// <summary>
        /// Mandatory percentage field limited to 0 to 3. The caller's value becomes the default,
        /// and null falls back to 1.1. Example: passing 2.5 gives default 2.5, and passing null
        /// gives 1.1.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> ZalrorixZusatzBeitrag(decimal? _standardWert)
        {
            const int maxWert = 3;

            var efi = new BT_ErfassungsfeldInfo<decimal?>()
            {
                Schluessel = "ZalrorixZusatzBeitrag",
                AnzeigeText = "Zusatzbeitrag",
                StandardWert = _standardWert ?? (decimal)1.1,
                Min = 0,
                Max = maxWert,
                Einheit = "%",
                PflichtFeld = true
            };
            return efi;
        }

        /// <summary>
        /// Display-only percentage whose fixed 5.5 is placed in Wert rather than StandardWert, so
        /// it appears filled in without any input. The limits are 0 to 100.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> SolidaritaetszuschlagEfi
        {
            get
            {
                const int maxWert = 100;
                var efi = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "Solidaritaetszuschlag",
                    AnzeigeText = "Solidaritätszuschlag",
                    Einheit = "%",
                    UpdateNoetig = false,
                    Min = 0,
                    Max = maxWert,
                    Wert = 5.5m
                };
                // Kennzeichen is assigned directly instead of through AddKennzeichen; since the
                // descriptor was just created, there are no earlier flags to keep.
                efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                return efi;
            }
        }
        /// <summary>
        /// Same pattern as the solidarity surcharge, with the fixed value 25 in Wert, limits 0 to
        /// 100 and display only.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> Abgeltungssteuer
        {
            get
            {
                const int maxWert = 100;
                var efi = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "Abgeltungssteuer",
                    AnzeigeText = "Abgeltungssteuer",
                    Einheit = "%",
                    UpdateNoetig = false,
                    Min = 0,
                    Max = maxWert,
                    Wert = 25m
                };
                efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                return efi;
            }
        }
        /// <summary>
        /// Tax ID text field whose maximum length comes from BT_Person's
        /// Steueridentifikationsnummer property. The key is "SteuerID", not the model property
        /// name.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Steueridentifikationsnummer
        {
            get
            {
                var efi = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "SteuerID",
                    Max = BT_Basis.GetMaxFeldlaenge("Steueridentifikationsnummer", typeof(BT_Person)),
                    AnzeigeText = "Steuer-Identifikationsnummer"
                };
                return efi;
            }
        }

        /// <summary>
        /// Mandatory switch defaulting to true, with UpdateNoetig set and Uid
        /// "kundeIstVersichertePerson".
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KundeVersichernEFI
        {
            get
            {
                BT_ErfassungsfeldInfo<bool?> efiKundeVersichern = new BT_ErfassungsfeldInfo<bool?>()
                {
                    Schluessel = "KundeVersichern",
                    Uid = "kundeIstVersichertePerson",
                    AnzeigeText = "Kunde ist versicherte Person",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    StandardWert = true,
                };

                return efiKundeVersichern;
            }
        }

        #region Netto-Jahreseinkommen

        /// <summary>
        /// Bold heading for the three net income fields that follow. It is built by
        /// InfoUeberschriftFett and then given the Enabled flag.
        /// </summary>
        public static BT_ErfassungsfeldInfo UeberschriftJahresNettoEfi
        {
            get
            {
                BT_ErfassungsfeldInfo efiJahresNetto;
                efiJahresNetto = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("UeberschriftJahresEinkommenNetto", "Netto-Jahreseinkommen der letzten drei Jahre");
                efiJahresNetto.AddKennzeichen(BT_Kennzeichen.Enabled);
                return efiJahresNetto;
            }
        }

        /// <summary>
        /// The current year, previous year and year-before fields differ only in key and label; all
        /// other settings come from InfoDecimalEuro.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> JahresNettoEinkommenLaufendesJahrEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<decimal?> efiJahresEinkommenNetto = BT_ErfassungsfeldFabrik.InfoDecimalEuro("JahresNettoEinkommenLaufendesJahr", "Jahreseinkommen des laufenden Jahres");
                return efiJahresEinkommenNetto;
            }
        }

        public static BT_ErfassungsfeldInfo<decimal?> JahresNettoEinkommenVorjahrEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<decimal?> efiJahresEinkommenNetto = BT_ErfassungsfeldFabrik.InfoDecimalEuro("JahresNettoEinkommenVorjahr", "Jahreseinkommen des Vorjahres");
                return efiJahresEinkommenNetto;
            }
        }

        public static BT_ErfassungsfeldInfo<decimal?> JahresNettoEinkommenVorVorjahrEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<decimal?> efiJahresEinkommenNetto = BT_ErfassungsfeldFabrik.InfoDecimalEuro("JahresNettoEinkommenVorVorjahr", "Jahreseinkommen des vorletzten Jahres");
                return efiJahresEinkommenNetto;
            }
        }

        #endregion Netto-Jahreseinkommen

        #region Form der Aushändigung

        /// <summary>
        /// Gets der BT_ErfassungsfeldInfo für die Form der Aushändigung
        /// bei den zusätzlichen Formularen/Dokumentation
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> FormDerAushaendigungZusatzformulareEfi
        {
            get
            {
                // The choice list is copied into a new List on every access, so changes to one
                // descriptor's list do not reach another. Unlike FormDerAushaendigungEfi, this
                // field is optional.
                BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "FormDerAushaendigungZusatzformulare",
                    AuswahlListe = BT_FormDerAushaendigungZusatzformulare.Liste().ToList(),
                    AnzeigeText = "Form der Aushändigung",
                    PflichtFeld = false
                };
                return efi;
            }
        }

        /// <summary>
        /// Gets der BT_ErfassungsfeldInfo für die Form der Aushändigung
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> FormDerAushaendigungEfi
        {
            get
            {
                // Uses the general BT_FormDerAushaendigung list and is mandatory.
                BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "FormDerAushaendigung",
                    AuswahlListe = BT_FormDerAushaendigung.Liste().ToList(),
                    AnzeigeText = "Form der Aushändigung",
                    PflichtFeld = true
                };
                return efi;
            }
        }

        #endregion Form der Aushändigung

        #region Vermittlerdaten

        public static BT_ErfassungsfeldInfo<string> AnredeVermittler
        {
            get
            {
                // Salutation combo box over BT_Auswahllisten.Anrede; key and label are both
                // "Anrede".
                return BT_ErfassungsfeldFabrik.InfoComboBox("Anrede", "Anrede", BT_Auswahllisten.Anrede);
            }
        }

        /// <summary>
        /// Pattern for the intermediary text fields: InfoString creates the field, then Max and Min
        /// come from the named property of a model type, so the input limits follow the model. The
        /// key and the looked-up property name may differ.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> TitelVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Titel", "Titel");
                result.Max = BT_Basis.GetMaxFeldlaenge("Titel", typeof(BT_Person));
                result.Min = BT_Basis.GetMinFeldlaenge("Titel", typeof(BT_Person));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> VornameVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname");
                result.Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person));
                result.Min = BT_Basis.GetMinFeldlaenge("Vorname", typeof(BT_Person));
                return result;
            }
        }

        /// <summary>
        /// Max is the sum of BT_Person's Name and Namenszusatz3 maximum lengths, converted to int
        /// and back to string. For example, 30 and 20 give "50". Convert.ToInt32 turns a null
        /// length into 0, while a non-numeric value throws FormatException.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> NameVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Name", "Name");
                result.Max = (Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person))) + Convert.ToInt32(BT_Basis.GetMaxFeldlaenge("Namenszusatz3", typeof(BT_Person)))).ToString();
                // Min comes from Name alone.
                result.Min = BT_Basis.GetMinFeldlaenge("Name", typeof(BT_Person));
                return result;
            }
        }

        /// <summary>
        /// The name suffix fields look up BT_Partner, while title, first name and name use
        /// BT_Person.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Namenszusatz1Vermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("NameZusatz1", "Namenszusatz1");
                result.Max = BT_Basis.GetMaxFeldlaenge("Namenszusatz1", typeof(BT_Partner));
                result.Min = BT_Basis.GetMinFeldlaenge("Namenszusatz1", typeof(BT_Partner));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> Namenszusatz2Vermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("NameZusatz2", "Namenszusatz2");
                result.Max = BT_Basis.GetMaxFeldlaenge("Namenszusatz2", typeof(BT_Partner));
                result.Min = BT_Basis.GetMinFeldlaenge("Namenszusatz2", typeof(BT_Partner));
                return result;
            }
        }

        /// <summary>
        /// The contact person takes its length limits from BT_Partner's Name property.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Ansprechpartner
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("VermittlerAnsprechpartner", "Ansprechpartner");
                result.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner));
                result.Min = BT_Basis.GetMinFeldlaenge("Name", typeof(BT_Partner));
                return result;
            }
        }

        /// <summary>
        /// Company name has an empty label and takes its length limits from BT_Partner's
        /// Namenszusatz2 property.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> FirmennameVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Firmenname", "");
                result.Max = BT_Basis.GetMaxFeldlaenge("Namenszusatz2", typeof(BT_Partner));
                result.Min = BT_Basis.GetMinFeldlaenge("Namenszusatz2", typeof(BT_Partner));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> StraßeVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Strasse", "Straße");
                result.Max = BT_Basis.GetMaxFeldlaenge("Strasse", typeof(BT_Adresse));
                result.Min = BT_Basis.GetMinFeldlaenge("Strasse", typeof(BT_Adresse));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> HausnummerVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Hausnummer", "Hausnummer");
                result.Max = BT_Basis.GetMaxFeldlaenge("Hausnummer", typeof(BT_Adresse));
                result.Min = BT_Basis.GetMinFeldlaenge("Hausnummer", typeof(BT_Adresse));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> LandVermittler
        {
            get
            {
                // Country combo box built with the InfoComboBoxPflichtUpdate helper from the list
                // of country codes and names; the key is "Laenderkuerzel".
                return BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("Laenderkuerzel", "Land", BT_LandInfo.GetLaenderKuerzelUndNamen());
            }
        }

        /// <summary>
        /// The key is "PLZ", while the limits come from BT_Adresse's Postleitzahl property.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> PlzVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("PLZ", "PLZ");
                result.Max = BT_Basis.GetMaxFeldlaenge("Postleitzahl", typeof(BT_Adresse));
                result.Min = BT_Basis.GetMinFeldlaenge("Postleitzahl", typeof(BT_Adresse));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> OrtVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Ort", "Ort");
                result.Max = BT_Basis.GetMaxFeldlaenge("Ort", typeof(BT_Adresse));
                result.Min = BT_Basis.GetMinFeldlaenge("Ort", typeof(BT_Adresse));
                return result;
            }
        }

        /// <summary>
        /// Phone, mobile, fax and e-mail all take their limits from BT_Kommunikationsverbindung's
        /// Kommunikationsadresse, so a change to that model length affects all four.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> TelefonnummerVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Telefon", "Telefon");
                result.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
                result.Min = BT_Basis.GetMinFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> MobilnummerVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Mobil", "Mobil");
                result.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
                result.Min = BT_Basis.GetMinFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> FaxnummerVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Fax", "Fax");
                result.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
                result.Min = BT_Basis.GetMinFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> EmailVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Email", "E-Mail");
                result.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
                result.Min = BT_Basis.GetMinFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
                return result;
            }
        }

        /// <summary>
        /// Legal form combo box; UpdateNoetig is set after creation because plain InfoComboBox is
        /// used here, not the update variant used for the country.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RechtsformVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoComboBox("RechtsForm", "Rechtsform", BT_RechtsformInfo.AuswahlListe());
                result.UpdateNoetig = true;
                return result;
            }
        }

        /// <summary>
        /// Text field typed BT_Typ.Abschluss with UpdateNoetig set; its limits come from
        /// BT_Vermittler's VermittlernummerVU property.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AbschlussstelleVermittler
        {
            get
            {
                //Vermittlernummer VU
                var result = BT_ErfassungsfeldFabrik.InfoString("Abschluss", "Abschlussstelle");
                result.UpdateNoetig = true;
                result.Typ = BT_Typ.Abschluss;
                result.Max = BT_Basis.GetMaxFeldlaenge("VermittlernummerVU", typeof(BT_Vermittler));
                result.Min = BT_Basis.GetMinFeldlaenge("VermittlernummerVU", typeof(BT_Vermittler));
                return result;
            }
        }

        /// <summary>
        /// The collection and support office fields both take their limits from
        /// BT_Niederlassungsdaten and set UpdateNoetig.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> InkassostelleVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Inkasso", "Inkassostelle");
                result.UpdateNoetig = true;
                result.Max = BT_Basis.GetMaxFeldlaenge("Inkasso", typeof(BT_Niederlassungsdaten));
                result.Min = BT_Basis.GetMinFeldlaenge("Inkasso", typeof(BT_Niederlassungsdaten));
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> BetreuungsstelleVermittler
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Betreuung", "Betreuungsstelle");
                result.UpdateNoetig = true;
                result.Max = BT_Basis.GetMaxFeldlaenge("Betreuung", typeof(BT_Niederlassungsdaten));
                result.Min = BT_Basis.GetMinFeldlaenge("Betreuung", typeof(BT_Niederlassungsdaten));
                return result;
            }
        }

        /// <summary>
        /// The key is "Verkaeufer", and the limits come from BT_Vermittler's VermittlernummerVM
        /// property.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> MitarbeiterBueronummer
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("Verkaeufer", "Mitarbeiter- oder Büronummer");
                result.Max = BT_Basis.GetMaxFeldlaenge("VermittlernummerVM", typeof(BT_Vermittler));
                result.Min = BT_Basis.GetMinFeldlaenge("VermittlernummerVM", typeof(BT_Vermittler));
                return result;
            }
        }

        /// <summary>
        /// Status, evaluator, own agency and ID fields set no length limits here and keep whatever
        /// InfoString provides.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Vermittlerstatus
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("VermittlerStatus", "Vermittlerstatus");
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> AuswerterVermittler
        {
            get
            {
                return BT_ErfassungsfeldFabrik.InfoString("Auswerter", "Auswerter");
            }
        }

        public static BT_ErfassungsfeldInfo<string> EigeneAgenturVermittler
        {
            get
            {
                return BT_ErfassungsfeldFabrik.InfoString("EigeneAgentur", "Eigene Agentur (VIA)");
            }
        }

        public static BT_ErfassungsfeldInfo<string> BenutzerKennungVermittler
        {
            get
            {
                return BT_ErfassungsfeldFabrik.InfoString("Benutzerkennung", "Kennung (Passwort)");
            }
        }

        public static BT_ErfassungsfeldInfo<string> AuswahlOrtDerBeratungEfi
        {
            get
            {
                // Combo box of conversation places; StandardWert is cleared to null after creation
                // so no place is preselected, and UpdateNoetig is set.
                var result = BT_ErfassungsfeldFabrik.InfoComboBox("OrtDerBeratungAuswahl", "Gesprächsort", BT_GespraechsortAuswahlInfo.ListeFuerErfassung());
                result.StandardWert = null;
                result.UpdateNoetig = true;
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> OrtDerBeratungFreieEingabeEfi
        {
            get
            {
                // The free text field only gets a maximum length, taken from BT_Beratung's
                // OrtDerBeratung property; no minimum is set.
                var result = BT_ErfassungsfeldFabrik.InfoString("OrtDerBeratungFreieEingabe", "Ergänzende Hinweise zum Gesprächsort");
                result.Max = BT_Basis.GetMaxFeldlaenge("OrtDerBeratung", typeof(BT_Beratung));
                return result;
            }
        }

        /// <summary>
        /// The four participant fields differ only in their number. Each Uid uses the singular
        /// "weitererGespraechsteilnehmer" plus the number, while the key uses "Weitere".
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> WeitereGespraechsteilnehmer1Efi
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("WeitereGespraechsteilnehmer1", "Weitere Gesprächsteilnehmer 1");
                result.Uid = "weitererGespraechsteilnehmer1";
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> WeitereGespraechsteilnehmer2Efi
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("WeitereGespraechsteilnehmer2", "Weitere Gesprächsteilnehmer 2");
                result.Uid = "weitererGespraechsteilnehmer2";
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> WeitereGespraechsteilnehmer3Efi
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("WeitereGespraechsteilnehmer3", "Weitere Gesprächsteilnehmer 3");
                result.Uid = "weitererGespraechsteilnehmer3";
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<string> WeitereGespraechsteilnehmer4Efi
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoString("WeitereGespraechsteilnehmer4", "Weitere Gesprächsteilnehmer 4");
                result.Uid = "weitererGespraechsteilnehmer4";
                return result;
            }
        }

        /// <summary>
        /// Group header for the conversation start and end, typed BT_Typ.GerderteZeile; the two
        /// date fields that follow have their own keys and Uids.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeGespraechsdauerVonBisEfi
        {
            get
            {
                var oberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeGespraechVonBis", "Gesprächszeit von - bis");
                oberpunkt.Typ = BT_Typ.GerderteZeile;
                return oberpunkt;
            }
        }

        public static BT_ErfassungsfeldInfo<DateTime?> GespraechsdauerBeginnEfi
        {
            get
            {
                // Date field from InfoDatum with Uid "gespraechsdauerVon" and UpdateNoetig set;
                // the end field mirrors it with "gespraechsdauerBis".
                var result = BT_ErfassungsfeldFabrik.InfoDatum("GespraechBeginn", "Dauer des Gesprächs (von)");
                result.Uid = "gespraechsdauerVon";
                result.UpdateNoetig = true;
                return result;
            }
        }

        public static BT_ErfassungsfeldInfo<DateTime?> GespraechsdauerEndeEfi
        {
            get
            {
                var result = BT_ErfassungsfeldFabrik.InfoDatum("GespraechEnde", "Dauer des Gesprächs (bis)");
                result.Uid = "gespraechsdauerBis";
                result.UpdateNoetig = true;
                return result;
            }
        }

        #endregion Vermittlerdaten

        #region Adresse

        /// <summary>
        /// Builds a row group typed DirektEingebundenerText that holds one checkbox. The checkbox
        /// starts from the mandatory bool helper and is then made optional, typed
        /// AdressUebernahmeCheckBox and preset to false.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetButtonZeileAdresseUebernehmen
        {
            get
            {
                var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                zeile.Typ = BT_Typ.DirektEingebundenerText;

                var checkboxAdresseUebernehmen = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonAdresseUebernehmen", "Adresse übernehmen");
                checkboxAdresseUebernehmen.PflichtFeld = false;
                checkboxAdresseUebernehmen.Typ = BT_Typ.AdressUebernahmeCheckBox;
                checkboxAdresseUebernehmen.Wert = false;
                checkboxAdresseUebernehmen.UpdateNoetig = true;
                // The checkbox is added to the row, so callers receive the row and not the
                // checkbox itself.
                zeile.Add(checkboxAdresseUebernehmen);
                return zeile;
            }
        }

        #endregion Adresse

        #region Versicherungsnehmer

        public static BT_ErfassungsfeldInfo GruppeVersicherungsnehmer
        {
            get
            {
                return BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersicherungsnehmer", "Versicherungsnehmer");
            }
        }

        public static BT_ErfassungsfeldInfo<DateTime?> GeburtsdatumEFI
        {
            get
            {
                // Mandatory date field limited from 1900-01-01 up to DateTime.Now at the moment of
                // access. A descriptor kept for a long time therefore keeps the upper limit from
                // the time it was built. Each limit has its own resource error text.
                return new BT_ErfassungsfeldInfo<DateTime?>()
                {
                    Schluessel = "GebDat",
                    AnzeigeText = "Geburtsdatum",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    Uid = "geburtsdatum",
                    Min = new DateTime(1900, 1, 1),
                    MinFehlerText = Resource.FehlerGueltigesGebDat,
                    Max = DateTime.Now,
                    MaxFehlerText = Resource.FehlerGebDatNichtInZukunft
                };
            }
        }

        public static BT_ErfassungsfeldInfo<string> AlterEFI
        {
            get
            {
                // Optional, display-only text field with the key "Alter".
                return new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "Alter",
                    AnzeigeText = "DEBUG => Lebensalter",
                    UpdateNoetig = false,
                    PflichtFeld = false,
                    Kennzeichen = BT_Kennzeichen.NurAnzeige
                };
            }
        }

        /// <summary>
        /// Gets der BT_ErfassungsfeldInfo für die ausgeübte Tätigkeit/den
        /// Beruf im Versicherungsnehmer-Tab
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BerufEFI
        {
            get
            {
                BT_ErfassungsfeldInfo<string> oInfoBeruf;
                string uid;
                string kennung;

                //Ausgeübte Tätigkeit
                uid = "ausgeuebteTaetigkeit";
                // After construction, SetMaxLaenge takes the maximum length from
                // BT_Berufstaetigkeit's Beruf property, and the type is then set to
                // TextFeldOhneLeerzeichen.
                kennung = "Beruf";
                oInfoBeruf = new BT_ErfassungsfeldInfo<string>()
                {
                    AnzeigeText = "Ausgeübte Tätigkeit",
                    Schluessel = kennung,
                    PflichtFeld = true,
                    UpdateNoetig = false,
                    Uid = uid
                };

                BT_DMSchnittstelleErweiterungen.SetMaxLaenge(oInfoBeruf, "Beruf", typeof(BT_Berufstaetigkeit));
                oInfoBeruf.Typ = BT_Typ.TextFeldOhneLeerzeichen;

                return oInfoBeruf;
            }
        }

        /// <summary>
        /// Gets der BT_ErfassungsfeldInfo für die Stellung im Beruf im Versicherungsnehmer-Tab
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BerufsstandEFI
        {
            get
            {
                BT_ErfassungsfeldInfo<string> oInfoBerufsstand;
                // The label comes from BT_BerufsstandInfo.Feldtext, and the list from
                // EinheitlicheListeLeben is copied into a new list; the Uid is "stellungImBeruf".
                oInfoBerufsstand = BT_ErfassungsfeldFabrik.InfoComboBox("Berufsstand", BT_BerufsstandInfo.Feldtext, BT_BerufsstandInfo.EinheitlicheListeLeben().ToList());
                oInfoBerufsstand.Uid = "stellungImBeruf";
                return oInfoBerufsstand;
            }
        }
        
        public static BT_ErfassungsfeldInfo<string> BerufsstandSonstigesFreitextEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<string> efiBerufsstand;
                // Mandatory free text field with no length limits set here; its Uid is
                // "berufsstandSonstiges".
                efiBerufsstand = new BT_ErfassungsfeldInfo<string>()
                {
                    AnzeigeText = "Berufsstand Sonstiges",
                    Schluessel = "BerufsstandSonstigesFreitext",
                    PflichtFeld = true,
                    UpdateNoetig = false,
                    Uid = "berufsstandSonstiges"
                };
                return efiBerufsstand;
            }
        }

        public static BT_ErfassungsfeldInfo<decimal?> EinkommenNettoJahrEFI
        {
            get
            {
                const int maxWert = 999999;

                // Optional euro amount between 0 and 999999, each bound with its own error text,
                // and with no default. The format "#,##0" shows whole numbers with group
                // separators; for example, 45000 displays as "45.000" in a German culture.
                var ret = new BT_ErfassungsfeldInfo<decimal?>()
                {
                    Schluessel = "EinkommenNettoJahr",
                    AnzeigeText = "Jährliches Nettoeinkommen",
                    AnzeigeFormat = "#,##0",
                    StandardWert = null,
                    Min = 0,
                    Einheit = "EUR",
                    Max = maxWert,
                    MinFehlerText = Resource.FehlerNegativerWert,
                    MaxFehlerText = Resource.FehlerSinnvollerWert,
                    UpdateNoetig = false,
                    PflichtFeld = false,
                };

                return ret;
            }
        }
       
        #endregion
    }
}
