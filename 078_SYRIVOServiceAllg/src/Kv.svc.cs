using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Service.Allg
{
    /// <summary>
    /// Service für KV-Daten
    /// </summary>
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode=System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class Kv :IKv
    {

        /// <summary>
        /// Ruft die in der KV-Datenbank gespeicherten Berufsbezeichnungen ab
        /// </summary>
        public Response<string[]> getKVBerufe(CallPara cp)
        {
            // Built before the try so an error still returns a response tied to cp, with data left
            // unset.
            var r = new Response<string[]>(cp);
            try
            {
                r.data = BT_BerufeSucheKV.KrankenBerufsbezeichnungenAlsArray();
            }
            catch (System.Exception ex)
            {
                // Records the error in the response so the caller sees it instead of a thrown
                // fault.
                allg_helper.Handle_Exception(cp, System.Guid.Empty, r, ex, ErrorSources.Sonstige, "getKVBerufe:");
                // sonstige Prozeduren für Fehlerbehandlung mit "ex" (Excecption)
                Log4BT.Fehler(BT_LogBereich.DBZugriffe, ex,"Fehler in getKVBerufe");
            }
            return r;
        }

        /// <summary>
        /// Searches occupation titles by pattern. As in getKVBerufe, errors are logged and
        /// recorded in the response via Handle_Exception.
        /// </summary>
        public Response<System.Collections.Generic.List<string>> sucheKVBeruf(CallPara cp, string search)
        {
            var r = new Response<System.Collections.Generic.List<string>>(cp);
            try
            {
                System.Diagnostics.Debugger.Log(0, "", "suche " + search + "\n");
                // The false argument is passed through to Berufesuche unchanged.
                r.data = BT_BerufeSucheKV.Berufesuche(search, false);
            }
            catch (System.Exception ex)
            {
                allg_helper.Handle_Exception(cp, System.Guid.Empty, r, ex, ErrorSources.Sonstige, "sucheKVBeruf:");
                Log4BT.Fehler(BT_LogBereich.DBZugriffe, ex, "Fehler in sucheKVBeruf");
            }
            return r;
        }
    }
}
