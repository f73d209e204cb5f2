namespace SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.compass.example/", ConfigurationName="CompassCaptureServiceReference.Capture")]
    public interface Capture {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startSessionResponse startSession(SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.stopSessionResponse stopSession(SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.stopSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startCaptureResponse startCapture(SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.startCaptureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.userActionResponse userAction(SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.userActionRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CaptureChannel : SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference.Capture, System.ServiceModel.IClientChannel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="startSession", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class startSessionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string systemID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subSystemID;
        
        public startSessionRequest() {
        }
        
        public startSessionRequest(string systemID, string subSystemID) {
            this.systemID = systemID;
            this.subSystemID = subSystemID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="startSessionResponse", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class startSessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public startSessionResponse() {
        }
        
        public startSessionResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="stopSession", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class stopSessionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionKey;
        
        public stopSessionRequest() {
        }
        
        public stopSessionRequest(string sessionKey) {
            this.sessionKey = sessionKey;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="stopSessionResponse", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class stopSessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public stopSessionResponse() {
        }
        
        public stopSessionResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="startCapture", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class startCaptureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string caseSourceReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string language;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sourceType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int loggingArea;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool checkCaseData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string caseDestinationReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionKey;
        
        public startCaptureRequest() {
        }
        
        public startCaptureRequest(string caseSourceReference, string language, string sourceType, int loggingArea, bool checkCaseData, string caseDestinationReference, string sessionKey) {
            this.caseSourceReference = caseSourceReference;
            this.language = language;
            this.sourceType = sourceType;
            this.loggingArea = loggingArea;
            this.checkCaseData = checkCaseData;
            this.caseDestinationReference = caseDestinationReference;
            this.sessionKey = sessionKey;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="startCaptureResponse", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class startCaptureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public startCaptureResponse() {
        }
        
        public startCaptureResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="userActionResponse", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class userActionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public userActionResponse() {
        }
        
        public userActionResponse(string @return) {
            this.@return = @return;
        }
    }
}
