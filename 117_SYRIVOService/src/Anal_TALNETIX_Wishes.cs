/*
 * Serializable record that ties a Sparte name to a BT_Enumerationen.Statusampel value and a
 * LoesungGewuenscht flag, identified by a fresh random _id.
 */
using System;
using System.Runtime.Serialization;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Service
{
  [DataContract]
  public class Anal_TALNETIX_Wishes
  {
    [DataMember]
    public System.Guid _id { get; set; }
    [DataMember]
    public string Sparte { get; set; }
    [DataMember]
    public BT_Enumerationen.Statusampel Ampel { get; set; }
    [DataMember]
    public Boolean LoesungGewuenscht { get; set; }
    public Anal_TALNETIX_Wishes()
    {
      _id = Guid.NewGuid();
    }
  }
}
