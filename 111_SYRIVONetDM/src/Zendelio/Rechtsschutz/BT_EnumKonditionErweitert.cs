/*
 * Extends the Kondition enumeration with two more values and resolves a string to one of them
 * before falling back to the base set. Each static property builds an instance whose Wert is a
 * BT_STE_KonditionErweitert member and whose EnumTyp records that enum type.
 */
#region using directives

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;

#endregion

// ReSharper disable CheckNamespace
namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Relevante Konditonen bei Kompositen, mit denen Rabatte und Zuschläge bestimmt werden. ST_Konditionen. Feld 9000
    /// </summary>
    [BT_EnumKlasse()]
    public class BT_EnumKonditionErweitert : BT_EnumKonditionBasis
    {
        /// <summary>
        /// Every read returns a new object, so two reads give two distinct instances with the same
        /// Wert.
        /// </summary>
        public static BT_EnumKonditionErweitert AllIn
        {
            get
            {
                BT_EnumKonditionErweitert e = new BT_EnumKonditionErweitert();
                e.Wert = BT_STE_KonditionErweitert.AllIn;
                e.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return e;
            }
        }

        public static BT_EnumKonditionErweitert CrossSelling
        {
            get
            {
                BT_EnumKonditionErweitert e = new BT_EnumKonditionErweitert();
                e.Wert = BT_STE_KonditionErweitert.CrossSelling;
                e.EnumTyp = typeof(BT_STE_KonditionErweitert);
                return e;
            }
        }

        /// <summary>
        /// The lookup is an exact, case-sensitive string match against the text of each Wert. Input
        /// that matches neither value, null included, goes unchanged to
        /// BT_EnumKonditionBasis.GetEnumItem.
        /// </summary>
        public new static BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == BT_EnumKonditionErweitert.AllIn.Wert.ToString()) return AllIn;
            if (enumItem == BT_EnumKonditionErweitert.CrossSelling.Wert.ToString()) return CrossSelling;
            
            return BT_EnumKonditionBasis.GetEnumItem(enumItem);
        }
    }
}
