/*
 * Builds the NormRisk request for the health questionnaire of a health insurance application. For
 * each insured person who has elementary products, the person's products choose a form name, and a
 * "formular" entry is added to that person's object in the request. The answers of the person's
 * health question complex are then copied in by walking sections, simple questions and complex
 * questions recursively. If an answer is ambiguous, a "Suche" selection question is put after it
 * and the request comes back null. KorrekturZahnfragen separately renumbers dental and inForm
 * question IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.AntragKranken
{
    // Formular leicht normalisiert - Abbildung und Ausgabe im XML-Format
    public partial class BT_BLAntragKranken
    {

        /// <summary>
        /// Antworten aus der VVG Datei in die Normrisk Schnittstelle einfügen
        /// </summary>
        private static bool FuegeAntwortenInNormRiskSchnittstelleEin(int _indexVP, ref List<BT_Element> _elementliste,
            ref NormRisk.Object _objectVP, ref bool _neueEingabe, Proposal _proposal, bool _relationAnlegen)
        {
            // neuer Suchbegriff?
            var vNachfolgendeFrage = 0;
            // Starts at -1 and is incremented first in each pass, so it always equals the index of
            // e in _elementliste.
            var i = -1;
            foreach (var e in _elementliste)
            {
                i++;
                BT_EinfacheFrage vNext = null;
                // Nachfolgende Frage vorhanden?
                if (i < _elementliste.Count - 1)
                    vNext = (_elementliste[i + 1] as BT_EinfacheFrage);

                // Only one element type is handled per pass. A simple question either continues
                // the loop or ends the whole method with false.
                if (e is BT_EinfacheFrage)
                {
                    // Fragentext Amedfrage? - diesen Frage nicht normalisieren, hier ist immer nur Ja/Nein
                    if ((e as BT_EinfacheFrage).FachlicheID.Contains("Amed") &&
                        (e as BT_EinfacheFrage).TechnischeID == "frage_01") continue;

                    // Suchbegriff oder Groesseneingabe?
                    if (e is BT_FrageText && _elementliste.Count > i + 1)
                    {
                        // A selection question added on an earlier pass sits directly after its
                        // free-text question, so it is looked for at i + 1.
                        var next = _elementliste[i + 1] as BT_FrageWerteliste;

                        if (next != null)
                        {
                            if (next.FachlicheID.Contains("Suche ") && next.AntwortWerteliste != null)
                            {
                                // Only the first list entry is read. If it is the "eingegebenen
                                // Begriff beibehalten" option added further down, the typed text
                                // is kept and marked KeineSuche; otherwise the chosen term
                                // replaces the free text.
                                if (next.AntwortWerteliste.Listeneintrag[0].Contains("beibehalten"))
                                {
                                    e.AddTechnischeInfo("KeineSuche","true");
                                }
                                else
                                {
                                    (e as BT_FrageText).AntwortText.Freitext = next.AntwortWerteliste.Listeneintrag[0];
                                }
                                // Keeps the index of the answered selection question so it can be
                                // removed after the loop. Only the last one found is kept.
                                vNachfolgendeFrage = i + 1;
                            }
                        }
                    }

                    // template eingefügt? - es sollen gültige Antworten in normRisk gefüllt werden;
                    // bei der not amed Frage, soll die Ursprungsantwort mit geprüft werden (tumor gefunden?) 
                    List<DiagnoseUntersuchung> vListe;
                    // Selection questions themselves are never passed to the helper because the OR
                    // short-circuits. A true result from the helper means the answer was accepted,
                    // and the walk goes on.
                    if ((e as BT_EinfacheFrage).FachlicheID.Contains("Suche ") || FuegeAntwortInNormRiskSchnittstelleEin(_indexVP, e as BT_EinfacheFrage,
                            vNext, ref _elementliste, ref _objectVP, ref _neueEingabe, _proposal, out vListe, true))
                    {
                        continue;
                    }

                    // The helper returned false. A non-null vListe is read here as a set of
                    // candidate terms, and the user must pick one of them.
                    if (vListe != null)
                    {
                        // Suche MoeglicheWerte laden
                        var suche = e as BT_EinfacheFrage;
                        
                        // The order number is shifted by 10000 (question 5 becomes 10005). The
                        // "Suche " prefix is what the checks above use to recognise this question
                        // on the next pass.
                        var fSuche = new BT_FrageWerteliste
                        {
                            Ordnungsnummer = 10000 + suche.Ordnungsnummer,
                            FachlicheID = "Suche " + suche.FachlicheID,
                            TechnischeID = suche.TechnischeID,
                            Text = "Bitte präzisieren Sie die Eingabe",
                            Optional = false,
                            Erlaeuterung = suche.Erlaeuterung
                        };
                        // Extra Info, um nach anpassen der Änderung oder Übernahme nach der Änderung das Ursprunsprogramm zu taggen. Kommt Hostseitig nicht mehr an.
                        suche.AddTechnischeInfo("keinUpdate", "true");
                        // Each candidate's Bezeichnung becomes one option, followed by the
                        // keep-the-typed-term option.
                        foreach (var v in vListe)
                        {
                            fSuche.MoeglicherWert.Add(v.Bezeichnung);
                        }

                        fSuche.MoeglicherWert.Add("eingegebenen Begriff beibehalten");
                        // A selection question with the same FachlicheID and TechnischeID is never
                        // added twice.
                        if (SucheEinfacheFrageAusElementListe(_elementliste, fSuche.FachlicheID, fSuche.TechnischeID) == null)
                        {
                            if (_elementliste.Count == i - 1)
                            {
                                _elementliste.Add(fSuche);
                            }
                            else
                            {
                                // Inserting directly after the question keeps the pairing that the
                                // look-ahead at i + 1 depends on. The method then returns, so the
                                // foreach does not continue over the changed list.
                                _elementliste.Insert(i + 1, fSuche);
                            }
                        }
                    }
                    // Any false from the helper stops the walk here, whether or not a selection
                    // question was built.
                    return false;
                }

                if (e is BT_Gliederungspunkt)
                {
                    List<BT_Element> element = (e as BT_Gliederungspunkt).Element;
                    // Sections are walked recursively. Insertions and removals act on the
                    // section's own list object, and a false from inside a section ends the whole
                    // walk.
                    if (FuegeAntwortenInNormRiskSchnittstelleEin(_indexVP, ref element, ref _objectVP, 
                        ref _neueEingabe, _proposal,_relationAnlegen)) continue;
                    return false;
                }

                if (e is BT_KomplexeFrage)
                {
                    var i2 = -1;
                    // The sub-questions are copied into a separate list, so changes the helper
                    // makes to the list it receives land in this copy and not in EinfacheFrage.
                    var elementListe = new List<BT_Element>();
                    foreach (var f in (e as BT_KomplexeFrage).EinfacheFrage)
                        elementListe.Add(f);
                    foreach (var f in (e as BT_KomplexeFrage).EinfacheFrage)
                    {
                        i2++;
                        // vNext is reset so the look-ahead only ever points at the next
                        // sub-question of the same complex question.
                        vNext = null;
                        // Nachfolgende Frage vorhanden?
                        if (i2 < (e as BT_KomplexeFrage).EinfacheFrage.Count -1)
                            vNext = ((e as BT_KomplexeFrage).EinfacheFrage[i2 + 1]);

                        List<DiagnoseUntersuchung> vListe;
                        if (!FuegeAntwortInNormRiskSchnittstelleEin(_indexVP, f,vNext, ref elementListe,
                            ref _objectVP, ref _neueEingabe, _proposal, out vListe, true))
                        {
                            // Candidate lists are ignored for complex questions. No selection
                            // question is inserted here; a rejected answer just makes the whole
                            // walk fail.
                            return false;
                        }
                    }
                }
            }
            if (vNachfolgendeFrage > 0)
            {
                // Index 0 can never be recorded (the value is always i + 1), so greater than zero
                // means a selection question was answered. It is removed once the walk is done.
                _elementliste.RemoveAt(vNachfolgendeFrage);
            }

            return true;
        }


        private static string NormRiskTarif(BT_KrankenProdukt _kp, BT_Tarif _tar)
        {
            // Maps the tariff ID to the enum and then to the tariff name used by NormRisk. Unknown
            // tariffs fall through to their raw TarifID.
            BT_Tarif.KV_TARIFE vKVTarifID = BT_KrankenBasis.KV_TarifID(_tar.TarifID);
            switch (vKVTarifID)
           {
                case BT_Tarif.KV_TARIFE.AMED:return "AMed";
                case BT_Tarif.KV_TARIFE.SUH:return "SuH";
                case BT_Tarif.KV_TARIFE.INFORM:return "inForm";
                case BT_Tarif.KV_TARIFE.TOP3: return "TOP3+";
                case BT_Tarif.KV_TARIFE.TOP6: return "TOP6+";
                case BT_Tarif.KV_TARIFE.TS6U:
                       return "TS6U Vollversicherung";
                    
           
                   case BT_Tarif.KV_TARIFE.TA6U:
                      
                       // TA6U is named "Zusatzversicherung" only when Versicherungsart is set and
                       // equals Zusatzversicherung. A missing value counts as full insurance.
                       if (_kp.Versicherungsart.HasValue)
                       {
                           if (_kp.Versicherungsart.Value == BT_ST_KVVersicherungart.Zusatzversicherung)
                            return "TA6U Zusatzversicherung";
                           else
                        {
                            return "TA6U Vollversicherung";
                        }
                       }
                       else return "TA6U Vollversicherung";
                       
                   
                   default: return _tar.TarifID;
            }
        }


        // Formularauswahl gemäß Tarif
        public Request BestueckeNormRiskSchnittstelle(bool _hostGesundheitspruefung)
        {
            // The basis call also fills persindex and vpersindex through ref. vpersindex maps a
            // PartnerID to the position of that person's object in the set read on the next line.
            Request request = basis.BestueckeNormRiskTechnischeSchnittstelle(ref persindex, ref vpersindex);
            var _object = request.Proposal.DataCollection[0].Object.DataCollection[4].Set;

            // Reset on every call. It is set to true further down when the health complex does not
            // fit the chosen form.
            formularGeaendert = false;
            //Check wo die Produktowner stehen
            foreach (var vp in GetVersichertePersonen())
            {
                BT_KrankenProdukt kp = vp.HoleKrankenProdukt(Daten as BT_TAA);
                // Persons without elementary products get no formular entry and no answers.
                if (kp != null && kp.Elementarprodukt != null && kp.Elementarprodukt.Count > 0)
                {
                    var vObj = _object.ObjectCollection[Convert.ToInt32(vpersindex[vp.PartnerID])];
                    Data Formular = new Data();
                    Formular.N = "formular";
                    Formular.Object = new NormRisk.Object();

                    List<BT_Fragenkomplex> vErstelleRisikopruefung = SucheErstelleRisikopruefungFuerVP(vp);

                    // Collects every health product whose insured person is this person. A person
                    // can own several.
                    var produktowner = TAA.GetKrankenProdukte().Where(_p => _p.GetVersichertePerson(PartnerListe).PartnerID == vp.PartnerID);

                    if (produktowner.Any())
                    {
                        // The form name is overwritten for each owned product, so the last product
                        // in the sequence decides.
                        foreach (var currentProduktowner in produktowner)
                        {
                            // && binds tighter than ||, so full insurance or Beihilfe alone
                            // chooses the normal form. A Zusatzversicherung needs one of the
                            // listed tariffs or an OPT tariff to do so.
                            if (currentProduktowner.IstVollversicherung() ||
                                currentProduktowner.IstBeihilfe() ||
                                currentProduktowner.IstZusatzversicherung() &&
                                (currentProduktowner.HatTS() || currentProduktowner.HatTF() || currentProduktowner.HatTA52() || currentProduktowner.HatTA26() || currentProduktowner.HatTA13() || currentProduktowner.Elementarprodukt.OfType<BT_Tarif>().Any(t => t.IstOPT())))
                            {
                                Formular.Object.Name = "Normalformular";
                            }
                            else if (currentProduktowner.HatTarif(BT_Tarif.KV_TARIFE.AMED))
                            {
                                Formular.Object.Name = "Amedformular";
                                if (currentProduktowner.HatSG() || currentProduktowner.HatTA() || currentProduktowner.HatKHT())
                                {
                                    Formular.Object.Name = "Kurzformular";
                                }
                            }
                            else if (currentProduktowner.HatTarif(BT_Tarif.KV_TARIFE.INFORM))
                            {
                                Formular.Object.Name = "Informformular";
                                if (currentProduktowner.HatSG() || currentProduktowner.HatTA() || currentProduktowner.HatKHT())
                                {
                                    Formular.Object.Name = "Kurzformular";
                                }
                                else if (currentProduktowner.HatPTF() || currentProduktowner.HatPTS())
                                {
                                    Formular.Object.Name = "Pflegeformular";
                                }
                            }
                            else
                            {
                                // Care-only products keep Pflegeformular. Any tariff that is not
                                // care, SUH, VORS, SZU or dental switches to Kurzformular and
                                // stops the scan. Example: tariffs [dental, other] first give
                                // Informformular, then Kurzformular.
                                Formular.Object.Name = "Pflegeformular";
                                foreach (var tarif in currentProduktowner.Elementarprodukt.OfType<BT_Tarif>())
                                {
                                    if (!tarif.IstPflegeTarif() && tarif.TarifID != "SUH" && tarif.TarifID != "VORS" && !tarif.IstSZU() && !tarif.IstZahnTarif())
                                    {
                                        Formular.Object.Name = "Kurzformular";
                                        break;
                                    }
                                    if (tarif.IstZahnTarif() && !currentProduktowner.HatPTF() && !currentProduktowner.HatPTS())
                                    {
                                        Formular.Object.Name = "Informformular";
                                    }
                                }
                            }
                        }
                    }

                    // The formular entry is added before any answers are copied. The early null
                    // return further down still leaves it on the object.
                    vObj.DataCollection.Add(Formular);

                    var frage = vErstelleRisikopruefung.Where(_r => _r.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis.Gesundheit).FirstOrDefault();
                    // Without a health complex, an empty one is added to the list returned for
                    // this person, and no answers are copied.
                    if (frage == null)
                    {
                        frage = new BT_Fragenkomplex();
                        frage.ArtID = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis.Gesundheit;
                        frage.Bezeichnung = "Gesundheit";
                        vErstelleRisikopruefung.Add(frage);
                    }
                    else
                    {
                        List<BT_Element> element = frage.Element;
                        // prüfung Host nicht an und keine Antworten im XVV174 für die GP -> Frage in Array verankern (Gesundheit ohne Fragen!)
                        if (_hostGesundheitspruefung || element.Any(_e => _e is BT_EinfacheFrage && (_e as BT_EinfacheFrage).FachlicheID.Contains(Formular.Object.Name)))
                        {

                            bool bNeueElementEingabe = false;
                            if (!FuegeAntwortenInNormRiskSchnittstelleEin(Convert.ToInt32(vpersindex[vp.PartnerID]),
                                ref element,
                                ref vObj, ref bNeueElementEingabe, request.Proposal, _hostGesundheitspruefung))
                            {
                                // A false result means a selection question was added or an answer
                                // was rejected. The question complex is cleaned up and null is
                                // returned, so persons after this one are not processed.
                                LoescheAusFragenKomplex(ref vErstelleRisikopruefung, _hostGesundheitspruefung);
                                return null;
                            }
                        }
                        else
                        {
                            // The replacement complex is only assigned to the local variable. The
                            // flag records that the existing questions do not belong to the chosen
                            // form.
                            frage = new BT_Fragenkomplex();
                            frage.ArtID = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis.Gesundheit;
                            frage.Bezeichnung = "Gesundheit";
                            formularGeaendert = true;
                        }
                    }

                }
            }
            return request;
        }


        private void KorrekturZahnfragen()
        {
            foreach (var vp in GetVersichertePersonen())
            {
                foreach (var fk in SucheErstelleRisikopruefungFuerVP(vp))
                {
                    // Picks dental questions (TechnischeID containing "zfrage_") that are not part
                    // of the normal form.
                    var fragen =
                        fk.Element.Where(
                            _e =>
                            _e is BT_EinfacheFrage && (_e as BT_EinfacheFrage).TechnischeID.Contains("zfrage_") && !(_e as BT_EinfacheFrage).FachlicheID.Contains("Normal"));
                    // Renames by plain string replacement. "zfrage_01" becomes "frage_01" and then
                    // "frage_21"; every 0 in the ID turns into 2, so "zfrage_10" becomes
                    // "frage_12".
                    if (fragen.Any())
                    {
                        foreach (var e in fragen)
                        {
                            (e as BT_EinfacheFrage).TechnischeID = (e as BT_EinfacheFrage).TechnischeID.Replace("zfrage", "frage").Replace("0", "2");
                        }
                    }

                    // Runs after the dental renaming on the same complex and matches any
                    // TechnischeID containing "inform".
                    var fragenInform =
                        fk.Element.Where(
                            _e =>
                            _e is BT_EinfacheFrage && (_e as BT_EinfacheFrage).TechnischeID.Contains("inform"));
                    // Removes the "inform_" prefix and turns every 0 into 3. For example,
                    // "inform_frage_05" becomes "frage_35".
                    if (fragenInform.Any())
                    {
                        foreach (var e in fragenInform)
                        {
                            (e as BT_EinfacheFrage).TechnischeID = (e as BT_EinfacheFrage).TechnischeID.Replace("inform_", "").Replace("0", "3");
                        }
                    }
                }
            }
        }
    }
}
