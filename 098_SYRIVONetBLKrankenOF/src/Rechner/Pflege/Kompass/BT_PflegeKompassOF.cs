/*
 * Runs the care calculator in its Kompass mode, in which the customer's product exists in up to
 * three variants, each with its own tariffs and daily allowances, and the cheapest variant is
 * shown. Settings pages fill the variant products of a second calculator,
 * RechnerFuerVoreinstellungen. Every applied setting is also written into TechnischeDaten as one
 * semicolon-joined record per variant, and GetKompassVoreinstellungenAusBipro restores these
 * records after an offer is opened. SetzeTarifeFuerKompassBerechnung copies each offered variant
 * into this calculator, and BestimmeGuenstigsteKompassVariante prices the variants and stores the
 * winner in KompassVariante. LoescheTarifeNachKompassBerechnung then drops the other variants
 * before fields or screen output are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using SYRIVO.Net.Global.Logging;

using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Einstellungen;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Kompass
{
	/// <summary>
	/// Kompass specialisation of the care calculator. KompassVariante and the per-variant offer,
	/// NPV and PTF/PTS flags are not declared here; they are reached through inherited members and
	/// are shared by the getters, setters and price comparison below, so a value set on one
	/// settings page affects what the calculation later copies and offers.
	/// </summary>
	public class BT_PflegeKompassOF : BT_PflegeRechnerOF
	{
		#region const
		/// <summary>
		/// Prefix of the TechnischeDaten key. The variant's enum name is appended to it, so each
		/// variant keeps a separate record, for example "KompassVoreinstellungen_Variante2" for the
		/// second variant.
		/// </summary>
		private const string m_schluesselKompassVoreinstellungen = "KompassVoreinstellungen_";
		/// <summary>
		/// Reading splits on this character, while SchreibeVoreinstellungenInBipro joins with a
		/// literal ";". The two must stay equal, or a written record no longer splits into the same
		/// positions.
		/// </summary>
		private const Char m_seperatorFuerTechnischeDaten = ';';
		#endregion
		#region readonly
		/// <summary>
		/// Fixes the position of each setting inside a stored record, giving 11 positions with the
		/// three offer flags at indices 0 to 2. A record whose part count differs from this list
		/// reads as all empty, so adding, removing or reordering entries makes every previously
		/// stored record load as empty.
		/// </summary>
		readonly protected List<string> m_kompassVoreinstellungBiproReihenfolge =
			new List<string>
			{
				BT_Kompass_Fragen.KompassVariante1Anbieten,
				BT_Kompass_Fragen.KompassVariante2Anbieten,
				BT_Kompass_Fragen.KompassVariante3Anbieten,
				BT_Kompass_Fragen.TarifNPVJN,
				BT_Kompass_Fragen.TarifPTFPTSJN,
				BT_Kompass_Fragen.BedarfsgerechteVorbelegung,
				BT_Kompass_Fragen.VorgabeTagegeldhoehe,
				BT_Kompass_Fragen.FesteinstellungPTF1,
				BT_Kompass_Fragen.FesteinstellungPTF2,
				BT_Kompass_Fragen.FesteinstellungPTF3,
				BT_Kompass_Fragen.FesteinstellungPTS
			};
		#endregion

		/// <summary>
		/// Builds the settings page tree: one root from GetStartModulGruppe, with the KV settings
		/// group and the Kompass care group as its children. The returned list always holds exactly
		/// that one root.
		/// </summary>
		public override List<BT_ErfassungsfeldInfo> GetEinstellungenErfassungsfelder()
		{
			BT_ErfassungsfeldInfo einstellungenModulEfi = BT_BasisOF.GetStartModulGruppe();

			List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();

			List<BT_ErfassungsfeldInfo> standardKinder = new List<BT_ErfassungsfeldInfo>();
			// KV
			KvGruppeProgSettings progSettingKVTabGruppe = new KvGruppeProgSettings(this);
			standardKinder.Add(progSettingKVTabGruppe.GetGruppeEfis());

			// Pflege
			BT_ErfassungsfeldInfo einstellungModulGruppe = new PflegeKompassGruppeVersSchutzSettings(this).GetGruppeEfis();
			standardKinder.Add(einstellungModulGruppe);

			// Angebotsausgabe
			KvGruppeAngebotsAusgabeSettings tabGruppe = new KvGruppeAngebotsAusgabeSettings(this);
			// The output settings group and the optional reset button are added inside the care
			// group rather than beside it. This still reaches the result after the care group was
			// put into standardKinder, because the list holds the same object.
			einstellungModulGruppe.Add(tabGruppe.GetGruppeEfis());

			// Button reset einstellungen auf Default
			BT_ErfassungsfeldInfo rueckSetzenGruppe = GetButtonZeileZuruecksetzen();
			if (rueckSetzenGruppe != null)
				einstellungModulGruppe.Add(rueckSetzenGruppe);

			// The children are attached to the root only at the end. Nothing that is added to the
			// groups before this point is lost.
			einstellungenModulEfi.KindInfos.AddRange(standardKinder);
			result.Add(einstellungenModulEfi);

			return result;
		}

		/// <summary>
		/// Chooses the getter by the runtime type of the data object. A product gives the
		/// per-variant product settings, and a plain List&lt;Object&gt; gives the person-based
		/// settings. Anything else, including null, falls through to the base implementation.
		/// </summary>
		public override object GetWertVoreinstellungenObj(BT_ErfassungsfeldInfo _efi, Object _pflegedaten)
		{
			BT_KrankenProdukt kpro = _pflegedaten as BT_KrankenProdukt;
			if (kpro != null)
				return GetWertKompassVoreinstellungen(_efi, kpro);

			List<Object> plist = _pflegedaten as List<Object>;
			if (plist != null)
				return GetWertKompassVoreinstellugenPers(_efi, plist);

			return base.GetWertVoreinstellungenObj(_efi, _pflegedaten);
		}

		/// <summary>
		/// Only BedarfBundesland is answered here; every other key yields null. The value comes
		/// from the first BT_Person found in the list, so a list with no person also yields null.
		/// </summary>
		protected Object GetWertKompassVoreinstellugenPers(BT_ErfassungsfeldInfo _efi, List<Object> _daten)
		{
			switch (_efi.Schluessel)
			{
				case BT_Kompass_Fragen.BedarfBundesland:
					BT_Person p = _daten.Find(
						delegate(Object _pers)
						{
							return _pers is BT_Person;
						}) as BT_Person;

					if (p == null)
						return null;

					return p.GetWertBedarfBundesland();

				default:
					return null;
			}
		}

		/// <summary>
		/// Reads the current value of a per-variant setting for display. The offer flags and the
		/// PTS fixed value come from calculator state, and NPV and PTF/PTS offers come from flags
		/// chosen by the product's variant name. The PTF amounts are read from the product, and the
		/// variant group is taken from the field's parent group. Keys that are not handled give
		/// null.
		/// </summary>
		protected Object GetWertKompassVoreinstellungen(BT_ErfassungsfeldInfo _efi, BT_KrankenProdukt _produkt)
		{
			switch (_efi.Schluessel)
			{
				case BT_Kompass_Fragen.KompassVariante1Anbieten:
					return KompassVariante1Anbieten;
				case BT_Kompass_Fragen.KompassVariante2Anbieten:
					return KompassVariante2Anbieten;
				case BT_Kompass_Fragen.KompassVariante3Anbieten:
					return KompassVariante3Anbieten;
				case BT_Kompass_Fragen.TarifNPVJN:
					// Which flag is read depends on _produkt.Produktvariante. A product with no
					// known variant name therefore reports null, not false.
					return GetKompassVarianteNPVAnbieten(_produkt.Produktvariante);
				case BT_Kompass_Fragen.TarifPTFPTSJN:
					return GetKompassVariantePTFPTSAnbieten(_produkt.Produktvariante);
				case BT_Kompass_Fragen.BedarfsgerechteVorbelegung:
					// Kurzbeschreibung doubles as the storage for this yes/no choice: Standard
					// reads as false and Kompakt as true. Any other text, or null, reads as null,
					// and SetWertKompassVoreinstellungen writes the same two values back.
					if (_produkt.Kurzbeschreibung != null)
					{
						if (_produkt.Kurzbeschreibung == BT_Kranken.BT_BedarfsgerechteVorgabeArt.Standard)
							return false;
						else if (_produkt.Kurzbeschreibung == BT_Kranken.BT_BedarfsgerechteVorgabeArt.Kompakt)
							return true;
					}
					return null;
				case BT_Kompass_Fragen.VorgabeTagegeldhoehe:
					return BT_VorgabeTagegeldInfo.Create(_produkt);
				case BT_Kompass_Fragen.FesteinstellungPTF1:
					{
						// The allowance is read from the product, but the 0-substitution depends
						// on the parent group's variant. Example: a Variante2 product without a
						// PTF1 allowance shows 0 when EinstellungenVariante2Erfasst is true, and
						// an empty field otherwise. A field whose parent is no variant group gets
						// null.
						int? tgPTF1Produkt = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1);
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante1)
						{
							if (!tgPTF1Produkt.HasValue && this.EinstellungenVariante1Erfasst)
								return 0;
							return tgPTF1Produkt;
						}
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante2)
						{
							if (!tgPTF1Produkt.HasValue && this.EinstellungenVariante2Erfasst)
								return 0;
							return tgPTF1Produkt;
						}
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante3)
						{
							if (!tgPTF1Produkt.HasValue && this.EinstellungenVariante3Erfasst)
								return 0;
							return tgPTF1Produkt;
						}
						return null;
					}
				case BT_Kompass_Fragen.FesteinstellungPTF2:
					{
						// Same rule as for PTF1, applied to the PTF2 allowance.
						int? tgPTF2Produkt = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2);
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante1)
						{
							if (!tgPTF2Produkt.HasValue && this.EinstellungenVariante1Erfasst)
								return 0;
							return tgPTF2Produkt;
						}
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante2)
						{
							if (!tgPTF2Produkt.HasValue && this.EinstellungenVariante2Erfasst)
								return 0;
							return tgPTF2Produkt;
						}
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante3)
						{
							if (!tgPTF2Produkt.HasValue && this.EinstellungenVariante3Erfasst)
								return 0;
							return tgPTF2Produkt;
						}
						return null;
					}
				case BT_Kompass_Fragen.FesteinstellungPTF3:
					{
						// Same rule as for PTF1, applied to the PTF3 allowance.
						int? tgPTF3Produkt = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3);
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante1)
						{
							if (!tgPTF3Produkt.HasValue && this.EinstellungenVariante1Erfasst)
								return 0;
							return tgPTF3Produkt;
						}
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante2)
						{
							if (!tgPTF3Produkt.HasValue && this.EinstellungenVariante2Erfasst)
								return 0;
							return tgPTF3Produkt;
						}
						if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante3)
						{
							if (!tgPTF3Produkt.HasValue && this.EinstellungenVariante3Erfasst)
								return 0;
							return tgPTF3Produkt;
						}
						return null;
					}
				case BT_Kompass_Fragen.FesteinstellungPTS:
					// Unlike PTF1 to PTF3, the PTS value shown is the one remembered per variant
					// when it was set, not the product's current allowance. The variant is chosen
					// by the parent group.
					if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante1)
						return KompassVoreinstellungPTSVariante1;
					if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante2)
						return KompassVoreinstellungPTSVariante2;
					if (_efi.ElternInfo.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante3)
						return KompassVoreinstellungPTSVariante3;
					return null;
				case BT_Kompass_Fragen.RisikozuschlaegeJN:
					// This value comes from Voreinstellungsdaten and is the same for every variant
					// and product.
					return Voreinstellungsdaten.ManuellerRisikozuschlag;
				default:
					return null;
			}
		}

		/// <summary>
		/// Converts a variant name into 1 to 3 and defers to the numeric overload. For example,
		/// "Variante3" gives KompassVariante3PTFPTSAnbieten. Null or any other text gives null.
		/// </summary>
		private Boolean? GetKompassVariantePTFPTSAnbieten(string _variante)
		{
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
				return GetKompassVariantePTFPTSAnbieten(1);
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
				return GetKompassVariantePTFPTSAnbieten(2);
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
				return GetKompassVariantePTFPTSAnbieten(3);

			return null;
		}

		/// <summary>
		/// Returns the PTF/PTS offer flag for variant 1, 2 or 3; any other number gives null. The
		/// result may itself be null when no value was ever set.
		/// </summary>
		public Boolean? GetKompassVariantePTFPTSAnbieten(int _variante)
		{
			switch (_variante)
			{
				case 1:
					return KompassVariante1PTFPTSAnbieten;
				case 2:
					return KompassVariante2PTFPTSAnbieten;
				case 3:
					return KompassVariante3PTFPTSAnbieten;
				default:
					return null;
			}
		}

		/// <summary>
		/// NPV counterpart of the name-based PTF/PTS lookup: a variant name selects 1 to 3, and
		/// unknown names give null.
		/// </summary>
		private Boolean? GetKompassVarianteNPVAnbieten(string _variante)
		{
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
				return GetKompassVarianteNPVAnbieten(1);
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
				return GetKompassVarianteNPVAnbieten(2);
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
				return GetKompassVarianteNPVAnbieten(3);

			return null;
		}

		/// <summary>
		/// Returns the NPV offer flag of variant 1 to 3, or null for other numbers.
		/// </summary>
		protected Boolean? GetKompassVarianteNPVAnbieten(int _variante)
		{
			switch (_variante)
			{
				case 1:
					return KompassVariante1NPVAnbieten;
				case 2:
					return KompassVariante2NPVAnbieten;
				case 3:
					return KompassVariante3NPVAnbieten;
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns whether variant 1, 2 or 3 should be offered at all.
		/// SetzeTarifeFuerKompassBerechnung copies a variant only when this is exactly true.
		/// </summary>
		private Boolean? KompassVarianteAnbieten(int _variante)
		{
			switch (_variante)
			{
				case 1:
					return KompassVariante1Anbieten;
				case 2:
					return KompassVariante2Anbieten;
				case 3:
					return KompassVariante3Anbieten;
				default:
					return null;
			}
		}

		/// <summary>
		/// Name-based entry to the offer flags. A product whose Produktvariante is empty or unknown
		/// gets null and so is never copied into the calculation.
		/// </summary>
		private Boolean? KompassVarianteAnbieten(string _variante)
		{
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
				return KompassVarianteAnbieten(1);
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
				return KompassVarianteAnbieten(2);
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
				return KompassVarianteAnbieten(3);

			return null;
		}

		/// <summary>
		/// Supplies the three variant products of the presettings calculator. Each is looked up by
		/// variant name in the first Verkaufsprodukt. If the first variant is missing, the
		/// customer's product is fetched or created and labelled Variante1, and two clones labelled
		/// Variante2 and Variante3 are added to that Verkaufsprodukt.
		/// GetKompassVoreinstellungenAusBipro calls this before restoring stored settings.
		/// </summary>
		public void HoleKompassProdukteFuerVoreinstellungen(out BT_KrankenProdukt _produkt1, out BT_KrankenProdukt _produkt2, out BT_KrankenProdukt _produkt3)
		{
			// Without a TAA or without any Verkaufsprodukt, all three results start as null and
			// the creation path below is taken.
			if (RechnerFuerVoreinstellungen.TAA != null &&
				RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt != null &&
				RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.Count > 0)
			{
				// Only the first Verkaufsprodukt is searched. A variant whose product is absent
				// stays null, and only a missing first variant triggers the creation path.
				_produkt1 = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(
					delegate(BT_KrankenProdukt _pro)
					{
						return _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString();
					});

				_produkt2 = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(
					delegate(BT_KrankenProdukt _pro)
					{
						return _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString();
					});

				_produkt3 = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(
					delegate(BT_KrankenProdukt _pro)
					{
						return _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString();
					});
			}
			else
			{
				_produkt1 = null;
				_produkt2 = null;
				_produkt3 = null;
			}

			// The customer's product is created only when HoleKrankenProdukt finds none, and then
			// it is fetched again so that the newly registered instance is used.
			if (_produkt1 == null)
			{
				BT_Person p = getKunde();
				BT_KrankenProdukt kProd = RechnerFuerVoreinstellungen.HoleKrankenProdukt(p);
				if (kProd == null)
				{
					RechnerFuerVoreinstellungen.ErzeugeKrankenProduktFuerPerson(p);
					kProd = RechnerFuerVoreinstellungen.HoleKrankenProdukt(p);
				}

				// An unlabelled product is claimed as Variante1, so later lookups by variant name
				// find it.
				if (String.IsNullOrEmpty(kProd.Produktvariante))
					kProd.Produktvariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString();

				_produkt1 = kProd;
				// The clones start with the same tariffs and allowances as the first product and
				// differ only in Produktvariante. Each clone is added to the first Verkaufsprodukt
				// only when Clone returns a BT_KrankenProdukt.
				_produkt2 = kProd.Clone() as BT_KrankenProdukt;
				if (_produkt2 != null)
				{
					_produkt2.Produktvariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString();

					RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.Add(_produkt2);
                }
				_produkt3 = kProd.Clone() as BT_KrankenProdukt;
				if (_produkt3 != null)
                {
					_produkt3.Produktvariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString();

                    RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.Add(_produkt3);
                }
            }
        }

		/// <summary>
		/// Finds the cheapest offered variant by building and calculating all variants, comparing
		/// their premiums, and storing the winner in KompassVariante before returning its name.
		/// </summary>
		private string BestimmeGuenstigsteKompassVariante()
		{
			// The order matters: the variant products are first copied into this calculator and
			// then calculated, so the premiums read below belong to the current settings.
			SetzeTarifeFuerKompassBerechnung();
			Berechne();

			BT_KrankenProdukt produkt1 = TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(
				delegate(BT_KrankenProdukt _pro)
				{
					return _pro.Produktvariante != null && _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString();
				});

			BT_KrankenProdukt produkt2 = TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(
				delegate(BT_KrankenProdukt _pro)
				{
					return _pro.Produktvariante != null && _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString();
				});

			BT_KrankenProdukt produkt3 = TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(
                delegate(BT_KrankenProdukt _pro)
                {
                    return _pro.Produktvariante != null && _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString();
                });

            // A missing product, or one without a premium, gets the large fallback value, so it
            // loses against any variant that has a price. If all three lack a price, all three
            // values are equal and the first variant wins.
            Decimal preis1 = (produkt1 != null) ? produkt1.GetBruttoNettoBeitragWert() ?? 100000000000000000000m : 100000000000000000000m;
			Decimal preis2 = (produkt2 != null) ? produkt2.GetBruttoNettoBeitragWert() ?? 100000000000000000000m : 100000000000000000000m;
            Decimal preis3 = (produkt3 != null) ? produkt3.GetBruttoNettoBeitragWert() ?? 100000000000000000000m : 100000000000000000000m;
            // Ties go to the lower variant number because of <=. Example: premiums 30, 30 and 40
            // give Variante1, and 50, 30 and 30 give Variante2.
            if (preis1 <= preis2 && preis1 <= preis3)
            {
				KompassVariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString();

				return BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString();
			}
			if (preis2 <= preis1 && preis2 <= preis3)
            {
                KompassVariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString();

				return BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString();
			}
            if (preis3 <= preis1 && preis3 <= preis2)
            {
                KompassVariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString();

				return BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString();
            }

			return null;
		}

		/// <summary>
		/// Creates an empty Kompass application with a single Verkaufsprodukt under a fresh GUID.
		/// Code throughout the class reads TAA.Verkaufsprodukt.FirstOrDefault().Produkt, so that
		/// entry has to exist.
		/// </summary>
		public BT_PflegeKompassOF()
		{
			BT_Antrag antragKalkulator = new BT_Antrag();
			antragKalkulator.Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>();
			antragKalkulator.Verkaufsprodukt.Add(new BT_Verkaufsprodukt() { ID = Guid.NewGuid().ToString() });
			antragKalkulator.Modulname = Modul.Kompass.ToString();
			this.Daten = antragKalkulator;
			// Log entries are tagged with the module name from here on.
			Log4BT.Applikation = Daten.Modulname;

			m_indivAnschr = false;
			m_wert2ZuNiedrig = false;
			m_druckFehler = false;
			m_fehler = null;
			m_satzGeaendert = new Dictionary<string, bool>();

			this.Erfassungsversion = BT_Version.GetModulVersion(Modul.Kompass);
		}

		/// <summary>
		/// Wraps an existing TAA and overwrites its module name with Kompass, so the loaded data is
		/// treated as a Kompass case.
		/// </summary>
		public BT_PflegeKompassOF(BT_TAA taa)
			: base(taa)
		{
			m_wert2ZuNiedrig = false;
			m_druckFehler = false;
			m_fehler = null;
			taa.Modulname = Modul.Kompass.ToString();
			Log4BT.Applikation = taa.Modulname;

			this.Erfassungsversion = BT_Version.GetModulVersion(Modul.Kompass);
		}

		/// <summary>
		/// After the base has loaded the stream, the stored per-variant settings are applied to the
		/// variant products. The module name is then set to Kompass regardless of what the stream
		/// contained. A failed load returns false before either step.
		/// </summary>
		public override bool AngebotOeffnen(System.IO.Stream fs)
		{
			if (!base.AngebotOeffnen(fs))
				return false;
			GetKompassVoreinstellungenAusBipro();
			Daten.Modulname = Modul.Kompass.ToString();

			return true;
		}
		/// <summary>
		/// Before the tariff fields are built, the cheapest variant is chosen if none is set yet,
		/// and the products of the other variants are removed. The fields therefore describe the
		/// one remaining product. Nothing is added for a null group, a null person, or a person
		/// without a product.
		/// </summary>
		protected override void AddTarifErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, BT_Berufkriterien berufkriterien = null)
		{
			if (gruppe == null || person == null)
				return;

			if (KompassVariante == null)
				KompassVariante = BestimmeGuenstigsteKompassVariante();
			LoescheTarifeNachKompassBerechnung();

			BT_KrankenProdukt kProd = HoleKrankenProdukt(person);
			if (kProd == null)
				return;

			AddNPVErfassungsfelder(gruppe, kProd, false, false);
			AddPtfErfassungsfelder(gruppe, person, true);
			AddPtsErfassungsfelder(gruppe, person, true);
		}

		/// <summary>
		/// Builds the result screen. On a failed check, the output is just a heading with the first
		/// message. Otherwise the variant is settled, the products are pruned and sorted, and then
		/// two blank lines, the product table and the broker information are added in that order.
		/// </summary>
		public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
		{
			List<BT_AusgabeObjekt> result = new List<BT_AusgabeObjekt>();

			AktionenVorRechnung();

			// AktionenVorRechnung runs before the check, so the check sees the prepared data.
			if (!PruefeErfassung())
			{
				if (Meldungen != null && Meldungen.Count > 0)
				{
					IBT_Meldung meldung = Meldungen.FirstOrDefault();
					if (meldung != null)
						result.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
				}
				return result;
			}

			// Only a missing choice triggers the recalculation. The method stores the chosen
			// variant in KompassVariante itself, so its return value is not needed here.
			if (KompassVariante == null)
				BestimmeGuenstigsteKompassVariante();
            

			LoescheTarifeNachKompassBerechnung();

			SortiereProdukte();
			SortiereTarife();

			result.Add(BT_BildschirmausgabeFabrik.LeerZeile());

			result.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			BausteinProduktTabelle(result);

			// Vermittlerinfos
			ExpanderVermittlerInfo(TAA, result);

			return result;
		}

		/// <summary>
		/// Rejects the input when all three offer flags are explicitly false. A null flag is not
		/// equal to false, so two false flags and one null flag still pass on to the base check.
		/// </summary>
		public override bool PruefeErfassung(bool ohnePruefungTarifKombi = false)
		{
			if (KompassVariante1Anbieten == false && KompassVariante2Anbieten == false && KompassVariante3Anbieten == false)
			{
				MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Pruefung,
					KrankenBasis.Properties.Resources.FehlerKompassKeineVarianteGewuenscht));
				return false;
			}
			return base.PruefeErfassung(ohnePruefungTarifKombi);
		}

		public override bool IstPflegeKompass()
		{
			return true;
		}

		/// <summary>
		/// Seven wizard steps in display order. Only the first two, Einstellungen and Kompass, are
		/// marked as presettings pages.
		/// </summary>
		public override List<WorkFlowSchrittDaten> GetWorkFlow()
		{
			return new List<WorkFlowSchrittDaten>
			{
				new WorkFlowSchrittDaten() { DisplayName="Einstellungen",EfiName="Allgemein", IstVoreinstellungsSeite=true },
				new WorkFlowSchrittDaten() { DisplayName="Kompass",EfiName="Kompass", IstVoreinstellungsSeite=true },
                new WorkFlowSchrittDaten() { DisplayName="AngebotPlus",EfiName="AngebotAngebotPlus", IstVoreinstellungsSeite=false },
                new WorkFlowSchrittDaten() { DisplayName="Ausgabe",EfiName="Ausgabe", IstVoreinstellungsSeite=false },
				new WorkFlowSchrittDaten() { DisplayName="Prüfung",EfiName="Gesundheit", IstVoreinstellungsSeite=false },
                new WorkFlowSchrittDaten() { DisplayName="Antrag",EfiName="Antrag", IstVoreinstellungsSeite=false },
				new WorkFlowSchrittDaten() { DisplayName="Abschluss",EfiName="Abschluss", IstVoreinstellungsSeite=false },
			};
		}

		/// <summary>
		/// Routes page values to SetKompassErfassungsfelder according to the top-level group key,
		/// and then always passes the whole list to the base as well.
		/// </summary>
		public override void SetWert(List<BT_ErfassungsfeldInfo> _liste)
		{
			foreach (BT_ErfassungsfeldInfo efi in _liste)
			{
				switch (efi.Schluessel)
				{
					// On the Kompass page the relevant fields sit one level deeper, under the
					// child "ExpanderModulUeberschrift". Without that child nothing from this
					// group is applied here.
					case "Kompass":
						{
							BT_ErfassungsfeldInfo expModulUeberschrift = efi.KindInfos.FirstOrDefault(
									delegate(BT_ErfassungsfeldInfo k)
									{
										return k.Schluessel == "ExpanderModulUeberschrift";
									});

							if (expModulUeberschrift != null)
								SetKompassErfassungsfelder(expModulUeberschrift.KindInfos);
						}
						break;
					case "Kompakt":
					case "Rechner":
					case "Angebot":
						SetKompassErfassungsfelder(efi.KindInfos);
						break;
				}
			}

			base.SetWert(_liste);
		}

		/// <summary>
		/// Unlike the getter, which returns after the first match, this runs the matching Kompass
		/// setter and then always the base setter with the same data.
		/// </summary>
		public override void SetWertVoreinstellungenObj(BT_ErfassungsfeldInfo _efi, Object _pflegedaten)
		{
			BT_KrankenProdukt kpro = _pflegedaten as BT_KrankenProdukt;
			if (kpro != null)
				SetWertKompassVoreinstellungen(_efi, kpro);
			List<Object> plist = _pflegedaten as List<Object>;
			if (plist != null)
				SetWertKompassVoreinstellungenPers(_efi, plist);

			base.SetWertVoreinstellungenObj(_efi, _pflegedaten);
		}

		/// <summary>
		/// Applies the settings page. The base applies its part before and again after the Kompass
		/// pass. In the Kompass pass, each variant group's fields are applied to that variant's
		/// presettings product, and the entered federal state of each group is collected. A second
		/// pass then applies the state fields, with the customer included or not depending on how
		/// the three states compare. Exceptions are logged and rethrown.
		/// </summary>
		public override void SetEinstellungErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
		{
            try
            {
                base.SetEinstellungErfassungsfelder(_erfassungsfeldInfo);

                foreach (BT_ErfassungsfeldInfo efi in _erfassungsfeldInfo)
                {
                    switch (efi.Schluessel)
                    {
                        case BT_KrankenEfisVoreinstellungen.GruppeVoreinstellungen:
                            {
                                // These collect the state text entered for variants 1, 2 and 3.
                                // They start empty, so a group without a state field compares as
                                // an empty string in the second pass.
                                String bundesland = String.Empty; String bundesland2 = String.Empty; String bundesland3 = String.Empty;
                                BT_Person hauptPerson = this.RechnerFuerVoreinstellungen.getKunde();
                                // If there is no Versicherungsschutz subgroup, the variant groups
                                // are looked for directly under the Voreinstellungen group.
                                BT_ErfassungsfeldInfo gruppeEfi = efi.KindInfos.FirstOrDefault(delegate(BT_ErfassungsfeldInfo k) { return k.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVersicherungsschutz; }) ?? efi;

                                foreach (BT_ErfassungsfeldInfo versicherungsStatus in gruppeEfi.KindInfos)
                                {
                                    switch (versicherungsStatus.Schluessel)
                                    {
                                        case BT_KrankenEfisVoreinstellungen.GruppeVariante1:
                                            {
                                                // The continue statements here skip to the next
                                                // variant group, because they belong to the
                                                // enclosing foreach and not to the switch.
                                                if (RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.Count == 0)
                                                    continue;

                                                BT_Verkaufsprodukt vkPrdukt = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault();
                                                if (vkPrdukt == null)
                                                    continue;

                                                // If no Variante1 product exists yet, the customer's
                                                // product is used or created, labelled Variante1 if
                                                // unlabelled, and Variante2 and Variante3 clones are
                                                // added. The later groups then find their products.
                                                BT_KrankenProdukt kProd = vkPrdukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate(BT_KrankenProdukt _produkt) { return _produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString(); });
                                                if (kProd == null)
                                                {
                                                    kProd = RechnerFuerVoreinstellungen.HoleKrankenProdukt(RechnerFuerVoreinstellungen.getKunde());
                                                    if (kProd == null)
                                                    {
                                                        RechnerFuerVoreinstellungen.ErzeugeKrankenProduktFuerPerson(RechnerFuerVoreinstellungen.getKunde());
                                                        kProd = RechnerFuerVoreinstellungen.HoleKrankenProdukt(RechnerFuerVoreinstellungen.getKunde());
                                                        if (kProd == null)
                                                        {
                                                            if (Debugger.IsAttached)
                                                                Debugger.Break();
                                                            continue;
                                                        }
                                                    }
                                                    if (String.IsNullOrEmpty(kProd.Produktvariante))
                                                        kProd.Produktvariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString();

                                                    BT_KrankenProdukt kProd2 = kProd.Clone() as BT_KrankenProdukt;
                                                    if (kProd2 != null)
                                                    {
                                                        kProd2.Produktvariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString();
                                                        vkPrdukt.Produkt.Add(kProd2);
                                                    }

                                                    BT_KrankenProdukt kProd3 = kProd.Clone() as BT_KrankenProdukt;
                                                    if (kProd3 != null)
                                                    {
                                                        kProd3.Produktvariante = BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString();
                                                        vkPrdukt.Produkt.Add(kProd3);
                                                    }
                                                }

                                                // SetzeWertePTFVorab runs with the whole group
                                                // before the single fields are applied to the same
                                                // product.
                                                SetzeWertePTFVorab(kProd, versicherungsStatus);

                                                foreach (BT_ErfassungsfeldInfo _erfassungsfeldInfo2 in versicherungsStatus.KindInfos)
                                                {
                                                    // Every field of the group is applied to this
                                                    // variant's product and also written to its stored
                                                    // record. The state field is only remembered here;
                                                    // it is applied to the product in the second pass.
                                                    SetWertKompassVoreinstellungen(_erfassungsfeldInfo2, kProd);

                                                    if (_erfassungsfeldInfo2.Schluessel == BT_Kompass_Fragen.BedarfBundesland)
                                                        bundesland = _erfassungsfeldInfo2.WertText();
                                                }
                                            }
                                            break;
                                        // When no Variante2 product exists, the product is created
                                        // and fetched as the customer's product; no clone of the
                                        // first variant is made here.
                                        case BT_KrankenEfisVoreinstellungen.GruppeVariante2:
                                            {
                                                if (RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.Count == 0)
                                                    continue;

                                                BT_Verkaufsprodukt vkPrdukt = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault();
                                                if (vkPrdukt == null)
                                                    continue;

                                                BT_KrankenProdukt kProd = vkPrdukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate(BT_KrankenProdukt _produkt) { return _produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString(); });
                                                if (kProd == null)
                                                {
                                                    RechnerFuerVoreinstellungen.ErzeugeKrankenProduktFuerPerson(RechnerFuerVoreinstellungen.getKunde());
                                                    kProd = RechnerFuerVoreinstellungen.HoleKrankenProdukt(RechnerFuerVoreinstellungen.getKunde());
                                                    if (kProd == null)
                                                    {
                                                        if (Debugger.IsAttached)
                                                            Debugger.Break();
                                                        continue;
                                                    }
                                                }

                                                SetzeWertePTFVorab(kProd, versicherungsStatus);
                                                foreach (BT_ErfassungsfeldInfo _erfassungsfeldInfo2 in versicherungsStatus.KindInfos)
                                                {
                                                    SetWertKompassVoreinstellungen(_erfassungsfeldInfo2, kProd);
                                                    if (_erfassungsfeldInfo2.Schluessel == BT_Kompass_Fragen.BedarfBundesland)
                                                        bundesland2 = _erfassungsfeldInfo2.WertText();
                                                }
                                            }
                                            break;
                                        case BT_KrankenEfisVoreinstellungen.GruppeVariante3:
                                            {
                                                // Same steps as for Variante2, written as nested
                                                // checks instead of continue statements.
                                                if (RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.Count != 0)
                                                {
                                                    BT_Verkaufsprodukt vkPrdukt = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault();
                                                    if (vkPrdukt != null)
                                                    {
                                                        BT_KrankenProdukt kProd = vkPrdukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate(BT_KrankenProdukt _produkt) { return _produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString(); });
                                                        if (kProd == null)
                                                        {
                                                            RechnerFuerVoreinstellungen.ErzeugeKrankenProduktFuerPerson(RechnerFuerVoreinstellungen.getKunde());
                                                            kProd = RechnerFuerVoreinstellungen.HoleKrankenProdukt(RechnerFuerVoreinstellungen.getKunde());
                                                            if (kProd == null)
                                                            {
                                                                if (Debugger.IsAttached)
                                                                    Debugger.Break();
                                                                continue;
                                                            }
                                                        }

                                                        SetzeWertePTFVorab(kProd, versicherungsStatus);
                                                        foreach (BT_ErfassungsfeldInfo _erfassungsfeldInfo2 in versicherungsStatus.KindInfos)
                                                        {
                                                            SetWertKompassVoreinstellungen(_erfassungsfeldInfo2, kProd);
                                                            if (_erfassungsfeldInfo2.Schluessel == BT_Kompass_Fragen.BedarfBundesland)
                                                                bundesland3 = _erfassungsfeldInfo2.WertText();
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }

                                // Second pass: only the BedarfBundesland fields are handled,
                                // because the decision needs the states of all three variant
                                // groups.
                                foreach (BT_ErfassungsfeldInfo kindEfi in gruppeEfi.KindInfos)
                                {
                                    switch (kindEfi.Schluessel)
                                    {
                                        case BT_KrankenEfisVoreinstellungen.GruppeVariante1:
                                            foreach (BT_ErfassungsfeldInfo _kind in kindEfi.KindInfos)
                                            {
                                                if (_kind.Schluessel == BT_Kompass_Fragen.BedarfBundesland)
                                                {
                                                    // Only the state field is taken here: its allowances
                                                    // need the states of all three variants from the
                                                    // first pass.
                                                    BT_Verkaufsprodukt produkt1 = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault();
                                                    if (produkt1 != null)
                                                    {
                                                        BT_KrankenProdukt kProduktV1 = produkt1.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate (BT_KrankenProdukt _produkt) { return _produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString(); });

                                                        List<Object> liste = new List<Object>();
                                                        // The customer is passed for Variante1 in four
                                                        // cases. These are: variants 2 and 3 match each
                                                        // other but not 1; all three match; 1 equals 3 but
                                                        // not 2 while the Variante2 group has no state
                                                        // field; or 1 equals 2, 3 differs, and the Variante3
                                                        // group has no state field. Example: states X, Y, Y
                                                        // meet the first case.
                                                        if (((bundesland3 == bundesland2) && (bundesland3 != bundesland)) ||
                                                            ((bundesland == bundesland2) && (bundesland2 == bundesland3)) || 
                                                            ((bundesland == bundesland3) && (bundesland3 != bundesland2) && gruppeEfi.KindInfos.FirstOrDefault(delegate(BT_ErfassungsfeldInfo _efi) { return _efi.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante2 && _efi.KindInfos.FirstOrDefault(delegate(BT_ErfassungsfeldInfo _kindEfi) { return _kindEfi.Schluessel == BT_Kompass_Fragen.BedarfBundesland; }) == null; }) != null) ||
                                                            ((bundesland == bundesland2) && (bundesland3 != bundesland2) && gruppeEfi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _efi) { return _efi.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante3 && _efi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _kindEfi) { return _kindEfi.Schluessel == BT_Kompass_Fragen.BedarfBundesland; }) == null; }) != null))
                                                        {
                                                            liste.Add(kProduktV1);
                                                            liste.Add(hauptPerson);
                                                            SetWertKompassVoreinstellungenPers(_kind, liste);
                                                        }
                                                        else
                                                        {
                                                            // Without a person in the list,
                                                            // SetWertKompassVoreinstellungenPers computes no
                                                            // proposal and passes zero as all four PTF/PTS
                                                            // allowances.
                                                            liste.Add(kProduktV1);
                                                            SetWertKompassVoreinstellungenPers(_kind, liste);
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case BT_KrankenEfisVoreinstellungen.GruppeVariante2:
                                            foreach (BT_ErfassungsfeldInfo _kind in kindEfi.KindInfos)
                                            {
                                                if (_kind.Schluessel == BT_Kompass_Fragen.BedarfBundesland)
                                                {
                                                    BT_Verkaufsprodukt produkt1 = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault();
                                                    if (produkt1 != null)
                                                    {
                                                        BT_KrankenProdukt kProduktV2 = produkt1.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate (BT_KrankenProdukt _produkt) { return _produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString(); });
                                                        List<Object> liste = new List<Object>();
                                                        // For Variante2 the customer is passed when variants
                                                        // 1 and 3 match but 2 differs. It is also passed
                                                        // when 2 equals 3 and differs from 1 without a state
                                                        // field in Variante1, or when 1 equals 2 with 3
                                                        // differing and no state field in Variante3.
                                                        // Example: X, Y, X meets the first case.
                                                        if (((bundesland == bundesland3) && (bundesland3 != bundesland2)) ||
                                                            ((bundesland2 == bundesland3) && (bundesland2 != bundesland) && gruppeEfi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _efi) { return _efi.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante1 && _efi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _kindEfi) { return _kindEfi.Schluessel == BT_Kompass_Fragen.BedarfBundesland; }) == null; }) != null) ||
                                                            ((bundesland == bundesland2) && (bundesland3 != bundesland) && gruppeEfi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _efi) { return _efi.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante3 && _efi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _kindEfi) { return _kindEfi.Schluessel == BT_Kompass_Fragen.BedarfBundesland; }) == null; }) != null))
                                                        {
                                                            liste.Add(kProduktV2); liste.Add(hauptPerson);
                                                            SetWertKompassVoreinstellungenPers(_kind, liste);
                                                        }
                                                        else
                                                        {
                                                            liste.Add(kProduktV2);
                                                            SetWertKompassVoreinstellungenPers(_kind, liste);
                                                        }

                                                    }
                                                }
                                            }
                                            break;
                                        case BT_KrankenEfisVoreinstellungen.GruppeVariante3:
                                            foreach (BT_ErfassungsfeldInfo _kind in kindEfi.KindInfos)
                                            {
                                                if (_kind.Schluessel == BT_Kompass_Fragen.BedarfBundesland)
                                                {
                                                    BT_Verkaufsprodukt produkt1 = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault();
                                                    if (produkt1 != null)
                                                    {
                                                        BT_KrankenProdukt kProduktV3 = produkt1.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate (BT_KrankenProdukt _produkt) { return _produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString(); });
                                                        List<Object> liste = new List<Object>();
                                                        // For Variante3 the customer is passed when variants
                                                        // 1 and 2 match but 3 differs. It is also passed
                                                        // when 2 equals 3 and differs from 1 without a state
                                                        // field in Variante1, or when 1 equals 3 with 2
                                                        // differing and no state field in Variante2.
                                                        // Otherwise zero allowances are set.
                                                        if (((bundesland == bundesland2) && (bundesland3 != bundesland)) ||
                                                            ((bundesland2 == bundesland3) && (bundesland2 != bundesland) && gruppeEfi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _efi) { return _efi.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante1 && _efi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _kindEfi) { return _kindEfi.Schluessel == BT_Kompass_Fragen.BedarfBundesland; }) == null; }) != null) ||
                                                            ((bundesland == bundesland3) && (bundesland3 != bundesland2) && gruppeEfi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _efi) { return _efi.Schluessel == BT_KrankenEfisVoreinstellungen.GruppeVariante2 && _efi.KindInfos.FirstOrDefault(delegate (BT_ErfassungsfeldInfo _kindEfi) { return _kindEfi.Schluessel == BT_Kompass_Fragen.BedarfBundesland; }) == null; }) != null))
                                                        {
                                                            liste.Add(kProduktV3); liste.Add(hauptPerson);
                                                            SetWertKompassVoreinstellungenPers(_kind, liste);
                                                        }
                                                        else
                                                        {
                                                            liste.Add(kProduktV3);
                                                            SetWertKompassVoreinstellungenPers(_kind, liste);
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                    }
                }

                // The base runs a second time with the same list, after the Kompass products have
                // been changed.
                base.SetEinstellungErfassungsfelder(_erfassungsfeldInfo);
            }
            catch (Exception e)
            {
                // Every failure is logged in the output area and then rethrown unchanged, so
                // callers still see it.
                Log4BT.Fehler(BT_LogBereich.BereichMeldungAusgabe, e);
                throw;
            }
        }

        /// <summary>
        /// Applies one setting to one variant product and records it. The switch changes calculator
        /// flags or the product's tariffs, and the value is then turned into text and written into
        /// the variant's TechnischeDaten record. Keys that are not handled only reach the recording
        /// step.
        /// </summary>
        protected void SetWertKompassVoreinstellungen(BT_ErfassungsfeldInfo _efi, BT_KrankenProdukt _produkt)
		{
			switch (_efi.Schluessel)
			{
				case BT_Kompass_Fragen.KompassVariante1Anbieten:
					// The offer flag is stored before the check. A false or null value also clears
					// KompassVariante if it pointed at this variant, and removes every product of
					// this variant from all Verkaufsprodukte of this calculator.
					KompassVariante1Anbieten = _efi.WertBool();
					if (_efi.WertBool() == true)
						break;
					if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
						KompassVariante = null;
					foreach (BT_Verkaufsprodukt buffer in this.Verkaufsproduktlist)
					{
						buffer.Produkt.RemoveAll(
						delegate(BT_Produkt _prod)
						{
							return _prod is BT_KrankenProdukt &&
								((BT_KrankenProdukt)_prod).Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString();
						});
					}
					break;
				case BT_Kompass_Fragen.KompassVariante2Anbieten:
					KompassVariante2Anbieten = _efi.WertBool();
					if (_efi.WertBool() == true)
						break;
					if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
						KompassVariante = null;
					foreach (BT_Verkaufsprodukt buffer in this.Verkaufsproduktlist)
					{
						buffer.Produkt.RemoveAll(
						delegate(BT_Produkt _prod)
						{
							return _prod is BT_KrankenProdukt &&
								((BT_KrankenProdukt)_prod).Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString();
						});
					}
					break;
				case BT_Kompass_Fragen.KompassVariante3Anbieten:
					KompassVariante3Anbieten = _efi.WertBool();
					if (_efi.WertBool() == true)
						break;
					if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
						KompassVariante = null;
					foreach (BT_Verkaufsprodukt buffer in this.Verkaufsproduktlist)
					{
						buffer.Produkt.RemoveAll(
						delegate(BT_Produkt _prod)
						{
							return _prod is BT_KrankenProdukt &&
								((BT_KrankenProdukt)_prod).Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString();
						});
					}
					break;
				case BT_Kompass_Fragen.TarifNPVJN:
					// With yes, NPV is set at BT_KrankenBegrenzungen.MinTagessatzNPV; with no or
					// empty, the NPV tariff is switched off. With a null product nothing happens,
					// and the per-variant NPV flag is not updated either.
					Boolean? vorhanden = _efi.WertBool();
					if (_produkt == null)
						break;
					if (vorhanden != null && vorhanden == true)
						SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.NPV, BT_KrankenBegrenzungen.MinTagessatzNPV, 1, true);
					else
						_produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.NPV.ToString(), false);

					SetKompassVarianteNPVAnbieten(_produkt.Produktvariante, vorhanden);
					break;
				case BT_Kompass_Fragen.TarifPTFPTSJN:
					Boolean? vorhandenPtfPts = _efi.WertBool();
					if (_produkt == null)
						break;

					// Yes adds PTS only when the product has none yet. No or null switches off
					// PTF1, PTF2, PTF3 and PTS together. Either way the per-variant PTF/PTS flag
					// receives the raw value, which may be null.
					if (vorhandenPtfPts == true)
					{
						if (!_produkt.HatPTS())
							_produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTS.ToString(), true);
					}
					else
					{
						List<string> ptfPtsTarife = new List<string>();
						ptfPtsTarife.Add(BT_Tarif.KV_TARIFE.PTF1.ToString());
						ptfPtsTarife.Add(BT_Tarif.KV_TARIFE.PTF2.ToString());
						ptfPtsTarife.Add(BT_Tarif.KV_TARIFE.PTF3.ToString());
						ptfPtsTarife.Add(BT_Tarif.KV_TARIFE.PTS.ToString());
						foreach (string tarifSchluessel in ptfPtsTarife)
							_produkt.SetzeOderLoescheTarif(tarifSchluessel, false);
					}
					SetKompassVariantePTFPTSAnbieten(_produkt.Produktvariante, vorhandenPtfPts);
					break;
				case BT_Kompass_Fragen.BedarfsgerechteVorbelegung:
					{
						// True stores Kompakt in Kurzbeschreibung, and false or null stores
						// Standard. This matches the reading in GetWertKompassVoreinstellungen.
						Boolean? ptfVorbelegung = _efi.WertBool();
						if (_produkt == null)
							break;

						if (ptfVorbelegung != null && ptfVorbelegung == true)
						{
							_produkt.Kurzbeschreibung = BT_Kranken.BT_BedarfsgerechteVorgabeArt.Kompakt;
						}
						else
						{
							_produkt.Kurzbeschreibung = BT_Kranken.BT_BedarfsgerechteVorgabeArt.Standard;
						}
					}
					break;
				case BT_Kompass_Fragen.VorgabeTagegeldhoehe:
					// The text is handed to BT_VorgabeTagegeldInfo.FuelleBipro together with the
					// product, which may be null here.
					BT_VorgabeTagegeldInfo.FuelleBipro(_efi.WertText(), _produkt);
					break;
				case BT_Kompass_Fragen.FesteinstellungPTF1:
					// A fixed PTF amount goes straight to the product through
					// SetzeOderLoescheTarifUndTagegeld.
					SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF1, _efi.WertZahl(), 1, true);
					break;
				case BT_Kompass_Fragen.FesteinstellungPTF2:
					SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF2, _efi.WertZahl(), 1, true);
					break;
				case BT_Kompass_Fragen.FesteinstellungPTF3:
					SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF3, _efi.WertZahl(), 1, true);
					break;
				case BT_Kompass_Fragen.FesteinstellungPTS:
					// The PTS value is also remembered for the product's variant, because the
					// getter shows it from there and not from the product. The product then gets
					// the same amount.
					if (_produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
						KompassVoreinstellungPTSVariante1 = _efi.WertZahl();
					else
						if (_produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
							KompassVoreinstellungPTSVariante2 = _efi.WertZahl();
						else
							if (_produkt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
								KompassVoreinstellungPTSVariante3 = _efi.WertZahl();
					SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTS, _efi.WertZahl(), 1, true);
					break;
			}

			// The value is turned into text by the field's generic type, for example true into
			// "True" or 25 into "25". Boolean.TryParse and Int32.TryParse read these forms back on
			// restore. For any other field type, an empty string is recorded.
			string wertString = String.Empty;
			if (_efi is BT_ErfassungsfeldInfo<String>)
			{
				wertString = _efi.WertText();
			}
			else
				if (_efi is BT_ErfassungsfeldInfo<DateTime?>)
				{
					wertString = _efi.WertDatum() != null ? _efi.WertDatum().ToString() : String.Empty;
				}
				else
					if (_efi is BT_ErfassungsfeldInfo<Boolean?>)
					{
						wertString = _efi.WertBool() != null ? _efi.WertBool().ToString() : String.Empty;
					}
					else
						if (_efi is BT_ErfassungsfeldInfo<Int32?>)
						{
							wertString = _efi.WertZahl() != null ? _efi.WertZahl().ToString() : String.Empty;
						}
						else
							if (Debugger.IsAttached)
								Debugger.Break();

			// Only a product gives the variant to record under. SetVoreinstellungenInBipro throws
			// when Produktvariante is not a known variant name.
			if (_produkt != null)
				SetVoreinstellungenInBipro(_efi.Schluessel, wertString, _produkt.Produktvariante);
		}

		/// <summary>
		/// Handles the federal state field. The BT_Person and the BT_KrankenProdukt are both taken
		/// from the list. With both present and the tariffs of HatTarife present, the state is
		/// stored on the person and PTF/PTS allowances are proposed from the care gap. In every
		/// other case all four allowances are set to zero.
		/// </summary>
		protected void SetWertKompassVoreinstellungenPers(BT_ErfassungsfeldInfo _efi, List<Object> _daten)
		{
			switch (_efi.Schluessel)
			{
				case BT_Kompass_Fragen.BedarfBundesland:
					BT_Person p = _daten.Find(
						delegate(Object _pers)
						{
							return _pers is BT_Person;
						}) as BT_Person;

					BT_KrankenProdukt kProd = _daten.Find(
						delegate(Object _pro)
						{
							return _pro is BT_KrankenProdukt;
						}) as BT_KrankenProdukt;

					int pflegegeldPTF1 = 0;
					int pflegegeldPTF2 = 0;
					int pflegegeldPTF3 = 0;
					int pflegegeldPTS = 0;

					if (p != null && kProd != null)
					{
						if (kProd.HatTarife(new List<String>() { BT_Tarif.KV_TARIFE.PTF1.ToString(), BT_Tarif.KV_TARIFE.PTF2.ToString(), BT_Tarif.KV_TARIFE.PTF3.ToString(), BT_Tarif.KV_TARIFE.PTS.ToString() }))
						{
							// pruefe ob bundesland noch idt. wert
							BT_ST_Bundesland? altBundesland = GetBedarfBundesland(p);
							// The state is stored first, and the old value is kept for the
							// comparison below.
							SetWertBedarfBundesland(p, _efi.WertText());
							if (_efi.IstAktualisiert())
							{
								BT_ST_Bundesland? neuBundesland = GetBedarfBundesland(p);
								// The care costs of levels 1 to 3 are reloaded from PflegeKosten
								// only after an update that gives a known state which is new or
								// different. An unchanged state keeps the costs as they are.
								if (neuBundesland != null && ((altBundesland == null) || (neuBundesland != altBundesland)))
								{
									SetWertPflegekosten(p, 1, PflegeKosten[neuBundesland.Value][1]);
									SetWertPflegekosten(p, 2, PflegeKosten[neuBundesland.Value][2]);
									SetWertPflegekosten(p, 3, PflegeKosten[neuBundesland.Value][3]);
								}
							}
							// Gaps without a value count as zero. The proposal maps each tariff to
							// an amount, and a tariff missing from the proposal leaves its amount
							// at 0.
							Decimal ptfLuecke = BerechnePflegeLuecke(p, 1) ?? Decimal.Zero;
							Decimal ptsLuecke = BerechnePflegeLuecke(p, 2) ?? Decimal.Zero;
							Decimal ptfLueckeLob = BerechnePflegeLuecke(p, 3) ?? Decimal.Zero;
							Dictionary<BT_Tarif.KV_TARIFE, int> pflegeVorschlag = berechnePflegeVorschlag(ptfLuecke, ptsLuecke, ptfLueckeLob);
							if (pflegeVorschlag != null)
							{
								pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF1, out pflegegeldPTF1);
								pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF2, out pflegegeldPTF2);
								pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF3, out pflegegeldPTF3);
								pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTS, out pflegegeldPTS);
							}
						}
					}
					// These run even without a person or proposal, so the product is then given
					// zero for all four tariffs.
					SetzeOderLoescheTarifUndTagegeld(kProd, BT_Tarif.KV_TARIFE.PTF1, pflegegeldPTF1, 1, true);
					SetzeOderLoescheTarifUndTagegeld(kProd, BT_Tarif.KV_TARIFE.PTF2, pflegegeldPTF2, 1, true);
					SetzeOderLoescheTarifUndTagegeld(kProd, BT_Tarif.KV_TARIFE.PTF3, pflegegeldPTF3, 1, true);
					SetzeOderLoescheTarifUndTagegeld(kProd, BT_Tarif.KV_TARIFE.PTS, pflegegeldPTS, 1, true);
					break;
			}
		}

		/// <summary>
		/// Stores the PTF/PTS offer flag under the product's variant name. Names other than the
		/// three variants are ignored.
		/// </summary>
		private void SetKompassVariantePTFPTSAnbieten(string _variante, Boolean? _wert)
		{
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
			{
				KompassVariante1PTFPTSAnbieten = _wert;
				return;
			}
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
			{
				KompassVariante2PTFPTSAnbieten = _wert;
				return;
			}
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
			{
				KompassVariante3PTFPTSAnbieten = _wert;
			}
		}

		/// <summary>
		/// Stores the NPV offer flag under the product's variant name. Unknown names change
		/// nothing.
		/// </summary>
		private void SetKompassVarianteNPVAnbieten(string _variante, Boolean? _wert)
		{
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
			{
				KompassVariante1NPVAnbieten = _wert;
				return;
			}
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
            {
				KompassVariante2NPVAnbieten = _wert;
				return;
			}
			if (_variante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
            {
				KompassVariante3NPVAnbieten = _wert;
            }
		}

		/// <summary>
		/// Rebuilds a typed field from a stored text value and applies it through the field-based
		/// overload. That overload writes the value back into the record, so restoring one setting
		/// rewrites the same position.
		/// </summary>
		protected void SetWertKompassVoreinstellungen(string _schluessel, string _wert, BT_KrankenProdukt _produkt)
		{
			switch (_schluessel)
			{
				case BT_Kompass_Fragen.KompassVariante1Anbieten:
				case BT_Kompass_Fragen.KompassVariante2Anbieten:
				case BT_Kompass_Fragen.KompassVariante3Anbieten:
				case BT_Kompass_Fragen.TarifNPVJN:
				case BT_Kompass_Fragen.TarifPTFPTSJN:
				case BT_Kompass_Fragen.BedarfsgerechteVorbelegung:
					Boolean? bEingabe;
					Boolean bWertEingabe;
					// Boolean.TryParse accepts "True" and "false" regardless of case. An empty or
					// other text gives null, which the offer setters treat as not offered.
					if (!Boolean.TryParse(_wert, out bWertEingabe))
						bEingabe = null;
					else
						bEingabe = bWertEingabe;
					BT_ErfassungsfeldInfo<Boolean?> efi1 = new BT_ErfassungsfeldInfo<Boolean?> { Schluessel = _schluessel, Wert = bEingabe };
					SetWertKompassVoreinstellungen(efi1, _produkt);
					break;
				case BT_Kompass_Fragen.VorgabeTagegeldhoehe:
					BT_ErfassungsfeldInfo<String> efi2b = new BT_ErfassungsfeldInfo<String> { Schluessel = _schluessel, Wert = _wert, Uid = BT_Kompass_Fragen.VorgabeTagegeldhoehe };
					SetWertKompassVoreinstellungen(efi2b, _produkt);
					break;
				case BT_Kompass_Fragen.FesteinstellungPTF1:
				case BT_Kompass_Fragen.FesteinstellungPTF2:
				case BT_Kompass_Fragen.FesteinstellungPTF3:
				case BT_Kompass_Fragen.FesteinstellungPTS:
					Int32? iEingabe;
					Int32 iWertEingabe;
					// Text that does not parse as an int, such as "12,5", becomes null and is
					// passed on as such.
					if (!Int32.TryParse(_wert, out iWertEingabe))
						iEingabe = null;
					else
						iEingabe = iWertEingabe;
					BT_ErfassungsfeldInfo<Int32?> efi2 = new BT_ErfassungsfeldInfo<Int32?> { Schluessel = _schluessel, Wert = iEingabe };
					SetWertKompassVoreinstellungen(efi2, _produkt);
					break;
				// Keys outside the stored set only break into an attached debugger; no value is
				// applied.
				default:
					if (Debugger.IsAttached)
						Debugger.Break();
					break;
			}
		}


		/// <summary>
		/// Returns one empty string per position of m_kompassVoreinstellungBiproReihenfolge, so 11
		/// entries. This lets writes fill in one position of a record that does not exist yet.
		/// </summary>
		private List<String> GetLeereListe()
		{
			List<String> leereListe = new List<string>();
			for (int i = 0; i < m_kompassVoreinstellungBiproReihenfolge.Count; i++)
				leereListe.Add(String.Empty);

			return leereListe;
		}

		/// <summary>
		/// Returns the stored record of one variant split into its positions. A missing record, or
		/// one with a different part count, yields the empty list. Example: a record of 10 parts
		/// reads as 11 empty values.
		/// </summary>
		private List<String> LeseVoreinstellungenAusBipro(string _techDatSchluessel)
		{
			string voreinstellungenString = TechnischeDaten.GetWertZuSchluessel(_techDatSchluessel);
			if (String.IsNullOrEmpty(voreinstellungenString))
				return GetLeereListe();

			List<String> voreinstellungList = voreinstellungenString.Split(m_seperatorFuerTechnischeDaten).ToList<string>();
			if (voreinstellungList.Count != m_kompassVoreinstellungBiproReihenfolge.Count)
				return GetLeereListe();

			return voreinstellungList;
		}

		/// <summary>
		/// Picks one position out of the record. A key that is not in
		/// m_kompassVoreinstellungBiproReihenfolge gives null.
		/// </summary>
		private string LeseVoreinstellungenAusBipro(string _techDatSchluessel, string _efiSchluessel)
		{
			List<string> einstellungList = LeseVoreinstellungenAusBipro(_techDatSchluessel);
			int indexTechDaten = m_kompassVoreinstellungBiproReihenfolge.IndexOf(_efiSchluessel);
			if (indexTechDaten < 0)
			{
				if (Debugger.IsAttached)
					Debugger.Break();
				return null;
			}
			return einstellungList[indexTechDaten];
		}

		/// <summary>
		/// Restores all stored settings. For each value of the variant enum it takes the matching
		/// presettings product, reads every stored position of that variant's record, and applies
		/// each value that is not empty.
		/// </summary>
		protected void GetKompassVoreinstellungenAusBipro()
		{
			BT_KrankenProdukt produkt1, produkt2, produkt3;
			HoleKompassProdukteFuerVoreinstellungen(out produkt1, out produkt2, out produkt3);
			foreach (BT_KrankenBasis.BT_KompassVarianteEnum teilVariante in Enum.GetValues(typeof(BT_KrankenBasis.BT_KompassVarianteEnum)).Cast<BT_KrankenBasis.BT_KompassVarianteEnum>().ToList())
			{
				BT_KrankenProdukt kProd;
				switch (teilVariante)
				{
					case BT_KrankenBasis.BT_KompassVarianteEnum.Variante1:
						kProd = produkt1;
						break;
					case BT_KrankenBasis.BT_KompassVarianteEnum.Variante2:
						kProd = produkt2;
						break;
					case BT_KrankenBasis.BT_KompassVarianteEnum.Variante3:
						kProd = produkt3;
						break;
					default:
						if (Debugger.IsAttached)
							Debugger.Break();
						kProd = null;
						break;
				}

				foreach (string schluessel in m_kompassVoreinstellungBiproReihenfolge)
				{
					// From each variant's record only its own offer flag is applied; the other two
					// offer flags stored there are skipped. Example: for Variante2,
					// KompassVariante1Anbieten and KompassVariante3Anbieten are not read.
					if (teilVariante != BT_KrankenBasis.BT_KompassVarianteEnum.Variante1 || schluessel != BT_Kompass_Fragen.KompassVariante2Anbieten && schluessel != BT_Kompass_Fragen.KompassVariante3Anbieten)
					{
						if (teilVariante != BT_KrankenBasis.BT_KompassVarianteEnum.Variante2 || schluessel != BT_Kompass_Fragen.KompassVariante1Anbieten && schluessel != BT_Kompass_Fragen.KompassVariante3Anbieten)
						{
							if (teilVariante != BT_KrankenBasis.BT_KompassVarianteEnum.Variante3 || schluessel != BT_Kompass_Fragen.KompassVariante1Anbieten && schluessel != BT_Kompass_Fragen.KompassVariante2Anbieten)
							{
								string einstellung = LeseVoreinstellungenAusBipro(m_schluesselKompassVoreinstellungen + teilVariante, schluessel);
								// Empty positions leave the current value untouched, so a missing
								// record changes nothing.
								if (!String.IsNullOrEmpty(einstellung))
									SetWertKompassVoreinstellungen(schluessel, einstellung, kProd);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces one position of a variant's record and writes it back. Example: setting
		/// TarifNPVJN to "True" in an empty record gives ";;;True;;;;;;;", with three separators
		/// before the value and seven after it. An unknown key writes nothing.
		/// </summary>
		private void SchreibeVoreinstellungenInBipro(string _techDatSchluessel, string _efiSchluessel, string _efiWert)
		{
			List<String> voreinstellungList = LeseVoreinstellungenAusBipro(_techDatSchluessel);
			int indexTechDaten = m_kompassVoreinstellungBiproReihenfolge.IndexOf(_efiSchluessel);
			if (indexTechDaten < 0)
			{
				if (Debugger.IsAttached)
					Debugger.Break();
				return;
			}
			voreinstellungList[indexTechDaten] = _efiWert;
			string voreinstellungenString = string.Empty;
			bool isFirst = true;
			foreach (string einzelnerWert in voreinstellungList)
			{
				if (!isFirst)
					voreinstellungenString += ";";
				else
					isFirst = false;
				voreinstellungenString += einzelnerWert;
			}

			TechnischeDaten.SetzeWertZuSchluessel(_techDatSchluessel, voreinstellungenString);
		}

		/// <summary>
		/// Chooses the record by the variant name. Null or any text other than an enum member name
		/// ends in a BT_Exception and nothing is written.
		/// </summary>
		protected override void SetVoreinstellungenInBipro(string _schluesselEfi, String _wertEfi, string _varianteString = null)
		{
			BT_KrankenBasis.BT_KompassVarianteEnum variante;
			if (!Enum.TryParse<BT_KrankenBasis.BT_KompassVarianteEnum>(_varianteString, out variante))
				throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in SetKompassVoreinstellungenInBipro: Variante nicht bekannt."));
			string schluesselTechDaten = m_schluesselKompassVoreinstellungen + variante;
			SchreibeVoreinstellungenInBipro(schluesselTechDaten, _schluesselEfi, _wertEfi);
		}

		/// <summary>
		/// Proposes PTF1 to PTF3 and PTS allowances for the product's insured person from the care
		/// costs of that person's federal state. Without a product, a person, a state or a
		/// proposal, it returns without changes.
		/// </summary>
		protected void SetzeTagegeldGemaessBundesland(BT_KrankenProdukt _produkt)
		{
			if (_produkt == null)
				return;

			BT_Person p = _produkt.GetVersichertePerson(PartnerListe);
			if (p == null)
				return;
			BT_ST_Bundesland? altBundesland = GetBedarfBundesland(p);
			if (!altBundesland.HasValue)
				return;

			SetWertPflegekosten(p, 1, PflegeKosten[altBundesland.Value][1]);
			SetWertPflegekosten(p, 2, PflegeKosten[altBundesland.Value][2]);
			SetWertPflegekosten(p, 3, PflegeKosten[altBundesland.Value][3]);
			Decimal ptfLuecke = BerechnePflegeLuecke(p, 1) ?? Decimal.Zero;
			Decimal ptsLuecke = BerechnePflegeLuecke(p, 2) ?? Decimal.Zero;
			Decimal ptfLueckeLob = BerechnePflegeLuecke(p, 3) ?? Decimal.Zero;

			Dictionary<BT_Tarif.KV_TARIFE, int> pflegeVorschlag = berechnePflegeVorschlag(ptfLuecke, ptsLuecke, ptfLueckeLob);
			if (pflegeVorschlag == null)
				return;

			int pflegegeldPTF1;
			pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF1, out pflegegeldPTF1);
			int pflegegeldPTF2;
			pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF2, out pflegegeldPTF2);
			int pflegegeldPTF3;
			pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF3, out pflegegeldPTF3);
			int pflegegeldPTS;
			pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTS, out pflegegeldPTS);

			// Wenn Tarif nicht vorhanden, aber Tagegeld über 0 wird Tarif hinzugefügt. Falls Tagegeld = 0 ist tarif nicht enthalten, also muss nix gemacht werden

			if (!_produkt.HatPTF1() && pflegegeldPTF1 > 0)
				_produkt.SetzeTarif(BT_Tarif.KV_TARIFE.PTF1);
			// Tariffs are added only when missing and when their amount is above zero.
			if (!_produkt.HatPTF2() && pflegegeldPTF2 > 0)
				_produkt.SetzeTarif(BT_Tarif.KV_TARIFE.PTF2);
			if (!_produkt.HatPTF3() && pflegegeldPTF3 > 0)
				_produkt.SetzeTarif(BT_Tarif.KV_TARIFE.PTF3);
			if (!_produkt.HatPTS() && pflegegeldPTS > 0)
				_produkt.SetzeTarif(BT_Tarif.KV_TARIFE.PTS);

			// The amounts are set on the product first and then applied again through
			// SetzeOderLoescheTarifUndTagegeld with the same values.
			_produkt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF1, pflegegeldPTF1);
			_produkt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF2, pflegegeldPTF2);
			_produkt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF3, pflegegeldPTF3);
			_produkt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTS, pflegegeldPTS);

			SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF1, pflegegeldPTF1, 1, true);
			SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF2, pflegegeldPTF2, 1, true);
			SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF3, pflegegeldPTF3, 1, true);
			SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTS, pflegegeldPTS, 1, true);

		}

		/// <summary>
		/// Copies every offered variant from the presettings calculator into this calculator. For
		/// each, it rebuilds the tariff list, derives allowances according to the variant's preset,
		/// and keeps only variants that end up with a preset or a positive allowance. The result
		/// replaces the products of the first Verkaufsprodukt. It then resets people and start
		/// dates and runs AktionenVorRechnung.
		/// </summary>
		private void SetzeTarifeFuerKompassBerechnung()
		{
			try
			{
				// Stored settings are reloaded only when all three offer flags are explicitly
				// false. Errors while doing so are logged and do not stop the copy below.
				if (KompassVariante1Anbieten == false && KompassVariante2Anbieten == false && KompassVariante3Anbieten == false)
					GetKompassVoreinstellungenAusBipro();
			}
			catch (Exception _e)
			{
				Log4BT.Fehler(BT_LogBereich.BereichMeldungAusgabe, _e, "Fehler in GetKompassVoreinstellungenAusBipro()");
				if (Debugger.IsAttached)
					Debugger.Break();
			}
			List<BT_KrankenProdukt> kompassProdukte = new List<BT_KrankenProdukt>();

			if (RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.Count > 0)
			{
				foreach (BT_KrankenProdukt _produktKompass in RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>())
				{
					// Only variants whose offer flag is exactly true are copied. Unlabelled
					// products and variants set to null or false are left out.
					if (KompassVarianteAnbieten(_produktKompass.Produktvariante) == true)
					{
						// The base of each copy is a clone of this calculator's product for VN_ID,
						// so the variants share the person data, and only the tariff list comes
						// from the presettings product.
						BT_KrankenProdukt kProdGlobal = HoleKrankenProdukt(VN_ID);
						if (kProdGlobal == null)
							continue;
						BT_KrankenProdukt kompassProdukt = kProdGlobal.Clone() as BT_KrankenProdukt;
						if (kompassProdukt == null)
							continue;
						kompassProdukt.Elementarprodukt.Clear();
						// Tariffs with no ID or with the Undefiniert ID are dropped.
						foreach (BT_Tarif tarif in _produktKompass.Elementarprodukt.OfType<BT_Tarif>().Where(delegate (BT_Tarif _el) { return _el.TarifID != null && _el.TarifID != BT_Tarif.KV_TARIFE.Undefiniert.ToString(); }))
						{
							// A tariff with a plain daily care allowance (Pflegetagegeld with no
							// Auszahlungsweise) is rebuilt with BT_Kranken.Neuer_Tarif from its ID
							// and that amount. Any other tariff is added as the same object.
							BT_VersicherungssummeOderLeistung vsol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(delegate(BT_VersicherungssummeOderLeistung _vsol) { return _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vsol.Auszahlungsweise == null; });
							if (vsol != null && vsol.Wert != null)
							{
								BT_Tarif neuerTarif = BT_Kranken.Neuer_Tarif(tarif.TarifID, (int)vsol.Wert.Value);
								kompassProdukt.Elementarprodukt.Add(neuerTarif);
							}
							else
								kompassProdukt.Elementarprodukt.Add(tarif);
						}
						if (_produktKompass.Produktvariante != null)
							kompassProdukt.Produktvariante = _produktKompass.Produktvariante;
						kompassProdukt.Kurzbeschreibung = _produktKompass.Kurzbeschreibung;

						// The AnalogNPV preset spreads the daily amount of an NPV control tariff
						// over PTF1 to PTF3. PTF1 gets 20 percent, PTF2 the rest up to 30 percent,
						// and PTF3 the rest up to the full amount. Example: 50 gives 10, 5 and 35,
						// and 33 gives 7, 3 and 23, rounding half away from zero.
						if (kompassProdukt.Kurzbeschreibung == BT_VorgabeTagegeldInfo.AnalogNPV.Schluessel)
						{
							BT_Person personProd = kompassProdukt.GetVersichertePerson(this.PartnerListe);
							BT_Tarif nppControlTarif = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.NPV, BT_KrankenBegrenzungen.MinTagessatzNPV);
							nppControlTarif.Beginn_DateTime = kompassProdukt.Beginn_DateTime;
							nppControlTarif.GewuenschteZahlungsweise = kompassProdukt.GewuenschteZahlungsweise;
							BestueckeTarifBeitraege(nppControlTarif, personProd);

							int nppControlTagegeld = nppControlTarif.HoleTagegeld() ?? 0;
							int pflegegeldPTF1 = (int)(Decimal.Round(nppControlTagegeld * 0.2m, MidpointRounding.AwayFromZero));
							int pflegegeldPTF2 = (int)(Decimal.Round(nppControlTagegeld * 0.3m, MidpointRounding.AwayFromZero)) - pflegegeldPTF1;
							int pflegegeldPTF3 = nppControlTagegeld - (pflegegeldPTF1 + pflegegeldPTF2);
							kompassProdukt.SetzeOderLoescheTagegeld(pflegegeldPTF1, BT_Tarif.KV_TARIFE.PTF1.ToString());
							kompassProdukt.SetzeOderLoescheTagegeld(pflegegeldPTF2, BT_Tarif.KV_TARIFE.PTF2.ToString());
							kompassProdukt.SetzeOderLoescheTagegeld(pflegegeldPTF3, BT_Tarif.KV_TARIFE.PTF3.ToString());
						}
						else if (kompassProdukt.Kurzbeschreibung == BT_VorgabeTagegeldInfo.Bedarfsgerecht.Schluessel && kompassProdukt.HatNPV())
						{
							// Bedarfsgerecht with NPV present: the allowances proposed from the
							// state's care gap are reduced by what the NPV control tariff already
							// covers at each level.
							BT_Person personProd = kompassProdukt.GetVersichertePerson(this.PartnerListe);
							BT_Tarif nppControlTarif = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.NPV, BT_KrankenBegrenzungen.MinTagessatzNPV);
							nppControlTarif.Beginn_DateTime = kompassProdukt.Beginn_DateTime;
							nppControlTarif.GewuenschteZahlungsweise = kompassProdukt.GewuenschteZahlungsweise;
							BestueckeTarifBeitraege(nppControlTarif, personProd);
							BT_ST_Bundesland? bundesland = GetBedarfBundesland(personProd);
							if (!bundesland.HasValue)
								return;
							// The costs for levels 1 to 3 are loaded from PflegeKosten for the
							// person's state before the gaps are computed.
							SetWertPflegekosten(personProd, 1, PflegeKosten[bundesland.Value][1]);
							SetWertPflegekosten(personProd, 2, PflegeKosten[bundesland.Value][2]);
							SetWertPflegekosten(personProd, 3, PflegeKosten[bundesland.Value][3]);
							Decimal ptfLuecke = BerechnePflegeLuecke(personProd, 1) ?? Decimal.Zero;
							Decimal ptsLuecke = BerechnePflegeLuecke(personProd, 2) ?? Decimal.Zero;
							Decimal ptfLueckeLob = BerechnePflegeLuecke(personProd, 3) ?? Decimal.Zero;
							Dictionary<BT_Tarif.KV_TARIFE, int> pflegeVorschlag = berechnePflegeVorschlag(ptfLuecke, ptsLuecke, ptfLueckeLob);
							if (pflegeVorschlag == null)
								return;

							int pflegegeldPTF1;
							pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF1, out pflegegeldPTF1);
							int pflegegeldPTF2;
							pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF2, out pflegegeldPTF2);
							int pflegegeldPTF3;
							pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTF3, out pflegegeldPTF3);
							int pflegegeldPTF4;
							pflegeVorschlag.TryGetValue(BT_Tarif.KV_TARIFE.PTS, out pflegegeldPTF4);

							int nppControlTagegeld = nppControlTarif.HoleTagegeld() ?? 0;
							// The Nenner values are cumulative NPV shares: 20 percent, 30 percent
							// and the full control amount. The Zaehler values are cumulative sums
							// of the proposals.
							int pflegegeldPTF1Nenner = (int)(Decimal.Round(nppControlTagegeld * 0.2m, MidpointRounding.AwayFromZero));
							int pflegegeldPTF2Nenner = (int)(Decimal.Round(nppControlTagegeld * 0.3m, MidpointRounding.AwayFromZero));
							int pflegegeldPTF3Nenner = nppControlTagegeld;
							int summePTF1Zaehler = pflegegeldPTF1;
							int summePTF2Zaehler = summePTF1Zaehler + pflegegeldPTF2;
							int summePTF3Zaehler = summePTF2Zaehler + pflegegeldPTF3;

							// Each level keeps the part of the cumulative proposal above the
							// cumulative NPV share, minus what the lower levels already got.
							// Example: control 50 with proposals 20, 10 and 40 gives Nenner 10, 15
							// and 50 and Zaehler 20, 30 and 70, which results in 10, 5 and 5.
							pflegegeldPTF1 = summePTF1Zaehler - pflegegeldPTF1Nenner;
							pflegegeldPTF2 = summePTF2Zaehler - pflegegeldPTF2Nenner - pflegegeldPTF1;
							pflegegeldPTF3 = summePTF3Zaehler - pflegegeldPTF3Nenner - (pflegegeldPTF1 + pflegegeldPTF2);
							if (pflegegeldPTF1 < 0)
								pflegegeldPTF1 = 0;
							if (pflegegeldPTF2 < 0)
								pflegegeldPTF2 = 0;
							if (pflegegeldPTF3 < 0)
								pflegegeldPTF3 = 0;

							// Negative results are first cut to zero. If the three PTF amounts
							// still add up to less than
							// BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3, PTF3 is raised to
							// make up exactly that sum. Example: with 10 and 5, PTF3 becomes the
							// minimum minus 15.
							if ((pflegegeldPTF1 + pflegegeldPTF2 + pflegegeldPTF3) < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3)
							{
								pflegegeldPTF3 = BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 - (pflegegeldPTF1 + pflegegeldPTF2);
							}

							// PTS takes the proposed amount unchanged; only negative values are
							// cut to zero.
							kompassProdukt.SetzeOderLoescheTagegeld(pflegegeldPTF1 > 0 ? pflegegeldPTF1 : 0, BT_Tarif.KV_TARIFE.PTF1.ToString());
							kompassProdukt.SetzeOderLoescheTagegeld(pflegegeldPTF2 > 0 ? pflegegeldPTF2 : 0, BT_Tarif.KV_TARIFE.PTF2.ToString());
							kompassProdukt.SetzeOderLoescheTagegeld(pflegegeldPTF3 > 0 ? pflegegeldPTF3 : 0, BT_Tarif.KV_TARIFE.PTF3.ToString());
							kompassProdukt.SetzeOderLoescheTagegeld(pflegegeldPTF4 > 0 ? pflegegeldPTF4 : 0, BT_Tarif.KV_TARIFE.PTS.ToString());
						}
						else if (kompassProdukt.Kurzbeschreibung == BT_VorgabeTagegeldInfo.Bedarfsgerecht.Schluessel)
						{
							// Tagegeld der versicherten Personen auf die Bedarfslücke nach Bundesland verteilen.
							SetzeTagegeldGemaessBundesland(kompassProdukt);
						}

						// The calculation basis comes from the first tariff of the presettings
						// product. It is null when that product has no tariff.
						BT_Tarif ersterTarif = _produktKompass.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault();
						kompassProdukt.SetzeBerechnungsgrundlage(ersterTarif == null ? null : ersterTarif.Berechnungsgrundlage);
						// The group contract partner of the presettings person is copied to the
						// person of the copy, so both calculators use the same group contract.
						BT_Person pers = _produktKompass.GetVersichertePerson(RechnerFuerVoreinstellungen.PartnerListe);
						if (pers != null)
						{
							BT_Person persKomp = kompassProdukt.GetVersichertePerson(PartnerListe);
							if (persKomp != null)
								persKomp.Gruppenvertragspartner = pers.Gruppenvertragspartner;
						}

						// Variants with the AnalogNPV or Bedarfsgerecht preset text are always
						// kept. All others are kept only if PTS, PTF1, PTF2, PTF3 or NPV has a
						// daily amount above zero; a null amount counts as not above zero.
						string kompassVorgabe = BT_VorgabeTagegeldInfo.Create(kompassProdukt);
						if (kompassVorgabe == BT_VorgabeTagegeldInfo.AnalogNPV.Text || kompassVorgabe == BT_VorgabeTagegeldInfo.Bedarfsgerecht.Text)
						{
							kompassProdukte.Add(kompassProdukt);
							continue;
						}

						// Wenn keine Absicherung > 0 wird die Kompassvariante nicht angeboten.
						if (kompassProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) > 0)
							kompassProdukte.Add(kompassProdukt);
						else if (kompassProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) > 0)
							kompassProdukte.Add(kompassProdukt);
						else if (kompassProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) > 0)
							kompassProdukte.Add(kompassProdukt);
						else if (kompassProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) > 0)
							kompassProdukte.Add(kompassProdukt);
						else if (kompassProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) > 0)
							kompassProdukte.Add(kompassProdukt);
						else
						{
							// A variant without any positive amount also loses its offer flag, so
							// later checks and the variant choice ignore it.
							if (kompassProdukt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
								KompassVariante1Anbieten = false;
							else if (kompassProdukt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
								KompassVariante2Anbieten = false;
							else if (kompassProdukt.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
								KompassVariante3Anbieten = false;
						}
					}
				}
			}
			// Every kept copy gets a new GUID, because all of them were cloned from the same
			// product. When nothing was kept, the current products of the first Verkaufsprodukt
			// stay as they are.
			if (kompassProdukte.Count > 0)
			{
				// ID's eindeutig machen
				foreach (BT_KrankenProdukt kProd in kompassProdukte)
					kProd.ID = Guid.NewGuid().ToString();

				TAA.Verkaufsprodukt.FirstOrDefault().Produkt.Clear();
				TAA.Verkaufsprodukt.FirstOrDefault().Produkt.AddRange(kompassProdukte);
			}

			// After the products are placed, LoeschePartner and SetKinder(0) run, all products are
			// set to start on the next month's first, and AktionenVorRechnung runs last.
			LoeschePartner();
			SetKinder(0);

			SetVersicherungsbeginnAlleKrankenProdukte(BT_AllgemeineFunktionen.NaechsterMonatsErster());
			AktionenVorRechnung();
		}

		/// <summary>
		/// For an NPV tariff of a person without a birth date, premiums are computed with a
		/// temporary birth date. It lies the minimum NPV entry age plus 5 years before the next
		/// month's first, and it is cleared again afterwards. Example: a minimum entry age of 18
		/// gives a birth date 23 years before that day. A null person is ignored.
		/// </summary>
		public override void BestueckeTarifBeitraege(BT_Tarif _tar, BT_Person _pers, bool _vollvers = false, bool _istMitversicherungInFamilienversicherung = false)
		{
			if (_pers == null)
				return;

			if (_tar.IstNPV())
			{
				if (_pers.Geburtsdatum_DateTime == null)
				{
					int eintrittsalterVP = KrankenEintrittsalter.GetMinEintrittsalter(BT_Tarif.KV_TARIFE.NPV);
					_pers.Geburtsdatum_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster().AddYears(-eintrittsalterVP - 5);
					base.BestueckeTarifBeitraege(_tar, _pers);
					_pers.Geburtsdatum_DateTime = null;
					return;
				}
			}
			base.BestueckeTarifBeitraege(_tar, _pers);
		}

		/// <summary>
		/// Copies the designation into Produktvariante for products that have no variant yet but
		/// whose designation is exactly one of the three variant names. Products that already have
		/// a variant, and a null Verkaufsprodukt, are left alone.
		/// </summary>
		protected static void SetzeProduktvarianteAusBezeichnung(BT_Verkaufsprodukt _vkp)
		{
			if (_vkp == null)
				return;

			foreach(BT_KrankenProdukt kProd in _vkp.Produkt.OfType<BT_KrankenProdukt>().Where(
				delegate(BT_KrankenProdukt _pro)
				{
					if (String.IsNullOrEmpty(_pro.Produktvariante) && !String.IsNullOrEmpty(_pro.Bezeichnung))
					{
						if (_pro.Bezeichnung != BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString() &&
							_pro.Bezeichnung != BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString() &&
							_pro.Bezeichnung != BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
							return false;
						return true;
					}
					return false;
				}))
			{
				kProd.Produktvariante = kProd.Bezeichnung;
			}
		}

		/// <summary>
		/// Keeps only the customer's products of the chosen variant. Every other product of the
		/// customer is removed from each Verkaufsprodukt. With KompassVariante null, only products
		/// without a variant remain.
		/// </summary>
		private void LoescheTarifeNachKompassBerechnung()
		{
			String variante = KompassVariante;
			BT_Person p = getKunde();
			List<BT_KrankenProdukt> prodList = HoleKrankenProduktListe(p);
            prodList.RemoveAll(
				delegate(BT_KrankenProdukt _produkt)
				{
					return _produkt.Produktvariante == variante;
				});

            foreach (BT_Verkaufsprodukt vkp in Verkaufsproduktlist)
			{
				foreach (BT_KrankenProdukt produkt in prodList)
					vkp.Produkt.Remove(produkt);
			}

			// Hints about adjusting the daily rate are removed unless their text contains the
			// label of the chosen variant. Other messages stay.
			this.Meldungen.RemoveAll(
				delegate(IBT_Meldung _meldung)
				{
					return
						_meldung.ArtID == BT_ST_Meldungsart.Hinweis &&
						_meldung.Text.Contains(KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen) &&
						!_meldung.Text.Contains(this.GetKompassVarianteString(KompassVariante));
				});
		}

		/// <summary>
		/// Applies the care expense fields of the Kompass page. First, an empty contract list is
		/// ensured for the policyholder, each of their children, and a spouse or life partner. Then
		/// each person subgroup of GruppePflegeaufwendungen is applied to that person and their
		/// product. m_vorgabeGeaendert is reset on every call.
		/// </summary>
		public void SetKompassErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
		{
			// Daten für Vertraege nach erfassten Personen aufbauen:
			if (m_vertragListe == null)
				m_vertragListe = new Dictionary<string, List<BT_Kranken.BT_Pflegevertrag>>();
			m_vorgabeGeaendert = new Dictionary<string, bool>();
			List<BT_Kranken.BT_Pflegevertrag> list;
			if (VN != null)
			{
				if (Verkaufsproduktlist.Count == 0)
					Verkaufsproduktlist.Add(new BT_Verkaufsprodukt());
				// The policyholder's product is created only if missing and only if care coverage
				// is wanted for a BT_Person.
				if (HoleKrankenProdukt(VN_ID) == null)
				{
					BT_Person hauptPers = VN as BT_Person;
					if (hauptPers != null && hauptPers.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege))
						ErzeugeKrankenProduktFuerPerson(hauptPers);
				}
				if (!m_vertragListe.TryGetValue(VN_ID, out list))
					m_vertragListe.Add(VN_ID, new List<BT_Kranken.BT_Pflegevertrag>());
				foreach (BT_Person hauptPers in Daten.GetKinderZuPerson(VN_ID))
				{
					if (!m_vertragListe.TryGetValue(hauptPers.PartnerID, out list))
						m_vertragListe.Add(hauptPers.PartnerID, new List<BT_Kranken.BT_Pflegevertrag>());
				}
			}
			// The partner is the first person with a spouse or life-partner relation that points
			// at VN_ID.
			BT_Person partner = PartnerListe != null ? PartnerListe.FirstOrDefault(_x => _x.Partnerbeziehung.Any(
					delegate(BT_Partnerbeziehung _y) { return _y.PartnerID.Equals(VN_ID) && _y.Art != null && (_y.Art == BT_EnumPartnerbeziehungBasis.Ehepartner_01 || _y.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02); })) as BT_Person : null;
			if (partner != null)
			{
				if (!m_vertragListe.TryGetValue(partner.PartnerID, out list))
					m_vertragListe.Add(partner.PartnerID, new List<BT_Kranken.BT_Pflegevertrag>());
			}

			foreach (BT_ErfassungsfeldInfo efi in _erfassungsfeldInfo)
			{
				switch (efi.Schluessel)
				{
					case "GruppePflegeaufwendungen":
						Int32 pKind = 0;
						foreach (BT_ErfassungsfeldInfo erfGroup1 in efi.KindInfos)
						{
							BT_Person p = null;

							// Any subgroup key containing "kind" or "Kind" is matched to a child
							// by its position. The first such group goes to child 0, the next to
							// child 1, and so on, in field order.
							if (erfGroup1.Schluessel.Contains("kind") || erfGroup1.Schluessel.Contains("Kind"))
							{
								p = GetKind(getKunde(), pKind);
								BT_KrankenProdukt kProd = HoleKrankenProdukt(p);
								foreach (BT_ErfassungsfeldInfo efiPers in erfGroup1.KindInfos)
									SetWertProdukt(efiPers, kProd);
								pKind++;
							}
							else
								switch (erfGroup1.Schluessel)
								{
									// For the customer, the fields go to the customer's product
									// first. Through SetWertRechnerPerson below, the same fields
									// then also go to the customer.
									case "GruppePflegeaufwendungenKunde":
										p = getKunde();
										BT_KrankenProdukt prodKunde = HoleKrankenProdukt(p);
										foreach (BT_ErfassungsfeldInfo erfGroup2 in erfGroup1.KindInfos)
											SetWertProdukt(erfGroup2, prodKunde);
										break;
									case "GruppePflegeaufwendungenPartner":
										p = getPartner();
										break;
									case "GruppePflegeaufwendungenKind":
										p = Daten.GetKinderZuPerson(getKunde().PartnerID).FirstOrDefault();
										break;
								}

							if (p != null)
							{
								BT_KrankenProdukt kProd;
								// PTF1 to PTF3 amounts whose field is on the page are set to 0
								// before the fields are applied. A level without a field keeps its
								// amount.
								if ((kProd = HoleKrankenProdukt(p.PartnerID)) != null)
								{
									if (erfGroup1.KindInfos.Any(_efi => _efi.Schluessel == "PflegeTagegeldPTFWert1"))
										kProd.SetzeOderLoescheTagegeld(0, KV_TarifID(BT_Tarif.KV_TARIFE.PTF1));
									if (erfGroup1.KindInfos.Any(_efi => _efi.Schluessel == "PflegeTagegeldPTFWert2"))
										kProd.SetzeOderLoescheTagegeld(0, KV_TarifID(BT_Tarif.KV_TARIFE.PTF2));
									if (erfGroup1.KindInfos.Any(_efi => _efi.Schluessel == "PflegeTagegeldPTFWert3"))
										kProd.SetzeOderLoescheTagegeld(0, KV_TarifID(BT_Tarif.KV_TARIFE.PTF3));
								}
								foreach (BT_ErfassungsfeldInfo efi2 in erfGroup1.KindInfos)
									SetWertRechnerPerson(efi2, p);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Applies one field to a person and, under conditions, to the person's product. A missing
		/// product is created if care coverage is wanted, and the call ends there. Without a birth
		/// date or gender, or for a field flagged Pflichtfeld, only the person is changed.
		/// </summary>
		protected void SetWertRechnerPerson(BT_ErfassungsfeldInfo _efi, BT_Person _person)
		{
			if (_person == null || _efi == null)
				return;

			SetWertPerson(_efi, _person);

			// Only TAA data carries products, so other data stops after the person has been
			// updated.
			if (!(Daten is BT_TAA))
				return;
			if (HoleKrankenProdukt(_person.PartnerID) == null && _person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege))
			{
				ErzeugeKrankenProduktFuerPerson(_person);
				return;
			}

			if (_person.Geburtsdatum_DateTime == null)
				return;

			if (_person.Geschlecht == null)
				return;

			if (_efi.Kennzeichen != null && _efi.Kennzeichen.Value.HasFlag(BT_Kennzeichen.Pflichtfeld))
				return;

			SetWertProdukt(_efi, HoleKrankenProdukt(_person.PartnerID));
		}

		/// <summary>
		/// Builds the Kompass page. It first settles the variant state, then prepares the customer
		/// and the product, adds the care expense and customer fields, runs the variant
		/// calculation, and adds the variant choice once a result screen exists. Calculation and
		/// debug buttons come last.
		/// </summary>
		public override List<BT_ErfassungsfeldInfo> GetKompassErfassungsfelder()
		{
			List<BT_ErfassungsfeldInfo> standardKinder = new List<BT_ErfassungsfeldInfo>();

			// A chosen variant whose offer flag is now explicitly false is dropped, so the next
			// calculation picks a new cheapest variant.
			if (this.KompassVariante != null)
			{
				// Wenn die bisherige Variante nicht mehr angeboten werden soll, wird die Variante neu ermittelt (NULL)
				if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
					if (KompassVariante1Anbieten == false)
						KompassVariante = null;
				if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
					if (KompassVariante2Anbieten == false)
						KompassVariante = null;
				if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
					if (KompassVariante3Anbieten == false)
						KompassVariante = null;
			}
            // Both calculators get their unlabelled variant products named from their designation
            // before any lookup by variant name.
            SetzeProduktvarianteAusBezeichnung(RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault());
            SetzeProduktvarianteAusBezeichnung(TAA.Verkaufsprodukt.FirstOrDefault());

            standardKinder = new List<BT_ErfassungsfeldInfo>();


			BT_ErfassungsfeldInfo einstellungenModulEfi = BT_BasisOF.GetStartModulGruppe();

			standardKinder.Add(einstellungenModulEfi);

			BT_Person p = getKunde();
			// Care coverage is always marked as wanted for the customer here, so a product can be
			// created for them.
			p.SetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege, true);
			BT_KrankenProdukt kProd = HoleKrankenProdukt(p);
			if (kProd == null)
			{
				ErzeugeKrankenProduktFuerPerson(p);
				kProd = HoleKrankenProdukt(p);
			}

			BT_ErfassungsfeldInfo produktGruppeKunde = BT_KrankenEfiFactory.GruppePflegeaufwendungenEfi;
			einstellungenModulEfi.Add(produktGruppeKunde);

			AddRabattstufeEfis(produktGruppeKunde, kProd, null, false, false);

			BT_ErfassungsfeldInfo vsZeitraumEfi = produktGruppeKunde.KindInfos.Find(delegate(BT_ErfassungsfeldInfo efi) { return efi.Schluessel == "Vertragsstatus"; });
			BT_ErfassungsfeldInfo vsHGPEEfi = produktGruppeKunde.KindInfos.Find(delegate(BT_ErfassungsfeldInfo efi) { return efi.Schluessel == "GruppenvertragBei"; });
			// The contract status and group contract fields are made optional, enabled and free of
			// update triggers on this page.
			if (vsZeitraumEfi != null)
			{
				vsZeitraumEfi.UpdateNoetig = false;
				vsZeitraumEfi.PflichtFeld = false;
				vsZeitraumEfi.AddKennzeichen(BT_Kennzeichen.Enabled);
			}
			if (vsHGPEEfi != null)
			{
				vsHGPEEfi.UpdateNoetig = false;
				vsHGPEEfi.PflichtFeld = false;
				vsHGPEEfi.AddKennzeichen(BT_Kennzeichen.Enabled);
			}

			BT_ErfassungsfeldInfo kundeEfiGruppe = BT_KrankenEfiFactory.GruppePflegeaufwendungenKundeEfi;
			produktGruppeKunde.Add(kundeEfiGruppe);

			// The variant products are rebuilt before the customer fields are added, so the fields
			// read from the updated calculator.
			SetzeTarifeFuerKompassBerechnung();
			AddKundeEfis(kundeEfiGruppe, "Kunde", p, this.RechnerFuerVoreinstellungen);

			// After a result screen, the variant choice is added. If no variant product is found,
			// the page is returned at this point without the calculation and debug buttons.
			if (BildschirmausgabeWurdeErzeugt)
			{
				BT_Verkaufsprodukt vkProdukt = this.TAA.Verkaufsprodukt.FirstOrDefault();
				BT_KrankenProdukt prod1 = vkProdukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate(BT_KrankenProdukt pro) { return pro.Produktvariante != null && pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString(); });
				BT_KrankenProdukt prod2 = vkProdukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate(BT_KrankenProdukt pro) { return pro.Produktvariante != null && pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString(); });
				BT_KrankenProdukt prod3 = vkProdukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate(BT_KrankenProdukt pro) { return pro.Produktvariante != null && pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString(); });
				if (prod1 == null && prod2 == null && prod3 == null)
					return standardKinder;
				AddVarianteEfis(kundeEfiGruppe);
			}

			BT_ErfassungsfeldInfo buttonBerechnung = GetButtonZeileBerechnenVorschau();
			if (buttonBerechnung != null)
				produktGruppeKunde.Add(buttonBerechnung);

			BT_ErfassungsfeldInfo debugButFuerRechnerseite = GetDebugButtonsFuerRechnerseite();
			if (debugButFuerRechnerseite != null)
				einstellungenModulEfi.Add(debugButFuerRechnerseite);

			return standardKinder;
		}

		/// <summary>
		/// Adds birth date and gender fields for a person. For the customer, the birth date is
		/// mandatory and must lie at least 18 years back, counted to the first of the current
		/// month; other persons may be born up to today. Nothing is added for a null group or
		/// person.
		/// </summary>
		protected void AddKundeEfis(BT_ErfassungsfeldInfo gruppe, string titel, BT_Person person, BT_KrankenOF rechnerFuerVoreinstellungen = null)
		{
			if (gruppe == null || person == null)
				return;
			BT_KrankenProdukt kProd = HoleKrankenProdukt(person);
			bool istKunde = person == getKunde();
			BT_ErfassungsfeldInfo<DateTime?> geburtsdatumEfi = BT_KrankenEfiFactory.GeburtsdatumEfi(person, this.AktuellerBenutzer);
			geburtsdatumEfi.Max = !istKunde ? DateTime.Today : new DateTime(DateTime.Today.Year - 18, DateTime.Today.Month, 1);
			geburtsdatumEfi.MaxFehlerText = String.Format(KrankenBasis.Properties.Resources.FehlerAlterVNZuNiedrig, 18);
			// The oldest allowed birth date depends on the user and the version. Without the
			// KV_BisAlter70Erlaubt right, it is the product start, or else the next month's first,
			// minus 70 years and 12 hours, which is noon of the day before. In the customer
			// version it is the next month's first minus 71 years and 12 hours.
			if (kProd != null && AktuellerBenutzer != null && !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BisAlter70Erlaubt))
			{
				geburtsdatumEfi.Min = (kProd.Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster()).AddYears(-70).AddHours(-12);
			}
			else
				if (Kundenversion)
				{
					geburtsdatumEfi.Min = (BT_AllgemeineFunktionen.NaechsterMonatsErster()).AddYears(-71).AddHours(-12);
				}
			if (istKunde)
				geburtsdatumEfi.Kennzeichen = BT_Kennzeichen.Pflichtfeld;

			geburtsdatumEfi.AddTo(gruppe, person, GetWertPersonObj, geburtsdatumEfi.StandardWert, SetWertPersonObj);

			// Geschlecht
			BT_ErfassungsfeldInfo<String> geschlechtEfi = BT_KrankenEfiFactory.GeschlechtEfi;
			geschlechtEfi.StandardWert = person.Geschlecht == null ? null : person.Geschlecht.Value.ToString();
			geschlechtEfi.AddTo(gruppe, person, GetWertPersonObj, geschlechtEfi.StandardWert, SetWertPersonObj);
		}

        /// <summary>
        /// Adds one checkbox per variant whose offer flag is exactly true. Each is labelled
        /// "Variante n" with the product heading in parentheses, and the NPV entry-age check runs
        /// on it. Nothing is added before a result screen exists or when no variant product is
        /// present.
        /// </summary>
        private void AddVarianteEfis(BT_ErfassungsfeldInfo gruppeKunde)
		{
			if (!this.BildschirmausgabeWurdeErzeugt)
				return;

			BT_KrankenProdukt prod1 = TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate(BT_KrankenProdukt pro) { return pro.Produktvariante != null && pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString(); });
			BT_KrankenProdukt prod2 = TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate(BT_KrankenProdukt pro) { return pro.Produktvariante != null && pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString(); });
			BT_KrankenProdukt prod3 = TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(delegate (BT_KrankenProdukt pro) { return pro.Produktvariante != null && pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString(); });
			if (prod1 == null && prod2 == null && prod3 == null)
				return;
			BT_ErfassungsfeldInfo<Boolean?> varianteAuswählen = BT_KrankenEfiFactory.KompassVarianteEfi;

			varianteAuswählen.AddTo(gruppeKunde, null, GetWertProduktObj);

			string prodText;
			if (KompassVariante1Anbieten == true)
			{
				if (prod1 != null)
					prodText = "(" + GetKompassVariantenUeberschrift(prod1) + ")";
				else
					prodText = String.Empty;

				BT_ErfassungsfeldInfo<Boolean?> rechnerUebernehmen = BT_KrankenEfiFactory.KompassVarianteAuswahl1Efi;
				rechnerUebernehmen.AnzeigeText = "Variante 1 " + prodText;
				VarianteErlaubtPruefung(prod1, rechnerUebernehmen);
				rechnerUebernehmen.AddTo(varianteAuswählen, null, GetWertProduktObj, SetWertProduktObj);
			}
			if (KompassVariante2Anbieten == true)
			{
				if (prod2 != null)
					prodText = "(" + GetKompassVariantenUeberschrift(prod2) + ")";
				else
					prodText = String.Empty;
				BT_ErfassungsfeldInfo<Boolean?> rechnerUebernehmen = BT_KrankenEfiFactory.KompassVarianteAuswahl2Efi;
				rechnerUebernehmen.AnzeigeText = "Variante 2 " + prodText;
				VarianteErlaubtPruefung(prod2, rechnerUebernehmen);
				rechnerUebernehmen.AddTo(varianteAuswählen, null, GetWertProduktObj, SetWertProduktObj);
            }
            if (KompassVariante3Anbieten == true)
            {
                if (prod3 != null)
                    prodText = "(" + GetKompassVariantenUeberschrift(prod3) + ")";
                else
                    prodText = String.Empty;
                BT_ErfassungsfeldInfo<Boolean?> rechnerUebernehmen = BT_KrankenEfiFactory.KompassVarianteAuswahl3Efi;
                rechnerUebernehmen.AnzeigeText = "Variante 3 " + prodText;
                VarianteErlaubtPruefung(prod3, rechnerUebernehmen);
                rechnerUebernehmen.AddTo(varianteAuswählen, null, GetWertProduktObj, SetWertProduktObj);
            }
        }
        /// <summary>
        /// Runs the NPV entry-age check only for a product with NPV and a known entry age. If the
        /// check fails and this product's variant is the chosen one, KompassVariante is cleared so
        /// that another variant is chosen.
        /// </summary>
        private void VarianteErlaubtPruefung(BT_KrankenProdukt produkt, BT_ErfassungsfeldInfo efi)
		{
			if (produkt == null || produkt.HatNPV() == false || efi == null)
				return;

			if (produkt.Eintrittsalter(PartnerListe) == null)
				return;

			if (!PruefeEintrittsalter(efi, produkt, BT_Tarif.KV_TARIFE.NPV,
				KrankenBasis.Properties.Resources.HinweisTarifNichtVersbarAlter))
			{
				if (KompassVariante == produkt.Produktvariante)
					KompassVariante = null;
			}
		}
	}
}
