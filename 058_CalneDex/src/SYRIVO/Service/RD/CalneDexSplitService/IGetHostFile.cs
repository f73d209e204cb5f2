namespace SYRIVO.Service.RD.CalneDexSplitService
{
  // The contracts of the host-file request and response. They are declared in GetHostFileRequest.cs and
  // GetHostFileResponse.cs, which stay out of the build: the classes there repeat those of
  // CalneDexSplitService.cs, whose shapes (Result, the item types of GetHostFile/GetHostFileNeu) the
  // service uses.

  /// <summary>
  /// Request shape that pairs the XML with a host-specific item.
  /// </summary>
  public interface IGetHostFileRequest
  {
    InsuranceApplicationItemHost ApplicationItem { get; set; }
    System.Xml.Linq.XElement BiPROXml { get; set; }
  }

  /// <summary>
  /// Same shape as IGetHostFileRequest but with the general InsuranceApplicationItem.
  /// </summary>
  public interface IGetHostFileRequestAlt
  {
    InsuranceApplicationItem ApplicationItem { get; set; }
    System.Xml.Linq.XElement BiPROXml { get; set; }
  }

  public interface IGetHostFileResponse
  {
    byte[] DatFile { get; set; }
  }
}
