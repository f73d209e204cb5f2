using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Bestandsaktion Leben Schlüssel der Erfassungsfelder
    /// </summary>
    public static class BT_BestandsaktionLebenErfassungsfeldSchluessel 
    {
        /// <summary>
        /// Aktion: Gruppe 'Aktion Auswahl Treffen' Schlüssel
        /// </summary>
        public const string BestandsaktionLebenAktionGruppeAuswahlTreffenSchluessel = "BestandsaktionLebenAktionGruppeAuswahlTreffenSchluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Auswahlliste Vorgabe Tätigkeit auf eine der folgenden Möglichkeiten
        /// </summary>
        public const string BestandsaktionLebenAuswahllisteTaetigkeitSchluessel = "BestandsaktionLebenAuswahllisteTaetigkeitSchluessel";

        #region Verkaufsunterlagen
        /// <summary>
        /// Aktion: Gruppe 'Ausgabe - Verkaufsunterlagen' Schlüssel
        /// </summary>
        public const string BestandsaktionLebenAusgabeGruppeVerkaufsunterlagenSchluessel = "BestandsaktionLebenAusgabeGruppeVerkaufsunterlagen";
        #endregion

        #region Anlage Bestehende Aktion

        #region Allgemein

        /// <summary>
        /// Bestandsaktion Leben: Gruppe 'Neue Aktion'
        /// </summary>
        public const string BestandsaktionLebenAllgemeinGruppeNeueAktionErstellenSchluessel = "BestandsaktionLebenAllgemeinGruppeNeueAktionErstellen";

        /// <summary>
        /// Bestandsaktion Leben: Gruppe 'Neue Aktion'
        /// </summary>
        public const string BestandsaktionLebenAllgemeinGruppeNeueAktionAusReferenzAktionErstellenSchluessel = "BestandsaktionLebenAllgemeinGruppeNeueAktionAusReferenzAktionErstellen";

        /// <summary>
        /// Bestandsaktion Leben: Gruppe 'Bestehende Aktion Bearbeiten'
        /// </summary>
        public const string BestandsaktionLebenAllgemeinGruppeBestehendeAktionBearbeitenSchluessel = "BestandsaktionLebenAllgemeinGruppeBestehendeAktionBearbeiten";

        /// <summary>
        /// Bestandsaktion Leben: Gruppe 'Bestehende Aktion Löschen'
        /// </summary>
        public const string BestandsaktionLebenAllgemeinGruppeBestehendeAktionLoeschenSchluessel = "BestandsaktionLebenAllgemeinGruppeBestehendeAktionLoeschen";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Aktions-Name
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAktionsNameSchluessel = "BestandsaktionLebenAllgemeinAktionsName";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Fachliche.AktionsNummer
        /// </summary>
        public const string BestandsaktionLebenAllgemeinFachlicheAktionsNummerSchluessel = "BestandsaktionLebenAllgemeinFachlicheAktionsNummer";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: KBMAVAktionsNummerSchluessel
        /// </summary>
        public const string BestandsaktionLebenAllgemeinKBMAVAktionsNummerSchluessel = "BestandsaktionLebenAllgemeinKBMAVAktionsNummer";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: BestandsaktionLebenAllgemeinBestellungFuer
        /// </summary>
        public const string BestandsaktionLebenAllgemeinBestellungFuerSchluessel = "BestandsaktionLebenAllgemeinBestellungFuer";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Beschreibung
        /// </summary>
        public const string BestandsaktionLebenAllgemeinBeschreibungSchluessel = "BestandsaktionLebenAllgemeinBeschreibung";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Rechnerzuordnung
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnungSchluessel = "BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnung";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Aktionsart
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAuswahllisteAktionsTypSchluessel = "BestandsaktionLebenAllgemeinAuswahllisteAktionsTyp";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: AuswahllistenEinschraenkung
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAuswahllistenEinschraenkungSchluessel = "BestandsaktionLebenAllgemeinAuswahllistenEinschraenkung";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Referenzaktion
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAuswahllisteReferenzaktionSchluessel = "BestandsaktionLebenAllgemeinAuswahllisteReferenzaktion";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Aktion zum Ändern auswählen
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAuswahllisteBestehendeAktionSchluessel = "BestandsaktionLebenAllgemeinAuswahllisteBestehendeAktion";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: "SYRIVO.net-Daten-Datei anfuegen (52)"
        /// </summary>
        public const string BestandsaktionLebenAllgemeinCalneDexDateiAnfuegenSchluessel = "BestandsaktionLebenAllgemeinCalneDexDateiAnfuegen";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: IstNurMitBerechtigungSichtbarSchluessel
        /// </summary>
        public const string BestandsaktionLebenAllgemeinSichtbarNurMitBerechtigungSchluessel = "BestandsaktionLebenAllgemeinSichtbarNurMitBerechtigungSchluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Evrador-Bestandsaktion
        /// </summary>
        public const string BestandsaktionLebenAllgemeinEvradorBestandsaktionSchluessel = "BestandsaktionLebenAllgemeinEvradorBestandsaktion";


        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: BerufsvorgabeFestSchluessel
        /// </summary>
        public const string BestandsaktionLebenAllgemeinBerufFestVorgebenSchluessel = "BestandsaktionLebenAllgemeinBerufFestVorgeben";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: AlleBerufeUeberschreibenSchluessel
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAlleBerufeUeberschreibenSchluessel = "BestandsaktionLebenAllgemeinAlleBerufeUeberschreiben";
        #endregion
        #endregion
        #region Verkaufsunterlagen

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Verkaufsunterlagen VB 720/100
        /// </summary>
        public const string BestandsaktionLebenAusgabeVerkaufsunterlagenVB720_100Schluessel = "BestandsaktionLebenAusgabeVerkaufsunterlagenVB720_100Schluessel";
        #endregion

        #region Anlage Aktion erstellen für Berufsvorgabe
        #region Berufsvorgabe

        /// <summary>
        /// Bestandsaktion Leben: Gruppe 'Vorgabewerte'
        /// </summary>
        public const string BerufsvorgabeGruppeSchluessel = "Berufsvorgabe";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 10.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf10EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf10";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 9.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf9EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf9";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 8.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf8EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf8";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 7.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf7EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf7";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 6.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf6EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf6";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 5.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf5EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf5";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 4.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf4EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf4";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 3.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf3EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf3";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 2.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf2EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf2";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Berufe zur Ueberschreibung vorgeben 1.Beruf
        /// </summary>
        public const string ZuUeberschreibenderBeruf1EFISchluessel = "BerufsvorgabeZuUeberschreibenderBeruf1";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: BerufeZuUeberschreibenOberpunkt
        /// </summary>
        public const string BerufsvorgabeZuUeberschreibendeBerufeOberpunktSchluessel = "BerufsvorgabeZuUeberschreibendeBerufeOberpunkt";


        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: BerufsvorgabeStandardberufOberpunkt
        /// </summary>
        public const string BerufsvorgabeStandardberufOberpunktSchluessel = "BerufsvorgabeStandardberufOberpunkt";
        #endregion
        #endregion

        #region Flexibler Aktionstermin

        /// <summary>
        /// BestandsaktionLeben: Erfassungsfeldschlüssel Oberpunkt Flexibler Aktionstermin
        /// </summary>
        public const string FlexiblerAktionsterminOberpunktSchluessel = "FlexiblerAktionsterminOberpunktSchluessel";

        /// <summary>
        /// BestandsaktionLeben: Erfassungsfeldschlüssel Aktionstermin vorgeben
        /// </summary>
        public const string FlexiblerAktionsterminVorgebenSchluessel = "FlexiblerAktionsterminVorgebenSchluessel";

        /// <summary>
        /// BestandsaktionLeben: Erfassungsfeldschlüssel Spätestens letzter Versicherungsbeginn
        /// </summary>
        public const string FlexiblerAktionsterminSpaetesterVersicherungsbeginnSchluessel = "FlexiblerAktionsterminSpaetesterVersicherungsbeginnSchluessel";
        #endregion
        #region Vorvertragsdaten-Uebernahme

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Vorvertragsdaten-Uebernahme Oberpunkt
        /// </summary>
        public const string VorvertragsdatenUebernahmeOberpunktSchluessel = "VorvertragsdatenUebernahmeOberpunkt";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Vorvertragsdaten-Uebernahme BU Auspraegung
        /// </summary>
        public const string VorvertragsdatenUebernahmeUebernahmeBUAuspraegungSchluessel = "VorvertragsdatenUebernahmeUebernahmeBUAuspraegung";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Vorvertragsdaten-Uebernahme BU Summe
        /// </summary>
        public const string VorvertragsdatenUebernahmeUebernahmeBUSummeSchluessel = "VorvertragsdatenUebernahmeUebernahmeBUSumme";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Vorvertragsdaten-Uebernahme Endalter Hauptversicherung
        /// </summary>
        public const string VorvertragsdatenUebernahmeUebernahmeBUEndalterSchluessel = "VorvertragsdatenUebernahmeUebernahmeBUEndalter";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Vorvertragsdaten-Uebernahme Dynamik bei Satz
        /// </summary>
        public const string VorvertragsdatenUebernahmeUebernahmeDynamikSatzSchluessel = "VorvertragsdatenUebernahmeUebernahmeDynamikSatz";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Vorvertragsdaten-Uebernahme Dynamik bei 3%
        /// </summary>
        public const string VorvertragsdatenUebernahmeUebernahmeDynamik3ProzentSchluessel = "VorvertragsdatenUebernahmeUebernahmeDynamik3Prozent";
        #endregion
        #region PDF-Namenskonvention
        /// <summary>
        /// Bestandsaktion Leben: Erfassungsfeldschlüssel Oberpunkt dynamische PDF-Namenskonvention
        /// </summary>
        public const string PDFNamenskonventionOberpunktSchluessel = "PDFNamenskonventionOberpunktSchluessel";

        /// <summary>
        /// Bestandsaktion Leben: Erfassungsfeldschlüssel dynamische Erfassungsfeld-Verkettung der Namenskonvention 
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAusgabeDateiNamenskonventionSchluessel = "AusgabeDateiNamenskonventionSchluessel";

        /// <summary>
        /// Bestandsaktion Leben: Erfassungsfeldschlüssel dynamische Erfassungsfeld-Verkettung der Namenskonvention-Hilfetext 
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAusgabeDateiNamenskonventionHinweisSchluessel = "AusgabeDateiNamenskonventionHinweisSchluessel";
        #endregion

        #region Endalteranpassung
        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Endalteranpassung Oberpunkt
        /// </summary>
        public const string EndalteranpassungOberpunktSchluessel = "EndalteranpassungOberpunktSchluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Endalteranpassung Auswahlliste Endalter Hauptversicherung
        /// </summary>
        public const string EndalteranpassungHauptversicherungSchluessel = "EndalteranpassungHauptversicherungSchluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Endalteranpassung Auswahlliste Endalter Zusatzversicherung
        /// </summary>
        public const string EndalteranpassungZusatzversicherungenSchluessel = "EndalteranpassungZusatzversicherungenSchluessel";
        #endregion

        #region Summen- und Beitragsvorgabe

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Summen und Beitrags Vorgaben
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAuswahlSummeUndBeitragsVorgabenSchluessel = "AuswahlSummeUndBeitragsVorgabe";

        /// <summary>
        /// BestandsaktionLeben: Erfassungsfeldschlüssel Summen- und Beitragsvorgabe Oberpunkt
        /// </summary>
        public const string SummenUndBeitragsVorgabeOberpunktSchluessel = "SummenUndBeitragsVorgabeOberpunktSchluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: VorgabewertErhoehungsbetrag
        /// </summary>
        public const string VorgabewertErhoehungsbeitragSchluessel = "VorgabewertErhoehungsbeitragSchluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: VorgabewerterhoehungsSummeProzentual
        /// </summary>
        public const string VorgabewerterhoehungsSummeProzentualSchluessel = "VorgabewerterhoehungsSummeProzentualSchluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: VorgabewertMindestbeitrag
        /// </summary>
        public const string VorgabewertMindestbeitragSchluessel = "VorgabewertMindestbeitragSchluessel";
        #endregion

        #region Freitexte

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: FreitexteOberpunkt
        /// </summary>
        public const string FreitexteOberpunktSchluessel = "FreitexteOberpunktSchluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Freitext1
        /// </summary>
        public const string FreitextErfassungsfeld1Schluessel = "FreitextErfassungsfeld1Schluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Freitext2
        /// </summary>
        public const string FreitextErfassungsfeld2Schluessel = "FreitextErfassungsfeld2Schluessel";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Freitext3
        /// </summary>
        public const string FreitextErfassungsfeld3Schluessel = "FreitextErfassungsfeld3Schluessel";
        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Freitext4
        /// </summary>
        public const string FreitextErfassungsfeld4Schluessel = "FreitextErfassungsfeld4Schluessel";
        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Freitext5
        /// </summary>
        public const string FreitextErfassungsfeld5Schluessel = "FreitextErfassungsfeld5Schluessel";
        #endregion

        #region Aktionstatus

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Aktion freischalten (Produktiv)
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAktionFreischaltenProduktivSchluessel = "BestandsaktionLebenAllgemeinAktionFreischaltenProduktiv";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Aktion freischalten (Produktiv) Status
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAktionStatusFreischaltungProduktivSchluessel = "BestandsaktionLebenAllgemeinAktionStatusFreischaltungProduktiv";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: aktionsstatus_testaktion (10.0)
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAktionStatusFreischaltungTestSchluessel = "BestandsaktionLebenAllgemeinAktionStatusFreischaltungTest";

        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: aktionsstatus_bearbeitungskontext (10.7 / 10.25)
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAktionStatusBearbeitungskontextSchluessel = "BestandsaktionLebenAllgemeinAktionStatusBearbeitungskontext";
        #endregion

        #region "Aktion: Gruppe 'Aktion Abschluss'" 

        /// <summary>
        /// Aktion: Gruppe 'Aktion Abschluss' Schlüssel
        /// </summary>
        public const string BestandsaktionLebenAktionAbschlussGruppeStatusSchluessel = "BestandsaktionLebenAktionAbschlussGruppeStatus";

        /// <summary>
        /// Aktion: Gruppe 'Aktion Abschluss' Schlüssel
        /// </summary>
        public const string BestandsaktionLebenAktionAbschlussGruppeFreigabeSchluessel = "BestandsaktionLebenAktionGruppeFreigabe";
        #endregion

        #region Zusatzpruefungen fuer Freischaltung bzw. Produktiv-Test-Daten


        /// <summary>
        /// Bestandsaktion Leben Erfassungsfeldschlüssel: Aktion freischalten (Test)
        /// </summary>
        public const string BestandsaktionLebenAllgemeinAktionFreischaltenTestSchluessel = "BestandsaktionLebenAllgemeinAktionFreischaltenTest";
        #endregion


    }
}
