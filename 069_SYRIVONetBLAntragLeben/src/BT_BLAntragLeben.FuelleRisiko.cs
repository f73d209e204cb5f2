// Systemfremde Bibliotheken
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.AntragLeben
{
    /// <summary>
    /// BL-Klasse für die Objektklasse Antrag Leben
    /// </summary>
    public partial class BT_BLAntragLeben : SYRIVO.Net.BL.Antrag.BT_BLAntrag, IDisposable
    {

        /// <summary>
        /// Wrapper: Füllt das Risiko neu (Risikopruefung im Rahmendokument BiPRO104)
        /// </summary>
        /// <param name="_risikopruefung">Bisheriges Risikokomplex-Objekt</param>
        /// <param name="_art">Art des Risikokomplexes</param>
        /// <param name="_bezeichnung">Bezeichung des Risikokomplexes</param>
        /// <param name="_socketLightMode">LightMode-Socket</param>
        /// <param name="_socketSearch">Search-Socket</param>
        /// <param name="_sourceCase">Compass-Case aus er Schnittstelle</param>
        /// <param name="_einstiegsScreen">Einstiegsscreen ins Risiko</param>
        /// <param name="_neuanlage">Manuelle Neuanlage?</param>
        /// <param name="_zaehlerArzt">Nachbehnadlungszähler bei Aerztlichen Behandlungen</param>
        /// <param name="_arztGeloescht">Aerztlicher Behandler wurde gelöscht?</param>
        /// <param name="_response">Letzte Response des Compass</param>
        /// <param name="_vpName">Name der Vertriebspartnernummer</param>
        /// <param name="_idPosRequest">Position des Requests im Request-File</param>
        /// <param name="_einstiesMaskenJePerson">Liste der Einstiegsmasken, die pro Person abgearbeitet werden sollen</param>
        /// <param name="_vorabanfrage">Vorabanfrage?</param>
        /// <param name="_erkrankungenAusVorabanfrage">Liste der Erkrankungen aus der Vorabanfrage</param>
        /// <param name="_antwortenFuellen">Antworten füllen</param>
        /// <param name="_geaendertesProdukt">Geändertes Produkt</param>
        /// <param name="_geaenderteStellung">Geänderte Stellung des Antragstellers</param>
        /// <returns>Abbruchgrund</returns>
        public AbbruchGruende FuelleRisiko(ref List<BT_Fragenkomplex> _risikopruefung, BT_EnumFragenkomplexArtBasis _art, string _bezeichnung, ref BT_BLCompassSocket _socketLightMode, ref BT_BLCompassSocket _socketSearch, ref Case _sourceCase, string _einstiegsScreen, ref bool _neuanlage, ref int _zaehlerArzt, ref bool _arztGeloescht, ref response _response, string _vpName, ref int _idPosRequest, List<string> _einstiesMaskenJePerson, bool _vorabanfrage, List<string> _erkrankungenAusVorabanfrage, bool _antwortenFuellen, bool _geaendertesProdukt = false, bool _geaenderteStellung = false)
        {
            // funktioniert stays true unless one of the two later
            // VerarbeiteScreenUndErzeugeBiPROFragen calls that assign it returns false. Only those
            // two results feed the abort checks. The first two branches never read it and never
            // return early, so they always end with the final return of OK, and any abort reason
            // their calls produce is discarded.
            bool funktioniert = true;
            // Gibt es bei diesem Produkt bereits ein Element?
            BT_Fragenkomplex element = SucheFragenkomplex(_risikopruefung, _art);
            // Three cases are handled. If no complex exists for _art, or the one found is empty,
            // it is built from scratch by walking fixed screen lists. A complex with exactly two
            // elements entered via screen 9029 only has that entry screen run again. Any other
            // existing complex is updated by navigating Compass to the first inconsistent item.
            // Example: a complex with 5 elements and entry 9029 falls into the third case.
            if (element == null || element.Element.Count == 0)
            {
                // The new complex is created and appended before any screen is fetched. If every
                // fetch below fails, the list still holds an entry for _art with only ArtID and
                // Bezeichnung set. When an empty complex was found, it remains in the list and
                // this new one is added next to it.
                element = new BT_Fragenkomplex();
                element.ArtID = _art;
                element.Bezeichnung = _bezeichnung;
                _risikopruefung.Add(element);

                // abbruchGrund is shared by every processing call in this branch. It is passed by
                // ref but never read afterwards, so a reason set here does not change the return
                // value.
                AbbruchGruende abbruchGrund = AbbruchGruende.OK;
                // The caller's flag is set to true on this path and on the 9029 path. The update
                // path further down leaves it unchanged.
                _neuanlage = true;

                // There is no initial value. Each block assigns true just before passing the flag
                // by ref, which C# requires for definite assignment. As a result, every processing
                // call starts with the flag set to true, whatever the previous call wrote back.
                bool weitereHoleScreen;

                // This is the per-person mask filter used throughout. A null or empty
                // _einstiesMaskenJePerson allows every screen; otherwise only the listed IDs run.
                // Here the entry screen's check also gates its fixed follow-up screens below.
                // Example: with the list ["4514"] and entry 16947, both 16947 and 16948 are
                // skipped.
                if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == _einstiegsScreen).Any())
                {
                    // _response is passed by ref, so _response.Item in the next call reads
                    // whatever HoleCompassMaske left there. When the fetch returns false, this
                    // screen is not processed and the method moves on to the next check.
                    if (HoleCompassMaske(_socketLightMode, ref _response, _einstiegsScreen, _vpName))
                    {
                        weitereHoleScreen = true;
                        // Form verarbeiten
                        int dummy = 0;
                        // null is passed where the update paths below pass the question to resume
                        // from. Processing therefore has no earlier question to continue after.
                        VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, _einstiegsScreen, null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                    }

                    // Four entry screens each have a fixed second screen: 16947 to 16948, 16949 to
                    // 16950, 17183 to 17181 and 17185 to 17187. The second screen does not depend
                    // on whether the entry screen could be fetched above; it only depends on the
                    // outer filter and the entry ID.
                    if (_einstiegsScreen == "16947")
                    {
                        // Each follow-up block declares its own counter starting at 0. Nothing
                        // carries over from the entry screen's call.
                        int dummy = 0;
                        if (HoleCompassMaske(_socketLightMode, ref _response, "16948", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16948", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                    // Only one of these four comparisons can match, because they all test the same
                    // entry ID. At most one extra screen is therefore fetched.
                    if (_einstiegsScreen == "16949")
                    {
                        int dummy = 0;
                        if (HoleCompassMaske(_socketLightMode, ref _response, "16950", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16950", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                    if (_einstiegsScreen == "17183")
                    {
                        int dummy = 0;
                        if (HoleCompassMaske(_socketLightMode, ref _response, "17181", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17181", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                    if (_einstiegsScreen == "17185")
                    {
                        int dummy = 0;
                        if (HoleCompassMaske(_socketLightMode, ref _response, "17187", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17187", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                }

                // Die folgenden Screens sind nur in der Sonstige des Leben BiPRO104 betroffen
                if (_vorabanfrage && _art == BT_EnumFragenkomplexArtErweitert.Sonstige)
                {
                    // One counter serves all six screens of this block. It is set to 801 only
                    // before 8952 and 8999. The last four screens receive whatever the previous
                    // call wrote back. If neither 8952 nor 8999 passed the filter, they receive 0.
                    int dummy = 0;
                    // Unlike the entry block, each screen here is checked against the filter on
                    // its own ID. Example: with the filter ["9000"], only 9000 is fetched. The six
                    // screens always run in the written order.
                    if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "8952").Any())
                    {
                        dummy = 801;
                        if (HoleCompassMaske(_socketLightMode, ref _response, "8952", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "8952", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                    if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "8999").Any())
                    {
                        dummy = 801;
                        if (HoleCompassMaske(_socketLightMode, ref _response, "8999", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "8999", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                    // There is no reset of the counter before this and the next three screens, as
                    // explained at the start of this block.
                    if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "8852").Any())
                    {
                        if (HoleCompassMaske(_socketLightMode, ref _response, "8852", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "8852", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                    if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "9000").Any())
                    {
                        if (HoleCompassMaske(_socketLightMode, ref _response, "9000", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "9000", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                    if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "8854").Any())
                    {
                        if (HoleCompassMaske(_socketLightMode, ref _response, "8854", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "8854", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                    if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "9001").Any())
                    {
                        if (HoleCompassMaske(_socketLightMode, ref _response, "9001", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "9001", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                    }
                }

                // This type test alone decides whether the health screens run. It is independent
                // of the Sonstige block above, which needs _vorabanfrage as well. Entry 16911
                // walks a chain of screen pairs; any other entry walks a flat list.
                if (_art == BT_EnumFragenkomplexArtBasis.Gesundheit)
                {
                    // 801 is the start value for every call in the health block. The same variable
                    // carries any value a call writes back into the next call, with no reset
                    // between screens.
                    int dummy = 801;
                    // Direkt die Form der Unfallschilderung holen
                    if (_einstiegsScreen == "16911")
                    {
                        // Exceptions raised while walking the pairs are caught and thrown on to
                        // the caller. Any failure therefore ends FuelleRisiko without the
                        // remaining pairs and without the final return.
                        try
                        {
                            // In each pair, only the first screen is checked against the filter.
                            // The second screen is fetched whenever that check passes. For this
                            // first pair the partner 16928 is nested and runs only if 16933 was
                            // fetched.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16933").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16933", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16933", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                    // This is nested in the success branch of 16933, so 16928 is
                                    // never fetched alone.
                                    if (HoleCompassMaske(_socketLightMode, ref _response, "16928", _vpName))
                                    {
                                        weitereHoleScreen = true;
                                        // Form verarbeiten
                                        VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16928", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                    }
                                }
                            }
                            // From here on, the pairs are flat. Example: the filter ["16935"]
                            // fetches 16935 and then 16930, whatever the first fetch returned. The
                            // filter ["16930"] fetches neither, because the partner's own ID is
                            // never checked.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16935").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16935", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16935", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                // The partner is fetched even if 16935 could not be fetched just
                                // above.
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16930", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16930", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Same pair pattern, with 16937 followed by 16932. The filter only
                            // looks at 16937.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16937").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16937", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16937", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16932", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16932", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 16939 followed by 17145. The partner runs regardless of the
                            // first fetch.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16939").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16939", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16939", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17145", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17145", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17037 followed by 16946. The pairs run strictly in the written
                            // order, each reusing the shared counter.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17037").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17037", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17037", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16946", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16946", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17039 followed by 17045, with the filter checked on 17039 only.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17039").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17039", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17039", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17045", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17045", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17051 followed by 17057.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17051").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17051", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17051", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17057", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17057", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17063 followed by 17069.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17063").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17063", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17063", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17069", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17069", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17075 followed by 17081.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17075").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17075", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17075", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17081", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17081", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17087 followed by 16916.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17087").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17087", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17087", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16916", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16916", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 16927 followed by 16922, with the filter checked on 16927 only.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16927").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16927", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16927", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16922", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16922", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17089 followed by 16924.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17089").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17089", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17089", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16924", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16924", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 16913 followed by 17095.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16913").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16913", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16913", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17095", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17095", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17101 followed by 16912.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17101").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17101", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17101", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16912", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16912", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 17103 followed by 17109.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17103").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17103", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17103", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17109", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17109", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // This block has no partner screen; only 16927 is fetched when the
                            // filter allows it.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16927").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16927", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16927", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 16915 followed by 17119.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16915").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16915", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16915", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17119", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17119", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // Pair 16917 followed by 17129.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "16917").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16917", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16917", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17129", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17129", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                            // This is the last pair of the chain: 17135 followed by 16936. After
                            // it, the try block ends and control reaches the final return of OK.
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17135").Any())
                            {
                                if (HoleCompassMaske(_socketLightMode, ref _response, "17135", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17135", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                                if (HoleCompassMaske(_socketLightMode, ref _response, "16936", _vpName))
                                {
                                    weitereHoleScreen = true;
                                    // Form verarbeiten
                                    VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "16936", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }
                    else
                    {
                        // Without entry 16911, the flat health list runs in the written order.
                        // Every screen here except 3332 and 17664 is gated by the filter on its
                        // own ID.
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "4514").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "4514", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "4514", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "4520").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "4520", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "4520", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }

                        // 3332 and 17664 have no filter check, so they are fetched and processed
                        // for every person. Example: the filter ["4514"] runs 4514, then 3332 and
                        // 17664, and nothing else from this list.
                        if (HoleCompassMaske(_socketLightMode, ref _response, "3332", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "3332", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                        // This is also unfiltered, and it runs right after 3332 whatever that
                        // fetch returned.
                        if (HoleCompassMaske(_socketLightMode, ref _response, "17664", _vpName))
                        {
                            weitereHoleScreen = true;
                            // Form verarbeiten
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17664", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                        }
                        // From here on, each screen is again gated on its own ID.
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "3318").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "3318", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "3318", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17689").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "17689", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17689", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "3328").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "3328", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "3328", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17763").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "17763", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17763", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "3336").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "3336", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "3336", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "3342").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "3342", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "3342", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17687").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "17687", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17687", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17791").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "17791", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17791", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        // Screens in this list do not depend on each other; a failed fetch only
                        // skips that one screen.
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17910").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "17910", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17910", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "17694").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "17694", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "17694", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "3352").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "3352", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "3352", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "4540").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "4540", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "4540", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                        // This is the last screen of the flat list. Control then leaves the first
                        // branch and reaches the final return of OK.
                        if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == "4542").Any())
                        {
                            if (HoleCompassMaske(_socketLightMode, ref _response, "4542", _vpName))
                            {
                                weitereHoleScreen = true;
                                // Form verarbeiten
                                VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "4542", null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }
                    }
                }

            }
            else if (element.Element.Count == 2 && _einstiegsScreen == "9029")
            {
                // This has the same start as the first branch but creates no complex. The existing
                // two-element complex is kept, and only the entry screen 9029 is fetched and
                // processed again, gated by the filter. No follow-up screens run, and the method
                // then returns OK.
                AbbruchGruende abbruchGrund = AbbruchGruende.OK;
                _neuanlage = true;

                bool weitereHoleScreen;

                // If the filter excludes 9029, nothing is fetched, but _neuanlage has already been
                // set to true.
                if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == _einstiegsScreen).Any())
                {
                    if (HoleCompassMaske(_socketLightMode, ref _response, _einstiegsScreen, _vpName))
                    {
                        weitereHoleScreen = true;
                        // Form verarbeiten
                        int dummy = 0;
                        VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, _einstiegsScreen, null, ref abbruchGrund, ref dummy, ref weitereHoleScreen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                    }
                }

            }
            else
            {
                // Screen und ID der ersten Navigationsfrage ermitteln

                // Gibt es Frage, die noch nicht abgearbeitet wurde?
                string screenCommand = "";

                // All three stay null when _response.Item is not a screen or the screen has no
                // navigation. screenCommand then stays empty, and the later steps guard on item
                // and navigation for that case.
                screen screen = null;
                navigation navigation = null;
                item item = null;

                // Hierzu wird die Struktur, die die Frage enthält, durchsucht
                if (_response.Item is screen)
                {
                    screen = _response.Item as screen;
                    if (screen != null)
                    {
                        // The navigation of the last received Compass response is the only source
                        // for the jump target; no new screen is fetched before this search.
                        navigation = screen.navigation;
                        if (navigation != null)
                        {
                            bool dummyBreak = false;
                            string dummyFehlerText = "";
                            // The break flag and error text returned by ref are discarded here.
                            // _geaenderteStellung is handed on to the search.
                            item = SucheErstesInkonsistentesNavigationsItem(navigation.item, true, _vpName, false, ref dummyBreak, ref dummyFehlerText, _geaenderteStellung);
                            if (item != null)
                            {
                                // The found item's id becomes screenCommand, the user action sent
                                // to Compass further down.
                                screenCommand = item.id;
                            }
                        }
                    }
                }

                // The update step runs if an inconsistent item was found, or in a preliminary
                // query. It also runs for entry 684, 9019 or 17927 while no income complex exists
                // yet. Example: entry 684 with no Einkommen complex and an empty screenCommand
                // enters the step. The same entry with an existing Einkommen complex and no target
                // goes to the else branch.
                if (screenCommand.Length != 0 || ((_einstiegsScreen == "684" || _einstiegsScreen == "9019" || _einstiegsScreen == "17927" ) && !_risikopruefung.Any(f => f.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen)) || _vorabanfrage)
                {
                    // Den geaenderten Griff holen und die bereits beantworten Fragen davor plus alle folgenden holen
                    List<BT_EinfacheFrage> geaendertesGriffItem = SucheLetzteAktualisierteFragen(_risikopruefung);
                    // The last entry of geaendertesGriffItem, after the filtering below, becomes
                    // geaendertesGriff, the question that processing resumes from.
                    BT_EinfacheFrage geaendertesGriff = null;
                    // When the product changed, or a preliminary query found no updated questions,
                    // and a navigation item exists, the resume point is taken from the item
                    // instead. Its caseObj is matched against the complexes.
                    if ((_geaendertesProdukt || (_vorabanfrage && geaendertesGriffItem != null && geaendertesGriffItem.Count == 0)) && item != null)
                    {
                        BT_EinfacheFrage einfacheFrage = null;
                        BT_Gliederungspunkt _Gliederungspunkt = null;
                        // The loop stops at the first complex that yields a match. The outline
                        // point is then looked up by both IDs of the matched question. If no
                        // complex matches, _Gliederungspunkt stays null and nothing is added.
                        foreach (BT_Fragenkomplex _Fragenkomplex in _risikopruefung)
                        {
                            einfacheFrage = SucheEinfacheFrageAusElementListeMitContains(_Fragenkomplex.Element, item.caseObj);
                            if (einfacheFrage != null)
                            {
                                _Gliederungspunkt = SucheGliederungspunktMitEinfacherFrage(_Fragenkomplex.Element, einfacheFrage.FachlicheID, einfacheFrage.TechnischeID);
                                break;
                            }
                        }
                        if (_Gliederungspunkt != null)
                        {
                            // Last with a predicate throws InvalidOperationException when the
                            // outline point holds no simple question. A point found here must
                            // therefore contain at least one.
                            BT_Element _Element = _Gliederungspunkt.Element.Last(_e => _e is BT_EinfacheFrage);
                            BT_EinfacheFrage _EinfacheFrage = null;
                            if (_Element is BT_EinfacheFrage)
                            {
                                _EinfacheFrage = _Element as BT_EinfacheFrage;

                                // A trailing question whose TechnischeID contains weitereAnlegen
                                // is removed from the outline point itself, and the question
                                // before it is used. Example: [Q1, Q2, weitereAnlegen] becomes
                                // [Q1, Q2], and Q2 is added. After the removal the point must
                                // still hold a simple question, or Last throws.
                                if (_EinfacheFrage.TechnischeID.Contains("weitereAnlegen"))
                                {
                                    // letzte Frage löschen
                                    _Gliederungspunkt.Element.Remove(_EinfacheFrage);
                                    _Element = _Gliederungspunkt.Element.Last(_e => _e is BT_EinfacheFrage);

                                    if (_Element is BT_EinfacheFrage)
                                    {
                                        _EinfacheFrage = _Element as BT_EinfacheFrage;
                                    }
                                }

                                // The chosen question is appended, so it becomes the last entry
                                // and thus the resume candidate.
                                geaendertesGriffItem.Add(_EinfacheFrage);
                            }
                        }
                    }
                    else if (_geaenderteStellung)
                    {
                        // This is only reached when the condition above is false. A changed
                        // position resumes from the income complex, if one exists; otherwise the
                        // list stays as SucheLetzteAktualisierteFragen returned it.
                        var _Fragenkomplex = _risikopruefung.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen);
                        if (_Fragenkomplex != null)
                        {
                            // The income complex's first element must be a BT_Gliederungspunkt and
                            // must not be empty; otherwise the cast or Last throws. If the last
                            // element is not a simple question, nothing is added to the list.
                            BT_EinfacheFrage letzteEinkommensFrage = ((BT_Gliederungspunkt)_Fragenkomplex.Element[0]).Element.Last() as BT_EinfacheFrage;
                            if (letzteEinkommensFrage != null)
                            {
                                geaendertesGriffItem.Add(letzteEinkommensFrage);
                            }
                        }
                    }

                    // If no question was collected, the whole navigation step is skipped, and only
                    // the 1974/17661 step below can still act.
                    if (geaendertesGriffItem != null && geaendertesGriffItem.Count > 0)
                    {
                        geaendertesGriff = geaendertesGriffItem.Last();
                        // keinUpdateBeiFalse takes precedence; keinUpdate is read only when the
                        // first is absent.
                        BT_WertMitID geaenderterGriff = geaendertesGriff.LiefereTechnischeInfo("keinUpdateBeiFalse") ?? geaendertesGriff.LiefereTechnischeInfo("keinUpdate");
                        // Trailing questions are dropped while the current one carries one of
                        // these markers and meets one further test. It may be a Ja/Nein question
                        // with marker value true that was answered no. Or its text may mention
                        // Körpergröße or Gewicht, its FachlicheID contain 24_801, or its
                        // TechnischeID contain _1762. Without a marker the loop stops at once,
                        // whatever the text. Example: in [A, B], B has marker true and was
                        // answered no, so B is removed; if A has no marker, A becomes
                        // geaendertesGriff.
                        while (geaenderterGriff != null && ((geaenderterGriff.Wert == "true" && geaendertesGriff is BT_FrageJaNein &&
                            (geaendertesGriff as BT_FrageJaNein).AntwortJaNein.Entscheidung == false) ||
                            geaendertesGriff.Text.Contains("Körpergröße") || geaendertesGriff.Text.Contains("Gewicht") ||
                            geaendertesGriff.FachlicheID.Contains("24_801") || geaendertesGriff.TechnischeID.Contains("_1762")))
                        {
                            geaendertesGriffItem.Remove(geaendertesGriff);
                            // When the list runs empty, the marker is set to null to end the loop.
                            // geaendertesGriff then still refers to the last removed question and
                            // is used as the resume point.
                            if (geaendertesGriffItem.Count > 0)
                            {
                                geaendertesGriff = geaendertesGriffItem.Last();
                                geaenderterGriff = geaendertesGriff.LiefereTechnischeInfo("keinUpdateBeiFalse") ?? geaendertesGriff.LiefereTechnischeInfo("keinUpdate");
                            }
                            else
                            {
                                geaenderterGriff = null;
                            }
                        }

                        // Sonderfall: Wir müssen von einem Gliederungspunkt starten, der explizit gewollt war
                        bool policenNummerEntnommen = true;
                        // For these entry screens the jump target may be replaced, provided a
                        // navigation exists.
                        if ((_einstiegsScreen == "1691" || _einstiegsScreen == "1702" || _einstiegsScreen == "4605" || _einstiegsScreen == "1964" || _einstiegsScreen == "17655" || _einstiegsScreen == "17663") && navigation != null)
                        {
                            List<item> inkonsistentesNavigationItem = new List<item>();
                            SucheAlleInkonsistentenNavigationsItems(navigation.item, true, _vpName, ref inkonsistentesNavigationItem);
                            // The current target is looked up among all inconsistent items by its
                            // id. If it is missing, or is not a 1702 or 4605 item, a replacement
                            // is searched.
                            item sonderfall = inkonsistentesNavigationItem.Where(_i => _i.id == screenCommand).FirstOrDefault();
                            if (sonderfall == null || (sonderfall.fixedID != "1702" && sonderfall.fixedID != "4605"))
                            {
                                // The replacement is the first inconsistent item with fixedID
                                // 1702, 4605 or 4603 whose consistent value is "false". It becomes
                                // both screenCommand and item, so the check below sees the new
                                // item.
                                sonderfall = inkonsistentesNavigationItem.Where(_i => (_i.fixedID == "1702" || _i.fixedID == "4605" || _i.fixedID == "4603") && _i.consistent == "false").FirstOrDefault();
                                if (sonderfall != null)
                                {
                                    screenCommand = sonderfall.id;
                                    item = sonderfall;
                                }
                            }
                        }

                        // Aufruf evtl. UpdateOrganization-Screens
                        if (screenCommand.Length == 0 && navigation != null)
                        {
                            // If no target was found at all, the command for screen 9019 is
                            // searched in the navigation. An empty result leaves screenCommand
                            // empty, and the Compass call below is skipped.
                            screenCommand = SucheScreenInNavigationsItems(navigation.item, "9019", true, _vpName);
                        }

                        // This starts at OK; only the processing call below can change it.
                        AbbruchGruende abbruchGrund = AbbruchGruende.OK;
                        if (screenCommand.Length != 0)
                        {
                            // Zum Problemfall springen
                            if (item != null && item.fixedID != "1702" && item.fixedID != "4605" && geaendertesGriff != null)
                            {
                                // The 1702 and 4605 targets skip this answer check entirely. The
                                // loop stops at the first complex whose outline point contains the
                                // resume question's IDs.
                                BT_Gliederungspunkt _Gliederungspunkt = null;
                                for (int f = 0; f < _risikopruefung.Count && _Gliederungspunkt == null; f++)
                                {
                                    _Gliederungspunkt = SucheGliederungspunktMitEinfacherFrage(_risikopruefung[f], geaendertesGriff.FachlicheID, geaendertesGriff.TechnischeID);
                                }
                                if (_Gliederungspunkt != null)
                                {
                                    string antwortGriff = "";
                                    // The answer compared against the target is the free text of
                                    // the first text question in that outline point that has an
                                    // answer.
                                    BT_FrageText _FrageText = _Gliederungspunkt.Element.OfType<BT_FrageText>().FirstOrDefault(_e => _e.AntwortText != null);

                                    // The comparison runs only when that question has an Einstieg
                                    // value outside the six listed screens. For those screens, or
                                    // without Einstieg, the answer is not checked and the jump
                                    // goes ahead.
                                    if (_FrageText != null && _FrageText.LiefereTechnischeInfo("Einstieg") != null &&
                                        _FrageText.LiefereTechnischeInfo("Einstieg").Wert != "1974" && _FrageText.LiefereTechnischeInfo("Einstieg").Wert != "17661" &&
                                        _FrageText.LiefereTechnischeInfo("Einstieg").Wert != "1691" && _FrageText.LiefereTechnischeInfo("Einstieg").Wert != "4175" &&
                                        _FrageText.LiefereTechnischeInfo("Einstieg").Wert != "17662" && _FrageText.LiefereTechnischeInfo("Einstieg").Wert != "17663")
                                    {
                                        antwortGriff = _FrageText.AntwortText.Freitext;
                                        // Without a group on the target item there is nothing to
                                        // compare, and the jump goes ahead.
                                        if (item.group != null)
                                        {
                                            // Bei einzelnen Griffen muss die festgestellte Problemstelle auch mit der Eingabe passen
                                            if (!item.group.Contains(antwortGriff) && !item.group.Contains("eingegebenen Begriff beibehalten"))
                                            {
                                                // Bei zusammengesetzten Gliederungspunkten (Beschäftigung/Persönliches) gibt es keinen Fehler
                                                if (!_Gliederungspunkt.Element.Any(_e => _e.LiefereTechnischeInfo("Praezisierung") != null))
                                                {
                                                    // This returns OK early, and no user action is sent
                                                    // to Compass. It happens when the group contains
                                                    // neither the given answer nor the keep phrase and
                                                    // the outline point has no Praezisierung element.
                                                    // Example: answer X, group listing only Y and Z, no
                                                    // Praezisierung: the method returns here.
                                                    return abbruchGrund;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The user action for screenCommand is sent first, and the response is
                            // then read into _response. The processing call below reads
                            // _response.Item, so this order is required.
                            RufeCompassUserAction(_socketLightMode, screenCommand, "_100");
                            CompassResponseDeserialisierenUndPruefen(_socketLightMode, out _response);

                            // Gliederungspunkt des Einstiegs holen
                            BT_WertMitID gliederungspunkt = geaendertesGriff.TechnischeInfo.Where(_t => _t.ID == "Gliederungspunkt").FirstOrDefault();

                            // The Gliederungspunkt info of the resume question overrides the
                            // default of true. Convert.ToBoolean accepts true or false in any
                            // letter case and throws FormatException for other text.
                            if (gliederungspunkt != null)
                            {
                                // The flag is then passed by ref into the processing call, in the
                                // position other calls use for weitereHoleScreen. _zaehlerArzt is
                                // passed along, so counter changes reach the caller. If the filter
                                // excludes the entry screen, processing is skipped and
                                // funktioniert stays true.
                                policenNummerEntnommen = Convert.ToBoolean(gliederungspunkt.Wert);
                            }

                            // Form verarbeiten
                            if (_einstiesMaskenJePerson == null || _einstiesMaskenJePerson.Count == 0 || _einstiesMaskenJePerson.Where(_e => _e == _einstiegsScreen).Any())
                            {
                                // Form verarbeiten
                                funktioniert = VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, _einstiegsScreen, geaendertesGriff, ref abbruchGrund, ref _zaehlerArzt, ref policenNummerEntnommen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);
                            }
                        }

                        // Invalid input ends the method at once with that reason, before the abort
                        // check and before the 1974/17661 step.
                        if (abbruchGrund == AbbruchGruende.FehlerhafteEingabe)
                        {
                            return abbruchGrund;
                        }

                        // Abbruchbedingung
                        if ((!funktioniert  && abbruchGrund != AbbruchGruende.AbbruchScreenErreicht) ||
                            (_vorabanfrage && screenCommand.Length == 0))
                        {

                            // This point is reached when processing failed without reaching the
                            // abort screen, or in a preliminary query when no navigation target
                            // remained. Either way the method returns the current abbruchGrund,
                            // which can still be OK.
                            if (_vorabanfrage && navigation != null)
                            {
                                List<item> inkonsistentesNavigationItem = new List<item>();
                                SucheAlleInkonsistentenNavigationsItems(navigation.item, true, _vpName, ref inkonsistentesNavigationItem);

                                List<item> inkonsistentesFormularItem = SucheAlleInkonsistentenFormularItems(navigation.item, true, _vpName);
                                if (inkonsistentesFormularItem.Count > 0)
                                {
                                    foreach (item _item in inkonsistentesFormularItem)
                                    {
                                        inkonsistentesNavigationItem.Remove(_item);
                                    }
                                }
                            }
                            // Returning here skips the 1974/17661 step below.
                            return abbruchGrund;
                        }
                    }
                }
                else
                {
                    // With no target, no income trigger and no preliminary query, no Compass call
                    // is made. Only the outline texts of each complex's outline points are
                    // completed.
                    foreach (BT_Fragenkomplex _Element in _risikopruefung)
                    {
                        ErgaenztGliederungsText(_Element.Element.OfType<BT_Gliederungspunkt>().ToList());
                    }
                }

                // This runs after either update outcome that did not return early. It searches the
                // Versicherung complex for the first yes answer that is last, or is followed by a
                // non-outline element, or is followed by the outline point titled Zweck der
                // Risiko-Versicherung.
                if (_einstiegsScreen == "1974" || _einstiegsScreen == "17661")
                {
                    // Nun ist es aber ggf. wichtig, die bereits gemachten Aussagen aus der BiPRO-CASE zu holen, da sonst evtl. ein Risiko "versteckt" würde
                    BT_Fragenkomplex _risiko = SucheFragenkomplex(_risikopruefung, BT_EnumFragenkomplexArtErweitert.Versicherung);
                    BT_Element loeschen = null;
                    bool remove1974 = false;
                    bool remove17661 = false;

                    // The loop breaks at the first match, leaving loeschen on it. Without a match,
                    // loeschen ends on the last element but neither flag is set, so nothing below
                    // runs.
                    for (int i = 0; i < _risiko.Element.Count; i++)
                    {
                        loeschen = _risiko.Element[i];
                        // 20160725: Berücksichtige Stornortext
                        BT_Element futureLoeschen = i + 1 < _risiko.Element.Count  ? _risiko.Element[i + 1] : null;
                        // FrageHatAntwort must confirm an answer before Entscheidung is read.
                        if (loeschen is BT_FrageJaNein && FrageHatAntwort(loeschen as BT_EinfacheFrage) && (loeschen as BT_FrageJaNein).AntwortJaNein.Entscheidung == true &&
                            ((futureLoeschen == null) || !(futureLoeschen is BT_Gliederungspunkt) || ((futureLoeschen as BT_Gliederungspunkt).Text == "Zweck der Risiko-Versicherung")))
                        {
                            // Example: a match at index 0 sets remove1974; a match at index 3 sets
                            // remove17661.
                            if (i == 0)
                            {
                                // 1. Screen wird aufgerufen; zum 2. Screen muss separat
                                remove1974 = true;
                                break;
                            }
                            else
                            {
                                remove17661 = true;
                                break;
                            }
                        }
                    }

                    // Both flags are plain booleans, and at most one of them is set because the
                    // loop breaks at the first match.
                    if (remove1974 | remove17661)
                    {
                        // Da es sich hier um einen sehr kleinen Grupp handelt, beginnen wir direkt bei der Versicherungsperson der BiPRO-CASE
                        AbbruchGruende abbruchGrund = AbbruchGruende.OK;

                        bool policenNummerEntnommen = true;
                        // The matched question's Gliederungspunkt info overrides the default of
                        // true, in the same way as in the update step.
                        BT_WertMitID gliederungspunkt = loeschen.TechnischeInfo.Where(_t => _t.ID == "Gliederungspunkt").FirstOrDefault();

                        if (gliederungspunkt != null)
                        {
                            policenNummerEntnommen = Convert.ToBoolean(gliederungspunkt.Wert);
                        }

                        // Art der Berufsunfähigkeit
                        string berufsUnfähigkeitsArt = "";
                        // If any life product of the application reports IstNES, the NES screens
                        // are used. The 1974 case gives 17662 or 4175; otherwise the screen is
                        // 17663 or 1691.
                        bool istNes = Antrag.GetLebenProdukte().Any(_p => _p.IstNES());
                        if (remove1974)
                        {
                            berufsUnfähigkeitsArt = istNes ? "17662" : "4175";
                        }
                        else
                        {
                            berufsUnfähigkeitsArt = istNes ? "17663" : "1691";
                        }

                        // Ggf. wieder aus der UBN herausspringen
                        if ((_response.Item as screen).fixedID == "9019" || (_response.Item as screen).fixedID == "17927")
                        {
                            // When the current screen has fixedID 9019 or 17927, the user action
                            // _1 is sent first, and only then is the chosen screen fetched.
                            RufeCompassUserAction(_socketLightMode, "_1", "_100");
                        }

                        if (HoleCompassMaske(_socketLightMode, ref _response, berufsUnfähigkeitsArt, _vpName))
                        {
                            // The matched yes question is passed as the question to resume from,
                            // together with _zaehlerArzt and the flag read above.
                            funktioniert = VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, berufsUnfähigkeitsArt, loeschen as BT_EinfacheFrage, ref abbruchGrund, ref _zaehlerArzt, ref policenNummerEntnommen, _vorabanfrage, _erkrankungenAusVorabanfrage, _antwortenFuellen, _vpName);

                            if (abbruchGrund == AbbruchGruende.FehlerhafteEingabe)
                            {
                                // Invalid input returns that reason immediately.
                                return abbruchGrund;
                            }
                            else
                            {
                                // Abbruchbedingung
                                if (!funktioniert  && abbruchGrund != AbbruchGruende.AbbruchScreenErreicht)
                                {
                                    // A failure other than reaching the abort screen returns its
                                    // reason. Reaching the abort screen falls through to OK.
                                    return abbruchGrund;
                                }
                            }
                        }

                    }
                }
            }
            // Every path without an earlier return ends here with OK. This includes failed fetches
            // in the first two branches and the case where the abort screen was reached.
            return AbbruchGruende.OK;
        }
    }
}
