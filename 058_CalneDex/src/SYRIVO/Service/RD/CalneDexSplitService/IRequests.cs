/*
 * Request contracts for validate and split, each carrying only the XML document.
 */
using System.Xml.Linq;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  public interface IValidateRequest
  { 
    XElement BiPROXml { get; set; }
  }

  public interface ISplitRequest
  { 
    XElement BiPROXml { get; set; }
  }
}
