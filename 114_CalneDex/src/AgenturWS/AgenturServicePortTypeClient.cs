namespace CalneDex.AgenturWS {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class AgenturServicePortTypeClient : System.ServiceModel.ClientBase<AgenturServicePortType>, AgenturServicePortType {
        public AgenturServicePortTypeClient() {
        }
        
        public AgenturServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AgenturServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AgenturServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AgenturServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getStammDatenResponse AgenturServicePortType.getStammDaten(getStammDatenRequest request) {
            return base.Channel.getStammDaten(request);
        }
        
        public getStammDatenResponseType getStammDaten(getStammDatenRequestType getStammDaten1) {
            getStammDatenRequest inValue = new getStammDatenRequest();
            inValue.getStammDaten = getStammDaten1;
            getStammDatenResponse retVal = ((AgenturServicePortType)(this)).getStammDaten(inValue);
            return retVal.getStammDatenResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getStammDatenResponse> AgenturServicePortType.getStammDatenAsync(getStammDatenRequest request) {
            return base.Channel.getStammDatenAsync(request);
        }
        
        public System.Threading.Tasks.Task<getStammDatenResponse> getStammDatenAsync(getStammDatenRequestType getStammDaten) {
            getStammDatenRequest inValue = new getStammDatenRequest();
            inValue.getStammDaten = getStammDaten;
            return ((AgenturServicePortType)(this)).getStammDatenAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAdressDatenResponse AgenturServicePortType.getAdressDaten(getAdressDatenRequest request) {
            return base.Channel.getAdressDaten(request);
        }
        
        public getAdressDatenResponseType getAdressDaten(getAdressDatenRequestType getAdressDaten1) {
            getAdressDatenRequest inValue = new getAdressDatenRequest();
            inValue.getAdressDaten = getAdressDaten1;
            getAdressDatenResponse retVal = ((AgenturServicePortType)(this)).getAdressDaten(inValue);
            return retVal.getAdressDatenResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getAdressDatenResponse> AgenturServicePortType.getAdressDatenAsync(getAdressDatenRequest request) {
            return base.Channel.getAdressDatenAsync(request);
        }
        
        public System.Threading.Tasks.Task<getAdressDatenResponse> getAdressDatenAsync(getAdressDatenRequestType getAdressDaten) {
            getAdressDatenRequest inValue = new getAdressDatenRequest();
            inValue.getAdressDaten = getAdressDaten;
            return ((AgenturServicePortType)(this)).getAdressDatenAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAgenturBemerkungResponse AgenturServicePortType.getAgenturBemerkung(getAgenturBemerkungRequest request) {
            return base.Channel.getAgenturBemerkung(request);
        }
        
        public getAgenturBemerkungResponseType getAgenturBemerkung(getAgenturBemerkungRequestType getAgenturBemerkung1) {
            getAgenturBemerkungRequest inValue = new getAgenturBemerkungRequest();
            inValue.getAgenturBemerkung = getAgenturBemerkung1;
            getAgenturBemerkungResponse retVal = ((AgenturServicePortType)(this)).getAgenturBemerkung(inValue);
            return retVal.getAgenturBemerkungResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getAgenturBemerkungResponse> AgenturServicePortType.getAgenturBemerkungAsync(getAgenturBemerkungRequest request) {
            return base.Channel.getAgenturBemerkungAsync(request);
        }
        
        public System.Threading.Tasks.Task<getAgenturBemerkungResponse> getAgenturBemerkungAsync(getAgenturBemerkungRequestType getAgenturBemerkung) {
            getAgenturBemerkungRequest inValue = new getAgenturBemerkungRequest();
            inValue.getAgenturBemerkung = getAgenturBemerkung;
            return ((AgenturServicePortType)(this)).getAgenturBemerkungAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getFremdNummerVSNRResponse AgenturServicePortType.getFremdNummerVSNR(getFremdNummerVSNRRequest request) {
            return base.Channel.getFremdNummerVSNR(request);
        }
        
        public getFremdNummerVSNRResponseType getFremdNummerVSNR(getFremdNummerVSNRRequestType getFremdNummerVSNR1) {
            getFremdNummerVSNRRequest inValue = new getFremdNummerVSNRRequest();
            inValue.getFremdNummerVSNR = getFremdNummerVSNR1;
            getFremdNummerVSNRResponse retVal = ((AgenturServicePortType)(this)).getFremdNummerVSNR(inValue);
            return retVal.getFremdNummerVSNRResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getFremdNummerVSNRResponse> AgenturServicePortType.getFremdNummerVSNRAsync(getFremdNummerVSNRRequest request) {
            return base.Channel.getFremdNummerVSNRAsync(request);
        }
        
        public System.Threading.Tasks.Task<getFremdNummerVSNRResponse> getFremdNummerVSNRAsync(getFremdNummerVSNRRequestType getFremdNummerVSNR) {
            getFremdNummerVSNRRequest inValue = new getFremdNummerVSNRRequest();
            inValue.getFremdNummerVSNR = getFremdNummerVSNR;
            return ((AgenturServicePortType)(this)).getFremdNummerVSNRAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getFremdNummerAntragResponse AgenturServicePortType.getFremdNummerAntrag(getFremdNummerAntragRequest request) {
            return base.Channel.getFremdNummerAntrag(request);
        }
        
        public getFremdNummerAntragResponseType getFremdNummerAntrag(getFremdNummerAntragRequestType getFremdNummerAntrag1) {
            getFremdNummerAntragRequest inValue = new getFremdNummerAntragRequest();
            inValue.getFremdNummerAntrag = getFremdNummerAntrag1;
            getFremdNummerAntragResponse retVal = ((AgenturServicePortType)(this)).getFremdNummerAntrag(inValue);
            return retVal.getFremdNummerAntragResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getFremdNummerAntragResponse> AgenturServicePortType.getFremdNummerAntragAsync(getFremdNummerAntragRequest request) {
            return base.Channel.getFremdNummerAntragAsync(request);
        }
        
        public System.Threading.Tasks.Task<getFremdNummerAntragResponse> getFremdNummerAntragAsync(getFremdNummerAntragRequestType getFremdNummerAntrag) {
            getFremdNummerAntragRequest inValue = new getFremdNummerAntragRequest();
            inValue.getFremdNummerAntrag = getFremdNummerAntrag;
            return ((AgenturServicePortType)(this)).getFremdNummerAntragAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updFremdNummerResponse AgenturServicePortType.updFremdNummer(updFremdNummerRequest request) {
            return base.Channel.updFremdNummer(request);
        }
        
        public updFremdNummerResponseType updFremdNummer(updFremdNummerRequestType updFremdNummer1) {
            updFremdNummerRequest inValue = new updFremdNummerRequest();
            inValue.updFremdNummer = updFremdNummer1;
            updFremdNummerResponse retVal = ((AgenturServicePortType)(this)).updFremdNummer(inValue);
            return retVal.updFremdNummerResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updFremdNummerResponse> AgenturServicePortType.updFremdNummerAsync(updFremdNummerRequest request) {
            return base.Channel.updFremdNummerAsync(request);
        }
        
        public System.Threading.Tasks.Task<updFremdNummerResponse> updFremdNummerAsync(updFremdNummerRequestType updFremdNummer) {
            updFremdNummerRequest inValue = new updFremdNummerRequest();
            inValue.updFremdNummer = updFremdNummer;
            return ((AgenturServicePortType)(this)).updFremdNummerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updFremdNummerAntragResponse AgenturServicePortType.updFremdNummerAntrag(updFremdNummerAntragRequest request) {
            return base.Channel.updFremdNummerAntrag(request);
        }
        
        public updFremdNummerAntragResponseType updFremdNummerAntrag(updFremdNummerAntragRequestType updFremdNummerAntrag1) {
            updFremdNummerAntragRequest inValue = new updFremdNummerAntragRequest();
            inValue.updFremdNummerAntrag = updFremdNummerAntrag1;
            updFremdNummerAntragResponse retVal = ((AgenturServicePortType)(this)).updFremdNummerAntrag(inValue);
            return retVal.updFremdNummerAntragResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updFremdNummerAntragResponse> AgenturServicePortType.updFremdNummerAntragAsync(updFremdNummerAntragRequest request) {
            return base.Channel.updFremdNummerAntragAsync(request);
        }
        
        public System.Threading.Tasks.Task<updFremdNummerAntragResponse> updFremdNummerAntragAsync(updFremdNummerAntragRequestType updFremdNummerAntrag) {
            updFremdNummerAntragRequest inValue = new updFremdNummerAntragRequest();
            inValue.updFremdNummerAntrag = updFremdNummerAntrag;
            return ((AgenturServicePortType)(this)).updFremdNummerAntragAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AgenturNeuantragResponse AgenturServicePortType.AgenturNeuantrag(AgenturNeuantragRequest request) {
            return base.Channel.AgenturNeuantrag(request);
        }
        
        public AgenturNeuantragResponseType AgenturNeuantrag(AgenturNeuantragRequestType AgenturNeuantrag1) {
            AgenturNeuantragRequest inValue = new AgenturNeuantragRequest();
            inValue.AgenturNeuantrag = AgenturNeuantrag1;
            AgenturNeuantragResponse retVal = ((AgenturServicePortType)(this)).AgenturNeuantrag(inValue);
            return retVal.AgenturNeuantragResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AgenturNeuantragResponse> AgenturServicePortType.AgenturNeuantragAsync(AgenturNeuantragRequest request) {
            return base.Channel.AgenturNeuantragAsync(request);
        }
        
        public System.Threading.Tasks.Task<AgenturNeuantragResponse> AgenturNeuantragAsync(AgenturNeuantragRequestType AgenturNeuantrag) {
            AgenturNeuantragRequest inValue = new AgenturNeuantragRequest();
            inValue.AgenturNeuantrag = AgenturNeuantrag;
            return ((AgenturServicePortType)(this)).AgenturNeuantragAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCoCDatenResponse AgenturServicePortType.getCoCDaten(getCoCDatenRequest request) {
            return base.Channel.getCoCDaten(request);
        }
        
        public getCoCDatenResponseType getCoCDaten(getCoCDatenRequestType getCoCDaten1) {
            getCoCDatenRequest inValue = new getCoCDatenRequest();
            inValue.getCoCDaten = getCoCDaten1;
            getCoCDatenResponse retVal = ((AgenturServicePortType)(this)).getCoCDaten(inValue);
            return retVal.getCoCDatenResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getCoCDatenResponse> AgenturServicePortType.getCoCDatenAsync(getCoCDatenRequest request) {
            return base.Channel.getCoCDatenAsync(request);
        }
        
        public System.Threading.Tasks.Task<getCoCDatenResponse> getCoCDatenAsync(getCoCDatenRequestType getCoCDaten) {
            getCoCDatenRequest inValue = new getCoCDatenRequest();
            inValue.getCoCDaten = getCoCDaten;
            return ((AgenturServicePortType)(this)).getCoCDatenAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAgenturzuMAIDResponse AgenturServicePortType.getAgenturzuMAID(getAgenturzuMAIDRequest request) {
            return base.Channel.getAgenturzuMAID(request);
        }
        
        public getAgenturzuMAIDResponseType getAgenturzuMAID(getAgenturzuMAIDRequestType getAgenturzuMAID1) {
            getAgenturzuMAIDRequest inValue = new getAgenturzuMAIDRequest();
            inValue.getAgenturzuMAID = getAgenturzuMAID1;
            getAgenturzuMAIDResponse retVal = ((AgenturServicePortType)(this)).getAgenturzuMAID(inValue);
            return retVal.getAgenturzuMAIDResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getAgenturzuMAIDResponse> AgenturServicePortType.getAgenturzuMAIDAsync(getAgenturzuMAIDRequest request) {
            return base.Channel.getAgenturzuMAIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<getAgenturzuMAIDResponse> getAgenturzuMAIDAsync(getAgenturzuMAIDRequestType getAgenturzuMAID) {
            getAgenturzuMAIDRequest inValue = new getAgenturzuMAIDRequest();
            inValue.getAgenturzuMAID = getAgenturzuMAID;
            return ((AgenturServicePortType)(this)).getAgenturzuMAIDAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getGrundDatenzuDatumResponse AgenturServicePortType.getGrundDatenzuDatum(getGrundDatenzuDatumRequest request) {
            return base.Channel.getGrundDatenzuDatum(request);
        }
        
        public getGrundDatenzuDatumResponseType getGrundDatenzuDatum(getGrundDatenzuDatumRequestType getGrundDatenzuDatum1) {
            getGrundDatenzuDatumRequest inValue = new getGrundDatenzuDatumRequest();
            inValue.getGrundDatenzuDatum = getGrundDatenzuDatum1;
            getGrundDatenzuDatumResponse retVal = ((AgenturServicePortType)(this)).getGrundDatenzuDatum(inValue);
            return retVal.getGrundDatenzuDatumResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getGrundDatenzuDatumResponse> AgenturServicePortType.getGrundDatenzuDatumAsync(getGrundDatenzuDatumRequest request) {
            return base.Channel.getGrundDatenzuDatumAsync(request);
        }
        
        public System.Threading.Tasks.Task<getGrundDatenzuDatumResponse> getGrundDatenzuDatumAsync(getGrundDatenzuDatumRequestType getGrundDatenzuDatum) {
            getGrundDatenzuDatumRequest inValue = new getGrundDatenzuDatumRequest();
            inValue.getGrundDatenzuDatum = getGrundDatenzuDatum;
            return ((AgenturServicePortType)(this)).getGrundDatenzuDatumAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getBeratungsbogenzuDatumResponse AgenturServicePortType.getBeratungsbogenzuDatum(getBeratungsbogenzuDatumRequest request) {
            return base.Channel.getBeratungsbogenzuDatum(request);
        }
        
        public getBeratungsbogenzuDatumResponseType getBeratungsbogenzuDatum(getBeratungsbogenzuDatumRequestType getBeratungsbogenzuDatum1) {
            getBeratungsbogenzuDatumRequest inValue = new getBeratungsbogenzuDatumRequest();
            inValue.getBeratungsbogenzuDatum = getBeratungsbogenzuDatum1;
            getBeratungsbogenzuDatumResponse retVal = ((AgenturServicePortType)(this)).getBeratungsbogenzuDatum(inValue);
            return retVal.getBeratungsbogenzuDatumResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getBeratungsbogenzuDatumResponse> AgenturServicePortType.getBeratungsbogenzuDatumAsync(getBeratungsbogenzuDatumRequest request) {
            return base.Channel.getBeratungsbogenzuDatumAsync(request);
        }
        
        public System.Threading.Tasks.Task<getBeratungsbogenzuDatumResponse> getBeratungsbogenzuDatumAsync(getBeratungsbogenzuDatumRequestType getBeratungsbogenzuDatum) {
            getBeratungsbogenzuDatumRequest inValue = new getBeratungsbogenzuDatumRequest();
            inValue.getBeratungsbogenzuDatum = getBeratungsbogenzuDatum;
            return ((AgenturServicePortType)(this)).getBeratungsbogenzuDatumAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getVersandBemerkzuDatumResponse AgenturServicePortType.getVersandBemerkzuDatum(getVersandBemerkzuDatumRequest request) {
            return base.Channel.getVersandBemerkzuDatum(request);
        }
        
        public getVersandBemerkzuDatumResponseType getVersandBemerkzuDatum(getVersandBemerkzuDatumRequestType getVersandBemerkzuDatum1) {
            getVersandBemerkzuDatumRequest inValue = new getVersandBemerkzuDatumRequest();
            inValue.getVersandBemerkzuDatum = getVersandBemerkzuDatum1;
            getVersandBemerkzuDatumResponse retVal = ((AgenturServicePortType)(this)).getVersandBemerkzuDatum(inValue);
            return retVal.getVersandBemerkzuDatumResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getVersandBemerkzuDatumResponse> AgenturServicePortType.getVersandBemerkzuDatumAsync(getVersandBemerkzuDatumRequest request) {
            return base.Channel.getVersandBemerkzuDatumAsync(request);
        }
        
        public System.Threading.Tasks.Task<getVersandBemerkzuDatumResponse> getVersandBemerkzuDatumAsync(getVersandBemerkzuDatumRequestType getVersandBemerkzuDatum) {
            getVersandBemerkzuDatumRequest inValue = new getVersandBemerkzuDatumRequest();
            inValue.getVersandBemerkzuDatum = getVersandBemerkzuDatum;
            return ((AgenturServicePortType)(this)).getVersandBemerkzuDatumAsync(inValue);
        }
    }
}
