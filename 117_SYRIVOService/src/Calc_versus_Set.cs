/*
 * Serializable holder of a calculated value, a manual value and the calculated value recorded when
 * the manual one was set, plus two flags. Nothing here compares the values or updates the flags.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service
{
  [DataContract]
  public class Calc_versus_Set
  {
    [DataMember]
    public Boolean IsManual { get; set; }
    [DataMember]
    public Boolean IsCalcChangedSinceManual { get; set; }
    [DataMember]
    public decimal CalcVal { get; set; }
    [DataMember]
    public decimal CalcVal_BeforeManValSet { get; set; }
    [DataMember]
    public decimal ManVal { get; set; }
    public Calc_versus_Set()
    {
      IsManual = false;
      IsCalcChangedSinceManual = false;
    }
  }
}
