/*
 * Serializable record with a random _id and three decimal amounts that are private but still
 * serialized, because DataMember also applies to private properties.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service
{
  [DataContract]
  public class Anal_KV_Solution_Summ
  {
    [DataMember]
    public System.Guid _id { get; set; }
    [DataMember]
    private decimal ZALRORIX_Beitrag { get; set; }
    [DataMember]
    private decimal ZALRORIX_Solution_Beitrag { get; set; }
    [DataMember]
    private decimal ZALRORIX_Alt_Solution_Beitrag { get; set; }

    public Anal_KV_Solution_Summ()
    {
      _id = Guid.NewGuid();
    }
  }
}
