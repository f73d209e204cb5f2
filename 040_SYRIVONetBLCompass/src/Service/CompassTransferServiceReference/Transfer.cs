namespace SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.compass.example/", ConfigurationName="CompassTransferServiceReference.Transfer")]
    public interface Transfer {
        
        [System.ServiceModel.FaultContractAttribute(typeof(SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference.CompassWebserviceException), Action="http://webservices.compass.example/Transfer/transferResult/Fault/CompassWebserviceExcepti" +
            "on", Name="CompassWebserviceException")]
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.compass.example/Transfer/transferResultRequest", ReplyAction="http://webservices.compass.example/Transfer/transferResultResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference.transferResultResponse transferResult(SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference.transferResultRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference.CompassWebserviceException), Action="http://webservices.compass.example/Transfer/transferCase/Fault/CompassWebserviceExcepti" +
            "on", Name="CompassWebserviceException")]
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.compass.example/Transfer/transferCaseRequest", ReplyAction="http://webservices.compass.example/Transfer/transferCaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference.transferCaseResponse transferCase(SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference.transferCaseRequest request);
    }
}
