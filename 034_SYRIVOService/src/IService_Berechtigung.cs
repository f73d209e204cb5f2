namespace SYRIVO.Service
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

    /// <summary>
    /// Diese Klasse dient als ServiceInterface
    /// </summary>
    [ServiceContract]
    public interface IService_Berechtigung : IOuterBereSV
    {
        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Rueckgabwert ist eine List mit allen Erfassungsfeldern zu der Berechtigung
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="data">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <param name="_zuruecksetzen">Soll der Service zurück gesetzt werden?</param>
        /// <returns>List mit allen Erfassungsfeldern zu der Ebene</returns>
        [OperationContract]
        Response<List<BT_ErfassungsfeldInfo>> GetBerechtigungErfassungsfelder(CallPara cp, List<BT_ErfassungsfeldInfo> data, bool _zuruecksetzen, string _bnvResponse);

        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Rueckgabwert ist eine List mit allen Erfassungsfeldern zu der Berechtigung
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="data">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <returns>List mit allen Erfassungsfeldern zu der Ebene</returns>
        [OperationContract]
        Response<List<BT_ErfassungsfeldInfo>> GetZuruecksetzen(CallPara cp, List<BT_ErfassungsfeldInfo> data);

        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Diese Methode gibt eine Message zurück um zu kennzeichnen, ob die Datensaetze in der Datenbank
        /// geschrieben werden konnten.
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="data">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <returns>Returnierte Message</returns>
        [OperationContract]
        Response<int> GetSpeichern(CallPara cp, List<BT_ErfassungsfeldInfo> data);

        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Rueckgabwert ist eine List mit allen Erfassungsfeldern zu der Berechtigung
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="data">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <returns>List mit allen Erfassungsfeldern zu der Ebene</returns>
        [OperationContract]
        Response<List<BT_ErfassungsfeldInfo>> GetVermittlerErfassungsfelder(CallPara cp, List<BT_ErfassungsfeldInfo> data);

        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Rueckgabwert ist eine List mit allen Erfassungsfeldern zu der Berechtigung
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="data">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <returns>List mit allen Erfassungsfeldern zu der Ebene</returns>
        [OperationContract]
        Response<List<BT_AusgabeObjekt>> GetErgebnisErfassungsfelder(CallPara cp, List<BT_ErfassungsfeldInfo> data, string tab);
    }
}
