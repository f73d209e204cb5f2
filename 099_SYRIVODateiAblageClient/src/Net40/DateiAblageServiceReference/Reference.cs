namespace SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference
{
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Aufnehmen", WrapperNamespace="http://www.service-host.example/bt/2015/03/DateiAblage", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AufnehmenRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.service-host.example/bt/2015/03/DateiAblage", Order=0)]
        public string Id;
        
        public AufnehmenRequest()
        {
        }
        
        public AufnehmenRequest(string Id)
        {
            this.Id = Id;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AufnehmenResponse", WrapperNamespace="http://www.service-host.example/bt/2015/03/DateiAblage", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AufnehmenResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.service-host.example/bt/2015/03/DateiAblage", Order=0)]
        public DateiInfo Datei;
        
        public AufnehmenResponse()
        {
        }
        
        public AufnehmenResponse(DateiInfo Datei)
        {
            this.Datei = Datei;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Ablegen", WrapperNamespace="http://www.service-host.example/bt/2015/03/DateiAblage", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AblegenRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.service-host.example/bt/2015/03/DateiAblage", Order=0)]
        public DateiInfo Datei;
        
        public AblegenRequest()
        {
        }
        
        public AblegenRequest(DateiInfo Datei)
        {
            this.Datei = Datei;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AblegenResponse", WrapperNamespace="http://www.service-host.example/bt/2015/03/DateiAblage", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AblegenResponse
    {
        
        public AblegenResponse()
        {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AufnehmenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        
        public AufnehmenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo)(this.results[0]));
            }
        }
    }
}
