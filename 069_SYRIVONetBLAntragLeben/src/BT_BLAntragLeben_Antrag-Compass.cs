/*
 * Sends requests to the Compass service over sockets and reads its replies. Each request is built
 * as a typed object graph, serialized and sent through RufeCompass on a LightMode socket. The
 * caller then reads the reply back from that same socket with
 * CompassResponseDeserialisierenUndPruefen. Searches instead use a SEARCH-mode socket, which
 * RufeCompassSuche opens, reads and closes itself. GetSocketLightMode and GetSocketSearchMode open
 * sockets, with one delayed retry for certain Compass error codes. The case operations fetch case
 * data, either by current reference or by ID, and send case data for capture, using a logging area
 * taken from the LebenKonfiguration settings.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Antrag;
using System.Threading;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben: BT_BLAntrag, IDisposable
    {
        #region  öffentliche Methoden

        /// <summary>
        /// Sendet den angegebenen Request an Compass.
        /// Ist kein Socket angegeben, wird eine Verbindung im LightMode aufgebaut.
        /// </summary>
        /// <param name="_socketLightMode">LightMode Socket</param>
        /// <param name="_request">Compass-Request</param>
        /// <param name="_aufrufVon">Beschreibung des Aufrufers</param>
        public void RufeCompass(BT_BLCompassSocket _socketLightMode, request _request, string _aufrufVon = "nicht bekannt")
        {
            // The request is serialized before any socket is obtained, so a serialization failure
            // opens no connection. A socket opened here is not handed back, because the parameter
            // is passed by value. Callers that read the reply afterwards must therefore pass in
            // the socket they will read from.
            string tmpResquestString = _request.Serialize();
            if (_socketLightMode == null)
            {
                _socketLightMode = GetSocketLightMode();
            }
            // This only sends. The reply stays on the socket for the caller to read, as
            // HoleFalldaten and SendeFalldaten do right after this call.
            _socketLightMode.SendeAnfrage(tmpResquestString);
        }

        /// <summary>
        /// Führt eine Suchanfrage in der angegebenen Datenbank mit dem angegebenen Suchbegriff aus. Es wird eine Liste der Ergebnisse zurückgegeben.
        /// </summary>
        /// <param name="_datenbank">Name der Suchdatenbank</param>
        /// <param name="_suchBegriff">Suchbegriff</param>
        /// <returns>Liste der Suchergebnisse</returns>
        public System.Collections.Generic.List<SYRIVO.Net.BL.Compass.candidate> RufeCompassSuche(ref BT_BLCompassSocket _socketSearch, string _datenbank, string _suchBegriff)
        {
            // When this flag is set, the two-argument overload handles the search, and
            // _socketSearch is neither opened nor changed.
            if (this.CompassAufrufUeberWebservice)
            {
                return RufeCompassSuche(_datenbank, _suchBegriff);
            }
            else
            {
                System.Collections.Generic.List<SYRIVO.Net.BL.Compass.candidate> candidateListe = null;
                SYRIVO.Net.BL.Compass.search search = new SYRIVO.Net.BL.Compass.search();
                search.systemId = SystemID;
                search.language = "de";

                // Maps the database name to a Compass group ID. Names must match exactly,
                // including case, because a string switch compares ordinally. Any other name
                // leaves groupId unset.
                switch (_datenbank)
                {
                    case "Sport-DB":
                        search.groupId = "2108";
                        break;
                    case "Branchen-DB":
                        search.groupId = "2123";
                        break;
                    case "Versicherungsunternehmen-DB":
                        search.groupId = "2127";
                        break;
                    case "Erkrankungs-DB":
                        search.groupId = "2128";
                        search.filter = SYRIVO.Net.BL.Compass.searchFilter.ALL;
                        break;
                    case "Berufe-DB":
                        search.groupId = "2139";
                        search.filter = SYRIVO.Net.BL.Compass.searchFilter.ALL;
                        break;
                    case "Land-DB":
                        search.groupId = "2141";
                        break;
                    case "Medikamente-DB":
                        search.groupId = "2158";
                        break;
                    default:
                        break;
                }
                // An unknown database name returns null here, before any socket is opened or any
                // request is sent.
                if (search.groupId == null || search.groupId.Length == 0)
                {
                    return null;
                }
                SYRIVO.Net.BL.Compass.searchRequest searchRequest = new SYRIVO.Net.BL.Compass.searchRequest();
                // The filter is set to ALL at this point for every database, whatever the switch
                // above chose.
                search.filter = SYRIVO.Net.BL.Compass.searchFilter.ALL;
                search.identityMatch = SYRIVO.Net.BL.Compass.searchIdentityMatch.ACCURATE;
                search.searchString = _suchBegriff;
                // Results are capped at 150 candidates. The limits and the log level are passed as
                // strings.
                search.maxResults = "150";
                search.minQuality = "300";
                search.logLevel = "2";
                searchRequest.Item = search;
                string searchRequestString;

                #region RufeCompass

                // Compass aufrufen

                // Socket selber schonmal hier erstellen

                if (_socketSearch == null)
                {
                    // A socket passed in by the caller is reused. Otherwise a new one is opened,
                    // with the single retry of GetSocketSearchMode.
                    _socketSearch = GetSocketSearchMode();
                }

                searchRequestString = searchRequest.Serialize();
                _socketSearch.SendeAnfrage(searchRequestString);

                
                #endregion

                searchResponse searchResponse;
                // Every "&cr" is removed from the raw buffer before deserializing. Deserialize
                // reports failure through its bool result rather than by throwing.
                if (!SYRIVO.Net.BL.Compass.EntityBase<SYRIVO.Net.BL.Compass.searchResponse>.Deserialize(_socketSearch.getBuffer().Replace("&cr", ""), out searchResponse))
                {
                    //schließe Verbindung
                    _socketSearch.schliesseVerbindung();

                    // On both branches the socket is closed and the caller's ref variable is set
                    // to null. Each search therefore uses its connection once, and the next call
                    // opens a fresh one.
                    _socketSearch = null;

                    string fehlerMeldung = "Compass-Antwort einer Such-Anfrage konnte nicht deserialisiert werden!\n";
                    // The failure is logged under Programmlauf, then thrown to the caller as a
                    // BT_Exception.
                    BT_Exception ex = new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, fehlerMeldung), null);
                    SYRIVO.Net.Global.Logging.Log4BT.Fehler(BT_LogBereich.Programmlauf, ex, fehlerMeldung);
                    throw ex;
                }
                else
                {
                    //schließe Verbindung
                    _socketSearch.schliesseVerbindung();

                    _socketSearch = null;

                    // A reply item of any other type returns null, as an unknown database name
                    // does above. Callers must handle null as well as an empty list.
                    if (searchResponse.Item is SYRIVO.Net.BL.Compass.searchResult)
                    {
                        SYRIVO.Net.BL.Compass.searchResult searchResult = searchResponse.Item as searchResult;
                        // When there are several candidates, an exact, case-sensitive text match
                        // narrows the result to that one candidate. Example: searching "Tennis"
                        // with candidates "Tennis" and "Tischtennis" returns a list holding only
                        // "Tennis". With "Tennisspieler" and "Tischtennis", both are returned.
                        if (searchResult.candidate.Count > 1)
                        {
                            foreach (candidate item in searchResult.candidate)
                            {
                                if (item.text == _suchBegriff)
                                {
                                    candidateListe = new List<candidate>();
                                    candidateListe.Add(item);
                                    return candidateListe;
                                }
                            }

                            return searchResult.candidate;
                        }
                        else
                        {
                            // Zero or one candidate is returned as it is, without the exact-match
                            // check.
                            return searchResult.candidate;
                        }
                    }
                    else
                    {
                        return null;
                    }

                }
            }

        }

        /// <summary>
        /// Baut eine Compass Verbindung im LightMode auf und gibt das Socket
        /// Falls eine Excption mit einem ComapssErrorCode geworfen wird, wird erneut 
        /// versucht, eine Verbindung herzustellen
        /// </summary>
        /// <returns></returns>
        public static SYRIVO.Net.BL.Compass.BT_BLCompassSocket GetSocketLightMode()
        {
            // This stays null when both attempts fail, which leads to the rethrow below.
            SYRIVO.Net.BL.Compass.BT_BLCompassSocket socketLightMode = null;
            try
            {
                socketLightMode = new BT_BLCompassSocket(API.LIGHT_MODE_API);
            }
            catch (Exception ex)
            {
                // Only exceptions that carry a CompassErrorCode entry in Data get a retry. Any
                // other exception reaches the rethrow with the socket still null.
                if (ex.Data != null && ex.Data["CompassErrorCode"] != null)
                {

                    // The value stored under CompassErrorCode is compared with "-1", "-2" and
                    // "-3". Any other code skips the retry.
                    if (ex.Data["CompassErrorCode"] == "-1" || ex.Data["CompassErrorCode"] == "-2" || ex.Data["CompassErrorCode"] == "-3") //CompassSocket.timeoutExceededException, abortException, "invalid"
                    {
                        // The loop runs once, giving a single retry after a 5-second pause that
                        // blocks the calling thread. Example: the first attempt fails with "-1"
                        // and the second succeeds. The second socket is returned after about 5
                        // seconds.
                        for (int i = 0; i < 1; i++)
                        {
                            Thread.Sleep(5000);
                            try
                            {

                                // An exception from the retry is discarded. If the retry also
                                // fails, the first exception is the one thrown.
                                socketLightMode = new BT_BLCompassSocket(API.LIGHT_MODE_API);
                            }
                            catch (Exception)
                            {
                            }
                            if(socketLightMode != null)
                            {
                                break;
                            }

                        }
                    }
                }
                if(socketLightMode == null) //erst wenn Socket immer noch null erneut die Exception schmeißen
                {
                    // Rethrows the exception from the first connection attempt.
                    throw ex;
                }

            }

            return socketLightMode;
        }


        /// <summary>
        /// Baut eine Compass Verbindung im SearchMode auf und gibt das Socket
        /// Falls eine Excption mit einem ComapssErrorCode geworfen wird, wird erneut 
        /// versucht, eine Verbindung herzustellen
        /// </summary>
        /// <returns></returns>
        public static SYRIVO.Net.BL.Compass.BT_BLCompassSocket GetSocketSearchMode()
        {
            // Follows the same connection and retry rules as GetSocketLightMode, but opens the
            // socket with API.SEARCH instead of API.LIGHT_MODE_API.
            SYRIVO.Net.BL.Compass.BT_BLCompassSocket socketSearch = null;

            try
            {
                socketSearch = new BT_BLCompassSocket(API.SEARCH);
            }
            catch (Exception ex)
            {
                if (ex.Data != null && ex.Data["CompassErrorCode"] != null)
                {

                    if (ex.Data["CompassErrorCode"] == "-1" || ex.Data["CompassErrorCode"] == "-2" || ex.Data["CompassErrorCode"] == "-3") //CompassSocket.timeoutExceededException, abortException, "invalid"
                    {
                        for (int i = 0; i < 1; i++)
                        {
                            // One pause of 5 seconds, then a single further connection attempt.
                            Thread.Sleep(5000);
                            try
                            {

                                socketSearch = new BT_BLCompassSocket(API.SEARCH);
                            }
                            catch (Exception)
                            {
                            }
                            if (socketSearch != null)
                            {
                                break;
                            }

                        }
                    }
                }
                if (socketSearch == null) //erst wenn Socket immer noch null erneut die Exception schmeißen
                {
                    // Only reached when the retry did not produce a socket, or when no retry was
                    // made.
                    throw ex;
                }
            }

            return socketSearch;
        }

        /// <summary>
        /// Closes the LightMode socket first, then the search socket. A null argument is skipped,
        /// so either one may be passed as null.
        /// </summary>
        public static void VerbindungenSchliessen(SYRIVO.Net.BL.Compass.BT_BLCompassSocket _socketSearch, SYRIVO.Net.BL.Compass.BT_BLCompassSocket _socketLightMode)
        {
            if (_socketLightMode != null)
            {
                _socketLightMode.schliesseVerbindung();
                _socketLightMode = null;
            }
            if (_socketSearch != null)
            {
                _socketSearch.schliesseVerbindung();
                _socketSearch = null;
            }
        }
        #endregion

        #region private Methoden

        /// <summary>
        /// Ruft eine Compass-UserAction mit dem angegebenen Kommando auf.
        /// </summary>
        /// <param name="_socketLightMode">LightMode Socket</param>
        /// <param name="_screenCommand">Parameter I</param>
        /// <param name="_screenID">Parameter II</param>
        public void RufeCompassUserAction(BT_BLCompassSocket _socketLightMode, string _screenCommand, string _screenID = "_100")
        {
            // A user action carries only a screen command and a screen ID. "_100" is used when the
            // caller gives no screen ID.
            SYRIVO.Net.BL.Compass.request tmpRequest = new SYRIVO.Net.BL.Compass.request();

            SYRIVO.Net.BL.Compass.userAction tmpUserAction = new SYRIVO.Net.BL.Compass.userAction();

            tmpUserAction.screenCommand = _screenCommand;
            tmpUserAction.screenID = _screenID;

            tmpRequest.Item = tmpUserAction;

            // This only sends. Reading the reply is left to the caller, as HoleCompassMaske does
            // right after this call.
            RufeCompass(_socketLightMode, tmpRequest, "UserAction: " + _screenCommand);
        }

        /// <summary>
        /// Holt die Compass-Maske mit der angegebene ID
        /// </summary>
        /// <param name="_socketLightMode">LightMode Socket</param>
        /// <param name="_response">Responsedaten von Compass</param>
        /// <param name="_gewuenschterScreen">ID des Screens</param>
        /// <returns>Erfolg</returns>
        public bool HoleCompassMaske(BT_BLCompassSocket _socketLightMode, ref SYRIVO.Net.BL.Compass.response _response, string _gewuenschterScreen, string _vpName)
        {
            // Stays empty when the response is not a screen or has no navigation. That leads to
            // false, with nothing sent to Compass.
            string screenGefunden = "";
            if (_response.Item is screen)
            {
                screen tmpScreen = _response.Item as screen;
                if (tmpScreen != null)
                {
                    navigation tmpNavigation = tmpScreen.navigation;
                    if (tmpNavigation != null)
                    {
                        // Searches the navigation items for the requested screen. The string that
                        // comes back is sent as the screen command below.
                        screenGefunden = this.SucheScreenInNavigationsItems(tmpNavigation.item, _gewuenschterScreen, true, _vpName);
                    }
                }
            }

            if (screenGefunden.Length == 0)
            {
                return false;
            }

            // Sends the found string as the screenCommand, using the default screen ID.
            this.RufeCompassUserAction(_socketLightMode, screenGefunden);

            try
            {
                // Replaces the caller's _response with the reply to this user action. On true,
                // _response holds the new screen. An exception while reading reaches the caller
                // unchanged.
                CompassResponseDeserialisierenUndPruefen(_socketLightMode, out _response);
            }
            catch (Exception exCompassAntwort)
            {
                throw exCompassAntwort;
            }

            return true;
        }

        #endregion

        #region Compass-OperationResults (Kommandos/Befehle)

        /// <summary>
        /// Holt die aktuellen Falldaten aus Compass
        /// </summary>
        public void HoleFalldaten(BT_BLCompassSocket _socketLightMode, ref SYRIVO.Net.BL.Compass.Case _destCase)
        {
            // Builds a transferCase operation. Its source is a currentReference with no ID, and
            // its destination is a directCaseReference holding an empty Case. The case is read
            // back from the destination reference in the reply.
            SYRIVO.Net.BL.Compass.request tmpRequest = new SYRIVO.Net.BL.Compass.request();

            SYRIVO.Net.BL.Compass.operation tmpOperation = new SYRIVO.Net.BL.Compass.operation();

            SYRIVO.Net.BL.Compass.transferCase tmpTransferCase = new SYRIVO.Net.BL.Compass.transferCase();

            SYRIVO.Net.BL.Compass.currentReference tmpCurrentReference = new SYRIVO.Net.BL.Compass.currentReference();

            SYRIVO.Net.BL.Compass.caseSourceReference tmpCaseSourceReference = new SYRIVO.Net.BL.Compass.caseSourceReference();

            SYRIVO.Net.BL.Compass.caseDestinationReference tmpCaseDestinationReference = new SYRIVO.Net.BL.Compass.caseDestinationReference();

            SYRIVO.Net.BL.Compass.directCaseReference tmpCaseReference = new SYRIVO.Net.BL.Compass.directCaseReference();

            // CompassLoggingArea is used only when the configuration is found and CompassHost is
            // non-empty; otherwise "0" is used. Example: with an empty CompassHost the logging
            // area is "0", even if CompassLoggingArea is set.
            SYRIVO.Net.BL.LebenBasis.BT_LebenKonfiguration tmpLebenKonfig = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
            string vpAppIdCompass;
            if (tmpLebenKonfig != null && tmpLebenKonfig.CompassHost.Length > 0)
            {
                vpAppIdCompass = tmpLebenKonfig.CompassLoggingArea;
            }
            else
            {
                vpAppIdCompass = "0";//Standardwert von Compass
            }

            tmpTransferCase.loggingArea = vpAppIdCompass;

            // The source names no case ID. HoleFalldatenMitId uses a databaseReference here
            // instead.
            tmpCaseSourceReference.Item = tmpCurrentReference;

            tmpTransferCase.caseSourceReference = tmpCaseSourceReference;

            tmpCaseReference.Case = new SYRIVO.Net.BL.Compass.Case();

            tmpCaseDestinationReference.Item = tmpCaseReference;

            tmpTransferCase.caseDestinationReference = tmpCaseDestinationReference;

            tmpOperation.Item = tmpTransferCase;
            tmpRequest.Item = tmpOperation;

            try
            {
                this.RufeCompass(_socketLightMode, tmpRequest, "Hole Falldaten");

                SYRIVO.Net.BL.Compass.response tmpCompassResponse = new response();
                // Reads and checks the reply on the same socket the request went out on. A
                // BT_Exception from sending or reading is passed on to the caller.
                CompassResponseDeserialisierenUndPruefen(_socketLightMode, out tmpCompassResponse);
                if (tmpCompassResponse.Item is operationResult)
                {
                    SYRIVO.Net.BL.Compass.operationResult tmpResult = tmpCompassResponse.Item as operationResult;
                    // Return codes "0" and "1" are both accepted. Any other code, or a reply of
                    // another shape, leaves _destCase unchanged without raising an error.
                    if (tmpResult.returnCode == "0" || tmpResult.returnCode == "1")
                    {
                        if (tmpResult.Item is caseDestinationReference)
                        {
                            tmpCaseDestinationReference = tmpResult.Item as caseDestinationReference;
                            if (tmpCaseDestinationReference.Item is directCaseReference)
                            {
                                tmpCaseReference = tmpCaseDestinationReference.Item as directCaseReference;
                                _destCase = tmpCaseReference.Case;
                            }
                        }
                    }
                }
            }
            catch (BT_Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads a case by _fallID and _subID and reports the outcome as a bool. It returns false
        /// when reading the reply throws a BT_Exception, when the return code is neither "0" nor
        /// "1", or when the result item is not a caseDestinationReference. _destCase is only
        /// replaced when the reply holds a directCaseReference.
        /// </summary>
        public bool HoleFalldatenMitId(BT_BLCompassSocket _socketLightMode, ref SYRIVO.Net.BL.Compass.Case _destCase, string _fallID, string _subID)
        {
            request tmpRequest = new request();

            SYRIVO.Net.BL.Compass.operation tmpOperation = new SYRIVO.Net.BL.Compass.operation();

            SYRIVO.Net.BL.Compass.transferCase tmpTransferCase = new SYRIVO.Net.BL.Compass.transferCase();

            SYRIVO.Net.BL.Compass.databaseReference tmpDatabaseReference = new databaseReference();

            SYRIVO.Net.BL.Compass.caseSourceReference tmpCaseSourceReference = new SYRIVO.Net.BL.Compass.caseSourceReference();

            SYRIVO.Net.BL.Compass.caseDestinationReference tmpCaseDestinationReference = new SYRIVO.Net.BL.Compass.caseDestinationReference();

            SYRIVO.Net.BL.Compass.directCaseReference tmpCaseReference = new SYRIVO.Net.BL.Compass.directCaseReference();

            SYRIVO.Net.BL.LebenBasis.BT_LebenKonfiguration tmpLebenKonfig = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
            string vpAppIdCompass;
            if (tmpLebenKonfig != null && tmpLebenKonfig.CompassHost.Length > 0)
            {
                vpAppIdCompass = tmpLebenKonfig.CompassLoggingArea;
            }
            else
            {
                vpAppIdCompass = "0";//Standardwert von Compass
            }

            tmpTransferCase.loggingArea = vpAppIdCompass;

            // Both IDs go into a databaseReference, which becomes the case source of the transfer.
            tmpDatabaseReference.id = _fallID;
            tmpDatabaseReference.subId = _subID;

            tmpCaseSourceReference.Item = tmpDatabaseReference;

            tmpTransferCase.caseSourceReference = tmpCaseSourceReference;

            tmpCaseReference.Case = new SYRIVO.Net.BL.Compass.Case();

            tmpCaseDestinationReference.Item = tmpCaseReference;

            tmpTransferCase.caseDestinationReference = tmpCaseDestinationReference;

            tmpOperation.Item = tmpTransferCase;
            tmpRequest.Item = tmpOperation;

            try
            {
                this.RufeCompass(_socketLightMode, tmpRequest, "Hole Falldaten");

                SYRIVO.Net.BL.Compass.response tmpCompassResponse = new response();
                try
                {
                    // A BT_Exception while reading the reply becomes false here. The outer catch
                    // therefore only sees BT_Exceptions raised while sending.
                    CompassResponseDeserialisierenUndPruefen(_socketLightMode, out tmpCompassResponse); //hier muss false gewurfen werden falls die Antwort von Compass nie "soft ok" wird!
                }
                catch (BT_Exception)
                {
                    return false;
                }
                // A reply that is not an operationResult skips these checks and reaches return
                // true with _destCase unchanged. So does a destination item other than a
                // directCaseReference.
                if (tmpCompassResponse.Item is operationResult)
                {
                    SYRIVO.Net.BL.Compass.operationResult tmpResult = tmpCompassResponse.Item as operationResult;
                    if (tmpResult.returnCode == "0" || tmpResult.returnCode == "1")
                    {
                        if (tmpResult.Item is caseDestinationReference)
                        {
                            tmpCaseDestinationReference = tmpResult.Item as caseDestinationReference;
                            if (tmpCaseDestinationReference.Item is directCaseReference)
                            {
                                tmpCaseReference = tmpCaseDestinationReference.Item as directCaseReference;
                                _destCase = tmpCaseReference.Case;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (BT_Exception ex)
            {
                throw ex;
            }

            return true;
        }


        /// <summary>
        /// Sendet die angegebenen Falldaten an Compass und
        /// sammelt zugleich die Antwort(en) von Compass.
        /// </summary>
        /// <param name="_sourceCase">Falldaten</param>
        public SYRIVO.Net.BL.Compass.response SendeFalldaten(BT_BLCompassSocket _socketLightMode, SYRIVO.Net.BL.Compass.Case _sourceCase, bool _nes, bool _vorabanfrage = false, bool _vorabanfrageMakler = false, bool _antragMakler = false)
        {
            // Builds a capture operation. The full _sourceCase goes in as the source, and a
            // reduced copy goes in as the destination. The checked reply is returned to the
            // caller.
            request tmpRequest = new request();

            SYRIVO.Net.BL.Compass.operation tmpOperation = new SYRIVO.Net.BL.Compass.operation();

            SYRIVO.Net.BL.Compass.capture tmpCapture = new SYRIVO.Net.BL.Compass.capture();

            SYRIVO.Net.BL.LebenBasis.BT_LebenKonfiguration tmpLebenKonfig = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
            string vpAppIdCompass;
            if (tmpLebenKonfig != null && tmpLebenKonfig.CompassHost.Length > 0)
            {
                vpAppIdCompass = tmpLebenKonfig.CompassLoggingArea;
            }
            else
            {
                vpAppIdCompass = "0";//Standardwert von Compass
            }

            tmpCapture.language = "de";
            // The base sourceType is "8" or "4", chosen by _nes. Each flag below that is set then
            // overrides it in order, so the last set flag wins. Example: _nes, _vorabanfrage and
            // _antragMakler all true gives "9". _nes alone gives "8".
            if (_nes) //wird nur bei der NES so gemacht (4 ist ok für normale Anträge)
            {
                tmpCapture.sourceType = "8";
            }
            else //das ist ok, wird auch bei den anderen Anträgen genutzt
            {
                tmpCapture.sourceType = "4";
            }
            if (_vorabanfrage)
            {
                tmpCapture.sourceType = "7";
            }
            if (_vorabanfrageMakler) //Vorabanfrage Makler
            {
                tmpCapture.sourceType = "333";
            }
            if (_antragMakler)//Antrag Makler
            {
                tmpCapture.sourceType = "9";
            }
            // Uses the same logging-area rule as HoleFalldaten: the configured CompassLoggingArea
            // when a CompassHost is set, otherwise "0".
            tmpCapture.loggingArea = vpAppIdCompass;
            // Asks for the case data to be checked with ALL.
            tmpCapture.checkCaseData = SYRIVO.Net.BL.Compass.captureCheckCaseData.ALL;

            SYRIVO.Net.BL.Compass.caseSourceReference tmpCaseSourceReference = new SYRIVO.Net.BL.Compass.caseSourceReference();

            SYRIVO.Net.BL.Compass.directCaseReference tmpCaseSourceReferenceCase = new SYRIVO.Net.BL.Compass.directCaseReference();

            SYRIVO.Net.BL.Compass.caseDestinationReference tmpCaseDestinationReference = new SYRIVO.Net.BL.Compass.caseDestinationReference();

            SYRIVO.Net.BL.Compass.directCaseReference tmpCaseDestinationReferenceCase = new SYRIVO.Net.BL.Compass.directCaseReference();

            // The destination case carries only Id, CaseMode and Locale copied from the source.
            // The source reference holds the complete _sourceCase object.
            SYRIVO.Net.BL.Compass.Case tmpCase = new SYRIVO.Net.BL.Compass.Case();

            tmpCase.Id = _sourceCase.Id;
            tmpCase.CaseMode = _sourceCase.CaseMode;
            tmpCase.Locale = _sourceCase.Locale;

            tmpCaseSourceReferenceCase.Case = _sourceCase;

            tmpCaseSourceReference.Item = tmpCaseSourceReferenceCase;

            tmpCapture.caseSourceReference = tmpCaseSourceReference;

            tmpCaseDestinationReferenceCase.Case = tmpCase;

            tmpCaseDestinationReference.Item = tmpCaseDestinationReferenceCase;

            tmpCapture.caseDestinationReference = tmpCaseDestinationReference;

            tmpOperation.Item = tmpCapture;

            tmpRequest.Item = tmpOperation;

            try
            {
                this.RufeCompass(_socketLightMode, tmpRequest, "Sende Falldaten");

                SYRIVO.Net.BL.Compass.response tmpResponse = new response();

                // The checked response is returned as it is, and callers interpret its Item. A
                // BT_Exception from sending or reading is passed on to the caller.
                CompassResponseDeserialisierenUndPruefen(_socketLightMode, out tmpResponse);

                return tmpResponse;
            }
            catch (BT_Exception ex)
            {
                throw ex;
            }
        }

        #endregion

    }
}
