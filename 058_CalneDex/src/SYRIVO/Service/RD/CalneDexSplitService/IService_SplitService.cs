/*
 * Split service contract with validate, split and host-file operations, using the concrete request
 * and response classes. It registers the enums, the item type and the interface contracts as known
 * types so the serializer can resolve them. SplitNeu reuses Split's types, whereas GetHostFileNeu
 * takes GetHostFileRequestNeu.
 */
using System.ServiceModel;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  [ServiceContract()]
  [ServiceKnownType(typeof(Category))]
  [ServiceKnownType(typeof(HybridClassification))]
  [ServiceKnownType(typeof(InsuranceApplicationItem))]
  [ServiceKnownType(typeof(OrderClassification))]
  [ServiceKnownType(typeof(IValidateResponse))]
  [ServiceKnownType(typeof(IValidateRequest))]
  [ServiceKnownType(typeof(ISplitRequest))]
  [ServiceKnownType(typeof(ISplitResponse))]
  [ServiceKnownType(typeof(IGetHostFileRequest))]
  [ServiceKnownType(typeof(IGetHostFileRequestAlt))]
  [ServiceKnownType(typeof(IGetHostFileResponse))]
  public interface IService_SplitService
  {
    [OperationContract]
    ValidateResponse Validate(ValidateRequest request);

    [OperationContract]
    SplitResponse Split(SplitRequest request);

    [OperationContract]
    SplitResponse SplitNeu(SplitRequest request);

    [OperationContract]
    GetHostFileResponse GetHostFile(GetHostFileRequest request);

    [OperationContract]
    GetHostFileResponse GetHostFileNeu(GetHostFileRequestNeu request);
  }
}
