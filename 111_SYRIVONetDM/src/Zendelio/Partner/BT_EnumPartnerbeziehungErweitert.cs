/*
 * Extends the BT_EnumPartnerbeziehungBasis items with two further codes. Each static property
 * returns a new item that carries its BT_STE_PartnerbeziehungErweitert value as Wert and that enum
 * type as EnumTyp. GetEnumItem matches the text case-sensitively against the string form of each
 * Wert and falls back to the hidden base lookup for everything else.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global.Serialisierung;

    [BT_EnumKlasse()]
    public class BT_EnumPartnerbeziehungErweitert : BT_EnumPartnerbeziehungBasis
    {
        public static BT_EnumPartnerbeziehungErweitert Dienststelle_90
        {
            get
            {
                return new BT_EnumPartnerbeziehungErweitert() { Wert = BT_STE_PartnerbeziehungErweitert.Dienststelle_90, EnumTyp = typeof(BT_STE_PartnerbeziehungErweitert) };
            }
        }
        public static BT_EnumPartnerbeziehungErweitert Kooperationspartner_91
        {
            get
            {
                return new BT_EnumPartnerbeziehungErweitert() { Wert = BT_STE_PartnerbeziehungErweitert.Kooperationspartner_91, EnumTyp = typeof(BT_STE_PartnerbeziehungErweitert) };
            }
        }
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == Dienststelle_90.Wert.ToString()) { return Dienststelle_90; }
            if (enumItem == Kooperationspartner_91.Wert.ToString()) { return Kooperationspartner_91; }
            return BT_EnumPartnerbeziehungBasis.GetEnumItem(enumItem);
        }
    }
}
