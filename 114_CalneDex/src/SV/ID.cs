namespace CalneDex.SV {
    using System;


    /// <summary>
    /// Contract of the dialog service D (SV/D.svc): page calls with the field message EiM, start
    /// from a partner call, file up- and downloads and the user-data im- and export.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface ID {

        [System.ServiceModel.OperationContractAttribute(Name = "a")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        CalneDex.SV.h.EiM a(CalneDex.SV.h.EiM dt);

        [System.ServiceModel.OperationContractAttribute(Name = "l")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        CalneDex.SV.h.EiM l(string i, string s);

        [System.ServiceModel.OperationContractAttribute(Name = "f")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", UriTemplate = "f?i={i}&j={j}&b={blID}", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        CalneDex.SV.h.EiM f(string i, string j, string blID, System.IO.Stream s);

        [System.ServiceModel.OperationContractAttribute(Name = "pwd")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        CalneDex.SV.h.EiM pwd(string i, string pwdBase64);

        [System.ServiceModel.OperationContractAttribute(Name = "m")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", UriTemplate = "m?i={i}", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        CalneDex.SV.h.EiM m(string i, System.IO.Stream s);

        [System.ServiceModel.OperationContractAttribute(Name = "c")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        void c(string t, string dt, string sid);

        [System.ServiceModel.OperationContractAttribute(Name = "sfd")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        string[] saveFileReturnData(CalneDex.SV.h.EiM dt);

        [System.ServiceModel.OperationContractAttribute(Name = "sfdl")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        string[] saveFileForDownload(CalneDex.SV.h.EiM dt);

        [System.ServiceModel.OperationContractAttribute(Name = "iud")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", UriTemplate = "iud?sid={sid}&fn={fileName}", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        bool ImportUserData(string sid, string fileName, System.IO.Stream s);

        [System.ServiceModel.OperationContractAttribute(Name = "inud")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", UriTemplate = "inud?sid={sid}&fn={fileName}", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        bool ImportNewUserData(string sid, string fileName, System.IO.Stream s);

        [System.ServiceModel.OperationContractAttribute(Name = "inudb")]
        [System.ServiceModel.Web.WebInvokeAttribute(Method = "POST", UriTemplate = "inudb?sid={sid}&fn={fileName}", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        string ImportNewUserDataBinary(string sid, string fileName, System.IO.Stream s);

        [System.ServiceModel.OperationContractAttribute(Name = "dud")]
        [System.ServiceModel.Web.WebGet(UriTemplate = "dud?sid={sid}&fn={fileName}")]
        System.IO.Stream DownloadUserData(string sid, string fileName);
    }
}
