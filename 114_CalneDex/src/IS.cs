/*
 * Declares a WCF web contract whose operations get short contract names and are bound to HTTP
 * through WebGet and WebInvoke. The resource and download operations take their arguments from the
 * path or query string and return a Stream, so the response body is sent as raw bytes. The other
 * operations use wrapped JSON: each parameter is a named member of one request object, and the
 * result is wrapped in a response object.
 */
namespace CalneDex {
    using System;


    [System.ServiceModel.ServiceContractAttribute()]
    public interface IS {

        /// <summary>
        /// The query template binds r to res and f to f, so a request to r?r=a&amp;f=b calls
        /// resource_get("a", "b").
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name = "r")]
        [System.ServiceModel.Web.WebGetAttribute(UriTemplate = "r?r={res}&f={f}")]
        System.IO.Stream resource_get(string res, string f);
        
        /// <summary>
        /// Both path segments must be present: g/x/y binds folder "x" and res "y", and g/x alone
        /// does not match this template.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name = "g")]
        [System.ServiceModel.Web.WebGetAttribute(UriTemplate = "g/{folder}/{res}")]
        System.IO.Stream get_resource(string folder, string res);

        [System.ServiceModel.OperationContractAttribute(Name = "d")]
        [System.ServiceModel.Web.WebGet(UriTemplate = "d?r={res}")]
        System.IO.Stream download_dynamicContent(string res);
        
        [System.ServiceModel.OperationContractAttribute(Name = "f")]
        [System.ServiceModel.Web.WebGet(UriTemplate = "f/{res}")]
        System.IO.Stream download_dynamicContent_andSaveFiles(string res);


        /// <summary>
        /// WebInvoke with Method GET takes no body here, and the Wrapped style wraps the returned
        /// string in a JSON object rather than sending it bare.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name = "v")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "GET", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        string versionsInfo_get();
        
        /// <summary>
        /// The Stream parameter receives the request body unparsed, so the JSON request format does
        /// not shape what arrives in s.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name = "m")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        string SendMail(System.IO.Stream s);



        /// <summary>
        /// The Wrapped request style is what lets two strings arrive in one body, as {"startd":
        /// "...", "fi": "..."}.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name = "l")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        System.Tuple<string, string>[] logEntries_Get(string startd, string fi);




        [System.ServiceModel.OperationContractAttribute(Name = "i")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        void infrastructurMsgSet(string msg);
        
        [System.ServiceModel.OperationContractAttribute(Name = "jdg")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        string javascriptTypedMessageFromDB_Get(string tp);
        
        /// <summary>
        /// Both tp and dt must come as members of the same JSON request object.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name = "jds")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        void javascriptTypedMessageFromDB_Set(string tp, string dt);


        [System.ServiceModel.OperationContractAttribute(Name = "b64")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        string File2Base64(System.IO.Stream s);

        /// <summary>
        /// With no Name or UriTemplate given, the method name isAlive serves as both the operation
        /// name and the GET path.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.Web.WebGet(BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        bool isAlive();
    }
}
