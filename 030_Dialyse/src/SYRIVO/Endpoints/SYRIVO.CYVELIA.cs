/*
 * Declares two WCF GET contracts: ISessionCallback maps cb?id=... to GetCallback, passing the id
 * as ses under operation name r, and IVersionService returns GetVersion's string as JSON at V.
 */
using System;
using System.ComponentModel.Design;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.ServiceModel.Web;
using SYRIVO.Service;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using SYRIVO.Service.Leben;


namespace SYRIVO.Endpoints
{
    [ServiceContract]
    public interface ISessionCallback
    {
        [OperationContract(Name = "r")]
        [WebGet(UriTemplate = "cb?id={ses}")]
        string GetCallback(string ses);
    }

    [ServiceContract]
    public interface IVersionService
    {
        [OperationContract(Name = "V")]
        [WebGet(UriTemplate = "V", ResponseFormat = WebMessageFormat.Json)]
        string GetVersion();
    }
}
