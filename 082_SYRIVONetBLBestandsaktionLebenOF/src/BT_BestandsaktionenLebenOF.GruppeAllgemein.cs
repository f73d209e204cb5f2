/*
 * Builds the "general" group of input fields for editing a life-insurance stock action and
 * connects each field to the business-process data. GruppeAllgemein picks a root group from the
 * factory according to the editing context taken from BiPRO. It then passes that group through a
 * fixed sequence of Add…Efi methods, and each one decides from the context and the current action
 * data whether its field is added, read-only or left out. Each added field gets a getter, which
 * reads from AktuelleBestandsaktionDaten, and a setter, which writes into the
 * BT_BestandsaktionDaten entry in Daten.ZusaetzlicheGeschaeftsvorgangDaten and creates that entry
 * on first write. Every method logs any exception under the GDV log area and rethrows it.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Linq;
using System.Reflection;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Business-Logik OF-Erweiterung für Bestandsaktionsdaten (Leben).
    /// </summary>
    public partial class BT_BestandsaktionenLebenOF : BestandsaktionLeben.BT_BestandsaktionLeben, IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
    {
        #region ErfassungsfeldInfo

        /// <summary>
        /// Ersetzt den Wert des übergebenen Ausgabedateinamenvorgabefeldes mit den ggf. extrahierten Werten.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Ausgabedateinamenvorgabefeld.</param>
        private void SetWertAusgabeDateiNameVorgabe(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // A null field means nothing is written; no exception is raised for it.
                if (erfassungsfeldInfo != null)
                {
                    // This helper takes the business process first and the text second, the
                    // reverse of the other …BiPRO setters in this class, so keep the order in mind
                    // when adding calls.
                    SetWertAusgabeDateiNameVorgabeBiPRO(Daten, erfassungsfeldInfo.WertText());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then thrown again, so the caller still sees the
                // failure; the same log-and-rethrow pattern wraps every method below.
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Ersetzt den Wert des übergebenen Ausgabedateinamenvorgabe in BiPRO.
        /// </summary>
        /// <param name="wert">Der zu ersetzende Wert.</param>
        /// <param name="daten">Die gewünschten Daten.</param>
        private void SetWertAusgabeDateiNameVorgabeBiPRO(BT_Geschaeftsvorgang daten, string wert)
        {
            try
            {
                // With no business process there is nothing to fill, so the call below is skipped
                // silently.
                if (daten != null)
                {
                    // The raw field text is passed through unchanged; interpreting it against the
                    // output file name format and writing it into daten happens inside
                    // FuelleBiPro.
                    BT_BestandsaktionLebenAuswahllisteAusgabeDateiNameFormat.FuelleBiPro(wert, daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gruppe Allgemein.
        /// </summary>
        /// <returns>Neue Gruppe.</returns>
        private BT_ErfassungsfeldInfo GruppeAllgemein()
        {
            try
            {
                // Starts as null; every switch branch assigns it, so the null only remains if the
                // factory itself returns null.
                BT_ErfassungsfeldInfo rootGroup = null;

                // The editing context decides which root group the fields are attached to, for
                // example BearbeitungBestehenderAktion leads to the group for editing an existing
                // action.
                switch (BearbeitungsKontextAusBiPRO)
                {
                    case BT_ST_BestandsaktionBearbeitungskontext.Neuerstellung:
                        rootGroup = BT_BestandsaktionLebenEFIFactory.GruppeNeueAktionErstellen();
                        break;

                    case BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion:
                        rootGroup = BT_BestandsaktionLebenEFIFactory.GruppeNeueAktionAusReferenzaktionErstellen();
                        break;

                    case BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion:
                        rootGroup = BT_BestandsaktionLebenEFIFactory.GruppeBestehendeAktionBearbeiten();
                        break;

                    case BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion:
                        rootGroup = BT_BestandsaktionLebenEFIFactory.GruppeBestehendeAktionEntfernen();
                        break;

                    // Unspecified contexts and any enum value not listed above fall back to the
                    // same root group as Neuerstellung.
                    case BT_ST_BestandsaktionBearbeitungskontext.Unspezifiziert:
                    default:
                        rootGroup = BT_BestandsaktionLebenEFIFactory.GruppeNeueAktionErstellen();

                        break;
                }

                // If the factory returned null, this line throws a NullReferenceException, which
                // ends in the catch below and is rethrown.
                rootGroup.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

                // Each adder below overwrites this flag, so after the sequence it only reflects
                // the last call.
                bool hinzugefuegt = false;

                // The adders run in this fixed sequence against the same root group; each adder
                // checks its own conditions, so a field can be absent without affecting the ones
                // after it.
                AddEvradorBestandsaktionListeEinschraenkenEfi(ref rootGroup, out hinzugefuegt);

                // Only adds a field in the NeuerstellungAusReferenzAktion context; in all other
                // contexts this call leaves the group unchanged.
                AddReferenzEfi(ref rootGroup, out hinzugefuegt);

                // Adds no field in any context; it only resets the flag to false.
                AddBestehendeAktionEfi(ref rootGroup, out hinzugefuegt);

                AddEvradorBestandsaktionEfi(ref rootGroup, out hinzugefuegt);

                AddKBMAVAktionsNummerEfi(ref rootGroup, out hinzugefuegt);

                // In the reference, edit and remove contexts, this and the next two adders skip
                // their field when an action is loaded but has no reference action.
                AddAktionsNameEfi(ref rootGroup, out hinzugefuegt);

                AddFachlicheAktionsNummerEfi(ref rootGroup, out hinzugefuegt);

                AddBestellungFuerEfi(ref rootGroup, out hinzugefuegt);

                AddBeschreibungEfi(ref rootGroup, out hinzugefuegt);

                AddZuordnungEfi(ref rootGroup, out hinzugefuegt);

                AddAktionsTypEfi(ref rootGroup, out hinzugefuegt);

                AddCalneDexDateiAnfuegenEfi(ref rootGroup, out hinzugefuegt);

                AddAktionNurMitPasswortSichtbarEfi(ref rootGroup, out hinzugefuegt);

                // The group is returned even if every adder declined to add its field.
                return rootGroup;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one adds the FehlerHinweis text and the method
                // name to the log entry before rethrowing.
                Log4BT.Fehler(BT_LogBereich.GDV, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        #region Referenz

        /// <summary>
        /// Fügt das Feld Referenz zum angegebenen Parent hinzu.
        /// </summary>
        /// <param name="parent">Der gewünschte Parent.</param>
        /// <param name="hinzugefuegt">Übergibt true falls das EFI hinzugefügt werden konnte, ansonsten false.</param>
        private void AddReferenzEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                hinzugefuegt = false;
                // Both conditions are required: a null parent or any other editing context leaves
                // hinzugefuegt false and adds nothing.
                if (parent != null && BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion)
                {
                    // The choices for the reference action are built from the list restriction
                    // that is currently stored in the business process, so the selectable entries
                    // depend on that earlier setting.
                    BT_ErfassungsfeldInfo<string> item = BT_BestandsaktionLebenEFIFactory.ReferenzAktion(GetWertEvradorBestandsaktionListenEinschraenkungnAusBiPRO(Daten));

                    if (item != null)
                    {
                        // Treats a missing list and an empty list the same way: both count as
                        // having no choices.
                        bool keineAuswahlListe = false;
                        if (item.AuswahlListe != null)
                        {
                            // Example: an AuswahlListe with 0 entries sets the flag, while one
                            // with 3 entries leaves it false and no hint is attached.
                            if (item.AuswahlListe.Count <= 0)
                            {
                                keineAuswahlListe = true;
                            }
                        }
                        else
                        {
                            keineAuswahlListe = true;
                        }

                        if (keineAuswahlListe)
                        {
                            // The field is still added when there are no choices; the user only
                            // sees a hint message explaining that the list is restricted.
                            item.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.AuswahllisteNurEingeschraenkt, HinweisKeineAuswahlliste));
                        }

                        // Attaches the item to the root group and passes GetWertReferenz and
                        // SetWertReferenz as the field's read and write callbacks.
                        item.AddTo(parent, GetWertReferenz, SetWertReferenz);
                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt den Wert des Referenzfelds aus den zusätzlichen Daten zurück.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Erfassungsfeld.</param>
        /// <returns>Der Wert des Referenzfelds.</returns>
        private object GetWertReferenz(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // With no current action loaded, the field shows an empty string; otherwise it
                // shows the stored Referenzaktion, which itself may be null.
                if (AktuelleBestandsaktionDaten != null)
                {
                    return AktuelleBestandsaktionDaten.Referenzaktion;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Übernimmt den Wert des Referenzfelds nicht; die Methode hat keine Wirkung.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschtes Erfassungsfeld.</param>
        private void SetWertReferenz(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Übernimmt keine Werte aus der Referenzaktion; die Methode hat keine Wirkung.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschtes Erfassungsfeld.</param>
        private void SetzeWerteAusReferenzaktion(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Set den Wert im angegebenen Referenzfeld im biPRO.
        /// </summary>
        /// <param name="wert">Der zu setzende Wert.</param>
        /// <param name="daten">Die gewünschten Daten.</param>
        private void SetWertReferenzBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Looks for the first BT_BestandsaktionDaten among the additional data; any
                    // later entries of that type are not touched.
                    BT_BestandsaktionDaten zgavDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;
                    if (zgavDaten == null)
                    {
                        // On first write a new entry is created and appended, so later writes find
                        // and update this same object rather than adding another one.
                        zgavDaten = new BT_BestandsaktionDaten();
                        zgavDaten.Referenzaktion = wert;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zgavDaten);
                    }
                    else
                    {
                        // An existing entry keeps all its other values; only Referenzaktion is
                        // overwritten.
                        zgavDaten.Referenzaktion = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        #endregion Referenz

        #region Bestehende Aktion

        /// <summary>
        /// Fügt kein Feld hinzu und übergibt stets false.
        /// </summary>
        /// <param name="parent">Der gewünschte Parent.</param>
        /// <param name="hinzugefuegt">Übergibt stets false.</param>
        private void AddBestehendeAktionEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                hinzugefuegt = false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt für die bestehende Aktion stets einen leeren Wert zurück.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Erfassungsfeld.</param>
        /// <returns>Ein leerer Text.</returns>
        private string GetWertBestehendeAktion(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Übernimmt keine Werte aus der bestehenden Aktion; die Methode hat keine Wirkung.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschtes Erfassungsfeld.</param>
        private void SetzeWerteAusbestehenderAktion(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt die Werte aus erfassungsfeldInfo in die BestandsaktionenmelleNorten unspezifiziert .
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschtes Erfassungsfeld.</param>
        private void SetWertBestehendeAktion(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // HatWert gates the write, so an empty field changes nothing in the stored data.
                if (erfassungsfeldInfo != null && erfassungsfeldInfo.HatWert())
                {
                    string aktion = erfassungsfeldInfo.WertText();
                    BT_Geschaeftsvorgang geschaeftsvorgang = Daten;

                    // The stored value is written first and the follow-up step runs second, so
                    // that step would see the value already in the business process.
                    SetWertBestehendeAktionzBiPRO(aktion, geschaeftsvorgang);
                    SetzeWerteAusbestehenderAktion(erfassungsfeldInfo);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt die Werte aus erfassungsfeldInfo in die BestandsaktionenmelleNorten unspezifiziert .
        /// </summary>
        /// <param name="wert">Der später gesetzte Wert.</param>
        /// <param name="daten">Die gewünschten Daten.</param>
        private void SetWertBestehendeAktionzBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Same find-or-create lookup as in SetWertReferenzBiPRO; the value is stored
                    // in the Referenzaktion property of that entry.
                    BT_BestandsaktionDaten zgavDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;
                    if (zgavDaten == null)
                    {
                        zgavDaten = new BT_BestandsaktionDaten();
                        zgavDaten.Referenzaktion = wert;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zgavDaten);
                    }
                    else
                    {
                        zgavDaten.Referenzaktion = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        #endregion Bestehende Aktion

        #region Aktionsname

        /// <summary>
        /// Fügt das Feld Aktionsname zum angegebenen Parent hinzu.
        /// </summary>
        /// <param name="parent">Der gewünschte Parent.</param>
        /// <param name="hinzugefuegt">Übergibt true falls das EFI hinzugefügt werden konnte, ansonsten false.</param>
        private void AddAktionsNameEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                hinzugefuegt = false;
                if (parent != null)
                {
                    // The early exit below only applies in the reference, edit and remove
                    // contexts; in Neuerstellung or an unspecified context the field is always
                    // offered.
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                    {
                        // Example: when editing an action whose Referenzaktion is "" the method
                        // returns with hinzugefuegt false; when no action is loaded at all
                        // (AktuelleBestandsaktionDaten is null), the check does not apply and the
                        // field is added.
                        if (AktuelleBestandsaktionDaten != null && string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                        {
                            return;
                        }
                    }

                    BT_ErfassungsfeldInfo<string> item = BT_BestandsaktionLebenEFIFactory.AktionsName();
                    if (item != null)
                    {
                        // The action name is read-only both when removing and when editing an
                        // existing action; it stays editable only when creating a new action, with
                        // or without a reference.
                        if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion)
                        {
                            item.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }
                        // The getter and setter passed here read the name from the loaded action
                        // and write it into the business process.
                        item.AddTo(parent, GetWertAktionsName, SetWertAktionsName);
                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt den Wert des Aktionsnamens aus den zusätzlichen Daten zurück.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Erfassungsfeld.</param>
        /// <returns>Der Wert des Aktionsnamens.</returns>
        private string GetWertAktionsName(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                return GetWertAktionsNameAusBiPRO();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt den Wert des Aktionsnamens BiPRO zurück.
        /// </summary>
        /// <returns>Der Wert des Aktionsnamens aus BiPRO.</returns>
        private string GetWertAktionsNameAusBiPRO()
        {
            try
            {
                // Returns the loaded action's Name as it is, which may be null; string.Empty is
                // only returned when no action is loaded.
                if (AktuelleBestandsaktionDaten != null)
                {
                    return AktuelleBestandsaktionDaten.Name;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Schreibt den Wert des Aktionsnamens in den BestandsaktionDaten.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Erfassungsfeld.</param>
        private void SetWertAktionsName(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // An empty entry is not written, so clearing the field leaves the previously
                // stored Name unchanged.
                if (erfassungsfeldInfo != null && !string.IsNullOrEmpty(erfassungsfeldInfo.WertText()))
                {
                    BT_Geschaeftsvorgang gv = Daten;
                    // WertText is read a second time here; its value is what ends up in the Name
                    // property.
                    SetWertAktionsNameBiPRO(erfassungsfeldInfo.WertText(), gv);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Schreibt den angegebenen Wert ins angegebenen Aktionsname in BiPRO.
        /// </summary>
        /// <param name="wert">Der zu setzende Wert.</param>
        /// <param name="daten">Die gewünschten Daten.</param>
        private void SetWertAktionsNameBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Same find-or-create lookup on the additional data as for the reference
                    // action, here setting Name.
                    BT_BestandsaktionDaten zgavDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;
                    if (zgavDaten == null)
                    {
                        zgavDaten = new BT_BestandsaktionDaten();
                        zgavDaten.Name = wert;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zgavDaten);
                    }
                    else
                    {
                        zgavDaten.Name = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        #endregion Aktionsname

        #region Bestellung für

        /// <summary>
        /// Fügt das Feld Bestellung für zum angegebenen Parent hinzu.
        /// </summary>
        /// <param name="parent">Der gewünschte Parent.</param>
        /// <param name="hinzugefuegt">Übergibt true falls das EFI hinzugefügt werden konnte, ansonsten false.</param>
        private void AddBestellungFuerEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                hinzugefuegt = false;
                if (parent != null)
                {
                    // Same gating as for the action name: in the reference, edit and remove
                    // contexts, a loaded action without a reference action hides this field.
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                    {
                        if (AktuelleBestandsaktionDaten != null && string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                        {
                            return;
                        }
                    }

                    BT_ErfassungsfeldInfo<string> item = BT_BestandsaktionLebenEFIFactory.BestellungFuer();
                    if (item != null)
                    {
                        // Unlike the action name, this field is read-only only when removing an
                        // action; when editing an existing action it stays editable.
                        if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                        {
                            item.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }
                        // The field reads and writes the Auftraggeber property of the action data,
                        // even though it is labelled "Bestellung für".
                        item.AddTo(parent, GetWertBestellungFuer, SetWertBestellungFuer);
                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt den Wert des Bestellung für aus den zusätzlichen Daten zurück.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Erfassungsfeld.</param>
        /// <returns>Der Wert des Auftraggebers.</returns>
        private string GetWertBestellungFuer(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                return GetWertBestellungFuerAusBiPRO();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt den Wert des Bestellung für aus BiPRO zurück.
        /// </summary>
        /// <returns>Der Wert des Auftraggebers.</returns>
        private string GetWertBestellungFuerAusBiPRO()
        {
            try
            {
                if (AktuelleBestandsaktionDaten != null)
                {
                    // The loaded action's Auftraggeber is returned as it is and may be null; the
                    // empty string is only used when nothing is loaded.
                    return AktuelleBestandsaktionDaten.Auftraggeber;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Schreibt den Wert des Bestellung für in den BestandsaktionDaten.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Erfassungsfeld.</param>
        private void SetWertBestellungFuer(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // Empty text is skipped, so blanking the field keeps the earlier Auftraggeber in
                // the business process.
                if (erfassungsfeldInfo != null && !string.IsNullOrEmpty(erfassungsfeldInfo.WertText()))
                {
                    BT_Geschaeftsvorgang geschaeftsvorgang = Daten;
                    SetWertBestellungFuerBiPRO(erfassungsfeldInfo.WertText(), geschaeftsvorgang);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Schreibt den angegebenen Wert ins angegebenen Bestellung für in BiPRO.
        /// </summary>
        /// <param name="wert">Der zu setzende Wert.</param>
        /// <param name="daten">Die gewünschten Daten.</param>
        private void SetWertBestellungFuerBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // OfType finds the same first BT_BestandsaktionDaten as the Where plus "as"
                    // lookup used in the other setters.
                    BT_BestandsaktionDaten zgavDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
                    if (zgavDaten == null)
                    {
                        // The object initializer gives the new entry only an Auftraggeber; all its
                        // other properties keep their default values until their own setters run.
                        zgavDaten = new BT_BestandsaktionDaten() { Auftraggeber = wert };
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zgavDaten);
                    }
                    else
                    {
                        zgavDaten.Auftraggeber = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        #endregion Bestellung für

        #region Kurbez

        /// <summary>
        /// Fügt das Feld Beschreibung zum angegebenen Parent hinzu.
        /// </summary>
        /// <param name="parent">Der gewünschte Parent.</param>
        /// <param name="hinzugefuegt">Übergibt true falls das EFI hinzugefügt werden konnte, ansonsten false.</param>
        private void AddBeschreibungEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                hinzugefuegt = false;
                if (parent != null)
                {
                    // Same context and reference-action gating as the two fields above, applied to
                    // the description.
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                    {
                        if (AktuelleBestandsaktionDaten != null && string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                        {
                            return;
                        }
                    }

                    BT_ErfassungsfeldInfo<string> item = BT_BestandsaktionLebenEFIFactory.Beschreibung();
                    if (item != null)
                    {
                        // Read-only only in the remove context, matching the "Bestellung für"
                        // field.
                        if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                        {
                            item.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }
                        item.AddTo(parent, GetWertBeschreibung, SetWertBeschreibung);
                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt den Wert der Beschreibung aus den zusätzlichen Daten zurück.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Erfassungsfeld.</param>
        /// <returns>Der Wert des Beschreibung.</returns>
        private string GetWertBeschreibung(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                return GetWertBeschreibungAusBiPRO();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt den Wert der Beschreibung aus BiPRO zurück.
        /// </summary>
        /// <returns>Der Wert des Beschreibung.</returns>
        private string GetWertBeschreibungAusBiPRO()
        {
            try
            {
                if (AktuelleBestandsaktionDaten != null)
                {
                    // Returns Beschreibungstext of the loaded action, which may be null;
                    // string.Empty is used when no action is loaded.
                    return AktuelleBestandsaktionDaten.Beschreibungstext;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Schreibt den Wert der Beschreibung in den BestandsaktionDaten.
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das gewünschte Erfassungsfeld.</param>
        private void SetWertBeschreibung(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // An empty description is not written, so the stored Beschreibungstext stays as it
                // was.
                if (erfassungsfeldInfo != null && !string.IsNullOrEmpty(erfassungsfeldInfo.WertText()))
                {
                    BT_Geschaeftsvorgang gv = Daten;
                    SetWertBeschreibungBiPRO(erfassungsfeldInfo.WertText(), gv);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Schreibt den angegebenen Wert ins angegebenen Beschreibung in BiPRO.
        /// </summary>
        /// <param name="wert">Der zu setzende Wert.</param>
        /// <param name="daten">Die gewünschten Daten.</param>
        private void SetWertBeschreibungBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Find-or-create on the first BT_BestandsaktionDaten entry, so the name,
                    // client, description and reference setters all write into the same object.
                    BT_BestandsaktionDaten zgavDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
                    if (zgavDaten == null)
                    {
                        // A newly created entry carries only the description until the other
                        // setters fill in their values.
                        zgavDaten = new BT_BestandsaktionDaten() { Beschreibungstext = wert };
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zgavDaten);
                    }
                    else
                    {
                        zgavDaten.Beschreibungstext = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.GDV, ex);
                throw ex;
            }
        }

        #endregion Kurbez
        #endregion ErfassungsfeldInfo
    }
}
