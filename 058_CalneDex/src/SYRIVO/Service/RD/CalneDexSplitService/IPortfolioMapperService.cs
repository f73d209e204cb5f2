/*
 * Service contract offering host-file, split and validate operations, each typed by request and
 * response interfaces.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  [ServiceContract()]
  public interface IPortfolioMapperService
  {

    [OperationContract()]
    IGetHostFileResponse GetHostFile(IGetHostFileRequest request);

    [OperationContract()]
    ISplitResponse Split(ISplitRequest request);

    [OperationContract()]
    IValidateResponse Validate(IValidateRequest request);
  }
}
