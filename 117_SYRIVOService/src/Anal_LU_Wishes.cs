/*
 * Serializable set of decimal values under lettered codes A_1 to E_3, plus
 * ProdukteMitOhneGesundheitsfragen. Each is stored as a plain number, with no range checks or
 * relations between members enforced here, so the class only stores and transfers them.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service
{
  [DataContract]
  public class Anal_LU_Wishes
  {
    [DataMember]
    public System.Guid _id { get; set; }
    [DataMember]
    public decimal A_1_Risikoprofil { get; set; }
    [DataMember]
    public decimal B_1_StaatlicheFoerderung { get; set; }
    [DataMember]
    public decimal B_2_Kapitalverfügbarkeit { get; set; }
    [DataMember]
    public decimal B_3_HartzIV { get; set; }
    [DataMember]
    public decimal B_4_Vererbbarkeit { get; set; }
    [DataMember]
    public decimal C_1_StaatlicheFoerderung { get; set; }
    [DataMember]
    public decimal C_2_Rueckzahlung { get; set; }
    [DataMember]
    public decimal C_3_Preisguenstig { get; set; }
    [DataMember]
    public decimal C_4_Todesfall { get; set; }
    [DataMember]
    public decimal D_2_Preisgünstig { get; set; }
    [DataMember]
    public decimal D_3_TodUndErleben { get; set; }
    [DataMember]
    public decimal D_4_Rentenleistung { get; set; }
    [DataMember]
    public decimal E_1_U_Unterstuezung { get; set; }
    [DataMember]
    public decimal E_2_U_Kapital { get; set; }
    [DataMember]
    public decimal E_3_U_Rente { get; set; }
    [DataMember]
    public decimal ProdukteMitOhneGesundheitsfragen { get; set; }
    /// <summary>
    /// Only _id is set, and every value starts at 0 until assigned. Deserialization does not call
    /// this constructor, so _id then comes from the payload.
    /// </summary>
    public Anal_LU_Wishes()
    {
      _id = Guid.NewGuid();
    }
  }
}
