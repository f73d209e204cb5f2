namespace SYRIVO.Net.BL.Basis.KVWebServiceProd1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BerechneZahnZusatzRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class BerechneZahnZusatzRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime Geburtsdatum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int Modus;
        
        public BerechneZahnZusatzRequest() {
        }
        
        public BerechneZahnZusatzRequest(System.DateTime Geburtsdatum, int Modus) {
            this.Geburtsdatum = Geburtsdatum;
            this.Modus = Modus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BerechneZahnZusatzResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class BerechneZahnZusatzResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Resp;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Nullable<decimal> BeitragZEP80;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Nullable<decimal> BeitragZR;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Nullable<decimal> BeitragZV;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.Nullable<decimal> Gesamtbeitrag;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string Meldung;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public MeldungsArt MeldungsArt;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public System.DateTime Versicherungsbeginn;
        
        public BerechneZahnZusatzResponse() {
        }
        
        public BerechneZahnZusatzResponse(string Resp, System.Nullable<decimal> BeitragZEP80, System.Nullable<decimal> BeitragZR, System.Nullable<decimal> BeitragZV, System.Nullable<decimal> Gesamtbeitrag, string Meldung, MeldungsArt MeldungsArt, System.DateTime Versicherungsbeginn) {
            this.Resp = Resp;
            this.BeitragZEP80 = BeitragZEP80;
            this.BeitragZR = BeitragZR;
            this.BeitragZV = BeitragZV;
            this.Gesamtbeitrag = Gesamtbeitrag;
            this.Meldung = Meldung;
            this.MeldungsArt = MeldungsArt;
            this.Versicherungsbeginn = Versicherungsbeginn;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DruckeProSzuRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DruckeProSzuRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime Geburtsdatum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Geschlecht Geschlecht;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Nachname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Vorname;
        
        public DruckeProSzuRequest() {
        }
        
        public DruckeProSzuRequest(System.DateTime Geburtsdatum, Geschlecht Geschlecht, string Nachname, string Vorname) {
            this.Geburtsdatum = Geburtsdatum;
            this.Geschlecht = Geschlecht;
            this.Nachname = Nachname;
            this.Vorname = Vorname;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Service_WSKrankenSpezialClient : System.ServiceModel.ClientBase<IService_WSKrankenSpezial>, IService_WSKrankenSpezial {
        
        public Service_WSKrankenSpezialClient() {
        }
        
        public Service_WSKrankenSpezialClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service_WSKrankenSpezialClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service_WSKrankenSpezialClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service_WSKrankenSpezialClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOrderResponse SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial.getOrder(SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOrderRequest request) {
            return base.Channel.getOrder(request);
        }
        
        public void getOrder(ref System.Xml.XmlElement Data) {
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOrderRequest inValue = new SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOrderRequest();
            inValue.Data = Data;
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOrderResponse retVal = ((SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial)(this)).getOrder(inValue);
            Data = retVal.Data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOfferResponse SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial.getOffer(SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOfferRequest request) {
            return base.Channel.getOffer(request);
        }
        
        public void getOffer(ref System.Xml.XmlElement Data) {
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOfferRequest inValue = new SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOfferRequest();
            inValue.Data = Data;
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetOfferResponse retVal = ((SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial)(this)).getOffer(inValue);
            Data = retVal.Data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetQuoteResponse SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial.getQuote(SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetQuoteRequest request) {
            return base.Channel.getQuote(request);
        }
        
        public void getQuote(ref System.Xml.XmlElement Data) {
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetQuoteRequest inValue = new SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetQuoteRequest();
            inValue.Data = Data;
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.GetQuoteResponse retVal = ((SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial)(this)).getQuote(inValue);
            Data = retVal.Data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Basis.KVWebServiceProd1.BerechneZahnZusatzResponse SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial.BerechneZahnZusatz(SYRIVO.Net.BL.Basis.KVWebServiceProd1.BerechneZahnZusatzRequest request) {
            return base.Channel.BerechneZahnZusatz(request);
        }
        
        public string BerechneZahnZusatz(System.DateTime Geburtsdatum, int Modus, out System.Nullable<decimal> BeitragZEP80, out System.Nullable<decimal> BeitragZR, out System.Nullable<decimal> BeitragZV, out System.Nullable<decimal> Gesamtbeitrag, out string Meldung, out SYRIVO.Net.BL.Basis.KVWebServiceProd1.MeldungsArt MeldungsArt, out System.DateTime Versicherungsbeginn) {
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.BerechneZahnZusatzRequest inValue = new SYRIVO.Net.BL.Basis.KVWebServiceProd1.BerechneZahnZusatzRequest();
            inValue.Geburtsdatum = Geburtsdatum;
            inValue.Modus = Modus;
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.BerechneZahnZusatzResponse retVal = ((SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial)(this)).BerechneZahnZusatz(inValue);
            BeitragZEP80 = retVal.BeitragZEP80;
            BeitragZR = retVal.BeitragZR;
            BeitragZV = retVal.BeitragZV;
            Gesamtbeitrag = retVal.Gesamtbeitrag;
            Meldung = retVal.Meldung;
            MeldungsArt = retVal.MeldungsArt;
            Versicherungsbeginn = retVal.Versicherungsbeginn;
            return retVal.Resp;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Basis.KVWebServiceProd1.DruckeProSzuResponse SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial.DruckeProSzu(SYRIVO.Net.BL.Basis.KVWebServiceProd1.DruckeProSzuRequest request) {
            return base.Channel.DruckeProSzu(request);
        }
        
        public System.IO.Stream DruckeProSzu(System.DateTime Geburtsdatum, Geschlecht Geschlecht, string Nachname, string Vorname) {
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.DruckeProSzuRequest inValue = new SYRIVO.Net.BL.Basis.KVWebServiceProd1.DruckeProSzuRequest();
            inValue.Geburtsdatum = Geburtsdatum;
            inValue.Geschlecht = Geschlecht;
            inValue.Nachname = Nachname;
            inValue.Vorname = Vorname;
            SYRIVO.Net.BL.Basis.KVWebServiceProd1.DruckeProSzuResponse retVal = ((SYRIVO.Net.BL.Basis.KVWebServiceProd1.IService_WSKrankenSpezial)(this)).DruckeProSzu(inValue);
            return retVal.Datei;
        }
    }
}
