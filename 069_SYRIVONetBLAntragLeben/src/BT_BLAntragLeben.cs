/*
 * Builds the Compass-related parts of the life application business logic on top of BT_BLAntrag.
 * The constructors set the Compass mode flag, and the webservice constructor also caches a session
 * key and a token from the technical data. ErzeugeBiPROFrageFuerSuche turns a list of search
 * candidates into a follow-up choice question and places it directly after the original question
 * in that question's element list. CompassResponseDeserialisierenUndPruefen parses a socket reply
 * and throws BT_Exception when the reply cannot be read or reports errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        private bool ersterAufruf;
        /// <summary>
        /// Filled from the technical data key "SessionKey" only by the constructor taking the
        /// webservice flag, and reset to an empty string by Dispose.
        /// </summary>
        private string compassSessionKey;
        private string nvgToken;

        private Dictionary<string, string> idAenderungen;
        /// <summary>
        /// Kommuniktion mit Compass per Webservice toggeln?
        /// </summary>
        public bool CompassAufrufUeberWebservice { get; set; }
        /// <summary>
        /// Es gab mindestens eine Fehlermeldung aus Compass-Risikoprüfung. 
        /// Textinhalt parken und für ff. Nachricht an VU verwenden
        /// für Reisekrankenversicherung
        /// </summary>
        public string FehlerAusRisikoprüfung { get; set; }

        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_BLAntragLeben() : base() { ersterAufruf = true; CompassAufrufUeberWebservice = false; }

        /// <summary>
        /// Konstruktor mit Geschäftsvorgang
        /// </summary>
        /// <param name="_daten"></param>
        protected BT_BLAntragLeben(BT_Geschaeftsvorgang _daten) : base(_daten) { ersterAufruf = true; CompassAufrufUeberWebservice = false; }

        /// <summary>
        /// konstruktor für die Methode PruefVUonline
        /// </summary>
        /// <param name="_daten"></param>
        /// <param name="_compassAufrufWS"></param>
        protected BT_BLAntragLeben(BT_Geschaeftsvorgang _daten,bool _compassAufrufWS) : base(_daten)
        {
            ersterAufruf = true;
            CompassAufrufUeberWebservice = _compassAufrufWS;

            //SessionKey und NvgToken immer speichern
            compassSessionKey = TechnischeDaten.GetWertZuSchluessel("SessionKey");
            // Both values are read when the object is built, so later changes to TechnischeDaten
            // do not reach these fields.
            nvgToken = TechnischeDaten.GetWertZuSchluessel("NvgToken");           
        }



        #region IDisposable Members

        /// <summary>
        /// Clears only the session key; nvgToken and the other fields keep their values.
        /// </summary>
        public void Dispose()
        {            
            compassSessionKey = string.Empty;
        }

        #endregion Dispose

        #endregion Konstruktoren
 
        #region PRIVATE METHODEN
        private static void ErzeugeBiPROFrageFuerSuche(BT_EinfacheFrage _einfacheFrage, List<BT_Element> _elemente, List<candidate> _suchliste)
        {
            Int32 PositionInListe = -1;
            List<BT_Element> TailorElement = null;
            Int32 IndexInTailorliste = 0;

            if (_einfacheFrage == null)
                return;

            // Fills TailorElement with the list holding the question and PositionInListe with its
            // index; TailorElement stays null when the question is not found.
            BT_BLAntrag.SucheElementListeMitEinfacherFrage(_elemente, _einfacheFrage.FachlicheID, _einfacheFrage.TechnischeID, ref TailorElement,
                                      ref IndexInTailorliste, ref PositionInListe);

            // The new question keeps the TechnischeID and gets the FachlicheID prefixed with
            // "Suche ", so it can be told apart from the question it refines.
            BT_FrageWerteliste frageD = new BT_FrageWerteliste
            {
                FachlicheID = "Suche " + _einfacheFrage.FachlicheID,
                TechnischeID = _einfacheFrage.TechnischeID,
                Text = "Bitte präzisieren Sie die Eingabe",
                Optional = false,
                Erlaeuterung = _einfacheFrage.Erlaeuterung,
            };

            // The "Einstieg" info is tried with the first value and falls back to the second; when
            // neither exists, no entry-point info is copied.
            BT_WertMitID StandardVertriebsweg = _einfacheFrage.LiefereTechnischeInfo("Einstieg", "1974");

            if (StandardVertriebsweg == null)
                StandardVertriebsweg = _einfacheFrage.LiefereTechnischeInfo("Einstieg", "17661");

            if (StandardVertriebsweg != null)
                frageD.TechnischeInfo.Add(StandardVertriebsweg);

            frageD.AddTechnischeInfo("keinUpdate", "true"); 
            
            // Each candidate's text becomes one selectable value, in the order of the search list.
            foreach (candidate andy in _suchliste)
            {
                frageD.MoeglicherWert.Add(andy.text);
            }          

            // Takes the part of FachlicheID between the first ";" and the next "_". For example,
            // "A;8_x" gives "8", which selects "Erkrankung". Without a ";", IndexOf returns -1 and
            // the whole ID is used; without a "_", Substring throws ArgumentOutOfRangeException.
            // Codes with no branch below keep "Risiko".
            string Hilferuf = _einfacheFrage.FachlicheID.Substring(_einfacheFrage.FachlicheID.IndexOf(";") + 1);
            string Hilferuf1 = Hilferuf.Substring(0, Hilferuf.IndexOf("_"));
            string Antragsart = "Risiko";
            

            if (Hilferuf1 == "8")
            {
                Antragsart = "Erkrankung";
            }
            else if (Hilferuf1 == "26")
            {
                Antragsart = "Freizeitrisiko";
            }
            else if (Hilferuf1 == "31")
            {
                Antragsart = "Land";
            }
            else if (Hilferuf1 == "3")
            {
                Antragsart = "Gesellschaft";
            }
            else if (Hilferuf1 == "37")
            {
                Antragsart = "Medikament";
            }         
            else if (Hilferuf1 == "12")
            {
                Antragsart = "Berufsrisiko";
            }
            
            // These two fixed choices are always last, after the candidates, which lets the user
            // keep the typed term or type it again.
            frageD.MoeglicherWert.Add("eingegebenen Begriff beibehalten");
            frageD.MoeglicherWert.Add(Antragsart + " neu eingeben");

            // The count is at least two after the fixed choices, so TailorElement decides the
            // outcome: when it is null the built question is dropped.
            if (frageD.MoeglicherWert.Count > 0 && TailorElement != null)
            {
                // die Frage wird hinter der gefundenen Frage eingefügt, sonst angehängt
                if (PositionInListe >= 0)
                {
                    // Inserting at index + 1 puts the new question directly after the one it
                    // refines; if the index is negative, it is appended at the end.
                    PositionInListe = PositionInListe + 1;
                    TailorElement.Insert(PositionInListe, frageD);
                }
                else
                {
                    TailorElement.Add(frageD);
                }
            }
        }

        #endregion PRIVATE METHODEN

        #region PRIVATE METHODEN


        /// <summary>
        /// On success, _response goes to the caller. Only an operationResult item is checked; any
        /// other item type returns without inspection.
        /// </summary>
        private void CompassResponseDeserialisierenUndPruefen(BT_BLCompassSocket _socketLightMode, out response _response)
        {
            // "&cr" markers are stripped from the raw buffer before XML deserialization.
            if (EntityBase<response>.Deserialize(_socketLightMode.getBuffer().Replace("&cr", ""), out _response))
            {
                if (_response.Item is operationResult)
                {
                    //Auswertung Antwort
                    operationResult result = _response.Item as operationResult;

                    // Return codes "0" and "1" are accepted. Any other code raises an error only
                    // if a concrete error is found below.
                    if (result.returnCode != "0" && result.returnCode != "1")
                    {
                        //Fehler aufgetreten, Inhalt protokollieren und weiterwerfen
                        String meldung = "Bei einer Datenbank-Anfrage ist ein Fehler aufgetreten: ";

                        bool FehlerVorhanden = false;

                        // Return-Code 2 mit Fehler 270: Angaben zu Geschlecht, Größe oder Gewicht fehlen
                        if (result.returnCode == "2")
                        {

                            // Error 270 under return code 2 replaces the whole message, generic
                            // prefix included, with a hint about gender, height and weight, and
                            // the other errors are not listed.
                            if (result.errorDescription.Any(_e => _e.errorCode == "270"))
                            {
                                FehlerVorhanden = true;
                                meldung = "Bitte prüfen Sie, ob Sie das Geschlecht, sowie Größe und Gewicht vollständig erfasst haben";
                            }
                        }

                        //sonst alle Fehler der Antwort in die Meldung übernehmen
                        if (!FehlerVorhanden)
                        {

                            // Example: return code "3" with errors (0, "ok") and (15, "x") gives
                            // the prefix, "Return-Code: 3" and one line "Error-Code: 15;
                            // Error-Text: x"; the code-0 entry is skipped.
                            meldung += "Return-Code: " + result.returnCode + Environment.NewLine;
                            foreach (errorDescription error in result.errorDescription)
                            {
                                if (error.errorCode != "0")
                                {
                                    meldung += "Error-Code: " + error.errorCode + "; " + "Error-Text: " + error.errorText + Environment.NewLine;
                                    FehlerVorhanden = true;
                                }
                            }

                        }


                        // A failing return code whose errors are all code "0", or whose list is
                        // empty, returns without an exception.
                        if (FehlerVorhanden)

                        {
                            throw new BT_Exception(BT_Basis.Fehler(BT_LogBereich.Compass, meldung, BT_ST_Meldung.CompassFehler, this.Daten));
                        }
                    }
                }
            }
            else
            {
                String meldung = "Compass-Antwort konnte nicht deserialisiert werden!" + Environment.NewLine;

                IBT_Meldung severity2Exception = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Systemfehler,
                                                                          null, meldung);

                BT_Exception ex = new BT_Exception(severity2Exception);
                // Unlike the Compass error path, this case is logged here together with a memory
                // stream of TAA before the exception is thrown.
                Log4BT.Fehler(BT_LogBereich.Letztes_Recht, ex, severity2Exception.Text, BT_AllgemeineFunktionen.GetMemoryStream(this.TAA));

                throw ex;
            }
        }


        #endregion PRIVATE METHODEN
    }
}
