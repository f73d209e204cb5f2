using System.ServiceModel;
using System.Collections.Generic;

namespace SYRIVO.Service.Allg
{
    /// <summary>
    /// Schnittstelle für KV-Daten
    /// </summary>
    [ServiceContract()]
    public interface IKv
    {
        /// <summary>
        /// Liste der KV Berufsbezeichnungen
        /// </summary>
        /// <param name="cp">Parameter für den Aufruf</param>
        [OperationContract()]
        Response<string[]> getKVBerufe(CallPara cp);

        /// <summary>
        /// Suchproc KV-Berufsbezeichnung
        /// </summary>
        /// <param name="cp">Parameter für den Aufruf</param>
        /// <param name="search">z.B. "?berg"</param>
        [OperationContract()]
        Response<List<string>> sucheKVBeruf(CallPara cp,string search);
    }
}
