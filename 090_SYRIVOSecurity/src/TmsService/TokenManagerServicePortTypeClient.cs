namespace SYRIVO.Security.TmsService
{
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TokenManagerServicePortTypeClient : System.ServiceModel.ClientBase<TokenManagerServicePortType>, TokenManagerServicePortType {
        
        public TokenManagerServicePortTypeClient() {
        }
        
        public TokenManagerServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TokenManagerServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TokenManagerServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TokenManagerServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        validateTokenResponse1 TokenManagerServicePortType.validateToken(validateTokenRequest1 request) {
            return base.Channel.validateToken(request);
        }
        
        public validateTokenResponse validateToken(validateTokenRequest validateTokenRequest) {
            validateTokenRequest1 inValue = new validateTokenRequest1();
            inValue.validateTokenRequest = validateTokenRequest;
            validateTokenResponse1 retVal = ((TokenManagerServicePortType)(this)).validateToken(inValue);
            return retVal.validateTokenResponse;
        }
    }
}
