/*
 * Writes one answered questionnaire question into the NormRisk data tree of an insured person,
 * passed in as _objectVP. FuegeAntwortInNormRiskSchnittstelleEin turns the answer into a NormRisk
 * Data value, tags the question with technical infos, and converts its FachlicheID into an address
 * through ZerlegeFachlicheIdInAdresse. The value is then either attached directly to the person
 * object, or the address is walked downward: Data entries and Set objects are found or created,
 * relations are added, and the value is stored at the last address entry. Free-text diagnoses,
 * examinations and lab values are first looked up through BT_BLNormRisk, and a lookup without a
 * single exact hit ends the call with the candidate list. Because the method also edits the
 * following question and later elements of the list, the order in which questions are passed in
 * affects the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.AntragKranken
{
    public partial class BT_BLAntragKranken : BT_BLAntrag
    {

        /// <summary>
        /// Returns false only when a diagnosis, examination or lab-value search needs a choice by
        /// the user; _suchliste then holds the candidates and nothing is written. Every other path
        /// returns true, including skipped questions. _neueEingabe is both read and written: the
        /// 999999 list value sets it, and the address walk clears it once it has forced a new
        /// object. _relationAnlegen switches off relation entries and the ICD9 info.
        /// </summary>
        private static bool FuegeAntwortInNormRiskSchnittstelleEin(int _indexVP, BT_EinfacheFrage _frage, BT_EinfacheFrage _naechsteFrage, ref List<BT_Element> _listeMitFrage, ref NormRisk.Object _objectVP, ref bool _neueEingabe, Proposal _proposal, out List<DiagnoseUntersuchung> _suchliste, bool _relationAnlegen = true)
        {
            // Stays null on every path except the ambiguous search below.
            _suchliste = null;

            // Each cast yields null for another question type, so at most one of the branches
            // below runs, tested in the order yes/no, value list, date, number, text. A question
            // of any other type leaves data holding only its name N.
            BT_FrageWertelisteMitID fwelmit = _frage as BT_FrageWertelisteMitID;
            BT_FrageDatum fdatum = _frage as BT_FrageDatum;
            BT_FrageZahl fzahl = _frage as BT_FrageZahl;
            BT_FrageJaNein fjanein = _frage as BT_FrageJaNein;
            BT_FrageText ftext = _frage as BT_FrageText;

            // Questions without an answer are skipped. So are "add another" questions: those whose
            // TechnischeID contains weitereAnlegen, contains both weitere and Medikament, or whose
            // Erlaeuterung contains weitereAnlegen. The method still returns true for them.
            if (FrageHatAntwort(_frage) && !_frage.TechnischeID.Contains("weitereAnlegen") && (!_frage.TechnischeID.Contains("weitere") || !_frage.TechnischeID.Contains("Medikament")) && ((_frage.Erlaeuterung == null) || (!_frage.Erlaeuterung.Contains("weitereAnlegen"))))
            {
                NormRisk.Data data = new NormRisk.Data();
                String name = _frage.TechnischeID;

                // Keeps only the part after the first "___", e.g. "kopf___groesse" becomes
                // "groesse"; the result is the NormRisk data name.
                if (name.Contains("___"))
                    name = name.Remove(0, name.IndexOf("___") + 3);
                NormRisk.Addr adresse;
                data.N = name;
                // normRiskencodieren is set only for free-text answers and gates the diagnosis
                // search; indexHinzufuegen and index carry a chosen list ID into the address walk;
                // dataLoeschen selects that walk.
                Boolean normRiskencodieren = false;
                Boolean indexHinzufuegen = false;
                String index = "";
                Boolean dataLoeschen;

                if (fjanein != null)
                {
                    BT_AntwortJaNein antw = fjanein.AntwortJaNein;
                    // If the question carries keinUpdateBeiFalse, a yes answer sets its value to
                    // "false". Without that info the question is marked NurAnzeige instead.
                    BT_WertMitID WertMitID = fjanein.LiefereTechnischeInfo("keinUpdateBeiFalse");
                    // Entscheidung is nullable and read through Value, so a yes/no question is
                    // expected to have a decision by the time it passes FrageHatAntwort.
                    if (antw.Entscheidung.Value)
                    {
                        data.Text = "ja";
                        if (WertMitID != null)
                            WertMitID.Wert = "false";
                    }
                    else
                    {
                        data.Text = "nein";
                    }
                    if (WertMitID == null) fjanein.AddTechnischeInfo("NurAnzeige", "true");
                }
                else if (fwelmit != null)
                {
                    BT_AntwortWertelisteMitID antw = fwelmit.AntwortWertelisteMitID;
                    // Only the first selected entry's Wert is used as the answer text.
                    if (antw.WertMitID != null)
                        data.Text = antw.WertMitID[0].Wert;
                    fwelmit.AddTechnischeInfo("NurAnzeige", "true");

                    // The literal list value 999999 is not written at all; it only sets
                    // _neueEingabe, which makes the next name match in the address walk create a
                    // new object instead of reusing one.
                    if (data.Text == "999999")
                    {
                        _neueEingabe = true;
                        return true;
                    }

                    // For lists explained as Auswahl, the chosen value is used as the object index
                    // in the address walk (index), and no new Set object is created there.
                    if ((fwelmit.Erlaeuterung != null) && (fwelmit.Erlaeuterung == "Auswahl"))
                    {
                        indexHinzufuegen = true;
                        index = data.Text;
                        // Looks up the list entry whose ID equals the chosen text and copies that
                        // entry's Wert into the answer's first ID.
                        var antwortwert = (from _w in fwelmit.WertMitID where _w.ID == index select _w).FirstOrDefault();
                        if (antwortwert != null)
                        {
                            antw.WertMitID[0].ID = antwortwert.Wert;
                            // Prefills the following text question with the chosen Wert, but only
                            // if it has no answer yet, so an existing user entry is never
                            // overwritten.
                            if (_naechsteFrage != null && _naechsteFrage is BT_FrageText)
                            {
                                BT_FrageText naechsteTextFrage = _naechsteFrage as BT_FrageText;
                                if (naechsteTextFrage.AntwortText == null)
                                {
                                    naechsteTextFrage.AntwortText = new BT_AntwortText();
                                    naechsteTextFrage.AntwortText.Freitext = antwortwert.Wert;
                                    naechsteTextFrage.AddTechnischeInfo("letzteAktualisierung", "true");
                                    // A trailing marker such as "diagnosen_+" becomes
                                    // "diagnosen_verweis". Data named with _verweis is later kept
                                    // out of the direct person-level add.
                                    int posPlus = naechsteTextFrage.TechnischeID.IndexOf("_+");
                                    if (posPlus > -1)
                                    {
                                        naechsteTextFrage.TechnischeID = naechsteTextFrage.TechnischeID.Remove(posPlus, 2);
                                        naechsteTextFrage.TechnischeID += "_verweis";
                                    }
                                }
                            }
                        }
                    }

                }
                else if (fdatum != null)
                {
                    BT_AntwortDatum antw = fdatum.AntwortDatum;
                    if (antw.Datum != null)
                        data.Date = antw.Datum;
                    fdatum.AddTechnischeInfo("NurAnzeige", "true");
                }
                else if (fzahl != null)
                {
                    // Zahl.ToString follows the current culture; replacing the comma yields e.g.
                    // "1.75" from "1,75".
                    data.Number = fzahl.AntwortZahl.Zahl.ToString();
                    data.Number = data.Number.Replace(",", ".");
                    // Height and weight answers stay editable; every other number question is
                    // marked NurAnzeige.
                    if (!(fzahl.Text.Contains("Körpergröße") || fzahl.Text.Contains("Körpergewicht")))
                        fzahl.AddTechnischeInfo("NurAnzeige", "true");
                }
                else if (ftext != null)
                {
                    // Text questions whose TechnischeID contains Arzt are only marked NurAnzeige
                    // and never written into the tree.
                    if (!ftext.TechnischeID.Contains("Arzt"))
                    {
                        normRiskencodieren = true;
                        data.Text = ftext.AntwortText.Freitext;
                        ftext.AddTechnischeInfo("NurAnzeige", "true");
                    }
                    else
                    {
                        ftext.AddTechnischeInfo("NurAnzeige", "true");
                        return true;
                    }
                }

                adresse = new NormRisk.Addr();
                if (_frage.FachlicheID.Contains("N=vps,I="))
                {
                    // Reads exactly one character after "N=vps,I=" as the person index. If it
                    // differs from _indexVP, the FachlicheID is rewritten so the answer lands at
                    // the current person, e.g. I=1 becomes I=2 for _indexVP 2.
                    Int32 iAdresse = Convert.ToInt32(_frage.FachlicheID.Substring(_frage.FachlicheID.IndexOf("N=vps,I=") + 8, 1));
                    if (iAdresse != _indexVP)
                    {
                        _frage.FachlicheID = _frage.FachlicheID.Replace("N=vps,I=" + iAdresse.ToString(), "N=vps,I=" + _indexVP.ToString());
                    }
                }
                ZerlegeFachlicheIdInAdresse(_frage.FachlicheID, ref adresse, _indexVP);

                // dataLoeschen true means the value is stored by walking the address; false means
                // it was added directly to _objectVP or not at all.
                dataLoeschen = false;
                // An address ending at vps points to the person itself. Answers named with "_+"
                // still get a new child entry; plain answers are added to the person's
                // DataCollection.
                if (adresse.A.Last().N == "vps")
                {
                    if (data.N.Contains("_+"))
                    {
                        // E.g. data name "diagnosen_+" with text "Asthma" gives the entry
                        // N=diagnosen, I=+, Name=Asthma. The answer survives only as the entry's
                        // Name, so data is dropped and the walk below only finds or creates that
                        // object.
                        String s = data.N.Substring(0, data.N.LastIndexOf("_+"));
                        NormRisk.AddressEntry a = new NormRisk.AddressEntry();
                        a.N = s;
                        a.I = "+";
                        a.Name = data.Text;
                        data = null;
                        dataLoeschen = true;
                        List<NormRisk.AddressEntry> la = adresse.A.ToList<NormRisk.AddressEntry>();
                        la.Add(a);
                        // Search runs for free-text diagnoses that carry no ICD10 and no
                        // KeineSuche info, and for any untersuchungen or laborwerte entry.
                        if (((a.N == "diagnosen" & normRiskencodieren) && ((from _t in ftext.TechnischeInfo where _t.ID == "ICD10" select _t).FirstOrDefault() == null) && (((from _t in ftext.TechnischeInfo where _t.ID == "KeineSuche" select _t).FirstOrDefault() == null))) || a.N == "untersuchungen" || a.N == "laborwerte")
                        {
                            ftext.RemoveTechnischeInfo("Fehler");
                            // DiagnoseUntersuchung is the default; a SucheIn info of Medikament,
                            // Diagnose, Untersuchung or Laborwerte narrows the search, and any
                            // other value keeps the default.
                            BT_BLNormRisk.AnfrageArt anfrageArt = BT_BLNormRisk.AnfrageArt.DiagnoseUntersuchung;
                            BT_WertMitID wert = (from _t in ftext.TechnischeInfo where _t.ID == "SucheIn" select _t).FirstOrDefault();
                            if (wert != null)
                            {
                                if (wert.Wert == "Medikament")
                                    anfrageArt = BT_BLNormRisk.AnfrageArt.Medikament;
                                else
                                {
                                    if (wert.Wert == "Diagnose")
                                        anfrageArt = BT_BLNormRisk.AnfrageArt.Diagnose;
                                    else if (wert.Wert == "Untersuchung")
                                        anfrageArt = BT_BLNormRisk.AnfrageArt.Untersuchung;
                                    else if (wert.Wert == "Laborwerte")
                                        anfrageArt = BT_BLNormRisk.AnfrageArt.Laborwert;
                                }
                            }
                                    // The search runs only until the question has an ICD9 or
                                    // TrefferEindeutig info. After that it is skipped, and a
                                    // stored ArtSuchbegriff replaces the entry name instead.
                                    if ((ftext.LiefereTechnischeInfo("ICD9") == null) && (ftext.LiefereTechnischeInfo("TrefferEindeutig") == null))
                                    {
                                        List<DiagnoseUntersuchung> suchliste = BT_BLNormRisk.SucheDiagnoseUntersuchungLaborwert(ftext.AntwortText.Freitext, anfrageArt, _proposal);

                                        // Only a single hit whose Bezeichnung equals the typed
                                        // text exactly is accepted; zero hits, several hits or a
                                        // near match all go back to the caller.
                                        if (suchliste.Count == 1 && ftext.AntwortText.Freitext == suchliste[0].Bezeichnung)
                                        {
                                            DiagnoseUntersuchung DU = suchliste[0];
                                            if (DU.Art.Contains("diagnosen"))
                                            {
                                                List<BT_Element> listeMitMedis = new List<BT_Element>();
                                                int indexMedi = 0;
                                                int elementGefunden = -1;

                                                // Finds the list that holds this question and its
                                                // position, then rewrites every later question in it
                                                // that is addressed by Name=, so follow-up questions
                                                // point to the confirmed Bezeichnung.
                                                SucheElementListeMitEinfacherFrage(_listeMitFrage, ftext.FachlicheID, ftext.TechnischeID, ref listeMitMedis, ref indexMedi, ref elementGefunden);
                                                for (int i = elementGefunden + 1; i < listeMitMedis.Count; i++)
                                                {
                                                    BT_EinfacheFrage empf = listeMitMedis[i] as BT_EinfacheFrage;
                                                    if (empf != null && empf.FachlicheID.Contains("Name="))
                                                    {
                                                        // Cuts everything after "Name=" and appends the
                                                        // Bezeichnung, e.g. "N=diagnosen,I=+,Name=asth"
                                                        // becomes "...,Name=Asthma"; anything that followed
                                                        // Name= is lost too.
                                                        empf.FachlicheID = empf.FachlicheID.Remove(empf.FachlicheID.IndexOf("Name=") + 5);
                                                        empf.FachlicheID += DU.Bezeichnung;
                                                    }
                                                }
                                                ftext.AntwortText.Freitext = DU.Bezeichnung;
                                                a.Name = DU.Bezeichnung;
                                                // The ICD9 info also ends further searches for this
                                                // question, so without _relationAnlegen a diagnosis
                                                // hit relies on TrefferEindeutig for that.
                                                if (_relationAnlegen)
                                                    ftext.AddTechnischeInfo("ICD9", DU.ICD9);
                                            }
                                            else
                                            {
                                                // For non-diagnosis hits the entry name becomes the
                                                // hit's Art, and ArtSuchbegriff stores it so later
                                                // calls use the same name without searching again.
                                                a.N = DU.Art;
                                                ftext.AntwortText.Freitext = DU.Bezeichnung;
                                                a.Name = DU.Bezeichnung;
                                                ftext.AddTechnischeInfo("ArtSuchbegriff", DU.Art);
                                            }
                                            // Marks the hit as settled; the check above then skips
                                            // the search on later calls.
                                            ftext.AddTechnischeInfo("TrefferEindeutig", "true");
                                        }
                                        else
                                        {
                                            // The candidates go out through _suchliste; the false
                                            // result tells the caller that nothing was written.
                                            _suchliste = suchliste;
                                            return false;
                                        }
                                    }
                                    else if (ftext.LiefereTechnischeInfo("ArtSuchbegriff") != null)
                                        a.N = ftext.LiefereTechnischeInfo("ArtSuchbegriff").Wert;
                        }
                        // Replaces the address with the list that has the new child entry
                        // appended, so the walk below reaches it.
                        adresse.A = new NormRisk.AddressEntry[la.Count];
                        for (Int32 i = 0; i < la.Count; i++)
                        {
                            adresse.A[i] = la[i];
                        }

                    }
                    else if (!data.N.Contains("_verweis"))
                    {
                        // Plain person-level answers go straight onto _objectVP; _verweis answers
                        // are skipped here, and the person-level path adds no relation.
                        _objectVP.DataCollection.Add(data);
                    }
                }
                else
                {
                    // Any address below the person is stored by the walk.
                    dataLoeschen = true;
                }

                if (dataLoeschen)
                {
                    // Walks the address from the person object down. At each entry it finds or
                    // creates the named Data, moves into a Set object matched by index or name, or
                    // creates one, and finally adds the value at the last entry.
                    NormRisk.Object objekt = _objectVP;
                    NormRisk.Data vielleichtData = null;
                    foreach (NormRisk.AddressEntry a in adresse.A)
                    {
                        // antrag and vps are the root levels already represented by _objectVP and
                        // are not walked.
                        if (a.N != "antrag" && a.N != "vps")
                        {
                            Boolean weiterSuchen = false;
                            // Takes the first Data with the entry's name; if none exists, an empty
                            // one is created so the path can be built.
                            for (Int32 ida = 0; ida < objekt.DataCollection.Count && !weiterSuchen; ida++)
                                if (objekt.DataCollection[ida].N == a.N)
                                {
                                    weiterSuchen = true;
                                    vielleichtData = objekt.DataCollection[ida];
                                }
                            if (!weiterSuchen)
                            {
                                vielleichtData = new NormRisk.Data();
                                vielleichtData.N = a.N;
                                objekt.DataCollection.Add(vielleichtData);
                            }

                            weiterSuchen = false;
                            // Objects in an existing Set are matched first by index I, e.g. I=2.
                            if (vielleichtData.Set != null)
                            {
                                for (Int32 ida = 0; ida < vielleichtData.Set.ObjectCollection.Count && !weiterSuchen; ida++)
                                    if (vielleichtData.Set.ObjectCollection[ida].I == a.I)
                                    {
                                        weiterSuchen = true;
                                        objekt = vielleichtData.Set.ObjectCollection[ida];
                                    }
                                // For "+" entries, which have no fixed index, an object with the
                                // same Name is reused instead. While _neueEingabe is set, the
                                // first name match is skipped and the flag cleared, so a new
                                // object is created unless a later object carries the same name.
                                if (!weiterSuchen && a != null && a.I != null && a.I.Contains("+"))
                                {
                                    for (Int32 ida = 0; ida < vielleichtData.Set.ObjectCollection.Count && !weiterSuchen; ida++)
                                    {
                                        if (vielleichtData.Set.ObjectCollection[ida].Name == a.Name)
                                        {
                                            if (!_neueEingabe)
                                            {
                                                weiterSuchen = true;
                                                objekt = vielleichtData.Set.ObjectCollection[ida];
                                            }
                                            _neueEingabe = false;
                                        }
                                    }
                                }
                            }
                            // Runs only when no existing object matched, i.e. a new object is
                            // about to be created for this entry.
                            if (!weiterSuchen)
                            {
                                BT_WertMitID relation = _frage.LiefereTechnischeInfo("Relation");
                                // The Relation info names the Data that the new object is linked
                                // from, looked for in the current object, inside a formular
                                // object, or under medikamente.
                                if(relation != null & _relationAnlegen)
                                {
                                    weiterSuchen = false;
                                    for (Int32 ida = 0; ida < objekt.DataCollection.Count && !weiterSuchen; ida++)
                                    {
                                        if (objekt.DataCollection[ida].N == relation.Wert)
                                        {
                                            // A relation path starts with "/" and then lists each
                                            // address entry's name and index.
                                            NormRisk.Relation relationAdresse = new NormRisk.Relation();
                                            NormRisk.D dTemp = new NormRisk.D();
                                            dTemp.N = "/";
                                            relationAdresse.DCollection.Add(dTemp);
                                            foreach(NormRisk.AddressEntry aTemp in adresse.A)
                                            {
                                                dTemp = new NormRisk.D();
                                                dTemp.N = aTemp.N;
                                                // The last entry's index predicts the index of the
                                                // object created below: with two objects already in
                                                // the Set it is "3", with no Set "1". For Auswahl
                                                // lists the chosen index is used.
                                                if (aTemp == adresse.A.Last())
                                                {
                                                    if (!indexHinzufuegen)
                                                    {
                                                        if (vielleichtData.Set != null)
                                                            dTemp.I = (vielleichtData.Set.ObjectCollection.Count + 1).ToString();
                                                        else
                                                            dTemp.I = "1";
                                                    }
                                                    else
                                                    {
                                                        dTemp.I = index;
                                                    }
                                                }
                                                else
                                                    dTemp.I = aTemp.I;
                                                relationAdresse.Add(dTemp);
                                            }
                                            // Only the first Data with the related name gets the
                                            // relation; weiterSuchen ends the scan.
                                            objekt.DataCollection[ida].RelationCollection.Add(relationAdresse);
                                            weiterSuchen = true;
                                        }
                                        else if(objekt.DataCollection[ida].N == "formular")
                                        {
                                            // A formular Data holds a nested object whose
                                            // DataCollection is searched for the related name in
                                            // the same way.
                                            for(Int32 f = 0; f < objekt.DataCollection[ida].Object.DataCollection.Count && !weiterSuchen; f++)
                                            {
                                                if(objekt.DataCollection[ida].Object.DataCollection[f].N == relation.Wert)
                                                {
                                                    NormRisk.Relation relationAdresse = new NormRisk.Relation();
                                                    NormRisk.D dTemp = new NormRisk.D();
                                                    dTemp.N = "/";
                                                    relationAdresse.DCollection.Add(dTemp);
                                                    foreach (NormRisk.AddressEntry aTemp in adresse.A)
                                                    {
                                                        dTemp = new NormRisk.D();
                                                        dTemp.N = aTemp.N;
                                                        if (aTemp == adresse.A.Last())
                                                        {
                                                            if (!indexHinzufuegen)
                                                            {
                                                                if (vielleichtData.Set != null)
                                                                    dTemp.I = (vielleichtData.Set.ObjectCollection.Count + 1).ToString();
                                                                else
                                                                    dTemp.I = "1";
                                                            }
                                                            else
                                                            {
                                                                dTemp.I = index;
                                                            }
                                                        }
                                                        else
                                                            dTemp.I = aTemp.I;
                                                        relationAdresse.Add(dTemp);
                                                    }
                                                    objekt.DataCollection[ida].Object.DataCollection[f].RelationCollection.Add(relationAdresse);
                                                    weiterSuchen = true;
                                                }
                                            }
                                        }
                                        else if (objekt.DataCollection[ida].N == "medikamente")
                                        {
                                            String mediWert = "";
                                            String medikamentenGruppe = "";
                                            // A medication relation has the form group/name, e.g.
                                            // "dauer/Ibuprofen". Without "/" both parts stay
                                            // empty, and only Set objects with an empty name can
                                            // match.
                                            if (relation.Wert.Contains("/"))
                                            {
                                                medikamentenGruppe = relation.Wert.Remove(relation.Wert.IndexOf("/"));
                                                mediWert = relation.Wert.Remove(0,relation.Wert.IndexOf("/") + 1);
                                            }
                                            // The new group Data with the relation goes into the
                                            // medication object with that name.
                                            for (Int32 f = 0; f < objekt.DataCollection[ida].Set.Count && !weiterSuchen; f++)
                                            {
                                                if (objekt.DataCollection[ida].Set[f].Name == mediWert)
                                                {
                                                    data = new NormRisk.Data();
                                                    data.N = medikamentenGruppe;
                                                    NormRisk.Relation relationAdresse = new NormRisk.Relation();
                                                    NormRisk.D dTemp = new NormRisk.D();
                                                    dTemp.N = "/";
                                                    relationAdresse.DCollection.Add(dTemp);
                                                    foreach (NormRisk.AddressEntry aTemp in adresse.A)
                                                    {
                                                        dTemp = new NormRisk.D();
                                                        dTemp.N = aTemp.N;
                                                        if (aTemp == adresse.A.Last())
                                                        {
                                                            if (!indexHinzufuegen)
                                                            {
                                                                if (vielleichtData.Set != null)
                                                                    dTemp.I = (vielleichtData.Set.ObjectCollection.Count + 1).ToString();
                                                                else
                                                                    dTemp.I = "1";
                                                            }
                                                            else
                                                            {
                                                                dTemp.I = index;
                                                            }
                                                        }
                                                        else
                                                            dTemp.I = aTemp.I;
                                                        relationAdresse.Add(dTemp);
                                                    }
                                                    data.RelationCollection.Add(relationAdresse);
                                                    objekt.DataCollection[ida].Set[f].DataCollection.Add(data);
                                                    // Clearing data here also means the answer itself is
                                                    // not appended at the last address entry below.
                                                    data = null;
                                                    weiterSuchen = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Without a Name, or for Auswahl lists, no object is created and
                                // the next entry is looked up in the current object.
                                if (a.Name != null)
                                {
                                    // Names containing formular lead into the Data's nested object
                                    // instead of a Set member.
                                    if (a.Name.Contains("formular"))
                                    {
                                        objekt = vielleichtData.Object;
                                    }
                                    else if ((!indexHinzufuegen))
                                    {
                                        objekt = new NormRisk.Object();
                                        objekt.Name = a.Name;
                                        if (vielleichtData.Set == null)
                                            vielleichtData.Set = new NormRisk.Set();
                                        objekt.NameType = a.NameType;
                                        // New objects are numbered one past the current Set size,
                                        // matching the index predicted in the relation path.
                                        objekt.I = (vielleichtData.Set.ObjectCollection.Count + 1).ToString();
                                        vielleichtData.Set.ObjectCollection.Add(objekt);
                                        // For "+" entries the text question remembers where its
                                        // object was created, e.g. "N=diagnosen,I=3".
                                        if (a.I == "+" && ftext != null)
                                            ftext.AddTechnischeInfo("Adresse", "N=" + vielleichtData.N + ",I=" + objekt.I);
                                    }
                                }
                            }
                            // The value is added only at the last address entry. Answers named
                            // _00a or _00b are left out when the target object's name contains
                            // Pflege.
                            if (data != null && a == adresse.A.Last())
                            {
                                if (!objekt.Name.Contains("Pflege") || !(data.N.Contains("_00a") || data.N.Contains("_00b")))
                                    objekt.DataCollection.Add(data);
                            }
                        }
                    }

                }
            }
            // Reached by stored answers as well as by every skipped question.
            return true;

        }

        /// <summary>
        /// Splits a FachlicheID on "/" and turns each segment's N=, I=, Name= and NameType= parts
        /// into one NormRisk address entry, in path order. E.g.
        /// "N=antrag/N=vps,I=1/N=diagnosen,I=+,Name=Asthma" gives three entries: antrag; vps with I
        /// 1; diagnosen with I + and Name Asthma.
        /// </summary>
        private static void ZerlegeFachlicheIdInAdresse(String _fachlicheID, ref NormRisk.Addr _adresse, int _indexVP)
        {
            String fachlicheIDTemp = _fachlicheID;
            List<NormRisk.AddressEntry> adressen = new List<NormRisk.AddressEntry>();
            List<String> stringAdressen = new List<string>();
            // Cuts off one segment per pass; the text after the last "/" is added after the loop,
            // so an ID without "/" gives a single entry.
            while (fachlicheIDTemp.Contains("/"))
            {
                String naechsterTeil = fachlicheIDTemp.Substring(0, fachlicheIDTemp.IndexOf("/"));
                fachlicheIDTemp = fachlicheIDTemp.Substring(fachlicheIDTemp.IndexOf("/") + 1);
                stringAdressen.Add(naechsterTeil);
            }
            stringAdressen.Add(fachlicheIDTemp);
            foreach (String str in stringAdressen)
            {
                NormRisk.AddressEntry vielleichtA = new NormRisk.AddressEntry();
                // Each value runs up to the next comma or to the end of the segment, so values
                // cannot contain commas.
                vielleichtA.N = str.Substring(str.IndexOf("N=") + 2);
                if (vielleichtA.N.Contains(","))
                    vielleichtA.N = vielleichtA.N.Substring(0, vielleichtA.N.IndexOf(","));
                // I, Name and NameType stay null when their key is absent from the segment.
                if (str.Contains("I="))
                {
                    vielleichtA.I = str.Substring(str.IndexOf("I=") + 2);
                    if (vielleichtA.I.Contains(","))
                        vielleichtA.I = vielleichtA.I.Substring(0, vielleichtA.I.IndexOf(","));
                }
                if (str.Contains("Name="))
                {
                    vielleichtA.Name = str.Substring(str.IndexOf("Name=") + 5);
                    if (vielleichtA.Name.Contains(","))
                        vielleichtA.Name = vielleichtA.Name.Substring(0, vielleichtA.Name.IndexOf(","));
                }
                if (str.Contains("NameType="))
                {
                    vielleichtA.NameType = str.Substring(str.IndexOf("NameType=") + 9);
                    if (vielleichtA.NameType.Contains(","))
                        vielleichtA.NameType = vielleichtA.NameType.Substring(0, vielleichtA.NameType.IndexOf(","));
                }
                adressen.Add(vielleichtA);
            }
            // The entries are copied into a new array that replaces the caller's address entries.
            _adresse.A = new NormRisk.AddressEntry[adressen.Count];
            for (Int32 i = 0; i < adressen.Count; i++)
            {
                _adresse.A[i] = adressen[i];
            }
        }
    }
}
