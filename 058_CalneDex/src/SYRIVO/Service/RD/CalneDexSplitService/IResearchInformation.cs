/*
 * Exposes a nullable research state, so the state may be absent.
 */
namespace SYRIVO.Service.RD.CalneDexSplitService
{
  public interface IResearchInformation
  {
    ApprovedAndResearchState? ResearchState { get; set; }
  }
}
