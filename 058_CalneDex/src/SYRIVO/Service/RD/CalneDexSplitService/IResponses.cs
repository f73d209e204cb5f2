/*
 * Response contracts: validation returns a flag and message, and splitting returns result items,
 * additional files, a success flag and a message.
 */
using System.Collections.Generic;

namespace SYRIVO.Service.RD.CalneDexSplitService
{

  public interface IValidateResponse
  {
    bool IsValid { get; set; }
    string Message { get; set; }
  }

  public interface ISplitResponse
  {
    List<InsuranceApplicationItem> InsuraceApplicationItems { get; set; }
    List<byte[]> AdditionalFiles { get; set; }
    bool SplittingOK { get; set; }
    string Message { get; set; }
  }
}
