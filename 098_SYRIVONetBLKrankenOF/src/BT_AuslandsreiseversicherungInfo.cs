/*
 * Offers the three insured-group choices for travel health cover as selection entries and writes a
 * chosen choice into a health product. Incoming strings are parsed by
 * FindeAuslandsreiseversicherung. FuelleBiPro uses that result to set the product's
 * Versichertengruppe and the tariff ID of its first elementary product. Create reads the stored
 * group back.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
namespace SYRIVO.Net.BL.KrankenOF {

	public class BT_AuslandsreiseversicherungInfo : BT_KrankenOF {
		public static List<BT_AuswahlEintrag<string>> AuswahlListeFamilienabsicherung() {
			return new List<BT_AuswahlEintrag<string>>() { Familienabsicherung };
		}

		public static List<BT_AuswahlEintrag<string>> AuswahlListeMitversichern() {
			return new List<BT_AuswahlEintrag<string>>() { Mitversichern };
		}

		public static List<BT_AuswahlEintrag<string>> AuswahlListeEinzelversicherung() {
			return new List<BT_AuswahlEintrag<string>>() { Einzelabsicherung };
		}

		/// <summary>
		/// Each of these getters builds a new entry on every access. The entry's first argument is
		/// the enum name as a string, which FindeAuslandsreiseversicherung accepts back.
		/// </summary>
		public static BT_AuswahlEintrag<string> Einzelabsicherung {
			get { return new BT_AuswahlEintrag<string>(BT_ST_KVEinzelFamilie.Einzelversicherung.ToString(), "Einzelabsicherung (AKE)"); }
		}

		public static BT_AuswahlEintrag<string> Familienabsicherung {
			get { return new BT_AuswahlEintrag<string>(BT_ST_KVEinzelFamilie.Familienversicherung.ToString(), "Familienversicherung (AKF)"); }
		}

		public static BT_AuswahlEintrag<string> Mitversichern {
			get { return new BT_AuswahlEintrag<string>(BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung.ToString(), "Mitversicherung (AKF)"); }
		}

		/// <summary>
		/// An unknown value or a product that is not a BT_KrankenProdukt leaves everything
		/// untouched. The group is set before the tariff check, so a product whose first elementary
		/// product is not a BT_Tarif still gets its group but no tariff ID.
		/// </summary>
		public static void FuelleBiPro(string _wert, BT_Produkt _produkt) {
			var kvprodukt = _produkt as BT_KrankenProdukt;

			var wert = FindeAuslandsreiseversicherung(_wert);
			if (wert == null || kvprodukt == null) return;
			kvprodukt.Versichertengruppe = wert;
            var tarif = kvprodukt.Elementarprodukt.ElementAtOrDefault(0) as BT_Tarif;
			if (tarif == null) return;
			//Einzelabsicherung
			if (wert == BT_ST_KVEinzelFamilie.Einzelversicherung) {
				tarif.TarifID = BT_Tarif.KV_TARIFE.AKE.ToString();
			}
			//Familienabsicherung (Kind oder Ehepartner)
			if (wert == BT_ST_KVEinzelFamilie.Familienversicherung) {
				tarif.TarifID = BT_Tarif.KV_TARIFE.AKF.ToString();
			}
			//Mitversicherung
			if (wert == BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung) {
				// Mitversicherung also maps to AKF, so the tariff ID alone does not tell it apart
				// from Familienversicherung; only Versichertengruppe does.
				tarif.TarifID = BT_Tarif.KV_TARIFE.AKF.ToString();
			}
		}

		/// <summary>
		/// Returns the stored group, or null when the product is not a BT_KrankenProdukt or has no
		/// group set.
		/// </summary>
		public static BT_ST_KVEinzelFamilie? Create(BT_Produkt _produkt) {
			var krankenprodukt = _produkt as BT_KrankenProdukt;

			return krankenprodukt != null && krankenprodukt.Versichertengruppe != null ? krankenprodukt.Versichertengruppe : null;

		}
		/// <summary>
		/// Matching is exact and case-sensitive against the enum name or the entry's Wert. For
		/// example, "Familienversicherung" yields Familienversicherung, while
		/// "familienversicherung" or null yields null.
		/// </summary>
		public static BT_ST_KVEinzelFamilie? FindeAuslandsreiseversicherung(string _wert) {
			if (_wert == BT_ST_KVEinzelFamilie.Einzelversicherung.ToString() || _wert == Einzelabsicherung.Wert) return BT_ST_KVEinzelFamilie.Einzelversicherung;
			if (_wert == BT_ST_KVEinzelFamilie.Familienversicherung.ToString() || _wert == Familienabsicherung.Wert) return BT_ST_KVEinzelFamilie.Familienversicherung;
			if (_wert == BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung.ToString() || _wert == Mitversichern.Wert) return BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung;

			return null;
		}
	}
}
