/*
 * Builds the descriptors for the input fields, group headers and read-only texts of a form for
 * Bestandsaktionen Leben. Each descriptor is a BT_ErfassungsfeldInfo that pairs a fixed Schluessel
 * with a display text from the constants below and, where relevant, a required flag, a choice
 * list, a default value and UpdateNoetig. Most members fill a new object through an initializer.
 * Group headers come from BT_ErfassungsfeldFabrik.InfoOberpunkt, and read-only texts come from
 * InfoString with Typ set to Label. Overloads that take a bool either start from the parameterless
 * variant or repeat its settings, and then use a filtered list. No member changes any class state,
 * so the members can be called in any order.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// The Schluessel values are literal strings written inside each member and are separate from
    /// the display text constants. Renaming a constant or a method leaves a field's key untouched,
    /// and editing a key string changes only the field built there.
    /// </summary>
    public static class BT_BestandsaktionLebenEFIFactory
    {
        /// <summary>
        /// These display texts become AnzeigeText in the members below. Changing one alters only
        /// what is shown, not any Schluessel.
        /// </summary>
        private static readonly string AnzeigeTextFreigabe = "Freigabe";
        private static readonly string AnzeigeTextStatus = "Status";
        private static readonly string AnzeigeTextAuswahlTreffen = "Bitte treffen Sie eine Auswahl";
        private static readonly string AnzeigeTextVerkaufsunterlagen = "Verkaufsunterlagen";
        private static readonly string AnzeigeTextGewuenschteAktion = "Gewünschte Aktion";
        private static readonly string AnzeigeTextGruppeNeueAktionErstellen = "Neue Aktion erstellen";
        private static readonly string AnzeigeTextGruppeNeueAktionAusReferenzAktionErstellen = "Neue Aktion unter Verwendung einer bestehenden Aktion als Vorlage erstellen";
        private static readonly string AnzeigeTextGruppeBestehendeAktionBearbeiten = "Bestehende Aktion bearbeiten";
        private static readonly string AnzeigeTextGruppeBestehendeAktionEntfernen = "Bestehende Aktion löschen";
        private static readonly string AnzeigeTextAktionsName = "Aktionsname";
        private static readonly string AnzeigeTextFachlicheAktionsNummer = "Fachliche Aktionsnummer";
        private static readonly string AnzeigeTextKBMAVAktionsNummer = "KBMAV Aktionsnummer";
        private static readonly string AnzeigeTextBestellungFuer = "Bestellung für";
        private static readonly string AnzeigeTextBeschreibung = "Beschreibung";

        private static readonly string AnzeigeTextCalneDexDateiAnfuegen = "CalneDex-Datei anhängen";

        private static readonly string AnzeigeTextAktionAnzeigenNurMitPasswort = "Nur mit Passwort anzeigen";

        private static readonly string AnzeigeTextCalneDexEvradorBestandsaktion = "EVRIDEX Bestandsaktion";
        private static readonly string AnzeigeTextCalneDexEvradorBestandsaktionListenEinschraenkung = "Einschränken der Auswahlliste: EVRIDEX Bestandsaktion";

        private static readonly string AnzeigeTextAktionFreischaltenProduktiv = "Aktion freischalten für Produktiv";
        private static readonly string AnzeigeTextAktionFreischaltenTest = "Aktion freischalten für Test";
        private static readonly string AnzeigeTextZuordnungAuswahlliste = "Produkt";
        private static readonly string AnzeigeTextAktionsTypAuswahlliste = "Aktionstyp";
        private static readonly string AnzeigeTextReferenzAktionAuswahlliste = "Referenzaktion";
        private static readonly string AnzeigeTextBestehendeAktionAuswahlliste = "Aktion";

        /// <summary>
        /// Both texts are used by EndalteranpassungHauptversicherung and
        /// EndalteranpassungZusatzversicherungen near the end of the class.
        /// </summary>
        private static string AnzeigeTextEndalteranpassungHauptversicherung = "Endalteranpassung Hauptversicherung";
        private static string AnzeigeTextEndalteranpassungZusatzversicherungen = "Endalteranpassung Zusatzversicherungen";


        /// <summary>
        /// Texts for the Berufsvorgabe section. BerufsvorgabeGruppeText is special because
        /// BerufsvorgabeGruppe passes it as both the key and the display text, so editing it also
        /// changes that group's Schluessel.
        /// </summary>
        private const string BerufsvorgabeStandardberufOberpunktText = "Standardberuf";
        private const string BerufsvorgabeZuUeberschreibendeBerufeOberpunktText = "Zu überschreibende Berufe";
        private const string BerufsvorgabeStandardberufText = "Beruf (mit automatischer Vervollständigung)";
        private const string BerufsvorgabeGruppeText = "Berufsvorgabe";
        private const string BestandsaktionLebenAllgemeinBerufFestVorgebenText = "Berufe überschreiben";
        private const string BestandsaktionLebenAllgemeinAlleBerufeUeberschreibenText = "Alle Berufe mit Standardberuf überschreiben";


        /// <summary>
        /// Labels for the ten overridable occupation fields. Their numbers match the numbered keys
        /// built in ZuUeberschreibenderBeruf1EFI through ZuUeberschreibenderBeruf10EFI.
        /// </summary>
        private const string ZuUeberschreibenderBeruf1EFIText = "Beruf 1";
        private const string ZuUeberschreibenderBeruf2EFIText = "Beruf 2";
        private const string ZuUeberschreibenderBeruf3EFIText = "Beruf 3";
        private const string ZuUeberschreibenderBeruf4EFIText = "Beruf 4";
        private const string ZuUeberschreibenderBeruf5EFIText = "Beruf 5";
        private const string ZuUeberschreibenderBeruf6EFIText = "Beruf 6";
        private const string ZuUeberschreibenderBeruf7EFIText = "Beruf 7";
        private const string ZuUeberschreibenderBeruf8EFIText = "Beruf 8";
        private const string ZuUeberschreibenderBeruf9EFIText = "Beruf 9";
        private const string ZuUeberschreibenderBeruf10EFIText = "Beruf 10";
        private const string VorgabewertMindestbeitragAnzeigeText = "Monatsbeitragserhöhung min.";
        private const string EndalteranpassungOberpunktAnzeigeText = "Endalteranpassung";
        private const string SummenUndBeitragsVorgabeOberpunktAnzeigeText = "Summen- und Beitragsvorgaben";
        private const string SummeUndBeitragsVorgabeAuswahllisteAnzeigeText = "Vorgabeart";
        private const string VorgabewertErhoehungsbeitragSchluesselAnzeigeText = "Erhöhungsbeitrag";
        private const string VorgabewerterhoehungsSummeProzentualAnzeigeText = "Prozentuale Erhöhungssumme";

        private const string Freitext1Anzeigetext = "Freitext 1";
        private const string Freitext2Anzeigetext = "Freitext 2";
        private const string Freitext3Anzeigetext = "Freitext 3";
        private const string Freitext4Anzeigetext = "Freitext 4";
        private const string Freitext5Anzeigetext = "Freitext 5";
        private const string FreitexteOberpunktAnzeigetext = "Freitexte";
        private const string FlexiblerAktionsterminGruppenBezeichnungAnzeigeText = "Flexibler Aktionsbeginn";
        private const string FlexiblerAktionsterminVorgebenAnzeigeText = "Flexibler Aktionsbeginn vorgeben";
        private const string FlexiblerAktionsterminSpaetesterTerminAnzeigeText = "Spätester Termin";

        /// <summary>
        /// Texts for the group of switches that take values over from the Vorvertrag, built by
        /// VertragsdatenUebernahmeOberpunkt and the five Uebernahme methods.
        /// </summary>
        private const string VorvertragsdatenUebernahmeGruppenBezeichnungAnzeigeText = "Vorvertragsdatenübernahme";
        private const string VorvertragsdatenUebernahmeUebernahmeBUAuspraegungAnzeigeText = "BU - Ausprägung (Standard oder Comfort) aus Vorvertrag übernehmen";
        private const string VorvertragsdatenUebernahmeUebernahmeBUEndalterAnzeigeText = "BU - Endalter aus Vorvertrag übernehmen";
        private const string VorvertragsdatenUebernahmeUebernahmeBUSummeAnzeigeText = "BU - Summe analog Vorvertrag übernehmen";
        private const string VorvertragsdatenUebernahmeUebernahmeDynamikAnzeigeText = "Dynamiksatz aus Vorvertrag übernehmen";
        private const string VorvertragsdatenUebernahmeUebernahmeDynamik3ProzentAnzeigeText = "Bei keine Dynamik 3% vorgeben";

        /// <summary>
        /// The long hint text is not a caption for an input. AusgabeDateiNameFormatHinweis uses it
        /// as the text of a Label-type entry.
        /// </summary>
        private const string AusgabeDateienNamenskonventionOberpunktAnzeigeText = "PDF - Datei";
        private const string AusgabeDateienNamenskonventionAuswahllisteAnzeigeText = "Folgendes Namensschema für die Ausgabedatei(en) verwenden";
        private const string AusgabeDateienNamenskonventionHinweisAnzeigeText = "Diese Einstellung definiert den Aufbau des Dateinames der PDF- sowie der ggf. angeforderten CalneDex - Datei.";


        private const string VerkaufsunterlagenVB720_100 = "VB720_100";


        /// <summary>
        /// Required choice of an existing action, filled from the full list of
        /// BT_BestandsaktionLebenAuswahllisteReferenzaktion. All four BestehendeAktion variants use
        /// the same Schluessel, so they describe one field and differ only in which entries the
        /// list offers.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BestehendeAktion()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextBestehendeAktionAuswahlliste,
                Schluessel = "BestandsaktionLebenAllgemeinAuswahllisteBestehendeAktion",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteReferenzaktion.Auswahlliste(),
                UpdateNoetig = true
            };
        }
        /// <summary>
        /// Reuses the parameterless variant and then overwrites AuswahlListe with the list for the
        /// given evradorBestandsaktion flag. The unfiltered list is still built first and then
        /// replaced. Text, key, PflichtFeld and UpdateNoetig stay as BestehendeAktion() set them.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BestehendeAktion(bool evradorBestandsaktion)
        {
            BT_ErfassungsfeldInfo<string> info = BestehendeAktion();
            info.AuswahlListe =  BT_BestandsaktionLebenAuswahllisteReferenzaktion.Auswahlliste(evradorBestandsaktion);
            return info;
        }

        /// <summary>
        /// Same key and settings as BestehendeAktion, but the list comes from
        /// AuswahllisteOhneProduktiveAktionenGefiltert with false. For example, this call yields
        /// the same settings as BestehendeAktionOhneProduktiv(false).
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BestehendeAktionOhneProduktiv()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextBestehendeAktionAuswahlliste,
                Schluessel = "BestandsaktionLebenAllgemeinAuswahllisteBestehendeAktion",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteReferenzaktion.AuswahllisteOhneProduktiveAktionenGefiltert(false),
                UpdateNoetig = true
            };
        }
        /// <summary>
        /// Repeats the whole initializer of the parameterless variant instead of calling it, and
        /// passes the flag straight to the filtered list. Any change to key, text or flags must be
        /// made in both methods to keep the two in step.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BestehendeAktionOhneProduktiv(bool evradorBestandsaktion)
        {
            BT_ErfassungsfeldInfo<string> info = new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextBestehendeAktionAuswahlliste,
                Schluessel = "BestandsaktionLebenAllgemeinAuswahllisteBestehendeAktion",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteReferenzaktion.AuswahllisteOhneProduktiveAktionenGefiltert(evradorBestandsaktion),
                UpdateNoetig = true
            };
            return info;
        }

        /// <summary>
        /// Uses the same list source as BestehendeAktion but under its own Schluessel, so its value
        /// is kept apart from the BestehendeAktion field even when both offer identical entries.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ReferenzAktion()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextReferenzAktionAuswahlliste,
                Schluessel = "BestandsaktionLebenAllgemeinAuswahllisteReferenzaktion",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteReferenzaktion.Auswahlliste(),
                UpdateNoetig = true
            };
        } 
        
        /// <summary>
        /// Follows the same pattern as the BestehendeAktion overload: it starts from
        /// ReferenzAktion() and replaces only the list with the one for the given flag.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ReferenzAktion(bool evradorBestandsaktion)
        {
            BT_ErfassungsfeldInfo<string> info = ReferenzAktion();
            info.AuswahlListe = BT_BestandsaktionLebenAuswahllisteReferenzaktion.Auswahlliste(evradorBestandsaktion);
            return info;
        }

        /// <summary>
        /// Required list of action types, preset to MitAngebot. The default is the string form of
        /// that value, so it matches a list entry only if that entry's Schluessel is the same text.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AktionsTyp()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextAktionsTypAuswahlliste,
                Schluessel = "BestandsaktionLebenAllgemeinAuswahllisteAktionsTyp",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteAktionsTyp.Auswahlliste(),
                StandardWert = BT_BestandsaktionenLebenAktionsTyp.MitAngebot.ToString(),
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// Required product list from BT_BestandsaktionLebenAuswahllisteZuordnung. No StandardWert
        /// is set here, so the field starts with whatever BT_ErfassungsfeldInfo holds by default.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Zuordnung()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextZuordnungAuswahlliste,
                Schluessel = "BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnung",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteZuordnung.Auswahlliste(),
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// The field is typed bool? but starts at false rather than null because StandardWert is
        /// set. It is marked required and sets UpdateNoetig, the same pattern most switches in this
        /// class follow.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> CalneDexDateiAnfuegen()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = AnzeigeTextCalneDexDateiAnfuegen,
                Schluessel = "BestandsaktionLebenAllgemeinCalneDexDateiAnfuegen",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Same required-switch pattern, preset to false. Only its key and text set it apart from
        /// CalneDexDateiAnfuegen.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AktionSichtbarNurMitPasswort()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = AnzeigeTextAktionAnzeigenNurMitPasswort,
                Schluessel = "BestandsaktionLebenAllgemeinSichtbarNurMitBerechtigungSchluessel",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true,
            };
        }

         /// <summary>
         /// Builds the list-restriction field through BT_ErfassungsfeldFabrik with the entries from
         /// BT_BestandsaktionLebenAuswahllisteAktionsArtFilter, then presets it to the first entry.
         /// The list is fetched twice, once for the choices and once for the default, so both calls
         /// have to return entries in the same order for the default to be the first choice shown.
         /// </summary>
         public static BT_ErfassungsfeldInfo<string> EvradorBestandsaktionListenEinschraenkung()
        {
            BT_ErfassungsfeldInfo<string> info = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdateAlsRadiobuttons("BestandsaktionLebenAllgemeinAuswahllistenEinschraenkung", 
                                                                                                                    AnzeigeTextCalneDexEvradorBestandsaktionListenEinschraenkung,
                                                                                                                    BT_BestandsaktionLebenAuswahllisteAktionsArtFilter.Auswahlliste());
            // UpdateNoetig is set to true here whatever the factory method already set, so this
            // field keeps the setting even if that method changes.
            info.UpdateNoetig = true;
            // FirstOrDefault picks the first entry and its Schluessel becomes StandardWert. The
            // list is therefore expected to hold at least one entry when this runs.
            info.StandardWert = BT_BestandsaktionLebenAuswahllisteAktionsArtFilter.Auswahlliste().FirstOrDefault().Schluessel;
            return info;
        }

        /// <summary>
        /// Built the same way as the restriction field above, but with the action-kind list from
        /// BT_BestandsaktionLebenAuswahllisteAktionsArt and its own key.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EvradorBestandsaktion()
        {
            BT_ErfassungsfeldInfo<string> info = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdateAlsRadiobuttons("BestandsaktionLebenAllgemeinEvradorBestandsaktion",
                                                                                                                    AnzeigeTextCalneDexEvradorBestandsaktion,
                                                                                                                    BT_BestandsaktionLebenAuswahllisteAktionsArt.Auswahlliste());
            info.UpdateNoetig = true;
            // As above, the default is the first entry's Schluessel. For example, a list whose
            // first entry has the key "A" gives StandardWert "A".
            info.StandardWert = BT_BestandsaktionLebenAuswahllisteAktionsArt.Auswahlliste().FirstOrDefault().Schluessel;
            return info;
        }

        /// <summary>
        /// Required text field for the action number. This class sets no format, length or range
        /// for it.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> FachlicheAktionsNummer()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextFachlicheAktionsNummer,
                Schluessel = "BestandsaktionLebenAllgemeinFachlicheAktionsNummer",
                PflichtFeld = true,
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// The caller decides whether this number is required, and every other setting is fixed.
        /// For example, KBMAVAktionsNummer(false) gives an optional field with the same key and
        /// with UpdateNoetig true.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KBMAVAktionsNummer(bool istPflichtfeld)
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextKBMAVAktionsNummer,
                Schluessel = "BestandsaktionLebenAllgemeinKBMAVAktionsNummer",
                PflichtFeld = istPflichtfeld,
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// Required text field for the action name, with UpdateNoetig set.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AktionsName()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextAktionsName,
                Schluessel = "BestandsaktionLebenAllgemeinAktionsName",
                PflichtFeld = true,
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// Optional text field. Unlike most fields here, it leaves UpdateNoetig unset.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BestellungFuer()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextBestellungFuer,
                Schluessel = "BestandsaktionLebenAllgemeinBestellungFuer",
                PflichtFeld = false,
            };
        }

        /// <summary>
        /// Required description whose Typ is TextBoxMehrzeilig. UpdateNoetig is not set here.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Beschreibung()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextBeschreibung,
                Schluessel = "BestandsaktionLebenAllgemeinBeschreibung",
                Typ = BT_Typ.TextBoxMehrzeilig,
                PflichtFeld = true,
            };
        }

        /// <summary>
        /// The four group headers for the ways of working on an action are plain InfoOberpunkt
        /// entries carrying only a key and a text. This one's key ends in Loeschen while the method
        /// name says Entfernen, and the field is identified by the key string.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeBestehendeAktionEntfernen()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAllgemeinGruppeBestehendeAktionLoeschen", AnzeigeTextGruppeBestehendeAktionEntfernen);
        }

        public static BT_ErfassungsfeldInfo GruppeBestehendeAktionBearbeiten()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAllgemeinGruppeBestehendeAktionBearbeiten", AnzeigeTextGruppeBestehendeAktionBearbeiten);
        }

        public static BT_ErfassungsfeldInfo GruppeNeueAktionAusReferenzaktionErstellen()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAllgemeinGruppeNeueAktionAusReferenzAktionErstellen", AnzeigeTextGruppeNeueAktionAusReferenzAktionErstellen);
        }

        public static BT_ErfassungsfeldInfo GruppeNeueAktionErstellen()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAllgemeinGruppeNeueAktionErstellen", AnzeigeTextGruppeNeueAktionErstellen);
        }

        /// <summary>
        /// Group header for the Vorvertragsdaten switches. Its key starts with Vorvertragsdaten
        /// while the method name starts with Vertragsdaten.
        /// </summary>
        public static BT_ErfassungsfeldInfo VertragsdatenUebernahmeOberpunkt()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("VorvertragsdatenUebernahmeOberpunkt", VorvertragsdatenUebernahmeGruppenBezeichnungAnzeigeText);
        }

        /// <summary>
        /// The five takeover switches are all required and preset to false. The three BU switches
        /// also set UpdateNoetig, while UebernahmeDynamikEFI and UebernahmeDynamik3ProzentEFI leave
        /// it unset.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> UebernahmeBUAuspraegungEFI()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = VorvertragsdatenUebernahmeUebernahmeBUAuspraegungAnzeigeText,
                Schluessel = "VorvertragsdatenUebernahmeUebernahmeBUAuspraegung",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true,
            };
        }

        public static BT_ErfassungsfeldInfo<bool?> UebernahmeBUSummeEFI()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = VorvertragsdatenUebernahmeUebernahmeBUSummeAnzeigeText,
                Schluessel = "VorvertragsdatenUebernahmeUebernahmeBUSumme",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true,
            };
        }

        public static BT_ErfassungsfeldInfo<bool?> UebernahmeBUEndalterEFI()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = VorvertragsdatenUebernahmeUebernahmeBUEndalterAnzeigeText,
                Schluessel = "VorvertragsdatenUebernahmeUebernahmeBUEndalter",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// Unlike the BU switches, this one has no UpdateNoetig. Its key ends in DynamikSatz.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> UebernahmeDynamikEFI()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = VorvertragsdatenUebernahmeUebernahmeDynamikAnzeigeText,
                Schluessel = "VorvertragsdatenUebernahmeUebernahmeDynamikSatz",
                PflichtFeld = true,
                StandardWert = false,
            };
        }

        /// <summary>
        /// The display text mentions 3 %, but the field only holds a bool. No percentage value is
        /// set anywhere in this class.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> UebernahmeDynamik3ProzentEFI()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = VorvertragsdatenUebernahmeUebernahmeDynamik3ProzentAnzeigeText,
                Schluessel = "VorvertragsdatenUebernahmeUebernahmeDynamik3Prozent",
                PflichtFeld = true,
                StandardWert = false,
            };
        }

        /// <summary>
        /// Group header for the flexible action start. Unlike most headers here, it also gets the
        /// NurAnzeige flag added after InfoOberpunkt has built it.
        /// </summary>
        public static BT_ErfassungsfeldInfo FlexiblerAktionsbeginnOberpunkt()
        {
            BT_ErfassungsfeldInfo info = BT_ErfassungsfeldFabrik.InfoOberpunkt("FlexiblerAktionsterminOberpunktSchluessel", FlexiblerAktionsterminGruppenBezeichnungAnzeigeText);
            // The flag is added on top of what InfoOberpunkt returns, so the header keeps it
            // whatever that factory sets.
            info.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            return info;
        }

        /// <summary>
        /// Required switch preset to false with UpdateNoetig. The matching date field is the
        /// property FlexiblerAktionsbeginnSpaetesterBeginnEfi below.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> FlexiblerAktionsbeginnVorgeben()
        {
            BT_ErfassungsfeldInfo<bool?> info = new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = FlexiblerAktionsterminVorgebenAnzeigeText,
                Schluessel = "FlexiblerAktionsterminVorgebenSchluessel",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true,
            };

            return info;
        }

        /// <summary>
        /// This is a property rather than a method, and the getter calls InfoDatumPflicht on every
        /// access, so DateTime.Today is read again each time. A descriptor built shortly before
        /// midnight keeps that day as its minimum, so it still accepts that date after the day has
        /// changed.
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> FlexiblerAktionsbeginnSpaetesterBeginnEfi
        {
            get
            {
                // InfoDatumPflicht supplies the date field with key and text, and the lines after
                // it adjust that result.
                BT_ErfassungsfeldInfo<DateTime?> info = BT_ErfassungsfeldFabrik.InfoDatumPflicht("FlexiblerAktionsterminSpaetesterVersicherungsbeginnSchluessel", FlexiblerAktionsterminSpaetesterTerminAnzeigeText);
                info.UpdateNoetig = true;
                // PflichtFeld is set to true explicitly, in addition to whatever InfoDatumPflicht
                // already set.
                info.PflichtFeld = true;
                // The minimum is the current local date at 00:00, without the time of day.
                // Today and any later date are accepted; only days before today are rejected.
                info.Min = DateTime.Today;
                // The error text says "not in the past", which matches the check above.
                // Keep the text and the minimum consistent if either one changes.
                info.MinFehlerText = "Darf nicht in der Vergangenheit liegen";
                return info;
            }
        }


        /// <summary>
        /// The header gets both the Information and the NurAnzeige flag.
        /// BerufsvorgabeZuUeberschreibendeBerufeOberpunkt is built the same way with its own key
        /// and text.
        /// </summary>
        public static BT_ErfassungsfeldInfo BerufsvorgabeStandardberufOberpunkt()
        {
            BT_ErfassungsfeldInfo infoOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("BerufsvorgabeStandardberufOberpunkt", BerufsvorgabeStandardberufOberpunktText);
            infoOberpunkt.AddKennzeichen(BT_Kennzeichen.Information);
            infoOberpunkt.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            return infoOberpunkt;
        }

        /// <summary>
        /// Takes the occupation field from BT_BasisEfiFactory.BerufEFI, changes its display text
        /// and required flag on that object, and returns the same object.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BerufEFI()
        {
            // Key, list and all other settings come unchanged from BT_BasisEfiFactory. Only
            // AnzeigeText and PflichtFeld are replaced below.
            BT_ErfassungsfeldInfo<string> berufEFI = BT_BasisEfiFactory.BerufEFI;
            berufEFI.AnzeigeText = BerufsvorgabeStandardberufText;
            berufEFI.PflichtFeld = true;
            return berufEFI;
        }

        /// <summary>
        /// Second occupation header, with the same two flags as
        /// BerufsvorgabeStandardberufOberpunkt.
        /// </summary>
        public static BT_ErfassungsfeldInfo BerufsvorgabeZuUeberschreibendeBerufeOberpunkt()
        {
            var infoOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("BerufsvorgabeZuUeberschreibendeBerufeOberpunkt", BerufsvorgabeZuUeberschreibendeBerufeOberpunktText);
            infoOberpunkt.AddKennzeichen(BT_Kennzeichen.Information);
            infoOberpunkt.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            return infoOberpunkt;
        }

        /// <summary>
        /// Only the first of the ten overridable occupation fields sets PflichtFeld to true. For
        /// example, ZuUeberschreibenderBeruf7EFI gives the text "Beruf 7" and the key
        /// "BerufsvorgabeZuUeberschreibenderBeruf7".
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf1EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf1EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf1",
                PflichtFeld = true,
            };
        }

        /// <summary>
        /// Fields 2 to 10 set no PflichtFeld, so it stays at the class default. They differ from
        /// each other only in their text and their numbered key.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf2EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf2EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf2",
            };
        }

        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf3EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf3EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf3",
            };
        }

        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf4EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf4EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf4",
            };
        }

        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf5EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf5EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf5",
            };
        }

        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf6EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf6EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf6",
            };
        }

        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf7EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf7EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf7",
            };
        }

        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf8EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf8EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf8",
            };
        }

        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf9EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf9EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf9",
            };
        }

        public static BT_ErfassungsfeldInfo<string> ZuUeberschreibenderBeruf10EFI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = ZuUeberschreibenderBeruf10EFIText,
                Schluessel = "BerufsvorgabeZuUeberschreibenderBeruf10",
            };
        }

        /// <summary>
        /// Passes BerufsvorgabeGruppeText as both key and display text, so changing that text also
        /// changes this group's Schluessel.
        /// </summary>
        public static BT_ErfassungsfeldInfo BerufsvorgabeGruppe()
        {
            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt(BerufsvorgabeGruppeText, BerufsvorgabeGruppeText);
            return gruppe;
        }

        /// <summary>
        /// Required switch preset to false with UpdateNoetig. BerufsvorgabeAlleBerufeUeberschreiben
        /// below has the same settings under its own key.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BerufeVorgeben()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = BestandsaktionLebenAllgemeinBerufFestVorgebenText,
                Schluessel = "BestandsaktionLebenAllgemeinBerufFestVorgeben",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// Both occupation switches start at false, so no occupation override is selected until the
        /// user changes them.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BerufsvorgabeAlleBerufeUeberschreiben()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = BestandsaktionLebenAllgemeinAlleBerufeUeberschreibenText,
                Schluessel = "BestandsaktionLebenAllgemeinAlleBerufeUeberschreiben",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// Group header for the five free-text fields that follow.
        /// </summary>
        public static BT_ErfassungsfeldInfo FreitexteOberpunkt()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("FreitexteOberpunktSchluessel", FreitexteOberpunktAnzeigetext);
        }

        /// <summary>
        /// The free-text fields are numbered 1 to 5 in both text and key. Each sets PflichtFeld to
        /// false explicitly and none sets UpdateNoetig.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Freitext1()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = Freitext1Anzeigetext,
                Schluessel = "FreitextErfassungsfeld1Schluessel",
                PflichtFeld = false,
            };
        }

        public static BT_ErfassungsfeldInfo<string> Freitext2()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = Freitext2Anzeigetext,
                Schluessel = "FreitextErfassungsfeld2Schluessel",
                PflichtFeld = false,
            };
        }

        public static BT_ErfassungsfeldInfo<string> Freitext3()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = Freitext3Anzeigetext,
                Schluessel = "FreitextErfassungsfeld3Schluessel",
                PflichtFeld = false,
            };
        }

        public static BT_ErfassungsfeldInfo<string> Freitext4()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = Freitext4Anzeigetext,
                Schluessel = "FreitextErfassungsfeld4Schluessel",
                PflichtFeld = false,
            };
        }

        public static BT_ErfassungsfeldInfo<string> Freitext5()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = Freitext5Anzeigetext,
                Schluessel = "FreitextErfassungsfeld5Schluessel",
                PflichtFeld = false,
            };
        }

        /// <summary>
        /// Group header for the naming of the output files.
        /// </summary>
        public static BT_ErfassungsfeldInfo PDFNamenskonventionOberpunkt()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("PDFNamenskonventionOberpunktSchluessel", AusgabeDateienNamenskonventionOberpunktAnzeigeText);
        }

        /// <summary>
        /// InfoString builds the entry with the long hint as its display text. Both flags are then
        /// added, and Typ is switched to Label.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AusgabeDateiNameFormatHinweis()
        {
            BT_ErfassungsfeldInfo<string> info = BT_ErfassungsfeldFabrik.InfoString("AusgabeDateiNamenskonventionHinweisSchluessel", AusgabeDateienNamenskonventionHinweisAnzeigeText);
            info.AddKennzeichen(BT_Kennzeichen.Information);
            info.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            // Setting Typ after creation overrides whatever type InfoString chose, so this entry
            // is a Label regardless of that factory.
            info.Typ = BT_Typ.Label;
            return info;
        }

        /// <summary>
        /// The offered name formats depend on the passed business case through Auswahlliste(daten),
        /// while the default comes from Standard() without it. For this reason the default key is
        /// the same whatever daten holds.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AusgabeDateiNameFormatAuswahlliste(BT_Geschaeftsvorgang daten)
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AusgabeDateienNamenskonventionAuswahllisteAnzeigeText,
                Schluessel = "AusgabeDateiNamenskonventionSchluessel",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteAusgabeDateiNameFormat.Auswahlliste(daten),
                StandardWert = BT_BestandsaktionLebenAuswahllisteAusgabeDateiNameFormat.Standard().Schluessel,
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// Group header for the two end-age switches below.
        /// </summary>
        public static BT_ErfassungsfeldInfo EndalteranpassungOberpunkt()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("EndalteranpassungOberpunktSchluessel", EndalteranpassungOberpunktAnzeigeText);
        }

        /// <summary>
        /// Both end-age switches are required and preset to false. They set UpdateNoetig to false
        /// explicitly, unlike most switches here, which set it to true.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EndalteranpassungHauptversicherung()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = AnzeigeTextEndalteranpassungHauptversicherung,
                Schluessel = "EndalteranpassungHauptversicherungSchluessel",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = false,
            };
        }

        public static BT_ErfassungsfeldInfo<bool?> EndalteranpassungZusatzversicherungen()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = AnzeigeTextEndalteranpassungZusatzversicherungen,
                Schluessel = "EndalteranpassungZusatzversicherungenSchluessel",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = false,
            };
        }

        /// <summary>
        /// Group header for the sum and contribution presets.
        /// </summary>
        public static BT_ErfassungsfeldInfo SummeUndBeitragsVorgabeOberpunkt()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("SummenUndBeitragsVorgabeOberpunktSchluessel", SummenUndBeitragsVorgabeOberpunktAnzeigeText);
        }

        /// <summary>
        /// Required choice of preset kind. The list comes from Auswahlliste() and the default from
        /// Standard().Schluessel.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> SummeUndBeitragsVorgabeAuswahlliste()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = SummeUndBeitragsVorgabeAuswahllisteAnzeigeText,
                Schluessel = "AuswahlSummeUndBeitragsVorgabe",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.Auswahlliste(),
                StandardWert = BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.Standard().Schluessel,
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Starts from the parameterless version and replaces only the list with the one for
        /// vorvertragsdatenVorhanden.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> SummeUndBeitragsVorgabeAuswahlliste(bool vorvertragsdatenVorhanden)
        {
            BT_ErfassungsfeldInfo<string> info = SummeUndBeitragsVorgabeAuswahlliste();
            // StandardWert stays at Standard().Schluessel whichever list is used here.
            info.AuswahlListe = BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.Auswahlliste(vorvertragsdatenVorhanden);
            return info;
        }

        /// <summary>
        /// Required euro amount built entirely by InfoDecimalEuroPflicht. This class adds no
        /// UpdateNoetig and no range.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> Erhoehungsbeitrag()
        {
            return BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("VorgabewertErhoehungsbeitragSchluessel", VorgabewertErhoehungsbeitragSchluesselAnzeigeText);
        }

        /// <summary>
        /// Required percentage with Einheit "%" and UpdateNoetig. It has no default, Min or Max, so
        /// this class places no limit on the value.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> VorgabewerterhoehungsSummeProzentual()
        {
            return new BT_ErfassungsfeldInfo<decimal?>()
            {
                AnzeigeText = VorgabewerterhoehungsSummeProzentualAnzeigeText,
                Schluessel = "VorgabewerterhoehungsSummeProzentualSchluessel",
                PflichtFeld = true,
                UpdateNoetig = true,
                Einheit = "%",
            };
        }

        /// <summary>
        /// Required euro amount prefilled through InfoDecimalEuroPflichtMitVorbelegung. It is the
        /// only field in this class given a numeric default.
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> VorgabewertMindestbeitrag()
        {
            // The prefill is a local constant of 15. Changing it here changes the starting value
            // of this field only.
            int PRODUKT_M7_STANDARD_MIN_ERHOEHUNGSBEITRAG = 15;
            return BT_ErfassungsfeldFabrik.InfoDecimalEuroPflichtMitVorbelegung("VorgabewertMindestbeitragSchluessel", VorgabewertMindestbeitragAnzeigeText, PRODUKT_M7_STANDARD_MIN_ERHOEHUNGSBEITRAG);
        }

        /// <summary>
        /// A property whose getter calls InfoOberpunkt again on each access.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeVerkaufsunterlagen
        {
            get
            {
                return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAusgabeGruppeVerkaufsunterlagen", AnzeigeTextVerkaufsunterlagen);
            }
        }

        /// <summary>
        /// Group header above the choice of what to do with an action.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeAuswahlTreffenEfI()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAktionGruppeAuswahlTreffenSchluessel", AnzeigeTextAuswahlTreffen);
        }

        /// <summary>
        /// Required choice from BT_BestandsaktionLebenAuswahllisteGewuenschteTaetigkeit. No
        /// StandardWert is set, so this class presets no entry.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> GewuenschteTaetigkeitEfI()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                AnzeigeText = AnzeigeTextGewuenschteAktion,
                Schluessel = "BestandsaktionLebenAuswahllisteTaetigkeitSchluessel",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteGewuenschteTaetigkeit.Auswahlliste(),
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Group header for the two release switches.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeFreigabeEfI()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAktionGruppeFreigabe", AnzeigeTextFreigabe);
        }

        /// <summary>
        /// Release switch for productive use. It is required, preset to false and has UpdateNoetig.
        /// AktionFreischaltenTest below has the same settings under its own key.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AktionFreischaltenProduktiv()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = AnzeigeTextAktionFreischaltenProduktiv,
                Schluessel = "BestandsaktionLebenAllgemeinAktionFreischaltenProduktiv",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true
            };
        }

        public static BT_ErfassungsfeldInfo<bool?> AktionFreischaltenTest()
        {
            return new BT_ErfassungsfeldInfo<bool?>()
            {
                AnzeigeText = AnzeigeTextAktionFreischaltenTest,
                Schluessel = "BestandsaktionLebenAllgemeinAktionFreischaltenTest",
                PflichtFeld = true,
                StandardWert = false,
                UpdateNoetig = true,
            };
        }

        /// <summary>
        /// Group header for the status labels that follow.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeStatusEfI()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAktionAbschlussGruppeStatus", AnzeigeTextStatus);
        }

        /// <summary>
        /// The status label takes its text from the caller, so what it shows is decided outside
        /// this class. Each status label gets a fixed key, the Information flag and Typ Label, but
        /// not NurAnzeige, unlike AusgabeDateiNameFormatHinweis.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> StatusAktionFreischaltungProduktiv(string anzeigeText)
        {
            BT_ErfassungsfeldInfo<string> info = BT_ErfassungsfeldFabrik.InfoString("BestandsaktionLebenAllgemeinAktionStatusFreischaltungProduktiv", anzeigeText);
            info.AddKennzeichen(BT_Kennzeichen.Information);
            info.Typ = BT_Typ.Label;
            return info;
        }

        /// <summary>
        /// Same build as the productive status label, under the key for the test release.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> StatusAktionFreischaltungTest(string anzeigeText)
        {
            BT_ErfassungsfeldInfo<string> info = BT_ErfassungsfeldFabrik.InfoString("BestandsaktionLebenAllgemeinAktionStatusFreischaltungTest", anzeigeText);
            info.AddKennzeichen(BT_Kennzeichen.Information);
            info.Typ = BT_Typ.Label;
            return info;
        }

        /// <summary>
        /// Same build again, under the key for the editing context.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> StatusAktionBearbeitungskontext(string anzeigeText)
        {
            BT_ErfassungsfeldInfo<string> info = BT_ErfassungsfeldFabrik.InfoString("BestandsaktionLebenAllgemeinAktionStatusBearbeitungskontext", anzeigeText);
            info.AddKennzeichen(BT_Kennzeichen.Information);
            info.Typ = BT_Typ.Label;
            return info;
        }
    }
}
