/*
 * Extends BT_EnumVersicherungssummeOderLeistungBasis with the single item Leistungsbeispiel, built
 * anew on every read. GetEnumItem returns it when the input equals its Wert string form and
 * otherwise returns whatever the base lookup gives.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Unfall {
	[BT_EnumKlasse()]
	public class BT_EnumVersicherungssummeOderLeistungErweitert : BT_EnumVersicherungssummeOderLeistungBasis {

		public static BT_EnumVersicherungssummeOderLeistungErweitert Leistungsbeispiel { 
			get { 
				return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Leistungsbeispiel, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; 
			} 
		}
		
		public static new BT_EnumItem GetEnumItem(string enumItem) {
			if (enumItem == Leistungsbeispiel.Wert.ToString())
				return Leistungsbeispiel;

			return BT_EnumVersicherungssummeOderLeistungBasis.GetEnumItem(enumItem);
		}
	}
}
