/*
 * Runs a chain of risk question sections for every insured person of an application, using two
 * BT_BLCompassSocket connections and case data loaded for the application number.
 * FuelleAntragMakler passes the case, the last response, the product id, the timeout and both
 * connections by ref into each FuelleRisiko call, so every section and every later person works on
 * the state the earlier ones left. A section runs only when the one before it returned
 * AbbruchGruende.OK; otherwise blocking flags are set and that person's chain stops. The private
 * helpers walk item trees recursively, matching items by name substrings and by the
 * person-specific group text, to find a screen id, the first open item, or all form-like items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using System.Threading;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;


namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Sets AntragMakler, makes sure the application carries a BT_Antragspruefung, runs the
        /// section chain per insured person, then records the "EQuot" entry. An empty _subID
        /// selects "ANT". It returns 0 whenever it completes; any failure after the connections
        /// exist is rethrown as a BT_Exception.
        /// </summary>
        public Int32 FuelleAntragMakler(string _subID = "")
        {
            BT_BLCompassSocket wsThomasDaten = null;
            BT_BLCompassSocket wsThomasCatalogDaten = null;
            AntragMakler = true;
            // The person list is read once; each entry drives one pass of the loop below, and
            // selIdx keeps the index into abbruchFragDort in step with it.
            List<BT_Person> listeVP = base.GetVersichertePersonen();
            // Gets one inner list per person, added before the health section; only the health
            // section receives it, the other sections get null.
            List<List<String>> abbruchFragDort= new List<List<string>>();
            BT_Antragspruefung antragspruefung = null;

            //Anlegen Antragspruefung
            if (base.Antrag.ZusaetzlicheAntragsdaten != null && base.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                // An existing check is reused, so repeated calls do not attach a second
                // BT_Antragspruefung.
                antragspruefung = base.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
            }
            else
            {
                // When none exists, a new check is created and attached, creating the container
                // list first if it is missing.
                antragspruefung = new BT_Antragspruefung ();
                if (base.Antrag.ZusaetzlicheAntragsdaten == null)
                    base.Antrag.ZusaetzlicheAntragsdaten = new BT_List<BT_ZusaetzlicheAntragsdaten>();
                base.Antrag.ZusaetzlicheAntragsdaten.Add(antragspruefung);
            }
            // Set before any connection is opened, so the flag stays set even when the method
            // later throws.
            antragspruefung.fragenAmPOS = true;

            List<BT_Fragenkomplex> riskListe;
           
            try
            {
                // The session socket is built first; if its constructor throws, the catalog socket
                // is never attempted and both variables stay null.
                wsThomasDaten = new BT_BLCompassSocket(API.GET_SESSION);
                wsThomasCatalogDaten = new BT_BLCompassSocket(API.CASESTRUCTURES_GETBYCLIENTID);
            }
            catch (Exception ex)
            {
                // Only exceptions whose Data carries a CompassErrorCode enter the retry path; any
                // other exception goes straight to the null check below.
                if (ex.Data != null && ex.Data["CompassErrorCode"] != null)
                {
                    if (ex.Data["CompassErrorCode"] == "-1" || ex.Data["CompassErrorCode"] == "-2" || ex.Data["CompassErrorCode"] == "-3")
                    {
                        // The loop body runs exactly once, so this is a single retry after a 5000
                        // ms pause.
                        for (Int32 i = 0; i < 1; i++)
                        {
                            System.Threading.Thread.Sleep(5000);
                            try
                            {
                                // The replacement session is created before the old one is closed,
                                // so wsThomasDaten is swapped only when the new connection
                                // succeeds; a failed retry is swallowed and leaves it unchanged.
                                BT_BLCompassSocket neueSitzung = new BT_BLCompassSocket(API.GET_SESSION);
                                if (wsThomasDaten != null)
                                {
                                    wsThomasDaten.schliesseVerbindung();
                                }
                                wsThomasDaten = neueSitzung;
                            }
                            catch (Exception)
                            {
                            }
                            if (wsThomasDaten != null)
                            {
                                break;
                            }
                        }
                    }
                }
                // The exception is rethrown only when no session socket exists. If the session
                // socket was created and only the catalog socket failed, processing continues with
                // wsThomasCatalogDaten still null.
                if (wsThomasDaten == null)
                {
                    throw ex;
                }
            }

            // Initialised before the try so the catch block always has a case object to serialise,
            // even when loading the case data throws.
            Case falldaten =new Case();
            try
            {
                String subId = "ANT";
                // Passed by ref to every section, so a value changed by one section carries into
                // the next section and the next person.
                Int32 timeOut = 10;

                if(!String.IsNullOrEmpty(_subID))
                {
                    subId = _subID;
                }

                // Loads the case for the application number and subId; every later send and
                // section works on this object.
                falldaten = new CompassWsTransportLayer(nvgToken).HoleFalldatenMitId(base.Antrag.Antragsnummer, subId);
                // The first send produces the response that is handed by ref into the first
                // section.
                response response = SendeFalldaten(wsThomasDaten, falldaten, false, false, false, true);

                //Es gibt mehre Tarife (RT20, RT20Premium, RT21) dann immer den mit der höchsten id holen
                CaseObject produkt = LetztesCaseObjektTyp24(falldaten.Items);
                // One is added to the id of the case object returned by LetztesCaseObjektTyp24;
                // for example an Id of "815" gives 816, and with no such object the value is 802.
                Int32 productId = produkt != null ? Convert.ToInt32(produkt.Id) + 1 : 801 + 1;

                // These two values are created once outside the person loop, so they are not reset
                // between persons.
                bool nachLetzterFrage = false;
                Int32 selIdx = -1;
                foreach (BT_Person bt_P in listeVP)
                {
                    // A missing nationality is defaulted before questioning so the sections always
                    // see a value.
                    if (!bt_P.Staatsangehoerigkeit.HasValue)
                        bt_P.Staatsangehoerigkeit = BT_ST_Laenderkennzeichen.Deutschland_D;
                    selIdx++;

                    //ZENDELIO lösche hier die Risikoprüfungen
                    bool noRisk = false;
                    // Iterating over a copy lets the old risk checks be removed without changing
                    // the sequence being enumerated; removing them first makes
                    // SucheErstelleRisikopruefungFuerVP start from a person without stale checks.
                    foreach (BT_Risikopruefung entferneRisiko in new List<BT_Risikopruefung>(bt_P.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>()))
                    {
                        bt_P.ZusaetzlichePartnerdaten.Remove(entferneRisiko);
                    }


                 
                    riskListe = SucheErstelleRisikopruefungFuerVP(bt_P);

                    // Clears blocking flags left on the fresh list, so only flags set by this run
                    // remain.
                    base.LoescheSperrenFlag(riskListe);

                    String fkID = "";
                    noRisk = false;

                    // The health section takes this field id; every later section passes its own
                    // literal id in the same parameter position.
                    String syLinkVerpflichtetesAuswahlFeld = "16911";
                    abbruchFragDort.Add(new List<string>());
                    #region GESUNDHEIT
                    // Health is the first section and the only one given the person's abort list
                    // and the true flag in the same argument position as the other sections'
                    // false.
                    AbbruchGruende abbruchGruendeTMP1 = FuelleRisiko(ref riskListe, BT_EnumFragenkomplexArtBasis.Gesundheit,
                        "Gesundheit und Risiko", ref wsThomasDaten, ref wsThomasCatalogDaten, ref falldaten,
                        syLinkVerpflichtetesAuswahlFeld, ref noRisk, ref productId, ref nachLetzterFrage, ref response,
                        fkID, ref timeOut, abbruchFragDort[selIdx], false, new List<String>(),true, false, false);

                    // Runs after every section whatever its result, so the complex is tidied
                    // before any blocking flags are set.
                    LoescheAusFragenKomplex(ref riskListe, ref nachLetzterFrage, ref falldaten);

                    // On a non-OK result the updated markers are cleared, an outline point is
                    // searched (true here, false for all later sections) and, if found, used to
                    // set blocking flags; the remaining sections are skipped for this person but
                    // the loop continues with the next one.
                    if (abbruchGruendeTMP1 != AbbruchGruende.OK)
                    {
                        base.LoeschenAktualisiertKennzeichen(ref riskListe);
                        BT_Gliederungspunkt go1 = base.SucheGliederungspunktMitOkOhneWeitereAnlegen(riskListe, true);
                        
                        if (go1 != null)
                            base.SetzeSperrenFlag(riskListe, go1);

                    }
                    
                    else
                    #endregion
                    {
                        #region BERUFSRISIKO
                        // Reached only when health returned OK; the same result handling follows
                        // each section below.
                        AbbruchGruende abbruchGruendeTMP2 = FuelleRisiko(ref riskListe, BT_EnumFragenkomplexArtBasis.Beruf,
                            "Berufsrisiko- und Freizeitrisiko", ref wsThomasDaten, ref wsThomasCatalogDaten, ref falldaten,
                            "17183", ref noRisk, ref productId, ref nachLetzterFrage, ref response,
                            fkID, ref timeOut, null, false, new List<String>(), true, false, false);

                        LoescheAusFragenKomplex(ref riskListe, ref nachLetzterFrage, ref falldaten);

                        if (abbruchGruendeTMP2 != AbbruchGruende.OK)
                        {
                            base.LoeschenAktualisiertKennzeichen(ref riskListe);
                            BT_Gliederungspunkt go2 = base.SucheGliederungspunktMitOkOhneWeitereAnlegen(riskListe, false);
                            
                            if (go2 != null)
                                base.SetzeSperrenFlag(riskListe, go2);
                           
                        }
                        else
                        #endregion
                        {
                            #region FREIZEITRISIKO
                            // An empty string is passed unless the occupation complex is missing
                            // or has no elements, in which case the leisure questions are attached
                            // to the "Freizeitrisiko" navigation item.
                            String freizeitRisikoGehoertZuNavItem = "";

                            BT_Fragenkomplex fragenKomplex_beruf = base.SucheFragenkomplex(riskListe, BT_EnumFragenkomplexArtBasis.Beruf);

                            if (fragenKomplex_beruf == null || (fragenKomplex_beruf != null && fragenKomplex_beruf.Element.Count == 0))
                            {
                                freizeitRisikoGehoertZuNavItem = "Freizeitrisiko";
                            }

                            AbbruchGruende abbruchGruendeTMP3 = FuelleRisiko(ref riskListe, BT_EnumFragenkomplexArtBasis.Hobby, freizeitRisikoGehoertZuNavItem, ref wsThomasDaten, ref wsThomasCatalogDaten, ref falldaten,
                                "16947", ref noRisk, ref productId, ref nachLetzterFrage, ref response,
                                fkID, ref timeOut, null, false, new List<String>(), true, false, false);
                                
                            LoescheAusFragenKomplex(ref riskListe, ref nachLetzterFrage, ref falldaten);

                            if (abbruchGruendeTMP3 != AbbruchGruende.OK)
                            {
                                base.LoeschenAktualisiertKennzeichen(ref riskListe);
                                BT_Gliederungspunkt go3 = base.SucheGliederungspunktMitOkOhneWeitereAnlegen(riskListe, false);

                                if (go3 != null)
                                    base.SetzeSperrenFlag(riskListe, go3);
                                
                            }
                            else
                            #endregion
                            {
                                #region AUSLAND
                                // Runs only when health, occupation and leisure all returned OK.
                                AbbruchGruende abbruchGruendeTMP4 = FuelleRisiko(ref riskListe, BT_EnumFragenkomplexArtErweitert.Ausland, "Auslandsaufenthalte", ref wsThomasDaten, ref wsThomasCatalogDaten, ref falldaten,
                                    "16949", ref noRisk, ref productId, ref nachLetzterFrage, ref response,
                                    fkID, ref timeOut, null, false, new List<String>(), true, false, false);

                                LoescheAusFragenKomplex(ref riskListe, ref nachLetzterFrage, ref falldaten);

                                if (abbruchGruendeTMP4 != AbbruchGruende.OK)
                                {
                                    base.LoeschenAktualisiertKennzeichen(ref riskListe);
                                    BT_Gliederungspunkt go4 = base.SucheGliederungspunktMitOkOhneWeitereAnlegen(riskListe, false);
                                    
                                    if (go4 != null)
                                        base.SetzeSperrenFlag(riskListe, go4);

                                }
                                else
                                #endregion
                                {
                                    #region GESAMTVERSICHERUNGSSCHUTZ
                                    // The last section of the chain, reached only after four OK
                                    // results.
                                    AbbruchGruende abbruchGruendeTMP5 = FuelleRisiko(ref riskListe, BT_EnumFragenkomplexArtErweitert.Versicherung,
                                        "Gesamtversicherungsschutz", ref wsThomasDaten, ref wsThomasCatalogDaten, ref falldaten,
                                        "17185", ref noRisk, ref productId, ref nachLetzterFrage, ref response,
                                        fkID, ref timeOut, null, false, new List<String>(), true, false, false);

                                    LoescheAusFragenKomplex(ref riskListe, ref nachLetzterFrage, ref falldaten);

                                    if (abbruchGruendeTMP5 != AbbruchGruende.OK)
                                    {
                                        base.LoeschenAktualisiertKennzeichen(ref riskListe);
                                        BT_Gliederungspunkt go5 = base.SucheGliederungspunktMitOkOhneWeitereAnlegen(riskListe, false);
                                       
                                        if (go5 != null)
                                            base.SetzeSperrenFlag(riskListe, go5);

                                    }
                                    else
                                    #endregion
                                    {
                                        // Only a person for whom all five sections returned OK
                                        // gets further risks created.
                                        AnlegenWeitererRisiken(ref riskListe);  
                                    }
                                }
                            }
                        }
                    }
                }


                //ZENDELIO rufe posrequest-Arrays ab
                HolePosRequests(wsThomasDaten);               

                //Schließe WSVerbindung
                if (wsThomasDaten != null)
                {
                    // Closing and nulling both sockets here leaves nothing for the cleanup after
                    // the try to close again.
                    wsThomasDaten.schliesseVerbindung();
                    wsThomasDaten = null;
                }
                if (wsThomasCatalogDaten != null)
                {
                    wsThomasCatalogDaten.schliesseVerbindung();
                    wsThomasCatalogDaten = null;
                }
            }
            catch (Exception e)
            {
                // Both connections are closed before the error is recorded and rethrown, so no
                // socket stays open on failure.
                if (wsThomasDaten != null)
                {
                    wsThomasDaten.schliesseVerbindung();
                    wsThomasDaten = null;
                }
                if (wsThomasCatalogDaten != null)
                {
                    wsThomasCatalogDaten.schliesseVerbindung();
                    wsThomasCatalogDaten = null;
                }

                //antragspruefung auf nicht möglich setzen
                if (!ersterAufruf && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
                {
                    // Only when this is not the first call and TAA holds a check; the check is
                    // marked NichtMoeglich and the serialised case is stored as Base64 bytes so
                    // the data that failed can be inspected later.
                    antragspruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                    if (antragspruefung != null)
                    {
                        antragspruefung.Pruefergebnis = new BT_Pruefergebnis(); ;
                        antragspruefung.Pruefergebnis.ArtID=BT_ST_ArtPruefergebnis.NichtMoeglich;
                        //zu aktuellen Pruefung die Case mitgeben
                        if (falldaten != null)
                            antragspruefung.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(falldaten.Serialize());
                    }
                }
                // The original exception is kept as the inner exception, while its message is
                // wrapped in a Hinweis message.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                    null, e.Message), e);
            }

            if (wsThomasDaten != null)
            {
                wsThomasDaten.schliesseVerbindung();
                wsThomasDaten = null;
            }
            if (wsThomasCatalogDaten != null)
            {
                wsThomasCatalogDaten.schliesseVerbindung();
                wsThomasCatalogDaten = null;
            }

            // Reached only on success; the container is created if missing so the search below
            // always has a list.
            if (TAA.ZusaetzlicheGeschaeftsvorgangDaten == null)
            {
                TAA.ZusaetzlicheGeschaeftsvorgangDaten = new BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten>();
            }

            // ZENDELIO Äquotenregel für TCOM-Schnittstelle setzen
            if (!TAA.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_TechnischeDaten))
            {
                // Adds one BT_TechnischeDaten only when none exists, so repeated calls keep a
                // single entry.
                TAA.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_TechnischeDaten());
            }

            // The first BT_TechnischeDaten in the list is the one that receives the "EQuot" entry.
            BT_TechnischeDaten technischeDaten = (TAA.ZusaetzlicheGeschaeftsvorgangDaten).FirstOrDefault(_w => _w is BT_TechnischeDaten) as BT_TechnischeDaten;

            if (technischeDaten != null)
                technischeDaten.SetzeWertZuSchluessel("EQuot", "true");

            // The result carries no status; failures are reported only through exceptions.
            return 0;
        }
        /// <summary>
        /// Depth-first search for a form-like item that belongs to a given screen, returning its id
        /// or "" when none matches. At the top level only items whose name contains "Navigation"
        /// are entered; recursive calls pass false, so every deeper item is entered. For example, a
        /// group "G_person_2" has the suffix "2" after its last underscore and matches when
        /// _gesuchterScreen is "2".
        /// </summary>
        private string SucheScreenInNavigationsItems(List<SYRIVO.Net.BL.Compass.item> _items, string _gesuchterScreen, bool _navigation, string _vpName)
        {
            string screen = "";
            for (int i = 0; i < _items.Count(); i++)
            {
                SYRIVO.Net.BL.Compass.item item = _items.ElementAt(i);
                if (item.name.Contains("Navigation") || !_navigation)
                {

                    // Form-like means a name containing "Formular", "ZE ", "Zusätzliche Erklärung
                    // " or "Zusatzerklärung"; items with no group, or a group without an
                    // underscore, match only when _vpName is "_person_1".
                    item formular = item.item1.Where(x => (x.name.Contains("Formular") || x.name.Contains("ZE ") || x.name.Contains("Zusätzliche Erklärung ") || x.name.Contains("Zusatzerklärung")) && ((x.group != null && x.group.Contains("_") && x.group.Substring(x.group.LastIndexOf("_") + 1) == _gesuchterScreen) || (x.group == null && _vpName == "_person_1") || (x.group != null && !x.group.Contains("_") && _vpName == "_person_1"))).FirstOrDefault();
                    if (formular != null)
                    {
                        screen = formular.id;
                        break;
                    }
                    // A match found in the children ends the search over the remaining siblings.
                    screen = SucheScreenInNavigationsItems(item.item1, _gesuchterScreen, false, _vpName);
                    if (!String.IsNullOrEmpty(screen))
                        break;

                }
            }
            return screen;
        }
        /// <summary>
        /// Depth-first search for the first child whose group starts with _vpname. When
        /// _formularMoeglich is true, the first such child is returned whatever its kind, except
        /// names containing "Formular" when _geaenderteStellung is set; when it is false, form-like
        /// children are passed over. The ref outputs are written only when an item is returned, and
        /// they report whether it is a form and the group suffix it belongs to.
        /// </summary>
        private item SucheErstesInkonsistentesNavigationsItem(List<SYRIVO.Net.BL.Compass.item> _items, bool _navigation, string _vpname, Boolean _formularMoeglich, ref bool _istFormular, ref String _formularGehoertZu, bool _geaenderteStellung = false)
        //Es wird ein Linq-Ausdruck verwendet, um das erste Navigationsitem mit flags.item1.inconsistent==1 zu finden
        {
            item navItem = null;
            for (int i = 0; i < _items.Count(); i++)
            {
                SYRIVO.Net.BL.Compass.item item = _items.ElementAt(i);
                if (item.name.Contains("Navigation") || !_navigation)
                {
                    // Items without a group are skipped, because StartsWith would throw on a null group.
                    foreach (item tcItem in item.item1.Where(x => x.group != null && x.group.StartsWith(_vpname)))
                    {
                        if (tcItem != null)
                        {
                            if (_formularMoeglich)
                            {
                                // Weiter mit der Bearbeitung möglich, auch wenn ein Formular verfügbar ist.
                                // Bis auf weiteres wird lediglich das Formular nicht bearbeitet, der Nutzer kann danach wieder in den
                                // regulären Antraglauf wechseln.
                                if (tcItem.name.Contains("Formular") && _geaenderteStellung)
                                {
                                    continue;
                                }
                                
                                if (tcItem.name.Contains("Formular") || tcItem.name.Contains("ZE ") || tcItem.name.Contains("Zusätzliche Erklärung ") || tcItem.name.Contains("Zusatzerklärung"))
                                {
                                    _istFormular = true;
                                    if (tcItem.group != null && tcItem.group.Contains("_"))
                                    {
                                        // For a group "Navigation_person_2" this stores "2", the
                                        // text after the last underscore.
                                        _formularGehoertZu = tcItem.group.Substring(tcItem.group.LastIndexOf("_") + 1);//_person_1
                                    }
                                    else
                                    {
                                        _formularGehoertZu = "";
                                    }
                                }
                                return tcItem;
                            }
                            // With forms not allowed, the first child that is not form-like is
                            // returned and the ref outputs are reset.
                            if (!tcItem.name.Contains("Formular") && !tcItem.name.Contains("ZE ") && !tcItem.name.Contains("Zusätzliche Erklärung ") && !tcItem.name.Contains("Zusatzerklärung"))
                            {
                                _istFormular = false;
                                _formularGehoertZu = "";
                                return tcItem;
                            }

                        }
                    }
                    // At the top level only the children already filtered by _vpname are searched
                    // further; deeper levels pass all children and rely on the filter inside the
                    // loop.
                    navItem = SucheErstesInkonsistentesNavigationsItem(_navigation ? item.item1.Where(x => x.group != null && x.group.StartsWith(_vpname)).ToList() : item.item1, false, _vpname, _formularMoeglich, ref _istFormular, ref _formularGehoertZu,_geaenderteStellung);
                    if (navItem != null)
                    {

                        return navItem;
                    }

                }
            }
            return navItem;
        }
        /// <summary>
        /// Collects every form-like child whose group starts with _vpname across the whole tree,
        /// top-level children first, then the results of the recursion.
        /// </summary>
        private List<SYRIVO.Net.BL.Compass.item> SucheAlleInkonsistentenFormularItems(List<SYRIVO.Net.BL.Compass.item> _items, bool _navigation, string _vpname)
        {
            List<item> navItem = new List<item>();
            for (int i = 0; i < _items.Count(); i++)
            {
                SYRIVO.Net.BL.Compass.item item = _items.ElementAt(i);
                if (item.name.Contains("Navigation") || !_navigation)
                {
                    IEnumerable<item> items = item.item1.Where(x => x.group != null && x.group.StartsWith(_vpname));
                    if (items.Any())
                    {
                        foreach (item tcItem in items)
                        {
                            if (tcItem.name.Contains("Formular") || tcItem.name.Contains("ZE ") || tcItem.name.Contains("Zusätzliche Erklärung ") || tcItem.name.Contains("Zusatzerklärung"))
                            {
                                // Duplicates are detected by equal name and group, not by
                                // reference, so the same entry reached through two branches is
                                // added once.
                                if (!navItem.Where(_s => _s.name == tcItem.name && _s.group == tcItem.group).Any())
                                    navItem.Add(tcItem);
                            }
                        }
                    }
                    foreach (item _item in SucheAlleInkonsistentenFormularItems(_navigation ? item.item1.Where(x => x.group != null && x.group.StartsWith(_vpname)).ToList() : item.item1, false, _vpname))
                    {
                        if (!navItem.Where(_s => _s.name == _item.name && _s.group == _item.group).Any())
                            navItem.Add(_item);
                    }

                }
            }
            return navItem;
        }




        /// <summary>
        /// Collects form-like items for the person at the first level like the method above; deeper
        /// levels are gathered by SucheAlleInkonsistentenFormularItems, so below this level items
        /// with a null group are skipped.
        /// </summary>
        private List<SYRIVO.Net.BL.Compass.item> SucheAlleFormularItems(List<SYRIVO.Net.BL.Compass.item> _items, bool _navigation, string _vpname)
        {
            List<item> navItem = new List<item>();
            for (int i = 0; i < _items.Count(); i++)
            {
                SYRIVO.Net.BL.Compass.item item = _items.ElementAt(i);
                if (item.name.Contains("Navigation") || !_navigation)
                {
                    IEnumerable<item> items = item.item1.Where(x => x.group.StartsWith(_vpname));
                    if (items.Any())
                    {
                        foreach (item tcItem in items)
                        {
                            if (tcItem.name.Contains("Formular") || tcItem.name.Contains("ZE ") || tcItem.name.Contains("Zusätzliche Erklärung ") || tcItem.name.Contains("Zusatzerklärung"))
                            {
                                if (!navItem.Where(_s => _s.name == tcItem.name && _s.group == tcItem.group).Any())
                                    navItem.Add(tcItem);
                            }
                        }
                    }
                    foreach (item _item in SucheAlleInkonsistentenFormularItems(_navigation ? item.item1.Where(x => x.group.StartsWith(_vpname)).ToList() : item.item1, false, _vpname))
                    {
                        if (!navItem.Where(_s => _s.name == _item.name && _s.group == _item.group).Any())
                            navItem.Add(_item);
                    }

                }
            }
            // The list is empty when no item under a "Navigation" node matches.
            return navItem;
        }
    }
}
