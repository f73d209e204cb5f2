/*
 * Builds the risk-assessment question sets for each insured person of a life application by
 * exchanging a case object with the Compass service over sockets, and can also write the resulting
 * forms as attachments. FuelleRisikopruefung first asks CompassAufrufErforderlich whether a call
 * is needed and which form masks each person needs. If a call is needed, or the product or
 * statement changed, it creates or restores the case, enriches and sends it, then walks each
 * person through a fixed order of mask groups via FuelleRisiko. If no call is needed but forms are
 * wanted and an application check exists, it only resends the case and fills attachments per
 * person. The socket, case, latest response, id counters and the deletion flag pass by ref through
 * every FuelleRisiko call, so each step continues from the state the previous one left.
 */
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Erstellt ein Fall und fragt Fälle ab
        /// </summary>
        public void FuelleRisikopruefung(bool _mitFormularen, bool _equot = false, bool _geaendertesProdukt = false, bool _geaenderteStellung = false)
        {
            // Verbindungs-Variablen
            BT_BLCompassSocket CompassSocketApp2 = null;
            // Both sockets are declared outside the branches so the final VerbindungenSchliessen
            // call after the if/else can reach them; they stay null if neither branch runs.
            BT_BLCompassSocket iSocket = null;

            // Versicherte Personen einlesen
            List<BT_Person> vp = GetVersichertePersonen();
            // Änderung wegen geänderter Stellungnahmedaten: 
            // Alte Abfrage auf fehlende Risikoprüfung durch Abfrage auf Änderung der stellungnahmedaten erweitert. 
            // Dazu wird mit CompassAufrufErforderlich jedoch eine neue Abfragemöglichkeit aufgerufen für die auch wesentliche Änderungen abgefragt werden
            // und der Abfragebedarf von der Möglichkeit Formulare zu erzeugen abgekoppelt wird.

            // for each VP I have to check if compass was already called before for a risk assessment. 
            // _facall needs to be stored in a list to separate it for each VP (Hauptversicherter etc). 
            // in addition only those forms/products with changes needs to be called. 
            // the other forms should not be called during the change
            List<bool> _facall = new List<bool>();
            // One list of mask ids per person, filled by CompassAufrufErforderlich. An empty inner
            // list means every group for that person is loaded; a non-empty list limits loading to
            // the masks it names. It is indexed directly by vpIndex, so it must hold an entry for
            // each person whose block runs.
            List<List<string>> _faformtoload = new List<List<string>>();

            // A true result, or a changed product or statement, selects the full path below;
            // _facall then says per person, by position in vp, whether that person's mask groups
            // are refilled.
            bool noFAcall = CompassAufrufErforderlich(vp, _facall, _faformtoload, _mitFormularen);

            // Ist ein Rückstandsprodukt vorhanden? 
            bool rsp = Antrag.GetLebenProdukte().Any(_p => _p.IstNES());

            // Read once here, both as the gate for the attachments-only branch and as the holder
            // of the serialized case in the full path.
            BT_Antragspruefung anpruf = this.Antrag.GetErsteAntragspruefung();

            #region Mit Compass verbinden und Case erstellen
            // only compass a new FA is required if the products have been changed

            if (noFAcall || _geaendertesProdukt || _geaenderteStellung)
            {



                // Called before the socket is opened and outside the try, so it takes effect even
                // if every later step fails.
                LoescheRechneMich(true);

                // Opened outside the try, so an exception from GetSocketLightMode itself is not
                // routed through FehlerfallBehandlung.
                iSocket = GetSocketLightMode();
                // Declared outside the try so the catch can hand the case, possibly still null, to
                // FehlerfallBehandlung.
                Case apcase = null;
                try
                {
                    //1. Erstelle das Vorgangsobjekt (Case-Objekt)
                    // vorabanfrage erkrankungen
                    List<String> erkrankungen;
                    // The returned flag enables the CallToPreCompass blocks that copy pre-inquiry
                    // answers into the question sets; the conditions list is passed to every
                    // FuelleRisiko call below.
                    bool vorabanfragevorhanden = ErkrankungenAusVorabanfrageBehandeln(vp, out erkrankungen);

                    // if no promo then id, otherwise use serialized promo
                    if (anpruf == null)
                    {
                        // Without a stored check there is no place for the serialized case; the
                        // new entry is added to the application and, having no technical data,
                        // forces a fresh case on the next step.
                        anpruf = new BT_Antragspruefung();
                        this.Antrag.ZusaetzlicheAntragsdaten.Add(anpruf);
                    }

                    // wegen gotolastfa, bei geänderten Produkten immer neu compasse holen!
                    if (_geaendertesProdukt || (String.IsNullOrEmpty(anpruf.technischeDaten)) || (!Case.Deserialize(KonvertBase64ByteZuString(anpruf.technischeDaten), out apcase)))
                    {
                        // The case is rebuilt when the product changed, when no data is stored, or
                        // when the stored Base64 data fails to deserialize; only otherwise is the
                        // restored case reused, so the earlier rounds it already holds are kept.
                        apcase = this.erstelleCompassFall(ref CompassSocketApp2, false, false, false, false, false);
                    }

                    // 2. Füge der Antrags-Fall die Informationen Antrag, Vermittler, Weitere Risiken, Mitwirkende, Vertragsgrundlage, Kalkulation hinzu
                    int inextid = 10;
                    try
                    {
                        // Adds the application-level data to the case, advancing inextid from 10.
                        // A false result ends the whole run before anything is sent: each person's
                        // question sets get the lock flag and the connections are closed.
                        if (!this.ErgaenzeRisikodaten(ref apcase, false, false, ref CompassSocketApp2, ref inextid, _equot, false))
                        {
                            foreach (BT_Person vorklaerungsPerson in vp)
                            {
                                // #16 - created a flag to block all steps to go to FUELE ANLAGEN
                                List<BT_Fragenkomplex> fragenkompl = SucheErstelleRisikopruefungFuerVP(vorklaerungsPerson);
                                // Finds the outline point marked OK without creating further ones;
                                // the lock is set only when such a point already exists.
                                BT_Gliederungspunkt fragenkomploks = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                if (fragenkomploks != null)
                                {
                                    this.SetzeSperrenFlag(fragenkompl, fragenkomploks);
                                }

                            }
                            // This early return skips the closing call at the end of the method,
                            // so the connections must be closed here.
                            VerbindungenSchliessen(CompassSocketApp2, iSocket);
                            return;
                        }
                    }
                    catch (Exception ex)
                    { throw ex; }

                    //
                    // Antrag senden bei dem bei der Antwort abgefragt wird, 
                    // ob alle notwendigen Informationen vorhanden sind. 
                    // 
                    // Die ersten compass sammelfälle (sofern vorhanden, wichtig: koennen mehrere sein!) werden ausgelassen, 
                    // da diese bereits an compass geschickt wurden und bereits verarbeitet sind. 
                    // 
                    // der Fall MUSS aber mindestens einmal an compass geschickt werden. 
                    // falls sich keine Änderung ergeben hätte (z.B. Produktänderung) soll(bzw.muss) die 
                    // Prozeduur dennoch einmal ausgeführt werden. 
                    // 
                    response snResponse = SendeFalldaten(iSocket, apcase, rsp, false, false, false);

                    // lastfa is for tagesfrage last fa sent to compass
                    // #26 getting last fa from list base on highest ID

                    // naechste ID generieren
                    CaseObject lastfa = LetztesCaseObjektTyp24(apcase.Items);
                    // The next case-object id follows the highest existing type-24 id, e.g. "815"
                    // gives 816; with no such object the count starts at 802. A non-numeric id
                    // throws here and lands in the outer catch.
                    int coId = lastfa != null ? Convert.ToInt32(lastfa.Id) + 1 : 802;
                    //// Für jeden Versicherten muss der Compass-Prozess 1 x durchlaufen werden. 
                    //// Da die Komponente 2 nicht im Kontext des gesamten Antrag arbeiten kann, muss der Durchlauf außerhalb
                    //// der Klasse erfolgen...

                    bool bAnsSonstDel = false;
                    // Neue Variable für  Produktbezogene, aber VP-übergreifende Abfragen
                    int vpIndex = -1;
                    // One pass per insured person; coId, inextid, snResponse, apcase and
                    // bAnsSonstDel are not reset between persons, so each person continues from
                    // the state the previous one left.
                    foreach (BT_Person akteurLebAntr in vp)
                    {
                        // vpIndex keeps the person's position in vp aligned with the entries in
                        // _facall and _faformtoload.
                        vpIndex++;
                        // Reset per person and passed by ref into each FuelleRisiko call, which
                        // may set it for later groups of the same person.
                        bool skipAnpFA = false;
                        // Fetches or creates this person's question sets; every step below edits
                        // this same list.
                        List<BT_Fragenkomplex> fragenkompl = SucheErstelleRisikopruefungFuerVP(akteurLebAntr);

                        // Wg.Änderung Stellungnahme: Ersetze Abfrage nach Eingabe der Pflichtdaten im Fragenkomplex
                        // durch Abfrage auf Änderung der Stellungnahme:
                        if (_geaendertesProdukt || _geaenderteStellung
                            || (_facall.Count > vpIndex && _facall[vpIndex]))
                        {
                            // Starts at OK so the checks after skipped groups pass and the person
                            // proceeds.
                            AbbruchGruende abbruch = AbbruchGruende.OK;
                            string strBefragter = akteurLebAntr.NamensString(false);
                            // An empty name is replaced by the position, e.g. the first person
                            // (vpIndex 0) becomes "1. VP"; otherwise the name is taken in the
                            // format from CompassNamensString.
                            if (strBefragter.Length == 0) { strBefragter = (vpIndex + 1) + ". VP"; }
                            else
                            {
                                strBefragter = CompassNamensString(akteurLebAntr);
                            }

                            // The groups from Beruf through 9029 run only for a product change or
                            // a per-person call flag; a statement change alone skips them and goes
                            // straight to the income blocks.
                            if (_geaendertesProdukt || (_facall.Count > vpIndex && _facall[vpIndex]))
                            {
                                #region "#68 Berufsrisiko"
                                // Each group has a pair of masks; the first is used when any life
                                // product reports IstNES, the second otherwise.
                                string _maske = rsp ? "17655" : "1964";
                                // Filter rule shared by every group: with an empty list all groups
                                // load, otherwise only a group whose mask is listed. For example,
                                // a list holding only the hobby mask skips this group and runs the
                                // hobby one.
                                if (_faformtoload[vpIndex].Count == 0 || _faformtoload[vpIndex].Where(_e => _e == _maske).Any())
                                {
                                    abbruch = FuelleRisiko(ref fragenkompl,
                                        BT_EnumFragenkomplexArtBasis.Beruf, "Berufsrisiko- und Freizeitrisiko",
                                        ref iSocket, ref CompassSocketApp2, ref apcase, _maske, ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                        null, false, erkrankungen, false, _geaendertesProdukt,
                                        false);

                                    // Deletions are applied before the outcome is checked, so they
                                    // take effect even when the step failed.
                                    LoescheAusFragenKomplex(ref fragenkompl, ref bAnsSonstDel, ref apcase);
                                    if (abbruch != AbbruchGruende.OK)
                                    {
                                        // On failure the updated markers are cleared, the lock
                                        // flag is set where an OK outline point exists, and
                                        // continue moves to the next person, skipping that
                                        // person's remaining groups, attachments,
                                        // AnlegenWeitererRisiken and
                                        // LoescheFragenkomplexeOhneElemente.
                                        LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                        BT_Gliederungspunkt fkop = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                        if (fkop != null)
                                        {
                                            this.SetzeSperrenFlag(fragenkompl, fkop);
                                        }
                                        continue;
                                    }
                                }
                                #endregion

                                #region "#70 Hobby"
                                _maske = rsp ? "17657" : "1969";
                                if (_faformtoload[vpIndex].Count == 0 || _faformtoload[vpIndex].Where(_e => _e == _maske).Any())
                                {
                                    // When there is no Beruf set, or it has no elements, the hobby
                                    // group gets its own "Freizeitrisiko" header; otherwise an
                                    // empty header is passed, the Beruf group's title already
                                    // naming both.
                                    string headeroverride = "";
                                    BT_Fragenkomplex bRfkkomplex = SucheFragenkomplex(fragenkompl, BT_EnumFragenkomplexArtBasis.Beruf);
                                    if (bRfkkomplex == null || (bRfkkomplex != null && bRfkkomplex.Element.Count == 0))
                                    { headeroverride = "Freizeitrisiko"; }

                                    abbruch = FuelleRisiko(ref fragenkompl,
                                    BT_EnumFragenkomplexArtBasis.Hobby, headeroverride,
                                        ref iSocket, ref CompassSocketApp2, ref apcase, _maske, ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                        null, false, erkrankungen, false, _geaendertesProdukt, false);
                                    LoescheAusFragenKomplex(ref fragenkompl, ref bAnsSonstDel, ref apcase);
                                    if (abbruch != AbbruchGruende.OK)
                                    {
                                        LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                        BT_Gliederungspunkt fkop = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                        if (fkop != null)
                                        {
                                            this.SetzeSperrenFlag(fragenkompl, fkop);
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        #region CallToPreCompass
                                        if (vorabanfragevorhanden)
                                        {
                                            // The pre-inquiry answers sit in the Sonstige set
                                            // titled "Gesundheit und Risiko"; the code reads its
                                            // Element list without a null check.
                                            BT_Fragenkomplex _rfkkomplex = fragenkompl.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Gesundheit und Risiko");
                                            BT_Fragenkomplex _rfkkomplex2 = fragenkompl.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtBasis.Hobby);

                                            // Selects outline points whose text contains
                                            // "Freizeitrisiko" and that hold more than one
                                            // element.
                                            IEnumerable<BT_Element> fz = _rfkkomplex.Element.Where(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text.Contains("Freizeitrisiko") && (_e as BT_Gliederungspunkt).Element.Count > 1);
                                            // Copying happens only while the hobby set holds
                                            // exactly its single yes/no question; after the clones
                                            // are appended the count exceeds one, so a later run
                                            // does not copy them again.
                                            if (_rfkkomplex2 != null && _rfkkomplex2.Element.Count == 1 && fz.Any())
                                            {
                                                (_rfkkomplex2.Element[0] as BT_FrageJaNein).AntwortJaNein = new BT_AntwortJaNein() { Entscheidung = true };
                                                (_rfkkomplex2.Element[0] as BT_FrageJaNein).AddTechnischeInfo("Sperren", "immer");
                                                (_rfkkomplex2.Element[0] as BT_FrageJaNein).AddTechnischeInfo("Hinweis", "Es wurden Daten aus der vorhandenen Vorabanfrage übernommen. Diese können nicht gelöscht werden");
                                                foreach (BT_Element _vref in fz)
                                                {
                                                    // Each copied element is a clone tagged nieLoeschen,
                                                    // so the pre-inquiry set itself is left unchanged.
                                                    BT_Element add = _vref.Clone() as BT_Element;
                                                    add.AddTechnischeInfo("nieLoeschen", "");
                                                    _rfkkomplex2.Element.Add(add);
                                                }
                                            }
                                        }
                                        #endregion


                                    }

                                }
                                #endregion
                                #region "#72 auslandsaufenthalte"

                                _maske = rsp ? "17659" : "1972";
                                if (_faformtoload[vpIndex].Count == 0 || _faformtoload[vpIndex].Where(_e => _e == _maske).Any())
                                {
                                    abbruch = FuelleRisiko(ref fragenkompl,
                                        BT_EnumFragenkomplexArtErweitert.Ausland, "Auslandsaufenthalte",
                                        ref iSocket, ref CompassSocketApp2, ref apcase, _maske, ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                        null, false, erkrankungen, false, _geaendertesProdukt, false);
                                    LoescheAusFragenKomplex(ref fragenkompl, ref bAnsSonstDel, ref apcase);
                                    if (abbruch != AbbruchGruende.OK)
                                    {
                                        LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                        BT_Gliederungspunkt fkop = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                        if (fkop != null)
                                        {
                                            this.SetzeSperrenFlag(fragenkompl, fkop);
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        #region CallToPreCompass
                                        // Same copy as in the hobby group, here for the Ausland
                                        // set, taking outline points whose text contains "Land".
                                        if (vorabanfragevorhanden)
                                        {
                                            BT_Fragenkomplex _rfkkomplex = fragenkompl.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Gesundheit und Risiko");
                                            BT_Fragenkomplex _rfkkomplex2 = fragenkompl.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland);

                                            IEnumerable<BT_Element> fz = _rfkkomplex.Element.Where(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text.Contains("Land") && (_e as BT_Gliederungspunkt).Element.Count > 1);
                                            if (_rfkkomplex2 != null && _rfkkomplex2.Element.Count == 1 && fz.Any())
                                            {
                                                (_rfkkomplex2.Element[0] as BT_FrageJaNein).AntwortJaNein = new BT_AntwortJaNein() { Entscheidung = true };
                                                (_rfkkomplex2.Element[0] as BT_FrageJaNein).AddTechnischeInfo("Sperren", "immer");
                                                (_rfkkomplex2.Element[0] as BT_FrageJaNein).AddTechnischeInfo("Hinweis", "Es wurden Daten aus der vorhandenen Vorabanfrage übernommen. Diese können nicht gelöscht werden");
                                                foreach (BT_Element _vref in fz)
                                                {
                                                    BT_Element add = _vref.Clone() as BT_Element;
                                                    add.AddTechnischeInfo("nieLoeschen", "");
                                                    _rfkkomplex2.Element.Add(add);
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                                #endregion

                                #region "#73 versicherung"
                                // hier werden risikopruefung ergaenzen routine: und risikopruefung synchronisation nur fuer compass call noetig.
                                _maske = rsp ? "17661" : "1974";
                                if (_faformtoload[vpIndex].Count == 0 || _faformtoload[vpIndex].Where(_e => _e == _maske).Any())
                                {
                                    abbruch = FuelleRisiko(ref fragenkompl,
                                        BT_EnumFragenkomplexArtErweitert.Versicherung, "Gesamtversicherungsschutz",
                                        ref iSocket, ref CompassSocketApp2, ref apcase, _maske, ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                        null, false, erkrankungen, false, _geaendertesProdukt, false);
                                    // A true result means question sets were deleted, so the case
                                    // is resent to obtain a fresh screen before the income checks
                                    // use it.
                                    if (LoescheAusFragenKomplex(ref fragenkompl, ref bAnsSonstDel, ref apcase))
                                    {
                                        snResponse = SendeFalldaten(iSocket, apcase, rsp, false, false, false);
                                        if (NurEinkommenExpanderNeuErstellen(akteurLebAntr, this.Antrag, snResponse.Item as screen, strBefragter))
                                        {
                                            // This adds the income form to the entry at vpIndex;
                                            // an empty entry already loads every group.
                                            if (_faformtoload[vpIndex].Count > 0) { _faformtoload[vpIndex].Add(rsp ? "17927" : "9019"); }
                                            // Income sets are dropped so the income blocks further
                                            // down rebuild them from the fresh response.
                                            fragenkompl.RemoveAll(fragekomplex => fragekomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen);
                                        }
                                        // Runs with the fresh screen whether or not the income
                                        // expander was rebuilt.
                                        LoeschtEinkommenFormular(akteurLebAntr, snResponse.Item as screen, strBefragter);
                                    }
                                    // The failure check comes after the resend, so the case is
                                    // updated even when this group failed.
                                    if (abbruch != AbbruchGruende.OK)
                                    {
                                        LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                        BT_Gliederungspunkt fkop = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                        if (fkop != null)
                                        {
                                            this.SetzeSperrenFlag(fragenkompl, fkop);
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        BT_Fragenkomplex fk = fragenkompl.FirstOrDefault(r => r.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen);
                                        if (fk == null)
                                        {
                                            // Income is filled here only when no income set exists
                                            // yet and a Gesundheit set does; the mask is fixed to
                                            // "9019" rather than chosen by rsp.
                                            if (fragenkompl.FirstOrDefault(r => r.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit) != null)
                                            {
                                                abbruch = FuelleRisiko(ref fragenkompl,
                                                    BT_EnumFragenkomplexArtErweitert.Einkommen, "Einkommen",
                                                    ref iSocket, ref CompassSocketApp2, ref apcase, "9019", ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                                    null, false, erkrankungen, false, _geaendertesProdukt, false);
                                            }
                                        }

                                        // Unlike the other groups, a failure here clears the
                                        // markers and moves on without setting the lock flag.
                                        if (abbruch != AbbruchGruende.OK)
                                        {
                                            LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                            continue;
                                        }
                                    }
                                }
                                #endregion
                                #region "#74 weitere risikoinformationen" => Gesundheitsfragen
                                // _rfk ist existierender fragenkomplex
                                if (_faformtoload[vpIndex].Count == 0 || !_faformtoload[vpIndex].Any(_e => _e == "684" || _e == "9019" || _e == "9029" || _e == "1974" || _e == "17661" || _e == "1972" || _e == "17659" || _e == "1969" || _e == "17657" || _e == "1964" || _e == "17655"))
                                { skipAnpFA = false;
                                    // The health group runs when the person's list is empty or
                                    // names none of the masks used by the other groups, income and
                                    // 9029; skipAnpFA was reset just above so an earlier group's
                                    // value does not carry over.
                                    _maske = rsp ? "17696" : "3348";
                                    if (_faformtoload.Count > vpIndex && _faformtoload[vpIndex].Count > 0)
                                    {
                                        // With a non-empty list its first entry replaces the
                                        // default mask, e.g. a list ["A", "B"] fills with mask
                                        // "A"; this is the only call that also passes the whole
                                        // list on.
                                        _maske = _faformtoload[vpIndex][0];
                                    }
                                    abbruch = FuelleRisiko(ref fragenkompl,
                                        BT_EnumFragenkomplexArtBasis.Gesundheit, "Gesundheit",
                                        ref iSocket, ref CompassSocketApp2, ref apcase, _maske, ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                        _faformtoload[vpIndex], false, erkrankungen, false, _geaendertesProdukt, false);
                                    if (LoescheAusFragenKomplex(ref fragenkompl, ref bAnsSonstDel, ref apcase))
                                    {
                                        // Same resend and income-expander handling as in the
                                        // Versicherung group.
                                        snResponse = SendeFalldaten(iSocket, apcase, rsp, false, false, false);
                                        if (NurEinkommenExpanderNeuErstellen(akteurLebAntr, this.Antrag, snResponse.Item as screen, strBefragter))
                                        {
                                            if (_faformtoload[vpIndex].Count > 0) { _faformtoload[vpIndex].Add(rsp ? "17927" : "9019"); }
                                            fragenkompl.RemoveAll(fragekomplex => fragekomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen);
                                        }
                                        LoeschtEinkommenFormular(akteurLebAntr, snResponse.Item as screen, strBefragter);
                                    }
                                    string key = "3352";
                                    // Mask 3352 is fetched only when an earlier step set
                                    // bAnsSonstDel and HoleCompassMaske succeeds.
                                    if (bAnsSonstDel && HoleCompassMaske(iSocket, ref snResponse, key, strBefragter))
                                    {
                                        // The outcome is saved and restored around the call, so
                                        // processing this mask never changes whether the person
                                        // counts as failed.
                                        AbbruchGruende abbruch2 = abbruch;

                                        // Local placeholders for the ref parameters; their values
                                        // after the call are not used.
                                        bool hiernpostaus = true; int ppppp = 801;
                                        this.VerarbeiteScreenUndErzeugeBiPROFragen(iSocket, snResponse.Item, key, null,
                                        ref abbruch, ref ppppp, ref hiernpostaus, false, erkrankungen, false, strBefragter, false, "", null);
                                        abbruch = abbruch2;

                                    }
                                    if (abbruch != AbbruchGruende.OK)
                                    {
                                        LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                        BT_Gliederungspunkt fkop = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                        if (fkop != null)
                                        {
                                            this.SetzeSperrenFlag(fragenkompl, fkop);
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        #region CallToPreCompass
                                        if (vorabanfragevorhanden)
                                        {
                                            BT_Fragenkomplex _rfkkomplex = fragenkompl.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Gesundheit und Risiko");
                                            // The health set is read without a null check before
                                            // its elements are inspected.
                                            BT_Fragenkomplex _rfkkomplex2 = fragenkompl.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit);

                                            // Copies the first two number-with-unit answers of the
                                            // pre-inquiry set into the first two questions of the
                                            // health set's first outline point and locks both;
                                            // only the first gets the note. Unlike the hobby and
                                            // Ausland copies this is not guarded by a count, so
                                            // each run writes the same values again.
                                            if (_rfkkomplex2.Element.Count > 0 && _rfkkomplex2.Element[0] is BT_Gliederungspunkt)
                                            {
                                                (((_rfkkomplex2.Element[0] as BT_Gliederungspunkt).Element[0]) as
                                                    BT_FrageZahlMitEinheit).AntwortZahlMitEinheit = (((_rfkkomplex.Element[0] as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit));
                                                (((_rfkkomplex2.Element[0] as BT_Gliederungspunkt).Element[1]) as
                                                    BT_FrageZahlMitEinheit).AntwortZahlMitEinheit = (((_rfkkomplex.Element[1] as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit));
                                                (((_rfkkomplex2.Element[0] as BT_Gliederungspunkt).Element[0]) as BT_FrageZahlMitEinheit).AddTechnischeInfo("Sperren", "immer");
                                                (((_rfkkomplex2.Element[0] as BT_Gliederungspunkt).Element[0]) as BT_FrageZahlMitEinheit).AddTechnischeInfo("Hinweis", "Größe und Gewicht wurden aus der vorhandenen Vorabanfrage übernommen. Daher können die Eingaben nicht geändert werden.");
                                                (((_rfkkomplex2.Element[0] as BT_Gliederungspunkt).Element[1]) as BT_FrageZahlMitEinheit).AddTechnischeInfo("Sperren", "immer");
                                            }
                                        }
                                        #endregion
                                    }
                                }
                                #endregion

                                #region 7777 Zweck der risikoversicherung, allg
                                if (_faformtoload[vpIndex].Count == 0 || _faformtoload[vpIndex].Where(_e => _e == "9029").Any())
                                {

                                    // The 9029 group is filled as a second Versicherung set with
                                    // its own header.
                                    abbruch = FuelleRisiko(ref fragenkompl,
                                        BT_EnumFragenkomplexArtErweitert.Versicherung, "Zweck der Risiko-Versicherung",
                                        ref iSocket, ref CompassSocketApp2, ref apcase, "9029", ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                        null, false, erkrankungen, false, _geaendertesProdukt, false);
                                    // Kept to decide whether the group is filled a second time
                                    // after deletions.
                                    bool _tmp = LoescheAusFragenKomplex(ref fragenkompl, ref bAnsSonstDel, ref apcase);
                                    if (abbruch != AbbruchGruende.OK)
                                    {
                                        LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                        BT_Gliederungspunkt fkop = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                        if (fkop != null)
                                        {
                                            this.SetzeSperrenFlag(fragenkompl, fkop);
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        if (_tmp)
                                        {
                                            // After deletions the group is filled again to rebuild
                                            // the removed parts; the outcome of this second call
                                            // is discarded.
                                            FuelleRisiko(ref fragenkompl, BT_EnumFragenkomplexArtErweitert.Versicherung, "Zweck der Risiko-Versicherung",
                                                ref iSocket, ref CompassSocketApp2, ref apcase, "9029", ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                            null, false, erkrankungen, false, _geaendertesProdukt, false);
                                        }
                                        request rrrt = new request();
                                        userAction rraaa = new userAction();
                                        // Sends the "_1" command for the current screen; without a
                                        // screen response the person is left via continue, which
                                        // also skips that person's income blocks, attachments and
                                        // the cleanup at the end of the loop.
                                        rraaa.screenCommand = "_1";
                                        if (snResponse.Item is screen) { rraaa.screenID = (snResponse.Item as screen).id; } else { continue; }
                                        rrrt.Item = rraaa;

                                        // The reply of this call is not used.
                                        RufeCompass(iSocket, rrrt, "nicht bekannt");
                                    }
                                }
                                #endregion
                            }

                            #region "#15 einkommen = compassupdate zweite runde - 7-07-2017 bis einkommensexpander fertig"
                            // follows hobby, geschäftsfeld, auslandsaufenthalte
                            // hierbei wird gleichzeitig auch einkommesnexpander erstellt. 
                            // Einkommensexpander ist nur verfuegbar, falls einkommen ja ist. 
                            if (_faformtoload[vpIndex].Count == 0 || _faformtoload[vpIndex].Where(_e => _e == "684" || _e == "9019").Any() || NurEinkommenExpanderNeuErstellen(akteurLebAntr, this.Antrag, snResponse.Item as screen, strBefragter))
                            {

                                // The only FuelleRisiko call that passes _geaenderteStellung as
                                // its last argument; all the others pass false.
                                abbruch = FuelleRisiko(ref fragenkompl,
                                    BT_EnumFragenkomplexArtErweitert.Einkommen, "Einkommen",
                                    ref iSocket, ref CompassSocketApp2, ref apcase, "9019", ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                    null, false, erkrankungen, false, _geaendertesProdukt, _geaenderteStellung);
                                bool _tmp = LoescheAusFragenKomplex(ref fragenkompl, ref bAnsSonstDel, ref apcase);
                                if (abbruch != AbbruchGruende.OK)
                                {
                                    LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                    BT_Gliederungspunkt fkop = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                    if (fkop != null)
                                    {
                                        this.SetzeSperrenFlag(fragenkompl, fkop);
                                    }
                                    continue;
                                }
                                else
                                {
                                    // After deletions the income group is filled again; the
                                    // outcome of this second call is discarded.
                                    if (_tmp)
                                    {
                                        FuelleRisiko(ref fragenkompl, BT_EnumFragenkomplexArtErweitert.Einkommen, "Einkommen",
                                            ref iSocket, ref CompassSocketApp2, ref apcase, "9019", ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                            null, false, erkrankungen, false, _geaendertesProdukt, false);
                                    }
                                    BT_Fragenkomplex einkom = fragenkompl.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen).FirstOrDefault();
                                    // An income set with no elements, or whose first outline point
                                    // is empty, is removed; otherwise only its updated markers are
                                    // cleared.
                                    if (einkom != null && (einkom.Element.Count == 0 || (einkom.Element[0] as BT_Gliederungspunkt).Element.Count == 0))
                                    {
                                        fragenkompl.Remove(einkom);
                                    }
                                    else if (einkom != null)
                                    {
                                        this.LoeschenAktualisiertKennzeichen(ref einkom);
                                    }
                                }
                            }
                            else if (LoeschtEinkommenExpander(akteurLebAntr, this.Antrag, snResponse.Item as screen, strBefragter))
                            {
                                fragenkompl.RemoveAll(fragekomplex => fragekomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen);
                            }

                            // Second income pass with mask 17927; with an empty list both passes
                            // run, 9019 first and then 17927, regardless of rsp.
                            if (_faformtoload[vpIndex].Count == 0 || _faformtoload[vpIndex].Where(_e => _e == "17927").Any() || NurEinkommenExpanderNeuErstellen(akteurLebAntr, this.Antrag, snResponse.Item as screen, strBefragter))
                            {

                                abbruch = FuelleRisiko(ref fragenkompl,
                                    BT_EnumFragenkomplexArtErweitert.Einkommen, "Einkommen",
                                    ref iSocket, ref CompassSocketApp2, ref apcase, "17927", ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                    null, false, erkrankungen, false, _geaendertesProdukt, false);
                                bool _tmp = LoescheAusFragenKomplex(ref fragenkompl, ref bAnsSonstDel, ref apcase);
                                if (abbruch != AbbruchGruende.OK)
                                {
                                    LoeschenAktualisiertKennzeichen(ref fragenkompl);
                                    BT_Gliederungspunkt fkop = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                    if (fkop != null)
                                    {
                                        this.SetzeSperrenFlag(fragenkompl, fkop);
                                    }
                                    continue;
                                }
                                else
                                {
                                    // Same second fill after deletions as in the first income
                                    // pass, with its outcome discarded.
                                    if (_tmp)
                                    {
                                        FuelleRisiko(ref fragenkompl, BT_EnumFragenkomplexArtErweitert.Einkommen, "Einkommen",
                                            ref iSocket, ref CompassSocketApp2, ref apcase, "17927", ref skipAnpFA, ref coId, ref bAnsSonstDel, ref snResponse, strBefragter, ref inextid,
                                            null, false, erkrankungen, false, _geaendertesProdukt, false);
                                    }
                                    // Unlike the first pass, the income set is kept here even if
                                    // empty; only its markers are cleared.
                                    BT_Fragenkomplex einkom = fragenkompl.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen).FirstOrDefault();
                                    if (einkom != null)
                                    {
                                        this.LoeschenAktualisiertKennzeichen(ref einkom);
                                    }
                                }
                            }
                            else if (LoeschtEinkommenExpander(akteurLebAntr, this.Antrag, snResponse.Item as screen, strBefragter))
                            {
                                fragenkompl.RemoveAll(fragekomplex => fragekomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen);
                            }
                            #endregion

                            #region "7770 speichere pdf der anlagen"
                            // formulare in Anlagen schreiben, aber nur anlagen, wenn er mitformularen bool gesetzt ist!! 
                            if (_mitFormularen)
                            {
                                // Attachments are written per person only when forms are
                                // requested, using the socket and response left by the steps
                                // above.
                                this.FuelleAnlagen(ref iSocket, ref snResponse, false, strBefragter, apcase);
                            }
                            #endregion
                        }

                        // Reached for every person not cut off by continue, including persons
                        // whose block was skipped because no refill was needed.
                        AnlegenWeitererRisiken(ref fragenkompl);

                        this.LoescheFragenkomplexeOhneElemente(fragenkompl);
                    }
                    #endregion


                    // Called once after all persons, before the connections are closed.
                    HolePosRequests(iSocket);

                    VerbindungenSchliessen(CompassSocketApp2, iSocket);

                }
                catch (Exception ex)
                {
                    // Any failure after the socket was opened, including one rethrown from the
                    // enrichment step, is passed on with whatever case and sockets exist at that
                    // moment.
                    this.FehlerfallBehandlung(CompassSocketApp2, apcase, iSocket, ex);
                }
            }
            // hier startet die Generierung von NUR den Anlagen, wenn der Antrag und die Antragsprüfung bereits vorhanden ist:
            else if (anpruf != null && (anpruf.ScanAntrag != true) && _mitFormularen)
            {
                // Attachments-only path: reached only when no call is needed, the product and
                // statement are unchanged, a check existed beforehand, its ScanAntrag is not true
                // (null or false both pass) and forms are requested.
                iSocket = GetSocketLightMode();
                Case apcase = null;


                try
                {
                    // if no promo then id, otherwise use serialized promo
                    anpruf = this.Antrag.GetErsteAntragspruefung();

                    // The check is read again and, if missing, created and added as in the full
                    // path.
                    if (anpruf == null)
                    {
                        anpruf = new BT_Antragspruefung();
                        this.Antrag.ZusaetzlicheAntragsdaten.Add(anpruf);
                    }

                    // No product-change test is needed here, because a changed product always
                    // selects the full path; the stored case is reused whenever it deserializes.
                    if ((anpruf.technischeDaten == null || anpruf.technischeDaten.Length <= 0)
                        || (!Case.Deserialize(KonvertBase64ByteZuString(anpruf.technischeDaten), out apcase)))
                    {
                        apcase = this.erstelleCompassFall(ref CompassSocketApp2, false, false, false, false, false);
                    }

                    try
                    {
                        int inextid = 10;
                        // Same enrichment as in the full path; a false result locks each person's
                        // question sets, closes the connections and returns, skipping the closing
                        // call at the end.
                        if (!this.ErgaenzeRisikodaten(ref apcase, false, false, ref CompassSocketApp2, ref inextid, _equot,  false))
                        {
                            foreach (BT_Person vorklaerungsPerson in vp)
                            {
                                // #16 - created a flag to block all steps to go to FUELE ANLAGEN
                                List<BT_Fragenkomplex> fragenkompl = SucheErstelleRisikopruefungFuerVP(vorklaerungsPerson);
                                BT_Gliederungspunkt fragenkomploks = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenkompl, false);
                                if (fragenkomploks != null)
                                {
                                    this.SetzeSperrenFlag(fragenkompl, fragenkomploks);
                                }

                            }
                            VerbindungenSchliessen(CompassSocketApp2, iSocket);
                            return;
                        }
                    }
                    catch (Exception ex)
                    { throw ex; }

                    // Sent once before the loop so the first person starts from a response.
                    response snResponse = SendeFalldaten(iSocket, apcase, rsp, false, false, false);
                    int personIndex = -1;
                    foreach (BT_Person vorklaerungsPerson in vp)
                    {
                        personIndex++;
                        string strBefragter = vorklaerungsPerson.NamensString(false);
                        if (strBefragter.Length == 0) { strBefragter = (personIndex + 1) + ". VP"; }
                        else
                        {
                            strBefragter = CompassNamensString(vorklaerungsPerson);
                        }

                        // From the second person on the case is resent, so each FuelleAnlagen call
                        // starts from a fresh response rather than the one the previous person
                        // left.
                        if (personIndex > 0)
                        {
                            snResponse = SendeFalldaten(iSocket, apcase, rsp, false, false, false);
                        }
                        // Only the attachments are filled here; no question sets are changed on
                        // this path.
                        this.FuelleAnlagen(ref iSocket, ref snResponse, false, strBefragter, apcase);

                    }
                    VerbindungenSchliessen(CompassSocketApp2, iSocket);

                }
                catch (Exception ex)
                {
                    this.FehlerfallBehandlung(CompassSocketApp2, apcase, iSocket, ex);
                }
            }
            // Reached after either branch ends normally or fails, and also when neither branch
            // runs, in which case both sockets are still null; the early returns above skip it.
            VerbindungenSchliessen(CompassSocketApp2, iSocket);
        }

        /// <summary>
        /// Liefert das Case-Objekt vom Typ "24" mit der höchsten Id oder null, falls keines vorhanden
        /// ist. Die Ids werden erst nach Länge, dann als Text sortiert, so steht "1000" über "999".
        /// </summary>
        private static CaseObject LetztesCaseObjektTyp24(IEnumerable<object> _items)
        {
            // Ids are ordered by length and then as text, so null ids (length 0) come first and,
            // for digit-only ids of equal length, text order matches numeric order. For "85",
            // "999" and "1000" the order is "85", "999", "1000" and "1000" is returned; with no
            // type-24 objects the result is null.
            return _items.OfType<CaseObject>().Where(caseobj => caseobj.TypeId == "24").OrderBy(caseobj => caseobj.Id == null ? 0 : caseobj.Id.Length).ThenBy(caseobj => caseobj.Id).LastOrDefault();
        }
    }
}
