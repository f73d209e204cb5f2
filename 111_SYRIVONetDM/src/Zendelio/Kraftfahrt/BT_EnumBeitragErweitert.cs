using System;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;


namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
	#region BT_EnumBeitragErweitert

	/// <summary>
	/// Sammlung der Beitragsarten nach BiPro 409. <br/>
	/// Es wird zwischen diversen Betraegen (z.B. Versicherungssteuer, Zuschlaege, etc.) und dem Jahres-Netto- sowie Brutto-Beitrag unterschieden.
	/// </summary>
	[BT_EnumKlasseAttribute]
	public class BT_EnumBeitragErweitert : BT_EnumBeitragBasis
	{
        /// <summary>
        /// Like the other enum classes, every access returns a new instance holding the enum member
        /// and its type.
        /// </summary>
        public static @BT_EnumBeitragErweitert NettoBeitragUnfallmeldestecker
        {
            get
            {
                return new @BT_EnumBeitragErweitert { Wert = BT_STE_BeitragErweitert.NettoBeitragUnfallmeldestecker, EnumTyp = typeof(BT_STE_BeitragErweitert) };
            }
        }

        public static @BT_EnumBeitragErweitert BruttoBeitragUnfallmeldestecker
        {
            get
            {
                return new @BT_EnumBeitragErweitert { Wert = BT_STE_BeitragErweitert.BruttoBeitragUnfallmeldestecker, EnumTyp = typeof(BT_STE_BeitragErweitert) };
            }
        }
		#region GetEnumItem

        /// <summary>
        /// Statische Methode, um anhand eines Strings das BT_EnumItem zu erhalten
        /// </summary>
        /// <param name="enumItem">In der BiPro-XML Datei definierter String-Wert</param>
        /// <returns>Zugehöriges BT_EnumItem</returns>
		public static new @BT_EnumItem GetEnumItem(string enumItem)
		{
             // Only these two premium types are added; the check is an ordinal, case-sensitive
             // match on the member name.
             if (enumItem == NettoBeitragUnfallmeldestecker.Wert.ToString()) 
                 return NettoBeitragUnfallmeldestecker; 
             if (enumItem == BruttoBeitragUnfallmeldestecker.Wert.ToString())
                    return BruttoBeitragUnfallmeldestecker;
            // All other premium types, e.g. the net and gross annual premium, resolve through the
            // base lookup; declared new, so calls through BT_EnumBeitragBasis bypass the two
            // checks above.
            return BT_EnumBeitragBasis.GetEnumItem(enumItem);
		}
		#endregion
	}
	#endregion
}
