/*
 * Client proxy for ISubmitInsuranceApplicationService built on ClientBase, which creates the
 * channel that each method forwards to. The constructors only choose how the endpoint is found:
 * from configuration, either by default or by entry name and optionally with a replacement
 * address, or from an explicit binding and address. The proxy is a communication object that the
 * caller should close when finished, or abort after a fault.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.Service.Leben.ElaService {
    
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SubmitInsuranceApplicationServiceClient : System.ServiceModel.ClientBase<ISubmitInsuranceApplicationService>, ISubmitInsuranceApplicationService {
        
        /// <remarks/>
        public SubmitInsuranceApplicationServiceClient() {
        }
        
        /// <remarks/>
        public SubmitInsuranceApplicationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public SubmitInsuranceApplicationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SubmitInsuranceApplicationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SubmitInsuranceApplicationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public SYRIVO.Net.Service.Leben.ElaService.ServiceResultReply SubmitData(SYRIVO.Net.Service.Leben.ElaService.InsuranceApplicationDto data) {
            // Passes data through unchanged, null included. Faults and communication exceptions
            // from the channel propagate to the caller.
            return base.Channel.SubmitData(data);
        }
        
        /// <remarks/>
        public bool IsAlive() {
            // Same forwarding, with no arguments.
            return base.Channel.IsAlive();
        }
    }
}

#pragma warning restore 1591
