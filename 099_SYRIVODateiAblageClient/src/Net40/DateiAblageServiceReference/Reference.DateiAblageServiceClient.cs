namespace SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateiInfo", Namespace="http://www.versicherer.example/bt/2015/03/DateiAblage")]
    public class DateiInfo : object, System.ComponentModel.INotifyPropertyChanged, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] DateiField;
        
        private string IdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Datei {
            get {
                return this.DateiField;
            }
            set {
                if ((object.ReferenceEquals(this.DateiField, value) != true)) {
                    this.DateiField = value;
                    this.RaisePropertyChanged("Datei");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public interface DateiAblageServiceChannel : DateiAblageService, System.ServiceModel.IClientChannel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DateiAblageServiceClient : System.ServiceModel.ClientBase<DateiAblageService>, DateiAblageService {
        
        private BeginOperationDelegate onBeginAblegenDelegate;
        
        private EndOperationDelegate onEndAblegenDelegate;
        
        private System.Threading.SendOrPostCallback onAblegenCompletedDelegate;
        
        private BeginOperationDelegate onBeginAufnehmenDelegate;
        
        private EndOperationDelegate onEndAufnehmenDelegate;
        
        private System.Threading.SendOrPostCallback onAufnehmenCompletedDelegate;
        
        private BeginOperationDelegate onBeginExistiertDateiDelegate;
        
        private EndOperationDelegate onEndExistiertDateiDelegate;
        
        private System.Threading.SendOrPostCallback onExistiertDateiCompletedDelegate;

        public DateiAblageServiceClient() {
        }
        
        public DateiAblageServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DateiAblageServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DateiAblageServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DateiAblageServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Tritt ein, wenn der Aufruf des -Vorgangs abgeschlossen ist.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AblegenCompleted;
        
        /// <summary>
        /// Tritt ein, wenn der Aufruf des -Vorgangs abgeschlossen ist.
        /// </summary>
        public event System.EventHandler<AufnehmenCompletedEventArgs> AufnehmenCompleted;
        
        /// <summary>
        /// Tritt ein, wenn der Aufruf des -Vorgangs abgeschlossen ist.
        /// </summary>
        public event System.EventHandler<ExistiertDateiCompletedEventArgs> ExistiertDateiCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenResponse DateiAblageService.Ablegen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenRequest request) {
            return base.Channel.Ablegen(request);
        }
        
        public void Ablegen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo Datei) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenRequest inValue = new SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenRequest();
            inValue.Datei = Datei;
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenResponse retVal = ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).Ablegen(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DateiAblageService.BeginAblegen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAblegen(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAblegen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo Datei, System.AsyncCallback callback, object asyncState) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenRequest inValue = new SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenRequest();
            inValue.Datei = Datei;
            return ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).BeginAblegen(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenResponse DateiAblageService.EndAblegen(System.IAsyncResult result) {
            return base.Channel.EndAblegen(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAblegen(System.IAsyncResult result) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenResponse retVal = ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).EndAblegen(result);
        }
        
        private System.IAsyncResult OnBeginAblegen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo Datei = ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo)(inValues[0]));
            return this.BeginAblegen(Datei, callback, asyncState);
        }
        
        private object[] OnEndAblegen(System.IAsyncResult result) {
            this.EndAblegen(result);
            return null;
        }
        
        private void OnAblegenCompleted(object state) {
            if ((this.AblegenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AblegenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AblegenAsync(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo Datei) {
            this.AblegenAsync(Datei, null);
        }
        
        public void AblegenAsync(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo Datei, object userState) {
            if ((this.onBeginAblegenDelegate == null)) {
                this.onBeginAblegenDelegate = new BeginOperationDelegate(this.OnBeginAblegen);
            }
            if ((this.onEndAblegenDelegate == null)) {
                this.onEndAblegenDelegate = new EndOperationDelegate(this.OnEndAblegen);
            }
            if ((this.onAblegenCompletedDelegate == null)) {
                this.onAblegenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAblegenCompleted);
            }
            base.InvokeAsync(this.onBeginAblegenDelegate, new object[] {
                        Datei}, this.onEndAblegenDelegate, this.onAblegenCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenResponse DateiAblageService.Aufnehmen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenRequest request) {
            return base.Channel.Aufnehmen(request);
        }
        
        public SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo Aufnehmen(string Id) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenRequest inValue = new SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenRequest();
            inValue.Id = Id;
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenResponse retVal = ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).Aufnehmen(inValue);
            return retVal.Datei;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DateiAblageService.BeginAufnehmen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAufnehmen(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAufnehmen(string Id, System.AsyncCallback callback, object asyncState) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenRequest inValue = new SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenRequest();
            inValue.Id = Id;
            return ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).BeginAufnehmen(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenResponse DateiAblageService.EndAufnehmen(System.IAsyncResult result) {
            return base.Channel.EndAufnehmen(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo EndAufnehmen(System.IAsyncResult result) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenResponse retVal = ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).EndAufnehmen(result);
            return retVal.Datei;
        }
        
        private System.IAsyncResult OnBeginAufnehmen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Id = ((string)(inValues[0]));
            return this.BeginAufnehmen(Id, callback, asyncState);
        }
        
        private object[] OnEndAufnehmen(System.IAsyncResult result) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiInfo retVal = this.EndAufnehmen(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAufnehmenCompleted(object state) {
            if ((this.AufnehmenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AufnehmenCompleted(this, new AufnehmenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AufnehmenAsync(string Id) {
            this.AufnehmenAsync(Id, null);
        }
        
        public void AufnehmenAsync(string Id, object userState) {
            if ((this.onBeginAufnehmenDelegate == null)) {
                this.onBeginAufnehmenDelegate = new BeginOperationDelegate(this.OnBeginAufnehmen);
            }
            if ((this.onEndAufnehmenDelegate == null)) {
                this.onEndAufnehmenDelegate = new EndOperationDelegate(this.OnEndAufnehmen);
            }
            if ((this.onAufnehmenCompletedDelegate == null)) {
                this.onAufnehmenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAufnehmenCompleted);
            }
            base.InvokeAsync(this.onBeginAufnehmenDelegate, new object[] {
                        Id}, this.onEndAufnehmenDelegate, this.onAufnehmenCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiResponse DateiAblageService.ExistiertDatei(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiRequest request) {
            return base.Channel.ExistiertDatei(request);
        }
        
        public bool ExistiertDatei(string Id, out System.DateTime LoeschDatum, out string ProzessId) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiRequest inValue = new SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiRequest();
            inValue.Id = Id;
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiResponse retVal = ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).ExistiertDatei(inValue);
            LoeschDatum = retVal.LoeschDatum;
            ProzessId = retVal.ProzessId;
            return retVal.Existiert;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DateiAblageService.BeginExistiertDatei(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExistiertDatei(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExistiertDatei(string Id, System.AsyncCallback callback, object asyncState) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiRequest inValue = new SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiRequest();
            inValue.Id = Id;
            return ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).BeginExistiertDatei(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiResponse DateiAblageService.EndExistiertDatei(System.IAsyncResult result) {
            return base.Channel.EndExistiertDatei(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndExistiertDatei(System.IAsyncResult result, out System.DateTime LoeschDatum, out string ProzessId) {
            SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiResponse retVal = ((SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.DateiAblageService)(this)).EndExistiertDatei(result);
            LoeschDatum = retVal.LoeschDatum;
            ProzessId = retVal.ProzessId;
            return retVal.Existiert;
        }
        
        private System.IAsyncResult OnBeginExistiertDatei(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Id = ((string)(inValues[0]));
            return this.BeginExistiertDatei(Id, callback, asyncState);
        }
        
        private object[] OnEndExistiertDatei(System.IAsyncResult result) {
            System.DateTime LoeschDatum;
            string ProzessId;
            bool retVal = this.EndExistiertDatei(result, out LoeschDatum, out ProzessId);
            return new object[] {
                    LoeschDatum,
                    ProzessId,
                    retVal};
        }
        
        private void OnExistiertDateiCompleted(object state) {
            if ((this.ExistiertDateiCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExistiertDateiCompleted(this, new ExistiertDateiCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExistiertDateiAsync(string Id) {
            this.ExistiertDateiAsync(Id, null);
        }
        
        public void ExistiertDateiAsync(string Id, object userState) {
            if ((this.onBeginExistiertDateiDelegate == null)) {
                this.onBeginExistiertDateiDelegate = new BeginOperationDelegate(this.OnBeginExistiertDatei);
            }
            if ((this.onEndExistiertDateiDelegate == null)) {
                this.onEndExistiertDateiDelegate = new EndOperationDelegate(this.OnEndExistiertDatei);
            }
            if ((this.onExistiertDateiCompletedDelegate == null)) {
                this.onExistiertDateiCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExistiertDateiCompleted);
            }
            base.InvokeAsync(this.onBeginExistiertDateiDelegate, new object[] {
                        Id}, this.onEndExistiertDateiDelegate, this.onExistiertDateiCompletedDelegate, userState);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ExistiertDateiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ExistiertDateiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.DateTime LoeschDatum {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.DateTime)(this.results[0]));
            }
        }
        
        public string ProzessId {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
    }
}

#pragma warning restore 1591
namespace SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExistiertDatei", WrapperNamespace="http://www.versicherer.example/bt/2015/03/DateiAblage", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ExistiertDateiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.versicherer.example/bt/2015/03/DateiAblage", Order=0)]
        public string Id;
        
        public ExistiertDateiRequest() {
        }
        
        public ExistiertDateiRequest(string Id) {
            this.Id = Id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExistiertDateiResponse", WrapperNamespace="http://www.versicherer.example/bt/2015/03/DateiAblage", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ExistiertDateiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.versicherer.example/bt/2015/03/DateiAblage", Order=0)]
        public bool Existiert;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.versicherer.example/bt/2015/03/DateiAblage", Order=1)]
        public System.DateTime LoeschDatum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.versicherer.example/bt/2015/03/DateiAblage", Order=2)]
        public string ProzessId;
        
        public ExistiertDateiResponse() {
        }
        
        public ExistiertDateiResponse(bool Existiert, System.DateTime LoeschDatum, string ProzessId) {
            this.Existiert = Existiert;
            this.LoeschDatum = LoeschDatum;
            this.ProzessId = ProzessId;
        }
    }
}


namespace SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.versicherer.example/services/bt", ConfigurationName="DateiAblageServiceReference.DateiAblageService")]
    public interface DateiAblageService {
        
        // CODEGEN: Der Nachrichtenvertrag (WSDL-Vorgang „Ablegen“) wird nicht mit dem Nachrichtenparameter „Datei“ codiert.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/services/bt/DateiAblageService/Ablegen", ReplyAction="http://www.versicherer.example/services/bt/DateiAblageService/AblegenResponse")]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenResponse Ablegen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.versicherer.example/services/bt/DateiAblageService/Ablegen", ReplyAction="http://www.versicherer.example/services/bt/DateiAblageService/AblegenResponse")]
        System.IAsyncResult BeginAblegen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenRequest request, System.AsyncCallback callback, object asyncState);
        
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AblegenResponse EndAblegen(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/services/bt/DateiAblageService/Aufnehmen", ReplyAction="http://www.versicherer.example/services/bt/DateiAblageService/AufnehmenResponse")]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenResponse Aufnehmen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.versicherer.example/services/bt/DateiAblageService/Aufnehmen", ReplyAction="http://www.versicherer.example/services/bt/DateiAblageService/AufnehmenResponse")]
        System.IAsyncResult BeginAufnehmen(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenRequest request, System.AsyncCallback callback, object asyncState);
        
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.AufnehmenResponse EndAufnehmen(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.versicherer.example/services/bt/DateiAblageService/ExistiertDatei", ReplyAction="http://www.versicherer.example/services/bt/DateiAblageService/ExistiertDateiResponse")]
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiResponse ExistiertDatei(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.versicherer.example/services/bt/DateiAblageService/ExistiertDatei", ReplyAction="http://www.versicherer.example/services/bt/DateiAblageService/ExistiertDateiResponse")]
        System.IAsyncResult BeginExistiertDatei(SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiRequest request, System.AsyncCallback callback, object asyncState);
        
        SYRIVO.DateiAblage.Client.Net40.DateiAblageServiceReference.ExistiertDateiResponse EndExistiertDatei(System.IAsyncResult result);
    }
}
