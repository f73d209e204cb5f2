/*
 * Builds the capture-field group for occupation presets of a life inventory action and supplies
 * the getter and setter callbacks those fields call. Berufsvorgabe first decides from the
 * processing context and the current action's reference action whether any group is returned, then
 * adds fields step by step depending on the stored preset flag and the stored "overwrite all
 * occupations" flag. The standard-occupation getter reads AktuelleBestandsaktionDaten, the other
 * callbacks work on the first BT_BestandsaktionDaten entry in
 * Daten.ZusaetzlicheGeschaeftsvorgangDaten, and the standard-occupation setter creates that entry
 * when it is missing. Exceptions are logged under OIS; Berufsvorgabe swallows them and returns
 * null, while the field callbacks rethrow.
 */
using System;
using System.Reflection;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Linq;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Objektfabrik für Oberflächenfunktionen der Prozessdatenbean <seealso cref="SYRIVO.Net.BL.BestandsaktionLeben.BT_BestandsaktionLeben"/>
    /// </summary>
    public partial class BT_BestandsaktionenLebenOF : SYRIVO.Net.BL.BestandsaktionLeben.BT_BestandsaktionLeben, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
    {
        ////----------------------------------------STANDARD-Elemente zu Behandlung der Fenster des Prozesses---------------------

        #region Behandlung der Fenster im Prozess

        /// <summary>
        /// Erfassungsfelder der Berufsvorgabe
        /// </summary>
        private BT_ErfassungsfeldInfo Berufsvorgabe()
        {
            // Any exception while building the group is logged and turned into a null result, so
            // the caller gets no group instead of an error.
            try
            {
                // For these three contexts the group depends on the current action having a
                // reference action; other contexts skip this check entirely.
                if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion //0
                     || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion//3
                     || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion //1
                   )
                {
                    // When AktuelleBestandsaktionDaten is null this check does not return, so
                    // processing falls through to the removal check below.
                    if(AktuelleBestandsaktionDaten != null 
                        && String.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))//Referenzaktion ist leer
                    {
                        // No reference action means no occupation group: for example, editing an
                        // existing action whose Referenzaktion is "" returns null here.
                        return null;
                    }
                }

                // In the removal context no group is ever built, whatever the reference action
                // holds, because the else branch returns null.
                if (!(BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)) //1
                {
                    // Daten is read once into a local so the flag lookups below all read the same
                    // business transaction.
                    BT_Geschaeftsvorgang daten = Daten;
                    // The group container starts empty; every field added below is attached to it
                    // and it is returned as a whole.
                    BT_ErfassungsfeldInfo result = BT_BestandsaktionLebenEFIFactory.BerufsvorgabeGruppe();

                    // The preset toggle is always part of the group; its getter and setter are the
                    // callbacks the field uses to read and store the flag.
                    BT_BestandsaktionLebenEFIFactory.BerufeVorgeben().AddTo(result, GetWertBerufvorgeben, SetBerufvorgeben, true);

                    // The nested fields depend on the flag as stored in the business transaction,
                    // not on any unsaved input, so they reflect the last value written by
                    // SetBerufvorgeben.
                    bool? berufsvorgabe = GetWertBerufvorgebenAusBiPRO(daten);
                    // A null flag counts as "no preset", so only an explicit true adds the
                    // standard occupation and replacement fields.
                    if (berufsvorgabe != null && berufsvorgabe.Value)
                    {
                        // The "overwrite all occupations" toggle comes first, since its stored
                        // value decides below whether the ten replacement fields are added.
                        BT_BestandsaktionLebenEFIFactory.BerufsvorgabeAlleBerufeUeberschreiben().AddTo(result, GetWertAlleBerufeUeberschreiben, false, SetAlleBerufeUeberschreiben, true);
                        // This heading field is added without callbacks, so it holds no value of
                        // its own and only precedes the standard occupation field.
                        BT_BestandsaktionLebenEFIFactory.BerufsvorgabeStandardberufOberpunkt().AddTo(result);
                        // The standard occupation field reads from AktuelleBestandsaktionDaten via
                        // GetStandardBeruf and writes into Daten via SetStandardBeruf.
                        BT_BestandsaktionLebenEFIFactory.BerufEFI().AddTo(result, GetStandardBeruf, SetStandardBeruf, true);

                        // Read from the same business transaction as the preset flag, so both
                        // decisions use one data state.
                        bool? ersetzen = GetWertAlleBerufeUeberschreibenAusBiPRO(daten);
                        // Null or false means only selected occupations are replaced, so the ten
                        // single slots are shown; true means all are replaced and no slots are
                        // needed.
                        if (ersetzen == null || !ersetzen.Value)
                        {
                            // Heading without callbacks that precedes the ten replacement slots.
                            BT_BestandsaktionLebenEFIFactory.BerufsvorgabeZuUeberschreibendeBerufeOberpunkt().AddTo(result);
                            // All ten slots share one getter and one setter;
                            // GetZuUeberschreibenderBerufAusBiPRO tells them apart by the field's
                            // Schluessel, so each slot here must carry the key its switch expects.
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf1EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf2EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf3EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf4EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf5EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf6EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf7EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf8EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf9EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);
                            // The tenth slot maps to list index 9, the last index the getter
                            // reads; a list with more entries shows nothing beyond it.
                            BT_BestandsaktionLebenEFIFactory.ZuUeberschreibenderBeruf10EFI().AddTo(result, GetZuUeberschreibenderBeruf, SetZuUeberschreibenderBeruf, true);

                        }
                    }

                    // Returned for every context except removal once the reference check passed,
                    // with between one and fourteen fields depending on the two flags.
                    return result;
                }
                else return null;
            }
            catch (Exception exception)
            {
                // Logged under the OIS area without extra hint text, unlike the ten-slot getter
                // which appends the method name.
                Log4BT.Fehler(BT_LogBereich.OIS, exception);
                // A null group is the same result the caller sees for "no group wanted", so
                // failures and deliberate omission look alike to it.
                return null;
            }
        }

        #endregion Behandlung der Fenster im Prozess

        #region Standardberuf
        /// <summary>
        /// Holt den Standardberuf <see cref="BT_ErfassungsfeldInfo"/>
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das Erfassungsfeld</param>
        /// <returns>Der Standardberuf</returns>
        private object GetStandardBeruf(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            // Getter callback for the standard occupation field; the field info parameter is not
            // used because there is only one such field.
            try
            {
                // Both the current action data and its standard occupation object must exist;
                // either being null yields an empty string rather than null.
                if (AktuelleBestandsaktionDaten != null && AktuelleBestandsaktionDaten.BerufsvorgabeStandardberuf != null)
                {
                    // Returns the Beruf of the standard occupation as stored, which is whatever
                    // SetStandardBerufBiPRO or other code last wrote there.
                    return AktuelleBestandsaktionDaten.BerufsvorgabeStandardberuf.Beruf;
                }
                else return string.Empty;
            }
            catch (Exception exception)
            {
                // The exception is logged here and then rethrown, so the caller of the callback
                // still sees the failure.
                Log4BT.Fehler(BT_LogBereich.OIS, exception);
                throw exception;
            }
        }

        /// <summary>
        /// Setzt den Standardberuf <see cref="BT_ErfassungsfeldInfo"/> im Geschäftsvorgang
        /// </summary>
        /// <param name="erfassungsfeldInfo">Das Erfassungsfeld</param>
        private void SetStandardBeruf(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            // Setter callback invoked by the standard occupation field with its current input.
            try
            {
                // A null field info is ignored without writing anything.
                if (erfassungsfeldInfo != null)
                {
                    // When HatWert reports no value nothing is written, so the stored Beruf keeps
                    // its previous content instead of being cleared.
                    if (erfassungsfeldInfo.HatWert())
                    {
                        // The target is the business transaction from Daten, not
                        // AktuelleBestandsaktionDaten, which the getter reads.
                        BT_Geschaeftsvorgang daten = Daten;
                        // The field's text form is passed on, so the stored Beruf is always a
                        // string.
                        SetStandardBerufBiPRO(erfassungsfeldInfo.WertText(), daten);
                    }
                }
            }
            catch (Exception exception)
            {
                Log4BT.Fehler(BT_LogBereich.OIS, exception);
                throw exception;
            }
        }

        /// <summary>
        /// Setzt den Standardberuf in den Geschäftsvorgang
        /// </summary>
        /// <param name="wert">der neue Wert</param>
        /// <param name="daten"><see cref="BT_Geschaeftsvorgang"/></param>
        private void SetStandardBerufBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            // Writes the standard occupation into the action data of the given business
            // transaction, creating the data objects on the way when needed.
            try
            {
                // With a null business transaction the call does nothing.
                if (daten != null)
                {
                    // Only the first entry of type BT_BestandsaktionDaten is used; further entries
                    // of that type in the list are left alone.
                    BT_ZusaetzlicheGeschaeftsvorgangDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    // No action data yet: a new entry is built, filled and then appended, so the
                    // list only gains an entry when a value is actually written.
                    if (bestandsaktionDaten == null)
                    {
                        // The new object is held in the base-type variable so both branches can
                        // share the same variable; each access below casts it back.
                        bestandsaktionDaten = new BT_BestandsaktionDaten();

                        // Ensures a BT_Berufstaetigkeit exists before Beruf is assigned, so the
                        // assignment cannot hit a null reference.
                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeStandardberuf == null)
                        {
                            (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeStandardberuf = new BT_Berufstaetigkeit();
                        }
                        (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeStandardberuf.Beruf = wert;        
                        // Appending after filling means the list never holds a half-initialized
                        // entry from this method.
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(bestandsaktionDaten);
                    }
                    else
                    {
                        // Existing action data: only the standard occupation object is created if
                        // absent and its Beruf overwritten; all other values of the entry stay
                        // untouched.
                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeStandardberuf == null)
                        {
                            (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeStandardberuf = new BT_Berufstaetigkeit();
                        }
                        (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeStandardberuf.Beruf = wert;               
                    }
                }
            }
            catch (Exception exception)
            {
                // Logged and rethrown so the setter callback, and through it the field, sees the
                // failure.
                Log4BT.Fehler(BT_LogBereich.OIS, exception);
                throw exception;
            }
        }
        #endregion Standardberuf

        #region Beruf zu überschreibende Berufe

        /// <summary>
        /// Holt den Beruf aus BerufsvorgabeZuErsetzenderBeruf.Beruf von BT_BestandsaktionDaten 
        /// </summary>
        /// <param name="erfassungsfeldInfo">Die ErfassungsfeldInfo</param>
        /// <returns>Inhalt</returns>
        private object GetZuUeberschreibenderBeruf(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            // Getter callback shared by all ten replacement slots; it only guards against a
            // missing business transaction and leaves the slot lookup to the method below.
            try
            {
                // Reads Daten once so the null check and the lookup use the same instance.
                BT_Geschaeftsvorgang daten = Daten;
                // Without a business transaction every slot shows an empty string.
                if (daten != null)
                {
                    // The field info is passed through unchanged because its Schluessel selects
                    // the list index.
                    return GetZuUeberschreibenderBerufAusBiPRO(erfassungsfeldInfo, daten);
                }
                else return string.Empty;
            }
            catch (Exception exception)
            {
                // Logged here and rethrown; the inner method has already logged once with its
                // method name.
                Log4BT.Fehler(BT_LogBereich.OIS, exception);
                throw exception;
            }
        }

        /// <summary>
        /// Holt den Beruf aus BerufsvorgabeZuErsetzenderBeruf.Beruf von BT_BestandsaktionDaten 
        /// </summary>
        /// <param name="erfassungsfeldInfo">Die ErfassungsfeldInfo</param>
        /// <param name="daten">In welchem Geschaeftsvorgan</param>
        /// <returns>Inhalt</returns>
        private string GetZuUeberschreibenderBerufAusBiPRO(BT_ErfassungsfeldInfo erfassungsfeldInfo, BT_Geschaeftsvorgang daten)
        {
            // Maps a slot key to an index into BerufsvorgabeZuErsetzenderBeruf and returns that
            // entry's Beruf, or an empty string when any step is missing.
            try
            {
                // A null field info or business transaction skips straight to the empty-string
                // result.
                if (erfassungsfeldInfo != null && daten != null && daten != null)
                {

                    // Uses the first BT_BestandsaktionDaten entry, the same one
                    // SetStandardBerufBiPRO writes to.
                    BT_ZusaetzlicheGeschaeftsvorgangDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    // Without action data no slot can have a value, so the result is an empty
                    // string.
                    if (bestandsaktionDaten != null)
                    {
                        // The key suffix N selects list index N-1; an unknown key hits the default
                        // branch and yields an empty string.
                        switch (erfassungsfeldInfo.Schluessel)
                        {
                            // Slot 1 reads index 0 and needs at least one entry in the list.
                            case "BerufsvorgabeZuUeberschreibenderBeruf1":
                                // The type test repeats in every case; the filter above already
                                // guarantees it holds when an entry was found.
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    // Slots only show a value while the stored preset flag is
                                    // true; null or false hides any stored replacement occupation.
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        // The list must exist, be long enough for the index and
                                        // hold a non-null entry there, otherwise the case falls
                                        // through to the empty string.
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 0
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[0] != null)
                                        {
                                            // Returns Beruf as stored, so a stored null is passed
                                            // on rather than turned into an empty string.
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[0].Beruf;
                                        }
                                    }
                                }
                                // Leaving the switch without a value ends in the shared
                                // empty-string return.
                                break;
                            // Slot 2 reads index 1: a list with one entry gives Count 1, fails
                            // Count > 1 and yields an empty string.
                            case "BerufsvorgabeZuUeberschreibenderBeruf2":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 1
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[1] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[1].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Slot 3 reads index 2 and needs at least three entries.
                            case "BerufsvorgabeZuUeberschreibenderBeruf3":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 2
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[2] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[2].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Slot 4 reads index 3 and needs at least four entries.
                            case "BerufsvorgabeZuUeberschreibenderBeruf4":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 3
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[3] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[3].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Slot 5 reads index 4 and needs at least five entries.
                            case "BerufsvorgabeZuUeberschreibenderBeruf5":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 4
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[4] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[4].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Slot 6 reads index 5 and needs at least six entries.
                            case "BerufsvorgabeZuUeberschreibenderBeruf6":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 5
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[5] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[5].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Slot 7 reads index 6 and needs at least seven entries.
                            case "BerufsvorgabeZuUeberschreibenderBeruf7":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 6
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[6] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[6].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Slot 8 reads index 7 and needs at least eight entries.
                            case "BerufsvorgabeZuUeberschreibenderBeruf8":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 7
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[7] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[7].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Slot 9 reads index 8 and needs at least nine entries.
                            case "BerufsvorgabeZuUeberschreibenderBeruf9":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 8
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[8] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[8].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Slot 10 reads index 9; with exactly ten entries Count is 10, passes
                            // Count > 9 and returns the last entry.
                            case "BerufsvorgabeZuUeberschreibenderBeruf10":
                                if (bestandsaktionDaten is BT_BestandsaktionDaten)
                                {
                                    if ((bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe != null
                                      && (bestandsaktionDaten as BT_BestandsaktionDaten).Berufsvorgabe.Value)
                                    {
                                        if ((bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                         && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count > 9
                                          && (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[9] != null)
                                        {
                                            return (bestandsaktionDaten as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[9].Beruf;
                                        }
                                    }
                                }
                                break;
                            // Any other key, including one with different casing, shows no value.
                            default:
                                break;
                        }
                    }
                }
                // Shared result for every case where no stored occupation was found.
                return string.Empty;
            }
            catch (Exception exception)
            {
                // The log entry carries FehlerHinweis and the current method name, so it can be
                // told apart from the outer getter's entry.
                Log4BT.Fehler(BT_LogBereich.OIS, exception, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw exception;
            }
        }

        /// <summary>
        /// Setzt den Beruf in BerufsvorgabeZuErsetzenderBeruf.Beruf von BT_BestandsaktionDaten 
        /// </summary>
        /// <param name="erfassungsfeldInfo">Die ErfassungsfeldInfo</param>
        private void SetZuUeberschreibenderBeruf(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            // Setter callback shared by all ten replacement slots; the field info carries the
            // Schluessel the write method needs to pick the slot.
            try
            {
                // A null field info is ignored; otherwise the field is forwarded without checking
                // HatWert, so empty inputs reach the write method as well.
                if (erfassungsfeldInfo != null)
                {
                    // Daten is passed on as read, without a null check here.
                    BT_Geschaeftsvorgang daten = Daten;
                    SetZuUeberschreibenderBerufInBiPro(erfassungsfeldInfo, daten);
                }
            }
            catch (Exception exception)
            {
                // Logged and rethrown so the field sees the failure of the write.
                Log4BT.Fehler(BT_LogBereich.OIS, exception);
                throw exception;
            }
        }
        #endregion Beruf zu überschreibende Berufe
    }
}
