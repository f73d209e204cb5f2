/*
 * Serializable result record. For AltersVorsorge, BU_Vorsorge, TodVorsorge and UnfallVorsorge it
 * holds a Gewählt, a Leistung and a Beitrag decimal, and UnfallVorsorge also has a Rente amount.
 * It also holds a Gesamt_Beitrag and three string lists of tariffs. Nothing here derives
 * Gesamt_Beitrag from the other amounts, so whoever fills the record must set it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SYRIVO.Service
{
  [DataContract]
  public class Anal_LU_Solution
  {
    [DataMember]
    public System.Guid _id { get; set; }
    [DataMember]
    public decimal AltersVorsorge_Gewählt { get; set; }
    [DataMember]
    public decimal AltersVorsorge_Leistung { get; set; }
    [DataMember]
    public decimal AltersVorsorge_Beitrag { get; set; }
    [DataMember]
    public decimal BU_Vorsorge_Gewählt { get; set; }
    [DataMember]
    public decimal BU_Vorsorge_Leistung { get; set; }
    [DataMember]
    public decimal BU_Vorsorge_Beitrag { get; set; }
    [DataMember]
    public decimal TodVorsorge_Gewählt { get; set; }
    [DataMember]
    public decimal TodVorsorge_Leistung { get; set; }
    [DataMember]
    public decimal TodVorsorge_Beitrag { get; set; }
    [DataMember]
    public decimal UnfallVorsorge_Gewählt { get; set; }
    [DataMember]
    public decimal UnfallVorsorge_Leistung { get; set; }
    [DataMember]
    public decimal UnfallVorsorge_Rente { get; set; }
    [DataMember]
    public decimal UnfallVorsorge_Beitrag { get; set; }
    [DataMember]
    public decimal Gesamt_Beitrag { get; set; }
    [DataMember]
    public List<string> AlterTarife { get; set; }
    [DataMember]
    public List<string> BU_Tarife { get; set; }
    [DataMember]
    public List<string> TodTarife { get; set; }
    /// <summary>
    /// New instances get a random _id and empty lists. DataContractSerializer does not run
    /// constructors, so after deserialization any list missing from the payload is null, not empty.
    /// </summary>
    public Anal_LU_Solution()
    {
      _id = Guid.NewGuid();
      AlterTarife = new List<string>();
      BU_Tarife = new List<string>();
      TodTarife = new List<string>();
    }
  }
}
