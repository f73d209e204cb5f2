/*
 * Static helpers used when building and evaluating life-insurance application questions. One maps
 * a question heading text to a numeric object-id offset. Two work on case-object path strings: one
 * appends a type segment to the path, the other reads a trailing index digit out of a technical
 * id. Further helpers append a fixed block of physician address questions and mark answered
 * questions as display-only. The last rewrites a check result once a given reason is found,
 * removing the financial-risk forwarding and re-deriving the overall result type from the
 * remaining details.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Data;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Basis;



namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Maps a question heading to an object-id offset by exact, case-sensitive string
        /// comparison. Several wordings of the same heading, with or without a "zu 1x)" prefix,
        /// share one value. Results are multiples of 100 from 0 to 3600. Both
        /// "Bindegewebserkrankung" and the group further down give 2500. Any text not listed, and
        /// null, leaves the result at 0, so the caller gets the same value as for the first group.
        /// </summary>
        private static int ErmittleObjektIdNachFrageText(string _text)
        {
            // The default of 0 is also the result for unmatched text, because the switch has no
            // default branch.
            int result = 0;

            switch (_text)
            {
                case "zu 1a) Herz-/Kreislauferkrankung":
                case "Herz-/Kreislauferkrankung":
                case "Erkrankung - Arbeitsunfähigkeit":
                case "Erkrankung letzte 5 Jahre":
                case "Erkrankung":
                case "zu 1a) Erkrankung/Beschwerden - Orthopäde / Chriurg":
                case "zu 1a) Erkrankung/Beschwerden - Orthopäde/Chriurg":
                    result = 0;
                    break;
                case "zu 1b) Erkrankung der Atmungsorgane":
                case "Erkrankung der Atmungsorgane":
                case "Erkrankung Krankenhausaufenthalt":
                case "zu 1b) Erkrankung/Beschwerden - Internist":
                    result = 100;
                    break;
                case "Erkrankung der Verdauungsorgane":
                case "zu 1c) Erkrankung der Verdauungsorgane":
                case "zu 2. körperliches Gebrechen":
                case "zu 1c) Erkrankung/Beschwerden - Nervenarzt":
                    result = 200;
                    break;
                case "Erkrankung der Harn-/Geschlechtsorgane":
                case "zu 1d) Erkrankung der Harn-/Geschlechtsorgane":
                case "zu 1d) Erkrankung/Beschwerden - Frauenarzt/Urologe":
                    result = 300;
                    break;
                case "zu 1e) Stoffwechselerkrankung":
                case "Stoffwechselerkrankung":
                case "zu 1e) Erkrankung/Beschwerden - Krebsspezialist":
                    result = 400;
                    break;
                case "zu 1f) Erkrankung des Gehirns oder des Nervensystems":
                case "Erkrankung des Gehirns oder des Nervensystems":
                case "zu 1f) Erkrankung/Beschwerden - Kinderarzt/Jugendmediziner":
                    result = 500;
                    break;

                // Shares 2500 with "Minderung der Erwerbsfähigkeit, Wehrdienstbeschädigung" and
                // "Beeinträchtigungen" below.
                case "Bindegewebserkrankung":
                    result = 2500;
                    break;
                case "Erkrankung des Bewegungsapparates":
                case "zu 1g) Erkrankung des Bewegungsapparates":
                case "zu 1g) Erkrankung/Beschwerden - Röntgenarzt/Strahlentherapeut":
                case "zu 1g) Erkrankung/Beschwerden - Röntenarzt/Strahlentheapeut":
                    result = 600;
                    break;
                case "zu 1i) Erkrankung des Gehörs":
                case "Erkrankung des Gehörs":
                case "zu 1i) Erkrankung/Beschwerden - Hausarzt/Allgemeinmediziner":
                    result = 700;
                    break;
                case "Hauterkrankung oder Allergie":
                case "zu 1j) Hauterkrankung oder Allergie":
                case "zu 1j) Erkrankung/Beschwerden - sonstige Ärzte":
                    result = 800;
                    break;
                case "Tumorerkrankung":
                case "zu 1k) gutartige Tumorerkrankung":
                case "zu 1k) Erkrankung/Beschwerden - Nichtärztliche Behandler":
                    result = 900;
                    break;
                case "Infektionskrankheit":
                case "zu 1l) Infektionkrankheit":
                case "zu 1l) Erkrankung/Beschwerden - Physio-/Ergotherapeut":
                case "zu 1l) Erkrankung/Beschwerden - stationäre Einrichtungen":
                    result = 1000;
                    break;
                case "zu 1m) psychische Erkrankung":
                case "zu 1m) Erkrankung/Beschwerden - Logopäde":
                    result = 1100;
                    break;
                case "zu 2) bösartige Tumorerkrankung":
                case "zu 4) bösartige Tumorerkrankung":
                case "zu 2) sonstige Erkrankungen":
                    result = 1200;
                    break;
                case "Minderung der Erwerbsfähigkeit":
                case "Detail":
                    result = 1300;
                    break;
                case "zu 3) Behandlung - Untersuchung - Operation":
                    result = 1400;
                    break;
                case "Operation - Krankenhausaufenthalt - Unfall":
                case "zu 4) Operation - Krankenhausaufenthalt - Unfall":
                    result = 1500;
                    break;
                case "Erkrankung der Augen":
                case "zu 1h) Erkrankung der Augen":
                case "zu 1h) Erkrankung/Beschwerden - Narkosearzt/Intensivmediziner/Schmerztherapeut":
                    result = 1600;
                    break;
                case "Berufsrisiko":
                    result = 1700;
                    break;
                case "Freizeitrisiko":
                    result = 1800;
                    break;
                case "Land":
                    result = 2200;
                    break;
                case "Versicherung - erschwert":
                    result = 1900;
                    break;
                case "zu 3) Medikament":
                    result = 2000;
                    break;
                case "Versicherung - bestehend/beantragt":
                    result = 2100;
                    break;
                case "Rauchangaben":
                    result = 2300;
                    break;
                case "Erkrankung anerkannte Pflegestufe":
                    result = 2400;
                    break;
                case "Minderung der Erwerbsfähigkeit, Wehrdienstbeschädigung":
                case "Beeinträchtigungen":
                    result = 2500;
                    break;
                case "Drogen":
                    result = 2600;
                    break;
                case "Alkohol":
                    result = 2700;
                    break;
                case "HIV":
                    result = 2800;
                    break;
                case "zu 1n) Erkrankung/Beschwerden - Psychologe/Psychotherapeut":
                    result = 2900;
                    break;
                case "zu 1o) Erkrankung/Beschwerden - sonstige Behandler":
                    result = 3000;
                    break;
                case "zu 1p) Erkrankung/Beschwerden - Krankenhaus":
                    result = 3100;
                    break;
                case "zu 1q) Erkrankung/Beschwerden - Kureinrichtungen":
                    result = 3200;
                    break;
                case "zu 1r) Erkrankung/Beschwerden - Rehabilitationseinrichtungen":
                    result = 3300;
                    break;
                case "zu 1s) Erkrankung/Beschwerden":
                    result = 3400;
                    break;
                case "zu 1t) Erkrankung/Beschwerden":
                    result = 3500;
                    break;
                case "Auffälligkeiten Vorsorgeuntersuchung":
                    result = 3600;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Looks up a CaseObject by key attribute id. If one is found and its TypeId differs from
        /// the type of the last segment of the ';'-separated path, it appends a new wildcard
        /// segment for that type. If no CaseObject is found, the path is left unchanged. Example:
        /// path "27_1;24_3" with TypeId "25" becomes "27_1;24_3;25_*"; with TypeId "24" it stays as
        /// it is.
        /// </summary>
        private static void ErmittleCaseObj(string _id, ref string _caseObj)
        {
            CaseObject caseObj = new CaseObject().LiefereCaseObjectMitSchluesselAttributId(_id);
            if (caseObj != null)
            {
                // Only the segment after the last ';' is compared. A path without ';' is treated
                // as a single segment.
                int index = _caseObj.LastIndexOf(";");
                string teilString;

                if (index > -1)
                    teilString = _caseObj.Substring(index + 1);
                else
                    teilString = _caseObj;
                // Strips everything from the last '_' onward, so "24_3" compares as "24" and
                // "25_*" compares as "25".
                index = teilString.LastIndexOf("_");
                if (index > -1)
                    teilString = teilString.Substring(0, index);

                if (teilString != caseObj.TypeId)
                    _caseObj = _caseObj + ";" + caseObj.TypeId + "_*";
            }
        }

        /// <summary>
        /// Returns the single digit at the sixth position of the six characters that follow
        /// "caseObj" (matched case-insensitively), but only when those characters start with "27".
        /// Example: "114caseObj27_1_2" has marker index 3, so the code reads "27_1_2" and returns
        /// 2. If the marker is missing, the id is too short, the prefix differs or the character is
        /// not a digit, the result is 0, which cannot be told apart from a parsed 0.
        /// </summary>
        private static int ErmittleIndexvonVpAusFachlicheId(string _fachlicheId)
        {
            int index = _fachlicheId.ToUpper().IndexOf("CaseObj".ToUpper());
            if (index != -1)
            {
                // Needs 7 characters for the marker plus 6 for the type part. This keeps Substring
                // from throwing on short ids.
                if (_fachlicheId.Count() >= index + 13)
                {
                    string TypeID = _fachlicheId.Substring(index + 7, 6);
                    if (TypeID.Substring(0, 2) == "27")
                    {
                        string sIndex = TypeID.Substring(5, 1);
                        int nIndex = 0;
                        if (Int32.TryParse(sIndex, out nIndex))
                            return nIndex;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Appends five free-text questions for a physician's data, in the order first name,
        /// specialty, street, postal code and town. Each question's FachlicheID is a code plus
        /// "caseObj" plus the case-object path. Its TechnischeID is the path's last '_'-part plus
        /// "_" plus the same code. Every question gets "keinUpdate". When _kd is given, the same
        /// instance is added to each question's technical info.
        /// </summary>
        private static void ErgaenzeArztfragen(ref List<BT_Element> _einfuegeListe, string _caseObj, BT_WertMitID _kd)
        {
            // The text after the last '_'. Without any '_', LastIndexOf gives -1, so the whole
            // string is taken.
            string TypeId = _caseObj.Substring(_caseObj.LastIndexOf("_") + 1);

            BT_FrageText ftvorname = new BT_FrageText
            {
                FachlicheID = "114caseObj" + _caseObj,
                TechnischeID = TypeId + "_114",
                Text = "Vorname",
                Optional = true,
                Erlaeuterung = "Vorname"
            };
            // The first four questions are optional and already flagged "Verarbeitet". The town
            // question further down is mandatory and does not get that flag.
            ftvorname.AddTechnischeInfo("keinUpdate", "true");
            ftvorname.AddTechnischeInfo("Verarbeitet", "true");
            if (_kd != null)
                ftvorname.TechnischeInfo.Add(_kd);
            _einfuegeListe.Add(ftvorname);

            BT_FrageText fachrichtung = new BT_FrageText
            {
                FachlicheID = "245caseObj" + _caseObj,
                TechnischeID = TypeId + "_245",
                Text = "Fachrichtung",
                Optional = true,
                Erlaeuterung = "Fachrichtung"
            };
            fachrichtung.AddTechnischeInfo("keinUpdate", "true");
            fachrichtung.AddTechnischeInfo("Verarbeitet", "true");
            if (_kd != null)
                fachrichtung.TechnischeInfo.Add(_kd);
            _einfuegeListe.Add(fachrichtung);

            BT_FrageText ftstrasse = new BT_FrageText
            {
                FachlicheID = "251caseObj" + _caseObj,
                TechnischeID = TypeId + "_251",
                Text = "Straße",
                Optional = true,
                Erlaeuterung = "Straße"
            };
            ftstrasse.AddTechnischeInfo("keinUpdate", "true");
            ftstrasse.AddTechnischeInfo("Verarbeitet", "true");
            if (_kd != null)
                ftstrasse.TechnischeInfo.Add(_kd);
            _einfuegeListe.Add(ftstrasse);

            BT_FrageText ftplz = new BT_FrageText
            {
                FachlicheID = "288caseObj" + _caseObj,
                TechnischeID = TypeId + "_288",
                Text = "PLZ",
                Optional = true,
                Erlaeuterung = "PLZ"
            };
            ftplz.AddTechnischeInfo("keinUpdate", "true");
            ftplz.AddTechnischeInfo("Verarbeitet", "true");
            if (_kd != null)
                ftplz.TechnischeInfo.Add(_kd);
            _einfuegeListe.Add(ftplz);

            // Town is the only one of the five questions marked as required.
            BT_FrageText ftOrt = new BT_FrageText
            {
                FachlicheID = "138caseObj" + _caseObj,
                TechnischeID = TypeId + "_138",
                Text = "Ort",
                Optional = false,
                Erlaeuterung = "Ort"
            };
            ftOrt.AddTechnischeInfo("keinUpdate", "true");
            if (_kd != null)
                ftOrt.TechnischeInfo.Add(_kd);
            _einfuegeListe.Add(ftOrt);
        }

        /// <summary>
        /// Marks an answered question as display-only only below the top outline level
        /// (gliederungsebene &gt; 0). Questions that carry a "keinUpdateBeiFalse" technical info
        /// are left editable.
        /// </summary>
        private static void AddTechnischeInfoNurAnzeige(BT_EinfacheFrage frage, int gliederungsebene)
        {
            if (BT_BLAntrag.FrageHatAntwort(frage) && gliederungsebene > 0 && frage.LiefereTechnischeInfo("keinUpdateBeiFalse") == null)
                frage.AddTechnischeInfo("NurAnzeige", "true");
        }

        /// <summary>
        /// Marks an answered question as display-only unless its FachlicheID contains the path
        /// segment ";24_8".
        /// </summary>
        private static void AddTechnischeInfoNurAnzeige(BT_EinfacheFrage frage)
        {
            if (BT_BLAntrag.FrageHatAntwort(frage) && !frage.FachlicheID.Contains(";24_8"))
            {
                // Non-numeric questions qualify as soon as they are answered. A number-with-unit
                // question also needs an actual value in its WertMitID.
                if (!(frage is BT_FrageZahlMitEinheit) || (((frage as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID != null && (frage as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID.Wert != null)))
                    frage.AddTechnischeInfo("NurAnzeige", "true");
            }
        }

        /// <summary>
        /// Does nothing unless a detail with reason _grund exists. If one does, it flags the result
        /// with PruefungGD and sets the description to "&lt;grund&gt;: &lt;text&gt;". It then
        /// removes all details with that reason and all details forwarded with "Finanzielles Risiko
        /// prüfen". When no forwarding detail is left, it re-derives ArtID from the remaining
        /// details. With _equot, the removed forwarding is replaced by a copy that requires a form
        /// instead.
        /// </summary>
        private static void ManipulationFinanziellePruefungErgebnis(BT_Pruefergebnis _pruefergebnis, string _grund, string _text, bool _equot = false)
        {
            // Only the existence of the reason matters here. The detail found is removed by the
            // loop below.
            var detail = _pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Grund == _grund).FirstOrDefault();
            if (detail != null)
            {
                _pruefergebnis.PruefungGD = true;
                _pruefergebnis.BeschreibungPruefungGD = _grund + ": " + _text;

                // Removes one match at a time and re-queries after each removal. This drops every
                // duplicate without changing the list while it is being enumerated.
                while (detail != null)
                {
                    _pruefergebnis.DetailPruefergebnis.Remove(detail);
                    detail = _pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Grund == _grund).FirstOrDefault();
                }

                // Looked up only after the reason details are gone. If none is found, only the GD
                // flag, the description and the removal of the reason details take effect.
                BT_DetailPruefergebnis detailFinanz = _pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Weiterleitung != null && _detail.Weiterleitung.Text == "Finanzielles Risiko prüfen").FirstOrDefault();
                if (detailFinanz != null)
                {
                    // The copy is taken before the removal loop, because the original is deleted
                    // from the list and the copy is what gets added back in the _equot case.
                    BT_DetailPruefergebnis clone = detailFinanz.Clone() as BT_DetailPruefergebnis;
                    if (_equot && clone != null)
                    {
                        // In the _equot case the copy stops being a forwarding and instead names a
                        // fixed form to be supplied.
                        clone.Weiterleitung = null;
                        clone.Formular = new BT_FormularPruefergebnis();
                        clone.Formular.Dateiname = "LV100_820 - Zusatzerklärung IBU/SBU/IBA/BUZ/BAZ/SGU/UBUZ über 30.000 EUR jährliche Rente";
                        clone.Formular.Dateityp = BT_ST_Dateityp.SonstigeDateien;
                    }
                    while (detailFinanz != null)
                    {
                        _pruefergebnis.DetailPruefergebnis.Remove(detailFinanz);
                        detailFinanz = _pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Weiterleitung != null && _detail.Weiterleitung.Text == "Finanzielles Risiko prüfen").FirstOrDefault();
                    }

                    // ArtID is only recomputed when no forwarding detail remains. Otherwise the
                    // existing result type is kept. The order of checks decides the result:
                    // _equot, then any form/follow-up/physician-report detail, then any condition,
                    // and otherwise Normal.
                    if (!_pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Weiterleitung != null).Any())
                    {
                        if (_equot)
                        {
                            // With _equot, the whole result becomes unzulaessig without changing
                            // the detail-level types, because the form copy added below needs
                            // handling.
                            _pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.unzulaessig;
                        }
                        else if (_pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Formular != null || _detail.Nachfrage != null || _detail.Arztbericht != null).Any())
                        {
                            // Details that still require a form, a follow-up question or a
                            // physician report make the application inadmissible. Only those
                            // details get the same tariff result type.
                            _pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.unzulaessig;
                            foreach (BT_DetailPruefergebnis _detaildkfz in _pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Formular != null || _detail.Nachfrage != null || _detail.Arztbericht != null))
                            {
                                _detaildkfz.TarifergebnisArtID = BT_ST_ArtPruefergebnis.unzulaessig;
                            }
                        }
                        else if (_pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Kondition != null).Any())
                        {
                            // Remaining conditions mean acceptance with a surcharge. Only the
                            // details with a condition are updated.
                            _pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.AnnahmeMitZuschlag;
                            foreach (BT_DetailPruefergebnis _detaildkfz in _pruefergebnis.DetailPruefergebnis.Where(_detail => _detail.Kondition != null))
                            {
                                _detaildkfz.TarifergebnisArtID = BT_ST_ArtPruefergebnis.AnnahmeMitZuschlag;
                            }
                        }
                        else
                        {
                            // With no open requirement left, the result and every remaining detail
                            // are set to Normal.
                            _pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.Normal;
                            foreach (BT_DetailPruefergebnis _detaildkfz in _pruefergebnis.DetailPruefergebnis)
                            {
                                _detaildkfz.TarifergebnisArtID = BT_ST_ArtPruefergebnis.Normal;
                            }
                        }
                    }
                    
                    
                    // The copy is added only after ArtID has been decided, so it does not count as
                    // a form detail in the checks above. It is added whether or not other
                    // forwarding details remained.
                    if (_equot)
                    {
                        _pruefergebnis.DetailPruefergebnis.Add(clone);
                    }
                }
            }
        }
    }
}
