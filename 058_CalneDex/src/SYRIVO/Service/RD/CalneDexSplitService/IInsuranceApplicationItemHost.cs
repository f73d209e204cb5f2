/*
 * Narrower item contract for host files: application and external numbers, split XML and research
 * details.
 */
using System.Xml.Linq;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  public interface IInsuranceApplicationItemHost
  {
    string ApplicationNumber { get; set; }

    string ExternalApplicationNumber { get; set; }

    string ExternalAgencyNumber { get; set; }

    System.Xml.Linq.XElement SplitBipro { get; set; }

    ResearchInformation ResearchInfo { get; set; }
  }
}
