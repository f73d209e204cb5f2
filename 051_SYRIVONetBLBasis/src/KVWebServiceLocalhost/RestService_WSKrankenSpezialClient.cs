namespace SYRIVO.Net.BL.Basis.KVWebServiceLocalhost {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RestService_WSKrankenSpezialClient : System.ServiceModel.ClientBase<IRestService_WSKrankenSpezial>, IRestService_WSKrankenSpezial {
        
        public RestService_WSKrankenSpezialClient() {
        }
        
        public RestService_WSKrankenSpezialClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RestService_WSKrankenSpezialClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RestService_WSKrankenSpezialClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RestService_WSKrankenSpezialClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public object Pflegekosten(PflegeAppRequest _pflegeRequest) {
            return base.Channel.Pflegekosten(_pflegeRequest);
        }
    }
}
