/*
 * Provides the four payment-frequency choices as selection entries and writes a chosen frequency
 * into sales products, products and their elementary products. Both FuelleBiPro overloads parse
 * the string with FindeZahlweiseInfo. The sales-product overload sets its own value and then hands
 * each health product to the product overload. That overload gives the product and every one of
 * its elementary products the same frequency.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF {
	public class BT_ZahlweiseInfo : BT_KrankenOF {

		public static List<BT_AuswahlEintrag<string>> AuswahlListeJaehrlich() {
			return new List<BT_AuswahlEintrag<string>>() { Jaehrlich };
		}

		/// <summary>
		/// Entries are yielded from most to least frequent payment: monthly, quarterly,
		/// half-yearly, yearly.
		/// </summary>
		public static IEnumerable<BT_AuswahlEintrag<string>> AuswahlListe() {
			yield return Monatlich;
			yield return Vierteljährlich;
			yield return Halbjährlich;
			yield return Jaehrlich;
		}


		public static BT_AuswahlEintrag<string> Jaehrlich {
			get { return new BT_AuswahlEintrag<string>(BT_ST_Zahlungsweise.Jaehrlich_1.ToString(), "jährlich"); }
		}

		public static BT_AuswahlEintrag<string> Monatlich {
			get { return new BT_AuswahlEintrag<string>(BT_ST_Zahlungsweise.Monatlich_8.ToString(), "monatlich"); }
		}

		public static BT_AuswahlEintrag<string> Vierteljährlich {
			get { return new BT_AuswahlEintrag<string>(BT_ST_Zahlungsweise.Vierteljaehrlich_4.ToString(), "vierteljährlich"); }
		}

		public static BT_AuswahlEintrag<string> Halbjährlich {
			get { return new BT_AuswahlEintrag<string>(BT_ST_Zahlungsweise.Halbjaehrlich_2.ToString(), "halbjährlich"); }
		}

		public static void FuelleBiPro(string _wert, BT_Produkt _krankenProdukt)
		{
			if (_krankenProdukt == null) return;
			var wert = FindeZahlweiseInfo(_wert);

			// An unrecognised string gives null, and that null is still assigned here and to the
			// elementary products. It therefore clears any earlier frequency instead of keeping
			// it.
			_krankenProdukt.GewuenschteZahlungsweise = wert;

			
			// A null or empty list is skipped, so only the product itself receives the frequency.
			if (_krankenProdukt.Elementarprodukt != null && _krankenProdukt.Elementarprodukt.Count > 0)
			{
				foreach (var bt_elementarprodukt in _krankenProdukt.Elementarprodukt)
				{
					bt_elementarprodukt.GewuenschteZahlungsweise = wert;
				}
			}

		}

		public static void FuelleBiPro(string _wert, BT_Verkaufsprodukt _vkp) {
			if (_vkp == null) return;
			var wert = FindeZahlweiseInfo(_wert);

			_vkp.GewuenschteZahlungsweise = wert;

			// Only BT_KrankenProdukt items are passed on, and other products in the list keep
			// their frequency. Each call parses _wert again rather than reusing the value found
			// above.
			foreach (BT_KrankenProdukt produkt in _vkp.Produkt.OfType<BT_KrankenProdukt>()) {
				FuelleBiPro(_wert, produkt);
			}
		}

		/// <summary>
		/// Accepts only the exact enum names, such as "Monatlich_8". Display labels such as
		/// "monatlich" return null.
		/// </summary>
		public static BT_ST_Zahlungsweise? FindeZahlweiseInfo(string _wert) {
			if (_wert == BT_ST_Zahlungsweise.Monatlich_8.ToString()) return BT_ST_Zahlungsweise.Monatlich_8;
			if (_wert == BT_ST_Zahlungsweise.Jaehrlich_1.ToString()) return BT_ST_Zahlungsweise.Jaehrlich_1;
			if (_wert == BT_ST_Zahlungsweise.Halbjaehrlich_2.ToString()) return BT_ST_Zahlungsweise.Halbjaehrlich_2;
			if (_wert == BT_ST_Zahlungsweise.Vierteljaehrlich_4.ToString()) return BT_ST_Zahlungsweise.Vierteljaehrlich_4;

			return null;
		}

	}
}
