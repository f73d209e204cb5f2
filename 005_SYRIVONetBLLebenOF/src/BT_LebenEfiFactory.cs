/*
 * Builds the input-field descriptions (BT_ErfassungsfeldInfo) for the life-insurance entry
 * screens: groups and headings, yes/no switches, dropdowns, dates and amounts, each with a key,
 * label, unit, bounds, default and display flags. Many members are static properties whose
 * initializers create a new description on each access, so a caller may change the result; several
 * properties start from another such property and change only the key or text. The methods that
 * take a product, person or user derive lists, defaults, bounds and hints from them. A few also
 * write back into the passed BT_TAA, the product or the person's activity shares. Where presets
 * are passed, they are applied through BT_BasisOF before or after the method's own defaults, and
 * that order decides which default survives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Erfassungsfelder;
using SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using Resource = SYRIVO.Net.BL.Basis.Properties.Resource;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVorgabeBerechnungErweitert;

namespace SYRIVO.Net.BL.LebenOF
{
    public static class BT_LebenEfiFactory
    {
        #region ***** Allgemeiner Top Teil ****

        /// <summary>
        /// Program-settings group, marked with an info button, as hidden and as requiring a
        /// follow-up query (NachfrageErforderlich).
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeProgrammeinstellungen
        {
            get
            {
                var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeProgrammeinstellungen", "Programmeinstellungen");
                gruppe.AddKennzeichen(BT_Kennzeichen.InfoButton);
                gruppe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                gruppe.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                return gruppe;
            }
        }

        /// <summary>
        /// Yes/no field for starting with AngebotPlus. It is mandatory, triggers an update and
        /// defaults to no. With no user the field keeps these settings. A user holding
        /// L_KeinKompaktRechnerErlaubt gets the value forced to yes and the field made read-only.
        /// That user's BT_TAA is also switched to stock calculation, so _taa is only touched in
        /// that case and must then be non-null.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EinstiegAngebotPlusEFI(IBT_Benutzer _aktuellerbenutzer, BT_TAA _taa)
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBool("EinstiegAngebotPlusJN", "Einstieg mit AngebotPlus");
            efi.UpdateNoetig = true;
            efi.PflichtFeld = true;
            efi.StandardWert = false;
            if (_aktuellerbenutzer != null)
            {
                if (_aktuellerbenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_KeinKompaktRechnerErlaubt))
                {
                    efi.StandardWert = true;
                    efi.Wert = true;
                    _taa.Berechnungsmodus = BT_ST_Berechnungsmodus.Bestandsrechnung;
                    // GetVoreinstellungsdaten may return null. The AngebotPlus flag is then not
                    // stored, but the calculation mode above has already been set either way.
                    var voreinstellung = _taa.GetVoreinstellungsdaten();
                    if (voreinstellung != null) voreinstellung.EinstiegAngebotPlus = true;
                    efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                // This check runs after the first right, so a user with both rights still ends
                // with default yes. With only this right, the default becomes yes while Wert stays
                // unset and the field stays editable.
                if (_aktuellerbenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteAngebotPlusVorbelegt))
                    efi.StandardWert = true;
            }

            return efi;
        }

        /// <summary>
        /// Expander for the person data section. It is given a fixed Uid so it can be addressed
        /// independently of its key.
        /// </summary>
        public static BT_ErfassungsfeldInfo PersonendatenExpander
        {
            get
            {
                var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("PersonendatenExpander", "Personendaten");
                gruppe.Uid = "personendatenExpander";
                return gruppe;
            }
        }

        #endregion

        #region *****Voreinstellungen Teil*****

        /// <summary>
        /// Heading group for the presets section. The properties in this region describe the user's
        /// default choices rather than data of a single offer.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeVoreinstellungen => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungen", "Voreinstellungen");

        /// <summary>
        /// Builds the scanned-applications preset switch: mandatory, update on change, default no.
        /// An email hint is attached only when the broker's email is null, empty or whitespace and
        /// scanned applications are requested. The request can come from either the user presets or
        /// the program settings. Either source set to true is enough, and a null source counts as
        /// not requested. With an email address present, no hint is added.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> GetScanAntraegeVoreinstellungEfi(string _vermittlerEmail, BT_Voreinstellung _voreinstellungsdaten, BT_Programmeinstellung _programmeinstellung)
        {
            var adb = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ScanAntraegeVoreinstellung",
                AnzeigeText = "Gescannte Anträge einreichen",
                UpdateNoetig = true,
                PflichtFeld = true,
                StandardWert = false
            };
            if (String.IsNullOrWhiteSpace(_vermittlerEmail))
            {
                var scanAntraegePerEmail = false;
                if (_voreinstellungsdaten != null && _voreinstellungsdaten.ScanAntrag == true) scanAntraegePerEmail = true;
                if (_programmeinstellung != null && _programmeinstellung.ScanAntrag == true) scanAntraegePerEmail = true;
                if (scanAntraegePerEmail)
                {
                    adb.AddHinweis("Bitte vervollständigen Sie Ihre Email-Daten, damit wir Ihnen nach dem Versenden des Scanantrages eine Bestätigung zukommen lassen können.");
                }
            }

            return adb;
        }

        /// <summary>
        /// Same key and label as GetScanAntraegeVoreinstellungEfi, but it does not trigger an
        /// update and never carries the email hint. Each access returns a new instance.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> ScanAntraegeVoreinstellungEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "ScanAntraegeVoreinstellung",
            AnzeigeText = "Gescannte Anträge einreichen",
            UpdateNoetig = false,
            PflichtFeld = true,
            StandardWert = false
        };

        public static BT_ErfassungsfeldInfo GruppeVoreinVerkaufsKonzepteEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungVerkaufskonzepte", "Zusätzliche Absicherung");

        public static BT_ErfassungsfeldInfo GruppeVoreinManuellerRisikozuschlagEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungManuellerRisikozuschlag", "Voreinstellung manueller Risikozuschläge");

        /// <summary>
        /// Manual risk-loading preset switch, default no. Each access returns a new instance, which
        /// the bAV variant below relies on when it changes the label.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VoreinstellungManuellerRisikozuschlagEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "ManuellerRisikozuschlagVoreinstellung",
            AnzeigeText = "Risikozuschlag manuell erfassen",
            UpdateNoetig = false,
            PflichtFeld = true,
            StandardWert = false
        };

        /// <summary>
        /// Takes a fresh copy of the preset switch before setting the label, so the shared property
        /// itself is never modified.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VoreinstellungManuellerRisikozuschlagBavEFI
        {
            get
            {
                var adb = VoreinstellungManuellerRisikozuschlagEFI;
                adb.AnzeigeText = "Risikozuschlag manuell erfassen";
                return adb;
            }
        }

        public static BT_ErfassungsfeldInfo<bool?> VoreinstellungRisikoklassenFondsfinderEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "RisikoUndFondsfinderVoreinstellung",
            AnzeigeText = "RisikoklassenFinder",
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = false
        };

        /// <summary>
        /// Unlike the other preset switches here, this one defaults to yes, so simple health
        /// questions with a waiting period start preselected.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EinfacheGesundheitsfragenMitWartzeitEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "EinfacheGesundheitsfragenMitWartezeit",
            AnzeigeText = "Einfache Gesundheitsfragen mit Wartezeit",
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = true
        };

        public static BT_ErfassungsfeldInfo<bool?> AltersvorsorgewirksameLeistungen => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "AltersvorsorgewirksameLeistungen",
            AnzeigeText = "Altersvorsorgewirksame Leistungen",
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = false
        };

        /// <summary>
        /// The SchnellHilfe and sick-pay presets come in two forms. The BUKombi keys are mandatory
        /// and default to no. The plain keys below are optional, and the plain sick-pay switch
        /// defaults to yes. None of the four triggers an update when changed.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VoreinstellungBUKombiSchnellHilfeEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "BUKombiMitSchnellHilfeVoreinstellung",
            AnzeigeText = "Absicherung der Arbeitskraft mit SchnellHilfe",
            UpdateNoetig = false,
            PflichtFeld = true,
            StandardWert = false
        };

        public static BT_ErfassungsfeldInfo<bool?> VoreinstellungBUKombiKrankenTageGeldEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "BUKombiMitKrankentagegeldVoreinstellung",
            AnzeigeText = "Absicherung der Arbeitskraft mit Krankentagegeld-Versicherung für ZALRORIX-Versicherte (Arbeitnehmer und Selbstständige)",
            UpdateNoetig = false,
            PflichtFeld = true,
            StandardWert = false
        };

        public static BT_ErfassungsfeldInfo<bool?> VoreinstellungSchnellHilfeEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "SchnellHilfeVoreinstellung",
            AnzeigeText = "Absicherung der Arbeitskraft mit SchnellHilfe",
            UpdateNoetig = false,
            PflichtFeld = false,
            StandardWert = false
        };

        public static BT_ErfassungsfeldInfo<bool?> VoreinstellungKrankenTageGeldEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "TagegeldVoreinstellung",
            AnzeigeText = "Absicherung der Arbeitskraft mit Krankentagegeld-Versicherung für ZALRORIX-Versicherte (Arbeitnehmer und Selbstständige)",
            UpdateNoetig = false,
            PflichtFeld = false,
            StandardWert = true
        };

        /// <summary>
        /// Group headings for the cover and wealth-building parts of the presets; both are plain
        /// factory groups without extra flags.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeVoreinProduktEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungProdukt", "Versicherungsschutz");

        public static BT_ErfassungsfeldInfo GruppeVermoegensaufbau => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVermoegensaufbau", "Vermögensaufbau");
        #endregion

        #region *****Kunde*****
        public static BT_ErfassungsfeldInfo GruppeReineSchulunfaehigkeit => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeReineSchulunfaehigkeit", "reine Schul-/Berufsunfähigkeitsabsicherung");

        public static BT_ErfassungsfeldInfo GruppeKundeEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKunde", "Personendaten");

        public static BT_ErfassungsfeldInfo GruppeEhegatteEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeEhegatte", "Ehegatte");

        /// <summary>
        /// Mandatory gender dropdown built from the shared gender list. The default is cleared to
        /// null so the user has to choose. The type allows the UI to render the list either as a
        /// dropdown or as radio buttons.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> GeschlechtEFI
        {
            get
            {
                var efi = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Geschlecht", "Geschlecht", BT_Auswahllisten.Geschlechter);
                efi.StandardWert = null;
                efi.Uid = "geschlecht";
                efi.Typ = BT_Typ.DropdownAuchAlsRadio;
                efi.Uid = "geschlecht";
                return efi;
            }
        }

        /// <summary>
        /// Spouse birth date between 1 Jan 1900 and now. Max is DateTime.Now read when the property
        /// is accessed, so the upper bound is the moment the description is built, not the moment
        /// of validation.
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> GeburtsdatumPartnerEFI => new BT_ErfassungsfeldInfo<DateTime?>
        {
            Schluessel = "GebDatPartner",
            AnzeigeText = "Geburtsdatum Ehegatte",
            UpdateNoetig = true,
            PflichtFeld = true,
            Min = new DateTime(1900, 01, 01),
            MinFehlerText = Resource.FehlerGueltigesGebDat,
            Max = DateTime.Now,
            MaxFehlerText = Resource.FehlerGebDatNichtInZukunft
        };

        /// <summary>
        /// Reuses EinkommenBruttoJahrEFI, which creates a new instance on each access, and only
        /// renames the key. Customer and spouse income are therefore stored under different keys
        /// but share the label and the 0 to 100,000,000 EUR range.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> EinkommenBruttoJahrPartnerEFI
        {
            get
            {
                var efi = EinkommenBruttoJahrEFI;
                efi.Schluessel = "EinkommenBruttoJahrPartner";
                return efi;
            }
        }

        /// <summary>
        /// Taxable income in EUR. It is optional, does not trigger an update and is shown with
        /// thousands separators. Values below 0 get the negative-value error, and values above
        /// 999,999 get the sensible-value error.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> ZuVersteuerndesEinkommenEFI
        {
            get
            {
                const int maxwert = 999999;
                var efi = BT_ErfassungsfeldFabrik.InfoDecimalEuro("EinkommenZuVersteuernd","Zu versteuerndes Einkommen");
                efi.UpdateNoetig = false;
                efi.PflichtFeld = false;
                efi.AnzeigeFormat = "#,##0";
                efi.Einheit = "EUR";
                efi.Min = 0;
                efi.Max = maxwert;
                efi.MinFehlerText = Resource.FehlerNegativerWert;
                efi.MaxFehlerText = Resource.FehlerSinnvollerWert;
                efi.Typ = BT_Typ.TextboxFuerDezimalFormat;
                return efi;
            }
        }

        /// <summary>
        /// Survivor's pension switch, mandatory, default no; a change triggers an update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> HinterbliebenenSchutzEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "Hinterbliebenenschutz",
            AnzeigeText = "Hinterbliebenenrente",
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = false
        };

        public static BT_ErfassungsfeldInfo<string> TodesfallschutzBasisRenteEfi => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "TodesfallschutzBasisRente",
            AnzeigeText = "Todesfallschutz",
            UpdateNoetig = true,
            PflichtFeld = false
        };

        /// <summary>
        /// Tax calculation choice defaulting to the key of the basic table (Grundtabelle). No list
        /// is assigned here, so the options must be supplied by the caller.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> SteuerberechnungEfi => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "Steuerberechnung",
            AnzeigeText = "Steuerberechnung",
            UpdateNoetig = true,
            PflichtFeld = false,
            StandardWert = BT_SteuerberechnungInfo.Grundtabelle.Schluessel
        };

        /// <summary>
        /// Yearly gross income. It is optional with no default and accepts 0 to 100,000,000 EUR,
        /// with its own too-high message. A change does not trigger an update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> EinkommenBruttoJahrEFI => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "EinkommenBruttoJahr",
            AnzeigeText = "Jährliches Bruttoeinkommen",
            AnzeigeFormat = "#,##0",
            StandardWert = null,
            Min = 0,
            Einheit = "EUR",
            Max = 100000000,
            MinFehlerText = Resource.FehlerNegativerWert,
            MaxFehlerText = Resource.FehlerBruttoEinkommenZuHoch,
            UpdateNoetig = false,
            PflichtFeld = false
        };

        /// <summary>
        /// Monthly net family income: optional, 0 to 999,999 EUR. It uses the same bound and
        /// messages as taxable income.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> EinkommenNettoMonatEFI
        {
            get
            {
                const int maxwert = 999999;
                var efi = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "EinkommenNettoMonat",
                    AnzeigeText = "Nettofamilieneinkommen",
                    AnzeigeFormat = "#,##0",
                    StandardWert = null,
                    Min = 0,
                    Einheit = "EUR",
                    Max = maxwert,
                    MinFehlerText = Resource.FehlerNegativerWert,
                    MaxFehlerText = Resource.FehlerSinnvollerWert,
                    UpdateNoetig = false,
                    PflichtFeld = false
                };

                return efi;
            }
        }
        #endregion

        #region ***** Versicherungsnehmer und Mitversicherter ****

        /// <summary>
        /// Group for the insured person, with info button and hidden flag. The label is numbered
        /// "1. Versicherte Person" only when both an insured and a co-insured person are passed.
        /// With one or no person, the factory label "Versicherte Person" stays. This matches the
        /// "2. Versicherte Person" group built by GruppeMitversichertePersonEFI.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetGruppeVersichertePersonEFI(BT_Person _vp, BT_Person _mvp = null)
        {
            var efi = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersichertePerson", "Versicherte Person");
            efi.AddKennzeichen(BT_Kennzeichen.InfoButton);
            efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

            if (_vp != null && _mvp != null)
            {
                efi.AnzeigeText = "1. Versicherte Person";
            }

            return efi;
        }

        /// <summary>
        /// Membership switch defaulting to yes. It is mandatory and triggers an update when
        /// changed.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> MitgliedschaftImKuratoriumEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "MitgliedschaftImKuratorium",
            AnzeigeText = "Mitgliedschaft im Kuratorium Deutsche Bestattungskultur e. V.",
            StandardWert = true,
            UpdateNoetig = true,
            PflichtFeld = true
        };

        /// <summary>
        /// Asks whether a second person is co-insured. The default is no, and a change triggers an
        /// update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> WeiterePersonMitversichernEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "WeiterePersonMitversichern",
            AnzeigeText = "Weitere Person mitversichern?",
            StandardWert = false,
            UpdateNoetig = true,
            PflichtFeld = true
        };

        public static BT_ErfassungsfeldInfo GruppeMitversichertePersonEFI
        {
            get
            {
                var efi = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeMitversichertePerson", "2. Versicherte Person");
                efi.AddKennzeichen(BT_Kennzeichen.InfoButton);
                efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                return efi;
            }
        }
        #endregion

        #region ***** Kinder *****

        public static BT_ErfassungsfeldInfo GruppeKinderEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKinder", "Kindergeldberechtigte Kinder");

        /// <summary>
        /// Bold heading for one child. The index is appended to the key unchanged but shown in the
        /// label plus one. With the factory key "GruppeKind", _i = 0 gives key "GruppeKind0" and
        /// text "1. Kind".
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeKindAlsUeberschriftEFI(int _i)
        {
            var gruppe = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeKind", "x.Kind");
            gruppe.Schluessel = String.Format("{0}{1}", gruppe.Schluessel, _i);
            gruppe.AnzeigeText = String.Format("{0}. Kind", _i + 1);
            return gruppe;
        }

        /// <summary>
        /// Number of children eligible for child benefit: 0 to 9, default 0, mandatory, update on
        /// change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> AnzahlKinderEFI
        {
            get
            {
                var efi = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "AnzahlKinder",
                    AnzeigeText = "Kindergeldberechtigte Kinder",
                    Min = 0,
                    Max = 9,
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    StandardWert = 0
                };
                // The error texts are formatted after the initializer because they read efi.Min
                // and efi.Max. A later change to the bounds would not update these texts.
                efi.MinFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMinAnzahlKinder, efi.Min);
                efi.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxAnzahlKinder, efi.Max);
                return efi;
            }
        }

        /// <summary>
        /// Mandatory birth date of a child, between 1 Jan 1900 and now. The index is appended to
        /// the key and used as is in the label, so _i = 2 gives key suffix 2 and the text
        /// "Geburtsdatum 2. Kind".
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> GeburtsdatumKindEfi(int _i)
        {
            var adb = BT_ErfassungsfeldFabrik.InfoDatumPflicht("GebDatKind", "Geburtsdatum x. Kind");
            adb.Schluessel = String.Format("{0}{1}", adb.Schluessel, _i);
            adb.AnzeigeText = string.Format("Geburtsdatum {0}. Kind", _i);
            adb.UpdateNoetig = true;
            adb.PflichtFeld = true;
            adb.Min = new DateTime(1900, 1, 1);
            adb.MinFehlerText = Resource.FehlerGueltigesGebDat;
            adb.Max = DateTime.Now;
            adb.MaxFehlerText = Resource.FehlerGebDatNichtInZukunft;
            return adb;
        }

        /// <summary>
        /// Age up to which the child allowance is paid: mandatory, 1 to 25, default 18. The error
        /// texts are formatted from the bounds right after each is set.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> KinderzulageBisAlterEFI
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoIntMitVorbelegungPflicht("KinderzulageBis", "Kinderzulage bis Alter", 18);
                adb.Min = 1;
                adb.MinFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMinFoerderungsalterKind, adb.Min);
                adb.Max = 25;
                adb.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxFoerderungsalterKind, adb.Max);
                adb.StandardWert = 18;
                return adb;
            }
        }

        /// <summary>
        /// Assigns a child to customer or partner. The list is built from the passed person. The
        /// default is always the customer entry's key, whatever the list contains.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KinderZuordnungEFI(BT_Person _person) => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "KinderZuordnung",
            AnzeigeText = "Zuordnung",
            UpdateNoetig = false,
            PflichtFeld = true,
            AuswahlListe = BT_KundePartnerInfo.AuswahlEintragListe(_person),
            StandardWert = BT_KundePartnerInfo.Kunde.AuswahlEintrag().Schluessel
        };

        #endregion

        #region ***** Tätigkeit *****

        /// <summary>
        /// Heading group for the occupation data; the fields below supply the risk classification
        /// and occupation group.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeAngabenZurTaetigkeitEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngabenZurTaetigkeit", "Angaben zur Tätigkeit");

        /// <summary>
        /// Risk classification method. The dropdown uses the list from GetAuswahllisteGan with the
        /// BG scoring entry as default, and a change triggers an update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ErmittlungsartBerufsgruppe()
        {
            var efi = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Risikoeinstufung",
                Schluessel = "ErmittlungsartBerufsgruppe",
                AuswahlListe = BT_ErmittlungsartBerufsgruppeInfo.GetAuswahllisteGan(),
                UpdateNoetig = true,
                StandardWert = BT_ErmittlungsartBerufsgruppeInfo.BgScoring.Schluessel
            };
            return efi;
        }

        /// <summary>
        /// Mandatory occupation group offering the complete list, with no default.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EingabeBerufsgruppe()
        {
            var efi = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Berufsgruppe",
                Schluessel = "EingabeBerufsgruppe",
                AuswahlListe = BT_BerufsgruppeInfo.GetKompletteAuswahlliste(),
                PflichtFeld = true
            };
            return efi;
        }

        // enthält BT_AuswahlEintrag
        public static BT_ErfassungsfeldInfo<string> Gesellschaft(BT_Produkt _lebenProdukt, BT_Person _person, IBT_Benutzer _aktuellerBenutzer, List<BT_ErfassungsfeldInfo> _voreinstellungen = null, bool _istRentenkompass = false)
        {
            // Without a product, no field is built and the caller receives null.
            if (_lebenProdukt == null) return null;

            // Every company from BT_GesellschaftInfo.Liste() is offered. The rules below never
            // shrink this list; they only fix the default and lock or hide the field.
            var auswahlliste = BT_GesellschaftInfo.Liste().ToList();
            var infoAdb = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdateAlsRadiobuttons("Gesellschaft", "Gesellschaft", auswahlliste);
            infoAdb.UpdateNoetig = true;
            // PRITANIX is the default unless a preset or the civil-service rule below changes it.
            infoAdb.StandardWert = BT_GesellschaftInfo.PRITANIX.Schluessel;
            infoAdb.Uid = "gesellschaft";

            // hvProdukt is the main insurance. Its kind drives the restriction rules and the
            // hidden-versus-read-only choice further down.
            var hvProdukt = _lebenProdukt.GetHauptVersicherung();
            // Restriction hints are collected here, but only the first one is attached later. A
            // non-empty list is also what locks the field to the default company.
            var meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            var meldungen = new List<IBT_Meldung>();

            // The product-based restrictions apply to every product that is not a pension
            // commitment. A pension commitment is included only when it has a commitment (Zusage)
            // that is not tariff optimisation and the product is one of the listed kinds. Other
            // pension commitments get no product-based hint and can be restricted only by the user
            // right checked below.
            if (!_lebenProdukt.IstPensionszusage() || (_lebenProdukt.IstPensionszusage() && _lebenProdukt.BAV.Zusage != null && !_lebenProdukt.BAV.Zusage.IstTarifoptimierung()
                && (_lebenProdukt.IstRenteOhneBasisZulagenRenteBieneMaja() || hvProdukt.HatVerbundeneLeben() || hvProdukt.IstSchuelerSchutzBrief() || hvProdukt.IstJuniorSchutzBriefOhneVersorger() || hvProdukt.IstKonventionelleRenteEinmalbeitrag() || hvProdukt.IstKapitallebensTarif() || hvProdukt.IstVWL() || hvProdukt.IstPflegeRente() || hvProdukt.IstZulagenRente())))
            {
                // For the BieneMaja products, only the junior protection letter with one provider
                // may choose freely. Every other BieneMaja main insurance gets the PRITANIX-only
                // hint.
                if (hvProdukt.IstBieneMaja())
                {
                    if (!hvProdukt.IstJuniorSchutzBriefEinVersorger())
                    {
                        meldungen.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AenderungGesellschaft, LebenBasis.Properties.Resources.HinweisNurPRITANIX));
                    }
                }
                else
                {
                    // These product kinds are only offered by PRITANIX: capital-forming benefits
                    // (VWL), capital tariffs, PflegeRente, ZulagenRente, BasisRente and
                    // conventional immediate private annuities.
                    if (hvProdukt.IstVWL() || hvProdukt.IstKapitallebensTarif() || hvProdukt.IstPflegeRente() || hvProdukt.IstZulagenRente() || hvProdukt.IstBasisRente() || (hvProdukt.IstPrivateRente() && hvProdukt.IstSofortbeginnendeRente() && hvProdukt.IstKonventionell()))
                    {
                        meldungen.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AenderungGesellschaft, LebenBasis.Properties.Resources.HinweisNurPRITANIX));
                    }

                    // A second insured person without a survivor's pension is only possible with
                    // PRITANIX, so such a product is locked to that insurer as well.
                    if (!hvProdukt.HatHinterbliebenenrente() && hvProdukt.MitversichertePerson != null)
                    {
                        meldungen.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.GesellschaftgeaendertDeshalbMitversichertenPersonMitversichertenPersonNichtHinzufuegenMoeglich, LebenBasis.Properties.Resources.HinweisNurPRITANIXBeiVerbundeneLeben));
                    }
                }
            }

            // Users whose tariff access excludes LORDATRA can only use PRITANIX, whatever the
            // product is.
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineLordatra))
            {
                meldungen.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AenderungGesellschaft, LebenBasis.Properties.Resources.HinweisNurPRITANIX));
            }

            // Presets are applied here: after the initial default, before the lock. A preset can
            // replace the initial default, but when any hint was collected the default is
            // overwritten again right after. For civil servants without hints it is also replaced.
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(infoAdb, _voreinstellungen);

            // Any collected hint means the field is locked to the default company, regardless of
            // presets.
            if (meldungen.Count > 0)
            {
                infoAdb.AddMeldung(meldungen.FirstOrDefault());
                // When the choice is locked, the product's BiPRO data is filled for PRITANIX at
                // once, so the product matches the fixed choice even if the user never touches the
                // field.
                infoAdb.StandardWert = BT_GesellschaftInfo.PRITANIX.Schluessel;
                BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, _lebenProdukt);
                // For BasisRente, ZulagenRente and PflegeRente main insurances the locked field is
                // hidden entirely. For every other locked product it stays visible but read-only,
                // so the user sees which company was fixed.
                if (hvProdukt.IstBasisRente() || hvProdukt.IstZulagenRente() || hvProdukt.IstPflegeRente())
                {
                    infoAdb.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                else
                {
                    infoAdb.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }
            else if (_person != null)
            {
                // Without a lock, civil servants and public-service staff get the alternative
                // company as default, overriding any preset value. With no person, the earlier
                // default stays.
                if (_person.IstBeamter() || _person.IstOeffentlicherDienst()) infoAdb.StandardWert = BT_GesellschaftInfo.LORDATRA.Schluessel;
            }

            // The LORDATRA hint is only for users who may use LORDATRA at all, and only when a
            // person is known.
            if (_aktuellerBenutzer != null && !_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineLordatra) && _person != null)
            {
                if (_person.IstBeamter() || _person.IstOeffentlicherDienst())
                {
                    // The public-service hint only concerns private annuity products; other
                    // products never get it, even for civil servants.
                    if (_lebenProdukt.IstPrivateRente())
                    {
                        var privatDurchPRITANIX = true;

                        // In pension-compass mode the hint is dropped in three cases: no product
                        // line can be built, the line has no key, or it is the conventional
                        // private annuity line. Outside that mode every private annuity for these
                        // persons qualifies.
                        if (_istRentenkompass)
                        {
                            var produktlinieInfo = BT_ProduktlinieInfo.Create(_lebenProdukt);
                            if (produktlinieInfo == null) privatDurchPRITANIX = false;
                            else if (produktlinieInfo.Schluessel == null) privatDurchPRITANIX = false;
                            else if (produktlinieInfo.Schluessel == BT_ProduktlinieInfo.KonventionellPrivatRente.Schluessel) privatDurchPRITANIX = false;
                        }

                        if (privatDurchPRITANIX)
                        {
                            // The hint is only added when no restriction message was attached, so
                            // a locked PRITANIX field never suggests switching to LORDATRA.
                            if (meldungen.Count == 0) infoAdb.AddHinweis("Für den öffentlichen Dienst und Beamte gibt es spezielle Tarife. Hierzu wechseln Sie bitte auf die Konzerngesellschaft LORDATRA.");
                        }
                    }
                }
            }

            return infoAdb;
        }
        #endregion

        #region ***** Altersvorsorgewirksame Leistungen *****

        /// <summary>
        /// Surplus use for the child BUZ annuity. The list depends on the user, the field is
        /// mandatory, and the default is the premium-deduction entry's Text rather than its key.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AnlageDerUeberschuesseKindBuzRente(IBT_Benutzer _benutzer)
        {
            var auswahlliste = BT_UeberschussInfo.ListeBieneMajaBuzRenteKind(_benutzer);
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "AnlageDerUeberschuesseKindBuzRente",
                AnzeigeText = "Anlage der Überschüsse",
                AuswahlListe = auswahlliste.ToList(),
                PflichtFeld = true,
                StandardWert = BT_UeberschussInfo.Beitragsabzug.Text
            };
        }

        #endregion

        #region ***** HauptVersicherung *****

        /// <summary>
        /// The group title comes from the first product check that matches, in the order written. A
        /// product matching several checks therefore gets the earlier title; if none matches, the
        /// title stays "Produkt".
        /// </summary>
        public static BT_ErfassungsfeldInfo GetGruppeHauptversicherungEfi(BT_Produkt _lebenProdukt)
        {
            //Gruppe mit Name der Hauptversicherung anlegen
            var text = "Produkt";
            if (_lebenProdukt.IstPrivateRente()) text = "Rentenversicherung";
            else if (_lebenProdukt.IstBasisRente()) text = "BasisRente";
            else if (_lebenProdukt.IstZulagenRente()) text = "ZulagenRente";
            else if (_lebenProdukt.IstHauptversicherungBieneMaja()) text = "Kindervorsorge";
            else if (_lebenProdukt.IstPflegeRente()) text = "PflegeRente";
            else if (_lebenProdukt.IstKapitalLebensversicherung()) text = "Kapitaltarife";
            else if (_lebenProdukt.IstRisikoLebensversicherung()) text = "Risiko-Lebensversicherung";
            else if (_lebenProdukt.IstBerufsunfaehigkeit()) text = "Berufsunfähigkeit";
            else if (_lebenProdukt.IstBestattungsvorsorge()) text = "Bestattungsvorsorge";
            else if (_lebenProdukt.IstSterbegeld()) text = "Sterbegeld";

            var infoAdb = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeHauptversicherung", text);

            // All main insurances except disability, private annuity, ZulagenRente and BasisRente
            // mark the group as requiring a follow-up query.
            if (!_lebenProdukt.IstBerufsunfaehigkeit() && !_lebenProdukt.IstPrivateRente() && !_lebenProdukt.IstZulagenRente() && !_lebenProdukt.IstBasisRente())
            {
                infoAdb.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            }

            return infoAdb;
        }

        /// <summary>
        /// Shares the key "GruppeHauptversicherung" with the product-dependent group above. It
        /// always reads "Rentenversicherung" and adds no flags.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeRentenversicherungEfi => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeHauptversicherung", "Rentenversicherung");

        /// <summary>
        /// Insurance-cover expander with a fixed Uid, flagged as requiring a follow-up query.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetGruppeVersicherungsschutzEfi()
        {
            var infoAdb = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersicherungsschutz", "Versicherungsschutz");
            infoAdb.Uid = "versicherungsschutzExpander";
            infoAdb.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            return infoAdb;
        }

        /// <summary>
        /// Mandatory insurance start date. A change triggers an update, and the type is set
        /// explicitly to a plain date field.
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VersicherungsbeginnEfi
        {
            get
            {
                var infoAdb = BT_ErfassungsfeldFabrik.InfoDatumPflicht("Versicherungsbeginn", "Versicherungsbeginn");
                infoAdb.UpdateNoetig = true;
                infoAdb.Typ = BT_Typ.Datum;
                infoAdb.Uid = "versicherungsbeginn";
                return infoAdb;
            }
        }

        #region Schlüsselfelder

        public static BT_ErfassungsfeldInfo<bool?> SBUWechseloptionEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "SBUWechseloption",
            AnzeigeText = "SBU-Wechseloption",
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = false
        };

        /// <summary>
        /// Chooses whether the term is entered as end age or as duration. The default is end age,
        /// and a change triggers an update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VorgabeEndalterDauerEfi => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "EndalterDauer",
            AnzeigeText = "Vorgabe",
            AuswahlListe = BT_VorgabeEndalterDauerInfo.ListeVorgabeEndalterDauer().ToList(),
            PflichtFeld = false,
            UpdateNoetig = true,
            StandardWert = BT_VorgabeEndalterDauerInfo.Endalter.Schluessel
        };

        /// <summary>
        /// Annuity start option, defaulting to the whole-year entry, with update on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RentenbeginnEfi => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "Rentenbeginn",
            AnzeigeText = "Rentenbeginn",
            AuswahlListe = BT_RentenbeginnInfo.AuswahlEintraege,
            PflichtFeld = false,
            UpdateNoetig = true,
            StandardWert = BT_RentenbeginnInfo.Ganzjaehrig.Schluessel
        };

        /// <summary>
        /// Mandatory duration in years; no bounds are set here.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> DauerEfi
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoIntPflicht("Dauer", "Dauer");
                adb.AnzeigeText = "Dauer";
                adb.Einheit = "Jahren";
                return adb;
            }
        }

        /// <summary>
        /// Month part of a duration split into years and months, hence the range 0 to 11. A change
        /// triggers an update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> DauerMonateEfi
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoIntPflicht("DauerMonate", "Dauer");
                adb.AnzeigeText = "Dauer";
                adb.Einheit = "Monaten";
                adb.UpdateNoetig = true;
                adb.Min = 0;
                adb.Max = 11;
                return adb;
            }
        }

        /// <summary>
        /// Duration counted wholly in months, with neither bounds nor update flag, unlike
        /// DauerMonateEfi.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> DauerinMonateEfi
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoIntPflicht("DauerinMonaten", "Dauer");
                adb.AnzeigeText = "Dauer";
                adb.Einheit = "Monaten";
                return adb;
            }
        }

        /// <summary>
        /// Combined years-and-months duration shown as a dropdown. No list or default is set here.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> DauerJahreMonateEfi => new BT_ErfassungsfeldInfo<int?>
        {
            Schluessel = "DauerInJahrenUndMonaten",
            AnzeigeText = "Dauer",
            Einheit = "Jahren und Monaten",
            Typ = BT_Typ.Dropdown
        };

        /// <summary>
        /// Payment-duration fields, mandatory with a lower bound of 0 and no upper bound. This one
        /// counts years, the next one months.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> BeitragszahlungsDauerJahreEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "Beitragszahlungsdauer",
            Schluessel = "Beitragszahlungsdauer",
            PflichtFeld = true,
            Einheit = "Jahren",
            Min = 0
        };

        public static BT_ErfassungsfeldInfo<int?> BeitragszahlungsDauerinMonatenEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "Beitragszahldauer",
            Schluessel = "BeitragszahldauerinMonaten",
            PflichtFeld = true,
            Einheit = "Monaten",
            Min = 0
        };

        public static BT_ErfassungsfeldInfo<int?> ZahldauerJahreMonateEfi => new BT_ErfassungsfeldInfo<int?>
        {
            Schluessel = "ZahlDauerInJahrenUndMonaten",
            AnzeigeText = "Zahldauer",
            Einheit = "Jahren und Monaten",
            Typ = BT_Typ.Dropdown
        };

        /// <summary>
        /// Month part of the payment duration, 0 to 11 and update on change, mirroring
        /// DauerMonateEfi.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> ZahlDauerMonateEfi
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoIntPflicht("ZahlDauerMonate", "Zahldauer");
                adb.AnzeigeText = "Zahldauer";
                adb.Einheit = "Monaten";
                adb.UpdateNoetig = true;
                adb.Min = 0;
                adb.Max = 11;
                return adb;
            }
        }

        public static BT_ErfassungsfeldInfo<string> TarifstufeEfi => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "TarifStufe",
            AnzeigeText = "Tarifstufe",
            Uid = "tarifstufe",
            PflichtFeld = false
        };

        /// <summary>
        /// Premium-deposit switch. Its Kennzeichen is assigned Aktualisiert directly in the
        /// initializer.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeitragsdepotEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "Beitragsdepot",
            AnzeigeText = "Beitragsdepot",
            UpdateNoetig = true,
            PflichtFeld = true,
            Uid = "beitragsdepot",
            Kennzeichen = BT_Kennzeichen.Aktualisiert
        };

        public static BT_ErfassungsfeldInfo<string> VorgabeBeitragsdepot => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "VorgabeBeitragsdepot",
            AnzeigeText = "Vorgabe Beitragsdepot",
            Uid = "vorgabeBeitragsdepot",
            UpdateNoetig = true
        };

        /// <summary>
        /// Deposit payment of at least 500 EUR. The upper bound comes from BT_Beitragsdepotrechner
        /// for the given user and is computed each time the method runs.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> BeitragsdepoteinzahlungEfi(IBT_Benutzer _aktuellerbenutzer) => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "Beitragsdepoteinzahlung",
            AnzeigeText = "Beitragsdepoteinzahlung",
            Einheit = "EUR",
            Uid = "beitragsDepotEinzahlung",
            PflichtFeld = true,
            UpdateNoetig = false,
            Min = 500,
            Max = BT_Beitragsdepotrechner.MAXDEPOTEINZAHLUNG(_aktuellerbenutzer)
        };

        /// <summary>
        /// Deposit interest rate in percent, from 0 to 2.25, default 1.25; a change triggers an
        /// update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> BeitragsdepotzinsEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "Beitragsdepotzins",
            AnzeigeText = "Beitragsdepotzinssatz",
            Min = 0,
            Max = Math.Max(0, 2.25M),
            StandardWert = 1.25M,
            PflichtFeld = true,
            UpdateNoetig = true,
            Einheit = "%",
            Uid = "beitragsdepotZinssatz"
        };

        /// <summary>
        /// Withdrawal duration of the premium deposit, from 2 years up to the product's premium
        /// payment duration in years; _produkt must not be null. When the product's preset type is
        /// the premium deposit, the default is the full payment duration. For example, a 12-year
        /// payment term gives the range 2 to 12 and default 12.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> BeitragsdepotentnahmedauerEfi(BT_Produkt _produkt)
        {
            var efi = BT_ErfassungsfeldFabrik.InfoIntPflicht("Beitragsdepotentnahmedauer", "Beitragsdepotentnahmedauer");
            efi.AnzeigeText = "Entnahmedauer";
            efi.Einheit = "Jahren";
            efi.Uid = "beitragsdepotEntnahmedauer";
            efi.UpdateNoetig = false;
            efi.Min = 2;
            efi.Max = _produkt.GetBeitragszahlungsdauerInJahren();

            if (BT_VorgabeArtInfo.IstVorgabeArtBeitragsdepot(_produkt))
            {
                efi.StandardWert = efi.Max;
            }

            return efi;
        }

        /// <summary>
        /// Payment frequency, optional with update on change. No list is assigned here.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZahlweiseEfi => new BT_ErfassungsfeldInfo<string>
        {
            AnzeigeText = "Zahlweise",
            Uid = "zahlweise",
            Schluessel = "Zahlweise",
            PflichtFeld = false,
            UpdateNoetig = true
        };

        /// <summary>
        /// Mandatory euro amount whose format and visibility depend on what the product's preset
        /// value refers to. If BT_VorgabeArtInfo.Create returns null, the field keeps the factory
        /// settings and gets no Uid.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> VorgabewertEfi(BT_Produkt _lebenprodukt)
        {
            var erfi = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("VorgabeWert", "Vorgabewert");
            var infoVorgabeArt = BT_VorgabeArtInfo.Create(_lebenprodukt);

            if (infoVorgabeArt != null)
            {
                // Sums, guaranteed or total maturity benefits, survival benefits and guaranteed or
                // total annuities are whole amounts, so they are shown with thousands separators
                // and no decimals.
                if (infoVorgabeArt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Versicherungssumme
                    || infoVorgabeArt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung
                    || infoVorgabeArt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GesamteAblaufleistung
                    || infoVorgabeArt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Erlebensfallleistung
                    || infoVorgabeArt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GarantierteRente
                    || infoVorgabeArt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GesamteRente
                )
                {
                    erfi.AnzeigeFormat = "#,##0";
                }

                // The enum is fully qualified because the file's alias
                // BT_EnumVorgabeBerechnungErweitert points to the Leben namespace. Assigning
                // Kennzeichen replaces the flag value rather than adding to it, so this preset
                // type is hidden and no longer mandatory.
                if (infoVorgabeArt.VorgabeArt == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert.Beitragsdepot)
                {
                    erfi.PflichtFeld = false;
                    erfi.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                }

                erfi.Uid = "vorgabewert";
            }

            return erfi;
        }

        /// <summary>
        /// Annuity guarantee period: mandatory, 4 to 27 years, default 20.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> RentengarantiezeitEfi
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoIntPflicht("Rentengarantiezeit", "Rentengarantiezeit");
                adb.Einheit = "Jahren";
                adb.PflichtFeld = true;
                adb.Min = 4;
                adb.Max = 27;
                adb.StandardWert = 20;
                return adb;
            }
        }

        #region ***** Tarifierungsparameter *****

        /// <summary>
        /// Dynamik Dauer in Jahren und Monaten
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> DynamikDauerEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "DEBUG => Dynamik Dauer in Jahren und Monaten",
            Schluessel = "DynamikDauer",
            PflichtFeld = false,
            UpdateNoetig = false,
            Typ = BT_Typ.Dropdown
        };

        /// <summary>
        /// Dynamik Dauer (Jahre)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> DynamikDauerJahreEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "DEBUG => Dynamik Dauer Jahre",
            Schluessel = "DynamikDauerJahre",
            PflichtFeld = false,
            UpdateNoetig = false,
            Kennzeichen = BT_Kennzeichen.NurAnzeige
        };

        /// <summary>
        /// Dynamik Dauer (Monate)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> DynamikDauerMonateEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "DEBUG => Dynamik Dauer Monate",
            Schluessel = "DynamikDauerMonate",
            PflichtFeld = false,
            UpdateNoetig = false,
            Kennzeichen = BT_Kennzeichen.NurAnzeige
        };

        #endregion

        #region Zustätzliche Felder

        /// <summary>
        /// Mandatory occupational status from the full status list, with no default and no update
        /// on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BerufsstatusEFI => new BT_ErfassungsfeldInfo<string>
        {
            AnzeigeText = "Berufsstatus",
            Schluessel = "Berufsstatus",
            AuswahlListe = BT_BerufsstatusInfo.Liste().ToList(),
            PflichtFeld = true,
            UpdateNoetig = false
        };

        /// <summary>
        /// Guaranteed annuity increase in percent per year, default 0, picked from
        /// BT_RentensteigerungInfo.Liste.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> RentensteigerungEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "Rentensteigerung",
            AnzeigeText = "Garantierte Rentensteigerung",
            Einheit = "% p.a.",
            StandardWert = 0m,
            AuswahlListe = BT_RentensteigerungInfo.Liste,
            PflichtFeld = false,
            UpdateNoetig = true
        };

        #endregion

        #region ***** Todesfallschutz *****

        /// <summary>
        /// Mandatory death-benefit choice for the product. The default is the Wert of the first
        /// list entry.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> TodesfallLeistungEfi(BT_Produkt _produkt)
        {
            var data = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Todesfallleistung",
                AnzeigeText = "Todesfallleistung",
                AuswahlListe = BT_TodesfallLeistungInfo.Liste(_produkt).ToList(),
                PflichtFeld = true,
                UpdateNoetig = true
            };
            if (data.AuswahlListe != null && data.AuswahlListe.Count > 0) data.StandardWert = data.AuswahlListe.FirstOrDefault().Wert;

            //kein Eintrag in der Liste
            if (data.AuswahlListe == null || data.AuswahlListe.Count == 0)
            {
                // An empty list is replaced by a single blank entry so the dropdown always has one
                // item. In that case no default is set.
                data.AuswahlListe = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>("", "") };
            }

            return data;
        }

        /// <summary>
        /// Death-benefit height in percent. It returns null when the product or its main insurance
        /// is missing. Presets are applied first; the method picks a default itself only when none
        /// was supplied.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> HoeheTodesfallLeistungEfi(BT_Produkt _produkt, IBT_Benutzer _aktuellerBenutzer, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_produkt == null) return null;

            var hvProdukt = _produkt.GetHauptVersicherung();
            if (hvProdukt == null) return null;

            var infoAdb = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "TodesfallLeistungProzent",
                AnzeigeText = "Höhe Todesfallleistung",
                Einheit = "%",
                AuswahlListe = BT_HoeheTodesfallLeistungInfo.ListeHoeheTodesfallLeistung(_produkt, _aktuellerBenutzer).ToList(),
                PflichtFeld = false,
                UpdateNoetig = true
            };

            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(infoAdb, _voreinstellungen);

            //kein Standardwert
            if (infoAdb.StandardWert == null)
            {
                // Preference order without a preset: 100 % death protection, then constant 100 %
                // benefit, then 100 % death sum, otherwise the first entry. The three named
                // choices store the entry's Text as default, while the fallback stores the first
                // entry's Wert.
                if (infoAdb.AuswahlListe != null && infoAdb.AuswahlListe.Count > 0)
                {
                    if (infoAdb.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == BT_HoeheTodesfallLeistungInfo.TodesfallSchutz100.Schluessel))
                    {
                        infoAdb.StandardWert = BT_HoeheTodesfallLeistungInfo.TodesfallSchutz100.Text;
                    }
                    else if (infoAdb.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == BT_HoeheTodesfallLeistungInfo.TodesfallLeistungGleichbleibend100.Schluessel))
                    {
                        infoAdb.StandardWert = BT_HoeheTodesfallLeistungInfo.TodesfallLeistungGleichbleibend100.Text;
                    }
                    else if (infoAdb.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == BT_HoeheTodesfallLeistungInfo.TodesfallSumme100.Schluessel))
                    {
                        infoAdb.StandardWert = BT_HoeheTodesfallLeistungInfo.TodesfallSumme100.Text;
                    }
                    else
                    {
                        infoAdb.StandardWert = infoAdb.AuswahlListe.FirstOrDefault().Wert;
                    }
                }

                // For products where IstBieneMaja() holds, the list is replaced after the default
                // was picked, and the default is set again as a key. It becomes the 60 %
                // protection entry when no user is known and the 10 % entry when one is.
                if (hvProdukt.IstBieneMaja())
                {
                    infoAdb.AuswahlListe = BT_HoeheTodesfallLeistungInfo.ListeFuerBieneMaja(hvProdukt, _aktuellerBenutzer).ToList();
                    if (_aktuellerBenutzer == null)
                    {
                        infoAdb.StandardWert = BT_HoeheTodesfallLeistungInfo.TodesfallSchutz60.Schluessel;
                    }
                    else
                    {
                        infoAdb.StandardWert = BT_HoeheTodesfallLeistungInfo.TodesfallSchutz10.Schluessel;
                    }
                }
            }
            else if (hvProdukt.IstBieneMaja())
            {
                infoAdb.AuswahlListe = BT_HoeheTodesfallLeistungInfo.ListeFuerBieneMaja(hvProdukt, _aktuellerBenutzer).ToList();
            }

            //kein Eintrag in der Liste
            if (infoAdb.AuswahlListe == null || infoAdb.AuswahlListe.Count == 0)
            {
                infoAdb.AuswahlListe = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>("", "") };
            }

            return infoAdb;
        }

        /// <summary>
        /// Level of the death sum, mandatory. The default is the 60 % entry's Text, set whether or
        /// not that entry appears in the product's list.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> StufeTodesfallSummeEfi(BT_Produkt _produkt)
        {
            var infoAdb = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "StufeTodesfallSumme",
                AnzeigeText = "Stufe Todesfallsumme",
                AuswahlListe = BT_HoeheTodesfallLeistungInfo.ListeStufeTodesfallSumme(_produkt).ToList(),
                PflichtFeld = true,
                UpdateNoetig = true,
                StandardWert = BT_HoeheTodesfallLeistungInfo.TodesfallSumme60.Text
            };

            //kein Eintrag in der Liste
            if (infoAdb.AuswahlListe == null || infoAdb.AuswahlListe.Count == 0)
            {
                infoAdb.AuswahlListe = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>("", "") };
            }

            return infoAdb;
        }

        /// <summary>
        /// Death-protection choice; a null product yields null. For IstBieneMaja() products the
        /// list comes from the calculator-specific source, with death benefit plus guarantee period
        /// as default. Single-premium conventional annuities, DAX annuities and products carrying
        /// the BZR attribute default to premium refund plus guarantee period instead. Other
        /// products get a list built from the co-insured flag, preset data and user.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> TodesfallschutzEfi(BT_Produkt _lebenProdukt, bool _hatMitversichertePerson, List<BT_ErfassungsfeldInfo> _voreinstellungen, BT_Voreinstellung _voreinstellungsDaten, IBT_Benutzer _aktuellerBenutzer)
        {
            if (_lebenProdukt == null) return null;

            var hvProdukt = _lebenProdukt.GetHauptVersicherung();
            var infoAdb = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Todesfallschutz",
                AnzeigeText = "Todesfallschutz",
                PflichtFeld = false,
                UpdateNoetig = true
            };

            if (hvProdukt.IstBieneMaja())
            {
                infoAdb.AuswahlListe = BT_TodesfallschutzInfo.ListeFuerBieneMajaRechner(hvProdukt, _aktuellerBenutzer).ToList();
                infoAdb.StandardWert = BT_TodesfallschutzInfo.TodesfallleistungUndRentengarantiezeit.Schluessel;
                if (hvProdukt.IstKonventionelleRenteEinmalbeitrag() || hvProdukt.IstDaxRente() || hvProdukt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BZR))
                    infoAdb.StandardWert = BT_TodesfallschutzInfo.BeitragsrueckgewaehrUndRentengarantiezeit.Schluessel;
            }
            else
            {
                infoAdb.AuswahlListe = BT_TodesfallschutzInfo.Liste(_lebenProdukt, _hatMitversichertePerson, _voreinstellungsDaten, _aktuellerBenutzer).ToList();
            }

            // Presets are applied after the method's own defaults, so a preset value overrides
            // them.
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(infoAdb, _voreinstellungen);

            //kein Eintrag in der Liste
            if (infoAdb.AuswahlListe.Count == 0)
            {
                infoAdb.AuswahlListe = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>("", "") };
            }

            return infoAdb;
        }

        #endregion

        #region ***** Bestattungsvorsorge *****

        /// <summary>
        /// Funeral provision model. The default is null, so nothing is preselected.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BestattungsvorsorgeModellEfi => new BT_ErfassungsfeldInfo<string>
        {
            AnzeigeText = "Bestattungsvorsorge-Modell",
            Schluessel = "BestattungsgeldModelle",
            AuswahlListe = BT_BestattungsgeldModellInfo.Auswahlliste().ToList(),
            StandardWert = null,
            PflichtFeld = false,
            UpdateNoetig = true,
            Uid = "bestattungsvorsorgeModell"
        };

        /// <summary>
        /// Individual funeral amount in whole euros: mandatory, default 10,000, update on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> BestattungsvorsorgeInEurEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "Bestattungsvorsorge-Modell Individuell",
            Schluessel = "BestattungsgeldInEUR",
            StandardWert = 10000,
            PflichtFeld = true,
            UpdateNoetig = true,
            Uid = "bestattungsvorsorgeIndividuell"
        };

        /// <summary>
        /// Optional add-on amounts for fees, grave care and grave monument, each picked from its
        /// own list. Only the monument field does not trigger an update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> ZusatzleistungGebuehrenInEurEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "Zusatzleistung für Gebühren",
            Schluessel = "ZusatzgeldGebuehrenInEUR",
            AuswahlListe = BT_BestattungsgeldInEurInfo.ListeZusatzgeldGebuehr().ToList(),
            PflichtFeld = false,
            UpdateNoetig = true,
            Uid = "zusatzleistungGebuehren"
        };

        public static BT_ErfassungsfeldInfo<int?> ZusatzleistungGrabpflegeInEurEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "Zusatzleistung für Grabpflege",
            Schluessel = "ZusatzgeldGrabpflegeInEUR",
            AuswahlListe = BT_BestattungsgeldInEurInfo.ListeZusatzgeldGrabpflege().ToList(),
            PflichtFeld = false,
            UpdateNoetig = true,
            Uid = "zusatzleistungGrabpflege"
        };

        public static BT_ErfassungsfeldInfo<int?> ZusatzleistungGrabmalInEurEfi => new BT_ErfassungsfeldInfo<int?>
        {
            AnzeigeText = "Zusatzleistung Grabmal in EUR",
            Schluessel = "ZusatzgeldGrabmalInEUR",
            AuswahlListe = BT_BestattungsgeldInEurInfo.ListeZusatzgeldGrabmal().ToList(),
            PflichtFeld = false,
            UpdateNoetig = false
        };

        #endregion
        #region ***** Felder für den Bestands Manager ****

        /// <summary>
        /// Bold heading followed by three optional euro fields for this year's income and the two
        /// years before, each under its own key.
        /// </summary>
        public static BT_ErfassungsfeldInfo ÜberschriftJahresbruttoEfi => BT_ErfassungsfeldFabrik.InfoUeberschriftFett("ÜberschriftJahresbrutto", "Brutto-Jahreseinkommen der letzten drei Jahre");

        public static BT_ErfassungsfeldInfo<decimal?> JahresbruttoAktuellEfi => BT_ErfassungsfeldFabrik.InfoDecimalEuro("JahresbruttoAktuell", "Jahreseinkommen des laufenden Jahres");

        public static BT_ErfassungsfeldInfo<decimal?> JahresbruttoVorjahrEfi => BT_ErfassungsfeldFabrik.InfoDecimalEuro("JahresbruttoVorjahr", "Jahreseinkommen des Vorjahres");

        public static BT_ErfassungsfeldInfo<decimal?> JahresbruttoVorvorjahrEfi => BT_ErfassungsfeldFabrik.InfoDecimalEuro("JahresbruttoVorvorjahr", "Jahreseinkommen des vorletzten Jahres");

        /// <summary>
        /// Keyman and extended child protection switches: both mandatory, default no, and no update
        /// on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KeymanAbsicherungEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "KeymanAbsicherung",
            AnzeigeText = "Keyman Absicherung",
            UpdateNoetig = false,
            PflichtFeld = true,
            StandardWert = false
        };

        public static BT_ErfassungsfeldInfo<bool?> ErweiterterSchutzKinderEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "ErweiterterSchutzKinder",
            AnzeigeText = "Erweiterter Schutz für Kinder",
            UpdateNoetig = false,
            PflichtFeld = true,
            StandardWert = false
        };

        /// <summary>
        /// Value protection in percent, default "none", with update on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> WertsicherungEfi => new BT_ErfassungsfeldInfo<int?>
        {
            Einheit = "%",
            AnzeigeText = "Wertsicherung",
            Schluessel = "Wertsicherung",
            AuswahlListe = BT_WertsicherungInfo.Liste().ToList(),
            PflichtFeld = false,
            UpdateNoetig = true,
            StandardWert = BT_WertsicherungInfo.Keine.Schluessel
        };

        /// <summary>
        /// Annuity payout form with the partly dynamic bonus annuity's Text as default. No list is
        /// assigned here.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RentenbezugEfi => new BT_ErfassungsfeldInfo<string>
        {
            AnzeigeText = "Rentenbezug",
            Schluessel = "UeberschussRente",
            PflichtFeld = false,
            UpdateNoetig = false,
            StandardWert = BT_UeberschussInfo.TeildynamischeBonsusrente.Text
        };

        /// <summary>
        /// Assumed value growth in percent, from 0 to 99. The default is the key of the Auswahl6
        /// entry.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> WertsteigerungEfi
        {
            get
            {
                const int maxwertsteigerung = 99;
                return new BT_ErfassungsfeldInfo<decimal?>
                {
                    AnzeigeText = "Angenommene Wertsteigerung",
                    Schluessel = "Wertsteigerung",
                    Einheit = "%",
                    PflichtFeld = false,
                    Min = 0,
                    Max = maxwertsteigerung,
                    StandardWert = BT_WertsteigerungInfo.Auswahl6.Schluessel,
                    Uid = "angenommeneWertsteigerung"
                };
            }
        }

        /// <summary>
        /// Standardwert 100%
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> IndexbeteiligungEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Einheit = "%",
            AnzeigeText = "Indexbeteiligung",
            Schluessel = "Indexbeteiligung",
            AuswahlListe = BT_IndexbeteiligungInfo.Liste().ToList(),
            PflichtFeld = false,
            UpdateNoetig = true,
            StandardWert = BT_IndexbeteiligungInfo.Stufe100.Schluessel
        };

        /// <summary>
        /// Index reference date picked from a list, defaulting to the Juni06 entry's key; a change
        /// does not trigger an update.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> IndexstichtagEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            AnzeigeText = "Indexstichtag",
            Schluessel = "Indexstichtag",
            AuswahlListe = BT_IndexstichtagInfo.Liste().ToList(),
            PflichtFeld = false,
            UpdateNoetig = false,
            StandardWert = BT_IndexstichtagInfo.Juni06.Schluessel
        };

        #region ***** Tabellen-Felder *****

        /// <summary>
        /// Header-row descriptor for table layouts. Only the type set here distinguishes it from an
        /// ordinary group.
        /// </summary>
        public static BT_ErfassungsfeldInfo TabellenUeberschriftEfi
        {
            get
            {
                var efi = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabellenUeberschrift", "Tabellenüberschrift");
                efi.Typ = BT_Typ.TabellenKopfzeile;
                return efi;
            }
        }

        /// <summary>
        /// Data-row descriptor paired with TabellenUeberschriftEfi; again only the type differs
        /// from a plain group.
        /// </summary>
        public static BT_ErfassungsfeldInfo TabellenZeileEfi
        {
            get
            {
                var efi = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabellenZeile", "Tabellenzeile");
                efi.Typ = BT_Typ.TabelleZeile;
                return efi;
            }
        }
        #endregion

        #endregion

        #region Zuzahlungsrechner
        public static BT_ErfassungsfeldInfo GruppeZuzahlungenEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZuzahlungen", "Zuzahlungen");

        /// <summary>
        /// Expiry-management options. The offered list depends on whether life-cycle and AAA
        /// management are allowed.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AblaufmanagementEfi(bool _lifeCycleErlaubt, bool _aaaManagementErlaubt) => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "Ablaufmanagement",
            AnzeigeText = "Ablaufmanagement",
            AuswahlListe = BT_AblaufmanagementInfo.Liste(_lifeCycleErlaubt, _aaaManagementErlaubt).ToList(),
            PflichtFeld = false,
            UpdateNoetig = false
        };
        #endregion

        #endregion

        #endregion

        #region ***** Unfall *****

        public static BT_ErfassungsfeldInfo GruppeZusaetzlicheAbsicherung => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZusaetzlicheAbsicherung", "Zusätzliche Absicherung");

        public static BT_ErfassungsfeldInfo GruppeZusatzversicherungPartnerEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZusaetzlicheAbsicherungPartner", "Zusätzliche Absicherung 2. Versicherte Person");

        #endregion

        #region ***** Absicherung der Arbeitskraft *****

        public static BT_ErfassungsfeldInfo GruppeAbsicherungArbeitskraftEFI => BT_ErfassungsfeldFabrik.InfoUeberschriftFett("GruppeBUZ", "Arbeitskraft");

        #endregion

        #region ***** Absicherung der Arbeitskraft bei Unfall *****

        public static BT_ErfassungsfeldInfo GruppeAbsicherungUnfallBuzEFI => BT_ErfassungsfeldFabrik.InfoUeberschriftFett("GruppeUnfallBuz", "Absicherung der Arbeitskraft bei Unfall");

        /// <summary>
        /// Mandatory switch for including labour-force cover, with update on change and no default.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BUZJNEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "BuzEingeschlossen",
            AnzeigeText = "Arbeitskraft absichern",
            PflichtFeld = true,
            UpdateNoetig = true
        };

        /// <summary>
        /// Disability cover type. List and default both come from BT_BUVersicherungsSchutzInfo for
        /// the product. For products where IstNES() holds, the field is hidden and no longer
        /// mandatory.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BUVersicherungsSchutzEfi(BT_Produkt _produkt)
        {
            var erfi = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Versicherungsschutz",
                Schluessel = "BuzVersicherungsschutz",
                AuswahlListe = BT_BUVersicherungsSchutzInfo.Liste(_produkt),
                StandardWert = BT_BUVersicherungsSchutzInfo.StandardWertBUVersicherungsSchutz(_produkt),
                PflichtFeld = false,
                UpdateNoetig = true
            };

            if (_produkt != null && _produkt.IstNES())
            {
                erfi.AddUnsichtbarUndKeinPflichtfeld();
            }

            return erfi;
        }

        /// <summary>
        /// Share of office or managerial work in percent, 0 to 100, mandatory. The default is the
        /// complement of the physical share stored on the person. A stored physical share of 30
        /// gives 70; a missing share, or one above 100, gives no default. _person must not be null.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> AnteilKaufmaennischEfi(BT_Person _person)
        {
            const int anteilSchreibtisch = 90;
            const int maxPflegeNichtKoerperlich = 100;
            var erfi = BT_ErfassungsfeldFabrik.InfoInt("AnteilKaufmaennischTaetig", "kaufmännischen/leitenden");
            erfi.Einheit = "%";
            erfi.UpdateNoetig = true;
            erfi.PflichtFeld = true;
            erfi.Min = 0;
            erfi.Max = 100;
            erfi.MinFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMinWert, "Die kaufmännische Tätigkeit", erfi.Min, erfi.Einheit);
            erfi.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxWert, "Die kaufmännische Tätigkeit", erfi.Max, erfi.Einheit);

            // An occupation text containing the desk-work marker writes 90 as the non-physical
            // share onto the person and makes the field read-only. The default below is still
            // taken from the physical share, which this call does not change.
            if (_person.GetBeruf() != null && _person.GetBeruf().Contains("(mindestens 90% Schreibtischtätigkeit)"))
            {
                _person.SetNichtKoerperlichTaetig(anteilSchreibtisch);
                erfi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            }

            erfi.StandardWert = null;
            var koerperlichTaetig = _person.GetKoerperlichTaetig();

            if (koerperlichTaetig.HasValue)
            {
                if (koerperlichTaetig <= maxPflegeNichtKoerperlich) erfi.StandardWert = 100 - (int) koerperlichTaetig.Value;
            }

            return erfi;
        }

        /// <summary>
        /// Mirror of AnteilKaufmaennischEfi for physical work. The default is 100 minus the stored
        /// non-physical share, so 90 gives 10. The desk-work marker writes 10 as the physical share
        /// onto the person and locks the field.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> AnteilKoerperlichEfi(BT_Person _person)
        {
            const int maxPflegeKoerperlich = 10;
            const int maxPflegeNichtKoerperlich = 100;
            var erfi = BT_ErfassungsfeldFabrik.InfoInt("AnteilKoerperlichTaetig", "praktischen/körperlichen");
            erfi.Einheit = "%";
            erfi.UpdateNoetig = true;
            erfi.PflichtFeld = true;
            erfi.Min = 0;
            erfi.Max = 100;
            erfi.MinFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMinWert, "Die körperliche Tätigkeit", erfi.Min, erfi.Einheit);
            erfi.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxWert, "Die körperliche Tätigkeit", erfi.Max, erfi.Einheit);

            if (_person.GetBeruf() != null && _person.GetBeruf().Contains("(mindestens 90% Schreibtischtätigkeit)"))
            {
                _person.SetKoerperlichTaetig(maxPflegeKoerperlich);
                erfi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            }

            erfi.StandardWert = null;
            var nichtKoerperlichTaetig = _person.GetNichtKoerperlichTaetig();

            if (nichtKoerperlichTaetig.HasValue)
            {
                if (nichtKoerperlichTaetig <= maxPflegeNichtKoerperlich) erfi.StandardWert = 100 - (int) nichtKoerperlichTaetig.Value;
            }

            return erfi;
        }

        /// <summary>
        /// Preset BU annuity value with a minimum of 0. Without BUZ characteristics the unit stays
        /// EUR with no display format and no upper bound.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> BuzVorgabeBuRenteEfi(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            var einheit = "EUR";
            string anzeigeFormat = null;
            var infoAdb = new BT_ErfassungsfeldInfo<decimal?>
            {
                AnzeigeText = "Vorgabewert",
                Schluessel = "BuzVorgabeBuRente",
                PflichtFeld = true,
                UpdateNoetig = false,
                Min = 0,
                Max = null
            };

            //BUZ Rente
            if (_alleBuzAuspraegungen != null)
            {
                // If BT_BUEinheitRenteInfo.Create returns the text of the Prozent_10 unit, the
                // value is a percentage capped at 999. Any other result means a euro amount with
                // thousands separators and no cap.
                if (BT_BUEinheitRenteInfo.Create(_produkt, _person, _alleBuzAuspraegungen) == BT_ST_Werteinheit.Prozent_10.ToString())
                {
                    einheit = "%";
                    infoAdb.Max = 999;
                }
                else
                {
                    einheit = "EUR";
                    anzeigeFormat = "#,##0";
                }
            }

            infoAdb.Einheit = einheit;
            infoAdb.AnzeigeFormat = anzeigeFormat;

            return infoAdb;
        }

        /// <summary>
        /// Surplus use for BUZ; returns null without a product or main insurance. The list is built
        /// by BT_ZVS_Buz.AnlageUeberschuesseBuz, which may add messages to the passed list; only
        /// the first is attached at the end.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AnlageDerUeberschuesseEfi(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, IBT_Benutzer _benutzer)
        {
            //Überschussverwendung
            if (_produkt == null) return null;

            var hvProdukt = _produkt.GetHauptVersicherung();
            if (hvProdukt == null) return null;

            var meldungen = new List<IBT_Meldung>();
            var infoAdb = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Anlage der Überschüsse",
                Schluessel = "BuzAnlageUeberschuesse",
                AuswahlListe = BT_ZVS_Buz.AnlageUeberschuesseBuz(_produkt, _person, _alleAuspraegungen, true, meldungen, _benutzer),
                StandardWert = null,
                PflichtFeld = false,
                UpdateNoetig = true
            };

            // For ZulagenRente, fund-linked products or those with interest-bearing accumulation
            // default to accumulation. A conventional product with invest bonus then overrides
            // that with investment, since the second check runs after the first.
            if (hvProdukt.IstZulagenRente())
            {
                if (hvProdukt.IstFondsgebunden() || hvProdukt.HatVerzinslicheAnsammlung())
                    infoAdb.StandardWert = BT_EnumUeberschussverwendungBasis.Ansammlung_00.Wert.ToString();
                if (hvProdukt.IstKonventionell() && (hvProdukt.HatInvestBonus()))
                    infoAdb.StandardWert = BT_EnumUeberschussverwendungBasis.Investmentanlage_12.Wert.ToString();
            }
            else if (_produkt.IstBUMitRisikoLV())
            {
                // For disability with risk life: invest bonus wins over death bonus or premium
                // deduction, which in turn win over accumulation. If none applies, the fallback
                // below decides.
                if (hvProdukt.HatInvestBonus())
                    infoAdb.StandardWert = BT_EnumUeberschussverwendungBasis.Investmentanlage_12.Wert.ToString();
                else if (hvProdukt.HatTodesfallbonus() || hvProdukt.HatBeitragsabzug())
                    infoAdb.StandardWert = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08.Wert.ToString();
                else if (hvProdukt.HatVerzinslicheAnsammlung())
                    infoAdb.StandardWert = BT_EnumUeberschussverwendungBasis.Ansammlung_00.Wert.ToString();
            }

            // Fallback: premium set-off if the list offers it, otherwise the first entry's key.
            // With an empty list the default stays null.
            if (infoAdb.StandardWert == null)
            {
                if (infoAdb.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08.Wert.ToString()))
                {
                    infoAdb.StandardWert = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08.Wert.ToString();
                }
                else if (infoAdb.AuswahlListe != null && infoAdb.AuswahlListe.Count > 0)
                {
                    infoAdb.StandardWert = infoAdb.AuswahlListe.FirstOrDefault().Schluessel;
                }
            }

            if (meldungen.Count() > 0) infoAdb.AddMeldung(meldungen.FirstOrDefault());
            return infoAdb;
        }

        /// <summary>
        /// Same list and key "BuzAnlageUeberschuesse" as AnlageDerUeberschuesseEfi, but mandatory
        /// and with no default, so the user must choose for further riders.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AnlageDerUeberschuesseWeitereZVSEfi(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, IBT_Benutzer _benutzer)
        {
            //Überschussverwendung für weitere Zusatzversicherungen
            if (_produkt == null) return null;

            var hvProdukt = _produkt.GetHauptVersicherung();
            if (hvProdukt == null) return null;

            var meldungen = new List<IBT_Meldung>();
            var infoAdb = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Anlage der Überschüsse",
                Schluessel = "BuzAnlageUeberschuesse",
                AuswahlListe = BT_ZVS_Buz.AnlageUeberschuesseBuz(_produkt, _person, _alleAuspraegungen, true, meldungen, _benutzer),
                StandardWert = null,
                PflichtFeld = true,
                UpdateNoetig = true
            };

            if (meldungen.Count() > 0) infoAdb.AddMeldung(meldungen.FirstOrDefault());
            return infoAdb;
        }

        /// <summary>
        /// End age of the premium waiver, defaulting to the main insurance end age. A change
        /// triggers an update only when a BUZ annuity is involved. With a person,
        /// GetBuzRenteROderRaOderRd must find one for them. Without a person, the product must
        /// satisfy IstRenteOhneBasisZulagenRenteBieneMaja() or IstBav().
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> BuzEndalterBeitragsbefreiungEfi(BT_Produkt _lebenProdukt, BT_Person _person = null)
        {
            bool enthaltenBuzRoRaRd;
            if (_person != null) enthaltenBuzRoRaRd = _lebenProdukt.GetBuzRenteROderRaOderRd(_person) != null;
            else enthaltenBuzRoRaRd = _lebenProdukt.IstRenteOhneBasisZulagenRenteBieneMaja() || _lebenProdukt.IstBav();

            return new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "BuzEndalterBeitragsbefreiungJahre",
                AnzeigeText = "Beitragsbefreiung bis Alter",
                PflichtFeld = true,
                UpdateNoetig = enthaltenBuzRoRaRd,
                StandardWert = _lebenProdukt.GetEndalterHV()
            };
        }

        /// <summary>
        /// Annuity benefit level. The list builder receives all parameters and may add messages to
        /// the passed list.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BuzLeistungsstufeRenteEfi(BT_Produkt _produkt, BT_Person _person, BT_Berufkriterien _berufKriterien, int? _karenzZeit, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen, List<BT_AuswahlEintrag<string>> _zvsErlaubt, bool _istBUKompass, IBT_Benutzer _aktuellerBenutzer)
        {
            var meldungen = new List<IBT_Meldung>();
            var infoAdb = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BuzLeistungsstufeRente",
                AnzeigeText = "Leistungsstufe Rente",
                AuswahlListe = BT_BULeistungsstufeRenteInfo.Liste(_produkt, _person, _berufKriterien, _karenzZeit, _alleBuzAuspraegungen, _zvsErlaubt, meldungen, _istBUKompass, _aktuellerBenutzer),
                PflichtFeld = false,
                UpdateNoetig = true
            };

            if (meldungen.Count() > 0)
            {
                foreach (var meldung in meldungen)
                {
                    // Every message is set to the hint type before the first one is attached, so
                    // the attached message is a hint whatever type the builder gave it.
                    meldung.ArtID = BT_ST_Meldungsart.Hinweis;
                }

                infoAdb.AddMeldung(meldungen.FirstOrDefault());
            }

            return infoAdb;
        }

        public static BT_ErfassungsfeldInfo<int?> BuzEndalterRenteEfi(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            //Endalter Rente: bei Kollektiv-Produkten das EA fuer den einzelnen Versicherten heraussuchen

            //1. es gibt ein Endalter von HV
            var endalterHV = _lebenProdukt.GetEndalterHV();

            //2. wenn es fuer die Person eine Beitragsbefreiung gibt dann dort das Endalter holen
            var beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiung(_person);
            if (beitragsbefreiung != null && beitragsbefreiung.Endalter != null)
            {
                endalterHV = beitragsbefreiung.Endalter;
            }

            //3. wenn es fuer die Person zur Beitragsbefreiung eine Rente gibt
            var rente = _lebenProdukt.GetBuzRenteRa(_person);
            // The annuity path needs both a product start date and a birth date. Without either,
            // the end age from step 1 or 2 is kept.
            if (rente != null)
            {
                //a. Eintritsalter berechnen
                //b. AbwLaufzeit berechnen
                //c. Eintrittsalter + AbwLaufzeit - 5
                if (_lebenProdukt.Beginn_DateTime.HasValue)
                {
                    if (_person.Geburtsdatum_DateTime.HasValue)
                    {
                        //a. Eintritsalter berechnen
                        var dauerEintrittsalter = _person.GetEintrittsalterPerson(_lebenProdukt.GetHauptVersicherung());

                        // Worked example: entry age 35 years 8 months and a deviating benefit
                        // duration of 30 years 6 months give 35 + 30 - 5 = 60. The months add up
                        // to 14, which is at least 12, so the end age becomes 61.
                        var alterAmAblauf = dauerEintrittsalter.LaufzeitJahre + rente.AbweichendeLeistungsdauer.LaufzeitJahre - 5;

                        if (dauerEintrittsalter.LaufzeitMonate + rente.AbweichendeLeistungsdauer.LaufzeitMonate >= 12)
                        {
                            alterAmAblauf = alterAmAblauf + 1;
                        }

                        endalterHV = alterAmAblauf;
                    }
                }
            }

            var erfi = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "BuzEndalterRenteJahre",
                AnzeigeText = "Rente versichert bis Alter",
                PflichtFeld = true,
                UpdateNoetig = true,
                StandardWert = endalterHV
            };

            // The derived default also becomes the maximum, so the user may lower the end age but
            // not raise it. The error text shows that number.
            erfi.Max = erfi.StandardWert;
            erfi.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxEndalter, erfi.Max);
            return erfi;
        }

        /// <summary>
        /// Read-only debug display of the maximum BUZ end age passed in.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> BuzMaxEndalterRenteEfi(int? _maxEndalter) => new BT_ErfassungsfeldInfo<int?>
        {
            Schluessel = "BuzMaxEndalterRente",
            AnzeigeText = "DEBUG => Max. Endalter Buz",
            StandardWert = _maxEndalter,
            Kennzeichen = BT_Kennzeichen.NurAnzeige
        };

        public static BT_ErfassungsfeldInfo<decimal?> BuzVorgabewertProzentEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "BuzVorgabewertProzent",
            AnzeigeText = "Vorgabewert",
            Einheit = "%",
            AuswahlListe = BT_RentensteigerungInfo.ListeBU,
            PflichtFeld = true,
            UpdateNoetig = false
        };

        public static BT_ErfassungsfeldInfo<int?> BuzEndalterLeistungsstufeEfi(BT_Produkt _produkt, int? _maxEndalterBuz)
        {
            //Endalter + Leistungsstufe
            var auswahlliste = BT_BULeistungsendalterInfo.Liste(_produkt, _maxEndalterBuz);
            // The default stays null when the list is empty.
            int? standardwert = null;
            //Defaultauswahl ist der letzte Wert der Liste
            if (auswahlliste.Count > 0) standardwert = auswahlliste.LastOrDefault().Schluessel;
            return new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "BuzEndalterLeistungsstufe",
                AnzeigeText = "Rentenleistung bis Alter",
                AuswahlListe = auswahlliste,
                StandardWert = standardwert,
                PflichtFeld = true,
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Unit of the annuity height, defaulting to the euro currency key; list from
        /// BT_BUEinheitRenteInfo for the product.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BuzHoeheDerRenteEfi(BT_Produkt _lebenProdukt) => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "BuzHoeheDerRente",
            AnzeigeText = "Höhe der Rente",
            AuswahlListe = BT_BUEinheitRenteInfo.Liste(_lebenProdukt),
            StandardWert = BT_ST_Waehrungsschluessel.Euro_EUR.ToString(),
            PflichtFeld = false,
            UpdateNoetig = true
        };

        /// <summary>
        /// SchnellHilfe switch, default yes, starting hidden. Unless _erlaubt is exactly true, the
        /// field is also read-only; this includes null. The first passed message, if any, is
        /// attached.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> SchnellHilfeJNEfi(bool? _erlaubt, List<IBT_Meldung> _meldungen)
        {
            var infoAdb = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "BUKombiMitSchnellHilfe",
                AnzeigeText = "SchnellHilfe (SH)",
                StandardWert = true,
                PflichtFeld = true,
                UpdateNoetig = false,
                Kennzeichen = BT_Kennzeichen.Unsichtbar
            };

            if (_erlaubt != true) infoAdb.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            if (_meldungen != null && _meldungen.Count > 0) infoAdb.AddMeldung(_meldungen.FirstOrDefault());

            return infoAdb;
        }

        /// <summary>
        /// SchnellHilfe amount picked from BT_ZVS_SH.ListeVorgabeWert: mandatory, default 0 EUR.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> SchnellHilfeVorgabewertListeEfi() => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "SchnellHilfeVorgabewertListe",
            AnzeigeText = "SchnellHilfe",
            Einheit = "EUR",
            PflichtFeld = true,
            UpdateNoetig = false,
            StandardWert = 0,
            AuswahlListe = BT_ZVS_SH.ListeVorgabeWert
        };

        /// <summary>
        /// End age of SchnellHilfe cover. The upper bound is, in order: the end age of a BUZ
        /// annuity for the person, then a rule for self-employed disability or SGU products,
        /// otherwise no bound. That rule is entry age plus premium payment years, e.g. 40 + 25 =
        /// 65, or the main insurance end age when either is unknown.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> SchnellHilfeEndalterEfi(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            var erfi = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "SchnellHilfeEndalter",
                AnzeigeText = "Versichert bis Alter",
                PflichtFeld = true,
                UpdateNoetig = false
            };

            var hvProdukt = _produkt.GetHauptVersicherung(); //nur zur Info: hvProdukt ist nie NULL
            // _person is used for the BUZ lookup and for the age calculations, so it must be set
            // whenever the main insurance has a start date.
            var buRenteRaRd = _produkt.GetBuzRenteROderRaOderRd(_person);

            if (buRenteRaRd != null)
            {
                erfi.Max = buRenteRaRd.Endalter;
                erfi.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxEndalterSHWegenBUZ, erfi.Max);
            }
            else if (_produkt.IstBUSelbstaendig() || _produkt.IstSgu())
            {
                if (hvProdukt != null)
                {
                    var dauerBs = hvProdukt.GetBeitragszahlungsdauerInJahren();
                    var ea = hvProdukt.Beginn_DateTime.HasValue ? _person.Lebensalter(hvProdukt.Beginn_DateTime.Value) : null;
                    if (dauerBs.HasValue && ea.HasValue)
                    {
                        erfi.Max = dauerBs + ea;
                        erfi.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxEndalterSHZahldauer, erfi.Max);
                    }
                    else
                    {
                        erfi.Max = _produkt.GetEndalterHV();
                        erfi.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxEndalterSH, erfi.Max);
                    }
                }
            }

            if (hvProdukt != null && hvProdukt.Beginn_DateTime.HasValue)
            {
                var ea = _person.Lebensalter(hvProdukt.Beginn_DateTime.Value);
                if (ea.HasValue)
                {
                    // The lower bound is the entry age at the main insurance start plus one: age
                    // 40 gives a minimum of 41.
                    erfi.Min = ea + 1;
                    erfi.MinFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMinEndalterSH, erfi.Min);
                }
            }

            if (hvProdukt != null && hvProdukt.IstSgu())
            {
                if (hvProdukt.Endalter.HasValue)
                {
                    // For SGU main insurances with an end age, that end age replaces the minimum
                    // and the field becomes read-only. The minimum error text keeps the entry-age
                    // number set above.
                    erfi.Min = hvProdukt.Endalter;
                    erfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }

            return erfi;
        }
        #endregion

        public static BT_ErfassungsfeldInfo GruppeWeitereZusatzversicherungenEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeWeitereZusatzVersicherungen", "Weitere Zusatzversicherungen");

        #region ***** BieneMaja Zusatzversicherung *****

        /// <summary>
        /// The group title is read from the accident-protection switch, so group and switch always
        /// share the label. The group is hidden and has an info button.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeBieneMajaUnfallSchutzKompakt
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBieneMajaUnfall", BieneMajaUnfallSchutzKompaktEfi.AnzeigeText);
                adb.AddKennzeichen(BT_Kennzeichen.InfoButton);
                adb.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                return adb;
            }
        }

        /// <summary>
        /// Same pattern for the health add-on: title from BieneMajaKrankenZusatzversicherungEfi,
        /// hidden, with info button.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeBieneMajaKrankenZusatzversicherung
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBieneMajaKrankenZusatz", BieneMajaKrankenZusatzversicherungEfi.AnzeigeText);
                adb.AddKennzeichen(BT_Kennzeichen.InfoButton);
                adb.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                return adb;
            }
        }

        #endregion

        #region ***** Arbeitskraft bei Unfall keine Arbeitskraft *****

        public static BT_ErfassungsfeldInfo GruppeArbeitskraftBeiUnfallEFI => BT_ErfassungsfeldFabrik.InfoUeberschriftFett("GruppeArbeitskraftBeiUnfall", "Absicherung der Arbeitskraft bei Unfall");

        /// <summary>
        /// Optional switch for accident disability cover, with update on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> UBUZJNEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "UBuzEingeschlossen",
            AnzeigeText = "Versichern",
            PflichtFeld = false,
            UpdateNoetig = true
        };

        /// <summary>
        /// Annuity unit for accident BUZ, defaulting to the euro key. SGU products and products
        /// with a premium waiver get the full BU unit list for the product; all others get the
        /// accident-only list.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> UBuzHoeheDerRenteEfi(BT_Produkt _lebenprodukt)
        {
            var erfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "UBuzHoeheDerRente",
                AnzeigeText = "Höhe der Rente",
                StandardWert = BT_ST_Waehrungsschluessel.Euro_EUR.ToString(),
                PflichtFeld = true,
                UpdateNoetig = true
            };

            if (_lebenprodukt != null && (_lebenprodukt.IstSgu() || _lebenprodukt.hatBeitragsbefreiung()))
            {
                erfi.AuswahlListe = BT_BUEinheitRenteInfo.Liste(_lebenprodukt);
            }
            else
            {
                erfi.AuswahlListe = BT_BUEinheitRenteInfo.ListeUbuz();
            }

            return erfi;
        }

        public static BT_ErfassungsfeldInfo<decimal?> UBuzVorgabewertEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "UBuzVorgabewert",
            AnzeigeText = "Vorgabewert",
            PflichtFeld = true,
            UpdateNoetig = false
        };

        /// <summary>
        /// Same bound rules as SchnellHilfeEndalterEfi. Here, however, the maximum error text is
        /// set once after the branches and only when a maximum was found.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> UBuzEndalterEfi(BT_Produkt _produkt, BT_Person _person)
        {
            var erfi = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "UBuzEndalter",
                AnzeigeText = "versichert bis Alter",
                PflichtFeld = true,
                UpdateNoetig = false
            };

            var hvProdukt = _produkt.GetHauptVersicherung(); //nur zur Info: hvProdukt ist nie NULL
            var buRenteRaRd = _produkt.GetBuzRenteROderRaOderRd(_person);

            if (buRenteRaRd != null)
            {
                erfi.Max = buRenteRaRd.Endalter;
            }
            else if (_produkt.IstBUSelbstaendig() || _produkt.IstSgu())
            {
                if (hvProdukt != null)
                {
                    var dauerBs = hvProdukt.GetBeitragszahlungsdauerInJahren();
                    var ea = hvProdukt.Beginn_DateTime.HasValue ? _person.Lebensalter(hvProdukt.Beginn_DateTime.Value) : null;
                    if (dauerBs.HasValue && ea.HasValue)
                    {
                        erfi.Max = dauerBs + ea;
                    }
                    else
                    {
                        erfi.Max = _produkt.GetEndalterHV();
                    }
                }
            }

            if (erfi.Max != null)
            {
                erfi.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxEndalterUR, erfi.Max);
            }

            if (hvProdukt != null && hvProdukt.Beginn_DateTime.HasValue)
            {
                var ea = _person.Lebensalter(hvProdukt.Beginn_DateTime.Value);
                if (ea.HasValue)
                {
                    erfi.Min = ea + 1;
                    erfi.MinFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMinEndalterUR, erfi.Min);
                }
            }

            if (hvProdukt != null && hvProdukt.IstSgu())
            {
                if (hvProdukt.Endalter.HasValue)
                {
                    erfi.Min = hvProdukt.Endalter;
                    erfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }

            return erfi;
        }
        #endregion

        #region ***** KompaktRechner *****

        /// <summary>
        /// Group for the option on full health insurance, a plain factory group.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeOptionAufKrankenvollversicherungEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeOptionAufKrankenvollversicherung", "Option auf Krankenvollversicherung");

        /// <summary>
        /// KompaktRechner group, flagged as requiring a follow-up query.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeKompaktRechner()
        {
            var adb = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKompaktRechner", "KompaktRechner ");
            adb.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
            return adb;
        }

        public static BT_ErfassungsfeldInfo GruppeKundeKompaktRechner
        {
            get
            {
                // Bold customer heading in the compact calculator, also requiring a follow-up
                // query.
                var infoAdb = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeKundeKompaktRechner", "Kunde");
                infoAdb.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                return infoAdb;
            }
        }

        /// <summary>
        /// Spouse heading in the compact calculator. With the customer in a registered partnership
        /// it reads "Lebenspartner"; with no customer, or any other status, it reads "Ehegatte".
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeEhegatteKompaktRechner(BT_Person _kunde)
        {
            var text = "Ehegatte";
            if (_kunde != null && _kunde.IstInEingetragenerLebenspartnerschaft()) text = "Lebenspartner";
            return BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeEhegatteKompaktRechner", text);
        }

        #endregion

        public static BT_ErfassungsfeldInfo GruppeDetails => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDetails", "Details");

        public static BT_ErfassungsfeldInfo GruppeDetailsKunde => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDetailsKunde", "Details Kunde");

        /// <summary>
        /// The key is taken from the property name via nameof, so renaming the property changes the
        /// stored key.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeZuVersorgendesKind => BT_ErfassungsfeldFabrik.InfoOberpunkt(nameof(GruppeZuVersorgendesKind), "Zu versorgendes Kind");

        /// <summary>
        /// Gruppe für die optische Anzeige der mobilen Oberfläche (Entwicklertest): ein Schalter, die
        /// Gruppe ist ausgeblendet, bis die Oberfläche sie in der Entwicklersicht zeigt.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetOptischeAnzeigeMobileMeister()
        {
            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeOptischeAnzeigeMobileMeister", "Optische Anzeige");
            gruppe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            // The switch is added as a child of the hidden group with Wert false and not
            // mandatory, so it starts switched off.
            var schalter = BT_ErfassungsfeldFabrik.InfoBool("OptischeAnzeigeMobileMeister", "Mobile Darstellung");
            schalter.PflichtFeld = false;
            schalter.Wert = false;
            gruppe.Add(schalter);
            return gruppe;
        }

        public static BT_ErfassungsfeldInfo GruppeDetailsEhegatte => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDetailsEhegatte", "Details Ehegatte");

        #region Eigenbeitrag

        /// <summary>
        /// Own contribution, 10 to 175 EUR, mandatory. Each access returns a new instance, which
        /// the three variants below take and change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> EigenbeitragEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "Eigenbeitrag",
            AnzeigeText = "Eigenbeitrag",
            UpdateNoetig = false,
            PflichtFeld = true,
            Einheit = "EUR",
            Min = 10,
            Max = 175
        };

        /// <summary>
        /// Hidden variant with its own key and label. The error texts name the field by its key,
        /// not its label, and are built from the inherited bounds 10 and 175.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> MindestbeitragFuerSteurentlastungAusGRV
        {
            get
            {
                var adb = EigenbeitragEfi;
                adb.Schluessel = "MindestbeitragFuerSteuerentlastungAusGRV";
                adb.AnzeigeText = "MindestBeitragFuerSteuerentlastung für Slider BasisRente";
                adb.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                adb.MinFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMinWert, adb.Schluessel, adb.Min, adb.Einheit);
                adb.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxWert, adb.Schluessel, adb.Max, adb.Einheit);
                return adb;
            }
        }

        /// <summary>
        /// Same construction as the GRV variant, differing only in key and label.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> MindestbeitragFuerSteurentlastungAusBasisRente
        {
            get
            {
                var adb = EigenbeitragEfi;
                adb.Schluessel = "MindestbeitragFuerSteuerentlastungAusBasisRente";
                adb.AnzeigeText = "MindestbeitragFuerSteuerentlastungAusBasisRente für Slider BasisRente";
                adb.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                adb.MinFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMinWert, adb.Schluessel, adb.Min, adb.Einheit);
                adb.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxWert, adb.Schluessel, adb.Max, adb.Einheit);
                return adb;
            }
        }

        /// <summary>
        /// Spouse variant: only the key changes, while the label and the 10 to 175 EUR bounds stay.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> EigenbeitragEhegatteEfi
        {
            get
            {
                var adb = EigenbeitragEfi;
                adb.Schluessel = "EigenbeitragPartner";
                adb.AnzeigeText = "Eigenbeitrag";
                return adb;
            }
        }

        /// <summary>
        /// Whether the spouse qualifies for subsidy, defaulting to the indirect entry's Text. When
        /// the person is in a registered partnership, the label names the life partner instead.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> GetEhegatteLebenspartnerFoerderungsberechtigtEfi(BT_Person _person)
        {
            var info = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Foerderberechtigung",
                AnzeigeText = "Ehegatte förderungsberechtigt",
                UpdateNoetig = true,
                PflichtFeld = true,
                StandardWert = BT_EhegatteFoerderungsberechtigt.Mittelbar.Text,
                AuswahlListe = BT_EhegatteFoerderungsberechtigt.Liste().ToList()
            };

            if (_person != null && _person.IstInEingetragenerLebenspartnerschaft())
            {
                info.AnzeigeText = "Lebenspartner förderungsberechtigt";
            }

            return info;
        }

        /// <summary>
        /// Contract for the spouse, defaulting to the "desired" Text. The list comes from
        /// BT_VertragFuerEhegatteOF, while the default comes from BT_VertragFuerEhegatte. The label
        /// switches to life partner as above.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> GetVertragFuerEhegatteLebenspartnerEfi(BT_Person _person)
        {
            var info = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "VertragFuerEhegatte",
                AnzeigeText = "Vertrag für Ehegatte",
                UpdateNoetig = true,
                PflichtFeld = true,
                AuswahlListe = BT_VertragFuerEhegatteOF.Liste().ToList(),
                StandardWert = BT_VertragFuerEhegatte.Gewünscht.Text
            };

            if (_person != null && _person.IstInEingetragenerLebenspartnerschaft())
            {
                info.AnzeigeText = "Vertrag für Lebenspartner";
            }

            return info;
        }

        /// <summary>
        /// Contribution fields, none with a default. The plain one has no bounds, the tax-funded
        /// one allows 10 to 300 EUR, and the slider-with-field variant allows 0 to 300 EUR.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> BeitragReglerEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "Beitrag",
            AnzeigeText = "Beitrag",
            StandardWert = null,
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = true
        };

        public static BT_ErfassungsfeldInfo<decimal?> BeitragReglerSteuerfinanziertEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "BeitragSteuerfinanziert",
            AnzeigeText = "Beitrag",
            StandardWert = null,
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = true,
            Min = 10,
            Max = 300
        };

        public static BT_ErfassungsfeldInfo<decimal?> SliderMitFeldEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "BeitragSteuerfinanziertNEU",
            Typ = BT_Typ.SlideMitFeld,
            AnzeigeText = "Beitrag",
            StandardWert = null,
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = true,
            Min = 0,
            Max = 300
        };

        #endregion

        #region Weitere Daten

        /// <summary>
        /// Partner's nicotine use, mandatory with a null default, so the user must answer
        /// explicitly.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> NikotinkonsumPartnerEFI => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "NikotinkonsumPartner",
            AnzeigeText = "Nikotinkonsum Partner",
            UpdateNoetig = false,
            PflichtFeld = true,
            StandardWert =null
        };

        #endregion

        #region ***** BieneMaja Zusatzversicherung *****

        /// <summary>
        /// Add-on switches: accident protection defaults to no, health add-on to yes. Both labels
        /// also serve as the group titles above.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BieneMajaUnfallSchutzKompaktEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "BieneMajaUnfallSchutzKompakt",
            AnzeigeText = "Biene Maja UnfallSchutz Kompakt",
            StandardWert = false
        };

        public static BT_ErfassungsfeldInfo<bool?> BieneMajaKrankenZusatzversicherungEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "BieneMajaKrankenZusatzversicherung",
            AnzeigeText = "Biene Maja Kranken-Zusatzversicherung",
            StandardWert = true
        };

        #endregion

        #region ***** Krankenversicherung *****

        /// <summary>
        /// Health insurance type, mandatory, defaulting to statutory, with update on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KrankenversicherungEfi => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "KrankenversicherungArt",
            AnzeigeText = "Krankenversicherung",
            AuswahlListe = BT_KrankenversicherungInfo.Liste().ToList(),
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = BT_KrankenversicherungInfo.Gesetzlich.Schluessel
        };

        /// <summary>
        /// Mandatory choice of health fund from the shared list, with no default.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KrankenkasseEfi => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "Krankenkasse",
            AnzeigeText = "Krankenkasse",
            AuswahlListe = BT_Auswahllisten.KrankenkassenListe,
            UpdateNoetig = false,
            PflichtFeld = true
        };

        /// <summary>
        /// Contribution rate in percent, 10 to 20. The default comes from BT_SozVers for today's
        /// date and is computed on each access, so it follows the date of use.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> KrankenkasseBeitragssatzProzentEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "BeitragsSatzZalrorixMonat",
            AnzeigeText = "Beitragssatz",
            PflichtFeld = true,
            UpdateNoetig = false,
            StandardWert = BT_SozVers.BeitragssatzKVMitSonderbeitrag(DateTime.Today, false),
            Einheit = "%",
            Min = 10,
            Max = 20
        };

        /// <summary>
        /// Monthly and yearly amounts for the tax calculation. Like those below, it is optional,
        /// does not trigger an update and is shown without decimals.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> KrankenkasseMonatlicherZusatzbeitragEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "ZusatzBeitragZalrorixMonat",
            AnzeigeText = "Monatlicher Zusatzbeitrag",
            AnzeigeFormat = "#,##0",
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = false
        };

        public static BT_ErfassungsfeldInfo<decimal?> KrankenkasseMonatlicherPKVBeitragInklPflegeEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "BeitragPkvPflegeMonat",
            AnzeigeText = "Monatlicher PKV-Beitrag inkl. Pflege",
            AnzeigeFormat = "#,##0",
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = false
        };

        public static BT_ErfassungsfeldInfo<decimal?> KrankenkasseBeitragDavonSteuerbegünstigtEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "BeitragPkvPflegeMonatBeguenstigt",
            AnzeigeText = "Davon steuerlich begünstigt",
            AnzeigeFormat = "#,##0",
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = false
        };

        public static BT_ErfassungsfeldInfo<decimal?> KrankenkasseLVBeitraegeAltesRechtEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "LvBeitraegeJahr",
            AnzeigeText = "LV-Beiträge (altes Recht) jährlich",
            AnzeigeFormat = "#,##0",
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = false
        };

        public static BT_ErfassungsfeldInfo<decimal?> KrankenkasseSonstigjalveNexaufwendungenEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "SonstigjalveNexAufwendung",
            AnzeigeText = "Sonstige (ohne KV und Pflege) jährlich",
            AnzeigeFormat = "#,##0",
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = false
        };

        /// <summary>
        /// The only amount here that may be negative: -999,999 to 999,999 EUR, using the
        /// double-base type.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> SteuerwirksameBetraegeEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "BeitragSteuerwirksamJahr",
            Typ = BT_Typ.TypDoppelteBase,
            AnzeigeText = "Steuerwirksame Beträge (+/-)",
            AnzeigeFormat = "#,##0",
            Einheit = "EUR",
            UpdateNoetig = false,
            PflichtFeld = false,
            Min = -999999,
            Max = 999999
        };
        #endregion

        #region ***** Angebot mit Beratungsbogen *****

        /// <summary>
        /// Expander for the offer with advice form, with a fixed Uid.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeAngebotMitBeratungsbogenEfi
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotMitBeratungsbogen", "Angebot mit Beratungsbogen");
                adb.Uid = "angebotMitBeratungsbogenExpander";
                return adb;
            }
        }

        /// <summary>
        /// Heading for the advice result, hidden, with info button.
        /// </summary>
        public static BT_ErfassungsfeldInfo UeberschriftBeratungsergebnisEfi
        {
            get
            {
                var adb = BT_ErfassungsfeldFabrik.InfoOberpunkt("Beratungsergebnis", "Beratungsergebnis");
                adb.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                adb.AddKennzeichen(BT_Kennzeichen.InfoButton);
                return adb;
            }
        }

        /// <summary>
        /// Text box for the recommended cover, both read-only and hidden.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EmpfohleneAbsicherungEfi
        {
            get
            {
                var erfi = BT_ErfassungsfeldFabrik.InfoString("EmpfohleneAbsicherung", "Empfohlene Absicherung");
                erfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                erfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                erfi.Typ = BT_Typ.TextBox;
                return erfi;
            }
        }

        public static BT_ErfassungsfeldInfo<string> AnschreibenIndividuellFreitextEfi
        {
            get
            {
                // Individual cover-letter text, made mandatory after creation by the factory.
                var erfi = BT_ErfassungsfeldFabrik.InfoString("AnschreibenIndividuellFreitext", "Text Anschreiben");
                erfi.PflichtFeld = true;
                return erfi;
            }
        }

        public static BT_ErfassungsfeldInfo<string> BegruendungDerAbsicherungEfi => BT_ErfassungsfeldFabrik.InfoString("EmpfohleneAbsicherungBegruendung", "Begründung für Absicherung");

        public static BT_ErfassungsfeldInfo ÜberschriftBedarfsanalyseNichtGewuenschtEfi => BT_ErfassungsfeldFabrik.InfoUeberschriftFett("BedarfsanalyseAusdruecklichNichtGewuenscht", $"Bedarfsanalyse ist vom Kunden ausdrücklich nicht gewünscht.");

        /// <summary>
        /// Needs-analysis choice with a list built for the given mode. For bAV the label reads "Die
        /// Bedarfsanalyse..." and the field is visible and triggers an update; otherwise it is
        /// hidden.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AuswahlBedarfsanalyseNichtGewuenschtOderSeparatDurchgefuehrtOderErfolgteUeberEvradorVersicherungsCheckEfi(bool _istBav)
        {
            var text = "Eine Bedarfsanalyse";
            if (_istBav) text = "Die Bedarfsanalyse...";
            var adb = BT_ErfassungsfeldFabrik.InfoComboBox("BedarfsanalyseAuswahl", text, BT_BedarfsanalyseAuswahlInfo.ListeFuerErfassung(_istBav));
            if(!_istBav) adb.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            if (_istBav) adb.UpdateNoetig = true;
            return adb;
        }

        public static BT_ErfassungsfeldInfo<bool?> GetDokumentationZurFondsauswahlUndRisikoklasseEfi() => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "DokumentationFondsauswahlRisikoklasse",
            AnzeigeText = "Dokumentation zur Fondsauswahl und deren Risikoklasse im Beratungsprotokoll?",
            PflichtFeld = false,
            UpdateNoetig = true
        };

        /// <summary>
        /// Free text for the needs analysis. Its maximum length is looked up by the key name on
        /// BT_AnalysePartnerDaten.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BedarfsanalyseFreieEingabeEfi
        {
            get
            {
                var erfi = BT_ErfassungsfeldFabrik.InfoString("BedarfsanalyseFreieEingabe", "Ergänzende Hinweise zur Bedarfsanalyse");
                erfi.Max = BT_Basis.GetMaxFeldlaenge("BedarfsanalyseFreieEingabe", typeof(BT_AnalysePartnerDaten));
                return erfi;
            }
        }

        /// <summary>
        /// Risk-class finder choice, hidden, with the default cleared to null.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AuswahlRisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenschtOderSeparatDurchgefuehrtEfi
        {
            get
            {
                var erfi = BT_ErfassungsfeldFabrik.InfoComboBox("RisikoklassenFinderErmittlungRisikoklasseKundeAuswahl", "Eine Ermittlung der Risikoklasse des Kunden", LebenBasis.Auswahllisten.BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo.ListeFuerErfassung());
                erfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                erfi.StandardWert = null;
                return erfi;
            }
        }

        /// <summary>
        /// Waiver text, read-only and hidden, shown as a text box like the recommended cover.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VerzichtEfi
        {
            get
            {
                var erfi = BT_ErfassungsfeldFabrik.InfoString("Verzicht", "Verzicht");
                erfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                erfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                erfi.Typ = BT_Typ.TextBox;
                return erfi;
            }
        }

        public static BT_ErfassungsfeldInfo<string> EntgegenEmpfehlungEfi => BT_ErfassungsfeldFabrik.InfoString("AblehnungAbsicherungGegenEmpfehlung", "Entgegen der ausdrücklichen Empfehlung des Vermittlers hat der Kunde folgende Art der Absicherung nicht gewählt");

        #region Beratungsbogen: Auswahl zu einem möglichen Folgetermin

        /// <summary>
        /// Optional date of a follow-up appointment, with no bounds and no update on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> FolgeTerminDatumEFI =>
            new BT_ErfassungsfeldInfo<DateTime?>
            {
                AnzeigeText = "Folgetermin",
                Schluessel = "DatumFolgetermin",
                UpdateNoetig = false,
                PflichtFeld = false
            };

        /// <summary>
        /// Display-only notes for declined covers, each preset to yes and read-only.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AnzeigeSH7VerzichtEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "AnzeigeSH7Vericht",
            AnzeigeText = "Der Kunde hat auf die Absicherung bei längerer Krankheit (ab 7. Woche) verzichtet.",
            StandardWert = true,
            Kennzeichen = BT_Kennzeichen.NurAnzeige
        };

        public static BT_ErfassungsfeldInfo<bool?> AnzeigeAbstrakteVerweisungVerzichtEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "AnzeigeAbstrakteVerweisungVerzicht",
            AnzeigeText = "Der Kunde hat den Verzicht auf abstrakte Verweisung nicht gewünscht.",
            StandardWert = true,
            Kennzeichen = BT_Kennzeichen.NurAnzeige
        };

        public static BT_ErfassungsfeldInfo<bool?> AnzeigeKapitalleistungKrankheitVerzichtEfi => new BT_ErfassungsfeldInfo<bool?>
        {
            Schluessel = "AnzeigeKapitalleistungBeiKrankheitVerzicht",
            AnzeigeText = "Der Kunde hat die Kapitalleistung bei bestimmten schweren Krankheiten nicht gewünscht.",
            StandardWert = true,
            Kennzeichen = BT_Kennzeichen.NurAnzeige
        };

        #endregion

        #endregion

        #region ***** PflegeRente *****

        public static BT_ErfassungsfeldInfo GruppePflegeRenteEFI => BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePflegeRente", "PflegeRente");

        /// <summary>
        /// Annuity shares for care levels II and III in percent, from the same list. Level II is
        /// optional and editable; level III is mandatory but read-only.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> PflegerentePflegeStufe2EfI => new BT_ErfassungsfeldInfo<decimal?>
        {
            AnzeigeText = "Versicherte Rente Pflegestufe II",
            Schluessel = "PflegerentePflegeStufe2",
            PflichtFeld = false,
            AuswahlListe = BT_PflegeRentePflegestufeInfo.Auswahlliste,
            UpdateNoetig = true,
            Einheit = "%",
            Uid = "versicherteRentePflegeStufe2"
        };

        public static BT_ErfassungsfeldInfo<decimal?> PflegerentePflegeStufe3EfI => new BT_ErfassungsfeldInfo<decimal?>
        {
            AnzeigeText = "Versicherte Rente Pflegestufe III",
            Schluessel = "PflegerentePflegeStufe3",
            PflichtFeld = true,
            AuswahlListe = BT_PflegeRentePflegestufeInfo.Auswahlliste,
            UpdateNoetig = true,
            Einheit = "%",
            Kennzeichen = BT_Kennzeichen.NurAnzeige,
            Uid = "versicherteRentePflegeStufe3"
        };

        #endregion

        #region ***** Manueller Risikozuschlag *****

        /// <summary>
        /// Manual risk loading for the main insurance in per mille, with two decimals and no
        /// bounds.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> ManuellerRisikozuschlagHVEfi => new BT_ErfassungsfeldInfo<decimal?>
        {
            Schluessel = "ManuellerRisikozuschlagHV",
            AnzeigeText = "HV",
            UpdateNoetig = false,
            PflichtFeld = false,
            Einheit = "‰",
            AnzeigeFormat = "###0.00"
        };

        /// <summary>
        /// The BUZ, UBU, SH and NP loadings are in percent, each capped at 999 with two decimals.
        /// No lower bound is set.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> ManuellerRisikozuschlagBUEfi
        {
            get
            {
                const int maxwert = 999;
                return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "ManuellerRisikozuschlagBU",
                    AnzeigeText = "BUZ",
                    UpdateNoetig = false,
                    PflichtFeld = false,
                    Einheit = "%",
                    AnzeigeFormat = "###0.00",
                    Max = maxwert
                };
            }
        }

        public static BT_ErfassungsfeldInfo<decimal?> ManuellerRisikozuschlagUBUEfi
        {
            get
            {
                const int maxwert = 999;
                return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "ManuellerRisikozuschlagUBU",
                    AnzeigeText = "UBU",
                    UpdateNoetig = false,
                    PflichtFeld = false,
                    Einheit = "%",
                    AnzeigeFormat = "###0.00",
                    Max = maxwert
                };
            }
        }

        public static BT_ErfassungsfeldInfo<decimal?> ManuellerRisikozuschlagSHEfi 
        {
            get
            {
                const int maxwert = 999;
                return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "ManuellerRisikozuschlagSH",
                    AnzeigeText = "SH",
                    UpdateNoetig = false,
                    PflichtFeld = false,
                    Einheit = "%",
                    AnzeigeFormat = "###0.00",
                    Max = maxwert
                };
            }
        }

        public static BT_ErfassungsfeldInfo<decimal?> ManuellerRisikozuschlagNPEfi
        {
            get
            {
                const int maxwert = 999;
                return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "ManuellerRisikozuschlagNP",
                    AnzeigeText = "NP",
                    UpdateNoetig = false,
                    PflichtFeld = false,
                    Einheit = "%",
                    AnzeigeFormat = "###0.00",
                    Max = maxwert
                };
            }
        }

        /// <summary>
        /// Group for the prior-enquiry number, hidden, with info button.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeManuellerRisikozuschlagVorabanfrageEfi
        {
            get
            {
                var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeManuellerRisikozuschlagVorabanfrageEfi", "Vorabanfrage");
                gruppe.AddKennzeichen(BT_Kennzeichen.InfoButton);
                gruppe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                return gruppe;
            }
        }

        /// <summary>
        /// Optional free text for the prior-enquiry number, without update on change.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ManuellerRisikozuschlagVorabanfrage => new BT_ErfassungsfeldInfo<string>
        {
            Schluessel = "ManuellerRisikozuschlagVorabanfrage",
            AnzeigeText = "Vorabanfragenummer",
            UpdateNoetig = false,
            PflichtFeld = false
        };
        #endregion
    }
}
