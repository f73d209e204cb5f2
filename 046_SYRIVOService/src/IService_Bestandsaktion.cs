namespace SYRIVO.Service
{
    using System.Collections.Generic;
    using System.ServiceModel;

    using SYRIVO.Net.BL.KrankenBestandsaktion;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Service.Leben;

    /// <summary>
    /// The Bestandsaktion service contract.
    /// </summary>
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_KV_BA))]
    [ServiceContract]
    public interface IService_Bestandsaktion
    {
        /// <summary>
        /// Das Produkt wird aufgrund der IDs aus der Datenbank geladen.
        /// </summary>
        /// <param name="cp">CallPara in dem u. a. die Produkt-IDs übergeben werden müssen.</param>
        /// <returns>Return.</returns>
        [OperationContract]
        Response<List<BT_ErfassungsfeldInfo>> GetProduktErfassungsfelder(CallPara cp, List<BT_ErfassungsfeldInfo> data);

        /// <summary>
        /// Hier wird das Muster gedruckt.
        /// </summary>
        /// <param name="cp">CallPara in dem u. a. die Produkt-IDs übergeben werden müssen.</param>
        /// <returns>Return.</returns>
        [OperationContract]
        Response<printReturn> GetPrint_Muster(CallPara cp, List<BT_ErfassungsfeldInfo> data);

        /// <summary>
        /// Hier wird der Tarif/Antrag gedruckt.
        /// </summary>
        /// <param name="cp">CallPara in dem u. a. die Produkt-IDs übergeben werden müssen.</param>
        /// <returns>Return.</returns>
        [OperationContract]
        Response<printReturn> drucke(CallPara cp, List<BT_ErfassungsfeldInfo> data, byte[] bestandsDaten, bool druckeNurBeitrag);

        /// <summary>
        /// Berechnungen liefern als Erfassungsfelder kommen rein als Liste
        /// </summary>
        /// <param name="cp">CallPara in dem u. a. die Produkt-IDs übergeben werden müssen.</param>
        /// <returns>Erfassungsfelder.</returns>
        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[]addData);

        /// <summary>
        /// Lädt Bestandsdaten aus dem Bipro-Byte-Array und liefert je String-Schlüssel eine Liste
        /// von calcReturn. Da addData als object[] übertragen wird, muss jedes Element ein Typ
        /// sein, den der DataContractSerializer kennt, etwa per ServiceKnownType wie
        /// calcErfassungsfeldInfos_Return_KV_BA; sonst schlägt der Aufruf bei der Serialisierung
        /// fehl.
        /// </summary>
        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);
        
        /// <summary>
        /// Speichert die Erfassungsfelder und gibt das Ergebnis als Byte-Array zurück. Für addData
        /// gilt dieselbe Regel wie bei load: Unbekannte Typen im object[] lassen den WCF-Aufruf
        /// scheitern.
        /// </summary>
        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
    }
}
