using System.ServiceModel;
using SYRIVO.Service;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM;

#line hidden
namespace SYRIVO.Net.Service.Leben.SV
{
   [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
   [ServiceContract(ConfigurationName="SV.ISV_offlineHlper")]
   public interface ISV_offlineHlper
   {
      [OperationContract(Action="http://tempuri.org/ISV_offlineHlper/SendMail", ReplyAction="http://tempuri.org/ISV_offlineHlper/SendMailResponse")]
      string SendMail(string msg);
   }
}
