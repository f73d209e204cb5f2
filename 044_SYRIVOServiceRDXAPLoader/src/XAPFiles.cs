/*
 * Holds XAP names and versions, read from XAPVersion.xml by XmlSerializer and returned to WCF
 * clients as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SYRIVO.Service.RD.XAPLoader
{
  [DataContract]
  public class XAPFiles
  {
    /// <summary>
    /// Starts empty, not null.
    /// </summary>
    private List<XAPFile> xapFilesList = new List<XAPFile>();
    [DataMember]
    public List<XAPFile> XAPFilesList
    {
      get { return xapFilesList; }
      set { xapFilesList = value; }
    }

    [DataContract]
    public class XAPFile
    {
      [DataMember]
      public String Name { get; set; }
      [DataMember]
      public String Version { get; set; }
    }
  }
}
