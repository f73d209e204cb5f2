using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace SYRIVO.Net.BL.Basis.ElaService
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://www.versicherer.example/ZentatorDotNet/WcfServices", ConfigurationName = "ElaService.ISubmitInsuranceApplicationService")]
    public interface ISubmitInsuranceApplicationService
    {
        [OperationContractAttribute(Action = "http://www.versicherer.example/ZentatorDotNet/WcfServices/ISubmitInsuranceApplicationService/SubmitData", ReplyAction = "http://www.versicherer.example/ZentatorDotNet/WcfServices/ISubmitInsuranceApplicationService/SubmitDataResponse")]
        ServiceResultReply SubmitData(InsuranceApplicationDto data);

        [OperationContractAttribute(Action = "http://www.versicherer.example/ZentatorDotNet/WcfServices/ISubmitInsuranceApplicationService/IsValid", ReplyAction = "http://www.versicherer.example/ZentatorDotNet/WcfServices/ISubmitInsuranceApplicationService/IsValidResponse")]
        System.String IsValid();
    }
}
