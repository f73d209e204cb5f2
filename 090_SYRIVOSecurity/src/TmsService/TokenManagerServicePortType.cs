namespace SYRIVO.Security.TmsService {
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    /// <summary>Specialized TokenManagerServicePortType.</summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://services.insurer.example/TokenManager", ConfigurationName = "TmsService.TokenManagerServicePortType")]
    public interface TokenManagerServicePortType {
        /// <summary>Gets called when validate_token gets called.</summary>
        [XmlSerializerFormat(SupportFaults=true)]
        [OperationContract(Action="urn:validateToken", ReplyAction="http://services.insurer.example/TokenManager/ValidateTokenPortType/validateTokenResponse")]
        validateTokenResponse1 validateToken(validateTokenRequest1 request);
    } // interface TokenManagerServicePortType
} // namespace SYRIVO.Security.TmsService
