/*
 * Declares the service contract for submitting an insurance application. SubmitData sends an
 * InsuranceApplicationDto and gets a ServiceResultReply back, and IsAlive returns only a bool. The
 * client proxy in this folder implements the same interface.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.Service.Leben.ElaService {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(Namespace="http://www.insurer.example/ZentatorDotNet/WcfServices", ConfigurationName="ElaService.ISubmitInsuranceApplicationService")]
    public interface ISubmitInsuranceApplicationService {
        
        /// <summary>
        /// The Action and ReplyAction texts are each split with "+" only to wrap them. The joined
        /// strings are what SOAP dispatch matches, so they must stay identical to the service's.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.insurer.example/ZentatorDotNet/WcfServices/ISubmitInsuranceApplicationSe" +
            "rvice/SubmitData", ReplyAction="http://www.insurer.example/ZentatorDotNet/WcfServices/ISubmitInsuranceApplicationSe" +
            "rvice/SubmitDataResponse")]
        SYRIVO.Net.Service.Leben.ElaService.ServiceResultReply SubmitData(SYRIVO.Net.Service.Leben.ElaService.InsuranceApplicationDto data);
        
        /// <summary>
        /// Sends no payload; the bool reply is the whole result.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://www.insurer.example/ZentatorDotNet/WcfServices/ISubmitInsuranceApplicationSe" +
            "rvice/IsAlive", ReplyAction="http://www.insurer.example/ZentatorDotNet/WcfServices/ISubmitInsuranceApplicationSe" +
            "rvice/IsAliveResponse")]
        bool IsAlive();
    }
}

#pragma warning restore 1591
