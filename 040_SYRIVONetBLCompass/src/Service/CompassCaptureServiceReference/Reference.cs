namespace SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="userAction", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class userActionRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string screenID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string screenCommand;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string question;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("valueID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] valueID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] value;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute("unit", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] unit;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionKey;
        
        public userActionRequest() {
        }
        
        public userActionRequest(string screenID, string screenCommand, string question, string[] valueID, string[] value, string[] unit, string sessionKey) {
            this.screenID = screenID;
            this.screenCommand = screenCommand;
            this.question = question;
            this.valueID = valueID;
            this.value = value;
            this.unit = unit;
            this.sessionKey = sessionKey;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CaptureClient : System.ServiceModel.ClientBase<SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture>, SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture {
        
        public CaptureClient() {
        }
        
        public CaptureClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CaptureClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CaptureClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CaptureClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startSessionResponse SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture.startSession(SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startSessionRequest request) {
            return base.Channel.startSession(request);
        }
        
        public string startSession(string systemID, string subSystemID) {
            SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startSessionRequest inValue = new SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startSessionRequest();
            inValue.systemID = systemID;
            inValue.subSystemID = subSystemID;
            SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startSessionResponse retVal = ((SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture)(this)).startSession(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.stopSessionResponse SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture.stopSession(SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.stopSessionRequest request) {
            return base.Channel.stopSession(request);
        }
        
        public string stopSession(string sessionKey) {
            SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.stopSessionRequest inValue = new SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.stopSessionRequest();
            inValue.sessionKey = sessionKey;
            SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.stopSessionResponse retVal = ((SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture)(this)).stopSession(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startCaptureResponse SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture.startCapture(SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startCaptureRequest request) {
            return base.Channel.startCapture(request);
        }
        
        public string startCapture(string caseSourceReference, string language, string sourceType, int loggingArea, bool checkCaseData, string caseDestinationReference, string sessionKey) {
            SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startCaptureRequest inValue = new SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startCaptureRequest();
            inValue.caseSourceReference = caseSourceReference;
            inValue.language = language;
            inValue.sourceType = sourceType;
            inValue.loggingArea = loggingArea;
            inValue.checkCaseData = checkCaseData;
            inValue.caseDestinationReference = caseDestinationReference;
            inValue.sessionKey = sessionKey;
            SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startCaptureResponse retVal = ((SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture)(this)).startCapture(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.userActionResponse SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture.userAction(SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.userActionRequest request) {
            return base.Channel.userAction(request);
        }
        
        public string userAction(string screenID, string screenCommand, string question, string[] valueID, string[] value, string[] unit, string sessionKey) {
            SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.userActionRequest inValue = new SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.userActionRequest();
            inValue.screenID = screenID;
            inValue.screenCommand = screenCommand;
            inValue.question = question;
            inValue.valueID = valueID;
            inValue.value = value;
            inValue.unit = unit;
            inValue.sessionKey = sessionKey;
            SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.userActionResponse retVal = ((SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture)(this)).userAction(inValue);
            return retVal.@return;
        }
    }
}
