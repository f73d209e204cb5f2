/*
 * Handles the special cases of action number 206 as one link in a chain of handlers. Each override
 * reads the action number from the application's Bestandsaktion data and acts only when it equals
 * "206"; otherwise it passes the call to the next handler in nachfolger, if one is set. For action
 * 206 the code leaves out the table of contents and puts document requests into a fixed order. It
 * trims the document selection or rejects the application based on the status of the first prior
 * insurance, forces the Dauerzulagenantrag pages for Zulagenrente products, and sets the risk
 * profile of prior products. MitInhaltsverzeichnis logs and rethrows errors; the other methods
 * that catch log them and then report the message, return a fallback or simply end.
 */
namespace SYRIVO.Net.BL.BestandsaktionLebenBasis {
    using System;

    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.Global.Logging;
    using System.Reflection;
    using SYRIVO.Net.BL.Leben;
    using System.Linq;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Analyse;

    /// <summary>
    /// Diese Klasse bietet spezifische Erweiterungsmethoden der Aktion 206.
    /// </summary>
    public class BT_Aktion206spezifischeSonderbehandlungen : BT_AktionsspezifischeSonderbehandlungen {
        /// <summary>
        /// Compared with FachlicheNummer using string.Equals, which is an ordinal, case-sensitive
        /// comparison, so only the exact text "206" selects this handler.
        /// </summary>
        private const string SpezifischeAktionsnummer = "206";

        /// <summary>
        /// Internal, so instances can only be created inside this assembly; the constructor itself
        /// sets no state.
        /// </summary>
        internal BT_Aktion206spezifischeSonderbehandlungen() {
      
        }



        /// <summary>
        /// Die Aktionsnummer.
        /// </summary>
        public override string Aktionsnummer {
            // Base-class code can read this value to identify the handler.
            get { return BT_Aktion206spezifischeSonderbehandlungen.SpezifischeAktionsnummer; }
        }

        /// <summary>
        /// Prüft, ob der Bestand das Inhaltsverzeichnis als Dokument enthalten soll
        /// </summary>
        /// <param name="antrag">Der Antrag für die Prüfung.</param>
        /// <returns><c>false</c> wenn hier kein Inhaltsverzeichnis vorhanden sein soll; ansonsten <c>true</c>.</returns>
        public override bool MitInhaltsverzeichnis(BT_Antrag antrag) {
            // Checked before the try block, so a null application fails here and is not logged by
            // the catch below.
            BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

            try {
                // The empty check runs first, so a missing action number skips straight to the
                // successor. For "206" the table of contents is always suppressed. If no handler
                // in the chain matches, the result defaults to true.
                if (!string.IsNullOrEmpty(antrag.BestandsaktionDaten().FachlicheNummer) && antrag.BestandsaktionDaten().FachlicheNummer.Equals(BT_Aktion206spezifischeSonderbehandlungen.SpezifischeAktionsnummer)) {
                    return false;
                } else if (this.nachfolger != null) {
                    return this.nachfolger.MitInhaltsverzeichnis(antrag);
                }
        
                return true;
            }
            catch (Exception e) {
                // The exception is logged with the method name and then rethrown, so callers still
                // see the failure.
                Log4BT.Fehler(BT_LogBereich.BT_NET_BL_AKTION, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }



        /// <summary>
        /// The caller's list is changed: each request moved into the result is removed from the
        /// input list. For 206, requests are taken in a fixed order of page IDs, and whatever is
        /// left keeps its input order at the end. Example: input [A (other), B
        /// (Originalunterschriften), C (Pflegefall)] gives [C, B, A] and leaves the input holding
        /// only A.
        /// </summary>
        public override BT_List<BT_Dokumentanforderung> SonderbehandlungSpezifischeDokumentsortierung(BT_Antrag antrag, BT_List<BT_Dokumentanforderung> dokumentanforderung) {
            // Declared outside the try block so the catch can tell whether ordering had begun, and
            // can return the requests placed so far.
            BT_List<BT_Dokumentanforderung> ergebnis = null;
            try {
                // Inside the try block, unlike the other methods, so a null application is logged
                // and the catch returns the input list unchanged.
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

                if (!string.IsNullOrEmpty(antrag.BestandsaktionDaten().FachlicheNummer)) {
                    if (antrag.BestandsaktionDaten().FachlicheNummer.Equals(BT_Aktion206spezifischeSonderbehandlungen.SpezifischeAktionsnummer)) {
                        // A fresh list is built for the result; the input list shrinks as each
                        // slot is filled.
                        ergebnis = new BT_List<BT_Dokumentanforderung>();

                        // Pflegefall an erste Stelle
                        BT_Dokumentanforderung doc7 = dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.Pflegefall.ToString()))).FirstOrDefault();
                        // For each slot, only the first request whose DokumentID holds the ID is
                        // moved. A second request with the same ID stays in the input and ends up
                        // among the remaining requests at the end.
                        if(doc7 != null) {
                            ergebnis.Add(doc7);
                            dokumentanforderung.Remove(doc7);
                        }

                        // 20240_Technischerkern - 2. Stelle
                        BT_Dokumentanforderung doc6 = dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.Zusatzversicherungskern.ToString()))).FirstOrDefault();
                        if (doc6 != null)
                        {
                            ergebnis.Add(doc6);
                            dokumentanforderung.Remove(doc6);
                        }

                        // 20260_Technischerkern - 3. Stelle
                        BT_Dokumentanforderung doc5 = dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.Zusatzversicherungskern_M.ToString()))).FirstOrDefault();
                        if (doc5 != null)
                        {
                            ergebnis.Add(doc5);
                            dokumentanforderung.Remove(doc5);
                        }

                        // 20545_Ermittlung Aufbewahrungsfortfallfristen - 4. Stelle
                        BT_Dokumentanforderung doc2 = dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.Aufbewahrungsfortfallfristen.ToString()))).FirstOrDefault();
                        if (doc2 != null)
                        {
                            ergebnis.Add(doc2);
                            dokumentanforderung.Remove(doc2);
                        }

                        // 20580_Ermittlung Aktenvernichtungsfrist - 5. Stelle
                        BT_Dokumentanforderung doc = dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.Aktennvernichtungsfrist.ToString()))).FirstOrDefault();
                        if (doc != null)
                        {
                            ergebnis.Add(doc);
                            dokumentanforderung.Remove(doc);
                        }

                        // sonstige Erklärungen zum Antrag - 6. Stelle
                        BT_Dokumentanforderung doc8 = dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(BT_AnlagenZumAntrag.ZusaetzlicheErklaerungen.ToString()))).FirstOrDefault();
                        if (doc8 != null)
                        {
                            ergebnis.Add(doc8);
                            dokumentanforderung.Remove(doc8);
                        }

                        //  sonstige Erklärungen zum Antrag - 7. Stelle
                        foreach (BT_AnlagenZumAntragInfo info in BT_AnlagenZumAntragInfo.AlleZusaetzlichenErklaerungen())
                        {
                            // Runs once for each entry that AlleZusaetzlichenErklaerungen returns,
                            // matching on its DruckstueckNummer instead of a SeitenID. Only the
                            // first match per entry is moved.
                            BT_Dokumentanforderung doc14 = dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(info.DruckstueckNummer))).FirstOrDefault();
                            if (doc14 != null)
                            {
                                // Stops a request from appearing twice in the result if it was
                                // already placed. It is still removed from the input either way,
                                // so it will not be added again at the end.
                                if (!ergebnis.Contains(doc14))
                                {
                                    ergebnis.Add(doc14);
                                }
                                dokumentanforderung.Remove(doc14);
                            }
                        }

                        // 3200_Originalunterschriften  - 8. Stelle
                        BT_Dokumentanforderung doc15 = dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.Originalunterschriften.ToString()))).FirstOrDefault();
                        if (doc15 != null)
                        {
                            ergebnis.Add(doc15);
                            dokumentanforderung.Remove(doc15);
                        }

                        // die restlichen hinten dran hängen.
                        foreach (BT_Dokumentanforderung da in dokumentanforderung)
                        {
                            ergebnis.Add(da);
                        }

                        return ergebnis;
                    } else if (this.nachfolger != null) {
                        // For other action numbers, the successor's result is returned as it is.
                        // Without a successor, the input list comes back unchanged and unsorted.
                        return this.nachfolger.SonderbehandlungSpezifischeDokumentsortierung(antrag, dokumentanforderung);
                    }

                    return dokumentanforderung;
                } else if (this.nachfolger != null) {
                    // When the action number is empty, the successor is still called, but this
                    // method returns the input list itself.
                    this.nachfolger.SonderbehandlungSpezifischeDokumentsortierung(antrag, dokumentanforderung);
                }

                return dokumentanforderung;
            }
            catch (Exception e) {
                Log4BT.Fehler(BT_LogBereich.BT_NET_BL_AKTION, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                // Here an exception is only logged. Requests already placed come first, followed by
                // the rest of the input list. This differs from MitInhaltsverzeichnis, which rethrows.
                if (ergebnis != null) {
                    foreach (BT_Dokumentanforderung da in dokumentanforderung) {
                        if (!ergebnis.Contains(da)) {
                            ergebnis.Add(da);
                        }
                    }
                    return ergebnis;
                }
                return dokumentanforderung;
            }
        }



        /// <summary>
        /// Prüft, ob der Vorvertragsstatus gültig ist.
        /// </summary>
        /// <param name="antrag">Der Antrag.</param>
        /// <param name="modifiziert">[out] Gibt an, ob der Antrag modifiziert wurde oder nicht.</param>
        /// <param name="meldung">[out] Die Meldung.</param>
        public override void SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig(BT_Antrag antrag, out bool modifiziert, out string meldung) {
            // The out values are set before the try block, so the catch can leave them at their
            // defaults: not modified, and a message only if an error occurs.
            BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

            meldung = string.Empty;
            modifiziert = false;

            try {
                if (!string.IsNullOrEmpty(antrag.BestandsaktionDaten().FachlicheNummer)) {
                    if (antrag.BestandsaktionDaten().FachlicheNummer.Equals(BT_Aktion206spezifischeSonderbehandlungen.SpezifischeAktionsnummer)) {
                        // Only the first prior-insurance entry is checked. If the list is null or
                        // empty, even action 206 falls through to the successor below.
                        if (antrag.VorNebenVersicherung != null)
                        {
                            BT_VorNebenVersicherung vnv = antrag.VorNebenVersicherung.FirstOrDefault();
                            if (vnv != null)
                            {
                                // Once a first entry exists, the method returns here whether or
                                // not a status is set. With no status, modifiziert stays false and
                                // the successor is not called.
                                if (vnv.Vorvertragsstatus.HasValue)
                                {
                                    switch (vnv.Vorvertragsstatus.Value)
                                    {
                                        case BT_ST_Vertragsstatus.Abgelehnt: // 00 = abgelehnte Versicherung
                                            modifiziert = false;
                                            break;
                                        case BT_ST_Vertragsstatus.Annahmeunter_oder_abgelehnt: // 02 = Praemienzuschlag
                                        case BT_ST_Vertragsstatus.NurInKranktagegeld_Versichert: // 03 = Risikoausschluss
                                            // alles außer Pflegefall entfernen
                                            BT_BestandsaktionLebenAusgabemethoden bt = new BT_BestandsaktionLebenAusgabemethoden();
                                            // Removes every document request except the one for
                                            // the Pflegefall page. The selection is then switched
                                            // to the individual scope, so the trimmed set is kept
                                            // as a custom choice. modifiziert tells the caller
                                            // that the application changed.
                                            bt.LoescheDokumentanforderungenMitAusnahme(antrag, BT_Enumerationen.SeitenID.Pflegefall.ToString());
                                            antrag.Dokumentenauswahl = BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel;
                                            modifiziert = true;
                                            break;
                                        default:
                                            modifiziert = false;
                                            break;
                                    }
                                }
                                return;
                            }
                        }

                        if (this.nachfolger != null) {
                            // The successor overwrites both out values, so its result replaces the
                            // defaults set above.
                            this.nachfolger.SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig(antrag, out modifiziert, out meldung);
                            return;
                        }

                        modifiziert = false;
                        return;
                    } else if (this.nachfolger != null) {
                        this.nachfolger.SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig(antrag, out modifiziert, out meldung);
                        return;
                    }

                    modifiziert = false;
                    return;
                }

                if (this.nachfolger != null) {
                    this.nachfolger.SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig(antrag, out modifiziert, out meldung);
                    return;
                }
                modifiziert = false;
            }
            catch (Exception e) {
                Log4BT.Fehler(BT_LogBereich.BT_NET_BL_AKTION, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                // modifiziert keeps whatever value it had when the exception occurred, and the
                // error text goes back to the caller.
                meldung = e.Message;
            }
        }

        /// <summary>
        /// Besondere implementierung für Aktion 206
        /// </summary>
        /// <param name="antrag"></param>
        /// <param name="meldung"></param>
        public override void SonderbehandlungDokumentenAuswahlDauerzulagenantrag(BT_Antrag antrag, out string meldung)
        {
            // meldung stays empty unless a successor sets it or an exception is caught.
            BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

            meldung = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(antrag.BestandsaktionDaten().FachlicheNummer))
                {
                    if (antrag.BestandsaktionDaten().FachlicheNummer.Equals(BT_Aktion206spezifischeSonderbehandlungen.SpezifischeAktionsnummer))
                    {

                        // The Leben wrapper is built from the application so the product type and
                        // the TAA can be read for the page update.
                        BT_Leben zu = new BT_Leben(antrag);
                        // When the product is a Zulagenrente, the chain stops here after the
                        // Dauerzulagenantrag pages are added. For other products under action 206,
                        // the successor still gets the call.
                        if (zu != null && zu.LebenProdukt.IstZulagenRente())
                        {
                            // DS 1 muss auf jeden Fall ausgeben werden, da nur dort die Beitragsdynamik erfasst wird, die für die Verarbeitung des Nachtragsantrages benötigt wird.
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(zu.LebenProdukt, zu.TAA, BT_SeitenAuswahlInfo.Dauerzulagenantrag.Schluessel, true);

                            return;
                        }
                        
                        if (this.nachfolger != null)
                        {
                            // The successor's message replaces the empty default.
                            this.nachfolger.SonderbehandlungDokumentenAuswahlDauerzulagenantrag(antrag, out meldung);
                        }
                        return;
                    }
                    else if (this.nachfolger != null)
                    {
                        this.nachfolger.SonderbehandlungDokumentenAuswahlDauerzulagenantrag(antrag, out meldung);
                    }
                    return;
                }

                if (this.nachfolger != null)
                {
                    this.nachfolger.SonderbehandlungDokumentenAuswahlDauerzulagenantrag(antrag, out meldung);
                }
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BT_NET_BL_AKTION, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = e.Message;
            }
        }

        /// <summary>
        /// besondere Dokumentenauswahl für die Aktion
        /// </summary>
        /// <param name="antrag"></param>
        /// <param name="modifiziert"></param>
        /// <param name="meldung"></param>
        public override void SonderbehandlungDokumentenAuswahl(BT_Antrag antrag, out bool modifiziert, out string meldung) {
            // Action 206 needs no general document selection change. Other action numbers are
            // passed on to the next handler.
            BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
            meldung = string.Empty;
            modifiziert = false;
            // Equals is called on the constant, so a null action number does not throw; it simply
            // counts as "not 206" and is passed on. For 206 both out values stay false and empty.
            if (this.nachfolger != null && !BT_Aktion206spezifischeSonderbehandlungen.SpezifischeAktionsnummer.Equals(antrag.BestandsaktionDaten().FachlicheNummer)) {
                this.nachfolger.SonderbehandlungDokumentenAuswahl(antrag, out modifiziert, out meldung);
            }
        }

        /// <summary>
        /// Prüft, ob der Vorvertragsstatus in dieser Aktion gültig ist
        /// </summary>
        /// <param name="antrag">der Antrag</param>
        /// <param name="meldung">Rückgabeparameter für den Grund zur Ablehnung</param>
        /// <returns>True, wenn der Vorvertragsstatus gültig ist</returns>
        public override bool ValidiereVorvertragsstatus(BT_Antrag antrag, out string meldung) {
            // An application with no prior insurance, or with an empty list, passes for action
            // 206. Only the first entry's status is checked.
            BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
            meldung = string.Empty;
            try {
                if (!string.IsNullOrEmpty(antrag.BestandsaktionDaten().FachlicheNummer)) {
                    if (antrag.BestandsaktionDaten().FachlicheNummer.Equals(BT_Aktion206spezifischeSonderbehandlungen.SpezifischeAktionsnummer)) {
                        if (antrag.VorNebenVersicherung != null) {
                            BT_VorNebenVersicherung vnv = antrag.VorNebenVersicherung.FirstOrDefault();
                            if (vnv != null) {
                                if (vnv.Vorvertragsstatus.HasValue) {
                                    // Only the rejected status (Abgelehnt) is valid for action
                                    // 206; any other set status fails with a message. For example,
                                    // a surcharge or exclusion status returns false.
                                    if (vnv.Vorvertragsstatus.Value != BT_ST_Vertragsstatus.Abgelehnt) {
                                        meldung = "Der Vorvertragsstatus ist ungültig.";
                                        return false;
                                    }
                                }
                                else {
                                    // A first entry with no status also fails, with its own
                                    // message.
                                    meldung = "Es ist kein Vorvertragsstatus gesetzt";
                                    return false;
                                }
                            }
                        }
                        return true;
                    } else if (this.nachfolger != null) {
                        return this.nachfolger.ValidiereVorvertragsstatus(antrag, out meldung);
                    }
                    // A non-206 action number with no successor is accepted.
                    return true;
                }
                if (this.nachfolger != null) {
                    return this.nachfolger.ValidiereVorvertragsstatus(antrag, out meldung);
                }
                // An empty action number with no successor is rejected with an empty message,
                // unlike the non-206 case above, which is accepted.
                return false;
            }
            catch (Exception e) {
                Log4BT.Fehler(BT_LogBereich.BT_NET_BL_AKTION, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = e.Message;
                // Any exception counts as a failed check, and its text is returned as the reason.
                return false;
            }
        }

        /// <summary>
        /// Setzt den Wert 1, Nichtkünder für das Risikoprofil
        /// </summary>
        /// <param name="antragFuerVerarbeitung"></param>
        public override void SonderBehandlungAnlegerprofil(BT_Antrag antragFuerVerarbeitung)
        {
            // The guard reports the parameter under the name "antrag", not antragFuerVerarbeitung.
            BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antrag");

            try
            {
                if (!string.IsNullOrEmpty(antragFuerVerarbeitung.BestandsaktionDaten().FachlicheNummer))
                {
                    if (antragFuerVerarbeitung.BestandsaktionDaten().FachlicheNummer.Equals(BT_Aktion206spezifischeSonderbehandlungen.SpezifischeAktionsnummer))
                    {
                        // Uses the initial prior insurance from AusgangsVorNebenVersicherung, not
                        // the first entry of the VorNebenVersicherung list used by the other
                        // methods. Only its first Verkaufsprodukt is updated.
                        BT_VorNebenVersicherung vnv = antragFuerVerarbeitung.AusgangsVorNebenVersicherung();
                        if (vnv != null)
                        {
                            BT_Verkaufsprodukt verkaufsprodukt = vnv.Verkaufsprodukt.FirstOrDefault();
                            if (verkaufsprodukt != null && verkaufsprodukt.Produkt != null)
                            {
                                foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt in verkaufsprodukt.Produkt)
                                {
                                    // Products are typed against the Tarifierung model; only those
                                    // that are also life products (Leben BT_Produkt) have a risk
                                    // profile, so all others are skipped.
                                    SYRIVO.Net.DM.Bipro.Leben.BT_Produkt prod = produkt as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

                                    if (prod != null)
                                    {
                                        // Each matching product gets the safety-oriented risk
                                        // profile (sicherheitsorientiert), overwriting any earlier
                                        // value.
                                        prod.Risikoprofil = BT_ST_Risikoprofil.sicherheitsorientiert;
                                    }
                                }
                            }
                        }
                        // For 206 the chain ends here, even if nothing was found to update.
                        return;
                    }
                    else
                    {
                        if (this.nachfolger != null)
                        {
                            this.nachfolger.SonderBehandlungAnlegerprofil(antragFuerVerarbeitung);
                        }

                        return;
                    }
                }

                if (this.nachfolger != null)
                {
                    this.nachfolger.SonderBehandlungAnlegerprofil(antragFuerVerarbeitung);
                    return;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so the caller cannot tell whether the
                // profile was set.
                Log4BT.Fehler(BT_LogBereich.BT_NET_BL_AKTION, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }
    }
}
