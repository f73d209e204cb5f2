/*
 * Split request contract that keeps the XML document in a field exposed as a data member; the XML
 * constructor stores it as given.
 */
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  [DataContract()]
  [KnownType(typeof(ISplitRequest))]
  public class SplitRequest : ISplitRequest
  {
    public SplitRequest()
    {
    }

    public SplitRequest(XElement BiproXml)
    {
      biproelement = BiproXml;
    }

    private XElement biproelement;

    [DataMember()]
    public XElement BiPROXml
    {
      get
      {
        return biproelement;
      }
      set
      {
        biproelement = value;
      }
    }
  }
}
