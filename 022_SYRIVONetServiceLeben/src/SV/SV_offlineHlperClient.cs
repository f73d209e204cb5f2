using System.ServiceModel;
using SYRIVO.Service;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben.SV;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Helper.Common;

#line hidden
namespace SYRIVO.Net.Service.Leben.SV
{
   [System.Diagnostics.DebuggerStepThrough]
   [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
   public class SV_offlineHlperClient : System.ServiceModel.ClientBase<SYRIVO.Net.Service.Leben.SV.ISV_offlineHlper>, SYRIVO.Net.Service.Leben.SV.ISV_offlineHlper
   {
      public SV_offlineHlperClient() { }
      public SV_offlineHlperClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
      public SV_offlineHlperClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
      public SV_offlineHlperClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
      public SV_offlineHlperClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
      public string SendMail(string msg) { return base.Channel.SendMail(msg); }
   }
}
