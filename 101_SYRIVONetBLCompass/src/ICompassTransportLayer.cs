using SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference;
using SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.Compass
{
    #region INterface
    /// <summary>
    /// Compass Transportschnittstelle.
    /// </summary>
    public interface ICompassTransportLayer
    {

        /// <summary>
        /// Sucht in einem Compass-Webservice nach einem Case.
        /// </summary>
        /// <param name="fallID">ID des Falls.</param>
        /// <param name="subID">Sub ID des Falls, immer 0</param>
        /// <returns>Case der gefunden wurde.</returns>
        Case HoleFalldatenMitId(string fallID, string subID);

        /// <summary>
        /// Wertet eine Resource anhand verschiedener Fragenparameter aus.
        /// </summary>
        /// <param name="_caseSourceReference">caseSourceReference-Objekt.</param>
        /// <param name="_loggingArea">Die Logging-Area die für diesen Call verwendet werden soll.</param>
        /// <param name="_checkCaseData">Die Abfragonsparmeter</param>
        /// <returns>Compass Operationsergebniss.</returns>
        operationResult Risikopruefung(directCaseReference _caseSourceReference, int _loggingArea, assessCheckCaseData _checkCaseData);

        /// <summary>
        /// Sucht nach einer Wissensressource anhand eines Suchbegriffes.
        /// </summary>
        /// <param name="_datenbank">Wissensdatenbank.</param>
        /// <param name="_suchBegriff">Suchbegriff.</param>
        /// <param name="minQuality">Die Mindestqualiltät die ein Vorschlag haben muss.</param>
        /// <param name="maxResults">Maximale Anzahl an Ergebnissen die angezeigt werden soll</param>
        /// <param name="logLevel">Der Loglevel der verwendet werden soll. 2 ist der Standard für NVG-Anwendungen.</param>
        /// <returns>Liste mit mindestens einem Candidate</returns>
        List<candidate> Suche(Wissensdatenbank _datenbank, string _suchBegriff, int minQuality = 300, int maxResults = 150, int logLevel = 2);

        /// <summary>
        /// Erzeugt eine neue Capture-Session und gibt den mit dem Fall verbundenen SessionKey zurück
        /// </summary>
        /// <returns>SessionKey der gestarteten Session</returns>
        string StartCaptureSession(string _subID);

        /// <summary>
        /// Startet die Capture-Schicht der gegebnen Resource.
        /// </summary>
        /// <param name="_caseSourceReference">Case-Objekt.</param>
        /// <param name="_sourceType">Der Quelltyp des zu startenden Falls. Z.B. medical_complaint</param>
        /// <returns>Compass-Screen.</returns>
        screen StartCapture(directCaseReference _caseSourceReference, string _sourceType);

        /// <summary>
        /// Beendet die Capture-Session des Clients/Users
        /// </summary>
        /// <returns>Antwort des Capture-Services, ohne laufende Session eine leere Zeichenkette "".</returns> 
        string StopCaptureSession();

        /// <summary>
        /// Führt die vom User aktivierte Aktion durch.
        /// </summary>
        /// <param name="_screenid">aktuelle ScreenId</param>
        /// <param name="_screenComanndid">gewählte Aktion</param>
        /// <returns>Ergebnis der durchgeführten Aktion als
        /// -  Compass- Screen</returns>
        screen SendUserAction(string _screenid, string _screenComanndid);

        /// <summary>
        /// Führt die vom User aktivierte Aktion durch.
        /// </summary>
        /// <param name="_screenid">aktuelle ScreenId.</param>
        /// <param name="_screenComanndid">gewählte Aktion.</param>
        /// <param name="answers">Die beantworteten Fragen.</param>
        /// <returns>Compass Screen.</returns>
        screen SendUserAction(string _screenid, string _screenComanndid, List<answer> answers);
    } 
    #endregion
}
