/*
 * Runs the web-service pre-inquiry (Vorabanfrage) of the underwriting check for a life application
 * and records on the application that it is a pre-inquiry. If there is no stored case and the
 * first insured person's data or health questionnaire is missing, the method loads a template
 * offer and returns early. Otherwise it restores the stored Compass case or creates one, adds the
 * risk data, and fills the risk questions for each insured person in turn. Persons whose fill is
 * aborted get their other health questions locked. Any failure ends an open Compass session before
 * the shared error handling runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using System.Xml.Serialization;

using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : SYRIVO.Net.BL.Antrag.BT_BLAntrag
    {
        /// <summary>
        /// Methode befüllt die Voranfrage am Webservice.
        /// </summary>
        /// <param name="_formulare">Zusatzfragen inbegriffen?</param>
        /// <param name="_programmEinstieg">programmEinstieg</param>
        /// <param name="_equot">equot</param>
        public void FuelleVorabanfrageWS(bool _formulare, ref bool _programmEinstieg, bool _equot = false, bool _inhaus = false, bool _neuesProdukt = false)
        {
            // Each insured person gets one underwriting pass; index 0 is read further down only
            // when the list has entries.
            List<SYRIVO.Net.DM.Bipro.Partner.BT_Person> tempListVersichertePersonen = GetVersichertePersonen();
            List<List<String>> _rueckmeldungenVPAntraege = new List<List<string>>();
            bool risikoInSichtnehmen = true;
            Case tempCase = null;

            BT_Antragspruefung antragspruefung = null;
            // Reuses the first BT_Antragspruefung among the additional application data, or adds a
            // new one, so the flag and stored technical data below always have a holder.
            if (Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>().Count() == 0)
            {
                antragspruefung = new BT_Antragspruefung();
                this.Antrag.ZusaetzlicheAntragsdaten.Add(antragspruefung);
            }
            else
            {
                antragspruefung = this.Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>().FirstOrDefault();
            }

            antragspruefung.Voranfrage = true;

            // Null only when there are no insured persons, which the entry check below already
            // treats as a reason to start from the template.
            List<BT_Fragenkomplex> tempFragenKomplexe = tempListVersichertePersonen.Count > 0 ? SucheErstelleRisikopruefungFuerVP(tempListVersichertePersonen[0]) : null;

            // The entry check runs only when there is no stored case to restore, meaning empty
            // technical data or a failed deserialization from Base64.
            if (antragspruefung.technischeDaten == null || antragspruefung.technischeDaten.Length <= 0 ||
                    !EntityBase<Case>.Deserialize(KonvertBase64ByteZuString(antragspruefung.technischeDaten), out tempCase))
            {
                // Entry is needed if there is no insured person, the first one has no birth date,
                // or the questionnaire lacks the expected complex. That complex is "Gesundheit und
                // Risiko" of kind Sonstige normally, or "Inhaus" for in-house. The flag is only
                // ever set here, never cleared, so a caller passing true also takes the entry
                // branch.
                if(tempListVersichertePersonen.Count == 0 || tempListVersichertePersonen[0].Geburtsdatum == null ||
                    (tempFragenKomplexe != null && (tempFragenKomplexe.Count == 0 ||
                    !tempFragenKomplexe.Any(_f => ((_f.ArtID == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Sonstige && !_inhaus && _f.Bezeichnung == "Gesundheit und Risiko") || (_inhaus && _f.Bezeichnung == "Inhaus"))))))
                {
                    _programmEinstieg = true;
                }
            }

            #region Prüfen, ob die Risikoprüfung berücksichtigt werden muss
            if(tempFragenKomplexe != null && tempFragenKomplexe.Any())
            {
                List<BT_EinfacheFrage> letzteFragen = SucheLetzteAktualisierteFragen(tempFragenKomplexe);
                // Because && binds tighter than ||, the risk check is skipped in three cases:
                // nothing was updated and no element carries a "Loeschen" marker, only one of
                // "Körpergröße " or "Gewicht " was updated, or exactly these two were updated.
                if (letzteFragen.Count == 0 &&
                    !tempFragenKomplexe.Any(r => r.Element.Any(e => e.LiefereTechnischeInfo("Loeschen") != null)) ||
                     (letzteFragen.Count == 1 && letzteFragen.Any(_a => _a.Text == "Körpergröße " || _a.Text == "Gewicht ")) ||
                     ((letzteFragen.Count == 2 && letzteFragen.Any(_a => _a.Text == "Körpergröße ")) &&
                      letzteFragen.Any(_a => _a.Text == "Gewicht ")))
                {
                    risikoInSichtnehmen = false;
                }
            }

            #endregion
            if (_programmEinstieg)
            {
                // The policyholder's data is read from this clone taken before the template is
                // opened, and the clone later becomes Daten.
                BT_TAA taaNew = TAA.Clone() as BT_TAA;
                if (taaNew != null)
                {
                    StringReader xml = null;
                    if (_inhaus)
                    {
                        xml =
                        new StringReader(ResourceCompass.Einstieg_VorabanfrageInhausWS);
                    }
                    else
                    {
                        xml =
                        new StringReader(ResourceCompass.Einstieg_VorabanfrageWS);
                    }

                    // The embedded template XML is turned into UTF-8 bytes because AngebotOeffnen
                    // reads from a stream.
                    MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml.ReadToEnd()));
                    AngebotOeffnen(stream);
                    BT_Person personTemp = taaNew.GetVersicherungsnehmerAlsPerson();
                    // Copies sex, occupation, birth date and additional partner data from
                    // VersicherungsNehmerAlsPerson onto the clone's policyholder before the clone
                    // is assigned to Daten.
                    personTemp.Geschlecht = VersicherungsNehmerAlsPerson.Geschlecht;
                    personTemp.Berufstaetigkeit = VersicherungsNehmerAlsPerson.Berufstaetigkeit;
                    personTemp.Geburtsdatum_DateTime = VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime;
                    personTemp.ZusaetzlichePartnerdaten = VersicherungsNehmerAlsPerson.ZusaetzlichePartnerdaten;
                    Daten = taaNew.Clone() as BT_TAA;
                }

                tempListVersichertePersonen = GetVersichertePersonen();
                // Indexes position 0 without a count check, relying on the template having
                // supplied an insured person.
                tempFragenKomplexe = SucheErstelleRisikopruefungFuerVP(tempListVersichertePersonen[0]);
                return;
            }
            // The service call is made only if the risk check matters, forms are requested, or the
            // product is new.
            if (risikoInSichtnehmen || _formulare || _neuesProdukt)
            {
                try
                {
                    if (antragspruefung.technischeDaten == null || antragspruefung.technischeDaten.Length <= 0 ||
                        !EntityBase<Case>.Deserialize(KonvertBase64ByteZuString(antragspruefung.technischeDaten), out tempCase))
                    {
                        tempCase = erstelleCompassFall(false, false, true, false, false);
                    }
                    // Starts at 10 and is passed by ref to ErgaenzeRisikodaten and to every
                    // FuelleRisiko call, so later persons see the value left by earlier ones.
                    int stufeFallId = 10;

                    try
                    {
                        #region Die Daten für den Prozess bereitstellen, Person 1, Freizeitfaktor, usw
                        // When the risk data cannot be completed, every insured person's other
                        // health questions are locked and the method ends without filling any
                        // risk.
                        if (!ErgaenzeRisikodaten(ref tempCase, false, false, ref stufeFallId, _equot, true))
                        {
                            foreach (BT_Person person in tempListVersichertePersonen)
                            {
                                tempFragenKomplexe = SucheErstelleRisikopruefungFuerVP(person);
                                SperrtAndereGesundheitsfragen(tempFragenKomplexe);
                            }
                            return;
                        }
                    }
                    #endregion
                    catch (Exception _ex)
                    {
                        throw _ex;
                    }

                    if (tempCase != null)
                    {
                        // Starts at -1 so the first increment gives 0; the label becomes "1. VP"
                        // for the first person, "2. VP" for the second, and so on.
                        int _vpID = -1;
                        foreach (BT_Person person in tempListVersichertePersonen)
                        {
                            _vpID++;
                            bool _eingabeAngepasst = false;
                            tempFragenKomplexe = SucheErstelleRisikopruefungFuerVP(person);
                            // The lock flag is cleared first, so a person locked in an earlier run
                            // can be answered again.
                            LoescheSperrenFlag(tempFragenKomplexe);
                            string _buttonName = person.NamensString(false);
                            _buttonName = (_vpID + 1) + ". VP";

                            // With _formulare set, the loop only clears locks and fills nothing.
                            if (!_formulare)
                            {

                                #region Antrag spezifische Fragen
                                _eingabeAngepasst = false;
                                // Adds one feedback list per person filled, so its index matches
                                // _vpID.
                                _rueckmeldungenVPAntraege.Add(new List<string>());
                                {
                                    AbbruchGruende rueckfrageFreizeitfaktorSchwellenLand =
                                        FuelleRisiko(ref tempFragenKomplexe, ref tempCase, ref _eingabeAngepasst, _buttonName, ref stufeFallId, false, PosAnfrageTyp.VorabAnfrageEQuot);
                                    bool _loeschungAngepasst = false;
                                    // Deletions are applied after every fill, whether or not it
                                    // was aborted.
                                    LoescheAusFragenKomplex(ref tempFragenKomplexe, ref _loeschungAngepasst, ref tempCase);

                                    // Any abort reason other than OK clears the updated markers,
                                    // locks the remaining health questions for this person and
                                    // continues with the next one.
                                    if (rueckfrageFreizeitfaktorSchwellenLand != AbbruchGruende.OK)
                                    {
                                        LoeschenAktualisiertKennzeichen(ref tempFragenKomplexe);
                                        SperrtAndereGesundheitsfragen(tempFragenKomplexe);
                                        continue;
                                    }
                                    else if(!_inhaus)
                                        AnlegenWeitererRisiken(ref tempFragenKomplexe);
                                }                                
                                #endregion
                            }
                        }
                    }
                }
                catch (Exception _ex)
                {
                    // The session is ended only when a key exists. Exceptions rethrown by the
                    // inner catch also arrive here, and the case passed on may still be null.
                    if (!String.IsNullOrEmpty(compassSessionKey)) { BeendeCompassSitzung(); }
                    FehlerfallBehandlung(tempCase, _ex);
                }
            }
        }
    }
}
