/*
 * WCF contract with one one-way Log operation, so the caller gets no reply and no fault back.
 */
using System.ServiceModel;

namespace SYRIVO.Net.Global.Logging.Contract
{
    [ServiceContract]
    public interface IBT_LogDienst
    {
        [OperationContract (IsOneWay = true)]
        void Log (BT_LogDienstRequest _logDaten);
    }
}
