/*
 * Request contracts for fetching a host file; each pairs the application's XML with one
 * application item. GetHostFileRequest carries the host item, and GetHostFileRequestNeu carries
 * the full InsuranceApplicationItem. Both keep their values in private fields exposed as data
 * members. Their two-argument constructors only store what they receive, nulls included.
 */
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  public interface IGetHostFileRequest
  {
    InsuranceApplicationItemHost ApplicationItem { get; set; }
    System.Xml.Linq.XElement BiPROXml { get; set; }
  }

  [DataContract()]
  [KnownType(typeof(IGetHostFileRequest))]
  public class GetHostFileRequest : IGetHostFileRequest
  {
    /// <summary>
    /// Leaves both the XML and the item null until the properties are set.
    /// </summary>
    public GetHostFileRequest() {}

    public GetHostFileRequest(XElement BiproXml, InsuranceApplicationItemHost ApplicationItem)
    {
      biproelement = BiproXml;
      m_applicationItem = ApplicationItem;
    }

    private XElement biproelement;
    private InsuranceApplicationItemHost m_applicationItem;

    [DataMember()]
    public XElement BiPROXml
    {
      get { return biproelement; }
      set { biproelement = value; }
    }

    [DataMember()]
    public InsuranceApplicationItemHost ApplicationItem
    {
      get { return m_applicationItem; }
      set { m_applicationItem = value; }
    }
  }


  /// <summary>
  /// Although this interface is named Alt, GetHostFileRequestNeu implements it, and its
  /// ApplicationItem is the InsuranceApplicationItem type rather than the host item.
  /// </summary>
  public interface IGetHostFileRequestAlt
  {
    InsuranceApplicationItem ApplicationItem { get; set; }
    System.Xml.Linq.XElement BiPROXml { get; set; }
  }

  [DataContract()]
  [KnownType(typeof(IGetHostFileRequestAlt))]
  public class GetHostFileRequestNeu : IGetHostFileRequestAlt
  {
    public GetHostFileRequestNeu() { }

    public GetHostFileRequestNeu(XElement BiproXml, InsuranceApplicationItem ApplicationItem)
    {
      biproelement = BiproXml;
      m_applicationItem = ApplicationItem;
    }

    private XElement biproelement;
    private InsuranceApplicationItem m_applicationItem;

    [DataMember()]
    public XElement BiPROXml
    {
      get { return biproelement; }
      set { biproelement = value; }
    }

    [DataMember()]
    public InsuranceApplicationItem ApplicationItem
    {
      get { return m_applicationItem; }
      set { m_applicationItem = value; }
    }
  }
}
