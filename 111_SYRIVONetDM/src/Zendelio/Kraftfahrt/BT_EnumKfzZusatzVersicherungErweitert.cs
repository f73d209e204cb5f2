/*
 * Extends BT_EnumKfzZusatzVersicherungBasis with ten further values. Every static property builds
 * a fresh item with a BT_STE_KfzZusatzVersicherungErweitert member in Wert and that enum's type in
 * EnumTyp. GetEnumItem walks these values in declaration order, comparing the incoming string with
 * each value's string form, and hands anything unmatched to the base class lookup. No item is
 * cached, so callers that need to compare items should compare their Wert rather than their
 * references.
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
    public class BT_EnumKfzZusatzVersicherungErweitert : BT_EnumKfzZusatzVersicherungBasis
    {
        /// <summary>
        /// Each read returns a separate object, so changes made to one returned item do not reach
        /// later reads of SchutzBrief.
        /// </summary>
        public static BT_EnumKfzZusatzVersicherungErweitert SchutzBrief
        {
            get
            {
                // Wert and EnumTyp are both assigned here because the constructor used sets
                // neither in its own body.
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.SchutzBrief;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert AuslandPlus
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.AuslandPlus;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert RabattSchutzKH
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.RabattSchutzKH;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert KaskoPlus
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.KaskoPlus;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert GAPDeckung
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.GAPDeckung;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert FahrerSchutz
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.FahrerSchutz;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert Unfallhilfe
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.Unfallhilfe;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert SofortServiceUnfall
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.SofortServiceUnfall;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert FreieWerkstattwahl
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.FreieWerkstattwahl;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }
        public static BT_EnumKfzZusatzVersicherungErweitert RabattSchutzKV
        {
            get
            {
                BT_EnumKfzZusatzVersicherungErweitert enumWert = new BT_EnumKfzZusatzVersicherungErweitert();
                enumWert.Wert = BT_STE_KfzZusatzVersicherungErweitert.RabattSchutzKV;
                enumWert.EnumTyp = typeof(BT_STE_KfzZusatzVersicherungErweitert);
                return enumWert;
            }
        }

        /// <summary>
        /// Declared with new, so it hides rather than overrides the base static method; code
        /// calling BT_EnumKfzZusatzVersicherungBasis.GetEnumItem directly runs only the base
        /// lookup. The return type is BT_EnumItem, so callers wanting this class must cast.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // Tests run top to bottom and the first equal string wins. Equality is ordinal and
            // case-sensitive, so a string that differs from a value's string form only in letter
            // case is not matched here.
            if (enumItem == SchutzBrief.Wert.ToString())
            {
                return SchutzBrief;
            }
            else
            if (enumItem == AuslandPlus.Wert.ToString())
            {
                return AuslandPlus;
            }
            else
            if (enumItem == RabattSchutzKH.Wert.ToString())
            {
                return RabattSchutzKH;
            }
            else
            if (enumItem == KaskoPlus.Wert.ToString())
            {
                return KaskoPlus;
            }
            else
            if (enumItem == GAPDeckung.Wert.ToString())
            {
                return GAPDeckung;
            }
            else
            if (enumItem == FahrerSchutz.Wert.ToString())
            {
                return FahrerSchutz;
            }
            else
            if (enumItem == Unfallhilfe.Wert.ToString())
            {
                return Unfallhilfe;
            }
            else
            if (enumItem == SofortServiceUnfall.Wert.ToString())
            {
                return SofortServiceUnfall;
            }
            else
            if (enumItem == FreieWerkstattwahl.Wert.ToString())
            {
                return FreieWerkstattwahl;
            }
            else
            if (enumItem == RabattSchutzKV.Wert.ToString())
            {
                // As the last test, a string matching RabattSchutzKV builds ten items during the
                // comparisons and an eleventh for the return value.
                return RabattSchutzKV;
            }
            else
            {
                // A null or unknown string ends up here after all ten items were built for
                // comparison. What comes back is decided by the base class and need not be an
                // instance of this class.
                return BT_EnumKfzZusatzVersicherungBasis.GetEnumItem(enumItem);
            }
        }

        /// <summary>
        /// Used by every static property above; only the properties give the new item its Wert and
        /// EnumTyp.
        /// </summary>
        public BT_EnumKfzZusatzVersicherungErweitert() : base ()
        {
        }
    }
}
