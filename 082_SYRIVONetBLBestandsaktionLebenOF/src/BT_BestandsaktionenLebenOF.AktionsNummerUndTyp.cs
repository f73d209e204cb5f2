/*
 * Builds the entry fields for a life Bestandsaktion, hangs each one under a parent field, and
 * connects it to read and write callbacks that move values between the field and the business
 * process data. Each Add...Efi method gets a field from BT_BestandsaktionLebenEFIFactory and uses
 * BearbeitungsKontextAusBiPRO and AktuelleBestandsaktionDaten to decide whether to add it and
 * whether to make it display-only. It registers a Get/Set pair through AddTo and reports through
 * its out flag whether the field was attached. The getters read AktuelleBestandsaktionDaten or ask
 * the Auswahlliste helpers to evaluate Daten. The number setters write into the
 * BT_BestandsaktionDaten entry inside Daten, while the two flag setters write into
 * AktuelleBestandsaktionDaten. Action type and file-attach flag are coupled through the
 * NurDatenblatt action kind, and every method logs any exception under Geschaeftslogik before
 * rethrowing it.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using System;
using System.Linq;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// BT_BestandsaktionLebenOF
    /// </summary>
    public partial class BT_BestandsaktionenLebenOF : BT_BestandsaktionLeben, IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
    {
        #region FachlicheAktionNr

        /// <summary>
        /// Adds the business action number field under parent unless the Referenzaktion rule skips
        /// it; hinzugefuegt is true only when the field was attached. Example: in
        /// BearbeitungBestehenderAktion with an empty Referenzaktion the method returns early with
        /// hinzugefuegt false. In the same context with a Referenzaktion set, it adds a
        /// display-only field.
        /// </summary>
        private void AddFachlicheAktionsNummerEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                // Assigned before any check, so every early return below leaves the out flag at
                // false.
                hinzugefuegt = false;
                if (parent != null)
                {
                    // In the three contexts that work from an existing or reference action, the
                    // field is left out when current action data exist but carry no
                    // Referenzaktion. If AktuelleBestandsaktionDaten is null, this check never
                    // returns and the field is still added.
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                    {
                        if (AktuelleBestandsaktionDaten != null)
                        {
                            if (string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion) == true)
                            {
                                return;
                            }
                        }
                    }

                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion)
                    {
                        if (AktuelleBestandsaktionDaten != null)
                        {
                            if (string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion) == true)
                            {
                                return;
                            }
                        }
                    }

                    BT_ErfassungsfeldInfo<string> fachlicheAktionsNummerEfi = BT_BestandsaktionLebenEFIFactory.FachlicheAktionsNummer();

                    // A null from the factory is tolerated: nothing is attached and hinzugefuegt
                    // stays false.
                    if (fachlicheAktionsNummerEfi != null)
                    {
                        // When removing or editing an existing action the number is shown but
                        // cannot be changed; in every other context the field keeps the
                        // Kennzeichen the factory gave it.
                        if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion ||
                            BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion)
                        {
                            fachlicheAktionsNummerEfi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }

                        // From here on, the shown value comes from GetWertFachlicheAktionsNummer
                        // and user input flows back through SetWertFachlicheAktionsNummer.
                        fachlicheAktionsNummerEfi.AddTo(parent, GetWertFachlicheAktionsNummer, SetWertFachlicheAktionsNummer, true);

                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged here and rethrown, so an exception raised in a nested helper of this file
                // is logged once by each method it passes through on the way up.
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Getter callback for AddTo; the erfassungsfeldInfo argument is not used, and the value
        /// comes only from the current action data.
        /// </summary>
        private object GetWertFachlicheAktionsNummer(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                return GetWertFachlicheAktionsNummerAusBiPRO();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the stored FachlicheNummer, which may itself be null or empty, or an empty
        /// string when no current action data are loaded.
        /// </summary>
        private string GetWertFachlicheAktionsNummerAusBiPRO()
        {
            try
            {
                if (AktuelleBestandsaktionDaten != null)
                {
                    return AktuelleBestandsaktionDaten.FachlicheNummer;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setter callback; it takes the entered text from the field and stores it in the process
        /// data of the base class, and does nothing for a null field info.
        /// </summary>
        private void SetWertFachlicheAktionsNummer(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    // base.Daten is read at the moment the input arrives, so the value goes into
                    // whatever process data the base class holds at that time.
                    BT_Geschaeftsvorgang daten = base.Daten;

                    SetWertFachlicheAktionsNummerBiPRO(erfassungsfeldInfo.WertText(), daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Writes the number into the BT_BestandsaktionDaten entry of daten, not into
        /// AktuelleBestandsaktionDaten. The getter therefore reads a different object unless both
        /// refer to the same instance.
        /// </summary>
        private void SetWertFachlicheAktionsNummerBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Picks the first entry of type BT_BestandsaktionDaten from the additional
                    // data list. The cast cannot fail because of the type filter, and the result
                    // is null when no such entry exists.
                    var bestAktDaten = (BT_BestandsaktionDaten)daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    // Without an entry, a new one holding only this number is created and
                    // appended. Later setters such as SetWertKBMAVAktionsNummerBiPRO then find and
                    // reuse it through FirstOrDefault instead of adding a second one.
                    if (bestAktDaten == null)
                    {
                        bestAktDaten = new BT_BestandsaktionDaten();
                        bestAktDaten.FachlicheNummer = wert;

                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(bestAktDaten);
                    }
                    else
                    {
                        bestAktDaten.FachlicheNummer = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        #endregion
        //-----------------------------------
        #region AktionsNummer

        private void AddKBMAVAktionsNummerEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                hinzugefuegt = false;
                // The KBMAV number field has no context or Referenzaktion check, so it is added
                // whenever parent is not null. The factory receives the result of
                // GetWertEvradorBestandsaktionAusBiPRO for the current Daten.
                if (parent != null)
                {
                    // Pflicht bei einer zentralen Aktion: deren Potentialsätze prüft der Stapellauf gegen die KBMAV-Nummer.
                    BT_BestandsaktionLebenEFIFactory.KBMAVAktionsNummer(GetWertEvradorBestandsaktionAusBiPRO(Daten)).AddTo(parent, GetWertKBMAVAktionsNummer, SetWertKBMAVAktionsNummer, true);
                    hinzugefuegt = true;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Like the business number getter, ignores its argument and delegates to the BiPRO read,
        /// which yields an empty string when no current action data exist.
        /// </summary>
        private object GetWertKBMAVAktionsNummer(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                return GetWertKBMAVAktionsNummerAusBiPRO();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        private string GetWertKBMAVAktionsNummerAusBiPRO()
        {
            try
            {
                if (AktuelleBestandsaktionDaten != null)
                {
                    return AktuelleBestandsaktionDaten.KBMAVNummer;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }


        /// <summary>
        /// Setter callback for the KBMAV number; the text is written into base.Daten and a null
        /// field info is ignored.
        /// </summary>
        private void SetWertKBMAVAktionsNummer(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    BT_Geschaeftsvorgang daten = base.Daten;

                    SetWertKBMAVAktionsNummerBiPRO(erfassungsfeldInfo.WertText(), daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same find-or-create pattern as the business number. Both setters share the single
        /// BT_BestandsaktionDaten entry, so setting one number keeps the other number already
        /// stored there.
        /// </summary>
        private void SetWertKBMAVAktionsNummerBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    var bestAktDaten = (BT_BestandsaktionDaten)daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    if (bestAktDaten == null)
                    {
                        bestAktDaten = new BT_BestandsaktionDaten();
                        bestAktDaten.KBMAVNummer = wert;

                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(bestAktDaten);
                    }
                    else
                    {
                        bestAktDaten.KBMAVNummer = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        #endregion
        //-----------------------------------
        #region Zuordnung

        private void AddZuordnungEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                // Reset first so the Referenzaktion early return and a null factory result both
                // report that nothing was added.
                hinzugefuegt = false;

                if (parent != null)
                {
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                    {
                        if (AktuelleBestandsaktionDaten != null)
                        {
                            if (string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion) == true)
                            {
                                return;
                            }
                        }
                    }


                    BT_ErfassungsfeldInfo<string> zuordungEfi = BT_BestandsaktionLebenEFIFactory.Zuordnung();

                    if (zuordungEfi != null)
                    {
                        // Only removal makes the assignment display-only. In
                        // BearbeitungBestehenderAktion it stays editable, unlike the business
                        // action number.
                        if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                        {
                            zuordungEfi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }
                        zuordungEfi.AddTo(parent, GetWertZuordung, SetWertZuordnung, true);



                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the object built by BT_BestandsaktionLebenAuswahllisteZuordnung.Create from the
        /// whole Daten rather than a plain string, so the shown value depends on how that helper
        /// reads the current process data.
        /// </summary>
        private object GetWertZuordung(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                return BT_BestandsaktionLebenAuswahllisteZuordnung.Create(Daten);

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        private void SetWertZuordnung(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    var daten = Daten;
                    SetWertZuordnungBiPRO(daten, erfassungsfeldInfo.WertText());

                    // Runs only after the new assignment has been written into Daten, so whatever
                    // ErstelleRechner builds from the process data sees the changed value; with a
                    // null field info it is not called.
                    ErstelleRechner();
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Leaves the mapping of the entered text into daten to the Zuordnung helper; with null
        /// daten nothing is written.
        /// </summary>
        private void SetWertZuordnungBiPRO(BT_Geschaeftsvorgang daten, string wert)
        {
            try
            {
                if (daten != null)
                {
                    BT_BestandsaktionLebenAuswahllisteZuordnung.FuelleBiPro(wert, daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        #endregion
        //-----------------------------------
        #region AktionTyp

        private void AddAktionsTypEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                // Reset first so an early return under the Referenzaktion rule reports that no
                // field was added.
                hinzugefuegt = false;

                if (parent != null)
                {
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                    {
                        if (AktuelleBestandsaktionDaten != null)
                        {
                            if (string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion) == true)
                            {
                                return;
                            }
                        }
                    }

                    BT_ErfassungsfeldInfo<string> aktionsTypEfi = BT_BestandsaktionLebenEFIFactory.AktionsTyp();

                    if (aktionsTypEfi != null)
                    {
                        if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                        {
                            aktionsTypEfi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }
                        // Unlike the other fields, AddTo here also receives the name of the
                        // NurDatenblatt action type as a string, placed between the getter and the
                        // setter.
                        aktionsTypEfi.AddTo(parent,
                            GetWertAktionsTyp,
                            BT_BestandsaktionenLebenAktionsTyp.NurDatenblatt.ToString(),
                            SetWertAktionsTyp, true);

                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds the action type value from Daten through the AktionsTyp helper. SetWertAktionsTyp
        /// and AddCalneDexDateiAnfuegenEfi later ask the same helper for the action kind.
        /// </summary>
        private object GetWertAktionsTyp(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                return BT_BestandsaktionLebenAuswahllisteAktionsTyp.Create(Daten);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        private void SetWertAktionsTyp(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    var daten = Daten;
                    // The type is written before the action kind is queried, because
                    // LiefereBestandsaktionAktionsArt evaluates Daten and would otherwise see the
                    // previous type.
                    SetWertAktionsTypBiPRO(daten, erfassungsfeldInfo.WertText());

                    if (BT_BestandsaktionLebenAuswahllisteAktionsTyp.LiefereBestandsaktionAktionsArt(Daten) == BT_ST_BestandsaktionAktionsArt.NurDatenblatt)
                    {
                        // Choosing a lookup-list action type forces the file attachment flag to
                        // false, because AddCalneDexDateiAnfuegenEfi hides that field for this action
                        // kind and the user could no longer clear a value set earlier.
                        SetWertCalneDexDateiAnfuegenBiPRO(false, daten);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        private void SetWertAktionsTypBiPRO(BT_Geschaeftsvorgang daten, string wert)
        {
            try
            {
                if (daten != null)
                {
                    // With null daten the helper is not called and the chosen type is not stored.
                    BT_BestandsaktionLebenAuswahllisteAktionsTyp.FuelleBiPro(wert, daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        #endregion
        //-----------------------------------
        #region CalneDexDateiAnfuegen

        private void AddCalneDexDateiAnfuegenEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                // Reset first; the field can be skipped by the Referenzaktion rule, by the action
                // kind check or by a null factory result.
                hinzugefuegt = false;
                if (parent != null)
                {
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                    {
                        if (AktuelleBestandsaktionDaten != null)
                        {
                            if (string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion) == true)
                            {
                                return;
                            }
                        }
                    }

                    // Beyond the Referenzaktion rule, the field is omitted entirely when the
                    // current action kind is NurDatenblatt. This is evaluated on Daten as it
                    // stands while the fields are being built.
                    if (BT_BestandsaktionLebenAuswahllisteAktionsTyp.LiefereBestandsaktionAktionsArt(Daten) == BT_ST_BestandsaktionAktionsArt.NurDatenblatt)
                    {
                        return;
                    }

                    BT_ErfassungsfeldInfo<bool?> calneDexDateiAnfuegenEfi = BT_BestandsaktionLebenEFIFactory.CalneDexDateiAnfuegen();

                    if (calneDexDateiAnfuegenEfi != null)
                    {
                        if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                        {
                            calneDexDateiAnfuegenEfi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }
                        // Removal aside, the flag stays editable, including when editing an
                        // existing action.
                        calneDexDateiAnfuegenEfi.AddTo(parent, GetWertCalneDexDateiAnfuegen, SetWertCalneDexDateiAnfuegen, true);

                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        private object GetWertCalneDexDateiAnfuegen(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // The process data are handed on only so the BiPRO read can check them for null;
                // the flag itself comes from AktuelleBestandsaktionDaten.
                BT_Geschaeftsvorgang daten = base.Daten;

                return GetWertCalneDexDateiAnfuegenAusBiPRO(daten);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Collapses the nullable flag to a plain bool: missing Daten, missing current action data
        /// or an unset value all read as false. Example: CalneDexDateiAnfuegen null gives false,
        /// true gives true.
        /// </summary>
        private bool GetWertCalneDexDateiAnfuegenAusBiPRO(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null && AktuelleBestandsaktionDaten != null)
                {
                    if (AktuelleBestandsaktionDaten.CalneDexDateiAnfuegen.HasValue == true)
                    {
                        return AktuelleBestandsaktionDaten.CalneDexDateiAnfuegen.Value;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        private void SetWertCalneDexDateiAnfuegen(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    BT_Geschaeftsvorgang daten = base.Daten;

                    // WertBool yields a nullable value that is stored as given, so a null is kept
                    // and later read back as false by the getter.
                    SetWertCalneDexDateiAnfuegenBiPRO(erfassungsfeldInfo.WertBool(), daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the number setters, this writes into AktuelleBestandsaktionDaten instead of the
        /// entry in daten.ZusaetzlicheGeschaeftsvorgangDaten; daten only decides whether anything
        /// is written.
        /// </summary>
        private void SetWertCalneDexDateiAnfuegenBiPRO(bool? wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // If no current action data exist, a new empty object is created and assigned,
                    // so this setter can be the first to fill it. Nothing here adds that object to
                    // the additional data list of daten.
                    if (AktuelleBestandsaktionDaten == null)
                    {
                        AktuelleBestandsaktionDaten = new BT_BestandsaktionDaten();
                    }

                    AktuelleBestandsaktionDaten.CalneDexDateiAnfuegen = wert;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        #endregion
        //-----------------------------------
        #region AktionNurMitPasswortSichtbar

        private void AddAktionNurMitPasswortSichtbarEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                // Reset first so the Referenzaktion early return leaves the out flag at false.
                hinzugefuegt = false;
                if (parent != null)
                {
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                    {
                        if (AktuelleBestandsaktionDaten != null)
                        {
                            if (string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion) == true)
                            {
                                return;
                            }
                        }
                    }

                    // The field for password-only visibility is backed by
                    // AusfuehrungErfordertSonderberechtigung in the action data, as the getter and
                    // setter below show.
                    BT_ErfassungsfeldInfo<bool?> aktionSichtbarNurMitPasswortEfi = BT_BestandsaktionLebenEFIFactory.AktionSichtbarNurMitPasswort();

                    if (aktionSichtbarNurMitPasswortEfi != null)
                    {
                        if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                        {
                            aktionSichtbarNurMitPasswortEfi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }
                        aktionSichtbarNurMitPasswortEfi.AddTo(parent, GetWertAktionNurMitPasswortSichtbar, SetWertAktionNurMitPasswortSichtbar, true);

                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Getter callback; like the file-attach getter it ignores its argument and passes
        /// base.Daten on only for the null check.
        /// </summary>
        private object GetWertAktionNurMitPasswortSichtbar(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                BT_Geschaeftsvorgang daten = base.Daten;

                return GetWertAktionNurMitPasswortSichtbarAusBiPRO(daten);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Reads like the file-attach flag: false unless Daten and the current action data exist
        /// and the nullable value is set.
        /// </summary>
        private bool GetWertAktionNurMitPasswortSichtbarAusBiPRO(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null && AktuelleBestandsaktionDaten != null)
                {
                    if (AktuelleBestandsaktionDaten.AusfuehrungErfordertSonderberechtigung.HasValue == true)
                    {
                        return AktuelleBestandsaktionDaten.AusfuehrungErfordertSonderberechtigung.Value;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        private void SetWertAktionNurMitPasswortSichtbar(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    BT_Geschaeftsvorgang daten = base.Daten;

                    // The nullable value from WertBool is passed through unchanged, so clearing
                    // the field stores null rather than false.
                    SetWertAktionNurMitPasswortSichtbarBiPRO(erfassungsfeldInfo.WertBool(), daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same lazy creation of AktuelleBestandsaktionDaten as
        /// SetWertCalneDexDateiAnfuegenBiPRO. Whichever of the two setters runs first creates the
        /// object, and the other reuses it.
        /// </summary>
        private void SetWertAktionNurMitPasswortSichtbarBiPRO(bool? wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    if (AktuelleBestandsaktionDaten == null)
                    {
                        AktuelleBestandsaktionDaten = new BT_BestandsaktionDaten();
                    }

                    AktuelleBestandsaktionDaten.AusfuehrungErfordertSonderberechtigung = wert;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        #endregion
        //-----------------------------------



        #region EvradorBestandsaktionListenEinschraenkung

        private void AddEvradorBestandsaktionListeEinschraenkenEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                hinzugefuegt = false;
                if (parent != null)
                {
                    // This field appears only in the three contexts that work from an existing or
                    // reference action, with no Referenzaktion check and no display-only switch;
                    // in any other context hinzugefuegt stays false.
                    if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion ||
                        BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion)
                    {
                        BT_ErfassungsfeldInfo<string> evradorBestandsaktionListenEinschraenkungEfi = BT_BestandsaktionLebenEFIFactory.EvradorBestandsaktionListenEinschraenkung();

                        if (evradorBestandsaktionListenEinschraenkungEfi != null)
                        {
                            evradorBestandsaktionListenEinschraenkungEfi.AddTo(parent, GetWertEvradorBestandsaktionListenEinschraenkung, SetWertEvradorBestandsaktionListenEinschraenkung, true);

                            hinzugefuegt = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the number getters, this reads the restriction through a BiPRO helper that
        /// receives the process data, instead of reading AktuelleBestandsaktionDaten directly.
        /// </summary>
        private object GetWertEvradorBestandsaktionListenEinschraenkung(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                BT_Geschaeftsvorgang daten = this.Daten;

                return GetWertEvradorBestandsaktionListenEinschraenkungnAusBiPROString(daten);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Geschaeftslogik, ex);
                throw ex;
            }
        }

        #endregion
    }

}
