/*
 * Serializable record that pairs a numeric Agenturnummer with an Agenturname, and gives each new
 * instance a fresh random _id.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service
{
  [DataContract]
  public class Anal_DealerData
  {
    [DataMember]
    public System.Guid _id { get; set; }
    [DataMember]
    public decimal Agenturnummer { get; set; }
    [DataMember]
    public string Agenturname { get; set; }
    public Anal_DealerData()
    {
      _id = Guid.NewGuid();
    }
  }
}
