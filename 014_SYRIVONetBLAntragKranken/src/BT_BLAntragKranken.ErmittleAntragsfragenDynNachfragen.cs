/*
 * For each insured person of the application, this asks the NormRisk interface for the next health
 * questions and merges the answers into that person's risk assessment question complexes. A base
 * request is built once and reused for every person, with only its person index changed per
 * person. Depending on the state of the person's questions, either the base request is sent, or a
 * clone is sent as a follow-up whose Class is chosen from the topic of the last answered question.
 * The returned dialog fields are merged into the health complex, and outdated questions are
 * dropped. Once per illness and person, fields for the treating physician are added when a
 * matching document is required. State kept across calls lives as key/value entries in a
 * BT_TechnischeDaten object inside the application's additional business process data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
namespace SYRIVO.Net.BL.AntragKranken
{
    public partial class BT_BLAntragKranken : BT_BLAntrag
    {
        /// <summary>
        /// Ermittelt die Antragsfragen dynamisch ueber NormRisk fuer jede versicherte Person.
        /// </summary>
        /// <param name="_gesundheitspruefungHost">Kennzeichen, ob die Gesundheitspruefung ueber die Schnittstelle erfolgt.</param>
        public void ErmittleAntragsfragenDynNachfragen(bool _gesundheitspruefungHost=false)
        {
            // Runs once, before the request is built and before any insured person is processed.
            this.KorrekturZahnfragen();
            // The same request object serves all persons; its person index entry and, in host
            // mode, its Class are set on it in place, so these values remain on the object for
            // later persons.
            SYRIVO.Net.BL.AntragKranken.NormRisk.Request NormRiskRequest = this.BestueckeNormRiskSchnittstelle(_gesundheitspruefungHost);
            //Ohne Ausgabe der Methode ist ein weiteres Vorgehen nicht moeglich -> daher Exit
            if (NormRiskRequest == null) return;
            //fuer jede versichert Person Fragen entsprechend NormRisk stellen
            foreach (BT_Person vp in this.GetVersichertePersonen())
            {
                //nur falls fuer die VP Gesundheitsfragen noetig sind
                if (this.basis.GesundheitsfragenNoetig(vp))
                {
                    //Erstmal die Risikopruefung suchen, mit der alle kommenden Fragen gesammelt werden
                    List<BT_Fragenkomplex> risikopruefungFuerVP = SucheErstelleRisikopruefungFuerVP(vp);
                    // Locks are cleared before the complex is evaluated; outside host mode a new
                    // lock is set at the end of this person's pass.
                    this.LoescheSperrenFlag(risikopruefungFuerVP);
                    // When this returns true the whole method ends via return, not continue, so
                    // any insured persons after this one are not processed in this call.
                    if (this.LoescheAusFragenKomplex(ref risikopruefungFuerVP, _gesundheitspruefungHost))
                    {
                        // Before leaving, the NormRisk check entry is looked up or created;
                        // InstanzID becomes the string "true" only if its first result already
                        // carries an ArtID.
                        BT_Antragspruefung antragspruefung = this.SucheErstelleAntragspruefung(BT_ST_ArtAntragspruefung.Normrisikopruefung);
                        if (antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.Count > 0 && antragspruefung.Pruefergebnis[0].ArtID != null)
                        {
                            antragspruefung.InstanzID = "true";
                        }
                        return;
                    }
                    //alle Fragen auf die aktuelle Versicherte setzen
                    NormRiskRequest.DataCollection[1].Ref.DCollection[2].I = this.vpersindex[vp.PartnerID];
                    // This overwrites the Class of the shared base request, so every later send of
                    // it and every clone taken from it starts with this Class.
                    if (_gesundheitspruefungHost) NormRiskRequest.Class = "TestMedicalCondition";
                    // Stays null when no call is made, for example when the tariff is unchanged
                    // and no answered questions exist, which skips all result processing below.
                    SYRIVO.Net.BL.AntragKranken.NormRisk.Result NormRiskResult = null;
                    // Set only when the last answered question is not a form question; its Class
                    // decides whether the result is validated below.
                    SYRIVO.Net.BL.AntragKranken.NormRisk.Request NormRiskRequestNachfrage = null;
                    // Handed by reference to VerarbeiteEingabeFelder; it stays null on the first
                    // run, after a form question and in the tariff-change case.
                    BT_EinfacheFrage letzteFrageDerVorherigenAntwort = null;
                    // First run for this person: there is no complex, or the first complex has no
                    // elements. The current tariff string is stored so that a later run can
                    // compare against it, and then the base request is sent.
                    if (risikopruefungFuerVP == null || risikopruefungFuerVP.Count == 0 || risikopruefungFuerVP[0].Element == null || risikopruefungFuerVP[0].Element.Count == 0)
                    {
                        // The first BT_TechnischeDaten in the additional data is reused, or one is
                        // created and added if there is none; the tariff keys and physician query
                        // markers below are kept on it.
                        BT_TechnischeDaten hilfsSicherer = this.TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                        if (hilfsSicherer == null)
                        {
                            hilfsSicherer = new BT_TechnischeDaten();
                            this.TAA.ZusaetzlicheGeschaeftsvorgangDaten.Add(hilfsSicherer);
                        }
                        // The key contains the person index, for example index 2 gives "Tarife
                        // VP2"; the tariff-change case reads the same key.
                        hilfsSicherer.SetzeWertZuSchluessel("Tarife VP" + vpersindex[vp.PartnerID], Tarifstring(vp.PartnerID));
                        NormRiskResult = NormRiskAufruf(NormRiskRequest);
                    }
                    else
                    {
                        BT_Gliederungspunkt letztesAntwortform = null;
                        // This collects the most recently updated questions of the first complex
                        // only.
                        List<BT_EinfacheFrage> letzteAntwortListe = this.SucheLetzteAktualisierteFragen(risikopruefungFuerVP[0].Element, ref letztesAntwortform);
                        // The last entry is the question the follow-up refers to; an empty list
                        // leads to the tariff-change case.
                        BT_EinfacheFrage letzteFrage = (letzteAntwortListe.Count > 0) ? letzteAntwortListe.Last() : null;
                        //Fall 1 - es gibt bereits beantwortete Fragen; dann wird ggf. der Request fuer die Nachfrage vorbereitet.
                        if (letzteFrage != null)
                        {
                            // Questions whose FachlicheID contains "formular" get no follow-up;
                            // for them the unchanged base request is sent again.
                            if (!letzteFrage.FachlicheID.Contains("formular"))
                            {
                                letzteFrageDerVorherigenAntwort = letzteFrage;
                                Addr riskAddr = new Addr();
                                // An "Adresse" technical info on the question is only used when
                                // the parsed address ends in a "vps" segment.
                                BT_WertMitID vpersnum_id = letzteFrage.LiefereTechnischeInfo("Adresse");
                                ZerlegeFachlicheIdInAdresse(letzteFrage.FachlicheID, ref riskAddr, 0);
                                // For a "vps" address, the FachlicheID is parsed again with "/"
                                // and the stored address value appended.
                                if (riskAddr.A.Last().N == "vps" && vpersnum_id != null)
                                {
                                    ZerlegeFachlicheIdInAdresse(letzteFrage.FachlicheID + "/" + vpersnum_id.Wert, ref riskAddr, 0);
                                }
                                // The follow-up starts from a clone of the base request; only the
                                // clone's Class and its last Ref entry are changed below.
                                NormRiskRequestNachfrage = this.Clone(NormRiskRequest);
                                string thema = riskAddr.A.Last().N;
                                // For a "vps" topic the base request is sent; the clone keeps the
                                // Class it took from the base, so the result is validated below
                                // whenever that Class is non-null.
                                if (thema.Contains("vps"))
                                {
                                    NormRiskResult = NormRiskAufruf(NormRiskRequest);
                                }
                                else
                                {
                                    // Class is reset first so that a topic matching none of the
                                    // four keywords leaves it null; then no call is made and no
                                    // result is processed.
                                    NormRiskRequestNachfrage.Class = null;
                                    // Keywords are tested in order, so a topic containing both
                                    // "diagnosen" and "untersuchungen" gets the diagnosis class.
                                    if (thema.Contains("diagnosen"))
                                    {
                                        if (_gesundheitspruefungHost)
                                        {
                                            NormRiskRequestNachfrage.Class = "TestDiagnosis";
                                        }
                                        else
                                        {
                                            NormRiskRequestNachfrage.Class = "DialogDynDiagnosisInvestigation";
                                        }
                                    }
                                    else if (thema.Contains("untersuchungen"))
                                    {
                                        // In host mode the test class is used, otherwise the
                                        // dialog class, mirroring the diagnosis case.
                                        if (_gesundheitspruefungHost)
                                        {
                                            NormRiskRequestNachfrage.Class = "TestInvestigation";
                                        }
                                        else
                                        {
                                            NormRiskRequestNachfrage.Class = "DialogDynInvestigationDiagnosis";
                                        }
                                    }
                                    else if (thema.Contains("medikamente"))
                                    {
                                        // The medication and laboratory topics use the same class
                                        // in both modes.
                                        NormRiskRequestNachfrage.Class = "DialogDynMedicamentGroup";
                                    }
                                    else if (thema.Contains("laborwerte"))
                                    {
                                        NormRiskRequestNachfrage.Class = "TestLaboratory";
                                    }
                                    // The last Ref entry of the second DataCollection entry takes
                                    // the name and index of the address's last segment, pointing
                                    // the follow-up at the answered item.
                                    NormRiskRequestNachfrage.DataCollection[1].Ref.DCollection[NormRiskRequestNachfrage.DataCollection[1].Ref.Count - 1].N = riskAddr.A.Last().N;
                                    NormRiskRequestNachfrage.DataCollection[1].Ref.DCollection[NormRiskRequestNachfrage.DataCollection[1].Ref.Count - 1].I = riskAddr.A.Last().I;
                                    // Only topics that received a Class are sent to NormRisk.
                                    if (NormRiskRequestNachfrage.Class != null)
                                    {
                                        NormRiskResult = NormRiskAufruf(NormRiskRequestNachfrage);
                                    }
                                }
                            }
                            else
                            {
                                NormRiskResult = NormRiskAufruf(NormRiskRequest);
                            }
                        }
                        else
                        {
                            //Fall 2 - Anfrage neuer Tarif (der Tarif unterscheidet sich von der letztmaligen Prüfung)
                            BT_TechnischeDaten hilfsSicherer = this.TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                            // The tariff-change case compares the stored value for this person
                            // with the current tariff string; when they are equal, no call is made
                            // and NormRiskResult stays null.
                            string alterTarif = hilfsSicherer.GetWertZuSchluessel("Tarife VP" + vpersindex[vp.PartnerID].ToString());
                            string neuerTarif = this.Tarifstring(vp.PartnerID);
                            if (alterTarif != neuerTarif)
                            {
                                // On a change, the key is overwritten with the Bezeichnung of the
                                // person's first health product, and then the base request is
                                // sent.
                                hilfsSicherer.SetzeWertZuSchluessel("Tarife VP" + vpersindex[vp.PartnerID].ToString(), (this.TAA as BT_Antrag).GetErstesKrankenProdukt(vp.PartnerID).Bezeichnung);
                                NormRiskResult = NormRiskAufruf(NormRiskRequest);
                            }
                        }
                    }
                    //Das Ergebnis der Nachfrage muss gueltige Dialog-Elemente enthalten
                    if (NormRiskRequestNachfrage?.Class != null)
                    {
                        // Only requests with a Class are checked: a missing or empty field list
                        // raises a technical-error exception.
                        if (NormRiskResult == null || NormRiskResult.DialogForm == null || NormRiskResult.DialogForm.Fields == null
                            || NormRiskResult.DialogForm.Fields.Items == null || NormRiskResult.DialogForm.Fields.Items.Count == 0)
                        {
                            string dbFehler = "Bei der Datenbankanfrage ist ein Fehler aufgetreten.";
                            // The error code and error text are appended only when NormRisk
                            // returned a result with an ErrCode.
                            if (NormRiskResult != null && NormRiskResult.ErrCode != null)
                            {
                                dbFehler += " Fehlercode:" + NormRiskResult.ErrCode + ": " + NormRiskResult.ErrText;
                            }
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Technischer_Fehler, null, dbFehler));
                        }
                    }
                    //Zu verarebitende NormRiskResult in die technische Risikopruefung parsen
                    risikopruefungFuerVP = SucheErstelleRisikopruefungFuerVP(vp);
                    BT_Fragenkomplex risikoGesundheit = risikopruefungFuerVP.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit).FirstOrDefault();
                    // Set through ref by VerarbeiteEingabeFelder and passed on to
                    // AnlegenWeitererRisiken.
                    bool ignoreNormRiskWarning = false;
                    if (NormRiskResult != null)
                    {
                        // The text position and option labels start fresh for each person.
                        int txtpos = 0;
                        List<string> optionLabels = new List<string>();
                        // An unset ScanAntrag counts as false; the host flag is passed for two
                        // separate parameters.
                        this.VerarbeiteEingabeFelder(NormRiskResult.DialogForm.Fields.Items, ref letzteFrageDerVorherigenAntwort, ref risikoGesundheit, ref txtpos,
                            NormRiskRequest, true, ref optionLabels, ref ignoreNormRiskWarning, (this.TAA as BT_Antrag).ScanAntrag.HasValue ? (this.TAA as BT_Antrag).ScanAntrag.Value : false,
                            _gesundheitspruefungHost, _gesundheitspruefungHost);
                        // Outdated questions are removed only when the result title contains
                        // "Gesundheitsangaben", working on the health complex's element list.
                        if (NormRiskResult.DialogForm.Title.Contains("Gesundheitsangaben"))
                        {
                            BT_List<BT_Element> riskNormRiskList = risikoGesundheit.Element;
                            this.HerauswerfenVeralteterFragen(ref riskNormRiskList, ref risikopruefungFuerVP);
                        }
                    }
                    //jetzt zum Versuch weitere Risiken zu bringen
                    BT_Gliederungspunkt weitereRisiken = null;
                    // AnlegenWeitererRisiken is called even in host mode and fills weitereRisiken
                    // by reference, but in host mode the physician step is always skipped.
                    bool add_more_risks = this.AnlegenWeitererRisiken(ref risikopruefungFuerVP, ref weitereRisiken, ignoreNormRiskWarning) && !_gesundheitspruefungHost;
                    //die Arztangaben werden je Erkrankung und VP nur einmal angefragt
                    if (add_more_risks)
                    {
                        //Erkrankung aus Text rausparsen
                        int a = weitereRisiken.Text.IndexOf("(");
                        // The illness is the text between the first "(" and the last ")". For
                        // example, "Risiko (Asthma)" gives a=7 and e=14, so Substring(8, 6) yields
                        // "Asthma".
                        int e = weitereRisiken.Text.LastIndexOf(")");
                        // When the text has no "(" or starts with it, no marker is checked or
                        // written, and add_more_risks stays true.
                        if (a > 0)
                        {
                            string aktuelleKrankheit = weitereRisiken.Text.Substring(a + 1, e - a - 1);
                            BT_TechnischeDaten hilfsSicherer = this.TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                            // The marker key is per illness and person, for example "Arztanfrage
                            // fuer Erkrankung Asthma VP1".
                            string aerztlicheInfosAufgerufen = hilfsSicherer.GetWertZuSchluessel("Arztanfrage fuer Erkrankung " + aktuelleKrankheit + " VP" + vpersindex[vp.PartnerID]);
                            // If there is no marker, it is written as "true" and the step
                            // proceeds. If a marker exists, the step is skipped, so physician
                            // details are requested once per illness and person.
                            if (aerztlicheInfosAufgerufen == null)
                            {
                                add_more_risks = true;
                                hilfsSicherer.SetzeWertZuSchluessel("Arztanfrage fuer Erkrankung " + aktuelleKrankheit + " VP" + vpersindex[vp.PartnerID], "true");
                            }
                            else
                            {
                                add_more_risks = false;
                            }
                        }
                    }
                    if (add_more_risks)
                    {
                        // Any exception in this block is caught and discarded, and the method
                        // continues with setting the lock.
                        try
                        {
                            // After this risk check runs for the current user, the first result of
                            // the NormRisk check entry is searched for this person's PartnerID.
                            this.RisikoPruefungFuerArztanfrage(this.AktuellerBenutzer);
                            BT_Antragspruefung antragspruefung = this.SucheErstelleAntragspruefung(BT_ST_ArtAntragspruefung.Normrisikopruefung);
                            if (antragspruefung != null && antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.Count > 0)
                            {
                                BT_PruefergebnisJeVP pruefungFuerVP = antragspruefung.Pruefergebnis[0].PruefergebnisJeVP.Where(_p => _p.BetroffenePerson.PartnerID == vp.PartnerID).FirstOrDefault();
                                if (pruefungFuerVP != null && pruefungFuerVP.Unterlage != null)
                                {
                                    //falls eine passende Unterlage zur angegebenen Erkrankung gefordert ist -> Angaben zum behandelnden Arzt ergaenzen
                                    bool removeFastTrackNoHausarzt = false;
                                    // Only documents with one of the listed Druckstuecknummer
                                    // values are considered; iteration stops at the first one
                                    // whose first Grund contains a free-text answer of the risk
                                    // point.
                                    foreach (BT_Unterlage unterlage in pruefungFuerVP.Unterlage.Where(_u => _u.Druckstuecknummer == "KV460" || _u.Druckstuecknummer == "KV180" || _u.Druckstuecknummer == "KV181" ||
                                        _u.Druckstuecknummer == "KV182" || _u.Druckstuecknummer == "KV183" || _u.Druckstuecknummer == "KV184" || _u.Druckstuecknummer == "KV185" || _u.Druckstuecknummer == "KV186" ||
                                        _u.Druckstuecknummer == "KV187" || _u.Druckstuecknummer == "KV188" || _u.Druckstuecknummer == "KV189" || _u.Druckstuecknummer == "KV190" || _u.Druckstuecknummer == "KV191" ||
                                        _u.Druckstuecknummer == "KV192" || _u.Druckstuecknummer == "KV193" || _u.Druckstuecknummer == "KV194" || _u.Druckstuecknummer == "KV195" || _u.Druckstuecknummer == "KV196" ||
                                        _u.Druckstuecknummer == "KV197" || _u.Druckstuecknummer == "KV198" || _u.Druckstuecknummer == "KV199" || _u.Druckstuecknummer == "KV200" || _u.Druckstuecknummer == "KV201" ||
                                        _u.Druckstuecknummer == "KV202" || _u.Druckstuecknummer == "KV203" || _u.Druckstuecknummer == "KV280" || _u.Druckstuecknummer == "KV281" || _u.Druckstuecknummer == "KV429"))
                                    {
                                        if (weitereRisiken.Element.Where(_e => _e is BT_FrageText && (_e as BT_FrageText).AntwortText != null && unterlage.Grund[0].Contains((_e as BT_FrageText).AntwortText.Freitext)).Any())
                                        {
                                            removeFastTrackNoHausarzt = true;
                                            break;
                                        }
                                    }
                                    if (removeFastTrackNoHausarzt)
                                    {
                                        BT_FrageText docName = new BT_FrageText();
                                        docName.Text = "Name des behandelnden Arztes";
                                        // Each new ID is the last element's ID without its first
                                        // 15 characters, plus a suffix. The order number is the
                                        // last element's number times 100, for example 7 gives
                                        // 700.
                                        docName.FachlicheID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).FachlicheID.Remove(0, 15) + "NameArzt";
                                        docName.TechnischeID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).TechnischeID.Remove(0, 15) + "NameArzt";
                                        docName.Ordnungsnummer = (weitereRisiken.Element.Last() as BT_EinfacheFrage).Ordnungsnummer * 100;
                                        // add_more_risks is false in host mode, so here the flag
                                        // is always false and the name, PLZ and Ort fields are
                                        // required.
                                        docName.Optional = _gesundheitspruefungHost;
                                        // Duplicates are detected by the name field only; if it
                                        // already exists, none of the six physician fields is
                                        // added again.
                                        if (BT_BLAntragKranken.SucheEinfacheFrage(risikopruefungFuerVP, docName.TechnischeID, docName.FachlicheID) == null)
                                        {
                                            // Each field is inserted before the last element, so
                                            // Last() keeps pointing at the same question. All six
                                            // fields therefore share its ID base, and their
                                            // numbers run 700 to 705 for base 7.
                                            weitereRisiken.Element.Insert(weitereRisiken.Element.Count - 1, docName);
                                            // Each added field is tagged with the technical info
                                            // "keinUpdate" set to "true".
                                            docName.AddTechnischeInfo("keinUpdate", "true");
                                            BT_FrageText docVorName = new BT_FrageText();
                                            docVorName.Text = "Vorname";
                                            docVorName.FachlicheID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).FachlicheID.Remove(0, 15) + "VornameArzt";
                                            docVorName.TechnischeID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).TechnischeID.Remove(0, 15) + "VornameArzt";
                                            docVorName.Ordnungsnummer = (weitereRisiken.Element.Last() as BT_EinfacheFrage).Ordnungsnummer * 100 + 1;
                                            // First name, street and house number are always
                                            // optional.
                                            docVorName.Optional = true;
                                            docVorName.AddTechnischeInfo("keinUpdate", "true");
                                            weitereRisiken.Element.Insert(weitereRisiken.Element.Count - 1, docVorName);
                                            BT_FrageText stiass = new BT_FrageText();
                                            stiass.Text = "Straße";
                                            stiass.FachlicheID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).FachlicheID.Remove(0, 15) + "StrasseArzt";
                                            stiass.TechnischeID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).TechnischeID.Remove(0, 15) + "StrasseArzt";
                                            stiass.Ordnungsnummer = (weitereRisiken.Element.Last() as BT_EinfacheFrage).Ordnungsnummer * 100 + 2;
                                            stiass.Optional = true;
                                            stiass.AddTechnischeInfo("keinUpdate", "true");
                                            weitereRisiken.Element.Insert(weitereRisiken.Element.Count - 1, stiass);
                                            BT_FrageText hausNr = new BT_FrageText();
                                            hausNr.Text = "Hausnummer";
                                            hausNr.FachlicheID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).FachlicheID.Remove(0, 15) + "HausnummerArzt";
                                            hausNr.TechnischeID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).TechnischeID.Remove(0, 15) + "HausnummerArzt";
                                            hausNr.Ordnungsnummer = (weitereRisiken.Element.Last() as BT_EinfacheFrage).Ordnungsnummer * 100 + 3;
                                            hausNr.Optional = true;
                                            hausNr.AddTechnischeInfo("keinUpdate", "true");
                                            weitereRisiken.Element.Insert(weitereRisiken.Element.Count - 1, hausNr);
                                            BT_FrageText postCode = new BT_FrageText();
                                            postCode.Text = "PLZ";
                                            postCode.FachlicheID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).FachlicheID.Remove(0, 15) + "PLZArzt";
                                            postCode.TechnischeID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).TechnischeID.Remove(0, 15) + "PLZArzt";
                                            postCode.Ordnungsnummer = (weitereRisiken.Element.Last() as BT_EinfacheFrage).Ordnungsnummer * 100 + 4;
                                            postCode.Optional = _gesundheitspruefungHost;
                                            postCode.AddTechnischeInfo("keinUpdate", "true");
                                            weitereRisiken.Element.Insert(weitereRisiken.Element.Count - 1, postCode);
                                            BT_FrageText ort = new BT_FrageText();
                                            ort.Text = "Ort";
                                            ort.FachlicheID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).FachlicheID.Remove(0, 15) + "OrtArzt";
                                            ort.TechnischeID = (weitereRisiken.Element.Last() as BT_EinfacheFrage).TechnischeID.Remove(0, 15) + "OrtArzt";
                                            ort.Ordnungsnummer = (weitereRisiken.Element.Last() as BT_EinfacheFrage).Ordnungsnummer * 100 + 5;
                                            ort.Optional = _gesundheitspruefungHost;
                                            ort.AddTechnischeInfo("keinUpdate", "true");
                                            weitereRisiken.Element.Insert(weitereRisiken.Element.Count - 1, ort);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                    //Sperre fuer den aktuellen Gliederungspunkt setzen
                    BT_Gliederungspunkt aktuellerGlpg = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(risikopruefungFuerVP, false);
                    if (aktuellerGlpg != null && !_gesundheitspruefungHost)
                    {
                        this.SetzeSperrenFlag(risikopruefungFuerVP, aktuellerGlpg);
                    }
                }
                else
                {
                    //falls keine Gesundheitsfragen noetig sind -> lösche die Gesundheitsfragen komplett
                    List<BT_Fragenkomplex> risikopruefungFuerVP = SucheErstelleRisikopruefungFuerVP(vp);
                    // Persons who need no health questions lose only their Gesundheit complex; the
                    // other complexes in the list remain.
                    BT_Fragenkomplex gesundFragenkomplex = risikopruefungFuerVP.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit).FirstOrDefault();
                    if (gesundFragenkomplex != null)
                    {
                        risikopruefungFuerVP.Remove(gesundFragenkomplex);
                    }
                }
            }
        }
    }
}
