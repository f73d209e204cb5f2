/*
 * Runs a health-only or full risk check for the application and stores the outcome on it.
 * BestueckeNormRiskSchnittstelle builds a request, NormRiskAufruf sends it, and the assessment XML
 * in the reply becomes a BT_Pruefergebnis tree on the Antragspruefung returned by
 * SucheErstelleAntragspruefung. Each result set typed "IP" becomes one per-person result; its
 * document and product sets add ratings, conditions, notes per cost type and, if asked for,
 * generated question forms. Ratings pass upward from document or product to person to total under
 * one fixed precedence. After parsing, a second call can replace the result text, and a check
 * counter can force the total to wartet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.KrankenBasis;

using SYRIVO.Net.BL.Antrag;

using SYRIVO.Net.BL.AntragKranken.NormRisk;




namespace SYRIVO.Net.BL.AntragKranken
{
    /// <summary>
    /// Fachobjekt BL (BL-Programm), das sich auf einen Antrag bezieht.
    /// </summary>
    public partial class BT_BLAntragKranken:BT_BLAntrag
    {
        /// <summary>
        /// RisikoPruefung Funktion zur Risikopruefung der KV-Antraege mittels NormRisk-Schnittstelle 
        /// </summary>
        /// <param name="_nurGesundheit">Pruefung anhand nur der Gesundheitsfragen?</param>
        /// <param name="_benutzer">Benutzerkonto BT_Benutzer.</param>
        /// <param name="_hostGesundheitspruefung">Gesundheitspruefung auf Host durchfuehren</param>
        /// <param name="_pruefungImmerErlaubt">Pruefung trotz Benutzererlaubnis durchfuehren</param>
        /// <param name="_formulareAnlegen">true, falls Formulare fuer den VP bei Auffaelligkeiten zur Beantwortung angelegt werden sollen, false sonst</param>
        /// <param name="_wechselAufAbschluss">falls true, wird ein Wechsel in den Abschlussprozess abgebildet, indem normriskseitig keine Ashost-Risikopruefung ausgefuehrt wird, 
        /// falls false der Wechsel in den Antragsprozess abgebildet wird, indem normriskseitig eine Ashost-Risikopruefung ausgefuehrt wird</param>
        public bool RisikoPruefung(bool _nurGesundheit, IBT_Benutzer _benutzer, bool _hostGesundheitspruefung = false, bool _pruefungImmerErlaubt = false, bool _formulareAnlegen = false, bool _wechselAufAbschluss=false, bool _wegenArztanfrage = false) ///Risikopruefung BipRo normativ NormRisk
        {
            // kb works on the same Daten as this application and is used again later for
            // permission checks and follow-up products. Unless a host check is requested, the
            // method returns false when GesundheitsfragenNoetig reports that no health questions
            // are needed. Every other path that does not throw returns true, even when the reply
            // holds no readable assessment. Callers therefore cannot read a false result as a
            // failed check.
            BT_KrankenBasis kb = new BT_KrankenBasis(this.Daten);
            if (_hostGesundheitspruefung == false && kb.GesundheitsfragenNoetig() == false)
                return false;

            //Request
            Request request = BestueckeNormRiskSchnittstelle(_hostGesundheitspruefung);
            // The three branches cover every flag combination. A host check takes the second
            // branch whatever _nurGesundheit says. The first branch needs a non-host, health-only
            // check, and the last branch handles a non-host full check. Each branch sets both the
            // transaction class and the text at DataCollection[0].Object.DataCollection[9],
            // because the request from BestueckeNormRiskSchnittstelle is sent with whatever these
            // two hold. A new branch must set both values.
            if (_hostGesundheitspruefung == false && _nurGesundheit)
            {
                request.Class = "TestMedicalCondition"; //Transactionstyp Normrisk Kosten Auffaelligkeit
                request.DataCollection[0].Object.DataCollection[9].Text = "pos"; //TransactionType Gesundheitspruefung Normrisk positiv Weiterleitung Host           
            }
            else if (_hostGesundheitspruefung == true)
            {
                request.Class = "TestMedicalCondition"; //Transactionstyp Normrisk Kosten Auffaelligkeit
                request.DataCollection[0].Object.DataCollection[9].Text = "keine"; //TransactionType Gesundheitspruefung Normrisk negativ Weiterleitung Host
            }
            else
            {
                request.Class = "DemoResult"; //Transactionstyp Normrisk Kosten         
                request.DataCollection[0].Object.DataCollection[9].Text = ""; //TransactionType Gesundheitspruefung Normrisk negativ keine Weiterleitung Host    
            }
            // DataCollection[1].Ref is shortened by calling Remove with Count - 1 twice; Count is
            // read again for the second call. These calls run only once per method call. The
            // second call at the end reuses this same request object, so it goes out with the
            // shortened Ref list and with every other change made before the first call.
            request.DataCollection[1].Ref.Remove(request.DataCollection[1].Ref.Count - 1);
            request.DataCollection[1].Ref.Remove(request.DataCollection[1].Ref.Count - 1);
            //Hack fuer Stammdaten-Pflege
            if (_hostGesundheitspruefung)
                request.DataCollection[0].Object.DataCollection[0].Text = "ja";
            //Response 
            Result result = NormRiskAufruf(request);
            // A reply is usable only when DialogForm, its Fields and a non-empty Items list are
            // all present. A null result, any missing level or an empty item list all lead to the
            // same exception. That exception is raised before the Antragspruefung is looked up, so
            // a failed first call changes no stored result.
            if (result == null || result.DialogForm == null || result.DialogForm.Fields == null || result.DialogForm.Fields.Items == null || result.DialogForm.Fields.Items.Count == 0)
            {
                // The message text is fixed and is extended only when the reply exists and carries
                // an ErrCode. For example, ErrCode "E7" gives a text ending in " Fehlercode:E7".
                // The BT_Exception is built from a message of severity kritisch made by the
                // singleton BT_MeldungsFactory.
                string fehlertext = "Bei der Prüfung ist ein Fehler aufgetreten.";
                if (result != null && result.ErrCode != null)
                    fehlertext += " Fehlercode:" + result.ErrCode;
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.kritisch, null, fehlertext));
            }
            //Speicherung Pruefergebnis
            BT_List<BT_Pruefergebnis> pruefergebnisObjekte = new BT_List<BT_Pruefergebnis>();
            // pruefergebnisGesamt is the single total result for this run. Its ArtID starts at
            // whatever BT_Pruefergebnis sets at construction. It is first set explicitly to
            // unvollstaendig once the assessment XML has been read; after that, document and
            // product ratings can only raise it under the merge precedence used further down.
            BT_Pruefergebnis pruefergebnisGesamt = new BT_Pruefergebnis();

            // A health-only run files its result under check type Gesundheit and any other run
            // under Gesamt. The two kinds of check therefore keep separate Antragspruefung entries
            // and separate check counters.
            BT_ST_ArtAntragspruefung artantragspruefung = (_nurGesundheit)? BT_ST_ArtAntragspruefung.Gesundheit : BT_ST_ArtAntragspruefung.Gesamt;
            BT_Antragspruefung antragspruefung= SucheErstelleAntragspruefung(artantragspruefung);
            pruefergebnisObjekte.Add(pruefergebnisGesamt);
            // The new list replaces whatever results the found Antragspruefung held before. From
            // here on pruefergebnisGesamt can be reached through the application data. Every later
            // change to it, including partly filled ratings when a later step throws, is part of
            // what the application holds.
            antragspruefung.Pruefergebnis = pruefergebnisObjekte;


            //XmlaAssessmentResponse
            XmlSerializer serAssessmentResponse = new XmlSerializer(typeof(Assessment));
            // Two fields are picked from the reply. The assessment XML is the first
            // FieldTextDisplay whose Text contains "Assessment". The readable result is the first
            // FieldTextDisplay whose Prompt contains "(Text)". Either may be missing: the code
            // checks each for null before use and falls back to the print content when the
            // assessment field is absent.
            object fieldAssessment = result.DialogForm.Fields.Items.Where(
                _i => _i is FieldTextDisplay && (_i as FieldTextDisplay).Text.Contains("Assessment")
                ).FirstOrDefault();

            //Pruefergebnis Text
            object fieldPruefergebnisText = result.DialogForm.Fields.Items.Where(
                _i => (_i is FieldTextDisplay) && (_i as FieldTextDisplay).Prompt.Contains("(Text)")
                ).FirstOrDefault();
            if (fieldPruefergebnisText != null)
            {
                // The readable result text is stored only when the caller may see it. Any one of
                // these is enough: a host check, a user for whom
                // AnzeigeOriginalNormRiskErgebnisseErlaubt is true, a full rather than health-only
                // check, or _pruefungImmerErlaubt. Otherwise Ergebnistext and Datenbankversion
                // stay unset, while the ratings below are computed as usual.
                if (_hostGesundheitspruefung || kb.AnzeigeOriginalNormRiskErgebnisseErlaubt(_benutzer) || _nurGesundheit == false || _pruefungImmerErlaubt == true)
                {
                    // Datenbankversion is copied only together with the text. The second call at
                    // the end replaces the text but never this value, so after a second call the
                    // two can come from different replies.
                    pruefergebnisGesamt.Datenbankversion = result.DialogForm.Datenbankversion;
                    pruefergebnisGesamt.Ergebnistext = (fieldPruefergebnisText as FieldTextDisplay).Text;
                    //Entferne TabNewLine
                    pruefergebnisGesamt.Ergebnistext = pruefergebnisGesamt.Ergebnistext.Remove(0, 2);
                    // Ergebnistext is stored as Base64 over its UTF-8 bytes, so umlauts pass
                    // through unchanged; for example "ok" is stored as "b2s=". Any code that reads
                    // Ergebnistext must decode it the same way.
                    byte[] content = System.Text.Encoding.UTF8.GetBytes(pruefergebnisGesamt.Ergebnistext);
                    pruefergebnisGesamt.Ergebnistext = System.Convert.ToBase64String(content);
                }
            }

            // The assessment XML comes from the "Assessment" field when there is one, otherwise
            // from the print content of the dialog's print button. If neither exists, the reader
            // stays null. Parsing, every per-person result, the second call and the check counter
            // are then skipped, and the Antragspruefung keeps only the empty total and the
            // optional result text.
            StringReader readerAssessmentResponse = null;
            if (fieldAssessment == null)
            {
                if (result.DialogForm.ButtonSet.OpPrint.PrintData.PrintContent != null)
                {
                    readerAssessmentResponse = new StringReader(result.DialogForm.ButtonSet.OpPrint.PrintData.PrintContent);
                }
            }
            else
            {
                readerAssessmentResponse = new StringReader((fieldAssessment as FieldTextDisplay).Text);
            }

            if (readerAssessmentResponse != null)
            {
                // The reader rejects any DTD and has no resolver, so the serializer reads only the
                // returned document and loads no external content. Malformed XML makes Deserialize
                // throw. That happens after the Antragspruefung has already received its new
                // result list, which at that point is still unrated.
                XmlReaderSettings leseEinstellungen = new XmlReaderSettings();
                leseEinstellungen.DtdProcessing = DtdProcessing.Prohibit;
                leseEinstellungen.XmlResolver = null;
                Assessment assessmentAntwort = (Assessment)serAssessmentResponse.Deserialize(XmlReader.Create(readerAssessmentResponse, leseEinstellungen));
                // The total rating starts here at unvollstaendig, the lowest rank in the merge
                // precedence used for documents and products below.
                pruefergebnisGesamt.ArtID = BT_ST_ArtPruefergebnis.unvollstaendig;

                // Each result set of Type "IP" in the assessment is handled as one person's result
                // and yields one BT_PruefergebnisJeVP under the total. Result sets of other types
                // at this level are not read.
                IEnumerable<AssessmentItemsResultSet> tarifergebnisse = assessmentAntwort.Items.Where(
                    _i => _i.Type == "IP"
                    );
                if (tarifergebnisse != null)
                {
                    // wertlisteNormRiskFormulare is created anew for each person set. The list of
                    // unfillable forms written back at the end of the loop body therefore holds
                    // only this person's documents.
                    foreach (AssessmentItemsResultSet tarifergebnis in tarifergebnisse)
                    {
                        //Pruefergebnis Risikopruefung VP
                        List<BT_WertMitID> wertlisteNormRiskFormulare = new List<BT_WertMitID>();
                        AssessmentItemsResultSetAddrA partneridNormRiskAddr = tarifergebnis.Addr.Where(
                            _a => (_a.N == "vps")
                            ).FirstOrDefault();
                        string partneridEFI = "";
                        foreach (KeyValuePair<string, string> kvPair in vpersindex)
                        {
                            if (kvPair.Value == partneridNormRiskAddr.I)
                            {
                                partneridEFI = kvPair.Key;
                                break;
                            }
                        }
                        // Each person result is created as unvollstaendig and attached to the
                        // total before any rating is read. It therefore appears in the result even
                        // when its set has no MaxCategory, documents or products.
                        BT_PruefergebnisJeVP pruefergebnisGesundheit = new BT_PruefergebnisJeVP();
                        pruefergebnisGesundheit.ArtID = BT_ST_ArtPruefergebnis.unvollstaendig;
                        pruefergebnisGesamt.PruefergebnisJeVP.Add(pruefergebnisGesundheit);
                        // BetroffenePerson is created here only if the new BT_PruefergebnisJeVP
                        // did not already provide one, and then it receives the mapped partner ID.
                        if (pruefergebnisGesundheit.BetroffenePerson == null)
                            pruefergebnisGesundheit.BetroffenePerson = new BT_BetroffenePerson();
                        pruefergebnisGesundheit.BetroffenePerson.PartnerID = partneridEFI;
                        // When MaxCategory is present, it sets the person's starting rating
                        // directly, replacing unvollstaendig without the precedence check.
                        // liefereArtIDPruefergebnis and liefereArtIDPruefergebnisIntern map the
                        // same Weight string to the public and the internal rating. Documents and
                        // products below can only move the public rating up from here.
                        if (tarifergebnis.MaxCategory != null)
                        {
                            //Pruefergebnis Art Bewertung                            
                            pruefergebnisGesundheit.ArtID = liefereArtIDPruefergebnis(tarifergebnis.MaxCategory.Weight);
                            pruefergebnisGesundheit.ArtIDintern = liefereArtIDPruefergebnisIntern(tarifergebnis.MaxCategory.Weight);
                        }
                        // Only the first result set of Type "Documents" under the person is read.
                        // It is kept in itemsResultDocuments because the product loop further down
                        // walks the same documents again to find exclusions for each product.
                        AssessmentItemsResultSet itemsResultDocuments = tarifergebnis.Items.Where(
                                _i => _i is AssessmentItemsResultSet && (_i as AssessmentItemsResultSet).Type == "Documents"
                            ).FirstOrDefault() as AssessmentItemsResultSet;
                        if (itemsResultDocuments != null)
                        {
                            // Documents are handled in reply order. Each one feeds the person
                            // rating, the total, an Unterlage and possibly a form, so order
                            // matters where ranks tie: whichever of wartet and umfang the person
                            // reaches first stays.
                            foreach (object itemResultDoc in itemsResultDocuments.Items)
                            {
                                // Items that are not ResultSetItemsResultDocSummary become null
                                // through the as cast and are skipped. A document's own rating
                                // comes only from its first Category entry.
                                ResultSetItemsResultDocSummary resultSetDokument = itemResultDoc as ResultSetItemsResultDocSummary;
                                if (resultSetDokument != null)
                                {
                                    //Pruefergebnis Art Bewertung Dokument
                                    BT_ST_ArtPruefergebnis artDokument = liefereArtIDPruefergebnis(resultSetDokument.Category[0].Weight);
                                    // The merge keeps the higher rank. abgelehnt always wins.
                                    // wartet and umfang replace only unvollstaendig or ok, and ok
                                    // replaces only unvollstaendig, so wartet and umfang never
                                    // replace each other. For example, a person at ok that meets
                                    // documents rated umfang and then wartet ends at umfang; a
                                    // later abgelehnt would still replace it.
                                    if (artDokument == BT_ST_ArtPruefergebnis.abgelehnt)
                                        pruefergebnisGesundheit.ArtID = artDokument;
                                    else if ((pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig || pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.ok) && artDokument == BT_ST_ArtPruefergebnis.wartet)
                                        pruefergebnisGesundheit.ArtID = artDokument;
                                    else if (pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig && artDokument == BT_ST_ArtPruefergebnis.ok)
                                        pruefergebnisGesundheit.ArtID = artDokument;
                                    else if ((pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig || pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.ok) && artDokument == BT_ST_ArtPruefergebnis.umfang)
                                        pruefergebnisGesundheit.ArtID = artDokument;

                                    // After each document, the person's current rating is merged
                                    // into the total with the same precedence. The total thus
                                    // follows the highest rank any person has reached so far, and
                                    // a single person at abgelehnt makes the total abgelehnt at
                                    // once.
                                    if (pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.abgelehnt)
                                        pruefergebnisGesamt.ArtID = pruefergebnisGesundheit.ArtID;
                                    else if ((pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig || pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.ok) && pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.wartet)
                                        pruefergebnisGesamt.ArtID = pruefergebnisGesundheit.ArtID;
                                    else if (pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig && pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.ok)
                                        pruefergebnisGesamt.ArtID = pruefergebnisGesundheit.ArtID;
                                    else if ((pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig || pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.ok) && pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.umfang)
                                        pruefergebnisGesamt.ArtID = pruefergebnisGesundheit.ArtID;

                                    // Each document becomes a BT_Unterlage whose Druckstuecknummer
                                    // is the document Key. Its reason text, classification and
                                    // note are gathered from the document's inner entries in the
                                    // loop below.
                                    BT_Unterlage unterlage = new BT_Unterlage();
                                    unterlage.Druckstuecknummer = resultSetDokument.Key;
                                    unterlage.Name = resultSetDokument.Name;
                                    // grund gathers the reason texts of all inner entries of this
                                    // document into one string. It feeds the Unterlage's Grund,
                                    // the keyword-based classification, the form title and the
                                    // duplicate check before the Unterlage is added.
                                    string grund = "";
                                    if (resultSetDokument.Documents != null)
                                    {
                                        foreach (object item in resultSetDokument.Documents)
                                        {
                                            ItemsResultDocument itemDokument = item as ItemsResultDocument;
                                            // An entry's reason is its first DueTo. The text used
                                            // is the DueTo Name when that is not empty, otherwise
                                            // the Name of the last Addr entry of the DueTo. Every
                                            // DueTo read in this method uses the same fallback.
                                            ItemsResultTextDueTo itemNormRiskGrund = itemDokument.DueTo[0];
                                            string grundText;
                                            if (itemNormRiskGrund.Name.Length > 0)
                                                grundText = itemNormRiskGrund.Name;
                                            else
                                                grundText = itemNormRiskGrund.Addr.Last().Name;
                                            // A reason is added only if grund does not already
                                            // contain it as a substring, and reasons are joined
                                            // with "; ". For example, "A" and then "B" gives "A;
                                            // B", while a later "Herz" is left out once
                                            // "Herzfehler" has been collected.
                                            if (grund.Contains(grundText) == false)
                                            {
                                                if (grund.Length > 0)
                                                    grund += "; " + grundText;
                                                else
                                                    grund = grundText;
                                            }
                                            // The classification is set only while it is still
                                            // null, normally from the first entry's
                                            // Classification. Straight after, the keyword check on
                                            // the lower-cased grund can replace it with a fixed
                                            // code even when a Classification was given; at that
                                            // point grund holds only the reasons gathered so far.
                                            // If the first Classification is null, the block runs
                                            // again for the next entry.
                                            if (unterlage.KlassifizierungGrund == null)
                                            {
                                                unterlage.KlassifizierungGrund = itemNormRiskGrund.Classification;
                                                // The keywords are tested in a fixed order and only
                                                // the first match applies. For example, a reason
                                                // mentioning both "körperbau" and "aids" gets the
                                                // code paired with "körperbau". The same keyword
                                                // list and order appear in every classification
                                                // fallback in this method.
                                                if (grund.ToLower().Contains("fehlsichtigkeit"))
                                                    unterlage.KlassifizierungGrund = "H54.71";
                                                else if (grund.ToLower().Contains("körperbau"))
                                                    unterlage.KlassifizierungGrund = "E66";
                                                else if (grund.ToLower().Contains("aids"))
                                                    unterlage.KlassifizierungGrund = "B24";
                                                else if (grund.ToLower().Contains("zahnangaben"))
                                                    unterlage.KlassifizierungGrund = "Z97.9";
                                                else if (grund.ToLower().Contains("sterilitaet"))
                                                    unterlage.KlassifizierungGrund = "5-663.y";
                                            }
                                            // The note comes only from the first entry whose
                                            // ShortText contains "=>", and only for documents
                                            // whose Name contains "Attest". Everything after "=>"
                                            // is kept except one further character, so "Befund =>
                                            // Text" gives "Text".
                                            if (unterlage.Name.Contains("Attest") && itemDokument.ShortText.Contains("=>") && String.IsNullOrEmpty(unterlage.Hinweis))
                                            {
                                                unterlage.Hinweis = itemDokument.ShortText.Substring(itemDokument.ShortText.IndexOf("=>") + 3);
                                            }
                                        }
                                        // The combined reason is appended to Grund only after all
                                        // entries have been read. The duplicate check further down
                                        // compares Grund[0] against this same combined string.
                                        unterlage.Grund.Add(grund);

                                        //Anlage der Formulare
                                        //Erstelle Formulare zum Antrag
                                        if (_hostGesundheitspruefung == false && _formulareAnlegen && resultSetDokument.Questions != null && resultSetDokument.Questions.Items.Count > 0)
                                        {
                                            // Forms are generated only for a non-host check with
                                            // _formulareAnlegen set and a document that has at
                                            // least one question. The questions are attached to
                                            // the person's partner, and nothing is created when
                                            // HolePartner does not return a BT_Person for the
                                            // mapped partner ID.
                                            BT_Person partner = this.HolePartner(pruefergebnisGesundheit.BetroffenePerson.PartnerID) as BT_Person;
                                            if (partner != null)
                                            {
                                                string formularBezeichnung; //Name Anlage Antrag
                                                string formularBezeichnung1;//Ersatzname Anlage Antrag falls Name schon vorhanden
                                                // The form title is "Selbstauskunft <name> wegen
                                                // <grund>", where a name containing "Selbstauskunft"
                                                // first loses everything up to its first space. For
                                                // example, "Selbstauskunft Herz" with reason "R"
                                                // becomes "Selbstauskunft Herz wegen R", and
                                                // "Attest" becomes "Selbstauskunft Attest wegen R".
                                                // The title also serves as the key for the duplicate
                                                // check below.
                                                formularBezeichnung = unterlage.Name;
                                                if (formularBezeichnung.Contains("Selbstauskunft"))
                                                    formularBezeichnung = formularBezeichnung.Substring(formularBezeichnung.IndexOf(" ") + 1);
                                                formularBezeichnung = "Selbstauskunft " + formularBezeichnung + " wegen " + grund;
                                                formularBezeichnung1 = unterlage.Name;
                                                if (formularBezeichnung1.Contains("Selbstauskunft"))
                                                    formularBezeichnung1 = formularBezeichnung1.Substring(formularBezeichnung1.IndexOf(" ") + 1);
                                                formularBezeichnung1 += " (" + grund + ")";
                                                //Hole Rueckfragenkomplex 
                                                List<BT_Fragenkomplex> rueckfragenkomplexe = SucheErstelleRisikopruefungFuerVP(partner);
                                                // SucheErstelleRisikopruefungFuerVP returns the
                                                // partner's question complexes. The complex of kind
                                                // Sonstige titled "Anlagen zum Antrag" holds all
                                                // generated forms; when missing, it is created and
                                                // added to that returned list, and later documents
                                                // of the same person reuse it.
                                                BT_Fragenkomplex rueckfragenkomplex = rueckfragenkomplexe.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();
                                                if (rueckfragenkomplex == null)
                                                {
                                                    //Erstelle Rueckfragenkomplex
                                                    rueckfragenkomplex = new BT_Fragenkomplex();
                                                    rueckfragenkomplex.ArtID = BT_EnumFragenkomplexArtErweitert.Sonstige;
                                                    rueckfragenkomplex.Bezeichnung = "Anlagen zum Antrag";
                                                    rueckfragenkomplexe.Add(rueckfragenkomplex);
                                                }
                                                //Rueckfragenkomplexanlage              
                                                if (rueckfragenkomplex.Element.Any(_u => (_u as BT_Gliederungspunkt)?.Text == formularBezeichnung)==false)
                                                {
                                                    // A form is built only when no Gliederungspunkt in
                                                    // the complex already has the same title. A document
                                                    // whose title is already present gets no new
                                                    // questions, so repeating the check with the same
                                                    // document and the same combined reason does not add
                                                    // a second copy.
                                                    BT_Gliederungspunkt rueckfragenkomplexAnlage = new BT_Gliederungspunkt();

                                                    rueckfragenkomplexAnlage.Text = formularBezeichnung;
                                                    // The Druckstuecknummer is stored as technical info
                                                    // on the form heading, which links the generated
                                                    // questions back to the document that asked for
                                                    // them.
                                                    rueckfragenkomplexAnlage.AddTechnischeInfo("Druckstuecknummer", unterlage.Druckstuecknummer);
                                                    rueckfragenkomplex.Element.Add(rueckfragenkomplexAnlage);

                                                    // ordnungsnummer numbers the elements of this form
                                                    // from 0 in the order they are created. rk_gruppe
                                                    // and rk_gruppenelement handle headings: a heading
                                                    // opens a group, and the next element created goes
                                                    // into that group instead of the form, which clears
                                                    // the flag. Elements created after that go to the
                                                    // form again.
                                                    int ordnungsnummer = 0;
                                                    BT_Gliederungspunkt rk_gruppe = null;
                                                    bool rk_gruppenelement = false;

                                                    foreach (object _formularfrage in resultSetDokument.Questions.Items)
                                                    {
                                                        // Questions without an Addr path are skipped and use
                                                        // no ordnungsnummer.
                                                        QuestionsA[] pfad_frage = (_formularfrage as QuestionsBaseField).Addr;

                                                        if (pfad_frage != null)
                                                        {
                                                            // The technical ID joins the Druckstuecknummer and
                                                            // the N of the last path entry, so "D12" and
                                                            // "frage3" give "D12_frage3". The checks below for
                                                            // "_ueberschrift", "behandler" and "mehrfach" look
                                                            // at this combined ID. The business ID comes from
                                                            // ErmittleFachlicheId applied to the whole path.
                                                            string formularfrageTechnischeID = unterlage.Druckstuecknummer + "_" + pfad_frage.Last().N;
                                                            string formularfrageFachlicheID = ErmittleFachlicheId(pfad_frage);
                                                            string typBezeichnung = _formularfrage.GetType().Name;
                                                            // The switch compares the runtime type name, so only
                                                            // these four exact type names produce elements. Any
                                                            // other type, including a subclass with a different
                                                            // name, falls to default and is dropped without
                                                            // using an ordnungsnummer.
                                                            switch (typBezeichnung)
                                                            {
                                                                case "QuestionsFieldNumber":
                                                                    // A number question becomes a BT_FrageZahl that
                                                                    // takes the field's Prompt as its text and the
                                                                    // current ordnungsnummer. Like every kind below, it
                                                                    // goes into the open group if there is one,
                                                                    // otherwise directly into the form.
                                                                    QuestionsFieldNumber rkNumber = _formularfrage as QuestionsFieldNumber;
                                                                    BT_FrageZahl rueckfrageZahl = null;
                                                                    rueckfrageZahl = new BT_FrageZahl();
                                                                    rueckfrageZahl.TechnischeID = formularfrageTechnischeID;
                                                                    rueckfrageZahl.FachlicheID = formularfrageFachlicheID;
                                                                    rueckfrageZahl.Ordnungsnummer = ordnungsnummer;
                                                                    rueckfrageZahl.Text = rkNumber.Prompt;
                                                                    if (rk_gruppenelement == true)
                                                                    {
                                                                        rk_gruppenelement = false;
                                                                        rk_gruppe.Element.Add(rueckfrageZahl);
                                                                    }
                                                                    else
                                                                        rueckfragenkomplexAnlage.Element.Add(rueckfrageZahl);
                                                                    // Generated questions carry name/value technical
                                                                    // info flags such as keinUpdate, ObersteEbene,
                                                                    // erstmaligAngelegt and neuErzeugt. The flags are
                                                                    // added after the element has been placed, so their
                                                                    // order relative to placement does not matter here.
                                                                    rueckfrageZahl.AddTechnischeInfo("keinUpdate", "true");
                                                                    rueckfrageZahl.AddTechnischeInfo("ObersteEbene", "true");
                                                                    rueckfrageZahl.AddTechnischeInfo("erstmaligAngelegt", "true");
                                                                    // Mandatory is a string, and only the exact value
                                                                    // "true" makes the question required. null, "false"
                                                                    // or any other value leaves it optional. Date, plain
                                                                    // text and both kinds of choice question use the
                                                                    // same rule.
                                                                    if (rkNumber.Mandatory != null && rkNumber.Mandatory == "true")
                                                                        rueckfrageZahl.Optional = false;
                                                                    else
                                                                        rueckfrageZahl.Optional = true;
                                                                    rueckfrageZahl.AddTechnischeInfo("neuErzeugt", "true");
                                                                    ordnungsnummer++;
                                                                    break;
                                                                case "QuestionsFieldDate":
                                                                    QuestionsFieldDate rkDate = _formularfrage as QuestionsFieldDate;
                                                                    BT_FrageDatum rueckfrageDatum = null;
                                                                    rueckfrageDatum = new BT_FrageDatum();
                                                                    rueckfrageDatum.TechnischeID = formularfrageTechnischeID;
                                                                    rueckfrageDatum.FachlicheID = formularfrageFachlicheID;
                                                                    rueckfrageDatum.Text = rkDate.Prompt;
                                                                    rueckfrageDatum.Ordnungsnummer = ordnungsnummer;
                                                                    if (rk_gruppenelement == true)
                                                                    {
                                                                        rk_gruppenelement = false;
                                                                        rk_gruppe.Element.Add(rueckfrageDatum);
                                                                    }
                                                                    else
                                                                        rueckfragenkomplexAnlage.Element.Add(rueckfrageDatum);

                                                                    rueckfrageDatum.AddTechnischeInfo("keinUpdate", "true");
                                                                    rueckfrageDatum.AddTechnischeInfo("ObersteEbene", "true");
                                                                    rueckfrageDatum.AddTechnischeInfo("erstmaligAngelegt", "true");
                                                                    if (rkDate.Mandatory != null && rkDate.Mandatory == "true")
                                                                        rueckfrageDatum.Optional = false;
                                                                    else
                                                                        rueckfrageDatum.Optional = true;
                                                                    // A date question also records its precision: "Year"
                                                                    // stores EfiTyp "JJJJ" and "Month" stores "MM.JJJJ".
                                                                    // Any other precision, or none, stores no EfiTyp.
                                                                    if (rkDate.Precision != null)
                                                                    {
                                                                        if (rkDate.Precision == "Year")
                                                                            rueckfrageDatum.AddTechnischeInfo("EfiTyp", "JJJJ");
                                                                        else if (rkDate.Precision == "Month")
                                                                            rueckfrageDatum.AddTechnischeInfo("EfiTyp", "MM.JJJJ");
                                                                    }
                                                                    rueckfrageDatum.AddTechnischeInfo("neuErzeugt", "true");
                                                                    ordnungsnummer++;
                                                                    break;
                                                                case "QuestionsFieldText":                                                                            
                                                                    QuestionsFieldText rkText = _formularfrage as QuestionsFieldText;
                                                                    // A text field whose technical ID contains
                                                                    // "_ueberschrift" is a group heading, not a
                                                                    // question. It is added to the form, takes an
                                                                    // ordnungsnummer and opens the group slot, replacing
                                                                    // any group still open. The continue goes straight
                                                                    // to the next question and skips the shared tail
                                                                    // after the text branches, where rueckfrageText
                                                                    // would still be null.
                                                                    if (formularfrageTechnischeID.Contains("_ueberschrift"))
                                                                    {
                                                                        rk_gruppenelement = true;
                                                                        rk_gruppe = new BT_Gliederungspunkt();
                                                                        rk_gruppe.Text = rkText.Prompt;
                                                                        rk_gruppe.Ordnungsnummer = ordnungsnummer;
                                                                        rk_gruppe.AddTechnischeInfo("ObersteEbene", "true");
                                                                        ordnungsnummer++;
                                                                        rueckfragenkomplexAnlage.Element.Add(rk_gruppe);
                                                                        continue;
                                                                    }
                                                                    QuestionsFieldEnum formularEnumRiskType = null;
                                                                    BT_FrageText rueckfrageText = null;
                                                                    // A text field whose ID contains "behandler" expands
                                                                    // into eight text questions: Anrede, Titel, Vorname,
                                                                    // Name, Straße, Hausnummer, PLZ and Ort. Each gets
                                                                    // the ID plus a suffix, except Name, which keeps the
                                                                    // plain ID. Each takes its own ordnungsnummer. Only
                                                                    // the first part can land in an open group, because
                                                                    // adding it clears the flag.
                                                                    if (formularfrageTechnischeID.Contains("behandler"))
                                                                    {
                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID + "Anrede";
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = "Anrede";
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;
                                                                        rueckfrageText.Optional = true;
                                                                        ordnungsnummer++;
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);

                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID + "Titel";
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = "Titel";
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;
                                                                        rueckfrageText.Optional = true;
                                                                        ordnungsnummer++;
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);


                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID + "Vorname";
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = "Vorname";
                                                                        rueckfrageText.Optional = true;
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;

                                                                        ordnungsnummer++;
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");

                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);

                                                                        // Name, PLZ and Ort do not set Optional, so they
                                                                        // keep whatever BT_FrageText starts with; the other
                                                                        // five address parts are set to optional explicitly.
                                                                        // Unlike plain text questions, these parts get
                                                                        // keinUpdate but not ObersteEbene.
                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID;
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = "Name";
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;
                                                                        ordnungsnummer++;
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);

                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID + "Strasse";
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = "Straße";
                                                                        rueckfrageText.Optional = true;
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;

                                                                        ordnungsnummer++;
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);

                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID + "Hausnr";
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = "Hausnummer";
                                                                        rueckfrageText.Optional = true;
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;
                                                                        ordnungsnummer++;
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);

                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID + "PLZ";
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = "PLZ";
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;
                                                                        ordnungsnummer++;
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);

                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID + "Ort";
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = "Ort";
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;
                                                                        ordnungsnummer++;
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Any other text field becomes a single BT_FrageText
                                                                        // with the Prompt as its text. Unlike the behandler
                                                                        // parts, it also gets ObersteEbene and the Optional
                                                                        // value taken from Mandatory.
                                                                        rueckfrageText = new BT_FrageText();
                                                                        rueckfrageText.TechnischeID = formularfrageTechnischeID;
                                                                        rueckfrageText.FachlicheID = formularfrageFachlicheID;
                                                                        rueckfrageText.Text = rkText.Prompt;
                                                                        rueckfrageText.Ordnungsnummer = ordnungsnummer;
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(rueckfrageText);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(rueckfrageText);
                                                                        rueckfrageText.AddTechnischeInfo("keinUpdate", "true");
                                                                        rueckfrageText.AddTechnischeInfo("ObersteEbene", "true");
                                                                        if (rkText.Mandatory != null && rkText.Mandatory == "true")
                                                                            rueckfrageText.Optional = false;
                                                                        else
                                                                            rueckfrageText.Optional = true;
                                                                    }

                                                                    // Both text branches end here. The text question
                                                                    // created last receives erstmaligAngelegt and
                                                                    // neuErzeugt, which for behandler is the Ort part,
                                                                    // and ordnungsnummer advances once more.
                                                                    rueckfrageText.AddTechnischeInfo("erstmaligAngelegt", "true");
                                                                    rueckfrageText.AddTechnischeInfo("neuErzeugt", "true");
                                                                    ordnungsnummer++;
                                                                    break;
                                                                case "QuestionsFieldEnum":
                                                                    formularEnumRiskType = _formularfrage as QuestionsFieldEnum;
                                                                    BT_FrageJaNein formularEnumFrageJaNein = null;
                                                                    // A choice field with exactly two values, each with
                                                                    // Value1 "ja" or "nein", becomes a BT_FrageJaNein.
                                                                    // Any other number of values or any other value set
                                                                    // becomes a value-list question.
                                                                    if (formularEnumRiskType.PossibleValues.Count() == 2 && (formularEnumRiskType.PossibleValues[0].Value1 == "nein" || formularEnumRiskType.PossibleValues[0].Value1 == "ja")
                                                            && (formularEnumRiskType.PossibleValues[1].Value1 == "nein" || formularEnumRiskType.PossibleValues[1].Value1 == "ja"))
                                                                    {
                                                                        formularEnumFrageJaNein = null;
                                                                        formularEnumFrageJaNein = new BT_FrageJaNein();
                                                                        formularEnumFrageJaNein.TechnischeID = formularfrageTechnischeID;
                                                                        formularEnumFrageJaNein.FachlicheID = formularfrageFachlicheID;
                                                                        formularEnumFrageJaNein.Text = formularEnumRiskType.Prompt;
                                                                        formularEnumFrageJaNein.Ordnungsnummer = ordnungsnummer;
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(formularEnumFrageJaNein);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(formularEnumFrageJaNein);
                                                                        // The yes/no question is tagged keinUpdateBeiFalse
                                                                        // where the other kinds use keinUpdate. Any
                                                                        // NurAnzeige info is removed from it before
                                                                        // neuErzeugt is added.
                                                                        formularEnumFrageJaNein.AddTechnischeInfo("keinUpdateBeiFalse", "true");
                                                                        formularEnumFrageJaNein.AddTechnischeInfo("ObersteEbene", "true");
                                                                        formularEnumFrageJaNein.AddTechnischeInfo("erstmaligAngelegt", "true");
                                                                        if (formularEnumRiskType.Mandatory != null && formularEnumRiskType.Mandatory == "true")
                                                                            formularEnumFrageJaNein.Optional = false;
                                                                        else
                                                                            formularEnumFrageJaNein.Optional = true;
                                                                        formularEnumFrageJaNein.RemoveTechnischeInfo("NurAnzeige");
                                                                        formularEnumFrageJaNein.AddTechnischeInfo("neuErzeugt", "true");
                                                                    }
                                                                    else
                                                                    {
                                                                        BT_FrageWertelisteMitID frageNormRiskTypeEnum = null;
                                                                        frageNormRiskTypeEnum = new BT_FrageWertelisteMitID();
                                                                        frageNormRiskTypeEnum.TechnischeID = formularfrageTechnischeID;
                                                                        frageNormRiskTypeEnum.FachlicheID = formularfrageFachlicheID;
                                                                        frageNormRiskTypeEnum.Text = formularEnumRiskType.Prompt;
                                                                        frageNormRiskTypeEnum.Ordnungsnummer = ordnungsnummer;
                                                                        // Each possible value becomes a BT_WertMitID with
                                                                        // Wert set from the value's Id and ID set from
                                                                        // Value1. The list keeps the order of
                                                                        // PossibleValues.
                                                                        foreach (QuestionsValue _value in formularEnumRiskType.PossibleValues)
                                                                        {
                                                                            BT_WertMitID wert = new BT_WertMitID();
                                                                            wert.Wert = _value.Id;
                                                                            wert.ID = _value.Value1;
                                                                            frageNormRiskTypeEnum.WertMitID.Add(wert);
                                                                        }
                                                                        // Multiple answers are allowed only when the
                                                                        // technical ID contains "mehrfach". The technical ID
                                                                        // is the document key plus the last path name, so
                                                                        // the word can come from either part.
                                                                        if (formularfrageTechnischeID.Contains("mehrfach"))
                                                                            frageNormRiskTypeEnum.MehrfachAntwortErlaubt = true;
                                                                        else
                                                                            frageNormRiskTypeEnum.MehrfachAntwortErlaubt = false;
                                                                        if (rk_gruppenelement == true)
                                                                        {
                                                                            rk_gruppenelement = false;
                                                                            rk_gruppe.Element.Add(frageNormRiskTypeEnum);
                                                                        }
                                                                        else
                                                                            rueckfragenkomplexAnlage.Element.Add(frageNormRiskTypeEnum);
                                                                        frageNormRiskTypeEnum.AddTechnischeInfo("keinUpdate", "true");
                                                                        frageNormRiskTypeEnum.AddTechnischeInfo("neuErzeugt", "true");

                                                                        frageNormRiskTypeEnum.AddTechnischeInfo("ObersteEbene", "true");
                                                                        frageNormRiskTypeEnum.AddTechnischeInfo("erstmaligAngelegt", "true");
                                                                        if (formularEnumRiskType.Mandatory != null && formularEnumRiskType.Mandatory == "true")
                                                                            frageNormRiskTypeEnum.Optional = false;
                                                                        else
                                                                            frageNormRiskTypeEnum.Optional = true;
                                                                    }
                                                                    // Both kinds of choice question advance
                                                                    // ordnungsnummer here, once their own branch has
                                                                    // finished.
                                                                    ordnungsnummer++;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }                                                            
                                            }
                                        }
                                        else if (_hostGesundheitspruefung == false && _formulareAnlegen && resultSetDokument.Questions != null && resultSetDokument.Questions.Items.Count == 0
                                            && unterlage.Name.Contains("Arzt") == false && wertlisteNormRiskFormulare.Any(_n => _n.Wert == unterlage.Druckstuecknummer) == false)
                                        {
                                            //Formular ohne Fragen ist nicht ausfuellbar
                                            BT_WertMitID formularNichtAusfuellbar = new BT_WertMitID();
                                            // A document with an empty question list whose Name
                                            // does not contain "Arzt" is recorded once as
                                            // unfillable. The entry is a BT_WertMitID with ID
                                            // "FormularNichtAusfuellbar" and the Druckstuecknummer
                                            // as Wert. The same host-check and _formulareAnlegen
                                            // conditions apply as for form generation, and the
                                            // collected entries are written to the form complex at
                                            // the end of this person's loop.
                                            formularNichtAusfuellbar.ID = "FormularNichtAusfuellbar";
                                            formularNichtAusfuellbar.Wert = unterlage.Druckstuecknummer;
                                            wertlisteNormRiskFormulare.Add(formularNichtAusfuellbar);
                                        }
                                    }
                                    // The Unterlage is added to the person only if none with the
                                    // same Druckstuecknummer and the same first reason exists yet.
                                    // The same document with a different combined reason is
                                    // therefore added a second time.
                                    if (pruefergebnisGesundheit.Unterlage.Where(_u => _u.Druckstuecknummer == resultSetDokument.Key && _u.Grund[0] == grund).Any() == false)
                                    {
                                        pruefergebnisGesundheit.Unterlage.Add(unterlage);
                                    }
                                }
                            }
                        }

                        // Only the first result set of Type "Products" under the person is read.
                        // Each of its items that is itself a result set counts as one product.
                        AssessmentItemsResultSet itemsResultProducts = tarifergebnis.Items.Where(
                            _i => _i is AssessmentItemsResultSet && (_i as AssessmentItemsResultSet).Type == "Products"
                            ).FirstOrDefault() as AssessmentItemsResultSet;
                        if (itemsResultProducts != null)
                        {
                            foreach (object item in itemsResultProducts.Items)
                            {
                                // hatResult_Loading records whether the 40/80 or 70/80 block below
                                // found a loading for this product; the 20/80 block does not set
                                // it. Later it lets a loading reason go into the product's first
                                // condition even when the internal ratings differ, as long as that
                                // condition is a loading.
                                bool hatResult_Loading = false;
                                // Items of the Products set that are not result sets are skipped
                                // without creating a tariff result. Each product result is
                                // attached to the person before it is filled in.
                                AssessmentItemsResultSet itemProducts = item as AssessmentItemsResultSet;
                                if (itemProducts != null)
                                {
                                    BT_PruefergebnisJeTarif pruefergebnisProdukt = new BT_PruefergebnisJeTarif();
                                    pruefergebnisGesundheit.PruefergebnisJeTarif.Add(pruefergebnisProdukt);
                                    // The product name comes from the Addr entry named "tarife".
                                    // It is reduced step by step below to the tariff key passed to
                                    // HoleTarif, and that reduced key is also what the exclusion
                                    // matching compares against.
                                    string produktID = itemProducts.Addr.Where(
                                                        _a => _a.N == "tarife"
                                                        ).FirstOrDefault().Name;
                                    //Entferne "KVVersicherungart"
                                    BT_KrankenProdukt krankenprodukt = new BT_KrankenBasis(this.Daten).HoleKrankenProdukt(pruefergebnisGesundheit.BetroffenePerson.PartnerID, null);
                                    if (krankenprodukt.Versicherungsart != null)
                                    {
                                        // Remove cuts the name two characters before the
                                        // Versicherungsart text and drops everything from there
                                        // on, taking the separator with it. For a name "T1, X"
                                        // whose Versicherungsart text is "X", the result is "T1".
                                        // A name that contains "TS6" and still contains
                                        // "Vollversicherung" is shortened the same way.
                                        if (produktID.Contains(krankenprodukt.Versicherungsart.ToString()))
                                        {
                                            produktID = produktID.Remove(produktID.IndexOf(krankenprodukt.Versicherungsart.ToString()) - 2);
                                        }
                                        if (produktID.Contains("TS6") && produktID.Contains("Vollversicherung"))
                                        {
                                            produktID = produktID.Remove(produktID.IndexOf("Vollversicherung") - 2);
                                        }
                                    }
                                    //Entferne "PLUS"
                                    if (produktID.Contains("+"))
                                    {
                                        // A "+" and everything after it are replaced by the suffix
                                        // "PLUS", so "T2+" becomes "T2PLUS" and "T2+ neu" also
                                        // becomes "T2PLUS".
                                        produktID=produktID.Remove(produktID.IndexOf("+")) ;
                                        produktID += "PLUS";
                                    }
                                    // Three names are mapped to their upper-case tariff keys,
                                    // because HoleTarif receives the name exactly as these steps
                                    // leave it. All other names keep their case.
                                    if (produktID == "AMed")
                                    {
                                        produktID = "AMED";
                                    }
                                    if (produktID == "SuH")
                                    {
                                        produktID = "SUH";
                                    }
                                    if (produktID == "inForm")
                                    {
                                        produktID = "INFORM";
                                    }
                                    BT_Tarif kvtarif = krankenprodukt.HoleTarif(produktID);
                                    // For a host check only, a missing "TA6" or "TS6" tariff is
                                    // retried with the suffix "U", so "TS6" looks up "TS6U". The
                                    // changed produktID is also what the exclusion matching below
                                    // compares against.
                                    if (kvtarif == null && _hostGesundheitspruefung)
                                    {
                                        if (produktID== "TA6"||produktID=="TS6")
                                        {
                                            produktID =produktID + "U";
                                            kvtarif = krankenprodukt.HoleTarif(produktID);
                                        }
                                    }
                                    // When no tariff matches, ProduktID stays unset, but the
                                    // product result is still rated and kept, and kvtarif reaches
                                    // korrekturKostenart as null.
                                    if (kvtarif != null)
                                    {
                                        pruefergebnisProdukt.ProduktID = kvtarif.ID;
                                    }
                                    // The product's rating comes from its MaxCategory.Weight. It
                                    // is merged into the person and then into the total with the
                                    // same precedence as for documents, so a rejected product
                                    // makes both the person and the total abgelehnt.
                                    pruefergebnisProdukt.ArtID = liefereArtIDPruefergebnis(itemProducts.MaxCategory.Weight);
                                    pruefergebnisProdukt.ArtIDintern = liefereArtIDPruefergebnisIntern(itemProducts.MaxCategory.Weight);
                                    if (pruefergebnisProdukt.ArtID == BT_ST_ArtPruefergebnis.abgelehnt)
                                        pruefergebnisGesundheit.ArtID = pruefergebnisProdukt.ArtID;
                                    else if ((pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig || pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.ok) && pruefergebnisProdukt.ArtID == BT_ST_ArtPruefergebnis.wartet)
                                        pruefergebnisGesundheit.ArtID = pruefergebnisProdukt.ArtID;
                                    else if (pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig && pruefergebnisProdukt.ArtID == BT_ST_ArtPruefergebnis.ok)
                                        pruefergebnisGesundheit.ArtID = pruefergebnisProdukt.ArtID;
                                    else if ((pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig || pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.ok) && pruefergebnisProdukt.ArtID == BT_ST_ArtPruefergebnis.umfang)
                                        pruefergebnisGesundheit.ArtID = pruefergebnisProdukt.ArtID;

                                    if (pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.abgelehnt)
                                        pruefergebnisGesamt.ArtID = pruefergebnisGesundheit.ArtID;
                                    else if ((pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig || pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.ok) && pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.wartet)
                                        pruefergebnisGesamt.ArtID = pruefergebnisGesundheit.ArtID;
                                    else if (pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig && pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.ok)
                                        pruefergebnisGesamt.ArtID = pruefergebnisGesundheit.ArtID;
                                    else if ((pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.unvollstaendig || pruefergebnisGesamt.ArtID == BT_ST_ArtPruefergebnis.ok) && pruefergebnisGesundheit.ArtID == BT_ST_ArtPruefergebnis.umfang)
                                        pruefergebnisGesamt.ArtID = pruefergebnisGesundheit.ArtID;
                                    #region Zuschlag /Klausel
                                    //Befunde fuer Produktbaustein
                                    if (itemProducts.MaxCategory.Weight == "20" ||
                                        itemProducts.MaxCategory.Weight == "80"
                                       )
                                    {
                                        // Weight "20" or "80" adds a loading condition. The
                                        // loading comes from the ResultLoading property, or else
                                        // from the first loading item with Type "Total". Its Value
                                        // is converted with Convert.ToDecimal and stored with unit
                                        // Prozent_10, kind RisikoZuAbschlag, category Zuschlag and
                                        // reason kind Gesundheit. Weight "80" also enters the
                                        // 40/80 and 70/80 blocks below, and each of those repeats
                                        // this loading lookup.
                                        ResultSetItemsResultLoading itemsResultLoading = itemProducts.ResultLoading;
                                        if (itemsResultLoading == null)
                                        {
                                            itemsResultLoading = itemProducts.Items.Where(
                                                     _i => _i is ResultSetItemsResultLoading && (_i as ResultSetItemsResultLoading).Type == "Total"
                                                     ).FirstOrDefault() as ResultSetItemsResultLoading;
                                        }
                                        if (itemsResultLoading != null)
                                        {
                                            ResultSetItemsResultLoading itemLoadingRisk = itemsResultLoading;
                                            // Kondition is created only when first needed, here
                                            // and in the blocks that follow. The order in which
                                            // these blocks add entries matters, because the
                                            // loading and clause loops further down read
                                            // Kondition[0] and Kondition[1] as the product's first
                                            // and second condition.
                                            if (pruefergebnisProdukt.Kondition == null)
                                                pruefergebnisProdukt.Kondition = new BT_List<BT_Kondition>();
                                            BT_Kondition konditionRisk = new BT_Kondition();
                                            konditionRisk = new BT_Kondition();
                                            konditionRisk.ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag;
                                            konditionRisk.KategorieID = BT_EnumKategorieIDBasis.Zuschlag;
                                            konditionRisk.Wert = System.Convert.ToDecimal(itemLoadingRisk.Value);
                                            konditionRisk.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                                            konditionRisk.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Gesundheit;
                                            pruefergebnisProdukt.Kondition.Add(konditionRisk);
                                        }
                                    }
                                    if (itemProducts.MaxCategory.Weight == "40" ||
                                        itemProducts.MaxCategory.Weight == "80"
                                       )
                                    {
                                        // Weight "40" or "80" adds a clause condition when the
                                        // product has a clause, taken from ResultClause or else
                                        // from the first clause item. This condition carries only
                                        // kind Klausel and reason kind Gesundheit, no text. The
                                        // block then adds a loading the same way as the 20/80
                                        // block and sets hatResult_Loading when one is found.
                                        ResultSetItemsResultClause itemsResultClause = itemProducts.ResultClause;
                                        if (itemsResultClause == null)
                                        {
                                            itemsResultClause = itemProducts.Items.Where(
                                                     _i => _i is ResultSetItemsResultClause
                                                     ).FirstOrDefault() as ResultSetItemsResultClause;
                                        }
                                        if (itemsResultClause != null)
                                        {
                                            if (pruefergebnisProdukt.Kondition == null)
                                                pruefergebnisProdukt.Kondition = new BT_List<BT_Kondition>();
                                            BT_Kondition konditionKlausel = new BT_Kondition();
                                            konditionKlausel.ArtID = BT_EnumKonditionErweitert.Klausel;
                                            konditionKlausel.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Gesundheit;
                                            pruefergebnisProdukt.Kondition.Add(konditionKlausel);
                                        }
                                        ResultSetItemsResultLoading itemsResultLoading = itemProducts.ResultLoading;
                                        if (itemsResultLoading == null)
                                        {
                                            itemsResultLoading = itemProducts.Items.Where(
                                                      _i => _i is ResultSetItemsResultLoading && (_i as ResultSetItemsResultLoading).Type == "Total"
                                                      ).FirstOrDefault() as ResultSetItemsResultLoading;
                                        }
                                        if (itemsResultLoading != null)
                                        {
                                            hatResult_Loading = true;
                                            ResultSetItemsResultLoading itemLoadingRisk = itemsResultLoading;
                                            if (pruefergebnisProdukt.Kondition == null)
                                                pruefergebnisProdukt.Kondition = new BT_List<BT_Kondition>();
                                            BT_Kondition konditionRisk = new BT_Kondition();
                                            konditionRisk = new BT_Kondition();
                                            konditionRisk.ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag;
                                            konditionRisk.KategorieID = BT_EnumKategorieIDBasis.Zuschlag;
                                            konditionRisk.Wert = System.Convert.ToDecimal(itemLoadingRisk.Value);
                                            konditionRisk.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                                            konditionRisk.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Gesundheit;
                                            pruefergebnisProdukt.Kondition.Add(konditionRisk);
                                        }
                                    }
                                    // Weight "100" adds a product condition in which only the
                                    // reason kind is set. It has no kind, value or text.
                                    if (itemProducts.MaxCategory.Weight == "100")
                                    {
                                        if (pruefergebnisProdukt.Kondition == null)
                                            pruefergebnisProdukt.Kondition = new BT_List<BT_Kondition>();
                                        BT_Kondition konditionAblehnung = new BT_Kondition();
                                        konditionAblehnung.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Gesundheit;
                                        pruefergebnisProdukt.Kondition.Add(konditionAblehnung);
                                    }
                                    if (itemProducts.MaxCategory.Weight == "70" ||
                                        itemProducts.MaxCategory.Weight == "80"
                                       ) //Leistungsausschluss
                                    {
                                        //Leistungsausschluss NVG Unterlage
                                        if (itemsResultDocuments != null)
                                        {
                                            // Weight "70" or "80" walks the person's documents
                                            // again to find exclusions for this product. Each
                                            // inner document whose Product list names this
                                            // product, after the same cleaning, adds to the
                                            // product note and adds a cost-type result. After this
                                            // walk, the loading is added the same way as in the
                                            // 40/80 block.
                                            foreach (object itemDoc in itemsResultDocuments.Items)
                                            {
                                                ResultSetItemsResultDocSummary resultSetDokument = itemDoc as ResultSetItemsResultDocSummary;
                                                if (resultSetDokument != null)
                                                {
                                                    if (resultSetDokument.Documents != null)
                                                    {
                                                        foreach (object dokument in resultSetDokument.Documents)
                                                        {
                                                            ItemsResultDocument itemDokument = dokument as ItemsResultDocument;
                                                            // Inner documents without a Product list are passed
                                                            // over, since nothing links them to a product.
                                                            if (itemDokument.Product != null)
                                                            {
                                                                foreach (ItemsResultTextProduct itemProduct in itemDokument.Product)
                                                                {
                                                                    // The document's product name is cleaned much like
                                                                    // produktID: the Versicherungsart part is cut off
                                                                    // and, for a host check, "TA6" or "TS6" gets the "U"
                                                                    // suffix. Here "+" is replaced by "PLUS" with the
                                                                    // following text kept, whereas for produktID
                                                                    // everything after "+" is dropped.
                                                                    string langtext = itemProduct.Name;
                                                                    if (krankenprodukt.Versicherungsart != null)
                                                                    {
                                                                        if (langtext.Contains(krankenprodukt.Versicherungsart.ToString()))
                                                                        {
                                                                            langtext = langtext.Remove(langtext.IndexOf(krankenprodukt.Versicherungsart.ToString()) - 2);
                                                                        }
                                                                    }
                                                                    if (langtext.Contains("+"))
                                                                    {
                                                                        langtext = langtext.Replace("+", "PLUS");
                                                                    }
                                                                    if (langtext != produktID && _hostGesundheitspruefung)
                                                                    {
                                                                        //TS6U/TA6U
                                                                        if ((langtext == "TA6" || langtext == "TS6"))
                                                                            langtext += "U";
                                                                    }
                                                                    // A match is accepted either exactly or after
                                                                    // upper-casing the document's name, so "AMed"
                                                                    // matches the key "AMED".
                                                                    if (langtext == produktID || langtext.ToUpper() == produktID) //Leistungsausschluss fuer Produkt
                                                                    {
                                                                        ItemsResultTextDueTo itemNormRiskGrund = itemDokument.DueTo[0];
                                                                        // Pruefergebnis Hinweis Produktbaustein ohne Basis zur Weiterveredlung Antrag
                                                                        if (pruefergebnisProdukt.Hinweis == null || pruefergebnisProdukt.Hinweis.Contains(itemDokument.Name) == false)
                                                                        {
                                                                            // For each matching document, the product note grows
                                                                            // by "<Key> <Name> wegen <reason>", unless the note
                                                                            // already contains that document name. += on a null
                                                                            // note starts from an empty string. The reason's
                                                                            // classification is appended to the product only
                                                                            // when the reason came from the DueTo's own Name.
                                                                            pruefergebnisProdukt.Hinweis += itemDokument.Key + " " + itemDokument.Name + " wegen ";
                                                                            if (itemNormRiskGrund.Name.Length > 0)
                                                                            {
                                                                                pruefergebnisProdukt.Hinweis += itemNormRiskGrund.Name;
                                                                                pruefergebnisProdukt.KlassifizierungHinweis += itemNormRiskGrund.Classification;
                                                                            }
                                                                            else
                                                                                pruefergebnisProdukt.Hinweis += itemNormRiskGrund.Addr.Last().Name;
                                                                        }

                                                                        // Pruefergebnis Hinweis Produktbaustein KostenArt Antragsarchitektur
                                                                        BT_PruefergebnisJeKostenart pruefergebnisKostenart = new BT_PruefergebnisJeKostenart();
                                                                        // Each match also creates a cost-type result rated
                                                                        // from the inner document's first Category. Its cost
                                                                        // type comes from korrekturKostenart, given the
                                                                        // tariff and the first RiskType name. The result
                                                                        // also gets an Unterlage that holds just this one
                                                                        // reason.
                                                                        pruefergebnisProdukt.PruefergebnisJeKostenart.Add(pruefergebnisKostenart);
                                                                        // Pruefergebnis Artbewertung Kostenart
                                                                        pruefergebnisKostenart.ArtID = liefereArtIDPruefergebnis(itemDokument.Category[0].Weight);
                                                                        pruefergebnisKostenart.ArtIDintern = liefereArtIDPruefergebnisIntern(itemDokument.Category[0].Weight);

                                                                        // Pruefergebnis Art Kostenart Antragsarchitektur
                                                                        pruefergebnisKostenart.Kostenart = korrekturKostenart(kvtarif, itemDokument.RiskType[0].Name);
                                                                        BT_Unterlage unterlage = new BT_Unterlage();
                                                                        unterlage.Druckstuecknummer = resultSetDokument.Key;
                                                                        unterlage.Name = resultSetDokument.Name;
                                                                        if (itemNormRiskGrund.Name.Length > 0)
                                                                            unterlage.Grund.Add(itemNormRiskGrund.Name);
                                                                        else
                                                                            unterlage.Grund.Add(itemNormRiskGrund.Addr.Last().Name);
                                                                        // A non-empty Classification is used as it stands.
                                                                        // Only when the classification is still null does
                                                                        // the keyword mapping on the reason pick a fixed
                                                                        // code; with no keyword match, the classification
                                                                        // stays as given, which may be null or empty.
                                                                        if (itemNormRiskGrund.Classification != null && itemNormRiskGrund.Classification.Length > 0)
                                                                        {
                                                                            unterlage.KlassifizierungGrund = itemNormRiskGrund.Classification;
                                                                        }
                                                                        if (unterlage.KlassifizierungGrund == null)
                                                                        {
                                                                            unterlage.KlassifizierungGrund = itemNormRiskGrund.Classification;
                                                                            if (unterlage.Grund[0].ToLower().Contains("fehlsichtigkeit"))
                                                                                unterlage.KlassifizierungGrund = "H54.71";
                                                                            else if(unterlage.Grund[0].ToLower().Contains("körperbau"))
                                                                                unterlage.KlassifizierungGrund = "E66";
                                                                            else if (unterlage.Grund[0].ToLower().Contains("aids"))
                                                                                unterlage.KlassifizierungGrund = "B24";
                                                                            else if (unterlage.Grund[0].ToLower().Contains("zahnangaben"))
                                                                                unterlage.KlassifizierungGrund = "Z97.9";
                                                                            else if (unterlage.Grund[0].ToLower().Contains("sterilitaet"))
                                                                                unterlage.KlassifizierungGrund = "5-663.y";
                                                                        }
                                                                        // Each cost-type result holds a single Unterlage. A
                                                                        // document matched for two products therefore yields
                                                                        // a separate Unterlage under each product.
                                                                        pruefergebnisKostenart.Unterlage = unterlage;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        //Zuschlag Antrag fuer Produkt
                                        ResultSetItemsResultLoading itemsResultLoading = itemProducts.ResultLoading;
                                        if (itemsResultLoading == null)
                                        {
                                            itemsResultLoading = itemProducts.Items.Where(
                                                      _i => _i is ResultSetItemsResultLoading && (_i as ResultSetItemsResultLoading).Type == "Total"
                                                      ).FirstOrDefault() as ResultSetItemsResultLoading;
                                        }
                                        if (itemsResultLoading != null)
                                        {
                                            hatResult_Loading = true;
                                            ResultSetItemsResultLoading itemLoadingRisk = itemsResultLoading;
                                            if (pruefergebnisProdukt.Kondition == null)
                                                pruefergebnisProdukt.Kondition = new BT_List<BT_Kondition>();
                                            BT_Kondition konditionRisk = new BT_Kondition();
                                            konditionRisk = new BT_Kondition();
                                            konditionRisk.ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag;
                                            konditionRisk.KategorieID = BT_EnumKategorieIDBasis.Zuschlag;
                                            konditionRisk.Wert = System.Convert.ToDecimal(itemLoadingRisk.Value);
                                            konditionRisk.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                                            konditionRisk.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Gesundheit;
                                            pruefergebnisProdukt.Kondition.Add(konditionRisk);
                                        }
                                    }
                                    #endregion Zuschlag /Klausel
                                    // Each ResultSetItemsResultText of the product becomes a
                                    // candidate cost-type result, rated from its first Category.
                                    // It is attached to the product only in these cases: weight
                                    // "80" in a host check apart from the listed short texts,
                                    // weight "10" in a host check, weight "100", or a long text
                                    // mentioning "Medikament".
                                    IEnumerable<object> hinweistexte = itemProducts.Items.Where(
                                                    _i => (_i is ResultSetItemsResultText)
                                                    );
                                    if (hinweistexte != null)
                                    {
                                        foreach (object itemText in hinweistexte)
                                        {
                                            ResultSetItemsResultText itemHinweisText = itemText as ResultSetItemsResultText;
                                            // The cost-type object is created even for items whose
                                            // cast fails. Such objects are never attached, because
                                            // all further work happens inside the null check.
                                            BT_PruefergebnisJeKostenart pruefergebnisKostenart = new BT_PruefergebnisJeKostenart();
                                            if (itemHinweisText != null)
                                            {
                                                pruefergebnisKostenart.ArtID = liefereArtIDPruefergebnis(itemHinweisText.Category[0].Weight);
                                                pruefergebnisKostenart.ArtIDintern = liefereArtIDPruefergebnisIntern(itemHinweisText.Category[0].Weight);

                                                // Pruefergebnis Art Kostenart Antragsarchitektur
                                                pruefergebnisKostenart.Kostenart = korrekturKostenart(kvtarif, itemHinweisText.RiskType[0].Name);
                                                //Befund fuer Produktbaustein (zusätzlich zu Risikobezogenen Inhalten
                                                if (itemHinweisText.Category[0].Weight == "80")
                                                {
                                                    // For weight "80" in a host check, texts whose
                                                    // ShortText equals one of the listed phrases are
                                                    // left out. All other texts get the reason as
                                                    // Hinweis and a classification, either the given one
                                                    // or one from the keyword mapping.
                                                    if (_hostGesundheitspruefung &&
                                                        itemHinweisText.ShortText != "formulare (wurde nicht beantwortet)" &&
                                                        itemHinweisText.ShortText != "aufgrund der Einschätzung der Zahnangaben die Anzahl der fehlenden und ersetzten Zähne ist nicht bekannt" &&
                                                        itemHinweisText.ShortText != "aufgrund der Einschätzung der Zahnangaben geplante Maßnahmen nicht bekannt" &&
                                                        itemHinweisText.ShortText != "aufgrund der Einschätzung der Zahnangaben Zahnschiene nicht bekannt" &&
                                                        itemHinweisText.ShortText != "aufgrund der Einschätzung der Zahnangaben nicht bekannt Anzahl Zahnersatz" &&
                                                        itemHinweisText.ShortText != "formulare")
                                                    {
                                                        ItemsResultTextDueTo itemNormRiskGrund = itemHinweisText.DueTo[0];
                                                        if (itemNormRiskGrund.Name.Length > 0)
                                                            pruefergebnisKostenart.Hinweis = itemNormRiskGrund.Name;
                                                        else
                                                            pruefergebnisKostenart.Hinweis = itemNormRiskGrund.Addr.Last().Name;
                                                        // The classification follows the same rule as for
                                                        // documents. A given non-empty Classification wins;
                                                        // otherwise the first matching keyword in the
                                                        // lower-cased Hinweis picks a fixed code, and
                                                        // without a match KlassifizierungHinweis stays
                                                        // unset.
                                                        if (itemNormRiskGrund.Classification != null && itemNormRiskGrund.Classification.Length > 0)
                                                        {
                                                            pruefergebnisKostenart.KlassifizierungHinweis = itemNormRiskGrund.Classification;
                                                        }
                                                        else
                                                            if (pruefergebnisKostenart.Hinweis.ToLower().Contains("fehlsichtigkeit"))
                                                                pruefergebnisKostenart.KlassifizierungHinweis = "H54.71";
                                                            else if (pruefergebnisKostenart.Hinweis.ToLower().Contains("körperbau"))
                                                                pruefergebnisKostenart.KlassifizierungHinweis = "E66";
                                                            else if (pruefergebnisKostenart.Hinweis.ToLower().Contains("aids"))
                                                                pruefergebnisKostenart.KlassifizierungHinweis = "B24";
                                                            else if (pruefergebnisKostenart.Hinweis.ToLower().Contains("zahnangaben"))
                                                                pruefergebnisKostenart.KlassifizierungHinweis = "Z97.9";
                                                            else if (pruefergebnisKostenart.Hinweis.ToLower().Contains("sterilitaet"))
                                                                pruefergebnisKostenart.KlassifizierungHinweis = "5-663.y";
                                                        if (pruefergebnisProdukt.Hinweis != null && pruefergebnisProdukt.Hinweis.Length > 0)
                                                        {
                                                            pruefergebnisProdukt.Hinweis += "; ";
                                                        }
                                                        pruefergebnisProdukt.PruefergebnisJeKostenart.Add(pruefergebnisKostenart);
                                                    }
                                                }
                                                // Pruefergebnis Risikopruefungsangaben
                                                if (_hostGesundheitspruefung && itemHinweisText.Category[0].Weight == "10")
                                                {
                                                    // Weight "10" texts are kept only for a host check.
                                                    // They are handled like the weight "80" case but
                                                    // without the ShortText filter.
                                                    ItemsResultTextDueTo itemNormRiskGrund = itemHinweisText.DueTo[0];
                                                    if (itemNormRiskGrund.Name.Length > 0)
                                                        pruefergebnisKostenart.Hinweis = itemNormRiskGrund.Name;
                                                    else
                                                        pruefergebnisKostenart.Hinweis = itemNormRiskGrund.Addr.Last().Name;
                                                    if (itemNormRiskGrund.Classification != null && itemNormRiskGrund.Classification.Length > 0)
                                                    {
                                                        pruefergebnisKostenart.KlassifizierungHinweis = itemNormRiskGrund.Classification;
                                                    }
                                                    else
                                                        if (pruefergebnisKostenart.Hinweis.ToLower().Contains("fehlsichtigkeit"))
                                                            pruefergebnisKostenart.KlassifizierungHinweis = "H54.71";
                                                        else if (pruefergebnisKostenart.Hinweis.ToLower().Contains("körperbau"))
                                                            pruefergebnisKostenart.KlassifizierungHinweis = "E66";
                                                        else if (pruefergebnisKostenart.Hinweis.ToLower().Contains("aids"))
                                                            pruefergebnisKostenart.KlassifizierungHinweis = "B24";
                                                        else if (pruefergebnisKostenart.Hinweis.ToLower().Contains("zahnangaben"))
                                                            pruefergebnisKostenart.KlassifizierungHinweis = "Z97.9";
                                                        else if (pruefergebnisKostenart.Hinweis.ToLower().Contains("sterilitaet"))
                                                            pruefergebnisKostenart.KlassifizierungHinweis = "5-663.y";
                                                    if (pruefergebnisProdukt.Hinweis != null && pruefergebnisProdukt.Hinweis.Length > 0)
                                                    {
                                                        pruefergebnisProdukt.Hinweis += "; ";
                                                    }
                                                    pruefergebnisProdukt.PruefergebnisJeKostenart.Add(pruefergebnisKostenart);
                                                }
                                                // Pruefergebnis Hinweis Produktbaustein KostenArt Antragsarchitektur
                                                if (itemHinweisText.Category[0].Weight == "70")
                                                    pruefergebnisKostenart.Hinweis = itemHinweisText.LongText;

                                                // Pruefergebnis Hinweis Produktbaustein KostenArt Antragsarchitektur
                                                if (itemHinweisText.Category[0].Weight == "100")
                                                {
                                                    // Weight "100" texts append their reason to the
                                                    // product note, separated from earlier text by "; ",
                                                    // so "A" plus "B" gives "A; B". They also attach the
                                                    // cost-type result together with a condition that
                                                    // holds only the reason.
                                                    ItemsResultTextDueTo itemNormRiskGrund = itemHinweisText.DueTo[0];
                                                    if (itemNormRiskGrund.Name.Length > 0)
                                                        pruefergebnisKostenart.Hinweis = itemNormRiskGrund.Name;
                                                    else
                                                        pruefergebnisKostenart.Hinweis = itemNormRiskGrund.Addr.Last().Name;
                                                    if (pruefergebnisProdukt.Hinweis != null && pruefergebnisProdukt.Hinweis.Length > 0)
                                                    {
                                                        pruefergebnisProdukt.Hinweis += "; ";
                                                    }
                                                    pruefergebnisProdukt.Hinweis += pruefergebnisKostenart.Hinweis;
                                                    //Zuschlag / Ablehnung
                                                    pruefergebnisProdukt.PruefergebnisJeKostenart.Add(pruefergebnisKostenart);
                                                    if (pruefergebnisKostenart.Kondition == null)
                                                        pruefergebnisKostenart.Kondition = new BT_List<BT_Kondition>();
                                                    // This condition has no kind or value. It holds only
                                                    // the reason kind, the reason text and its
                                                    // classification, and it matches the reason-only
                                                    // condition the weight "100" block adds on the
                                                    // product.
                                                    BT_Kondition grundKonditionAblehnung = new BT_Kondition();
                                                    grundKonditionAblehnung.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Gesundheit;
                                                    if (itemNormRiskGrund.Name.Length > 0)
                                                        grundKonditionAblehnung.Grund = itemNormRiskGrund.Name;
                                                    else
                                                        grundKonditionAblehnung.Grund = itemNormRiskGrund.Addr.Last().Name;
                                                    if (itemNormRiskGrund.Classification != null && itemNormRiskGrund.Classification.Length > 0)
                                                    {
                                                        grundKonditionAblehnung.KlassifizierungGrund = itemNormRiskGrund.Classification;
                                                    }
                                                    else
                                                        if (grundKonditionAblehnung.Grund.ToLower().Contains("fehlsichtigkeit"))
                                                            grundKonditionAblehnung.KlassifizierungGrund = "H54.71";
                                                        else if (grundKonditionAblehnung.Grund.ToLower().Contains("körperbau"))
                                                            grundKonditionAblehnung.KlassifizierungGrund = "E66";
                                                        else if (grundKonditionAblehnung.Grund.ToLower().Contains("aids"))
                                                            grundKonditionAblehnung.KlassifizierungGrund = "B24";
                                                        else if (grundKonditionAblehnung.Grund.ToLower().Contains("zahnangaben"))
                                                            grundKonditionAblehnung.KlassifizierungGrund = "Z97.9";
                                                        else if (grundKonditionAblehnung.Grund.ToLower().Contains("sterilitaet"))
                                                            grundKonditionAblehnung.KlassifizierungGrund = "5-663.y";
                                                    pruefergebnisKostenart.Kondition.Add(grundKonditionAblehnung);
                                                    // When the reason is not empty, its classification
                                                    // is also copied to the cost-type result and
                                                    // appended to the product's classification note,
                                                    // joined with "; " in the same way as the note.
                                                    if (pruefergebnisKostenart.Hinweis.Length > 0)
                                                    {
                                                        pruefergebnisKostenart.KlassifizierungHinweis = grundKonditionAblehnung.KlassifizierungGrund;
                                                        if (pruefergebnisProdukt.KlassifizierungHinweis != null && pruefergebnisProdukt.KlassifizierungHinweis.Length > 0)
                                                        {
                                                            pruefergebnisProdukt.KlassifizierungHinweis += "; ";
                                                        }
                                                        pruefergebnisProdukt.KlassifizierungHinweis += pruefergebnisKostenart.KlassifizierungHinweis;
                                                    }
                                                }
                                                // Pruefergebnis Hinweis Medikamente bedingt angenommen
                                                if (itemHinweisText.LongText.Contains("Medikament"))
                                                {
                                                    // Any text whose long text mentions "Medikament"
                                                    // gets that full long text as its Hinweis, replacing
                                                    // any reason set above, and is attached to the
                                                    // product.
                                                    pruefergebnisKostenart.Hinweis = itemHinweisText.LongText;
                                                    pruefergebnisProdukt.PruefergebnisJeKostenart.Add(pruefergebnisKostenart);
                                                }
                                            }
                                        }
                                    }
                                    //Fuege Risikopruefungsbefunde des Antrags zum Pruefergebnis hinzu
                                    IEnumerable<object> zuschlaege = itemProducts.Items.Where(
                                                    _i => _i is ResultSetItemsResultLoading);
                                    // Each loading item of the product gets its own cost-type
                                    // result with a loading condition. The condition's reason is
                                    // the DueTo reason and its classification follows the
                                    // given-or-keyword rule. The reason is merged into the
                                    // product-level conditions before the cost type's own
                                    // condition is completed with the long text and value.
                                    if (zuschlaege != null)
                                    {
                                        foreach (object itemLoading in zuschlaege)
                                        {
                                            ResultSetItemsResultLoading loadingRisk = itemLoading as ResultSetItemsResultLoading;
                                            //KostenArt fuer Produktbaustein
                                            BT_PruefergebnisJeKostenart pruefergebnisKostenart = new BT_PruefergebnisJeKostenart();
                                            pruefergebnisProdukt.PruefergebnisJeKostenart.Add(pruefergebnisKostenart);
                                            // The loading's first Category supplies both ratings.
                                            // Its ArtIDintern is what the merge below compares
                                            // with the product's internal rating.
                                            pruefergebnisKostenart.ArtID = liefereArtIDPruefergebnis(loadingRisk.Category[0].Weight);
                                            pruefergebnisKostenart.ArtIDintern = liefereArtIDPruefergebnisIntern(loadingRisk.Category[0].Weight);
                                            pruefergebnisKostenart.Kostenart = korrekturKostenart(kvtarif, loadingRisk.RiskType[0].Name);
                                            //Risikozuschlaege für Produktbaustein
                                            if (pruefergebnisKostenart.Kondition == null)
                                                pruefergebnisKostenart.Kondition = new BT_List<BT_Kondition>();
                                            BT_Kondition konditionRisk = new BT_Kondition();
                                            konditionRisk.ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag;
                                            konditionRisk.KategorieID = BT_EnumKategorieIDBasis.Zuschlag;
                                            ItemsResultTextDueTo itemNormRiskGrund = loadingRisk.DueTo[0];
                                            if (itemNormRiskGrund.Name.Length > 0)
                                                konditionRisk.Grund = itemNormRiskGrund.Name;
                                            else
                                                konditionRisk.Grund = itemNormRiskGrund.Addr.Last().Name;
                                            if (itemNormRiskGrund.Classification != null && itemNormRiskGrund.Classification.Length > 0)
                                            {
                                                konditionRisk.KlassifizierungGrund = itemNormRiskGrund.Classification;
                                            }
                                            else
                                                if (konditionRisk.Grund.ToLower().Contains("fehlsichtigkeit"))
                                                    konditionRisk.KlassifizierungGrund = "H54.71";
                                                else if (konditionRisk.Grund.ToLower().Contains("körperbau"))
                                                    konditionRisk.KlassifizierungGrund = "E66";
                                                else if (konditionRisk.Grund.ToLower().Contains("aids"))
                                                    konditionRisk.KlassifizierungGrund = "B24";
                                                else if (konditionRisk.Grund.ToLower().Contains("zahnangaben"))
                                                    konditionRisk.KlassifizierungGrund = "Z97.9";
                                                else if (konditionRisk.Grund.ToLower().Contains("sterilitaet"))
                                                    konditionRisk.KlassifizierungGrund = "5-663.y";
                                            pruefergebnisKostenart.Kondition.Add(konditionRisk);
                                            //Risikozuschlaege bzw Klausel und gesamte Risikoabweichung fuer Produktbaustein
                                            BT_Kondition tarifKondition1 = null; 
                                            BT_Kondition tarifKondition2=null; 
                                            if (pruefergebnisProdukt.Kondition == null)
                                                pruefergebnisProdukt.Kondition = new BT_List<BT_Kondition>();
                                            // tarifKondition1 and tarifKondition2 are the
                                            // product's first two conditions, as added by the
                                            // weight blocks above. When the product has none, an
                                            // empty condition is added so that the reason has
                                            // somewhere to go. For example, at weight "40" the
                                            // first condition is the clause and the second is the
                                            // loading.
                                            if (pruefergebnisProdukt.Kondition.Count > 0)
                                            {
                                                tarifKondition1 = pruefergebnisProdukt.Kondition[0];
                                                if (pruefergebnisProdukt.Kondition.Count > 1)
                                                {
                                                    tarifKondition2 = pruefergebnisProdukt.Kondition[1];
                                                }
                                            }
                                            else
                                            {
                                                tarifKondition1 = new BT_Kondition();
                                                pruefergebnisProdukt.Kondition.Add(tarifKondition1);
                                            }
                                            // The reason goes into the first condition only if it
                                            // is not already contained there and either the
                                            // product and cost type share the internal rating, or
                                            // a loading was found above and the first condition is
                                            // a loading. Otherwise it is offered to the second
                                            // condition, if one exists, under the same containment
                                            // check. New reasons are joined with "; ", so "A" then
                                            // "B" gives "A; B"; the classification is joined the
                                            // same way.
                                            bool konditionFertig = false;
                                            if (tarifKondition1.Grund == null || tarifKondition1.Grund.Length==0)
                                            {
                                                if ((pruefergebnisProdukt.ArtIDintern == pruefergebnisKostenart.ArtIDintern)
                                                    ||(hatResult_Loading&&  tarifKondition1.ArtID==BT_EnumKonditionBasis.RisikoZuAbschlag)
                                                    ) //Reihenfolge gesperrt
                                                {
                                                    tarifKondition1.Grund += konditionRisk.Grund;
                                                    tarifKondition1.KlassifizierungGrund += konditionRisk.KlassifizierungGrund;
                                                    konditionFertig = true;
                                                }
                                            }
                                            else if (tarifKondition1.Grund.Contains(konditionRisk.Grund) == false)
                                            {
                                                if ((pruefergebnisProdukt.ArtIDintern == pruefergebnisKostenart.ArtIDintern) 
                                                    || (hatResult_Loading && tarifKondition1.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                                                    ) //Reihenfolge gesperrt
                                                {
                                                    tarifKondition1.Grund += "; ";
                                                    tarifKondition1.Grund += konditionRisk.Grund;
                                                    tarifKondition1.KlassifizierungGrund += "; ";
                                                    tarifKondition1.KlassifizierungGrund += konditionRisk.KlassifizierungGrund;
                                                    konditionFertig = true;
                                                }
                                            }
                                            if (konditionFertig == false && pruefergebnisProdukt.Kondition.Count > 1)
                                            {
                                                if (tarifKondition2.Grund == null || tarifKondition2.Grund.Length == 0)
                                                {
                                                   tarifKondition2.Grund +=konditionRisk.Grund;
                                                   tarifKondition2.KlassifizierungGrund +=konditionRisk.KlassifizierungGrund;
                                                }
                                                else if (tarifKondition2.Grund.Contains(konditionRisk.Grund) == false)
                                                {
                                                    tarifKondition2.Grund +="; ";
                                                    tarifKondition2.Grund +=konditionRisk.Grund;
                                                    tarifKondition2.KlassifizierungGrund +="; ";
                                                    tarifKondition2.KlassifizierungGrund +=konditionRisk.KlassifizierungGrund;
                                                }
                                            }
                                            //Weiterleitung Tarifbezogener Bedingungen
                                            konditionRisk.Grund = loadingRisk.LongText;
                                            // Only after the merge does the cost type's own
                                            // condition switch to the long text and get its value
                                            // with unit Prozent_10. The product conditions keep
                                            // the short reason, because the merge appended the
                                            // string before it was replaced.
                                            konditionRisk.Wert = System.Convert.ToDecimal(loadingRisk.Value);
                                            konditionRisk.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                                            konditionRisk.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Gesundheit;
                                        }
                                    }
                                    //Fuege Klauseln des Antrags zum Pruefergebnis hinzu
                                    IEnumerable<object> klauseln = itemProducts.Items.Where(
                                                    _i => _i is ResultSetItemsResultClause);
                                    // Clause items are handled like loadings: each gets a cost
                                    // type with a Klausel condition. Their reason is merged only
                                    // into the product's first condition, and only when the
                                    // internal ratings match; the loading flag and any second
                                    // condition play no part. The cost type's condition then takes
                                    // the clause's long text.
                                    if (klauseln != null)
                                    {
                                        foreach (object itemClause in klauseln)
                                        {
                                            ResultSetItemsResultClause klausel = itemClause as ResultSetItemsResultClause;
                                            //KostenArt fuer Produktbaustein
                                            BT_PruefergebnisJeKostenart pruefergebnisKostenart = new BT_PruefergebnisJeKostenart();
                                            pruefergebnisProdukt.PruefergebnisJeKostenart.Add(pruefergebnisKostenart);
                                            pruefergebnisKostenart.ArtID = liefereArtIDPruefergebnis(klausel.Category[0].Weight);
                                            pruefergebnisKostenart.ArtIDintern = liefereArtIDPruefergebnisIntern(klausel.Category[0].Weight);
                                            pruefergebnisKostenart.Kostenart = korrekturKostenart(kvtarif, klausel.RiskType[0].Name);
                                            if (pruefergebnisKostenart.Kondition == null)
                                                pruefergebnisKostenart.Kondition = new BT_List<BT_Kondition>();
                                            BT_Kondition konditionKlausel = new BT_Kondition();
                                            konditionKlausel.ArtID = BT_EnumKonditionErweitert.Klausel;
                                            ItemsResultTextDueTo itemNormRiskGrund = klausel.DueTo[0];
                                            if (itemNormRiskGrund.Name.Length > 0)
                                                konditionKlausel.Grund = itemNormRiskGrund.Name;
                                            else
                                                konditionKlausel.Grund = itemNormRiskGrund.Addr.Last().Name;
                                            if (itemNormRiskGrund.Classification != null && itemNormRiskGrund.Classification.Length > 0)
                                            {
                                                konditionKlausel.KlassifizierungGrund = itemNormRiskGrund.Classification;
                                            }
                                            else
                                                if (konditionKlausel.Grund.ToLower().Contains("fehlsichtigkeit"))
                                                    konditionKlausel.KlassifizierungGrund = "H54.71";
                                                else if (konditionKlausel.Grund.ToLower().Contains("körperbau"))
                                                    konditionKlausel.KlassifizierungGrund = "E66";
                                                else if (konditionKlausel.Grund.ToLower().Contains("aids"))
                                                    konditionKlausel.KlassifizierungGrund = "B24";
                                                else if (konditionKlausel.Grund.ToLower().Contains("zahnangaben"))
                                                    konditionKlausel.KlassifizierungGrund = "Z97.9";
                                                else if (konditionKlausel.Grund.ToLower().Contains("sterilitaet"))
                                                    konditionKlausel.KlassifizierungGrund = "5-663.y";
                                            pruefergebnisKostenart.Kondition.Add(konditionKlausel);
                                            BT_Kondition tarifKondition = null;
                                            if (pruefergebnisProdukt.Kondition == null)
                                                pruefergebnisProdukt.Kondition = new BT_List<BT_Kondition>();
                                            if (pruefergebnisProdukt.Kondition.Count > 0)
                                            {
                                                tarifKondition = pruefergebnisProdukt.Kondition[0];
                                            }
                                            else
                                            {
                                                tarifKondition = new BT_Kondition();
                                                pruefergebnisProdukt.Kondition.Add(tarifKondition);
                                            }
                                            if (tarifKondition.Grund == null || tarifKondition.Grund.Length == 0)
                                            {
                                                if (pruefergebnisProdukt.ArtIDintern == pruefergebnisKostenart.ArtIDintern)
                                                {
                                                    tarifKondition.Grund += konditionKlausel.Grund;
                                                    tarifKondition.KlassifizierungGrund += konditionKlausel.KlassifizierungGrund;
                                                }
                                            }
                                            else if (tarifKondition.Grund.Contains(konditionKlausel.Grund) == false)
                                            {
                                                if (pruefergebnisProdukt.ArtIDintern == pruefergebnisKostenart.ArtIDintern)
                                                {
                                                    tarifKondition.Grund += "; ";
                                                    tarifKondition.Grund += konditionKlausel.Grund;
                                                    tarifKondition.KlassifizierungGrund += "; ";
                                                    tarifKondition.KlassifizierungGrund += konditionKlausel.KlassifizierungGrund;
                                                }
                                            }
                                            //Weiterleitung Tarifbezogener Bedingungen
                                            konditionKlausel.Grund = klausel.LongText;
                                            konditionKlausel.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Gesundheit;
                                        }
                                    }
                                    // An "OPT" tariff is reset to unvollstaendig with no
                                    // conditions and no classification note once all rating is
                                    // done. The person and total ratings it raised earlier stay as
                                    // they are, and its notes and cost-type results are kept.
                                    if (kvtarif != null && kvtarif.TarifID == "OPT")
                                    {
                                        pruefergebnisProdukt.ArtID = BT_ST_ArtPruefergebnis.unvollstaendig;
                                        pruefergebnisProdukt.Kondition = null;
                                        pruefergebnisProdukt.KlassifizierungHinweis = null;
                                    }
                                }
                            }
                        }
                        //
                        //Folgeprodukte zum KV-Produkt ermitteln
                        //
                        BT_Person partnerFolgeprodukte = this.GetPartner(partneridEFI) as BT_Person;
                        // Follow-up tariffs come from the product of the partner that GetPartner
                        // returns for partneridEFI. For each of SUH, SZU, VORS, NPV and BET
                        // present in that product, an unrated tariff result with that tariff's ID
                        // is added to the person. These results take no part in the rating merge.
                        BT_KrankenProdukt krankenproduktFolge = kb.HoleKrankenProdukt(partnerFolgeprodukte);

                        if (krankenproduktFolge.HatTarif("SUH"))
                        {
                            BT_PruefergebnisJeTarif pruefergebnisProdukt = new BT_PruefergebnisJeTarif();
                            pruefergebnisProdukt.ArtID = BT_ST_ArtPruefergebnis.unvollstaendig;
                            pruefergebnisProdukt.ProduktID = krankenproduktFolge.HoleTarif("SUH").ID;
                            pruefergebnisGesundheit.PruefergebnisJeTarif.Add(pruefergebnisProdukt);
                        }
                        if (krankenproduktFolge.HatTarif("SZU"))
                        {
                            BT_PruefergebnisJeTarif pruefergebnisProdukt = new BT_PruefergebnisJeTarif();
                            pruefergebnisProdukt.ArtID = BT_ST_ArtPruefergebnis.unvollstaendig;
                            pruefergebnisProdukt.ProduktID = krankenproduktFolge.HoleTarif("SZU").ID;
                            pruefergebnisGesundheit.PruefergebnisJeTarif.Add(pruefergebnisProdukt);
                        }
                        if (krankenproduktFolge.HatTarif("VORS"))
                        {
                            BT_PruefergebnisJeTarif pruefergebnisProdukt = new BT_PruefergebnisJeTarif();
                            pruefergebnisProdukt.ArtID = BT_ST_ArtPruefergebnis.unvollstaendig;
                            pruefergebnisProdukt.ProduktID = krankenproduktFolge.HoleTarif("VORS").ID;
                            pruefergebnisGesundheit.PruefergebnisJeTarif.Add(pruefergebnisProdukt);
                        }
                        if (krankenproduktFolge.HatTarif("NPV"))
                        {
                            BT_PruefergebnisJeTarif pruefergebnisProdukt = new BT_PruefergebnisJeTarif();
                            pruefergebnisProdukt.ArtID = BT_ST_ArtPruefergebnis.unvollstaendig;
                            pruefergebnisProdukt.ProduktID = krankenproduktFolge.HoleTarif("NPV").ID;
                            pruefergebnisGesundheit.PruefergebnisJeTarif.Add(pruefergebnisProdukt);
                        }
                        if (krankenproduktFolge.HatTarif("BET"))
                        {
                            BT_PruefergebnisJeTarif pruefergebnisProdukt = new BT_PruefergebnisJeTarif();
                            pruefergebnisProdukt.ArtID = BT_ST_ArtPruefergebnis.unvollstaendig;
                            pruefergebnisProdukt.ProduktID = krankenproduktFolge.HoleTarif("BET").ID;
                            pruefergebnisGesundheit.PruefergebnisJeTarif.Add(pruefergebnisProdukt);
                        }
                        //Risikopruefungsfragen mit angelegten Dokumenten verknuepfen z.B. TS6
                        BT_Person partnerAnlage = this.HolePartner(pruefergebnisGesundheit.BetroffenePerson.PartnerID) as BT_Person;
                        if (partnerAnlage != null)
                        {
                            // The per-person work ends on the form complex. If the partner's
                            // "Anlagen zum Antrag" complex has any elements, all
                            // "FormularNichtAusfuellbar" entries are removed from its first
                            // element and this person's collected entries are added, so those
                            // marks reflect only the latest run. Nothing happens when the partner
                            // or the complex is missing.
                            BT_Fragenkomplex rueckfragenkomplex = SucheErstelleRisikopruefungFuerVP(partnerAnlage).Where(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();
                            if (rueckfragenkomplex != null && rueckfragenkomplex.Element.Count > 0)
                            {
                                //Loesche alle bisherigen Eintraege
                                rueckfragenkomplex.Element[0].RemoveAlleTechnischeInfos("FormularNichtAusfuellbar");
                                if (wertlisteNormRiskFormulare.Count > 0)
                                    rueckfragenkomplex.Element[0].TechnischeInfo.AddRange(wertlisteNormRiskFormulare);
                            }
                        }
                    }
                }
                //Originalergebnis NormRisk ohne Weiterleitung Host
                if (_wegenArztanfrage == false && _nurGesundheit && kb.AnzeigeOriginalNormRiskErgebnisseErlaubt(_benutzer))
                {
                    // A health-only check that is not run because of a doctor enquiry, by a user
                    // who may see original results, calls the service a second time with the same
                    // request. Field 9 is now "keine", and the class is DemoResult when switching
                    // to Abschluss, TestMedicalCondition otherwise. Only the result text is taken
                    // from this reply; every rating stays as read from the first reply.
                    if (_wechselAufAbschluss)
                        request.Class = "DemoResult";
                    else
                        request.Class = "TestMedicalCondition";
                    request.DataCollection[0].Object.DataCollection[9].Text = "keine";
                    result = NormRiskAufruf(request);
                    // The second reply is checked exactly like the first and throws the same
                    // critical exception. By then the ratings from the first reply are already
                    // attached to the Antragspruefung.
                    if (result == null || result.DialogForm == null || result.DialogForm.Fields == null || result.DialogForm.Fields.Items == null || result.DialogForm.Fields.Items.Count == 0)
                    {
                        string fehlertext = "Bei der Prüfung ist ein Fehler aufgetreten.";
                        if (result != null && result.ErrCode != null)
                            fehlertext += " Fehlercode:" + result.ErrCode;
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.kritisch, null, fehlertext));
                    }
                    fieldPruefergebnisText = result.DialogForm.Fields.Items.Where(
                        _i => (_i is FieldTextDisplay) && (_i as FieldTextDisplay).Prompt.Contains("(Text)")
                        ).FirstOrDefault();
                    // The new text replaces the first one, trimmed and Base64-encoded in the same
                    // way, while Datenbankversion keeps the first reply's value. If the second
                    // reply has no "(Text)" field, the text from the first reply stays.
                    if (fieldPruefergebnisText != null)
                    {
                        if (_hostGesundheitspruefung || kb.AnzeigeOriginalNormRiskErgebnisseErlaubt(_benutzer) || _nurGesundheit == false || _pruefungImmerErlaubt == true)
                        {
                            pruefergebnisGesamt.Ergebnistext = (fieldPruefergebnisText as FieldTextDisplay).Text;
                            //Entferne TabNewLine
                            pruefergebnisGesamt.Ergebnistext = pruefergebnisGesamt.Ergebnistext.Remove(0, 2);
                            byte[] content = System.Text.Encoding.UTF8.GetBytes(pruefergebnisGesamt.Ergebnistext);
                            pruefergebnisGesamt.Ergebnistext = System.Convert.ToBase64String(content);
                        }
                    }
                }
                //Anzahl der Pruefungen
                if (_hostGesundheitspruefung == false && kb.GesundheitspruefungErlaubt(_benutzer) && _pruefungImmerErlaubt == false && _wechselAufAbschluss == false)
                {
                    // The counter runs only for a non-host check by a user allowed by
                    // GesundheitspruefungErlaubt, without _pruefungImmerErlaubt or
                    // _wechselAufAbschluss. A missing or zero count becomes 1. Otherwise the count
                    // rises only when InstanzID holds "true". InstanzID is cleared in both cases,
                    // so it must be set to "true" again before another run counts.
                    if (antragspruefung.AnzahlPruefungen == null || antragspruefung.AnzahlPruefungen < 1)
                    {
                        antragspruefung.AnzahlPruefungen = 1;
                        antragspruefung.InstanzID = "";
                    }
                    else
                    {
                        if (antragspruefung.InstanzID == "true")
                            antragspruefung.AnzahlPruefungen++;
                        antragspruefung.InstanzID = "";
                    }
                    // Once the count exceeds 3, a total that is not abgelehnt is forced to wartet.
                    // For example, a count of 3 with InstanzID "true" rises to 4, and a total of
                    // ok becomes wartet. Person and product results keep their own ratings.
                    if (antragspruefung.AnzahlPruefungen > 3 && pruefergebnisGesamt.ArtID != BT_ST_ArtPruefergebnis.abgelehnt)
                        pruefergebnisGesamt.ArtID = BT_ST_ArtPruefergebnis.wartet;
                }
            }
            // true is returned whether or not an assessment could be parsed. Failures reach the
            // caller only through the exceptions thrown above.
            return true;
        }
    }
}
