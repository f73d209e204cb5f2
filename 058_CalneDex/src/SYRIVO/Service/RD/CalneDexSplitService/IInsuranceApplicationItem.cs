/*
 * Contract for one item produced by splitting an application. It holds transaction and application
 * numbers, classification and category, and lists of related partner, product and
 * elementary-product ids. It also holds split XML fragments, company and inventory ids, and
 * research details.
 */
using System.Xml.Linq;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  public interface IInsuranceApplicationItem
  {

    string TransactionNumber { get; set; }

    string ApplicationNumber { get; set; }

    OrderClassification Classification { get; set; }

    HybridClassification HybridClassification { get; set; }

    System.Collections.Generic.List<string> RelatedPartnerId { get; set; }

    System.Collections.Generic.List<string> RelatedProductIds { get; set; }

    System.Collections.Generic.List<string> RelatedElementaryProductIds { get; set; }

    System.Xml.Linq.XElement SplitBipro { get; set; }

    System.Xml.Linq.XElement SplitZentatorBipro { get; set; }

    int CompanyId { get; set; }
    
    int InventoryId { get; set; }

    Category Category { get; set; }

    ResearchInformation ResearchInfo { get; set; }
  }
}
