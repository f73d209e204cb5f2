/*
 * Code list of the STE_BeitragBasis type. The data contract serializer writes each member as the
 * two-digit string in its EnumMember value. The codes skip 03, so a member's integer value differs
 * from its code: TarifbeitragOhneGesetzlichen_04 has value 2 but code "04".
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
  [Serializable]
  [XmlType(TypeName = "STE_BeitragBasis",
          Namespace = "http://www.bipro.net/namespace/datentypen")]
  [DataContract()]
  public enum BT_STE_BeitragBasis
  {
    [EnumMember(Value = "01")]
    GesamtbeitragGemaessInkl_01,
    [EnumMember(Value = "02")]
    Nettobeitrag_ZuZahlender_02,
    [EnumMember(Value = "04")]
    TarifbeitragOhneGesetzlichen_04,
    [EnumMember(Value = "05")]
    BeiFondsgebundenenDerGem_05,
    [EnumMember(Value = "06")]
    BeiFondsgebundenenDerDer_06
  }
}
