/*
 * Extends BT_EnumDeckungsartKHBasis with three further values. Each static property returns a
 * newly built item holding a BT_STE_DeckungsartKHErweitert member in Wert and that enum's type in
 * EnumTyp. GetEnumItem resolves a string to one of them or defers to the base class.
 */
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [BT_EnumKlasse()]
    public class BT_EnumDeckungsartKHErweitert : BT_EnumDeckungsartKHBasis
    {
        public static BT_EnumDeckungsartKHErweitert Euro100MioPauschal8MioEUR_80
        {
            get
            {
                BT_EnumDeckungsartKHErweitert enumWert = new BT_EnumDeckungsartKHErweitert();
                enumWert.Wert = BT_STE_DeckungsartKHErweitert.Euro100MioPauschal8MioEUR_80;
                enumWert.EnumTyp = typeof(BT_STE_DeckungsartKHErweitert);
                return enumWert;
            }
        }
        public static BT_EnumDeckungsartKHErweitert Euro100MioPauschal12MioJe_54
        {
            get
            {
                BT_EnumDeckungsartKHErweitert enumWert = new BT_EnumDeckungsartKHErweitert();
                enumWert.Wert = BT_STE_DeckungsartKHErweitert.Euro100MioPauschal12MioJe_54;
                enumWert.EnumTyp = typeof(BT_STE_DeckungsartKHErweitert);
                return enumWert;
            }
        }
        public static BT_EnumDeckungsartKHErweitert Euro100MioPauschal15MioJe_55
        {
            get
            {
                BT_EnumDeckungsartKHErweitert enumWert = new BT_EnumDeckungsartKHErweitert();
                enumWert.Wert = BT_STE_DeckungsartKHErweitert.Euro100MioPauschal15MioJe_55;
                enumWert.EnumTyp = typeof(BT_STE_DeckungsartKHErweitert);
                return enumWert;
            }
        }

        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // Matching compares the string form of Wert using C# string equality, which is ordinal
            // and case-sensitive. Each test reads a property and so builds an item: a string
            // matching the third value builds three items in the tests and a fourth on return.
            if (enumItem == Euro100MioPauschal8MioEUR_80.Wert.ToString())
            {
                return Euro100MioPauschal8MioEUR_80;
            }
            else
            if (enumItem == Euro100MioPauschal12MioJe_54.Wert.ToString())
            {
                return Euro100MioPauschal12MioJe_54;
            }
            else
            if (enumItem == Euro100MioPauschal15MioJe_55.Wert.ToString())
            {
                return Euro100MioPauschal15MioJe_55;
            }
            else
            {
                // Reached by a null or unrecognised string; the result then depends entirely on
                // the base lookup.
                return BT_EnumDeckungsartKHBasis.GetEnumItem(enumItem);
            }
        }

        /// <summary>
        /// Sets nothing in its own body, so the static properties assign Wert and EnumTyp.
        /// </summary>
        public BT_EnumDeckungsartKHErweitert() : base ()
        {
        }
    }
}
