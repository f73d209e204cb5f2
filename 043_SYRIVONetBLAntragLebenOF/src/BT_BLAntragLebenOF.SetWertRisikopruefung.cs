/*
 * Writes values from a form's entry fields (BT_ErfassungsfeldInfo trees keyed by Schluessel) into
 * the life-insurance application: person data, risk-check questionnaires and beneficiary
 * designations. Person and group-contract fields go to the shared allgAntragOF helper. Daten is
 * copied into the helper before each such call and read back afterwards, so both objects end up
 * holding the same data. Risk-check fields are resolved to the questionnaire of an insured person
 * picked by a 1-based number and handed to allgAntragOF.SetWertFrageKomplexAusEfi; the questions
 * it returns decide whether stored check results are discarded. Beneficiary fields are dispatched
 * by key to the matching BT_Bezugsrecht of the first sales product or of the last risk life
 * product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {

        /// <summary>
        /// Takes the person as object. A null person is passed through to allgAntragOF, while a
        /// non-null value of any other type is logged and thrown as BT_Exception before any data is
        /// touched.
        /// </summary>
        public void SetWertPersonObj(BT_ErfassungsfeldInfo _info, object _person)
        {
            BT_Person person = _person as BT_Person;
            if(_person != null)
            {
                if (person == null)
                {
                    BT_Exception exception = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Exception, null,
                        "setWertPerson benötigt BT_Person"),
                                           null);
                    Log4BT.Fehler(BT_LogBereich.BL, exception, "setWertPerson benötigt BT_Person");
                    throw exception;
                }
            }

            // Hands the current Daten to the helper and takes its Daten back afterwards, so
            // whatever the helper sets or replaces becomes this object's Daten; without the first
            // assignment the helper would work on the data it held from an earlier call.
            allgAntragOF.Daten = Daten;
            this.allgAntragOF.SetWertPersonObj(_info, _person);
            Daten = allgAntragOF.Daten;
            
        }

        /// <summary>
        /// Fills each direct child field of _info from the same person via allgAntragOF, syncing
        /// Daten before and after as SetWertPersonObj does, but without a type check since the
        /// parameter is already a BT_Person.
        /// </summary>
        public void SetWertPerson(BT_ErfassungsfeldInfo _info, BT_Person _person)
        {
            allgAntragOF.Daten = Daten;
            foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in _info.KindInfos)
            {
                // A LandPlzOrt child carries further fields as its own children, and each of those
                // is written first. The LandPlzOrt field itself is then written in the following
                // step, which every direct child receives whatever its key.
                if(erfassungsfeldInfo.Schluessel == "LandPlzOrt")
                {
                    foreach (BT_ErfassungsfeldInfo info in erfassungsfeldInfo.KindInfos)
                    {
                        allgAntragOF.SetWertPersonObj(info, _person);
                    }
                }
                allgAntragOF.SetWertPersonObj(erfassungsfeldInfo, _person);
            }
            Daten = allgAntragOF.Daten;
        }

        /// <summary>
        /// Resolves which insured person's questionnaire an entry field belongs to and handles some
        /// switch fields of the risk-check page. It then lets allgAntragOF write the answers and
        /// decides whether stored check results must be discarded.
        /// </summary>
        private void SetWertRisikopruefungAusEfi(BT_ErfassungsfeldInfo _info, bool _vorabanfrage = false)
        {
            string inhalt = "";
            List<BT_Fragenkomplex> risikopruefungFragekomplexe = null;
            // A leaf field whose key names a Fragenkomplex is handled on its own; any other field
            // is treated as a container whose children are examined one by one.
            if (_info.KindInfos.Count == 0 && _info.Schluessel.Contains("Fragenkomplex"))
            {
                string gdaSchluessel = "";
                string partnerID = "";
                List<String> vpLIst = new List<string>();
                string risikopruefungID = "";
                string fragenkomplexID = "";
                string fragenID = "";
                bool selbst = false;
                inhalt = "";
                // Parses the field key into the ref variables. inhalt is checked for a VP marker
                // below and is later handed on to SetWertFrageKomplexAusEfi.
                allgAntragOF.ErmittleIdsAusEfiSchluessel(_info.Schluessel, ref gdaSchluessel, ref partnerID, ref vpLIst, ref risikopruefungID, ref fragenkomplexID, ref inhalt, ref fragenID, ref selbst, ref fragenID);
                inhalt = inhalt.Replace("_", "-");
                string tempVP;
                // The insured person is given as a 1-based number, taken either from the key or
                // from the field's own text when the key has no VP part. For example, inhalt "VP2"
                // becomes "2" and selects index 1. A non-numeric value makes Convert.ToInt32
                // throw, and a number beyond the list throws on indexing.
                if (inhalt.Contains("VP"))
                {
                    tempVP = inhalt.Replace("VP", "");
                }
                else
                {
                    tempVP = _info.WertText();
                }
                // With no insured persons there is nothing to attach answers to, so the method
                // returns before SetWertFrageKomplexAusEfi is reached and no check result is
                // reset.
                List<BT_Person> versichertepersonen = GetVersichertePersonen();
                if (versichertepersonen == null || versichertepersonen.Count == 0)
                {
                    return;
                }
                BT_Person person = versichertepersonen[Convert.ToInt32(tempVP) - 1];
                if (person != null)
                {
                    // Only the first BT_Risikopruefung among the person's additional partner data
                    // supplies the questionnaire list. If the person has none,
                    // risikopruefungFragekomplexe stays null and is passed on that way.
                    for (int i = 0; i < person.ZusaetzlichePartnerdaten.Count; i++)
                    {
                        if (person.ZusaetzlichePartnerdaten[i] is BT_Risikopruefung)
                        {
                            risikopruefungFragekomplexe = (person.ZusaetzlichePartnerdaten[i]as BT_Risikopruefung).Fragenkomplex;
                            break;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Count is read on every pass, so when a branch below clears _info.KindInfos the
                // loop ends at once. Each Fragenkomplex child overwrites
                // risikopruefungFragekomplexe, so the questionnaire of the last one found is the
                // one passed on.
                for (int i = 0; i < _info.KindInfos.Count; i++)
                {
                    BT_ErfassungsfeldInfo erfassungsfeldInfoKind = _info.KindInfos[i];
                    if (erfassungsfeldInfoKind.Schluessel.Contains("Fragenkomplex"))
                    {
                        string gdaSchluessel = "";
                        string partnerID = "";
                        string vpIDs = "";
                        string risikopruefungID = "";
                        string fragenkomplexID = "";
                        string fragenID = "";
                        bool selbst = false;
                        List<String> vpLIst = new List<string>();
                        // Same key parsing and 1-based person lookup as the leaf case; vpIDs takes
                        // the slot that the leaf case fills with partnerID. The fallback for
                        // tempVP reads the text of the parent _info, not of this child.
                        allgAntragOF.ErmittleIdsAusEfiSchluessel(erfassungsfeldInfoKind.Schluessel, ref gdaSchluessel, ref vpIDs, ref vpLIst, ref risikopruefungID, ref fragenkomplexID, ref inhalt, ref fragenID, ref selbst, ref fragenID);
                        inhalt = inhalt.Replace("_", "-");
                        string tempVP;
                        if (inhalt.Contains("VP"))
                        {
                            tempVP = inhalt.Replace("VP", "");
                        }
                        else
                        {
                            tempVP = _info.WertText();
                        }
                        // No empty-list return precedes this lookup, so an index outside the list
                        // returned by GetVersichertePersonen throws here.
                        BT_Person person = GetVersichertePersonen()[Convert.ToInt32(tempVP) - 1];
                        if (person != null)
                        {
                            for (int j = 0; j < person.ZusaetzlichePartnerdaten.Count; j++)
                            {
                                if (person.ZusaetzlichePartnerdaten[j] is BT_Risikopruefung)
                                {
                                    risikopruefungFragekomplexe = (person.ZusaetzlichePartnerdaten[j] as BT_Risikopruefung).Fragenkomplex;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (erfassungsfeldInfoKind.Schluessel == "AnlagenErfassenJN")
                    {
                        // A yes or no answer is copied to Antrag.ZusatzFormulareAusfuellenJN,
                        // while an empty field leaves the stored value unchanged.
                        bool? anlagenErfassenJN = erfassungsfeldInfoKind.WertBool();
                        if (anlagenErfassenJN.HasValue)
                        {
                            Antrag.ZusatzFormulareAusfuellenJN = anlagenErfassenJN;
                        }
                        // Answering no discards the appendix data entered so far, both in the
                        // questionnaires and in the field tree.
                        if (anlagenErfassenJN.HasValue && anlagenErfassenJN == false)
                        {
                            foreach (BT_Person person in GetVersichertePersonen())
                            {
                                // Only the first risk check per person is touched, and persons
                                // without one are skipped. The questionnaire of kind Sonstige
                                // whose Bezeichnung contains Anlagen is looked up with
                                // FirstOrDefault, and its answers are deleted.
                                BT_Risikopruefung risikopruefung = person.GetRisikopruefung().FirstOrDefault();
                                if (risikopruefung != null)
                                {
                                    BT_Risikofragen.LoescheAlleAntworten(
                                        risikopruefung.Fragenkomplex.FirstOrDefault(
                                            fk =>
                                            fk.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                                            fk.Bezeichnung.Contains("Anlagen")));
                                }
                            }

                            // Siblings of AnlagenErfassenJN under the same parent lose their child
                            // fields, so dependent values entered under them drop out of the tree.
                            // AnlagenErfassenJN itself and childless siblings are left alone.
                            BT_ErfassungsfeldInfo ElternInfo = erfassungsfeldInfoKind.ElternInfo;
                            if (ElternInfo != null && ElternInfo.KindInfos.Count > 0)
                            {
                                foreach (BT_ErfassungsfeldInfo info in ElternInfo.KindInfos)
                                {
                                    if (info.Schluessel != "AnlagenErfassenJN")
                                    {
                                        if (info.KindInfos.Count > 0)
                                        {
                                            //abhaengige Schluessel löschen
                                           info.KindInfos.Clear();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (_info.KindInfos.Count == 1 && _info.KindInfos.FirstOrDefault().Schluessel.Contains("PlzOrt8") &&  _info.BesitztKennzeichen(BT_Kennzeichen.Information))
                    {
                       // Reached only for a child matching neither key above. When _info is marked
                       // as Information and has exactly one child whose key contains PlzOrt8, that
                       // child is removed; Count drops to zero, which also ends the loop.
                       _info.KindInfos.Clear();
                    }
                    else if(erfassungsfeldInfoKind.Schluessel == "BelehrungAkzeptiert")
                    {
                        // BelehrungAkzeptiert is stored on the application only when the field
                        // holds a yes or no answer; an empty field keeps the previous value.
                        bool? belehrungAkzeptiert = erfassungsfeldInfoKind.WertBool();
                        if (belehrungAkzeptiert.HasValue)
                        {
                            Antrag.BelehrungAkzeptiert = belehrungAkzeptiert;
                        }
                    }
                }
            }

            // risikopruefungFragekomplexe is still null here when no Fragenkomplex field was found
            // or the person has no BT_Risikopruefung.
            List<BT_EinfacheFrage> neueFS = new List<BT_EinfacheFrage>();
            // Writes the answers of _info into the questionnaires. The ref parameters let the
            // helper replace the list and inhalt, and it fills neueFS with the questions it
            // created or changed.
            this.allgAntragOF.SetWertFrageKomplexAusEfi(_info, ref risikopruefungFragekomplexe, ref inhalt, ref neueFS);

            // nachträglich ein paar Attribute bei Fragen aus dem Strukturbaum zusetzen
            foreach (BT_EinfacheFrage eF in neueFS)
            {
                // bei Fragen aus dem Strukturbaum ist es wichtig, nach Änderungen ein Flag zu setzen, damit 
                // späteres Löschen von leeren Fragen (s.u.) NUR für die Fragen ausgeführt wird, zu denen im 
                // Strukturbaum zugeordnet waren
                if (eF != null)
                {
                    // A yes/no question gets no update flag when it is answered no and
                    // LiefereTechnischeInfo returns a value for both Gliederungspunkt and
                    // keinUpdateBeiFalse. Any other Entscheidung falls through and is flagged.
                    if(eF is BT_FrageJaNein && eF.LiefereTechnischeInfo("Gliederungspunkt","true") != null && eF.LiefereTechnischeInfo("keinUpdateBeiFalse", "false") != null)
                    {
                        if ((eF as BT_FrageJaNein).AntwortJaNein.Entscheidung == false)
                        {
                            continue;
                        }
                    }
                    //spezial für arglistige täuschung
                    if (eF is BT_FrageText && eF.FachlicheID.Contains("24_801"))
                    {
                        // Text questions whose FachlicheID contains 24_801 never receive the
                        // letzteAktualisierung flag.
                        continue;
                    }
                    else
                    {
                        // Every other question returned in neueFS is marked with
                        // letzteAktualisierung set to true.
                        eF.AddTechnischeInfo("letzteAktualisierung", "true");   
                    }
                }
            }

            // Changed questions invalidate an earlier check. The first BT_Antragspruefung on the
            // application loses its Pruefergebnis and LoescheRechneMich runs, but only if a result
            // existed, so repeated edits do not trigger it again. Without changed questions,
            // results are still dropped when any questionnaire holds elements that
            // SucheZuLoeschendeElementeAusElementListe reports for deletion.
            if (neueFS.Count > 0)
            {
                // Risikopruefung zurücksetzen
                if ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
                {
                    BT_Antragspruefung antragspruefung =
                        (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                    if (antragspruefung != null)
                    {
                        if (antragspruefung.Pruefergebnis != null)
                        {
                            antragspruefung.Pruefergebnis = null;
                            LoescheRechneMich();
                        }
                    }
                }
            }
            else if (risikopruefungFragekomplexe != null && risikopruefungFragekomplexe.Any( fragekomplex => SucheZuLoeschendeElementeAusElementListe(fragekomplex.Element).Count > 0))
            {
                // sollte irgendetwas explizit gelöscht worden sein wie z.B. AuskunftErteilt = "nein"
                // --> "Antrag Prüfbar" Knopf nicht 
                LoeschePruefergebnisse();
            }

        }

        /// <summary>
        /// Writes beneficiary fields and related group-contract and application fields by key. Each
        /// field is first linked to its children with SetElternKindBeziehung, and fields for which
        /// IstSetterNichtAufrufen is true are skipped. Keys with no case are ignored.
        /// </summary>
        private void SetWertBezugsrecht(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            foreach (BT_ErfassungsfeldInfo info in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(info);
                if (!info.IstSetterNichtAufrufen())
                {
                    String schluessel = info.Schluessel;
                    switch (schluessel)
                    {
                        // Uses the survival-benefit designation of the first sales product,
                        // leaving out the employer share: AGAnteil false or null qualifies, true
                        // does not. When nothing matches, FirstOrDefault yields null and that null
                        // is handed to SetWertBezug.
                        case "BezugLeben":
                        case "BezugLebenErklaerung":
                        case "BezugLebenBav":
                            //Bezugsrecht ausProduktbaustein des ersten Verkaufsprodukts 
                            //Bezugsrecht on Leistungsart = Leben "Erleben" und Bezug im AgAnteil = false, da der Arbetigberanteil einen separaten Erfassungsschlüssel hat
                            BT_Bezugsrecht bezugLeben = TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.FirstOrDefault(
                                br => br != null && br.Leistungsfall == BT_ST_Leistungsfall.Erlebensfall && (br.AGAnteil != true));
                            SetWertBezug(info, bezugLeben);
                            break;

                        // All death-benefit keys share the designation that GetBezug returns for
                        // Todesfall.
                        case "BezugTod":
                        case "BezugTodBestattung":
                        case "BezugTodErklaerung":
                        case "BezugTodBav":
                        case "BezugTodBavDirektversicherungNach40B":
                            BT_Bezugsrecht bezugsrecht = GetBezug(BT_ST_Leistungsfall.Todesfall);
                            SetWertBezug(info, bezugsrecht);
                            break;

                        // Both abweichende keys use the survival designation from GetBezug. Only
                        // the yes/no key also passes the first sales product to SetWertBezug.
                        case "hatabweichendeBezugsberechtigung":
                             BT_Bezugsrecht bezugsrechtHdl = GetBezug(BT_ST_Leistungsfall.Erlebensfall);
                            SetWertBezug(info, bezugsrechtHdl, TAA.Verkaufsprodukt.FirstOrDefault());
                            break;

                        case "TexteabweichendeBezugsberechtigung":
                             BT_Bezugsrecht bezugsrechttext = GetBezug(BT_ST_Leistungsfall.Erlebensfall);
                            SetWertBezug(info, bezugsrechttext);
                            break;
                        
                        // Bav: Bezug Ablebender Versorger
                        case "BezugAblebendesVersorgers":
                            // The insured person of the main insurance of the first life product
                            // decides the designation. When no person is found, continue skips to
                            // the next entry field rather than only leaving the switch.
                            BT_Person versichertePerson = Antrag.GetLebenProdukte().FirstOrDefault().GetHauptVersicherung().GetVersichertePerson(Antrag.Partnerliste());
                            if (versichertePerson == null)
                                continue;
                            BT_Bezugsrecht bezugVersorger = GetBezugfuerVersorger(BT_ST_Leistungsfall.Erlebensfall, versichertePerson);
                            SetWertBezug(info, bezugVersorger);
                            break;
                        
                        // Bav: Bezug ablebender erster Versorger
                        case "BezugAblebendeserstenVersorgers":
                        // The first provider's death benefit comes from the last life product that
                        // is a risk life insurance, together with the same insured person. A
                        // missing person again skips the field.
                        case "BezugAblebendeserstenVersorgersErklaerung":
                            versichertePerson = Antrag.GetLebenProdukte().FirstOrDefault().GetHauptVersicherung().GetVersichertePerson(Antrag.Partnerliste());
                            if (versichertePerson == null)
                                continue;
                            BT_Bezugsrecht bezug1Versorger = GetBezugausLebenProduktfuerVersorger(BT_ST_Leistungsfall.Todesfall, TAA.GetLebenProdukte().LastOrDefault(lp => lp.IstRisikoLebensversicherung()), versichertePerson);
                            SetWertBezug(info, bezug1Versorger);
                            break;

                        // Bav: Hinterbliebenenversorgung mit Risikoverischerung bei Tod
                        case "hatabweichendeBezugsberechtigungfuerRisikotarife":
                            // The risk-tariff keys use the survival designation of the last risk
                            // life product. The yes/no key also passes that product to
                            // SetWertBezug, looked up a second time with the same filter.
                            BT_Bezugsrecht bezugsrechtRisiko = GetBezugausLebenProdukt(BT_ST_Leistungsfall.Erlebensfall, TAA.GetLebenProdukte().LastOrDefault(lp => lp.IstRisikoLebensversicherung()));
                            SetWertBezug(info, bezugsrechtRisiko, TAA.GetLebenProdukte().LastOrDefault(lp => lp.IstRisikoLebensversicherung()));
                            break;

                        // Bav: Hinterbliebenenversorgung mit Risikoverischerung bei Tod - Text für Abweichenden Bezugsberechtigung
                        case "TexteabweichendeBezugsberechtigungfuerRisikotarife":
                            BT_Bezugsrecht bezugsrechtTextRisiko = GetBezugausLebenProdukt(BT_ST_Leistungsfall.Erlebensfall, TAA.GetLebenProdukte().LastOrDefault(lp => lp.IstRisikoLebensversicherung()));
                            SetWertBezug(info, bezugsrechtTextRisiko);
                            break;

                        // The death benefit is read from the first sales product for the
                        // customer's PartnerID; without a sales product the field is skipped.
                        case "BezugTodRisikolv":
                        case "BezugTodRisikolvErklaerung":
                            // Bezugsrecht kommt aus Verkaufsprodukt[0] (Antrag 1.0)
                            BT_Verkaufsprodukt TAAVerkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
                            if (TAAVerkaufsprodukt == null)
                                continue;
                            SetWertBezug(info, TAAVerkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Todesfall, Kunde.PartnerID));
                            break;

                        case "BezugLebenArbeitgeberAnteil":
                            // Counterpart of the BezugLeben case: only the survival designation
                            // whose AGAnteil is exactly true is used.
                            BT_Bezugsrecht bezugArbeitgeberAnteil = TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.FirstOrDefault(
                               br => br != null && br.Leistungsfall == BT_ST_Leistungsfall.Erlebensfall && (br.AGAnteil == true));

                            SetWertBezug(info, bezugArbeitgeberAnteil);
                            break;
                        // These application-level fields are written by SetWertAntragObj onto
                        // Daten viewed as BT_Antrag.
                        case "SonstigeVereinbarungen":
                        case "BesondereVoraussetzungen":
                        case "BesondereVoraussetzungenText":
                        case "MitgliedsbeitraegeZurUk":
                        case "BeitraegeZurInsolvenzsicherung":
                            SetWertAntragObj(info, Daten as BT_Antrag);
                            break;


                        case "Gruppenvertragspartner":
                        case "VertragspartnerSonstige":
                        case "Gruppenvertragsnummer":
                        case "SonstigeGruppenvertragsnummer":
                        case "GruppenvertragMitgliedsnummer":
                        case "GruppenvertragspartnerBeziehung":

                            // Group-contract fields go to the helper with the usual Daten sync.
                            // The contract partner is looked up from allgAntragOF.TAA after Daten
                            // has been handed over.
                            allgAntragOF.Daten = Daten;
                            BT_Partner vertragspartner = BT_LebenBasis.GetVertragspartner(allgAntragOF.TAA);
                            allgAntragOF.SetWertGvPartner(info, vertragspartner);
                            Daten = allgAntragOF.Daten;
                            break;
                        case "GruppeAnschriftWunschbestatter":
                            // The first death-benefit designation of the first sales product
                            // supplies the beneficiary, and each child field of this group is
                            // filled from that partner via BT_BasisOF.SetWertPerson.
                            BT_Bezugsrecht bezugsrechtWunsch = TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.FirstOrDefault(bezug => bezug.Leistungsfall == BT_ST_Leistungsfall.Todesfall);
                            BT_Partner Bezugsberechtigter = GetBezugsberechtigter(bezugsrechtWunsch);
                            foreach (BT_ErfassungsfeldInfo infoKind in info.KindInfos)
                            {
                                BT_BasisOF.SetWertPerson(infoKind, Bezugsberechtigter, null);
                            }
                            break;
                        case "AnredeTitel":
                        case "Vorname":
                        case "Nachname":
                        case "StrasseHausnummer":
                        case "LandPlzOrt":
                        case "Geburtsdatum":
                            // These person fields are filled from the beneficiary of the same
                            // first death-benefit designation. When GetBezugsberechtigter finds no
                            // partner, the field is left unchanged.
                            BT_Bezugsrecht bezugsrechtKind = TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.FirstOrDefault(bezug => bezug.Leistungsfall == BT_ST_Leistungsfall.Todesfall);
                            BT_Partner bezugsberKind = GetBezugsberechtigter(bezugsrechtKind);
                            if (bezugsberKind != null)
                            {
                                BT_BasisOF.SetWertPerson(info, bezugsberKind, null);
                            }

                            break;
                    }
                }
            }
        }


    }
}
