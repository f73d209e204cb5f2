// Nachrichtenvertraege des KV-Webservice (Service_WSKrankenSpezial) fuer getOrder, getOffer, getQuote und DruckeProSzu,
// in der Form, die svcutil fuer die Dienstreferenzen erzeugt. Die Daten werden als BiPRO-XML (XmlElement) bzw. als
// Datei-Stream (PDF) uebertragen.
namespace SYRIVO.Net.BL.Basis.KVWebServiceLocalhost {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrderRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOrderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOrderRequest() {
        }
        
        public GetOrderRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOrderResponse() {
        }
        
        public GetOrderResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOfferRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOfferRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOfferRequest() {
        }
        
        public GetOfferRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOfferResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOfferResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOfferResponse() {
        }
        
        public GetOfferResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuoteRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetQuoteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetQuoteRequest() {
        }
        
        public GetQuoteRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuoteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetQuoteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetQuoteResponse() {
        }
        
        public GetQuoteResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DruckeProSzuResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DruckeProSzuResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream Datei;
        
        public DruckeProSzuResponse() {
        }
        
        public DruckeProSzuResponse(System.IO.Stream Datei) {
            this.Datei = Datei;
        }
    }

}
namespace SYRIVO.Net.BL.Basis.KVWebServiceProd1 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrderRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOrderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOrderRequest() {
        }
        
        public GetOrderRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOrderResponse() {
        }
        
        public GetOrderResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOfferRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOfferRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOfferRequest() {
        }
        
        public GetOfferRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOfferResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOfferResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOfferResponse() {
        }
        
        public GetOfferResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuoteRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetQuoteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetQuoteRequest() {
        }
        
        public GetQuoteRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuoteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetQuoteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetQuoteResponse() {
        }
        
        public GetQuoteResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DruckeProSzuResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DruckeProSzuResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream Datei;
        
        public DruckeProSzuResponse() {
        }
        
        public DruckeProSzuResponse(System.IO.Stream Datei) {
            this.Datei = Datei;
        }
    }

}
namespace SYRIVO.Net.BL.Basis.KVWebServiceTest {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrderRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOrderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOrderRequest() {
        }
        
        public GetOrderRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOrderResponse() {
        }
        
        public GetOrderResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOfferRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOfferRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOfferRequest() {
        }
        
        public GetOfferRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOfferResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetOfferResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetOfferResponse() {
        }
        
        public GetOfferResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuoteRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetQuoteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetQuoteRequest() {
        }
        
        public GetQuoteRequest(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuoteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetQuoteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement Data;
        
        public GetQuoteResponse() {
        }
        
        public GetQuoteResponse(System.Xml.XmlElement Data) {
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DruckeProSzuResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DruckeProSzuResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream Datei;
        
        public DruckeProSzuResponse() {
        }
        
        public DruckeProSzuResponse(System.IO.Stream Datei) {
            this.Datei = Datei;
        }
    }

}
