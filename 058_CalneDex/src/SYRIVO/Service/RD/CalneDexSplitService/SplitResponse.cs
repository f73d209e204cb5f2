/*
 * Split result contract: result items, additional files, a success flag and a message, all
 * serialized as data members.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  [DataContract()]
  [KnownType(typeof(ISplitResponse))]
  public class SplitResponse : ISplitResponse
  {
    public SplitResponse()
    {
      // The data contract serializer does not run this constructor, so the empty list is
      // guaranteed only for instances created in code; AdditionalFiles starts null.
      InsuraceApplicationItems = new List<InsuranceApplicationItem>();
    }

    [DataMember()]
    public System.Collections.Generic.List<InsuranceApplicationItem> InsuraceApplicationItems { get; set; }

    [DataMember()]
    public System.Collections.Generic.List<Byte[]> AdditionalFiles { get; set; }

    [DataMember()]
    public bool SplittingOK { get; set; }

    [DataMember()]
    public string Message { get; set; }
  }
}
