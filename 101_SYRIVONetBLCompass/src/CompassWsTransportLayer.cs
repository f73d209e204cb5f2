/*
 * Gives the program one entry point to the Compass web services for case transfer, risk
 * assessment, search and interactive capture. Every public call first makes sure a token exists,
 * fetching one from the STS with the configured credentials if nvgToken is empty. It then creates
 * a fresh WCF client through WCFProxyFactory, sends the configured user name with the token as
 * password, and hands the returned string to CompassResponseDeserializer or, for search, to
 * EntityBase directly. The capture calls share CompassSessionKey: StartCaptureSession sets it only
 * when it is empty, and StartCapture, both SendUserAction overloads and StopCaptureSession return
 * null or "" while it is empty, so a session must be started or passed to the constructor first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference;
using SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference;
using SYRIVO.Net.BL.Compass.Service.CompassSearchServiceReference;
using SYRIVO.Security.Sts;
using SYRIVO.Security.Crypto;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference;

namespace SYRIVO.Net.BL.Compass
{
    #region Klasse1
    /// <summary>
    /// Compass-Web-Service Transportlayer.
    /// <remarks>
    /// Implementiert die Compass-Transportschnittstelle <see cref="ICompassTransportLayer"/>
    /// </remarks>
    /// </summary>
    ///
    public class CompassWsTransportLayer : ICompassTransportLayer
    {
        /// <summary>
        /// Read from the "CompassKonfiguration" section in both constructors and consulted on every
        /// call for credentials, system id, STS address and logging area.
        /// </summary>
        private CompassConfiguration _config;

        /// <summary>
        /// Bekommt und setzt einen Compass-Session-Key
        /// </summary>
        /// <value>Standard ist ein leerer String/null.</value> 
        public string CompassSessionKey
        {
            get  { return compassSessionKey; }
            set { compassSessionKey = value; }
        }
        /// <summary>
        /// Either handed in by a constructor or filled lazily by GetNvgToken; once non-empty it is
        /// reused for all later calls on this instance.
        /// </summary>
        private string nvgToken;
        /// <summary>
        /// Bekommt und setzt ein Compass-Authentifizierungs-Token
        /// </summary>
        /// <value>Standard ist ein leerer String/null.</value> 
        public string NvgToken
        {
            get { return nvgToken; }
            set { nvgToken = value; }
        }
        /// <summary>
        /// Backing field of CompassSessionKey; null until a constructor, the setter or
        /// StartCaptureSession sets it.
        /// </summary>
        private string compassSessionKey;

        /// <summary>
        /// Fragt einen NVG-Token beim NVG-Sts ab.
        /// </summary>
        public void GetNvgToken()
        {
            // The stored password is decrypted and turned back into a plain string; NUL characters
            // are stripped before it is sent to the STS.
            string password = SecuredString.ToInsecureString(SecuredString.DecryptString(_config.EncryptedPassword)).Replace("\0", string.Empty);
            string username = _config.UserName;
            // The token is requested with the STS address, user name, decrypted password and
            // ZebraSystemId from the configuration and overwrites any previous token.
            nvgToken = SYRIVO.Security.Sts.StsClient.GetZendelioToken(_config.StsUrl, username, password, _config.ZebraSystemId);
        }

        /// <summary>
        /// Initialisiert die Klasse mit einem NVG-Token
        /// </summary>
        /// <param name="_nvgToken">NVG-Token vom TMS mitgegeben.</param>
        public CompassWsTransportLayer(string _nvgToken)
        {
            // Leaves CompassSessionKey null, so the first StartCaptureSession call on this
            // instance opens a new session.
            _config = BT_Konfiguration.GetKonfiguration<CompassConfiguration>("CompassKonfiguration");
            nvgToken = _nvgToken;
        }
        /// <summary>
        /// Initialisiert die Klasse mit einem CompassSessionKey und einem NVG-Token
        /// </summary>
        /// <param name="_compassSessionKey">CompassSessionKey vom TMS mitgegeben.</param>
        /// <param name="_nvgToken">NVG-Token vom TMS mitgegeben.</param>
        public CompassWsTransportLayer(string _compassSessionKey, string _nvgToken)
        {
            _config = BT_Konfiguration.GetKonfiguration<CompassConfiguration>("CompassKonfiguration");
            // With a session key supplied, StartCaptureSession will not open another session and
            // returns ""; the capture calls use this key directly.
            this.CompassSessionKey = _compassSessionKey;
            nvgToken = _nvgToken;
        }

        /// <summary>
        /// Sucht über den Transfer-Service nach einem Falldatensatz mit der fallId/subId.
        /// </summary>
        /// <param name="fallID">Die Case-ID nachdenen gesucht werden soll.</param>
        /// <param name="subID">Die Sub-ID die verwendet werden soll. In der Regel immer "0"</param>
        /// <returns>Case-Objekt</returns>
        public Case HoleFalldatenMitId(string fallID, string subID)
        {
            databaseReference _caseSourceReference = new databaseReference() { id = fallID, subId = subID }; // id und subId; es muss immer "0" als subId übergeben werden
            // This reference is serialized as the third request argument; it names the case again
            // and carries the mode, completeness, locale and counters set below.
            directCaseReference _caseReference = new directCaseReference() { Case = new Case() };
            _caseReference.Case.Id = fallID;
            _caseReference.Case.CaseMode = CaseCaseMode.Change;		// muss auf Change gesetzt sein, sonst wird das Feld für das Laborergebnis nicht True
            _caseReference.Case.Complete = CaseComplete.full;		// wenn  Complete =full, dann kommt der gesamte Datensatz
            _caseReference.Case.Locale = "de";
            _caseReference.Case.NumberOfSourceChanges = "1";
            _caseReference.Case.CSP = "0";						// sonstt False
            // Lazy token fetch; the same check opens every service call in this class.
            if (string.IsNullOrEmpty(nvgToken))
                GetNvgToken();

            // A new client is built per call and disposed by the using block, so no channel is
            // kept between calls.
            using (CompassTransferWsClient compassTransferWSClient = new CompassTransferWsClient(new WCFProxyFactory<Service.CompassTransferServiceReference.TransferChannel>()))
            {
                compassTransferWSClient.ClientCredentials.UserName.UserName = _config.UserName;
                // The STS token, not the configured password, is sent as the WCF password.
                compassTransferWSClient.ClientCredentials.UserName.Password = nvgToken;

                // int.Parse throws a FormatException if CompassLoggingArea is not an integer
                // string; its configured default is "0".
                transferCaseRequest _transferCaseRequest =   new transferCaseRequest(_config.SystemID,
                                                                                        _caseSourceReference.Serialize(), 
                                                                                        _caseReference.Serialize(), 
                                                                                        int.Parse(_config.CompassLoggingArea)
                                                                                        );
                // The deserializer throws on unparseable text, on an item that is not an
                // operationResult, and on a non-positive return code with non-zero error codes, so
                // reaching the next line means the result passed.
                var deserializedCompassResponse = CompassResponseDeserializer.CompassResponseDeserialisierenUndPruefen(compassTransferWSClient.transferCase(_transferCaseRequest).@return);
                caseDestinationReference resultCaseReference = deserializedCompassResponse.Item as caseDestinationReference;
                // Only a direct case reference carries the Case; any other kind of destination
                // reference ends in the exception below.
                if (resultCaseReference.Item is directCaseReference)
                {
                    return (resultCaseReference.Item as directCaseReference).Case;
                }
                throw new InvalidOperationException("Case ist nicht vom richtigen Typ");
            }

        }

        /// <summary>
        /// Führt eine Risikoprüfung für den gegebenen Fall durch.
        /// </summary>
        public operationResult Risikopruefung(directCaseReference _caseSourceReference, int _loggingArea, assessCheckCaseData _checkCaseData)
        {
            // Unlike the other calls, the logging area comes from the caller rather than from the
            // configuration, and the locale is fixed to "de".
            if (string.IsNullOrEmpty(nvgToken))
                GetNvgToken();
            using (CompassAssessWsClient compassAssessWSClient = new CompassAssessWsClient(new WCFProxyFactory<Service.CompassAssessServiceReference.AssessChannel>()))
            {
                compassAssessWSClient.ClientCredentials.UserName.UserName =_config.UserName;
                compassAssessWSClient.ClientCredentials.UserName.Password = nvgToken;
                // An empty direct result reference is serialized as the destination argument of
                // the request.
                directResultReference _directResultReference =new directResultReference();
                assessCaseRequest assessCaseRequest = new assessCaseRequest(_config.SystemID
                                                                            , _caseSourceReference.Serialize()
                                                                            , _directResultReference.Serialize()
                                                                            ,"de"
                                                                            ,_loggingArea
                                                                            ,_checkCaseData.ToString());
                // The check-case data is passed in its ToString form.
                string assessCaseResponse = compassAssessWSClient.assess(assessCaseRequest).@return;
                // Returns the validated operationResult; error results throw instead of being
                // returned.
                return CompassResponseDeserializer.CompassResponseDeserialisierenUndPruefen(assessCaseResponse);
            }
        }

        /// <summary>
        /// Sucht in der gefragten Wissensdatenbank nach dem gefragten Suchbegriff.
        /// </summary>
        public List<candidate> Suche(Wissensdatenbank _datenbank, string _suchBegriff, int minQuality = 300, int maxResults = 150,int logLevel =2)
        {
            if (string.IsNullOrEmpty(nvgToken))
                GetNvgToken();
            using (CompassSearchWsClient compassSearchWSClient = new CompassSearchWsClient(new WCFProxyFactory<Service.CompassSearchServiceReference.SearchChannel>()))
            {
                compassSearchWSClient.ClientCredentials.UserName.UserName = _config.UserName;
                compassSearchWSClient.ClientCredentials.UserName.Password = nvgToken;
                searchFilter _searchFilter = searchFilter.@true;
                // The database enum is converted to its underlying integer type and then to text,
                // so the service receives the numeric value, e.g. a member with value 3 is sent as
                // "3"; the identity match is sent as "None".
                searchApplicationRequest searchApplicationRequest =new searchApplicationRequest(_config.SystemID,
                                                            Convert.ChangeType(_datenbank, Enum.GetUnderlyingType(typeof(Wissensdatenbank))).ToString(),
                                                            "de",
                                                            Convert.ToBoolean(_searchFilter.ToString()),
                                                            searchIdentityMatch.None.ToString(),
                                                            _suchBegriff,
                                                            minQuality,
                                                            maxResults,
                                                            logLevel);
                String searchApplicationResult = compassSearchWSClient.searchApplication(searchApplicationRequest).@return;
                searchResponse searchResponse = null;
                // This response is parsed directly and not through CompassResponseDeserializer, so
                // no return code is checked here.
                if (EntityBase<searchResponse>.Deserialize(searchApplicationResult, out searchResponse))
                {
                    searchResult _searchResult = searchResponse.Item as searchResult;
                    // With several candidates, one whose text equals the search term exactly
                    // (case-sensitive) is returned alone; e.g. term "Fieber" with candidates
                    // "Fieber" and "Fieberkrampf" gives a one-element list. Without an exact
                    // match, or with at most one candidate, the full list is returned.
                    if (_searchResult.candidate.Count > 1)
                    {
                        foreach (candidate can in _searchResult.candidate)
                        {
                            if (can.text == _suchBegriff)
                                return new List<candidate>(){can};
                        }
                        return _searchResult.candidate;
                    }
                    else
                        return _searchResult.candidate;
                }
                else
                {
                    // Unparseable search responses throw rather than yielding an empty list.
                    throw new InvalidOperationException("Compass-Antwort einer Such-Anfrage konnte nicht deserialisiert werden!");
                }
            }
        }

        /// <summary>
        /// Erzeugt eine neue Capture-Session und gibt den SessionKey zurück
        /// </summary>
        /// <returns>SessionKey der gestarteten Session</returns>
        public string StartCaptureSession(string _subID)
        {
            if (string.IsNullOrEmpty(nvgToken))
                GetNvgToken();
            using (CompassCaptureWsClient compassCaptureWSClient = new CompassCaptureWsClient(new WCFProxyFactory<Service.CompassCaptureServiceReference.CaptureChannel>()))
            {
                compassCaptureWSClient.ClientCredentials.UserName.UserName = _config.UserName;
                compassCaptureWSClient.ClientCredentials.UserName.Password = nvgToken;
                // A new session is started only when no key is set; the returned key is stored so
                // later capture calls on this instance reuse it.
                if (string.IsNullOrEmpty(this.CompassSessionKey))
                {
                    startSessionResponse result = compassCaptureWSClient.startSession(new startSessionRequest(_config.SystemID, _subID));
                    this.CompassSessionKey = result.@return;
                    return this.CompassSessionKey;
                }
            }
            // Reached when a session key already exists: no session is started and the existing
            // key is not returned.
            return "";
        }

        /// <summary>
        /// Stoppt eine laufende Capture-Session.
        /// </summary>
        /// <returns>Antwort des Capture-Services, ohne laufende Session eine leere Zeichenkette</returns>
        public string StopCaptureSession()
        {
            if (string.IsNullOrEmpty(nvgToken))
                GetNvgToken();
            using (CompassCaptureWsClient compassCaptureWSClient = new CompassCaptureWsClient(new WCFProxyFactory<Service.CompassCaptureServiceReference.CaptureChannel>()))
            {
                compassCaptureWSClient.ClientCredentials.UserName.UserName = _config.UserName;
                compassCaptureWSClient.ClientCredentials.UserName.Password = nvgToken;
                // Without a session key the service is not called and "" is returned.
                if (!string.IsNullOrEmpty(this.CompassSessionKey))
                {
                    stopSessionResponse result = compassCaptureWSClient.stopSession(new stopSessionRequest(CompassSessionKey));
                    // The service's answer string is returned as it comes, without
                    // deserialization.
                    return result.@return;
                }
            }
            return "";
        }

        /// <summary>
        /// Startet die Capture-Schicht der gegebnen Datensatzes.
        /// </summary>
        /// <param name="_caseSourceReference">Case-Objekt.</param>
        /// <param name="_sourceType">Die source_type.</param>
        /// <returns>Compass-Screen.</returns>
        public screen StartCapture(directCaseReference _caseSourceReference, string _sourceType)
        {
            if (string.IsNullOrEmpty(nvgToken))
                GetNvgToken();
            using (CompassCaptureWsClient compassCaptureWSClient = new CompassCaptureWsClient(new WCFProxyFactory<Service.CompassCaptureServiceReference.CaptureChannel>()))
            {
                compassCaptureWSClient.ClientCredentials.UserName.UserName = _config.UserName;
                compassCaptureWSClient.ClientCredentials.UserName.Password = nvgToken;

                // Capture needs the session key from StartCaptureSession or the constructor;
                // without it null is returned and no request is sent.
                if (!string.IsNullOrEmpty(this.CompassSessionKey))
                {
                    // An empty directCaseReference with a blank Case is serialized as the
                    // destination argument of the request.
                    var cs = new directCaseReference();
                    cs.Case = new Case();
                    // Here the logging area comes from the configuration via Convert.ToInt32, and
                    // the locale is fixed to "de".
                    startCaptureResponse _response = compassCaptureWSClient.startCapture(
                                    new startCaptureRequest(_caseSourceReference.Serialize(), "de", _sourceType, Convert.ToInt32(_config.CompassLoggingArea), false, cs.Serialize(), CompassSessionKey));
                    // Yields the screen, throws when the service reports errors, and yields null
                    // when the item was a passing operationResult.
                    return CompassResponseDeserializer.CompassScreenResponseDeserialisieren(_response.@return);
                }
            }
            return null;
        }

        /// <summary>
        /// Reicht die Screen-Id und die Action-Id des vom User ausgewählten Knopfes an Compass weiter
        /// </summary>
        /// <param name="_screenid">aktuelle ScreenId</param>
        /// <param name="_screenComanndid">gewählte Aktion</param>
        /// <returns>Ergebnis der durchgeführten Aktion -  Compass- Screen</returns>
        public screen SendUserAction(string _screenid, string _screenComanndid)
        {
            if (string.IsNullOrEmpty(nvgToken))
                GetNvgToken();
            using (CompassCaptureWsClient compassCaptureWSClient = new CompassCaptureWsClient(new WCFProxyFactory<Service.CompassCaptureServiceReference.CaptureChannel>()))
            {
                compassCaptureWSClient.ClientCredentials.UserName.UserName = _config.UserName;
                compassCaptureWSClient.ClientCredentials.UserName.Password = nvgToken;

                // Sent only with an active session key; otherwise null is returned.
                if (!string.IsNullOrEmpty(this.CompassSessionKey))
                {
                    // Without answers the question is "" and the value ids, values and units are
                    // each a one-element array holding "".
                    userActionResponse _response = compassCaptureWSClient.userAction(new userActionRequest(
                                 _screenid,
                                 _screenComanndid,
                                 "",
                                 new string[] { "" },
                                 new string[] { "" },
                                 new string[] { "" },
                                 CompassSessionKey));
                    return CompassResponseDeserializer.CompassScreenResponseDeserialisieren(_response.@return);
                }
            }
            return null;
        }

        /// <summary>
        /// Reicht die Screen-Id, die Action-Id und die beantworteten Fragen des vom User ausgewählten Knopfes an Compass weiter
        /// </summary>
        /// <param name="_screenid">aktuelle ScreenId</param>
        /// <param name="_screenComanndid">gewählte Aktion</param>
        /// <param name="_answers"> answers[] - Die beantworteten Fragen</param>
        /// <returns>Ergebnis der durchgeführten Aktion -  Compass- Screen</returns>
        public screen SendUserAction(string _screenid, string _screenComanndid, List<answer> _answers)
        {
            if (string.IsNullOrEmpty(nvgToken))
                GetNvgToken();
            using (CompassCaptureWsClient compassCaptureWSClient = new CompassCaptureWsClient(new WCFProxyFactory<Service.CompassCaptureServiceReference.CaptureChannel>()))
            {
                compassCaptureWSClient.ClientCredentials.UserName.UserName = _config.UserName;
                compassCaptureWSClient.ClientCredentials.UserName.Password = nvgToken;

                if (!string.IsNullOrEmpty(this.CompassSessionKey))
                {
                    // Only the first answer of the list is sent; further answers are ignored.
                    // FirstOrDefault yields null for an empty list, which leads to the empty
                    // request below.
                    answer answer = _answers.FirstOrDefault();
                    userActionResponse _response;
                    if (answer != null)
                    {
                        List<string> answerValues = new List<string>();
                        List<string> unit = new List<string>();
                        List<string> valueId = new List<string>();
                        // The three arrays are filled in parallel so each index describes one
                        // value; e.g. values (a, 5, kg) and (b, 7, cm) give ids [a, b], values [5,
                        // 7], units [kg, cm].
                        foreach (value val in answer.value )
                        {
                            valueId.Add(val.id);
                            answerValues.Add(val.value1);
                            unit.Add(val.unit);
                        }
                        _response = compassCaptureWSClient.userAction(new userActionRequest(
                           _screenid,
                           _screenComanndid,
                           answer.question,
                           valueId.ToArray(),
                           answerValues.ToArray(),
                           unit.ToArray(),
                           CompassSessionKey));
                    }
                    else
                    {
                        // Same empty request as in the overload without answers.
                        _response = compassCaptureWSClient.userAction(new userActionRequest(
                           _screenid,
                           _screenComanndid,
                           "",
                           new string[] { "" },
                           new string[] { "" },
                           new string[] { "" },
                           CompassSessionKey));
                    }
                    if (_response != null)
                        return CompassResponseDeserializer.CompassScreenResponseDeserialisieren(_response.@return);
                }
            }
            // Reached when no session key is set.
            return null;
        }
    } 
    #endregion
}
