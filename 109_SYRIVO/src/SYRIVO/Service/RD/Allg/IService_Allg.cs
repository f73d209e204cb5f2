/*
 * Joins the occupation, Kv and An contracts into one service contract and adds getConf, which
 * returns configuration as string pairs.
 */
using System.ServiceModel;

namespace SYRIVO.Service.RD.Allg
{
    [ServiceContract]
    public interface IService_Allg : SYRIVO.Service.Allg.IOccupationService , SYRIVO.Service.Allg.IKv , SYRIVO.Service.Allg.IAn
    {
        [OperationContract]
        Response<System.Collections.Generic.Dictionary<string, string>> getConf(CallPara cp);
    }
}
