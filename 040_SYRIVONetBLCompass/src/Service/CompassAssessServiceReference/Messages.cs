namespace SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface AssessChannel : SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.Assess, System.ServiceModel.IClientChannel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="assessCase", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class assessCaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string systemID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string caseSourceReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resultDestinationReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string language;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int loggingArea;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string checkCaseData;
        
        public assessCaseRequest() {
        }
        
        public assessCaseRequest(string systemID, string caseSourceReference, string resultDestinationReference, string language, int loggingArea, string checkCaseData) {
            this.systemID = systemID;
            this.caseSourceReference = caseSourceReference;
            this.resultDestinationReference = resultDestinationReference;
            this.language = language;
            this.loggingArea = loggingArea;
            this.checkCaseData = checkCaseData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="assessCaseResponse", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class assessCaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public assessCaseResponse() {
        }
        
        public assessCaseResponse(string @return) {
            this.@return = @return;
        }
    }
}
