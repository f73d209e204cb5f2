/*
 * Adds a PremiumBU item to those of BT_EnumUnfaehigkeitsZusatzAuspraegungBasis, with a lookup that
 * recognizes it before falling back to the base lookup.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben {

    ///<summary>
    ///Auspraegungen, die das im Bipro definierte Verhalten erweitern.
    ///</summary>
  [SYRIVO.Net.Global.Serialisierung.BT_EnumKlasse]
  public class BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert : BT_EnumUnfaehigkeitsZusatzAuspraegungBasis {
        /// <summary>
        /// Each read builds a new instance.
        /// </summary>
        public static BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert PremiumBU { get { return new BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert() { Wert = BT_STE_UnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU, EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzAuspraegungErweitert) }; } }
    public static new Basis.BT_EnumItem GetEnumItem(string enumItem) {
      // Compares with the text of the PremiumBU value; any other string, null included, goes to
      // the base GetEnumItem.
      if (enumItem == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU.Wert.ToString()) { return BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU; }
      else { return BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.GetEnumItem(enumItem); }
    }
  }
}
