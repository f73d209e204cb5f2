/*
 * Builds the input-field descriptions for the release status of a life-insurance portfolio action
 * and binds their getters and setters to the Freigeschaltet and FreigeschaltetFuerTest flags of
 * AktuelleBestandsaktionDaten. Status texts, a test-release field and a productive-release field
 * are attached to a parent BT_ErfassungsfeldInfo. The productive field appears only when
 * ProduktivFreigabeErlaubt holds and the test flag is already true. The activity selection writes
 * the chosen value into the BiPRO data, first removing the stored BT_BestandsaktionDaten entry
 * when the chosen context differs from the current one. The person and product tabs delegate to
 * the calculator instance prepared by ErstelleRechner, and the explicit IBT_Oberflaechensteuerung
 * members forward to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Oberflächenfassade für Bestandsaktionen Leben
    /// </summary>
    public partial class BT_BestandsaktionenLebenOF : BestandsaktionLeben.BT_BestandsaktionLeben, Basis.IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
    {
        #region Private Methoden

        /// <summary>
        /// fügt die aktuellen Statusinformationen (z.B. Freischaltung / Bearbeitungsmodus) der Aktion auf der Oberflächenebene hinzu
        /// </summary>
        /// <param name="parent">übergeordnetes ErfassungsfeldInfo-Objekt</param>
        /// <param name="hinzugefuegt">wird zurückgegeben, ob überhaupt Statusinformationen hinzugefügt wurden</param>
        private void AddStatusinformationen(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            // The out flag stays false, and nothing is added, when parent or
            // AktuelleBestandsaktionDaten is null.
            hinzugefuegt = false;
            if (parent != null && AktuelleBestandsaktionDaten != null)
            {
                if (AktuelleBestandsaktionDaten.Bearbeitungskontext != null)
                {
                    string aktuellerBearbeitungskontext = string.Empty;
                    // A context value not listed in the cases leaves the text empty, but the
                    // status field is still added with that empty text.
                    switch (AktuelleBestandsaktionDaten.Bearbeitungskontext)
                    {
                        case BT_ST_BestandsaktionBearbeitungskontext.Neuerstellung:
                            aktuellerBearbeitungskontext = "Aktueller Bearbeitungskontext: Neuerstellung";
                            break;
                        case BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion:
                            aktuellerBearbeitungskontext = "Aktueller Bearbeitungskontext: Neuerstellung aus Referenz";
                            break;
                        case BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion:
                            aktuellerBearbeitungskontext = "Aktueller Bearbeitungskontext: Bearbeitung einer bestehenden Aktion";
                            break;
                        case BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion:
                            aktuellerBearbeitungskontext = "Aktueller Bearbeitungskontext: Entfernung einer bestehenden Aktion";
                            break;
                        default:
                            break;
                    }

                    BT_BestandsaktionLebenEFIFactory.StatusAktionBearbeitungskontext(aktuellerBearbeitungskontext).AddTo(parent);                    
                }

                // A missing test flag (null) produces the same "keine Testfreigabe" text as an
                // explicit false.
                BT_ErfassungsfeldInfo<string> statusAktionFreischaltungTest = null;
                if (AktuelleBestandsaktionDaten.FreigeschaltetFuerTest != null)
                {
                    if (AktuelleBestandsaktionDaten.FreigeschaltetFuerTest.Value)
                    {
                        statusAktionFreischaltungTest = BT_BestandsaktionLebenEFIFactory.StatusAktionFreischaltungTest("Die aktuelle Aktion verfügt über eine Testfreigabe");
                    }
                    else
                    {
                        statusAktionFreischaltungTest = BT_BestandsaktionLebenEFIFactory.StatusAktionFreischaltungTest("Die aktuelle Aktion verfügt über keine Testfreigabe");
                    }
                }
                else
                {
                    statusAktionFreischaltungTest = BT_BestandsaktionLebenEFIFactory.StatusAktionFreischaltungTest("Die aktuelle Aktion verfügt über keine Testfreigabe");
                }
                statusAktionFreischaltungTest.AddTo(parent);

                // The productive flag follows the same rule: null and false both produce "keine
                // Produktivfreigabe".
                BT_ErfassungsfeldInfo<string> statusAktionFreischaltungProduktiv = null;
                if (AktuelleBestandsaktionDaten.Freigeschaltet != null)
                {
                    if (AktuelleBestandsaktionDaten.Freigeschaltet.Value)
                    {
                        statusAktionFreischaltungProduktiv = BT_BestandsaktionLebenEFIFactory.StatusAktionFreischaltungProduktiv("Die aktuelle Aktion verfügt über eine Produktivfreigabe");
                    }
                    else
                    {
                        statusAktionFreischaltungProduktiv = BT_BestandsaktionLebenEFIFactory.StatusAktionFreischaltungProduktiv("Die aktuelle Aktion verfügt über keine Produktivfreigabe");
                    }
                }
                else
                {
                    statusAktionFreischaltungProduktiv = BT_BestandsaktionLebenEFIFactory.StatusAktionFreischaltungProduktiv("Die aktuelle Aktion verfügt über keine Produktivfreigabe");
                }
                statusAktionFreischaltungProduktiv.AddTo(parent);

                // This is set to true as soon as both release status fields are attached, whether
                // or not a processing context existed.
                hinzugefuegt = true;
            }
        }

        /// <summary>
        /// fügt die produktive Freigabeinformation auf der Oberflächenebene hinzu
        /// </summary>
        /// <param name="parent">übergeordnetes ErfassungsfeldInfo-Objekt</param>
        /// <param name="hinzugefuegt">wird zurückgegeben, ob überhaupt Statusinformationen hinzugefügt wurden</param>
        private void AddAktionFreischaltenProduktivEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            // Four things must all hold for the field to be added: parent is non-null,
            // ProduktivFreigabeErlaubt returns true, the factory returns a field, and
            // FreigeschaltetFuerTest is true. So the productive release can only be offered after
            // the test release is set.
            hinzugefuegt = false;
            if (parent != null)
            {
                if (ProduktivFreigabeErlaubt())
                {
                    var produktivFreigabeFeld = BT_BestandsaktionLebenEFIFactory.AktionFreischaltenProduktiv();                   
                    if (produktivFreigabeFeld != null)
                    {
                        if (AktuelleBestandsaktionDaten.FreigeschaltetFuerTest != null)
                        {
                            if (AktuelleBestandsaktionDaten.FreigeschaltetFuerTest.Value)
                            {
                                // The getter and setter bound here read and write
                                // AktuelleBestandsaktionDaten.Freigeschaltet through the BiPRO
                                // helper methods below.
                                produktivFreigabeFeld.AddTo(parent, this.GetWertAktionFreischalten, this.SetWertAktionFreigeschaltet, true);
                                hinzugefuegt = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ermittelt aus den Daten der Erfassungsfeldinfo die Daten zu einem Erfassungsfeld
        /// </summary>
        /// <param name="erfassungsfeldInfo">das Objekt mit den Informationen zum Element</param>
        /// <returns>den aktuellen Wert</returns>
        private object GetWertAktionFreischalten(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // The business-process data only serves as a non-null gate in the helper. The
                // value itself comes from AktuelleBestandsaktionDaten.
                SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten = Daten;

                return this.GetWertAktionFreischaltenAusBiPRO(daten);
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// ermittelt aus den Daten der Erfassungsfeldinfo die Daten zu einem Erfassungsfeld
        /// </summary>
        /// <param name="daten">Die aktuell gültigen BiPRO-Daten</param>
        /// <returns>den aktuellen Wert</returns>
        private bool GetWertAktionFreischaltenAusBiPRO(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
        {
            try
            {
                // If the BiPRO data, the action data or the flag is null, the result is false. For
                // example, Freigeschaltet = null gives false, and Freigeschaltet = true gives
                // true.
                if (daten != null && AktuelleBestandsaktionDaten != null)
                {
                    if (AktuelleBestandsaktionDaten.Freigeschaltet != null)
                    {
                        return AktuelleBestandsaktionDaten.Freigeschaltet.Value;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// setzt aus den Daten zu einem Erfassungsfeld die Daten im System
        /// </summary>
        /// <param name="erfassungsfeldInfo">das Objekt mit den Informationen zum Element</param>
        private void SetWertAktionFreigeschaltet(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // A null field info is ignored, so the flag keeps its previous value.
                if (erfassungsfeldInfo != null)
                {
                    SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten = Daten;
                    // WertBool gives a nullable value that is stored unchanged. A null clears the
                    // flag, which the getters and status texts then treat as false.
                    this.SetWertAktionFreigeschaltetBiPRO(erfassungsfeldInfo.WertBool(), daten);
                }
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// setzt aus den Daten zu einem Erfassungsfeld die Daten im BiPRO-Bereich
        /// </summary>
        /// <param name="wert">der BiPRO-Code</param>
        /// <param name="daten">Die aktuell gültigen BiPRO-Daten</param>
        private void SetWertAktionFreigeschaltetBiPRO(bool? wert, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // The action data is created on demand, so a release value can be stored even
                    // before any action data exists. Nothing is written when Daten is null.
                    if (AktuelleBestandsaktionDaten == null)
                    {
                        AktuelleBestandsaktionDaten = new BT_BestandsaktionDaten();
                    }

                    // Only the productive flag is changed here. The test flag is managed
                    // separately through SetWertAktionFreigeschaltetFuerTestBiPRO.
                    AktuelleBestandsaktionDaten.Freigeschaltet = wert;                    
                }
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// fügt die Testfreigabe auf der Oberfläche hinzu
        /// </summary>
        /// <param name="parent">übergeordnetes ErfassungsfeldInfo-Objekt</param>
        /// <param name="hinzugefuegt">wird zurückgegeben, ob überhaupt Statusinformationen hinzugefügt wurden</param>
        private void AddAktionFreischaltenTestEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            // Unlike the productive field, the test-release field has no permission or
            // prerequisite check. It is added whenever parent is non-null and the factory returns
            // a field.
            hinzugefuegt = false;
            if (parent != null)
            {
                var freischaltenTestFeld = BT_BestandsaktionLebenEFIFactory.AktionFreischaltenTest();
                if (freischaltenTestFeld != null)
                {
                    // The bound getter and setter read and write FreigeschaltetFuerTest, which in
                    // turn decides whether the productive field is offered.
                    freischaltenTestFeld.AddTo(parent, this.GetWertAktionFreigeschaltetTest, this.SetWertAktionFreigeschaltetTest, true);
                    hinzugefuegt = true;
                }
            }
        }

        /// <summary>
        /// ermittelt aus den Daten der Erfassungsfeldinfo die Daten zu einem Erfassungsfeld
        /// </summary>
        /// <param name="erfassungsfeldInfo">das Objekt mit den Informationen zum Element</param>
        /// <returns>den aktuellen Wert</returns>
        private object GetWertAktionFreigeschaltetTest(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten = Daten;

                // This follows the same pattern as the productive getter: Daten is only checked
                // for null, and the flag is read from AktuelleBestandsaktionDaten.
                return this.GetWertAktionFreigeschaltetTestAusBiPRO(daten);
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// ermittelt aus den Daten der Erfassungsfeldinfo die Daten zu einem Erfassungsfeld
        /// </summary>
        /// <param name="daten">Die aktuell gültigen BiPRO-Daten</param>
        /// <returns>den aktuellen Wert</returns>
        private bool GetWertAktionFreigeschaltetTestAusBiPRO(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
        {
            try
            {
                // If the data or the flag is missing, false is returned, matching the "keine
                // Testfreigabe" status text.
                if (daten != null && AktuelleBestandsaktionDaten != null)
                {
                    if (AktuelleBestandsaktionDaten.FreigeschaltetFuerTest != null)
                    {
                        return AktuelleBestandsaktionDaten.FreigeschaltetFuerTest.Value;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// setzt aus den Daten zu einem Erfassungsfeld die Daten im System
        /// </summary>
        /// <param name="erfassungsfeldInfo">das Objekt mit den Informationen zum Element</param>
        private void SetWertAktionFreigeschaltetTest(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten = Daten;
                    // A null value from WertBool clears the test flag. After that,
                    // AddAktionFreischaltenProduktivEfi stops offering the productive field.
                    this.SetWertAktionFreigeschaltetFuerTestBiPRO(erfassungsfeldInfo.WertBool(), daten);
                }
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// setzt aus den Daten zu einem Erfassungsfeld die Daten im BiPRO-Bereich
        /// </summary>
        /// <param name="wert">der BiPRO-Code</param>
        /// <param name="daten">Die aktuell gültigen BiPRO-Daten</param>
        private void SetWertAktionFreigeschaltetFuerTestBiPRO(bool? wert, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // The action data is created on demand, as in the productive setter, so the
                    // test flag can be stored on fresh data.
                    if (AktuelleBestandsaktionDaten == null)
                    {
                        AktuelleBestandsaktionDaten = new BT_BestandsaktionDaten();
                    }

                    AktuelleBestandsaktionDaten.FreigeschaltetFuerTest = wert;
                    
                }
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Ermittelt die Felder für den Reiter Personen
        /// </summary>
        /// <returns> Returns the fields for the role tab </returns>
        private List<BT_ErfassungsfeldInfo> ReiterPersonenGeneric()
        {
            try
            {
                var prod = LebenProdukt;
                // ErstelleRechner must run before aktuelleRechnerInstanz is read, because that
                // field is checked right afterwards.
                this.ErstelleRechner();
                if (aktuelleRechnerInstanz != null)
                {
                    // aktuellen Benutzer übergeben
                    aktuelleRechnerInstanz.AktuellerBenutzer = AktuellerBenutzer;
                    // The user and the portfolio-action marker are set on the calculator before
                    // the fields are requested. If there is no calculator instance, the tab gets
                    // an empty list instead of null.
                    aktuelleRechnerInstanz.AufrufAusBestandsaktion = true;
                    return aktuelleRechnerInstanz.GetPersonenErfassungsfelder(false);
                }

                return new List<BT_ErfassungsfeldInfo>();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex, $"{FehlerHinweis} {MethodBase.GetCurrentMethod().Name}");
                throw;
            }
        }

        /// <summary>
        /// Ermittelt die Felder für den Reiter Produkt
        /// </summary>
        /// <returns> Returns the fields for the product tab </returns>
        private List<BT_ErfassungsfeldInfo> ReiterProduktGeneric()
        {
            try
            {
                var prod = LebenProdukt;
                // As in ReiterPersonenGeneric, the calculator is prepared first and then
                // configured before any fields are requested.
                this.ErstelleRechner();
                if (aktuelleRechnerInstanz != null)
                {
                    // aktuellen Benutzer übergeben
                    aktuelleRechnerInstanz.AktuellerBenutzer = AktuellerBenutzer;
                    aktuelleRechnerInstanz.AufrufAusBestandsaktion = true;

                    // The calculation mode is switched to Bestandsaktionsmodus only when the
                    // calculator has TAA data, and this happens before
                    // GetAngebotPlusErfassungsfelder builds the product fields.
                    if (aktuelleRechnerInstanz.TAA != null)
                    {
                        aktuelleRechnerInstanz.TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Bestandsaktionsmodus;
                    }

                    return aktuelleRechnerInstanz.GetAngebotPlusErfassungsfelder(false);
                }

                // Without a calculator instance the product tab receives an empty list.
                return new List<BT_ErfassungsfeldInfo>();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex, $"{FehlerHinweis} {MethodBase.GetCurrentMethod().Name}");
                throw;
            }
        }       

        #region Auswahl Reiter

        /// <summary>
        /// erstellt EFI-Reiter Taetigkeiten
        /// </summary>
        private BT_ErfassungsfeldInfo GruppeTaetigkeitenAuswahl()
        {
            try
            {
                // The selection group is shown without an expander and holds the
                // requested-activity field.
                var frame = BT_BestandsaktionLebenEFIFactory.GruppeAuswahlTreffenEfI();
                frame.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                // Only a getter is bound here. The chosen value comes back through
                // SetWertReiterAuswahl and SetWertGruppeAuswahl, which match fields by their key.
                BT_BestandsaktionLebenEFIFactory.GewuenschteTaetigkeitEfI().
                    AddTo(frame, GetWertTaetigkeitenAuswahl);
                return frame;
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex, $"{FehlerHinweis} {MethodBase.GetCurrentMethod().Name}");
                throw ex;
            }
        }

        /// <summary>
        /// setzt die List der eingegebenen Erfassungsfelder
        /// </summary>
        private void SetWertReiterAuswahl(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            // A null or empty list is ignored.
            if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1) return;

            foreach (var erfassungsfeldInfo in erfassungsfeldInfoListe)
            {
                // The parent-child links are set before the key is evaluated, so the child list
                // passed on is connected.
                erfassungsfeldInfo.SetElternKindBeziehung();
                switch (erfassungsfeldInfo.Schluessel)
                {
                    // Only the selection group key is handled, and its child fields are passed on.
                    // Any other key is skipped without error.
                    case "BestandsaktionLebenAktionGruppeAuswahlTreffenSchluessel":
                        SetWertGruppeAuswahl(erfassungsfeldInfo.KindInfos);
                        break;
                }
            }
        }

        /// <summary>
        /// setzt die List der Gruppeninformationen aus der TabelleSysBeschreibungTabelle
        /// </summary>
        private void SetWertGruppeAuswahl(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1) return;

            // Daten is read once and used for every child field in the loop.
            var daten = Daten;

            foreach (var erfassungsfeldInfo in erfassungsfeldInfoListe)
            {
                erfassungsfeldInfo.SetElternKindBeziehung();
                switch (erfassungsfeldInfo.Schluessel)
                {
                    // Only the activity selection key writes a value. Its text value goes into the
                    // BiPRO data.
                    case "BestandsaktionLebenAuswahllisteTaetigkeitSchluessel":
                        SetWertTaetigkeitenAuswahlBiPRO(daten, erfassungsfeldInfo.WertText());
                        break;
                }
            }
        }

        /// <summary>
        /// ermittelt die aktuellen Werte
        /// </summary>
        /// <returns>aktuellen Wert</returns>
        private object GetWertTaetigkeitenAuswahl(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            // The selection list is rebuilt from the current Daten every time the value is
            // requested.
            return BT_BestandsaktionLebenAuswahllisteGewuenschteTaetigkeit.Create(Daten);
        }

        /// <summary>
        /// setzt die Werte im BiPRO-Bereich
        /// </summary>
        private void SetWertTaetigkeitenAuswahlBiPRO(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten, string wert)
        {
            try
            {
                if (daten != null)
                {
                    // The stale context is reset before FuelleBiPro writes the new selection, so
                    // an old BT_BestandsaktionDaten entry is removed before the new value is
                    // stored. Nothing happens at all when daten is null.
                    ResetBestandsaktionsKontext(wert);
                    BT_BestandsaktionLebenAuswahllisteGewuenschteTaetigkeit.FuelleBiPro(wert, daten);
                }
            }
            catch (Exception ex)
            {
                // Fehler loggen
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt den aktuellen Kontext zurück, um evtl. Probleme in der Tarifierung zu vermeiden.
        /// </summary>
        /// <param name="wert">Der selektierte Wert aus der Auswahlliste.</param>
        private void ResetBestandsaktionsKontext(string wert)
        {
            // Nothing is removed if there is no action data, if no context is set, or if the value
            // does not parse.
            if (AktuelleBestandsaktionDaten != null)
            {
                if (AktuelleBestandsaktionDaten.Bearbeitungskontext != null)
                {
                    BT_ST_BestandsaktionBearbeitungskontext tmpKontext;
                    // The selected text is parsed case-insensitively as a context name. For
                    // example, "neuerstellung" yields Neuerstellung, while a text that is not a
                    // context name leaves everything unchanged.
                    if (Enum.TryParse(wert, true, out tmpKontext)) 
                    {
                        // Removal happens only when the selection differs from the stored context.
                        // For example, if the stored context is BearbeitungBestehenderAktion and
                        // the user selects Neuerstellung, the entry is removed, but selecting
                        // BearbeitungBestehenderAktion again keeps it.
                        if (AktuelleBestandsaktionDaten.Bearbeitungskontext != tmpKontext)
                        {
                            // ZusaetzlicheGeschaeftsvorgangDaten-Eintrag vom Typ BT_BestandsaktionDaten entfernen
                            var entferneTeil = 
                                    Daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten)
                                .FirstOrDefault();
                            if (entferneTeil != null)
                            {
                                Daten.ZusaetzlicheGeschaeftsvorgangDaten.Remove(entferneTeil);
                            }
                        }
                    }
                }
            }
        }

        #endregion Auswahl Reiter

        #endregion

        #region Implementierung Steuerung

        /// <summary>
        /// These explicit interface implementations forward each call unchanged to the base class,
        /// so callers that hold only IBT_Oberflaechensteuerung reach the base behaviour.
        /// </summary>
        void Basis.IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            base.SetzeAnwendungsart(_herkunft);
        }

        void Basis.IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
        {
            base.SetzeDirektlink(_direktlink);
        }

        void Basis.IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            base.SetzeCloudErgaenzung(_cloudergaenzung);
        }

        string Basis.IBT_Oberflaechensteuerung.DownloadFolder()
        {
            return base.DownloadFolder();
        }

        void Basis.IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD)
        {
            base.ClearDownloadFolder(maxD);
        }

        /// <summary>
        /// The mail address lookups pass the type and the id straight through and return the base
        /// class's list.
        /// </summary>
        List<string> Basis.IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailReplyAdresse(_typ, _id);
        }

        List<string> Basis.IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailCCAdresse(_typ, _id);
        }

        List<string> Basis.IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailBCCAdresse(_typ, _id);
        }

        #endregion
    }
}
