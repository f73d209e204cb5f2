/*
 * Translates between the BiPRO question model (BT_EinfacheFrage and its subtypes,
 * BT_Gliederungspunkt) and the web-service question objects (question, answer, value, selection,
 * textInput, relation) used for the Compass risk check. Most helpers cut composite IDs at the last
 * '#' and at the first or last '_'. The pieces (case-object ID, element ID and suffix codes such
 * as _115 or _161) are then recombined into technical and professional IDs. AddZusatzInfoFuerFrage
 * stores QuestionID, ScreenID and ValueID on a question, and GetAnswersAusEinfachefrage and
 * getScreenID later read QuestionID and ValueID back, so those values are only there once it has
 * run. The error helpers write "Fehler" and expander hints into technical info, and RisikoPruefung
 * makes sure a BT_Antragspruefung entry exists on TAA before delegating to the web-service check
 * or the local one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;


namespace SYRIVO.Net.BL.AntragLeben
{
	/// <summary>
	/// Die SYRIVO-Antrag-Klasse stellt alle Funktionen bereit, die beim Bearbeiten von Bipro-Anträgen, 
	/// wie z.B. das Übertragen von Daten und Aufruf der Tarifierung, benötigt werden.
	/// Sowohl beim Übertragen der Daten, als auch beim Aufruf der Tarifierung wird ein 
	/// zugehöriges Bipro-Antrag-Objekt benutzt (TAA). So sollte dieses Objekt aus serialisierten-Daten beim
	/// Aufruf der Tarifierung hergestellt werden. TAA ist das einzige Objekt, was als serialisiertes Objekt
	/// angeliefert wird.
	/// Falls andere serialisierte Objekte angeliefert wurden, liegt ein fehlerhafter Aufruf vor.
	/// </summary>
	public partial class BT_BLAntragLeben : BT_BLAntrag,IDisposable
	{
		/// <summary>
		/// Builds a ';'-joined list of "TypeId_Id" keys for the case objects a web-service field
		/// relates to: an optional person key (prefix "27_"), the case object named in the ID, and
		/// a key derived from the ID's last segment. Example: _id "A#7_3_115" gives row part
		/// "7_3_115", suffix "115" and case-object ID "7"; if case object 7 exists with TypeId "T",
		/// sc becomes "T_7". The part after the last '#' must contain '_', otherwise the Substring
		/// with length -1 throws.
		/// </summary>
		private static string ErmittleCaseObjWS(Case _sourceCase, string _cotyid, string _id, string _personid = null, selection _selectionInput = null)
		{
			var zw = string.Empty;
			var sc = string.Empty;
			var col = string.Empty;
			var zeileStufe2 = _id.Substring(_id.LastIndexOf("#")+1);
			var tmp = zeileStufe2.Substring(zeileStufe2.LastIndexOf("_") + 1);
			var caseobjidTMP = zeileStufe2.Substring(0, zeileStufe2.IndexOf("_"));

			// The person key is set only when the case really holds a CaseObject with that ID; an
			// unknown _personid is ignored.
			if (_personid != null)
			{
                if (_sourceCase.Items.OfType<CaseObject>().Any(i => i.Id == _personid))
				{
					zw = "27_" + _personid;
				}
			}
			// When the selection has exactly one value whose id equals value1 + "_" + the row's
			// case-object ID, the case object is taken from the selection's own ID instead.
			// "_115_A" is removed and the last '_' segment is used, so "S#1_9_115_A" yields "9".
			if (!string.IsNullOrEmpty(caseobjidTMP) && _selectionInput != null && _selectionInput.value.Count == 1 && _selectionInput.value.Any(v=>v.id == v.value1 + "_" + caseobjidTMP))
			{
				var tmp1 = _selectionInput.id.Replace("_115_A", "");
				caseobjidTMP = tmp1.Substring(tmp1.LastIndexOf("_") + 1); 
			} 
			if (caseobjidTMP != null)
			{
				var caseobj = _sourceCase.Items.OfType<CaseObject>().FirstOrDefault(i => i.Id == caseobjidTMP);
				if (caseobj != null)
				{
					sc = caseobj.TypeId + "_" + caseobj.Id;
				}
			}

			// Whether this lookup for the suffix returns an object decides which of the two return
			// forms below is used.
			var comesFrom = new CaseObject().LiefereCaseObjectMitSchluesselAttributId(tmp);

			// col needs at least two underscores in the row part. Its middle is everything between
			// the first and last '_', so "7_3_115" gives "3" and "7_3_4_115" gives "3_4", prefixed
			// with the returned object's TypeId.
			if (comesFrom != null && zeileStufe2.IndexOf("_") != zeileStufe2.LastIndexOf("_"))
			{
				var tmp1 = zeileStufe2.Substring(zeileStufe2.IndexOf("_")+1, zeileStufe2.LastIndexOf("_") - zeileStufe2.IndexOf("_")-1);
				col = comesFrom.TypeId + "_" + tmp1;
			}

			// In this branch empty parts still keep their ';', so when no matching case object is
			// found the result is ";" + col.
			if (comesFrom != null)
			{
				if (string.IsNullOrEmpty(zw)) 
				{
					return sc + ";" + col;
				}
				// If the person prefix already refers to the case object, sc is left out so the
				// same object is not listed twice.
				if (zw == "27_" + caseobjidTMP)
				{
					return zw + ";" + col; 
				}
				return zw + ";" + sc + ";" + col;
			}
			// Without that object only zw and sc count; zw with an empty sc is not enough and
			// falls through to the fallback, dropping the person key.
			var ergebnis = string.Empty;
			if (!string.IsNullOrEmpty(zw) && !string.IsNullOrEmpty(sc))
			{
				ergebnis = zw + ";" + sc;
			}
			else if (string.IsNullOrEmpty(zw) && !string.IsNullOrEmpty(sc))
			{
				ergebnis = sc;
			}
			else
			{
				// The fallback joins _cotyid with the text between the last '#' and the last '_'
				// of _id: cotyid "C" and "A#7_3_115" give "C_7_3".
				ergebnis = _cotyid + "_" + _id.Substring(_id.LastIndexOf("#") + 1, _id.LastIndexOf("_") - _id.LastIndexOf("#") - 1);
			}
	
            return ergebnis;
		}

        /// <summary>
        /// Returns the group ID before the first '#' of the question ID when any person has an item
        /// with exactly that ID, otherwise an empty string. Persons are searched in list order. A
        /// question ID without '#' makes the Substring throw.
        /// </summary>
        private static string getScreenID(List<person> _personen, string _questionId)
        {
            var groupid = _questionId.Substring(0, _questionId.IndexOf("#"));

            item item = null;

            // The first person that has a matching item wins.
            foreach (var p in _personen)
            {
                item = p.item.FirstOrDefault(i => i.id == groupid);
                if (item != null)
                {
                    break;
                }
            }

            if (item == null)
            {
                return string.Empty;
            }

            return item.id;
        }

        /// <summary>
        /// Ermittelt die ID des gerade in Bearbeitung stehenden Screens
        /// </summary>
        /// <param name="_personen">Personenelement mit allen Screens</param>
        /// <param name="_frage">Frage, bei der die Screen-ID ermittelt werden soll</param>
        /// <returns>ScreenID</returns>
        private static string getScreenID(List<person> _personen, BT_Element _frage)
        {
            // QuestionID is the entry written by AddZusatzInfoFuerFrage.
            var questionId = _frage.LiefereTechnischeInfoVonId("QuestionID");
            return getScreenID(_personen, questionId);
        }


        /// <summary>
        /// Converts the user's answer to a BiPRO question into a single web-service answer keyed by
        /// the stored QuestionID; without a QuestionID the returned list is empty. The value format
        /// depends on the first matching question type in the chain below. _fragedauer only matters
        /// for period questions, where it supplies the duration.
        /// </summary>
        private static List<answer> GetAnswersAusEinfachefrage(BT_EinfacheFrage _frage, BT_FrageZahlMitEinheit _fragedauer = null)
        {
            var answerList = new List<answer>();
            var answer = new answer();
            var questionId = _frage.LiefereTechnischeInfoVonId("QuestionID");
            var valueId = _frage.LiefereTechnischeInfoVonId("ValueID");
            if (questionId != null)
            {
                var unitID = _frage.LiefereTechnischeInfoVonId("UnitID");
                answer.question = questionId;
                var fragewertelisteMitID = _frage as BT_FrageWertelisteMitID;
                var fragewerteliste = _frage as BT_FrageWerteliste;
                var frageZeitraum = _frage as BT_FrageZeitraum;
                var frageDatum = _frage as BT_FrageDatum;
                var frageZahl = _frage as BT_FrageZahl;
                var frageZahlMitEinheit = _frage as BT_FrageZahlMitEinheit;
                var frageJaNein = _frage as BT_FrageJaNein;
                var frageText = _frage as BT_FrageText;
                var answerValuesList = new List<value>();

                // A missing decision is sent like "no": id "0", value "nein"; a true decision
                // becomes "True", which lowercases to "true".
                if (frageJaNein != null)
                {
                    var erg = frageJaNein.AntwortJaNein?.Entscheidung == null ? "" : frageJaNein.AntwortJaNein.Entscheidung.Value.ToString();
                                
                    var answervalue = new value();
                    if (erg.ToLower() == "true")
                    {
                        answervalue.id = "1";
                        answervalue.value1 = "ja";
                    }
                    else
                    {
                        answervalue.id = "0";
                        answervalue.value1 = "nein";
                    }
                    answerValuesList.Add(answervalue);
                                
                }
                else if (frageText != null)
                {
                    // Text values are added only when an answer object exists; otherwise the
                    // answer goes out with an empty value list.
                    if (((BT_FrageText)_frage).AntwortText != null)
                    {
                        var answervalue = new value
                        {
                            id = valueId,
                            value1 = ((BT_FrageText) _frage).AntwortText.Freitext
                        };
                        answerValuesList.Add(answervalue);
                    }
                }
                else if (fragewertelisteMitID != null)
                {
                    // Each chosen entry's Wert is used as the id, and its display text is looked
                    // up in the question's own WertMitID list by matching ID. A chosen value with
                    // no such entry makes FirstOrDefault return null, and reading its Wert throws.
                    if (fragewertelisteMitID.AntwortWertelisteMitID != null && fragewertelisteMitID.AntwortWertelisteMitID.WertMitID.Any())
                    {
                        foreach (var wert in fragewertelisteMitID.AntwortWertelisteMitID.WertMitID)
                        {
                            var answervalue = new value
                            {
                                id = wert.Wert,
                                value1 = fragewertelisteMitID.WertMitID.FirstOrDefault(w => w.ID == wert.Wert).Wert
                            };
                            answerValuesList.Add(answervalue);
                        }
                    }
                }
                else if (fragewerteliste != null)
                {
                    // Plain list entries carry only the id, with nothing in value1.
                    if (fragewerteliste.AntwortWerteliste != null && fragewerteliste.AntwortWerteliste.Listeneintrag.Any())
                    {
                        foreach (var wert in fragewerteliste.AntwortWerteliste.Listeneintrag)
                        {
                            var answervalue = new value
                            {
                                id = wert
                            };
                            answerValuesList.Add(answervalue);
                        }
                    }
                }
                else if (frageZeitraum != null)
                {
                    // The period is sent as "from;to;number;unit-id", with number and unit ID
                    // taken from _fragedauer. Every missing part becomes a placeholder, so an
                    // unanswered period gives "??.??.????;??.??.????;??;??".
                    var von = frageZeitraum.AntwortZeitraum?.Von_DateTime != null ? frageZeitraum.AntwortZeitraum.Von_Datum : "??.??.????";
                    var bis = frageZeitraum.AntwortZeitraum?.Bis_DateTime != null ? frageZeitraum.AntwortZeitraum.Bis_Datum : "??.??.????";
                    var zahl = (_fragedauer != null && _fragedauer.AntwortZahlMitEinheit != null && _fragedauer.AntwortZahlMitEinheit.WertMitID != null ? _fragedauer.AntwortZahlMitEinheit.WertMitID.ID : "??");
                    var einheit = _fragedauer?.AntwortZahlMitEinheit?.Zahl != null ? _fragedauer.AntwortZahlMitEinheit.Zahl.ToString() : "??";
                    var answervalue = new value
                    {
                        id = valueId,
                        value1 = von + ";" + bis + ";" + einheit + ";" + zahl
                    };
                    answerValuesList.Add(answervalue);
                }
                else if (frageDatum != null)
                {
                    // Dates use the same placeholder when unset, while the number types below fall
                    // back to an empty string.
                    var answervalue = new value
                    {
                        id = valueId,
                        value1 = frageDatum.AntwortDatum?.Datum_DateTime != null ? frageDatum.AntwortDatum.Datum_Datum : "??.??.????"
                    };
                    answerValuesList.Add(answervalue);
                }
                else if (frageZahl != null)
                {
                    var answervalue = new value
                    {
                        id = valueId,
                        value1 = frageZahl.AntwortZahl?.Zahl != null ? frageZahl.AntwortZahl.Zahl.Value.ToString() : ""
                    };
                    answerValuesList.Add(answervalue);
                }
                else if (frageZahlMitEinheit != null)
                {
                    var answervalue = new value
                    {
                        id = valueId,
                        value1 = frageZahlMitEinheit.AntwortZahlMitEinheit?.Zahl != null ? frageZahlMitEinheit.AntwortZahlMitEinheit.Zahl.Value.ToString() : ""
                    };
                    answerValuesList.Add(answervalue);
                }

                // The question's UnitID, if present, is copied onto every value of the answer.
                if (!string.IsNullOrEmpty(unitID))
                {
                    foreach (var antwort in answerValuesList)
                    {
                        antwort.unit = unitID;
                    }
                }

                answer.value = answerValuesList;
                answerList.Add(answer);

            }

            return answerList;
        }

        /// <summary>
        /// Wraps a text input in a question for the given relation. catyID and cotyID are the parts
        /// after the last '#' of the relation ID and the input ID, so "R#5" and "I#7_3_115" give
        /// "5" and "7_3_115".
        /// </summary>
        private static question GetQuestionAusRelation(relation _relation, textInput _textInput)
        {
            return new question()
            {
                text = _relation.text,
                id = _textInput.id,
                Items = new List<object>() { _textInput },
                catyID = _relation.id.Substring(_relation.id.LastIndexOf("#") + 1),
                cotyID = _textInput.id.Substring(_textInput.id.LastIndexOf("#") + 1),
                order = _relation.order
            };
        }

        /// <summary>
        /// Works like the text-input overload, but for a selection, and also copies the selection's
        /// name.
        /// </summary>
        private static question GetQuestionAusRelation(relation _relation, selection _selection)
        {
            return new question()
            {
                text = _relation.text,
                name = _selection.name,
                id = _selection.id,
                Items = new List<object>() { _selection },
                catyID = _relation.id.Substring(_relation.id.LastIndexOf("#") + 1),
                cotyID = _selection.id.Substring(_selection.id.LastIndexOf("#") + 1),
                order = _relation.order
            };
        }

        /// <summary>
        /// Derives the technical ID of a web-service question from the part of its ID after the
        /// last '#'. Risk input fields directly return the ID suffix of their first textInput.
        /// Otherwise, when the professional ID does not contain the leading case-object ID and a
        /// disease selection is given, that leading ID is swapped for the one in the selection's
        /// ID. Example: "7_3_115" with selection "S#1_9_115_A" becomes "9_3_115".
        /// </summary>
        private static string GetTechnischeID(question f,string fachlicheId, selection _erkrankungselection)
        {
            var technischeID = string.Empty;

            // This part must contain '_', because the leading case-object ID is cut at the first
            // '_' before any other check, even for risk fields.
            technischeID = f.id.Substring(f.id.LastIndexOf("#") + 1);

                //Antwort-Information für unechte Frage...demnach für den Freitext
            var tmpId = technischeID.Substring(0, technischeID.IndexOf("_"));
                //Für den Freitext in den Risikozeilen muss die CaseObjekt-ID übertragen werden   #CaseObjekt-ID_Element
            if (IstRisikoEingabeFeld(f))
            {
                // The risk check above receives f as an object, so it searches the question's
                // items recursively for the risk codes.
                var inputfeld = f.Items.OfType<textInput>().FirstOrDefault();
                if (inputfeld != null)
                {
                    return inputfeld.id.Substring(inputfeld.id.LastIndexOf("#") + 1);
                }
            }

            if (!fachlicheId.Contains(tmpId) && _erkrankungselection != null)
            {
                var tmp = _erkrankungselection.id.Replace("_115_A", "");
                technischeID = tmp.Substring(tmp.LastIndexOf("_") + 1) + technischeID.Substring(tmpId.Length);
            }

            return technischeID;
        }

        /// <summary>
        /// Builds the professional ID from the last '_' segment of _frageId, the word "caseObj" and
        /// the case-object keys from ErmittleCaseObjWS; "Q_12" with keys "C_7_3" gives
        /// "12caseObjC_7_3". The part of the relation's addCommand after its last '#' is passed on
        /// as the person ID; null is passed when there is no relation or no command.
        /// </summary>
        private static string GetFachlicheID(relation _relation, question f, Case _sourceCase, selection _erkrankungselection, string _frageId)
        {
            string caseobjid;
            string relationCaseobjId = null;
            if (_relation != null && !string.IsNullOrEmpty(_relation.addCommand))
            {
                relationCaseobjId = _relation.addCommand.Substring(_relation.addCommand.LastIndexOf("#") + 1);
            }


            caseobjid = ErmittleCaseObjWS(_sourceCase, f.cotyID, f.id, relationCaseobjId, _erkrankungselection);

            return _frageId.Substring(_frageId.LastIndexOf("_") + 1) + "caseObj" + caseobjid;
        }

        /// <summary>
        /// Stores the IDs that GetAnswersAusEinfachefrage and getScreenID later read back; ValueID
        /// is written only when non-empty.
        /// </summary>
        private static void AddZusatzInfoFuerFrage(BT_EinfacheFrage _frage, string _questionId, string _valueId, string _screenId)
        {
            _frage.AddTechnischeInfo("QuestionID", _questionId);
            _frage.AddTechnischeInfo("ScreenID", _screenId);
            if (!string.IsNullOrEmpty(_valueId))
            {
                _frage.AddTechnischeInfo("ValueID", _valueId);
            }
        }
        /// <summary>
        /// Fehlerbehandlung, falls beim letzen Weg durch die Compass-Tarifierungs-Fragen ein Fehler erkannt wurde
        /// Des Weiteren Überprüfung, ob die Eingabe bei einem Textfeld zu lang war
        /// </summary>
        /// <param name="_frage">BiPRO-Frage</param>
        /// <param name="_question">Antwort von Compass-Frage</param>
        /// <param name="_gliderungspunkt">Gliederungspunkt (Expander), wozu die BiPRO-Frage gehört</param>
        /// <param name="_verarbeitungFortsetzen">Wird auf false gesetzt, falls ein Fehler erkannt wurde und die Verarbeitung bei Compass sofort beendet werden muss</param>
        /// <returns>Entweder wird null oder der Abbruchgrund zurückgegeben.</returns>
        private static AbbruchGruende? FehlermeldungBehandlung(BT_EinfacheFrage _frage,object _question, BT_Gliederungspunkt _gliderungspunkt, ref bool _verarbeitungFortsetzen)
        {
            // The error flag is read by reflection, so any object with an "error" property works.
            // Its string form must equal "true" exactly, and a missing property or a null value
            // makes this line throw.
            if (_question.GetType().GetProperty("error").GetValue(_question, null).ToString() == "true")
            {
                // The flag is only ever set to false, never back to true, and stays untouched when
                // null is returned.
                _verarbeitungFortsetzen = false;
                if (_gliderungspunkt != null)
                {
                    _gliderungspunkt.AddTechnischeInfo("ExpanderOeffnen","true");
                }
                // When FrageHatAntwort reports no answer, the "must not be empty" message is added
                // and the result is FehlerhafteEingabe.
                if (!FrageHatAntwort(_frage))
                {
                    
                    FuegtFehlermeldungFuerEinfacheFrageHinzu(_frage, _gliderungspunkt);
                    return AbbruchGruende.FehlerhafteEingabe;
                }
                var q = _question as textInput;
                var fragetext = _frage as BT_FrageText;
                // The too-long case applies only to text questions whose value sent to Compass
                // equals the current free text and whose length exceeds the field's columns; for
                // example, 120 characters with columns "100" qualifies. columns is parsed only
                // after the earlier conditions hold.
                if (fragetext != null 
                    && q != null 
                    && q.value != null 
                    && q.value.value1 == fragetext.AntwortText.Freitext 
                    && fragetext.AntwortText.Freitext.Count() > Int32.Parse(q.columns))
                {
                    var fehler = _gliderungspunkt != null ? _gliderungspunkt.Text + ": " : string.Empty;
                    // The question text is cut to its first 30 characters for the message.
                    fehler += "Eingabe des Felds " + (_frage.Text.Length > 30 ? _frage.Text.Substring(0, 30) : _frage.Text) + "... ist möglicherweise zu lang. Bitte verkürzen Sie Ihre Eingabe.";

                    
                    _frage.AddTechnischeInfo("Fehler", fehler);
                    // Expander auf alle Fälle öffnen
                    _frage.RemoveTechnischeInfo("NurAnzeige");
                    _frage.RemoveTechnischeInfo("Verarbeitet");
                    return AbbruchGruende.EingabeZuLange;
                }
                // die Fehlermeldung ist (möglicherweise) schon im LetzterWegCompassFrage generiert worden

                return AbbruchGruende.EingabeNichtGesendet;
            }

            return null;

        }
        /// <summary>
        /// Returns null when no question complex is given; otherwise the search by the question's
        /// professional and technical ID decides the result.
        /// </summary>
        private static  BT_Gliederungspunkt GetGliederungspunkt(BT_Fragenkomplex _fragenKomplex, BT_EinfacheFrage _frage)
        {
            //Suche nach BT_Gliederungspunkt
            BT_Gliederungspunkt zuDurchsuchendesObjekt = null;
            if (_fragenKomplex != null)
            {
                zuDurchsuchendesObjekt = BT_BLAntrag.SucheGliederungspunktMitEinfacherFrage(_fragenKomplex, _frage.FachlicheID, _frage.TechnischeID);

            }
            return zuDurchsuchendesObjekt;
        }

        /// <summary>
        /// With section text "Gesundheit" and question "Hausarzt" the message is "Gesundheit: Das
        /// Feld Hausarzt darf nicht leer sein.". Texts over 30 characters are cut and end with
        /// "..." and no final period.
        /// </summary>
        private static void FuegtFehlermeldungFuerEinfacheFrageHinzu(BT_EinfacheFrage _frage, BT_Gliederungspunkt _gliderungspunkt)
        {
            var fehler = _gliderungspunkt != null ? _gliderungspunkt.Text + ": " : string.Empty;
            fehler += "Das Feld ";

            if (_frage.Text.Length > 30)
            {
                fehler += _frage.Text.Substring(0, 30) + "... darf nicht leer sein";
            }
            else
            {
                fehler += _frage.Text + " darf nicht leer sein.";
            }
            _frage.AddTechnischeInfo("Fehler", fehler);

        }

        /// <summary>
        /// Normalises the "&amp;cr;" marker in question texts. If " &amp;cr;" occurs anywhere,
        /// every "&amp;cr;" is removed, so "A &amp;cr;B&amp;cr;C" becomes "A BC"; otherwise each
        /// marker becomes a space, so "A&amp;cr;B" becomes "A B". A null text is set to empty.
        /// </summary>
        private static void SondereBehandlungFuerFrageText(BT_EinfacheFrage _frage)
        {
            // behandlung fragetext wegen cr 
            if (_frage.Text == null)
            {
                _frage.Text = string.Empty;
                return;
            }
            
            if (_frage.Text.Contains(" &cr;"))
            {
                _frage.Text = _frage.Text.Replace("&cr;", "");
            }
            else
            {
                _frage.Text = _frage.Text.Replace("&cr;", " ");
            }
           
        }

        /// <summary>
        /// For web-service objects a field counts as a risk field when a text input's ID contains
        /// "_115", "_163" or "_45" anywhere, or a selection's ID contains "_161". A question counts
        /// when any of its items does, checked recursively. Unlike the BT_EinfacheFrage overload,
        /// these are substring tests, not suffix tests.
        /// </summary>
        private static bool IstRisikoEingabeFeld(object _question)
        {
            // Textfelder 
            var textinput = _question as textInput;
            if (textinput != null)
            {
                if (textinput.id.Contains("_115") || textinput.id.Contains("_163") || textinput.id.Contains("_45"))
                {
                    return true;
                }
            }
            // Feld "Erkrankung, Beeinträchtigung"
            var selection = _question as selection;
            if (selection != null && selection.id.Contains("_161"))
            {
                return true;}
                
            var question = _question as question;
            if (question != null)
            {
                var items = question.Items;
                foreach (var o in items)
                {
                    if (IstRisikoEingabeFeld(o))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// For BiPRO questions the code must be the ID's suffix: a text question ending in "_115",
        /// "_163" or "_45", or a value list with IDs ending in "_161". Example: "7_3_115" has
        /// length 7 and "_115" at index 3, which equals 7 - 4. Any other question type returns
        /// false.
        /// </summary>
        private static bool IstRisikoEingabeFeld(BT_EinfacheFrage _frage)
        {
            if ((_frage as BT_FrageText) != null)
            {
                if ((_frage.TechnischeID.Contains("_115") 
                    && _frage.TechnischeID.LastIndexOf("_115") == _frage.TechnischeID.Count() - 4)
                    ||
                    (_frage.TechnischeID.Contains("_163")
                    && _frage.TechnischeID.LastIndexOf("_163") == _frage.TechnischeID.Count() - 4)
                    ||
                    (_frage.TechnischeID.Contains("_45")
                    && _frage.TechnischeID.LastIndexOf("_45") == _frage.TechnischeID.Count() - 3)
                    )
                {
                    return true;
                }
            }
            // Feld "Erkrankung, Beeinträchtigung"
            if ((_frage as BT_FrageWertelisteMitID) != null 
                && _frage.TechnischeID.Contains("_161")
                &&  _frage.TechnischeID.LastIndexOf("_161") == _frage.TechnischeID.Count()-4)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the first relation element whose value occurs in _text and returns its ID without
        /// the value and '_' prefix, so value "X" with ID "X_9" gives "9". Returns empty when none
        /// matches.
        /// </summary>
        private static string GetNeueCaseObjId(relation _relation, string _text)
        {
            var relationElement = _relation.RelationElement.FirstOrDefault(re => _text.Contains(re.value));
            if (relationElement != null)
            {
                return relationElement.id.Replace(relationElement.value + "_", "");
            }

            return string.Empty;
        }

        /// <summary>
        /// Takes the case-object ID from a technical ID. If it ends in a risk suffix, that code is
        /// removed first and the last '_' segment remains, so "7_3_115" gives "3"; otherwise the
        /// last segment is returned as is, so "7_3_88" gives "88". Replace removes every occurrence
        /// of the code, not only the one at the end.
        /// </summary>
        private static string GetAltCaseObjId(string _technischeId)
        {
            var tmp = string.Empty;

            if (_technischeId.Contains("_115") && _technischeId.LastIndexOf("_115") == _technischeId.Count() - 4)
            {
                tmp = "_115";
            }
            else if (_technischeId.Contains("_163") && _technischeId.LastIndexOf("_163") == _technischeId.Count() - 4)
            {
                tmp = "_163";
            }
            else if (_technischeId.Contains("_45") && _technischeId.LastIndexOf("_45") == _technischeId.Count() - 3)
            {
                tmp = "_45";
            }

            if (string.IsNullOrEmpty(tmp))
            {
                return _technischeId.Substring(_technischeId.LastIndexOf("_") + 1);
            }

            return _technischeId.Replace(tmp, "")
                .Substring(_technischeId.Replace(tmp, "").LastIndexOf("_") + 1);
        }

        /// <summary>
        /// Bezeichnungen für die Überschriften in der Risikoüberprüfung
        /// </summary>
        private static string GetExpanderUeberschriftVonId(string _groupid)
        {
            if (_groupid == "X_1") return "Berufsrisiko- und Freizeitrisiko";
            if (_groupid == "X_2") return "Auslandsaufenthalte";
            if (_groupid == "X_3") return "Gesamtversicherungsschutz";
            if (_groupid == "X_4") return "Angaben zum Gesundheitszustand";
            if (_groupid == "X_5") return "Bösartige Tumorerkrankungen, Selbsttötungsversuch, HIV";
            if (_groupid == "X_6") return "Behandlungen in den letzten 5 Jahren, Madikamente";
            if (_groupid == "X_7") return "Krankenhaus-, Kuraufenthalte in den letzten 5 Jahren";
            if (_groupid == "X_8") return "Raucherfrage";
            if (_groupid == "X_9") return "Hausarzt";
            // Any group ID other than X_1 to X_9 yields null.
            return null;
        }

        /// <summary>
        /// Prüft Daten auf Risiken, die aufgrund von Gesundheitsfragen bestehen könnten.
        /// Es wird auf Richtigkeit des Ergebnisses geprüft und Antragsaktionen werden durchgeführt. 
        /// </summary>
        /// <returns>Hat Risiken: true, Hat Riskien nicht: false</returns>
        public bool RisikoPruefung()
        {
            
            // The check entry is created with fragenAmPOS = true only when none exists; an
            // existing entry keeps its value. The overload called below repeats the lookup and
            // finds this entry.
            var zpAntragpruefung =
                        ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<
                                BT_Antragspruefung>()
                                .FirstOrDefault();

            if (zpAntragpruefung == null)
            {
                zpAntragpruefung = new BT_Antragspruefung
                {
                    fragenAmPOS = true
                };
                ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.Add(zpAntragpruefung);
            }

            return RisikoPruefung(false, false);
        }  
        /// <summary>
        /// Prüft Daten auf Risiken, die aufgrund von Gesundheitsfragen bestehen könnten.
        /// Es wird auf Richtigkeit des Ergebnisses geprüft und Antragsaktionen werden durchgeführt. 
        /// </summary>
        /// <param name="_vorabanfrage">Gibt an, ob als Vorabanfrage geprüft wird.</param>
        /// <param name="_voranfrageMakler">Ist wichtig, falls als Vorabanfrage geprüft wird. Ist der Vermittler ein Makler? Falls ja, als true, falls nein als false</param>
        /// <returns>Hat Risiken: true, Hat Riskien nicht: false</returns>
        public bool RisikoPruefung(bool _vorabanfrage, bool _voranfrageMakler)
        {
            var zpAntragpruefung =
                        ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<
                                BT_Antragspruefung>()
                                .FirstOrDefault();

            if (zpAntragpruefung == null)
            {
                zpAntragpruefung = new BT_Antragspruefung
                {
                    fragenAmPOS = true
                };
                ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.Add(zpAntragpruefung);
            }

            // With the web-service flag set, any exception from RisikoPruefungWS is caught and the
            // same arguments go to the local four-argument check, so the web-service failure does
            // not reach the caller. The first argument is false in both calls.
            if (CompassAufrufUeberWebservice)
            {
                try
                {
                    return RisikoPruefungWS(false, _vorabanfrage, false, _voranfrageMakler);
                }
                catch (Exception)
                {
                    return RisikoPruefung(false, _vorabanfrage, false, _voranfrageMakler);
                }

            }
            else
            {
                return RisikoPruefung(false, _vorabanfrage, false, _voranfrageMakler);
            }
        }
    }
}
