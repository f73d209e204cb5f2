/*
 * Declares WCF contracts for GET requests: IAppSV offers Pflegekosten and two Spezi lists as JSON,
 * IPflege returns a stream, Iberuf returns a string array and Igeo takes coordinates.
 */
using System;
using System.ComponentModel.Design;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.ServiceModel.Web;
using SYRIVO.Service;
using System.Runtime.Serialization.Json;
using SYRIVO.Net.Service.Leben;
using Newtonsoft.Json;
using SYRIVO.Net.DM.Schnittstelle;
using System.Xml.Serialization;
using System.IO;

namespace SYRIVO.Service.REST
{
    [ServiceContract]
    public interface IAppSV
    {
        /// <summary>
        /// The result type is object, so the two ServiceKnownType entries tell the serializer which
        /// concrete types it may emit; query names map to parameters, e.g. b to bnd and g to geb.
        /// </summary>
        [OperationContract(Name = "Pflegekosten")]
        [WebGet(UriTemplate = "Pflegekosten?r={r}&b={bnd}&g={geb}&w1={w1}&w2={w2}&w3={w3}&s={s}", ResponseFormat = WebMessageFormat.Json)]
        [ServiceKnownType(typeof(Error_Return))]
        [ServiceKnownType(typeof(Pflegekosten_Return))]
        object Pflegekosten(int r, string bnd, string geb, int w1, int w2, int w3, int s);

        [OperationContract(Name = "SpeziKV")]
        [WebGet(UriTemplate = "SpeziKV", ResponseFormat = WebMessageFormat.Json)]
        Logger.Spezi[] getSpezi_KV();

        [OperationContract(Name = "SpeziBAV")]
        [WebGet(UriTemplate = "SpeziBAV", ResponseFormat = WebMessageFormat.Json)]
        Logger.Spezi[] getSpezi_BAV();
    }

    [ServiceContract]
    public interface IPflege
    {
        /// <summary>
        /// A Stream result is written as the raw response body, so ResponseFormat does not shape
        /// it.
        /// </summary>
        [OperationContract(Name = "suche")]
        [WebGet(UriTemplate = "luecke?s={s}", ResponseFormat = WebMessageFormat.Json)]
        Stream luecke(string s);
    }







    [ServiceContract]
    public interface Iberuf
    {
        [OperationContract(Name = "suche")]
        [WebGet(UriTemplate = "suche?s={s}", ResponseFormat = WebMessageFormat.Json)]
        string[] suche(string s);
    }

    [ServiceContract]
    public interface Igeo
    {
        /// <summary>
        /// With no UriTemplate, WebGet uses the method name with query parameters, e.g.
        /// getPOS?lat=52.5&amp;lng=13.4.
        /// </summary>
        [OperationContract]
        [WebGet]
        string[] getPOS(double lat, double lng);
    }    
}
