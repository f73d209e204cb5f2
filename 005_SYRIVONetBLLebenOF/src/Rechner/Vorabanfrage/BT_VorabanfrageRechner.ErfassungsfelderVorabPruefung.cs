/*
 * Builds the input-field trees for the pre-check part of the pre-inquiry calculator: the pre-check
 * fields with their risk-check button row, the attachment forms and the further-procedure block.
 * GetErfassungsfelderVorabPruefung gets its fields from a BT_BLAntragLebenOF instance, moves a
 * missing-sex warning out of the CompassWarnung group into an error on efiGeschlecht, writes Daten
 * back and resets ProduktHinzugefuegt. GetAnlagenZumAntrag reads the first risk check of the
 * insured person or customer and sets AnlagenOffen while the attachment question is unanswered.
 * GetErfassungsfelderWeiteresVorgehen reads AnlagenOffen to decide on a frame, or deletes the
 * stored risk-check result when the button was not pressed and the result is to be cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

// Teilbereich des Rechners für die Vorabprüfung des Antrags
namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {
        /// <summary>
        /// Erzeugt für die Vorabprüfung die Erfassungselemente je Gliederungspunkt, wenn die Schlüssel mitgeliefert werden.
        /// </summary>
        /// <param name="_inhaus">Soll das Protokoll Inhaus sein, oder muss die Bearbeitung per Weiterer Antrag an die GD gesendet werden</param>
        /// <returns>Erfassungselement der Vorabprüfung</returns>
        private List<BT_ErfassungsfeldInfo> GetErfassungsfelderVorabPruefung(bool _inhaus)
        {
            // Set when the CompassWarnung group held a child mentioning "Geschlecht"; it later
            // forces the check button to be marked and adds the error to the hint.
            bool hatGeschlecht = false;
            List<BT_ErfassungsfeldInfo> erfassungsfeldInfos = new List<BT_ErfassungsfeldInfo>();
            // The second argument is whether the current user holds the LV_AufrufCompassWS_erlaubt
            // right; this one instance fetches the fields, checks the lock flags and hands back
            // the updated Daten.
            BT_BLAntragLebenOF blAntragLebenOF = new BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
            blAntragLebenOF.AktuellerBenutzer = AktuellerBenutzer;
            try
            {
                // ProduktHinzugefuegt is passed in and reset to false right after, so its effect
                // lasts for this one call.
                List<BT_ErfassungsfeldInfo> listResult = blAntragLebenOF.GetErfassungsfelderVorabPruefung(false, _inhaus, ProduktHinzugefuegt);

                if (listResult.Any(_e => _e.Schluessel == "CompassWarnung"))
                {
                    // Only the first child whose display text contains "Geschlecht" is handled;
                    // any further matching children stay in the group.
                    if (listResult.First(_e => _e.Schluessel == "CompassWarnung").KindInfos.FirstOrDefault(_k => _k.AnzeigeText.Contains("Geschlecht")) != null)
                    {
                        efiGeschlecht.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Ungueltig, "Bitte erfassen Sie das Geschlecht"));
                        var compassWarnung = listResult.First(_e => _e.Schluessel == "CompassWarnung");
                        // The warning leaves the group because it now appears as an error on
                        // efiGeschlecht; a group left empty is dropped so no bare CompassWarnung
                        // heading remains.
                        compassWarnung.KindInfos.Remove(compassWarnung.KindInfos.First(_k => _k.AnzeigeText.Contains("Geschlecht")));
                        if (compassWarnung.KindInfos.Count == 0)
                        {
                            listResult.Remove(compassWarnung);
                        }
                        hatGeschlecht = true;
                    }
                }

                ProduktHinzugefuegt = false;

                // Taking Daten back from the business object keeps any changes it made while
                // building the fields.
                Daten = blAntragLebenOF.Daten;

                if (listResult != null && listResult.Count > 0)
                {
                    // The returned list shares its element objects with listResult, so the button
                    // row and hint added to listResult[0] below also reach the caller.
                    erfassungsfeldInfos.AddRange(listResult);

                    BT_ErfassungsfeldInfo erfassungsfeldInfoBtnZeile = (BT_BasisOF.GetButtonZeile());
                    // The "Risikopruefung" suffix matters: the non-in-house branch below finds
                    // this row by a key containing "GruppeButtonZeileRisikopruefung".
                    erfassungsfeldInfoBtnZeile.Schluessel += "Risikopruefung";
                    if (erfassungsfeldInfoBtnZeile != null)
                    {
                        listResult[0].KindInfos.Add(erfassungsfeldInfoBtnZeile);
                    }

                    // The check button is a bool field shown as a workflow button with Uid
                    // "Pruefen" and start value false, placed inside the button row.
                    var erfassungsfeldInfoBoolBtnPruefen = BT_ErfassungsfeldFabrik.InfoBool("ButtonPruefen", "Risikoprüfung");
                    BT_ErfassungsfeldFabrik.InfoBool("ButtonPruefen", "Risikoprüfung"); erfassungsfeldInfoBoolBtnPruefen.Typ = BT_Typ.WF_Button; erfassungsfeldInfoBoolBtnPruefen.Uid = "Pruefen"; erfassungsfeldInfoBoolBtnPruefen.Wert = false;
                    erfassungsfeldInfoBtnZeile.Add(erfassungsfeldInfoBoolBtnPruefen);

                    // Prüfen ob eine Risikoprüfung aufgerufen werden will, oder nicht
                    bool btnRisikopruefungErwuenscht = false;

                    List<BT_Person> versPersonen = GetVersichertePersonen();

                    BT_Gliederungspunkt gpMitOKButton = null;
                    // The loop stops at the first insured person whose risk-check question
                    // complexes carry a lock flag, or at the first person at all when
                    // hatGeschlecht is set. Example: for persons A without and B with a lock,
                    // gpMitOKButton comes from B's complexes. With no insured persons, only
                    // hatGeschlecht can request the check.
                    foreach (BT_Person versPerson in versPersonen)
                    {
                        List<BT_Fragenkomplex> listFragenkomplex = BT_BLAntragLeben.SucheErstelleRisikopruefungFuerVP(versPerson);
                        if (blAntragLebenOF.HatSperrenFlag(listFragenkomplex) || hatGeschlecht)
                        {
                            btnRisikopruefungErwuenscht = true;
                            // The Text of the outline point found here is later matched against
                            // the children of listResult[0] and quoted in the hint.
                            gpMitOKButton = new BT_BLAntragLeben().SucheGliederungspunktMitOkOhneWeitereAnlegen(listFragenkomplex, true);
                            break;
                        }
                    }

                    if (btnRisikopruefungErwuenscht || hatGeschlecht)
                    {
                        // Marks the check button with Aktualisiert whenever a lock flag or the
                        // missing sex calls for the risk check.
                        erfassungsfeldInfoBoolBtnPruefen.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

                        // Hinweis falls eine Risikoprüfung automatisch abgeschlossen werden musste
                        if (gpMitOKButton != null)
                        {
                            // The hint has an empty display text and asks the user to finish the
                            // named outline point before confirming with Übernehmen.
                            BT_ErfassungsfeldInfo efiHinweis = new BT_ErfassungsfeldInfo() { Schluessel = "HinweisUebernehmen", AnzeigeText = "" };
                            efiHinweis.AddHinweis("Bitte beenden Sie zunächst die Erfassung zu " + gpMitOKButton.Text + ". Bestätigen Sie danach Ihre Eingaben mit Übernehmen.");

                            // Matching is by exact display text, so the frame is set only if a
                            // direct child of listResult[0] carries the same text.
                            BT_ErfassungsfeldInfo efiOkButton = listResult[0].KindInfos.FirstOrDefault(_k => _k.AnzeigeText == gpMitOKButton.Text);
                            if (efiOkButton != null)
                            {
                                efiOkButton.AddKennzeichen(BT_Kennzeichen.MitRahmen);
                            }

                            // Nur ausgeben wenn Geschlecht fehlt
                            if(hatGeschlecht)
                            {
                                efiHinweis.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Ungueltig, "Bitte erfassen Sie das Geschlecht"));
                            }

                            // The hint goes to index 5 of the first group's children, so that
                            // group needs at least five children at this point.
                            listResult[0].KindInfos.Insert(5, efiHinweis);
                        }
                    }
                    else if (!_inhaus)
                    {
                        // Prüfen auf vorhandene GLPs
                        BT_ErfassungsfeldInfo efiGlpWichtig = listResult[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && k.Schluessel.Contains("Erkrankung"));
                        // Each lookup takes the last child of listResult[0] whose key contains the
                        // given substrings; the freetime point matches either "Freizeitrisiko" or
                        // "Sportarten".
                        BT_ErfassungsfeldInfo efiGlpFreizeit = listResult[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && (k.Schluessel.Contains("Freizeitrisiko") || k.Schluessel.Contains("Sportarten")));
                        BT_ErfassungsfeldInfo efiGlpLand = listResult[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && k.Schluessel.Contains("Land"));
                        BT_ErfassungsfeldInfo efiButtonZeile = listResult[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("GruppeButtonZeileRisikopruefung"));

                        // Each outline point found adds a condition on the value of its first
                        // child, made of a null comparison joined by Und with an empty-string
                        // comparison. Conditions of later points are chained with Oder onto the
                        // first one found. Each point found must have at least one child.
                        BT_EfiBedingung bedingungNichtAnzeigen = null;
                        if (efiGlpWichtig != null)
                            bedingungNichtAnzeigen = new BT_EfiBedingung(efiGlpWichtig.Schluessel + "." + efiGlpWichtig.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, (null)) { WeitereBedingungen = { new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung(efiGlpWichtig.Schluessel + "." + efiGlpWichtig.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, (""))) } };
                        if (efiGlpFreizeit != null)
                        {
                            BT_EfiBedingung efiBedingungNaechsteZeile = new BT_EfiBedingung(efiGlpFreizeit.Schluessel + "." + efiGlpFreizeit.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, (null));
                            efiBedingungNaechsteZeile.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung(efiGlpFreizeit.Schluessel + "." + efiGlpFreizeit.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, (""))));
                            if (bedingungNichtAnzeigen == null)
                                bedingungNichtAnzeigen = efiBedingungNaechsteZeile;
                            else
                                bedingungNichtAnzeigen.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Oder, efiBedingungNaechsteZeile));
                        }
                        if (efiGlpLand != null)
                        {
                            BT_EfiBedingung efiBedingungLand = new BT_EfiBedingung(efiGlpLand.Schluessel + "." + efiGlpLand.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, (null));
                            efiBedingungLand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung(efiGlpLand.Schluessel + "." + efiGlpLand.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, (""))));
                            if (bedingungNichtAnzeigen == null)
                                bedingungNichtAnzeigen = efiBedingungLand;
                            else
                                bedingungNichtAnzeigen.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Oder, efiBedingungLand));
                        }

                        if (bedingungNichtAnzeigen != null)
                        {
                            // When the combined condition holds, the first child of the button row
                            // gets Aktualisiert; the rule is attached to listResult[0]. This step
                            // uses efiButtonZeile and its first child, so both must exist.
                            BT_BedingungGenerator gen = (BT_BedingungFabrik.AddKennzeichen(bedingungNichtAnzeigen, new List<string>() { efiButtonZeile.Schluessel + "." + efiButtonZeile.KindInfos[0].Schluessel }, new List<BT_Kennzeichen>() { BT_Kennzeichen.Aktualisiert }));
                            listResult[0].AddBedingung(gen);
                        }
                    }
                }

                // The pending message is shown once: appended as its own CompassWarnung hint group
                // and cleared so the next build does not repeat it.
                if (!string.IsNullOrEmpty(CompassMeldungsText))
                {
                    BT_ErfassungsfeldInfo erfassungsfeldCompass = SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("CompassWarnung", "");
                    erfassungsfeldCompass.AddHinweis(CompassMeldungsText);
                    CompassMeldungsText = "";
                    erfassungsfeldInfos.Add(erfassungsfeldCompass);
                }
            }
            catch (BT_Exception _e)
            {
                // On a BT_Exception the message becomes a CompassWarnung hint group appended after
                // whatever fields were already added, and that partial list is still returned.
                BT_ErfassungsfeldInfo erfassungsfeldCompass = SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("CompassWarnung", "");
                erfassungsfeldCompass.AddHinweis(_e.Message);
                erfassungsfeldInfos.Add(erfassungsfeldCompass);
            }

            return erfassungsfeldInfos;
        }

        /// <summary>
        /// Legt die Formulare zu Anlagen an
        /// </summary>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetAnlagenZumAntrag()
        {
            // The group is returned in every case, even without children, with key
            // GruppeZusaetzlichFormular and Uid "Anlagen".
            BT_ErfassungsfeldInfo erfassungsfeldInfoRisikopruefungAnlagen = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZusaetzlichFormular", "Anlagen ausfüllen");
            erfassungsfeldInfoRisikopruefungAnlagen.Uid = "Anlagen";

            bool zusaetzlicheFormulareFuerPerson = false;

            // The insured person takes precedence over the customer; with neither, the group stays
            // empty and AnlagenOffen is untouched.
            BT_Person person = VersichertePerson ?? KundeAlsPerson;
            if (person != null)
            {
                if (person.GetRisikopruefung() != null && person.GetRisikopruefung().Count > 0)
                {
                    // Only the first risk check is inspected, and within it only the first
                    // question complex of kind Sonstige whose name contains "Anlagen".
                    BT_Fragenkomplex zusaetzlicheFormulare = person.GetRisikopruefung()[0].Fragenkomplex.Where(f => f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && f.Bezeichnung.Contains("Anlagen")).FirstOrDefault();
                    if (zusaetzlicheFormulare != null)
                    {
                        zusaetzlicheFormulareFuerPerson = true;
                        if (Antrag.ZusatzFormulareAusfuellenJN == true)
                        {
                            // The counter advances for every element, not only outline points, so
                            // indices can have gaps: elements [point, other, point] give
                            // Formulare[1] and Formulare[3].
                            int laufendeNummerFormular = 0;
                            foreach (BT_Element element in zusaetzlicheFormulare.Element)
                            {
                                laufendeNummerFormular++;
                                BT_Gliederungspunkt gliederungspunktVersicherter = element as BT_Gliederungspunkt;
                                if (gliederungspunktVersicherter != null)
                                {
                                    string anlagenIndex = "Formulare[" + laufendeNummerFormular.ToString() + "]";

                                    // Each outline point's fields are built under the prefix
                                    // Formulare[n] and the person key "VP1" and appended to the
                                    // group in element order.
                                    List<BT_ErfassungsfeldInfo> efisGp = new BT_BLAntragOF() { Daten = Daten }.GetEfiAusGliederungspunkt(gliederungspunktVersicherter, anlagenIndex, "VP1", false, true, false, true, true);
                                    erfassungsfeldInfoRisikopruefungAnlagen.KindInfos.AddRange(efisGp);
                                }
                            }
                        }
                        // A null answer means the question is still open: the group gets a frame
                        // and AnlagenOffen is set, which keeps the frame off the further-procedure
                        // block.
                        if (Antrag.ZusatzFormulareAusfuellenJN == null)
                        {
                            erfassungsfeldInfoRisikopruefungAnlagen.AddKennzeichen(BT_Kennzeichen.MitRahmen);
                            AnlagenOffen = true;
                        }
                    }
                }
            }
            if (zusaetzlicheFormulareFuerPerson)
            {
                // The mandatory yes/no question goes first in the group, pre-filled with the
                // stored answer and flagged UpdateNoetig; the forms themselves are listed only
                // when the answer is true.
                BT_ErfassungsfeldInfo<bool?> erfassungsfeldAnlagenErfassen = new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "AnlagenErfassenJN", AnzeigeText = "Erforderliche Formulare ausfüllen?", PflichtFeld = true, Uid = "AnlagenAusfuellen", Wert = Antrag.ZusatzFormulareAusfuellenJN };
                erfassungsfeldAnlagenErfassen.UpdateNoetig = true;
                erfassungsfeldInfoRisikopruefungAnlagen.KindInfos.Insert(0, erfassungsfeldAnlagenErfassen);
            }
            return erfassungsfeldInfoRisikopruefungAnlagen;
        }

        /// <summary>
        /// Gibt die Erfassungselemente für das Weitere Vorgehen zurück
        /// </summary>
        /// <returns>Erfassungselemente für das Weitere Vorgehen</returns>
        private List<BT_ErfassungsfeldInfo> GetErfassungsfelderWeiteresVorgehen()
        {
            List<BT_ErfassungsfeldInfo> erfassungsfeldInfos = new List<BT_ErfassungsfeldInfo>();

            // The block is built when the check button was pressed or the result is to be kept;
            // only otherwise is the stored result deleted and nothing returned.
            if (PruefenButtonGedrueckt || !PruefergebnisLoeschen)
            {
                BT_ErfassungsfeldInfo erfassungsInfoWeiteresVorgehen = BT_ErfassungsfeldFabrik.InfoOberpunkt("WeiteresVorgehen", "Weiteres Vorgehen");
                erfassungsInfoWeiteresVorgehen.Uid = "WeiteresVorgehen";

                // The block is framed only while no attachment question is open, so the frame
                // shows on one group at a time.
                if (!AnlagenOffen)
                {
                    erfassungsInfoWeiteresVorgehen.AddKennzeichen(BT_Kennzeichen.MitRahmen);
                }

                BT_BLAntragLebenOF blAntragLebenOF = new BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
                // Children come in this order: protocol fields, module-change fields, then the
                // request fields.
                erfassungsInfoWeiteresVorgehen.KindInfos.AddRange(blAntragLebenOF.GetErfassungsfelderProtokoll());
                erfassungsInfoWeiteresVorgehen.KindInfos.AddRange(GetErfassungsfelderModulwechsel());
                erfassungsInfoWeiteresVorgehen.KindInfos.AddRange(GetErfassungsfelderAnfrageGD());

                // A block without children is left out, so the caller may receive an empty list.
                if (erfassungsInfoWeiteresVorgehen.KindInfos.Count > 0)
                {
                    erfassungsfeldInfos.Add(erfassungsInfoWeiteresVorgehen);
                }
            }
            else
            {
                // The as-cast passes the current TAA only when it is a BT_Antrag, else null;
                // FehlerBeimHochladen is reset together with the deleted result.
                BT_LebenBasis.LoescheErgebnisRisikopruefung(TAA as BT_Antrag);
                FehlerBeimHochladen = false;
            }
            
            return erfassungsfeldInfos;
        }
    }
}
