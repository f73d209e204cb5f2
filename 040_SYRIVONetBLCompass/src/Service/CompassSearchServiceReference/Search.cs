namespace SYRIVO.Net.BL.Compass.Service.CompassSearchServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.compass.example/", ConfigurationName="CompassSearchServiceReference.Search")]
    public interface Search {
        
        [System.ServiceModel.FaultContractAttribute(typeof(SYRIVO.Net.BL.Compass.Service.CompassSearchServiceReference.CompassWebserviceException), Action="", Name="CompassWebserviceException")]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SYRIVO.Net.BL.Compass.Service.CompassSearchServiceReference.searchApplicationResponse searchApplication(SYRIVO.Net.BL.Compass.Service.CompassSearchServiceReference.searchApplicationRequest request);
    }
}
