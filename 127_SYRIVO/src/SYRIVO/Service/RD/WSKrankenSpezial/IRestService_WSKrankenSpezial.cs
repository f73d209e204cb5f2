/*
 * REST contract exposing Pflegekosten as a GET that binds the request query parameter to a
 * PflegeAppRequest.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [ServiceContract()]
    public interface IRestService_WSKrankenSpezial
    {
        /// <summary>
        /// The return type is object, so both possible result types are listed as known types for
        /// JSON output.
        /// </summary>
        [OperationContract]
        [WebGet(
            UriTemplate = "Pflegekosten?request={_pflegeRequest}",
            ResponseFormat = WebMessageFormat.Json)]
        [ServiceKnownType(typeof(SV_WSKrankenSpezial.PflegeError))]
        [ServiceKnownType(typeof(SV_WSKrankenSpezial.PflegeAppResponse))]
        object Pflegekosten(PflegeAppRequest _pflegeRequest);

    }
}
