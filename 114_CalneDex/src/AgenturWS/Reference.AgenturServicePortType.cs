namespace CalneDex.AgenturWS {
    // Service contract and messages of the agency web service, as its client (AgenturServicePortTypeClient) calls them.

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", ConfigurationName="AgenturWS.AgenturServicePortType")]
    public interface AgenturServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getStammDaten", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getStammDatenResponse getStammDaten(getStammDatenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getStammDaten", ReplyAction="*")]
        System.Threading.Tasks.Task<getStammDatenResponse> getStammDatenAsync(getStammDatenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getAdressDaten", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getAdressDatenResponse getAdressDaten(getAdressDatenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getAdressDaten", ReplyAction="*")]
        System.Threading.Tasks.Task<getAdressDatenResponse> getAdressDatenAsync(getAdressDatenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getAgenturBemerkung", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getAgenturBemerkungResponse getAgenturBemerkung(getAgenturBemerkungRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getAgenturBemerkung", ReplyAction="*")]
        System.Threading.Tasks.Task<getAgenturBemerkungResponse> getAgenturBemerkungAsync(getAgenturBemerkungRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getFremdNummerVSNR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getFremdNummerVSNRResponse getFremdNummerVSNR(getFremdNummerVSNRRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getFremdNummerVSNR", ReplyAction="*")]
        System.Threading.Tasks.Task<getFremdNummerVSNRResponse> getFremdNummerVSNRAsync(getFremdNummerVSNRRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getFremdNummerAntrag", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getFremdNummerAntragResponse getFremdNummerAntrag(getFremdNummerAntragRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getFremdNummerAntrag", ReplyAction="*")]
        System.Threading.Tasks.Task<getFremdNummerAntragResponse> getFremdNummerAntragAsync(getFremdNummerAntragRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/updFremdNummer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updFremdNummerResponse updFremdNummer(updFremdNummerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/updFremdNummer", ReplyAction="*")]
        System.Threading.Tasks.Task<updFremdNummerResponse> updFremdNummerAsync(updFremdNummerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/updFremdNummerAntrag", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updFremdNummerAntragResponse updFremdNummerAntrag(updFremdNummerAntragRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/updFremdNummerAntrag", ReplyAction="*")]
        System.Threading.Tasks.Task<updFremdNummerAntragResponse> updFremdNummerAntragAsync(updFremdNummerAntragRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/AgenturNeuantrag", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AgenturNeuantragResponse AgenturNeuantrag(AgenturNeuantragRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/AgenturNeuantrag", ReplyAction="*")]
        System.Threading.Tasks.Task<AgenturNeuantragResponse> AgenturNeuantragAsync(AgenturNeuantragRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getCoCDaten", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getCoCDatenResponse getCoCDaten(getCoCDatenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getCoCDaten", ReplyAction="*")]
        System.Threading.Tasks.Task<getCoCDatenResponse> getCoCDatenAsync(getCoCDatenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getAgenturzuMAID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getAgenturzuMAIDResponse getAgenturzuMAID(getAgenturzuMAIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getAgenturzuMAID", ReplyAction="*")]
        System.Threading.Tasks.Task<getAgenturzuMAIDResponse> getAgenturzuMAIDAsync(getAgenturzuMAIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getGrundDatenzuDatum", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getGrundDatenzuDatumResponse getGrundDatenzuDatum(getGrundDatenzuDatumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getGrundDatenzuDatum", ReplyAction="*")]
        System.Threading.Tasks.Task<getGrundDatenzuDatumResponse> getGrundDatenzuDatumAsync(getGrundDatenzuDatumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getBeratungsbogenzuDatum", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getBeratungsbogenzuDatumResponse getBeratungsbogenzuDatum(getBeratungsbogenzuDatumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getBeratungsbogenzuDatum", ReplyAction="*")]
        System.Threading.Tasks.Task<getBeratungsbogenzuDatumResponse> getBeratungsbogenzuDatumAsync(getBeratungsbogenzuDatumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getVersandBemerkzuDatum", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getVersandBemerkzuDatumResponse getVersandBemerkzuDatum(getVersandBemerkzuDatumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/sales/AgenturService/14/06/getVersandBemerkzuDatum", ReplyAction="*")]
        System.Threading.Tasks.Task<getVersandBemerkzuDatumResponse> getVersandBemerkzuDatumAsync(getVersandBemerkzuDatumRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStammDatenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getStammDaten", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getStammDatenRequestType getStammDaten;
        
        public getStammDatenRequest() {
        }
        
        public getStammDatenRequest(getStammDatenRequestType getStammDaten) {
            this.getStammDaten = getStammDaten;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStammDatenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getStammDatenResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getStammDatenResponseType getStammDatenResponse1;
        
        public getStammDatenResponse() {
        }
        
        public getStammDatenResponse(getStammDatenResponseType getStammDatenResponse1) {
            this.getStammDatenResponse1 = getStammDatenResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAdressDatenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAdressDaten", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getAdressDatenRequestType getAdressDaten;
        
        public getAdressDatenRequest() {
        }
        
        public getAdressDatenRequest(getAdressDatenRequestType getAdressDaten) {
            this.getAdressDaten = getAdressDaten;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAdressDatenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAdressDatenResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getAdressDatenResponseType getAdressDatenResponse1;
        
        public getAdressDatenResponse() {
        }
        
        public getAdressDatenResponse(getAdressDatenResponseType getAdressDatenResponse1) {
            this.getAdressDatenResponse1 = getAdressDatenResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAgenturBemerkungRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAgenturBemerkung", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getAgenturBemerkungRequestType getAgenturBemerkung;
        
        public getAgenturBemerkungRequest() {
        }
        
        public getAgenturBemerkungRequest(getAgenturBemerkungRequestType getAgenturBemerkung) {
            this.getAgenturBemerkung = getAgenturBemerkung;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAgenturBemerkungResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAgenturBemerkungResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getAgenturBemerkungResponseType getAgenturBemerkungResponse1;
        
        public getAgenturBemerkungResponse() {
        }
        
        public getAgenturBemerkungResponse(getAgenturBemerkungResponseType getAgenturBemerkungResponse1) {
            this.getAgenturBemerkungResponse1 = getAgenturBemerkungResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getFremdNummerVSNRRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getFremdNummerVSNR", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getFremdNummerVSNRRequestType getFremdNummerVSNR;
        
        public getFremdNummerVSNRRequest() {
        }
        
        public getFremdNummerVSNRRequest(getFremdNummerVSNRRequestType getFremdNummerVSNR) {
            this.getFremdNummerVSNR = getFremdNummerVSNR;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getFremdNummerVSNRResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getFremdNummerVSNRResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getFremdNummerVSNRResponseType getFremdNummerVSNRResponse1;
        
        public getFremdNummerVSNRResponse() {
        }
        
        public getFremdNummerVSNRResponse(getFremdNummerVSNRResponseType getFremdNummerVSNRResponse1) {
            this.getFremdNummerVSNRResponse1 = getFremdNummerVSNRResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getFremdNummerAntragRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getFremdNummerAntrag", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getFremdNummerAntragRequestType getFremdNummerAntrag;
        
        public getFremdNummerAntragRequest() {
        }
        
        public getFremdNummerAntragRequest(getFremdNummerAntragRequestType getFremdNummerAntrag) {
            this.getFremdNummerAntrag = getFremdNummerAntrag;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getFremdNummerAntragResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getFremdNummerAntragResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getFremdNummerAntragResponseType getFremdNummerAntragResponse1;
        
        public getFremdNummerAntragResponse() {
        }
        
        public getFremdNummerAntragResponse(getFremdNummerAntragResponseType getFremdNummerAntragResponse1) {
            this.getFremdNummerAntragResponse1 = getFremdNummerAntragResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updFremdNummerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updFremdNummer", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public updFremdNummerRequestType updFremdNummer;
        
        public updFremdNummerRequest() {
        }
        
        public updFremdNummerRequest(updFremdNummerRequestType updFremdNummer) {
            this.updFremdNummer = updFremdNummer;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updFremdNummerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updFremdNummerResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public updFremdNummerResponseType updFremdNummerResponse1;
        
        public updFremdNummerResponse() {
        }
        
        public updFremdNummerResponse(updFremdNummerResponseType updFremdNummerResponse1) {
            this.updFremdNummerResponse1 = updFremdNummerResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updFremdNummerAntragRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updFremdNummerAntrag", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public updFremdNummerAntragRequestType updFremdNummerAntrag;
        
        public updFremdNummerAntragRequest() {
        }
        
        public updFremdNummerAntragRequest(updFremdNummerAntragRequestType updFremdNummerAntrag) {
            this.updFremdNummerAntrag = updFremdNummerAntrag;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updFremdNummerAntragResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updFremdNummerAntragResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public updFremdNummerAntragResponseType updFremdNummerAntragResponse1;
        
        public updFremdNummerAntragResponse() {
        }
        
        public updFremdNummerAntragResponse(updFremdNummerAntragResponseType updFremdNummerAntragResponse1) {
            this.updFremdNummerAntragResponse1 = updFremdNummerAntragResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AgenturNeuantragRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AgenturNeuantrag", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public AgenturNeuantragRequestType AgenturNeuantrag;
        
        public AgenturNeuantragRequest() {
        }
        
        public AgenturNeuantragRequest(AgenturNeuantragRequestType AgenturNeuantrag) {
            this.AgenturNeuantrag = AgenturNeuantrag;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AgenturNeuantragResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AgenturNeuantragResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public AgenturNeuantragResponseType AgenturNeuantragResponse1;
        
        public AgenturNeuantragResponse() {
        }
        
        public AgenturNeuantragResponse(AgenturNeuantragResponseType AgenturNeuantragResponse1) {
            this.AgenturNeuantragResponse1 = AgenturNeuantragResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCoCDatenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getCoCDaten", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getCoCDatenRequestType getCoCDaten;
        
        public getCoCDatenRequest() {
        }
        
        public getCoCDatenRequest(getCoCDatenRequestType getCoCDaten) {
            this.getCoCDaten = getCoCDaten;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCoCDatenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getCoCDatenResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getCoCDatenResponseType getCoCDatenResponse1;
        
        public getCoCDatenResponse() {
        }
        
        public getCoCDatenResponse(getCoCDatenResponseType getCoCDatenResponse1) {
            this.getCoCDatenResponse1 = getCoCDatenResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAgenturzuMAIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAgenturzuMAID", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getAgenturzuMAIDRequestType getAgenturzuMAID;
        
        public getAgenturzuMAIDRequest() {
        }
        
        public getAgenturzuMAIDRequest(getAgenturzuMAIDRequestType getAgenturzuMAID) {
            this.getAgenturzuMAID = getAgenturzuMAID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAgenturzuMAIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAgenturzuMAIDResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getAgenturzuMAIDResponseType getAgenturzuMAIDResponse1;
        
        public getAgenturzuMAIDResponse() {
        }
        
        public getAgenturzuMAIDResponse(getAgenturzuMAIDResponseType getAgenturzuMAIDResponse1) {
            this.getAgenturzuMAIDResponse1 = getAgenturzuMAIDResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getGrundDatenzuDatumRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getGrundDatenzuDatum", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getGrundDatenzuDatumRequestType getGrundDatenzuDatum;
        
        public getGrundDatenzuDatumRequest() {
        }
        
        public getGrundDatenzuDatumRequest(getGrundDatenzuDatumRequestType getGrundDatenzuDatum) {
            this.getGrundDatenzuDatum = getGrundDatenzuDatum;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getGrundDatenzuDatumResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getGrundDatenzuDatumResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getGrundDatenzuDatumResponseType getGrundDatenzuDatumResponse1;
        
        public getGrundDatenzuDatumResponse() {
        }
        
        public getGrundDatenzuDatumResponse(getGrundDatenzuDatumResponseType getGrundDatenzuDatumResponse1) {
            this.getGrundDatenzuDatumResponse1 = getGrundDatenzuDatumResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBeratungsbogenzuDatumRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBeratungsbogenzuDatum", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getBeratungsbogenzuDatumRequestType getBeratungsbogenzuDatum;
        
        public getBeratungsbogenzuDatumRequest() {
        }
        
        public getBeratungsbogenzuDatumRequest(getBeratungsbogenzuDatumRequestType getBeratungsbogenzuDatum) {
            this.getBeratungsbogenzuDatum = getBeratungsbogenzuDatum;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBeratungsbogenzuDatumResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBeratungsbogenzuDatumResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getBeratungsbogenzuDatumResponseType getBeratungsbogenzuDatumResponse1;
        
        public getBeratungsbogenzuDatumResponse() {
        }
        
        public getBeratungsbogenzuDatumResponse(getBeratungsbogenzuDatumResponseType getBeratungsbogenzuDatumResponse1) {
            this.getBeratungsbogenzuDatumResponse1 = getBeratungsbogenzuDatumResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getVersandBemerkzuDatumRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getVersandBemerkzuDatum", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getVersandBemerkzuDatumRequestType getVersandBemerkzuDatum;
        
        public getVersandBemerkzuDatumRequest() {
        }
        
        public getVersandBemerkzuDatumRequest(getVersandBemerkzuDatumRequestType getVersandBemerkzuDatum) {
            this.getVersandBemerkzuDatum = getVersandBemerkzuDatum;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getVersandBemerkzuDatumResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getVersandBemerkzuDatumResponse", Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", Order=0)]
        public getVersandBemerkzuDatumResponseType getVersandBemerkzuDatumResponse1;
        
        public getVersandBemerkzuDatumResponse() {
        }
        
        public getVersandBemerkzuDatumResponse(getVersandBemerkzuDatumResponseType getVersandBemerkzuDatumResponse1) {
            this.getVersandBemerkzuDatumResponse1 = getVersandBemerkzuDatumResponse1;
        }
    }
    
    // Request of getGrundDatenzuDatum, shaped like the other "...zuDatum" requests.
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class getGrundDatenzuDatumRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        private System.DateTime grundDatenDatumField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VermittlerNummer {
            get {
                return this.vermittlerNummerField;
            }
            set {
                this.vermittlerNummerField = value;
                this.RaisePropertyChanged("VermittlerNummer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime GrundDatenDatum {
            get {
                return this.grundDatenDatumField;
            }
            set {
                this.grundDatenDatumField = value;
                this.RaisePropertyChanged("GrundDatenDatum");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    // Request of getAgenturzuMAID: the employee id (MA-ID) whose agency is asked for.
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class getAgenturzuMAIDRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string mAIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MAID {
            get {
                return this.mAIDField;
            }
            set {
                this.mAIDField = value;
                this.RaisePropertyChanged("MAID");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    // Answer of getAgenturzuMAID: the result message and the agency number.
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class getAgenturzuMAIDResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        private string vermittlerNummerField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ProcessStateType ErgebnisMeldung {
            get {
                return this.ergebnisMeldungField;
            }
            set {
                this.ergebnisMeldungField = value;
                this.RaisePropertyChanged("ErgebnisMeldung");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string VermittlerNummer {
            get {
                return this.vermittlerNummerField;
            }
            set {
                this.vermittlerNummerField = value;
                this.RaisePropertyChanged("VermittlerNummer");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    // Element names of the choice in getCoCDatenRequestType.Item.
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/", IncludeInSchema=false)]
    public enum ItemChoiceType {
        Homepage,
        VermittlerNummer,
    }
    
    // Schema types of the service whose values or members no code here uses.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public enum AuswahlKennzeichenType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public enum TypDerAgenturType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public enum BeratungsbogenKennzeichenType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public enum AgenturStatusType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public enum UmfangType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public enum RechtsformType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public enum PraxisformType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public enum AnschriftVerarbeitungType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/common/2014/07")]
    public enum MessageLevelType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public partial class PartnerType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public partial class CoCAdressType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public partial class HandelsRegisterType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public partial class VermittlerRegisterType {
    }
    
}
