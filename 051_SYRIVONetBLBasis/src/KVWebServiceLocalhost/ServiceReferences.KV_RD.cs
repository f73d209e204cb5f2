using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.Basis.KVWebServiceLocalhost
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "Geschlecht", Namespace = "http://schemas.datacontract.org/2004/07/SYRIVO.Service.RD.WSKrankenSpezial")]
    public enum Geschlecht
    {
        [EnumMemberAttribute()]
        Männlich = 0,
        
        [EnumMemberAttribute()]
        Weiblich = 1,
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "MeldungsArt", Namespace = "http://schemas.datacontract.org/2004/07/SYRIVO.Service.RD.WSKrankenSpezial")]
    public enum MeldungsArt
    {
        [EnumMemberAttribute()]
        OK = 0,
        
        [EnumMemberAttribute()]
        Fehler = 1,
        
        [EnumMemberAttribute()]
        Exception = 2,
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="KVWebServiceLocalhost.IService_WSKrankenSpezial")]
    public interface IService_WSKrankenSpezial
    {
        
        [OperationContractAttribute(Action="http://tempuri.org/IService_WSKrankenSpezial/getOrder", ReplyAction="http://tempuri.org/IService_WSKrankenSpezial/getOrderResponse")]
        GetOrderResponse getOrder(GetOrderRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/IService_WSKrankenSpezial/getOffer", ReplyAction="http://tempuri.org/IService_WSKrankenSpezial/getOfferResponse")]
        GetOfferResponse getOffer(GetOfferRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/IService_WSKrankenSpezial/getQuote", ReplyAction="http://tempuri.org/IService_WSKrankenSpezial/getQuoteResponse")]
        GetQuoteResponse getQuote(GetQuoteRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/IService_WSKrankenSpezial/BerechneZahnZusatz", ReplyAction="http://tempuri.org/IService_WSKrankenSpezial/BerechneZahnZusatzResponse")]
        BerechneZahnZusatzResponse BerechneZahnZusatz(BerechneZahnZusatzRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/IService_WSKrankenSpezial/DruckeProSzu", ReplyAction="http://tempuri.org/IService_WSKrankenSpezial/DruckeProSzuResponse")]
        DruckeProSzuResponse DruckeProSzu(DruckeProSzuRequest request);
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="KVWebServiceLocalhost.IRestService_WSKrankenSpezial")]
    public interface IRestService_WSKrankenSpezial
    {
        
        [OperationContractAttribute(Action="http://tempuri.org/IRestService_WSKrankenSpezial/Pflegekosten", ReplyAction="http://tempuri.org/IRestService_WSKrankenSpezial/PflegekostenResponse")]
        [ServiceKnownType(typeof(byte[]))]
        [ServiceKnownType(typeof(Geschlecht))]
        [ServiceKnownType(typeof(MeldungsArt))]
        [ServiceKnownType(typeof(PflegeAppRequest))]
        [ServiceKnownType(typeof(PflegeError))]
        [ServiceKnownType(typeof(PflegeAppResponse))]
        object Pflegekosten(PflegeAppRequest _pflegeRequest);
    }
}

namespace SYRIVO.Net.BL.Basis.KVWebServiceProd1
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "Geschlecht", Namespace = "http://schemas.datacontract.org/2004/07/SYRIVO.Service.RD.WSKrankenSpezial")]
    public enum Geschlecht
    {
        [EnumMemberAttribute()]
        Männlich = 0,

        [EnumMemberAttribute()]
        Weiblich = 1,
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "MeldungsArt", Namespace = "http://schemas.datacontract.org/2004/07/SYRIVO.Service.RD.WSKrankenSpezial")]
    public enum MeldungsArt
    {
        [EnumMemberAttribute()]
        OK = 0,

        [EnumMemberAttribute()]
        Fehler = 1,

        [EnumMemberAttribute()]
        Exception = 2,
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "KVWebServiceProd1.IService_WSKrankenSpezial")]
    public interface IService_WSKrankenSpezial
    {

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/getOrder", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/getOrderResponse")]
        GetOrderResponse getOrder(GetOrderRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/getOffer", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/getOfferResponse")]
        GetOfferResponse getOffer(GetOfferRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/getQuote", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/getQuoteResponse")]
        GetQuoteResponse getQuote(GetQuoteRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/BerechneZahnZusatz", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/BerechneZahnZusatzResponse")]
        BerechneZahnZusatzResponse BerechneZahnZusatz(BerechneZahnZusatzRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/DruckeProSzu", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/DruckeProSzuResponse")]
        DruckeProSzuResponse DruckeProSzu(DruckeProSzuRequest request);
    }
}

namespace SYRIVO.Net.BL.Basis.KVWebServiceTest
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "Geschlecht", Namespace = "http://schemas.datacontract.org/2004/07/SYRIVO.Service.RD.WSKrankenSpezial")]
    public enum Geschlecht
    {
        [EnumMemberAttribute()]
        Männlich = 0,

        [EnumMemberAttribute()]
        Weiblich = 1,
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "MeldungsArt", Namespace = "http://schemas.datacontract.org/2004/07/SYRIVO.Service.RD.WSKrankenSpezial")]
    public enum MeldungsArt
    {
        [EnumMemberAttribute()]
        OK = 0,

        [EnumMemberAttribute()]
        Fehler = 1,

        [EnumMemberAttribute()]
        Exception = 2,
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "KVWebServiceTest.IService_WSKrankenSpezial")]
    public interface IService_WSKrankenSpezial
    {

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/getOrder", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/getOrderResponse")]
        GetOrderResponse getOrder(GetOrderRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/getOffer", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/getOfferResponse")]
        GetOfferResponse getOffer(GetOfferRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/getQuote", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/getQuoteResponse")]
        GetQuoteResponse getQuote(GetQuoteRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/BerechneZahnZusatz", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/BerechneZahnZusatzResponse")]
        BerechneZahnZusatzResponse BerechneZahnZusatz(BerechneZahnZusatzRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IService_WSKrankenSpezial/DruckeProSzu", ReplyAction = "http://tempuri.org/IService_WSKrankenSpezial/DruckeProSzuResponse")]
        DruckeProSzuResponse DruckeProSzu(DruckeProSzuRequest request);
    }
}
