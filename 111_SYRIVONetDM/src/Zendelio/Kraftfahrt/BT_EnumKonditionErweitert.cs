/*
 * Extends BT_EnumKonditionBasis with sixteen further values. Each static property creates a new
 * item, sets Wert to the matching BT_STE_KonditionErweitert member and EnumTyp to that enum's
 * type, and returns it without caching. GetEnumItem is the reverse path: it compares an incoming
 * string against each value's string form in declaration order, returns a freshly built item on
 * the first match, and otherwise delegates to the base class lookup. Because items are never
 * shared, two items for the same value are distinct objects and must be compared by Wert.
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
    public class BT_EnumKonditionErweitert : BT_EnumKonditionBasis
    {
        /// <summary>
        /// Tested first in GetEnumItem, so a string matching it costs one comparison item plus the
        /// returned one.
        /// </summary>
        public static BT_EnumKonditionErweitert Mehrvertragsnachlass_MVN
        {
            get
            {
                // Wert and EnumTyp are assigned together; an item built with only the constructor
                // has neither set by this class.
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Mehrvertragsnachlass_MVN;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Sondernachlass
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Sondernachlass;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Zweitwagen
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Zweitwagen;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Familie
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Familie;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Nutzeralter
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Nutzeralter;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Einzelfahrer
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Einzelfahrer;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Einzelfahrerin
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Einzelfahrerin;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Partner
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Partner;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Mehrnutzer
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Mehrnutzer;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Garage
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Garage;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Wohneigentum
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Wohneigentum;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert MAIDAbschlag_MAID
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.MAIDAbschlag_MAID;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Wertgutachten
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Wertgutachten;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert Maklertarif
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Maklertarif;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKonditionErweitert WillkommensBonus
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.WillkommensBonus;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }
        /// <summary>
        /// Last value in declaration order, which also makes it the last one GetEnumItem tests.
        /// </summary>
        public static BT_EnumKonditionErweitert Endkunde
        {
            get
            {
                BT_EnumKonditionErweitert enumWert = new BT_EnumKonditionErweitert();
                enumWert.Wert = BT_STE_KonditionErweitert.Endkunde;
                enumWert.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return enumWert;
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base static method instead of overriding it. Static
        /// calls bind at compile time: code that calls BT_EnumKonditionBasis.GetEnumItem gets only
        /// the base lookup, not the sixteen tests here.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // Comparison uses C# string equality, which is ordinal and case-sensitive. The input
            // must match a value's string form exactly: leading or trailing spaces or a different
            // letter case make the test fail, and the search moves on.
            if (enumItem == Mehrvertragsnachlass_MVN.Wert.ToString())
            {
                // Returns another new item rather than the one built for the comparison above it,
                // so each successful lookup allocates at least two objects.
                return Mehrvertragsnachlass_MVN;
            }
            else
            if (enumItem == Sondernachlass.Wert.ToString())
            {
                return Sondernachlass;
            }
            else
            if (enumItem == Zweitwagen.Wert.ToString())
            {
                return Zweitwagen;
            }
            else
            if (enumItem == Familie.Wert.ToString())
            {
                return Familie;
            }
            else
            if (enumItem == Nutzeralter.Wert.ToString())
            {
                return Nutzeralter;
            }
            else
            if (enumItem == Einzelfahrer.Wert.ToString())
            {
                return Einzelfahrer;
            }
            else
            if (enumItem == Einzelfahrerin.Wert.ToString())
            {
                return Einzelfahrerin;
            }
            else
            if (enumItem == Partner.Wert.ToString())
            {
                return Partner;
            }
            else
            if (enumItem == Mehrnutzer.Wert.ToString())
            {
                return Mehrnutzer;
            }
            else
            if (enumItem == Garage.Wert.ToString())
            {
                return Garage;
            }
            else
            if (enumItem == Wohneigentum.Wert.ToString())
            {
                return Wohneigentum;
            }
            else
            if (enumItem == MAIDAbschlag_MAID.Wert.ToString())
            {
                return MAIDAbschlag_MAID;
            }
            else
            if (enumItem == Wertgutachten.Wert.ToString())
            {
                return Wertgutachten;
            }
            else
            if (enumItem == Maklertarif.Wert.ToString())
            {
                return Maklertarif;
            }
            else
            if (enumItem == WillkommensBonus.Wert.ToString())
            {
                // Matching WillkommensBonus builds fifteen comparison items first, one for each
                // test from Mehrvertragsnachlass_MVN down to this one.
                return WillkommensBonus;
            }
            else
            if (enumItem == Endkunde.Wert.ToString())
            {
                // A string matching Endkunde builds sixteen items during the comparisons and a
                // seventeenth as the return value. An unknown string builds all sixteen before
                // reaching the base lookup.
                return Endkunde;
            }
            else
            {
                // Reached for null or unmatched input. The base result is returned as BT_EnumItem
                // and need not be a BT_EnumKonditionErweitert, so a direct cast to this class
                // fails for any result that is not one.
                return BT_EnumKonditionBasis.GetEnumItem(enumItem);
            }
        }

        /// <summary>
        /// Runs for every property read above and sets no value itself; an item created directly by
        /// a caller gets no Wert or EnumTyp from this class until one is assigned.
        /// </summary>
        public BT_EnumKonditionErweitert() : base ()
        {
        }
    }
}
