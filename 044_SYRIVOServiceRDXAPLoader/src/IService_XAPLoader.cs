/*
 * WCF service contract with a single operation that returns the list of XAP file names and
 * versions.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SYRIVO.Service.RD.XAPLoader
{
  [ServiceContract]
  public interface IService_XAPLoader
  {
    [OperationContract]
    XAPFiles GetXAPList();
  }

}
