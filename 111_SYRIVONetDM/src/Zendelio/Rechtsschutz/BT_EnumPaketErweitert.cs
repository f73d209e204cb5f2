/*
 * Adds six package values to the Paket enumeration and resolves strings to them ahead of the base
 * set. Each static property creates a new instance with a BT_STE_PaketErweitert member as Wert and
 * that enum type as EnumTyp. GetEnumItem tests the input against each property's Wert text in turn
 * and defers to BT_EnumPaketBasis when none fits.
 */
#region using directives

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Xml.Serialization;

#endregion

// ReSharper disable CheckNamespace
namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Liste der BiPRO Paketen in der Version 1.0
    /// </summary>
    [BT_EnumKlasse()]
    public class BT_EnumPaketErweitert : BT_EnumPaketBasis
    {
        public static BT_EnumPaketErweitert PrivatBerufsUndVerkehrsrechtsschutzversicherung_ECO
        {
            get
            {
                BT_EnumPaketErweitert e = new BT_EnumPaketErweitert();
                e.Wert = BT_STE_PaketErweitert.PrivatBerufsUndVerkehrsrechtsschutzversicherung_ECO;
                e.EnumTyp = typeof(BT_STE_PaketErweitert);
                return e;
            }
        }

        public static BT_EnumPaketErweitert PrivatBerufsUndVerkehrsrechtsschutzversicherung_TOP
        {
            get
            {
                BT_EnumPaketErweitert e = new BT_EnumPaketErweitert();
                e.Wert = BT_STE_PaketErweitert.PrivatBerufsUndVerkehrsrechtsschutzversicherung_TOP;
                e.EnumTyp = typeof(BT_STE_PaketErweitert);
                return e;
            }
        }

        /// <summary>
        /// The property is named NRVPlus but its Wert is BT_STE_PaketErweitert.JALVELINPlus, so its
        /// string form and any lookup use that member's text, not the property name.
        /// </summary>
        public static BT_EnumPaketErweitert NRVPlus
        {
            get
            {
                BT_EnumPaketErweitert e = new BT_EnumPaketErweitert();
                e.Wert = BT_STE_PaketErweitert.JALVELINPlus;
                e.EnumTyp = typeof(BT_STE_PaketErweitert);
                return e;
            }
        }

        public static BT_EnumPaketErweitert Ab50
        {
            get
            {
                BT_EnumPaketErweitert e = new BT_EnumPaketErweitert();
                e.Wert = BT_STE_PaketErweitert.Ab50;
                e.EnumTyp = typeof(BT_STE_PaketErweitert);
                return e;
            }
        }

        public static BT_EnumPaketErweitert ZuVerkehrsRS
        {
            get
            {
                BT_EnumPaketErweitert e = new BT_EnumPaketErweitert();
                e.Wert = BT_STE_PaketErweitert.ZuVerkehrsRS;
                e.EnumTyp = typeof(BT_STE_PaketErweitert);
                return e;
            }
        }

        public static BT_EnumPaketErweitert ZuPrivatBerufsRS
        {
            get
            {
                BT_EnumPaketErweitert e = new BT_EnumPaketErweitert();
                e.Wert = BT_STE_PaketErweitert.ZuPrivatBerufsRS;
                e.EnumTyp = typeof(BT_STE_PaketErweitert);
                return e;
            }
        }

        /// <summary>
        /// Each check builds a throwaway instance just to read its Wert, and a hit returns a
        /// further new instance. Matching is exact and case-sensitive, and the first equal text
        /// wins.
        /// </summary>
        public new static BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == BT_EnumPaketErweitert.PrivatBerufsUndVerkehrsrechtsschutzversicherung_ECO.Wert.ToString()) return PrivatBerufsUndVerkehrsrechtsschutzversicherung_ECO;
            if (enumItem == BT_EnumPaketErweitert.PrivatBerufsUndVerkehrsrechtsschutzversicherung_TOP.Wert.ToString()) return PrivatBerufsUndVerkehrsrechtsschutzversicherung_TOP;
            // This matches the text of BT_STE_PaketErweitert.JALVELINPlus, since that is the Wert
            // that NRVPlus carries.
            if (enumItem == BT_EnumPaketErweitert.NRVPlus.Wert.ToString()) return NRVPlus;
            if (enumItem == BT_EnumPaketErweitert.Ab50.Wert.ToString()) return Ab50;
            if (enumItem == BT_EnumPaketErweitert.ZuVerkehrsRS.Wert.ToString()) return ZuVerkehrsRS;
            if (enumItem == BT_EnumPaketErweitert.ZuPrivatBerufsRS.Wert.ToString()) return ZuPrivatBerufsRS;
            
            // Unmatched input, null included, goes on to the base lookup, and its result is
            // returned as is.
            return BT_EnumPaketBasis.GetEnumItem(enumItem);
        }
    }
}
