/*
 * Extends the BT_EnumKinderImHaushaltBasis items with two further codes. Each static property
 * builds a new item whose Wert is the matching BT_STE_KinderImHaushaltErweitert value and whose
 * EnumTyp names that enum. GetEnumItem compares the given text case-sensitively with the string
 * form of each Wert and passes any other text to the base lookup, which it hides with new.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global.Serialisierung;

    [BT_EnumKlasse()]
    public class BT_EnumKinderImHaushaltErweitert : BT_EnumKinderImHaushaltBasis
    {
        public static BT_EnumKinderImHaushaltErweitert MindestensEinKindJuenger_10
        {
            get
            {
                return new BT_EnumKinderImHaushaltErweitert() { Wert = BT_STE_KinderImHaushaltErweitert.MindestensEinKindJuenger_10, EnumTyp = typeof(BT_STE_KinderImHaushaltErweitert) };
            }
        }
        public static BT_EnumKinderImHaushaltErweitert AlleKinder16JahreOder_11
        {
            get
            {
                return new BT_EnumKinderImHaushaltErweitert() { Wert = BT_STE_KinderImHaushaltErweitert.AlleKinder16JahreOder_11, EnumTyp = typeof(BT_STE_KinderImHaushaltErweitert) };
            }
        }

        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == MindestensEinKindJuenger_10.Wert.ToString()) { return MindestensEinKindJuenger_10; }
            if (enumItem == AlleKinder16JahreOder_11.Wert.ToString()) { return AlleKinder16JahreOder_11; }
            return BT_EnumKinderImHaushaltBasis.GetEnumItem(enumItem);
        }
    }
}
