/*
 * Reads tariff inputs for a residential building insurance product from the BiPRO data model and
 * writes calculated premiums, surcharges and discounts back into it. Reads go through coverages
 * found by coverage type (the connected residential building coverage returned by
 * GetGefahrenDeckung, the elemental coverage and several add-on coverages), through the insured
 * building and through product conditions inherited from the base accessor. Peril-specific values
 * always go through GetHauptdeckungFürGefahr, so reads and writes for one peril hit the same
 * coverage. Setters for surcharges usually write two entries into one condition: a currency amount
 * and a rate.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Sach;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Komposit;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.DM.Zendelio.Sachen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System.Collections.Generic;
using BT_EnumKonditionErweitert = SYRIVO.Net.DM.Zendelio.Sach.BT_EnumKonditionErweitert;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach
{
	/// <summary>
	/// Zugriff auf die Wohngebäudeversicherung.
	/// </summary>
	/// <see cref="BiPROZugriffProduktSach" />
	internal class BiPROZugriffProduktWohngebäude : BiPROZugriffProduktSach
	{
		public BiPROZugriffProduktWohngebäude(BT_Produkt produktDaten) : base(produktDaten)
		{
		}

		/// <summary>
		/// Chains to the product constructor with the old accessor's product data and also takes
		/// over its offer data, which GetAlleBetriebeImGebäude needs to resolve object ids.
		/// </summary>
		public BiPROZugriffProduktWohngebäude(BiPROZugriffProdukt alterZugriff) : this(alterZugriff?.Produktdaten)
		{
			Angebotsdaten = alterZugriff.Angebotsdaten;
		}

		/// <summary>
		/// Returns an empty list when there is no insured building or its extension is not a
		/// BT_GebaeudeErweiterung; the result is a fresh list on every call.
		/// </summary>
		internal ICollection<BiPROZugriffBetriebImGebäude> GetAlleBetriebeImGebäude()
		{
			var ergebnis = new List<BiPROZugriffBetriebImGebäude>();
			// Zuerst holen wir das versicherte Gebäude.
			var gebäude = GetVersichertesGebäude();
			// Dieses sollte die SYRIVO.Net-Erweiterung enthalten.
			var erweiterung = gebäude?.Erweiterung as BT_GebaeudeErweiterung;
			if (erweiterung != null)
			{
				// Die Inhalte des Gebäudes fügen wir jetzt in die Liste ein,
				// wobei wir nur die Betriebe nehmen.
				foreach (BT_Beinhaltet beinhaltet in erweiterung.Beinhaltet)
				{
					// Each contained entry only carries an object id, so the object is looked up
					// in the offer data; entries that resolve to nothing or to a non-business
					// object become null here and are skipped.
					BT_Betrieb betrieb = Angebotsdaten.GetGegenstandMitId(beinhaltet.GegenstandID) as BT_Betrieb;
					if (betrieb != null)
					{
						ergebnis.Add(new BiPROZugriffBetriebImGebäude(betrieb));
					}
				}
			}

			return ergebnis;
		}

		/// <summary>
		/// Takes the insured sum (basis Versicherungssumme) from the tree clearing cost add-on
		/// coverage.
		/// </summary>
		internal decimal? GetAufräumkostenBäume()
		{
			var deckung = GetDeckungMitArtId(BT_EnumDeckungErweitert.AufraeumkostenBaeume_1312);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		/// <summary>
		/// Fragt das Baujahr ab.
		/// </summary>
		internal int? GetBaujahr()
		{
			// Null when no insured building exists or it carries no construction year.
			return GetVersichertesGebäude()?.Baujahr;
		}

		internal decimal? GetBeitragssatzindex()
		{
			// Null when the main coverage or its sum determination data is missing; see
			// GetSummenermittlungsDaten.
			return GetSummenermittlungsDaten()?.Beitragssatzindex;
		}

		internal int? GetFeuerzone()
		{
			// Searches every coverage of the main coverage type, not just the first, and returns
			// the first fire zone found.
			return GetGefahrenzone(GetAlleDeckungenMitArtId(GetGefahrenDeckung()), BT_ST_Gefahrenzone.Feuerzone_013);
		}

		internal decimal? GetGebäudewert1914()
		{
			// Unlike the add-on getters, this reads the value with basis
			// VersicherungssummeZeitwert rather than Versicherungssumme.
			return this.HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeZeitwert);
		}

		/// <summary>
		/// Fixes the coverage type that zone, sum determination and main-coverage lookups in this
		/// class search for.
		/// </summary>
		internal override BT_EnumDeckungBasis GetGefahrenDeckung()
		{
			return BT_EnumDeckungBasis.VerbundeneWohngebaeudeVGV_1401;
		}

		internal decimal? GetGrundbeitragFeuer()
		{
			return GetGefahrenbeitragFürDeckung(BT_EnumGefahrBasis.Feuer_F);
		}

		internal decimal? GetGrundbeitragLeitungswasser()
		{
			return GetGefahrenbeitragFürDeckung(BT_EnumGefahrBasis.Leitungswasser_L);
		}

		internal decimal? GetGrundbeitragSturm()
		{
			return GetGefahrenbeitragFürDeckung(BT_EnumGefahrBasis.Sturm_S);
		}

		/// <summary>
		/// Search order matters: all main coverages are collected before the elemental coverages,
		/// so a peril listed in both resolves to the main coverage. Returns the first coverage
		/// whose peril list contains the peril, or null if none does; callers that write values
		/// depend on this coverage existing.
		/// </summary>
		internal BT_Deckung GetHauptdeckungFürGefahr(BT_EnumGefahrBasis gefahr)
		{
			var deckungen = new List<BT_Deckung>();
			deckungen.AddRange(GetAlleDeckungenMitArtId(GetGefahrenDeckung()));
			deckungen.AddRange(GetAlleDeckungenMitArtId(BT_EnumDeckungBasis.Elementar_1201));
			foreach (var deckung in deckungen)
			{
				foreach (var deckungsGefahr in deckung.Gefahr)
				{
					if (deckungsGefahr.Equals(gefahr))
					{
						return deckung;
					}
				}
			}

			return null;
		}

		internal int? GetJahrDesVersicherungsbeginns()
		{
			// Null when the product has no start date; only the calendar year is used.
			return Produktdaten.Beginn_DateTime?.Year;
		}

		internal int? GetKernsanierungsjahr()
		{
			return GetVersichertesGebäude()?.Kernsanierungsjahr;
		}

		internal int? GetLeitungswasserzone()
		{
			return GetGefahrenzone(GetAlleDeckungenMitArtId(GetGefahrenDeckung()), BT_ST_Gefahrenzone.Leitungswasserzone_010);
		}

		internal decimal? GetNeuwertfaktor()
		{
			return GetSummenermittlungsDaten()?.Neuwertfaktor;
		}

		internal decimal? GetSelbstbeteiligungMaximum(BT_EnumGefahrBasis gefahr)
		{
			// The four deductible getters read the deductible of the peril's main coverage and
			// yield null when that coverage or its deductible is missing.
			return BiPROZugriffProduktSach.GetSelbstbehalt(GetHauptdeckungFürGefahr(gefahr))?.Maximum;
		}

		internal decimal? GetSelbstbeteiligungMinimum(BT_EnumGefahrBasis gefahr)
		{
			return BiPROZugriffProduktSach.GetSelbstbehalt(GetHauptdeckungFürGefahr(gefahr))?.Minimum;
		}

		internal BT_EnumSelbstbeteiligungBasis GetSelbstbeteiligungsArt(BT_EnumGefahrBasis gefahr)
		{
			// Returns the deductible type of the main coverage, or null when there is none.
			return BiPROZugriffProduktSach.GetSelbstbehalt(GetHauptdeckungFürGefahr(gefahr))?.ArtID;
		}

		internal decimal? GetSelbstbeteiligungWert(BT_EnumGefahrBasis gefahr)
		{
			return BiPROZugriffProduktSach.GetSelbstbehalt(GetHauptdeckungFürGefahr(gefahr))?.Wert;
		}

		internal int? GetSturmzone()
		{
			// Same search as GetFeuerzone, only for the storm zone.
			return GetGefahrenzone(GetAlleDeckungenMitArtId(GetGefahrenDeckung()), BT_ST_Gefahrenzone.Sturmzone_012);
		}

		internal BT_ST_ErmittlungsmethodeBasis? GetSummenermittlungsmethode()
		{
			return GetSummenermittlungsDaten()?.Summenermittlungsmethode;
		}

		internal decimal? GetVersicherungssummeRohre()
		{
			var deckung = GetDeckungMitArtId(BT_EnumDeckungErweitert.ZusatzSchutzRohre_1313);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		internal int? GetZÜRSZone()
		{
			// Unlike the other zone getters, this calls the base class overload on the single
			// elemental coverage instead of the private collection-based search.
			return BiPROZugriffProduktSach.GetGefahrenzone(GetDeckungMitArtId(BT_EnumDeckungBasis.Elementar_1201),
				BT_ST_Gefahrenzone.Überschwemmung_103);
		}

		internal bool HatEinfacheBauausführung()
		{
			// The Hat/Ist construction flags all check whether the given value appears in the
			// building's construction list; without a building they return false.
			return IstBauausführungEnthalten(BT_EnumBauausfuehrungBasis.EinfacheBausausfuehrung_901);
		}

		internal bool HatFußbodenheizung()
		{
			// The flag checked here is the enum value WaermepumpenheizungUnd_008.
			return IstBauausführungEnthalten(BT_EnumBauausfuehrungBasis.WaermepumpenheizungUnd_008);
		}

		internal bool HatGehobeneBauausführung()
		{
			return IstBauausführungEnthalten(BT_EnumBauausfuehrungBasis.GehobeneBauausfuehrung_903);
		}

		internal bool HatStandardBauausführung()
		{
			return IstBauausführungEnthalten(BT_EnumBauausfuehrungBasis.NormaleBauausfuehrung_902);
		}

		internal bool HatWeicheDachung()
		{
			return IstBauausführungEnthalten(BT_EnumBauausfuehrungErweitert.Weichdach);
		}

		internal bool IstEinSchwimmbadImGebäude()
		{
			return IstBauausführungEnthalten(BT_EnumBauausfuehrungBasis.Schwimmbecken_010);
		}

		internal bool IstFerienWochenendhaus()
		{
			// Wir prüfen zuerst, ob im Gebäude überhaupt Einflussfaktoren angegeben worden sind.
			var gebäude = GetVersichertesGebäude();
			// The use type lives in the first entry of the additional object data; a missing
			// building or an empty list means false.
			if (gebäude == null ||
				gebäude.ZusaetzlicheGegenstandsdaten.Count < 1)
			{
				return false;
			}

			// Jetzt können wir die Benutzungsart abfragen.
			var einflüsse = (BT_GebaeudeEinflussfaktoren) gebäude.ZusaetzlicheGegenstandsdaten[0];
			var erweiterung = (BT_GebaeudeEinflussfaktorenErweiterung) einflüsse.Erweiterung;

			return erweiterung.Nutzungsart == BT_ST_Benutzung.Feriendomizil_2;
		}

		internal bool IstHolzbauweise()
		{
			return IstBauausführungEnthalten(BT_EnumBauausfuehrungErweitert.Holzbauweise);
		}

		internal bool IstKomplettSchutzAbgeschlossen()
		{
			// The Ist...Abgeschlossen checks for add-ons only test whether a coverage of that type
			// exists in the product.
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.KomplettSchutz_1317);
		}

		internal bool IstMehrfamilienhaus()
		{
			// Product-level conditions drive this check and the other condition checks below, not
			// conditions on a coverage.
			return IstKonditionVorhanden(BT_EnumKonditionErweitert.Mehrfamilienhaus);
		}

		internal bool IstProzentualeSelbstbeteiligung(BT_EnumGefahrBasis gefahr)
		{
			var selbstbeteiligung = BiPROZugriffProduktSach.GetSelbstbehalt(GetHauptdeckungFürGefahr(gefahr));
			// A missing main coverage, missing deductible or missing deductible type all count as
			// not percentage-based.
			if (selbstbeteiligung == null || selbstbeteiligung.ArtID == null)
			{
				return false;
			}

			return selbstbeteiligung.ArtID.Equals(BT_EnumSelbstbeteiligungErweitert.ProzentualerAnteilAmSchaden);
		}

		internal bool IstTerrorAbgeschlossen()
		{
			return IstKonditionVorhanden(BT_EnumKonditionErweitert.Terror);
		}

		internal bool IstZusatzSchutzFotovoltaikAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.ZusatzSchutzFotovoltaik_1316);
		}

		internal bool IstZusatzSchutzGartenAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.ZusatzSchutzGarten_1314);
		}

		internal bool IstZusatzSchutzRohreAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.ZusatzSchutzRohre_1313);
		}

		internal bool IstZusatzSchutzSolarAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.ZusatzSchutzSolar_1315);
		}

		internal bool IstZuschlagLeerstehendesGebäudeFällig()
		{
			return IstKonditionVorhanden(BT_EnumKonditionErweitert.ZuschlagLeerstandGebaeude);
		}

		internal bool IstZuschlagNichtGleitenderNeuwertFällig()
		{
			return IstKonditionVorhanden(BT_EnumKonditionErweitert.ZuschlagNichtGleitenderNeuwert);
		}

		internal bool NeubaunachlassEnthalten()
		{
			return IstKonditionVorhanden(BT_EnumKonditionErweitert.Neubaunachlass);
		}

		/// <summary>
		/// Both values go into the Beitragsvorteil condition of the peril's main coverage: the
		/// amount in currency units and the rate in per mille, each rounded commercially to two
		/// places. The peril must have a main coverage, since deckung is dereferenced without a
		/// check.
		/// </summary>
		internal void SetBeitragsvorteilDurchSelbstbehalt(decimal betrag, decimal prozentsatz,
			BT_EnumGefahrBasis gefahr)
		{
			var deckung = GetHauptdeckungFürGefahr(gefahr);
			BiPROZugriffProduktbaustein.SetWertEinerKondition(deckung.Kondition, betrag, BT_EnumKonditionBasis.Beitragsvorteil, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, ERundungsart.KaufmännischAufZweiStellenRunden);
			BiPROZugriffProduktbaustein.SetWertEinerKondition(deckung.Kondition, prozentsatz, BT_EnumKonditionBasis.Beitragsvorteil, BT_ST_Werteinheit.Promille_11, ERundungsart.KaufmännischAufZweiStellenRunden);
		}

		internal void SetGrundbeitragAufräumkostenBäume(decimal ergebnis)
		{
			// The add-on premium setters store the value as an annual net premium directly on the
			// add-on coverage found by type.
			BiPROZugriffProduktbaustein.SetNettoBeitrag(GetDeckungMitArtId(BT_EnumDeckungErweitert.AufraeumkostenBaeume_1312), ergebnis, BT_ST_Zahlungsweise.Jaehrlich_1);
		}

		internal void SetGrundbeitragElementar(decimal betrag)
		{
			// The elemental peril is usually found via the elemental coverage, which
			// GetHauptdeckungFürGefahr searches after the main coverages.
			SetGefahrenbeitragFürDeckung(betrag, BT_EnumGefahrBasis.ElementarschaedenAlle_M);
		}

		internal void SetGrundbeitragFeuer(decimal betrag)
		{
			SetGefahrenbeitragFürDeckung(betrag, BT_EnumGefahrBasis.Feuer_F);
		}

		internal void SetGrundbeitragKomplettSchutz(decimal betrag)
		{
			BiPROZugriffProduktbaustein.SetNettoBeitrag(GetDeckungMitArtId(BT_EnumDeckungErweitert.KomplettSchutz_1317), betrag, BT_ST_Zahlungsweise.Jaehrlich_1);
		}

		internal void SetGrundbeitragLeitungswasser(decimal betrag)
		{
			SetGefahrenbeitragFürDeckung(betrag, BT_EnumGefahrBasis.Leitungswasser_L);
		}

		internal void SetGrundbeitragSturm(decimal betrag)
		{
			SetGefahrenbeitragFürDeckung(betrag, BT_EnumGefahrBasis.Sturm_S);
		}

		internal void SetGrundbeitragZusatzSchutzFotovoltaik(decimal betrag)
		{
			BiPROZugriffProduktbaustein.SetNettoBeitrag(GetDeckungMitArtId(BT_EnumDeckungErweitert.ZusatzSchutzFotovoltaik_1316), betrag, BT_ST_Zahlungsweise.Jaehrlich_1);
		}

		internal void SetGrundbeitragZusatzSchutzGarten(decimal betrag)
		{
			BiPROZugriffProduktbaustein.SetNettoBeitrag(GetDeckungMitArtId(BT_EnumDeckungErweitert.ZusatzSchutzGarten_1314), betrag, BT_ST_Zahlungsweise.Jaehrlich_1);
		}

		internal void SetGrundbeitragZusatzSchutzRohre(decimal ergebnis)
		{
			BiPROZugriffProduktbaustein.SetNettoBeitrag(GetDeckungMitArtId(BT_EnumDeckungErweitert.ZusatzSchutzRohre_1313), ergebnis, BT_ST_Zahlungsweise.Jaehrlich_1);
		}

		internal void SetGrundbeitragZusatzSchutzSolar(decimal ergebnis)
		{
			BiPROZugriffProduktbaustein.SetNettoBeitrag(GetDeckungMitArtId(BT_EnumDeckungErweitert.ZusatzSchutzSolar_1315), ergebnis, BT_ST_Zahlungsweise.Jaehrlich_1);
		}

		internal void SetNeubachnachlass(decimal betrag, decimal prozentwert)
		{
			// Writes the new building discount as a product-level condition, once as a currency
			// amount and once as a per mille rate.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.Neubaunachlass, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(prozentwert, BT_EnumKonditionErweitert.Neubaunachlass, BT_ST_Werteinheit.Promille_11);
		}

		internal void SetZuAbschlagBauausführung(decimal betrag, decimal prozentwert)
		{
			// Same two-entry pattern for the construction quality surcharge or discount.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.Bauausfuehrung, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(prozentwert, BT_EnumKonditionErweitert.Bauausfuehrung, BT_ST_Werteinheit.Promille_11);
		}

		internal void SetZuAbschlagMehrfamilienhaus(decimal betrag, decimal prozentsatz, BT_EnumGefahrBasis gefahr)
		{
			// Unlike the product-level setters, this writes into the conditions of the peril's
			// main coverage, with two-place commercial rounding; the peril must have one.
			var deckung = GetHauptdeckungFürGefahr(gefahr);
			BiPROZugriffProduktbaustein.SetWertEinerKondition(deckung.Kondition, betrag, BT_EnumKonditionErweitert.Mehrfamilienhaus, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, ERundungsart.KaufmännischAufZweiStellenRunden);
			BiPROZugriffProduktbaustein.SetWertEinerKondition(deckung.Kondition, prozentsatz, BT_EnumKonditionErweitert.Mehrfamilienhaus, BT_ST_Werteinheit.Promille_11, ERundungsart.KaufmännischAufZweiStellenRunden);
		}

		internal void SetZuschlagAufGrundbeitragGesamt(decimal betrag, decimal promillewert)
		{
			// From here on the rate is stored with unit Prozent_10, while the two setters above
			// use Promille_11.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.Gebaeudetyp, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(promillewert, BT_EnumKonditionErweitert.Gebaeudetyp, BT_ST_Werteinheit.Prozent_10);
		}

		internal void SetZuschlagFerienWochenendhaus(decimal betrag, decimal promillewert)
		{
			// Amount and rate end up in the holiday and weekend house condition.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.FerienUndWochenendhaus, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(promillewert, BT_EnumKonditionErweitert.FerienUndWochenendhaus, BT_ST_Werteinheit.Prozent_10);
		}

		internal void SetZuschlagFußbodenheizung(decimal betrag, decimal promillewert)
		{
			// Amount and rate end up in the underfloor heating condition.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.Fussbodenheizung, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(promillewert, BT_EnumKonditionErweitert.Fussbodenheizung, BT_ST_Werteinheit.Prozent_10);
		}

		internal void SetZuschlagHolzgebäude(decimal betrag, decimal promillewert)
		{
			// Amount and rate end up in the wooden building condition.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.Holzgebaeude, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(promillewert, BT_EnumKonditionErweitert.Holzgebaeude, BT_ST_Werteinheit.Prozent_10);
		}

		internal void SetZuschlagLeerstehendesGebäude(decimal betrag, decimal promillewert)
		{
			// The same condition type is read by IstZuschlagLeerstehendesGebäudeFällig.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.ZuschlagLeerstandGebaeude, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(promillewert, BT_EnumKonditionErweitert.ZuschlagLeerstandGebaeude, BT_ST_Werteinheit.Prozent_10);
		}

		internal void SetZuschlagSchwimmbeckenImGebäude(decimal betrag, decimal promillewert)
		{
			// Amount and rate end up in the indoor swimming pool condition.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.SchwimmbeckenImGebaeude, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(promillewert, BT_EnumKonditionErweitert.SchwimmbeckenImGebaeude, BT_ST_Werteinheit.Prozent_10);
		}

		internal void SetZuschlagTerror(decimal betrag, decimal promillesatz)
		{
			// The same condition type is read by IstTerrorAbgeschlossen.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.Terror, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(promillesatz, BT_EnumKonditionErweitert.Terror, BT_ST_Werteinheit.Prozent_10);
		}

		internal void SetZuschlagWeicheDachung(decimal betrag, decimal promillewert)
		{
			// Amount and rate end up in the soft roofing condition.
			SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.WeicheDachung, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
			SetWertEinerKondition(promillewert, BT_EnumKonditionErweitert.WeicheDachung, BT_ST_Werteinheit.Prozent_10);
		}

		internal bool SindBetriebeImGebäudeEnthalten()
		{
			// Builds the full business list only to test that it is non-empty.
			return GetAlleBetriebeImGebäude().Count > 0;
		}

		/// <summary>
		/// Walks the coverages in order and returns the value of the first zone of the requested
		/// type, or null when no coverage has it; an empty collection also gives null.
		/// </summary>
		private static int? GetGefahrenzone(ICollection<BT_Deckung> deckungen, BT_ST_Gefahrenzone gesuchteZone)
		{
			foreach (var deckung in deckungen)
			{
				foreach (var gefahrenzone in deckung.Gefahrenzone)
				{
					if (gefahrenzone.ArtID == gesuchteZone)
					{
						return gefahrenzone.Wert;
					}
				}
			}

			return null;
		}

		private decimal? GetGefahrenbeitragFürDeckung(BT_EnumGefahrBasis gefahr)
		{
			// No main coverage for the peril means no premium, not zero.
			var deckung = GetHauptdeckungFürGefahr(gefahr);
			if (deckung == null)
			{
				return null;
			}

			// Only the annual net premium to be paid counts; other payment frequencies or premium
			// types in the list are ignored.
			return BiPROZugriffProduktbaustein.FindeBeitragInListe(deckung.Beitrag, BT_ST_Zahlungsweise.Jaehrlich_1,
				BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02)?.Betrag;
		}

		private BT_Summenermittlung GetSummenermittlungsDaten()
		{
			// Sum determination data sits in the extension of the main coverage; a missing
			// coverage or another extension type gives null.
			var deckung = GetDeckungMitArtId(GetGefahrenDeckung());
			var erweiterung = deckung?.Erweiterung as BT_DeckungErweiterung;
			return erweiterung?.Summenermittlung;
		}

		private bool IstBauausführungEnthalten(BT_EnumBauausfuehrungBasis gesuchteAusführung)
		{
			// Wir suchen zuerst das versichete Gebäude.
			var gebäude = GetVersichertesGebäude();
			// Without an insured building no construction feature can be present.
			if (gebäude == null)
			{
				return false;
			}

			// Jetzt schauen wir uns die Bauausführungen an.
			foreach (var ausführung in gebäude.Bauausfuehrung)
			{
				// Linear search; duplicates in the list do not matter, the first hit returns.
				if (ausführung == gesuchteAusführung)
				{
					return true;
				}
			}

			// Die Bauausführung ist nicht enthalten.
			return false;
		}

		private void SetGefahrenbeitragFürDeckung(decimal betrag, BT_EnumGefahrBasis gefahr)
		{
			var deckung = GetHauptdeckungFürGefahr(gefahr);
			// With no main coverage for the peril the premium is dropped without an error, unlike
			// the setters that dereference the coverage directly.
			if (deckung != null)
			{
				BiPROZugriffProduktbaustein.SetNettoBeitrag(deckung, betrag, BT_ST_Zahlungsweise.Jaehrlich_1);
			}
		}
	}
}
