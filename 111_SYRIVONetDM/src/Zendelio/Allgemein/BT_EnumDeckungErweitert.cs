/*
 * Adds three values to the BT_EnumDeckungBasis set. GetEnumItem hides the base lookup, resolves
 * the text of these three first, and passes anything else on to the base method.
 */
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [BT_EnumKlasse]
    public partial class BT_EnumDeckungErweitert : SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumDeckungBasis
    {
       #region -------Instance-----------
        
        /// <summary>
        /// Each read builds a new instance with Wert and EnumTyp set, so two reads never share one
        /// object.
        /// </summary>
        public static BT_EnumDeckungErweitert HaftpflichtKomplettSchutz_0499 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.HaftpflichtKomplettSchutz_0499, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }
        public static BT_EnumDeckungErweitert FreierEinschluss_9999 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.FreierEinschluss_9999, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }
        public static BT_EnumDeckungErweitert UnfallRoomingInFuer_0399 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallRoomingInFuer_0399, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }
        
        //18.09.2013[Bug 111737]
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // The match uses exact, case-sensitive string equality against Wert.ToString(). The
            // first hit in this order is returned as a freshly built instance, and null or
            // unmatched text falls through to the base lookup.
            if (enumItem == BT_EnumDeckungErweitert.HaftpflichtKomplettSchutz_0499.Wert.ToString()) return BT_EnumDeckungErweitert.HaftpflichtKomplettSchutz_0499;
            if (enumItem == BT_EnumDeckungErweitert.FreierEinschluss_9999.Wert.ToString()) return BT_EnumDeckungErweitert.FreierEinschluss_9999;
            if (enumItem == BT_EnumDeckungErweitert.UnfallRoomingInFuer_0399.Wert.ToString()) return BT_EnumDeckungErweitert.UnfallRoomingInFuer_0399;
            return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumDeckungBasis.GetEnumItem(enumItem);
        }
		#endregion
    }
}
