/*
 * Outcome of an approval: approved with research, approved without research, or failed.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  [DataContract]
  public enum ApprovedAndResearchState
  {
    [EnumMember]
    ApprovedWithResearch,
    [EnumMember]
    ApprovedWithoutResearch,
    [EnumMember]
    ApprovingFailed
  }
}
