/*
 * Defines the input-field descriptors (BT_ErfassungsfeldInfo) and their string keys for a BAV
 * series-offer form. The descriptors cover selection fields, date fields, a block of document
 * checkboxes, a display-only output-scope combobox, text fields, credential fields and buttons.
 * Each descriptor pairs a key constant with a display text and, where there are choices, a list of
 * BT_AuswahlEintrag items whose first argument is the stored key and whose second is the shown
 * label. Static fields hold one descriptor each, built once when the class is first used. The
 * methods build a new descriptor on every call, and the Durchführungsweg list also depends on the
 * calling user's rights.
 */
using System;
using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Benutzerverwaltung.API;

namespace SYRIVO.Net.BL.BAVSerienangebot
{
    /// <summary>
    /// Internal and static, so these descriptors are reachable only inside this assembly. The
    /// static fields are initialized in textual order on first access. They may use key constants
    /// declared further down, because const values are substituted at compile time.
    /// </summary>
    internal static class BT_BavSerienEfi
    {
        #region Funktionszuordnung

        #region Auswahlfelder

        /// <summary>
        /// Key of the Durchführungsweg selection built by EfiDurchfuehrungswege.
        /// </summary>
        internal const String KeyEfiDurchfuehrungsweg = "Durchfuehrungsweg";
        /// <summary>
        /// Builds the Durchführungsweg choice field for one user, defaulting to Direktversicherung.
        /// There are four base entries, and two Rückdeckung entries are appended only when the user
        /// holds Bav_GanAuslagerung. Example: a user without that right gets four choices; a user
        /// with it gets six, in the order shown. A new list is built per call, so appending for one
        /// user leaves other users' lists untouched.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<String> EfiDurchfuehrungswege(IBT_Benutzer benutzer)
        {
            // For Direktversicherung and Pensionskasse the stored key doubles as the label; the
            // other two entries show a longer text than their key.
            var efi = new BT_ErfassungsfeldInfo<String>(KeyEfiDurchfuehrungsweg, "Durchführungswege auswählen")
            {
                StandardWert = KeyAuswahlDirektversicherung,
                AuswahlListe =
                    new List<BT_AuswahlEintrag<String>>()
                    {
                        new BT_AuswahlEintrag<string>(KeyAuswahlDirektversicherung, KeyAuswahlDirektversicherung),
                        new BT_AuswahlEintrag<string>(KeyAuswahlPensionskasse, KeyAuswahlPensionskasse),
                        new BT_AuswahlEintrag<string>(KeyAuswahlUkasse, "Unterstützungskasse"),
                        new BT_AuswahlEintrag<string>(KeyAuswahlPensionszusage, "Rückdeckung für Pensionszusage")
                    }
            };
            // benutzer is dereferenced directly, so a null user throws here.
            if (benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_GanAuslagerung))
            {
                efi.AuswahlListe.Add(new BT_AuswahlEintrag<string>(KeyAuswahlAuslagerungTaldaza, "Rückdeckung für TALDAZA-L"));
                efi.AuswahlListe.Add(new BT_AuswahlEintrag<string>(KeyAuswahlAuslagerungRaldator, "Rückdeckung für RALDATOR"));
            }
            return efi;
        }
        /// <summary>
        /// Choice keys stored as the field's value; StandardWert above points at
        /// KeyAuswahlDirektversicherung, so changing that string also changes the default.
        /// </summary>
        internal const string KeyAuswahlDirektversicherung = "Direktversicherung";
        internal const string KeyAuswahlPensionskasse = "Pensionskasse";
        internal const string KeyAuswahlUkasse = "Unterstuetzungskasse";
        internal const string KeyAuswahlPensionszusage = "RueckdeckungPZ";
        internal const string KeyAuswahlAuslagerungTaldaza = "RueckdeckungTaldazaL";
        internal const string KeyAuswahlAuslagerungRaldator = "RueckdeckungRaldator";		

        /// <summary>
        /// Date descriptor with only key and label set; DateTime? lets the value be empty. Being a
        /// static field, this single instance is shared by every caller for the lifetime of the
        /// process.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<DateTime?> EfiBetriebseintritt =
            new BT_ErfassungsfeldInfo<DateTime?>
            {
                Schluessel = KeyEfiBetriebseintritt, AnzeigeText = "Betriebseintritt"
            };
        internal const string KeyEfiBetriebseintritt = "betriebseintritt";

        /// <summary>
        /// Counterpart of EfiBetriebseintritt with its own key, likewise one shared instance.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<DateTime?> EfiBetriebsaustritt =
            new BT_ErfassungsfeldInfo<DateTime?>
            {
                Schluessel = KeyEfiBetriebsaustritt, AnzeigeText = "Betriebsaustritt"
            };
        internal const string KeyEfiBetriebsaustritt = "betriebsaustritt";

        /// <summary>
        /// Status selection with four choices and UpdateNoetig set. Unlike the Durchführungsweg
        /// field, it gives no StandardWert.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<string> EfiStatus =
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = KeyEfiStatus,
                AnzeigeText = "Status",
                AuswahlListe =
                    new List<BT_AuswahlEintrag<string>>()
                    {
                        new BT_AuswahlEintrag<string>(KeyAuswahlAktiver,"Aktiver"),
                        new BT_AuswahlEintrag<string>(KeyAuswahlAusgeschiedener, "Ausgeschiedener"),
                        new BT_AuswahlEintrag<string>(KeyAuswahlRentner, "Rentner"),
                        new BT_AuswahlEintrag<string>(KeyAuswahlHinterbliebener, "Hinterbliebener"),
                    },
                UpdateNoetig = true,
            };

        /// <summary>
        /// The field key is "statusberuf"; the four status choice keys below are lowercase while
        /// their labels are capitalized.
        /// </summary>
        internal const String KeyEfiStatus = "statusberuf";
        internal const string KeyAuswahlAktiver = "aktiver";
        internal const string KeyAuswahlAusgeschiedener = "ausgeschiedener";
        internal const string KeyAuswahlRentner = "rentner";
        internal const string KeyAuswahlHinterbliebener = "hinterbliebener";

        /// <summary>
        /// Mandatory yes/no field keyed by SCHLUESSEL_EFI_STEUERN, the same constant the EfiSteuern
        /// checkbox uses further down, so both descriptors carry the key "steuern".
        /// </summary>
        internal static BT_ErfassungsfeldInfo<bool?> EfiSteuernJaNein =
            new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = SCHLUESSEL_EFI_STEUERN,
                AnzeigeText = "Mit Steuerrechnung",
                PflichtFeld = true
            };

        #endregion

        #region Info-Checkbox-Erfassungsfelder

        /// <summary>
        /// Every checkbox in this region comes from the same factory call with a key, a label and
        /// false as third argument, followed directly by its key constant; a new document option
        /// follows the same pair pattern.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<bool?> EfiDeckblatt =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(SCHLUESSEL_EFI_DECKBLATT,
                                                                                  "Deckblatt", false);
        internal const string SCHLUESSEL_EFI_DECKBLATT = "deckblatt";

        internal static BT_ErfassungsfeldInfo<bool?> EfiGruppenangebot =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(SCHLUESSEL_EFI_GRUPPENANGEBOT,
                                                                                  "Gruppenangebot", false);
        internal const string SCHLUESSEL_EFI_GRUPPENANGEBOT = "gruppeAngebot";

        internal static BT_ErfassungsfeldInfo<bool?> EfiVeraenderungsmeldung =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_VERAENDERUNGSMELDUNG, "Veränderungsmeldung Gruppenvertrag", false);
        internal const string SCHLUESSEL_EFI_VERAENDERUNGSMELDUNG = "veraenderungsmeldung";

        /// <summary>
        /// Listenanmeldung appears as three separate checkboxes, PDF here and CSV and XLSX further
        /// down, each with its own key, so each format is chosen on its own.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<bool?> EfiListenmeldungPDF =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_LISTENANMELDUNG_PDF, "Listenanmeldung (PDF)", false);
        internal const string SCHLUESSEL_EFI_LISTENANMELDUNG_PDF = "listenanmeldungPDF";

        internal static BT_ErfassungsfeldInfo<bool?> EfiBeitrittserklaerung =
             BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                 SCHLUESSEL_EFI_BEITRITTSERKLAERUNG, "Beitrittserklärung", false);
        internal const string SCHLUESSEL_EFI_BEITRITTSERKLAERUNG = "beitrittserklaerung";

        internal static BT_ErfassungsfeldInfo<bool?> EfiZugangsmeldung =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_ZUGANGSMELDUNG, "Zugangsmeldung", false);
        internal const string SCHLUESSEL_EFI_ZUGANGSMELDUNG = "zugangsmeldung";

        internal static BT_ErfassungsfeldInfo<bool?> EfiBeratungsbogen =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_BERATUNGSBOGEN, "Beratungsbogen (Arbeitgeber)", false);
        internal const string SCHLUESSEL_EFI_BERATUNGSBOGEN = "beratungsbogen";

        internal static BT_ErfassungsfeldInfo<bool?> EfiGruppenantragDV =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_GRUPPENANTRAG_DV, "Gruppenantrag Direktversicherung", false);
        internal const string SCHLUESSEL_EFI_GRUPPENANTRAG_DV = "gruppenantragDV";

        internal static BT_ErfassungsfeldInfo<bool?> EfiGruppenantragPK =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_GRUPPENANTRAG_PK, "Gruppenantrag Pensionskasse", false);
        internal const string SCHLUESSEL_EFI_GRUPPENANTRAG_PK = "gruppenantragPK";

        internal static BT_ErfassungsfeldInfo<bool?> EfiListenanmeldungCSV =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_LISTENANMELDUNG_CSV, "Listenanmeldung (CSV)", false);
        internal const string SCHLUESSEL_EFI_LISTENANMELDUNG_CSV = "listenanmeldungCSV";

        /// <summary>
        /// The label says XLSX while the key string and member name keep "XLS"; refer to it through
        /// the constant.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<bool?> EfiListenanmeldungXLS =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_LISTENANMELDUNG_XLS, "Listenanmeldung (XLSX)", false);
        internal const string SCHLUESSEL_EFI_LISTENANMELDUNG_XLS = "listenanmeldungXLS";

        /// <summary>
        /// Vertragswerte likewise has separate CSV and XLSX checkboxes with distinct keys.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<bool?> EfiRueckkaufswerte =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_RUECKKAUFSWERTE, "Rückkaufswerte (CSV)", false);
        internal const string SCHLUESSEL_EFI_RUECKKAUFSWERTE = "rueckkaufswerte";

        internal static BT_ErfassungsfeldInfo<bool?> EfiVertragswerte =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_VERTRAGSWERTE, "Vertragswerte (CSV)", false);
        internal const string SCHLUESSEL_EFI_VERTRAGSWERTE = "vertragswerte";

        internal static BT_ErfassungsfeldInfo<bool?> EfiVertragswerteXLS =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_VERTRAGSWERTE_XLS, "Vertragswerte (XLSX)", false);
        internal const string SCHLUESSEL_EFI_VERTRAGSWERTE_XLS = "vertragswerteXLS";

        internal static BT_ErfassungsfeldInfo<bool?> EfiBeitragsentwicklung =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_BEITRAGSENTWICKLUNG, "Beitragsentwicklung (CSV)", false);
        internal const string SCHLUESSEL_EFI_BEITRAGSENTWICKLUNG = "beitragsentwicklung";

        internal static BT_ErfassungsfeldInfo<bool?> EfiBarwertausschuettung =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_BARWERTAUSSCHUETTUNG, "Barwertausschüttung (CSV)", false);
        internal const string SCHLUESSEL_EFI_BARWERTAUSSCHUETTUNG = "barwertausschuettung";

        internal static BT_ErfassungsfeldInfo<bool?> EfiSteuern =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_STEUERN, "Steuern (XLSX)", false);
        /// <summary>
        /// Referenced by both EfiSteuern and EfiSteuernJaNein.
        /// </summary>
        internal const string SCHLUESSEL_EFI_STEUERN = "steuern";

        internal static BT_ErfassungsfeldInfo<bool?> EfiGebuehrenordnung =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_GEBUEHRENORDNUNG, "Gebührenordnung", false);
        internal const string SCHLUESSEL_EFI_GEBUEHRENORDNUNG = "gebuehrenordnung";

        internal static BT_ErfassungsfeldInfo<bool?> EfiAllgLeistungsplan =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_ALLG_LEISTUNGSPLAN, "Allgemeiner Leistungsplan", false);
        internal const string SCHLUESSEL_EFI_ALLG_LEISTUNGSPLAN = "allgLeistungsplan";

        internal static BT_ErfassungsfeldInfo<bool?> EfiSchweigepflichtentbindung =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_SCHWEIGEPFLICHTENTBINDUNGSERKLAERUNG, "Schweigepflichtentbindungserklärung", false);
        internal const string SCHLUESSEL_EFI_SCHWEIGEPFLICHTENTBINDUNGSERKLAERUNG = "schweigepflichtentbindungserklaerung";

        internal static BT_ErfassungsfeldInfo<bool?> EfiSepaLastschrift =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                SCHLUESSEL_EFI_SEPALASTSCHRIFT, "SEPA-Lastschriftmandat", false);
        internal const string SCHLUESSEL_EFI_SEPALASTSCHRIFT = "sepalastschrift";

        #endregion

        #region Info-Combobox-Erfassungsfelder

        /// <summary>
        /// Combobox with the single choice Individuell, set as both StandardWert and current Wert
        /// and marked with Kennzeichen NurAnzeige, so it starts already filled. As a static
        /// instance, any assignment to its Wert is seen by every caller.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<String> EfiUmfangAngebot =
                new BT_ErfassungsfeldInfo<String>(SCHLUESSEL_EFI_UmfangAngebot, "Angebotsausgabe")
                {
                    AuswahlListe = new List<BT_AuswahlEintrag<String>>()
                    {
                        new BT_AuswahlEintrag<string>(SCHLUESSEL_AUSWAHLEINTRAG_INDIVIDUELL, "Individuelle Ausgabe")
                    },
                    StandardWert = SCHLUESSEL_AUSWAHLEINTRAG_INDIVIDUELL,
                    Wert = SCHLUESSEL_AUSWAHLEINTRAG_INDIVIDUELL,
                    Kennzeichen = BT_Kennzeichen.NurAnzeige
                };

        internal const string SCHLUESSEL_EFI_UmfangAngebot = "umfangAngebot";

        #endregion

        #region Info-Textbox-Erfassungsfelder

        /// <summary>
        /// Free-text field with only key and label set: no PflichtFeld, type or length limit.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<String> EfiVertragsnummer =
            new BT_ErfassungsfeldInfo<String>
            {
                Schluessel = SCHLUESSEL_EFI_VERTRAGSNUMMER,
                AnzeigeText = "Vertragsnummer"
            };

        /// <summary>
        /// This key and FirmenMitgliedsnummer begin with an uppercase letter while most keys here
        /// begin lowercase; use the constants rather than retyping the strings.
        /// </summary>
        internal const string SCHLUESSEL_EFI_VERTRAGSNUMMER = "Vertragsnummer";

        internal static BT_ErfassungsfeldInfo<String> EfiFirmenMitgliedsnummer =
            new BT_ErfassungsfeldInfo<String>
            {
                Schluessel = SCHLUESSEL_EFI_FIRMENMITGLIEDSNUMMER,
                AnzeigeText = "Firmen-Mitgliedsnummer"
            };

        internal const string SCHLUESSEL_EFI_FIRMENMITGLIEDSNUMMER = "FirmenMitgliedsnummer";

        /// <summary>
        /// Choice key used by EfiUmfangAngebot above; declaring it after that use is allowed
        /// because it is a constant.
        /// </summary>
        internal const String SCHLUESSEL_AUSWAHLEINTRAG_INDIVIDUELL = "Individuell";

        #endregion

        #region Funktionale-Erfassungsfelder

        /// <summary>
        /// Mandatory e-mail recipient field; built per call, so each caller gets its own instance
        /// and value, unlike the static fields above.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<String> EfiEmailEmpfaenger()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = KeyEfiEmailEmpfaenger,
                AnzeigeText = "E-Mail-Empfänger",
                PflichtFeld = true
            };
        }
        internal const String KeyEfiEmailEmpfaenger = "emailEmpfaenger";

        /// <summary>
        /// Repeat-entry field paired with EfiEmailEmpfaenger; the two carry separate keys, so both
        /// values arrive independently.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<String> EfiEmailEmpfaengerWdh()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = KeyEfiEmailEmpfaengerWdh,
                AnzeigeText = "E-Mail-Empfänger Wiederholung",
                PflichtFeld = true
            };
        }
        internal const String KeyEfiEmailEmpfaengerWdh = "emailEmpfaengerWdh";

        /// <summary>
        /// Mandatory group-name field, built per call.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<String> EfiGruppenname()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = KeyEfiGruppenname,
                AnzeigeText = "Gruppenname",
                PflichtFeld = true
            };
        }
        internal const String KeyEfiGruppenname = "gruppenname";		

        /// <summary>
        /// Mandatory password field rendered as a password textbox with UpdateNoetig set. Max is
        /// given as the string "24", and of the two password fields only this one sets Max.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<String> EfiPasswort()
        {
        	return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = KeyEfiPasswort,
                AnzeigeText = "Passwort",
                Typ = BT_Typ.TextBoxPasswort,
                PflichtFeld = true,
                UpdateNoetig = true,
                Max = "24"
            };
        }
        /// <summary>
        /// "passwort1" and "passwort2" identify the entry and its repetition.
        /// </summary>
        internal const String KeyEfiPasswort = "passwort1";

        /// <summary>
        /// Repetition of the password with the same type, mandatory flag and UpdateNoetig, but
        /// without Max.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<String> EfiPasswortWdh()
        {
            return new BT_ErfassungsfeldInfo<string>
                   {
                       Schluessel = KeyEfiPasswortWdh,
                       AnzeigeText = "Passwort Wiederholung",
                       Typ = BT_Typ.TextBoxPasswort,
                       PflichtFeld = true,
                       UpdateNoetig = true
                   };
        }
        internal const String KeyEfiPasswortWdh = "passwort2";

        #endregion

        #region Button

        /// <summary>
        /// The key string differs from the member name, so look this button up through
        /// KeyBtnDateiLaden.
        /// </summary>
        internal const string KeyBtnDateiLaden = "ButtonDateiLadenSchluessel";
        /// <summary>
        /// Builds the file-upload button as a bool? field starting at false. DatenPaare carries one
        /// "Filter" pair in the file-dialog filter format: the text before the pipe is the label,
        /// the text after lists patterns separated by semicolons, here *.xlsx and *.csv. To add a
        /// format, extend both halves, e.g. "Excel-/CSV-Dateien
        /// (*.xlsx;*.csv;*.xls)|*.xlsx;*.csv;*.xls".
        /// </summary>
        internal static BT_ErfassungsfeldInfo<bool?> ButtonDateiLaden()
        {
            return new BT_ErfassungsfeldInfo<bool?>
                   {
                       Schluessel = KeyBtnDateiLaden,
                       AnzeigeText = "Excel-/CSV-Datei Laden",
                       DatenPaare =
                           new List<BT_AuswahlEintrag<string>>
                           {
                               new BT_AuswahlEintrag<string>
                               (
                                 "Filter",
                                 "Excel-/CSV-Dateien (*.xlsx;*.csv)|*.xlsx;*.csv"
                               )
                           },
                           Typ = BT_Typ.ButtonDateiLaden,
                           Wert = false
                   };
        }



        /// <summary>
        /// Key and builder for the offer-creation button, typed ButtonAngeboteErstellen. Unlike the
        /// other two buttons, it gets no initial Wert.
        /// </summary>
        internal const string KeyBtnErstelleAngebot = "ButtonAngebotErstellen";
        internal static BT_ErfassungsfeldInfo<bool?> ButtonAngebotErstellen()
        {
            return new BT_ErfassungsfeldInfo<bool?>
                   {
                       Schluessel = KeyBtnErstelleAngebot,
                       AnzeigeText = "Angebot erstellen",
                       Typ = BT_Typ.ButtonAngeboteErstellen
                   };
        }

        /// <summary>
        /// The key string "ButtonBerechnen" matches neither the member name nor the label "Auftrag
        /// abschicken"; identify this field only through KeyBtnAbschicken.
        /// </summary>
        internal const string KeyBtnAbschicken = "ButtonBerechnen";
        /// <summary>
        /// Although it sits in the button region, this field is typed CheckBox, starts at false, is
        /// explicitly not mandatory and carries Kennzeichen SENDEN.
        /// </summary>
        internal static BT_ErfassungsfeldInfo<bool?> ButtonAbschicken()
        {
            return new BT_ErfassungsfeldInfo<bool?>
                   {
                       Schluessel = KeyBtnAbschicken,
                       AnzeigeText = "Auftrag abschicken",
                       PflichtFeld = false,
                       Typ = BT_Typ.CheckBox,
                       Wert = false,
                       Kennzeichen = BT_Kennzeichen.SENDEN
                   };
        }

        #endregion

        #endregion
    }
}
