/*
 * Computes German social-insurance figures for a given month and year: contribution ceilings,
 * contribution rates for pension, health, care and unemployment insurance, and estimates of
 * statutory and public-service supplementary pensions, sick pay and survivors' benefits. Most
 * values come from year-keyed tables in the (monat, jahr) overloads, and the DateTime overloads
 * split the date and forward to them. Period amounts are scaled from a monthly figure by 12 /
 * IntZahlweise() of the payment mode, so one table serves every period. The person-based methods
 * read state, birth date, children and income from BT_Person and combine the rate and ceiling
 * tables, so editing one table value changes every figure derived from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.SteuerRechner
{
	/// <summary>
	/// Basisklasse zur Sozialversicherung (alle statischen Methoden)
	/// </summary>
	public static class BT_SozVers
	{
		/// <summary>
		/// liefert Beitragsbemessungsgrenze zum übergebenen Monat in den alten Bundesländern 
		/// </summary>
		public static Decimal BbgRenteWest(this DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			// Extension method on DateTime, so a date can call termin.BbgRenteWest(zw) directly;
			// only month and year reach the table.
			return BbgRenteWest(_termin.Month, _termin.Year, _zw);
		}


		/// <summary>
		/// liefert Beitragsbemessungsgrenze zum übergebenen Monat in den neuen Bundesländern 
		/// </summary>
		public static Decimal BbgRenteOst(DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			return BbgRenteOst(_termin.Month, _termin.Year, _zw);
		}


		/// <summary>
		/// liefert die korrekte der übergebenen Zahlweise angepassten Beitragsbemessungsgrenze zum übergebenen Termin für die Rentenversicherung
		/// </summary>
		public static Decimal BbgRente(int _monat, int _jahr, BT_ST_Bundesland _bundesland, BT_ST_Zahlungsweise _zw)
		{
			// The pension ceiling has separate West and East tables, and
			// BT_Partner.IstNeuesBundesland decides which one applies; every state for which it
			// returns false uses the West values.
			if (!BT_Partner.IstNeuesBundesland(_bundesland)) return BbgRenteWest(_monat, _jahr, _zw);
			else return BbgRenteOst(_monat, _jahr, _zw);
		}


		/// <summary>
		/// liefert die korrekte der übergebenen Zahlweise angepassten Beitragsbemessungsgrenze zum übergebenen Termin für die Rentenversicherung
		/// </summary>
		public static Decimal BbgRente(DateTime _termin, BT_ST_Bundesland _bundesland, BT_ST_Zahlungsweise _zw)
		{
			return BbgRente(_termin.Month, _termin.Year, _bundesland, _zw);
		}


		/// <summary>
		/// liefert den Beitragssatz für die Renten-Rentenversicherung
		/// </summary>
		public static Decimal BeitragssatzGrv(DateTime _termin)
		{
			return BeitragssatzGrv(_termin.Month, _termin.Year);
		}


		/// <summary>
		/// liefert die korrekte der übergebenen Zahlweise angepassten Beitragsbemessungsgrenze zum übergebenen Termin
		/// </summary>
		public static Decimal BbgKV(DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			return BbgKV(_termin.Month, _termin.Year, _zw);
		}


		/// <summary>
		/// liefert den maximalen Arbeitgeber-Anteil des Krankenversicherungsbeitrags
		/// </summary>
		public static Decimal MaxBeitragKVAG(int _monat, int _jahr, Boolean _ermaessigt, BT_ST_Zahlungsweise _zw)
		{
			// BeitragssatzKV is a percentage and the employer pays half of it, so rate × ceiling ×
			// 0.005 is half of rate percent of the ceiling. For 2017 with factor 1: 14.6 × 4350 ×
			// 0.005 = 317.55.
			return BeitragssatzKV(_monat, _jahr, _ermaessigt) * BbgKV(_monat, _jahr, _zw) * 0.005M;
		}


		/// <summary>
		/// liefert den maximalen Arbeitgeber-Anteil des Krankenversicherungsbeitrags
		/// </summary>
		public static Decimal MaxBeitragKVAG(DateTime _termin, Boolean _ermaessigt, BT_ST_Zahlungsweise _zw)
		{
			return MaxBeitragKVAG(_termin.Month, _termin.Year, _ermaessigt, _zw);
		}


		/// <summary>
		/// liefert den maximalen Arbeitgeber-Anteil des Pflegebeitrags
		/// </summary>
		public static Decimal MaxBeitragPflegeAG(int _monat, int _jahr, BT_ST_Bundesland _bundesland, BT_ST_Zahlungsweise _zw)
		{
			// Uses 0.01 instead of 0.005 because BeitragssatzPflegeAG already returns the employer
			// half. For 2017 outside Sachsen with factor 1: 1.275 × 4350 × 0.01 = 55.4625; the
			// result is not rounded here.
			return BeitragssatzPflegeAG(_monat, _jahr, _bundesland) * BbgKV(_monat, _jahr, _zw) * 0.01M;
		}


		/// <summary>
		/// liefert den maximalen Arbeitgeber-Anteil des Pflegebeitrags
		/// </summary>
		public static Decimal MaxBeitragPflegeAG(DateTime _termin, BT_ST_Bundesland _bundesland, BT_ST_Zahlungsweise _zw)
		{
			return MaxBeitragPflegeAG(_termin.Month, _termin.Year, _bundesland, _zw);
		}


		/// <summary>
		/// liefert den Krankenversicherungs-Beitragssatz
		/// </summary>
		public static Decimal BeitragssatzKV(DateTime _termin, Boolean _ermaessigt)
		{
			return BeitragssatzKV(_termin.Month, _termin.Year, _ermaessigt);
		}


		/// <summary>
		/// liefert den Krankenversicherungs-Beitragssatz zzgl. evtl. Sonderbeitrag
		/// </summary>
		public static Decimal BeitragssatzKVMitSonderbeitrag(int _monat, int _jahr, Boolean _ermaessigt = false)
		{
			// The special contribution is added on top of the base or reduced rate. It is 0.9 only
			// from month 7 of 2005 through 2014 and 0 otherwise, so for 2015 onward this equals
			// BeitragssatzKV.
			return BeitragssatzKV(_monat, _jahr, _ermaessigt) + SonderBeitragssatzKV(_monat, _jahr);
		}


		/// <summary>
		/// liefert den Krankenversicherungs-Beitragssatz zzgl. evtl. Sonderbeitrag
		/// </summary>
		public static Decimal BeitragssatzKVMitSonderbeitrag(DateTime _termin, Boolean _ermaessigt)
		{
			return BeitragssatzKVMitSonderbeitrag(_termin.Month, _termin.Year, _ermaessigt);
		}


		/// <summary>
		/// liefert den Krankenversicherungs-Sonderbeitrag
		/// </summary>
		public static Decimal SonderBeitragssatzKV(DateTime termin)
		{
			return SonderBeitragssatzKV(termin.Month, termin.Year);
		}


		/// <summary>
		/// liefert den Beitragssatz der Krankenversicherung (Arbeitgeber-Anteil) für die Lohnsteuerzahlung
		/// </summary>
		public static Decimal BasisAGBeitragssatzKVLohnsteuer(DateTime _termin)
		{
			return BasisAGBeitragssatzKVLohnsteuer(_termin.Month, _termin.Year);
		}


		/// <summary>
		/// liefert die korrekte der übergebenen Zahlweise angepasste Versicherungspflichtgrenze zum übergebenen Termin
		/// </summary>
		public static Decimal VersicherungspflichtgrenzeKV(DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			return VersicherungspflichtgrenzeKV(_termin.Month, _termin.Year, _zw);
		}


		/// <summary>
		/// liefert den Pflegeversicherungs-Beitragssatz
		/// </summary>
		public static Decimal BeitragssatzPflege(DateTime _termin)
		{
			return BeitragssatzPflege(_termin.Month, _termin.Year);
		}


		/// <summary>
		/// liefert den Pflegeversicherungs-Beitrag-Beitragssatz (Arbeitnehmer-Anteil)
		/// </summary>
		public static Decimal BeitragssatzPflegeMitKinderlosenzuschlag(DateTime termin, List<BT_Partner> partnerliste, String partnerID)
		{
			// Adds the employee rate and the employer rate of the same person. The Sachsen_SC
			// adjustments of +0.5 and −0.5 then cancel, leaving the full care rate plus any
			// childless surcharge, for example 2.55 + 0.25 = 2.80 in 2017. Both parts use the
			// person's Berufstaetigkeit state, or Hessen_HES if none is given.
			return BeitragssatzPflegeAN(termin, partnerliste, partnerID) + 
				BeitragssatzPflegeAG(termin, BT_Geschaeftsvorgang.GetPartner(partnerliste, partnerID) as BT_Person);

		}


		/// <summary>
		/// liefert den (bisher nur im Pflegeversicherungsbeitrag-Arbeitnehmer-Anteil integrierten) zu zahlenden Zuschlag für Kinderlose (in 2005 beschlossen) (AN)
		/// </summary>
		public static Decimal ZusatzBeitragssatzPflegeKinderlos(DateTime _termin)
		{
			return ZusatzBeitragssatzPflegeKinderlos(_termin.Month, _termin.Year);
		}


		/// <summary>
		/// Berechnet Beitragssatz Pflegeversicherung (Arbeitnehmer-Anteil)
		/// </summary>
		public static Decimal BeitragssatzPflegeAN(int monat, int jahr, DateTime gebDat, Boolean kinderlos, BT_ST_Bundesland land)
		{
			// The employee pays half the care rate; in 2017 that is 2.55 × 0.5 = 1.275.
			Decimal ret = BeitragssatzPflege(monat, jahr) * 0.5M;
			// In Sachsen_SC the employee pays 0.5 points more and the employer 0.5 less (see
			// BeitragssatzPflegeAG), so the sum stays the full rate.
			if (land == BT_ST_Bundesland.Sachsen_SC) ret += 0.5M;
			// The childless surcharge is skipped when the person was born before 1940, when the
			// 23rd birthday falls after the first of the computed month, or when kinderlos is
			// false. Example 2017, born 1980, childless, not Sachsen: 1.275 + 0.25 = 1.525; in
			// Sachsen 1.775.
			if (gebDat.Year < 1940 || gebDat.AddYears(23) > new DateTime(jahr, monat, 1) || !kinderlos) return ret;
			return ret + ZusatzBeitragssatzPflegeKinderlos(monat, jahr);
		}


		/// <summary>
		/// Berechnet den Beitragssatz der Pflegeversicherung in Abhängigkeit einer Partnerliste
		/// </summary>
		public static Decimal BeitragssatzPflegeAN(int monat, int jahr, IList<BT_Partner> partnerListe, String partnerID)
		{
			// Children are looked up in the partner list by partner ID. Having any child there is
			// the first of three signals that the person is not childless.
			List<BT_Partner> kinder = BT_Geschaeftsvorgang.GetKinder(partnerListe, partnerID);
			var person = BT_Geschaeftsvorgang.GetPartner(partnerListe, partnerID) as BT_Person;
			// Childless is the starting assumption. Only a child in the list, AnzahlKinder > 0 in
			// Haushalt, or a tax record with MitKindernOderUnter23 or a positive
			// AnzahlKinderfreibetrag clears it.
			var kinderlos = true;
			if (person != null)
			{
				if (kinder != null && kinder.Count > 0) kinderlos = false;
				else if (person.Haushalt != null && person.Haushalt.AnzahlKinder > 0) kinderlos = false;
				else if (person.Einkommenssteuer != null && 
					(person.Einkommenssteuer.MitKindernOderUnter23 == true || person.Einkommenssteuer.AnzahlKinderfreibetrag > 0)) kinderlos = false;
				// Without a known working state the rate is computed for Hessen_HES, which takes
				// the plain half-rate path with no Sachsen_SC adjustment.
				BT_ST_Bundesland land = BT_ST_Bundesland.Hessen_HES;
				if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Bundesland.HasValue)
					land = person.Berufstaetigkeit.Bundesland.Value;
				// A missing birth date falls back to a fixed 1970 date, so the age rules in the
				// core overload still run, and a childless person then gets the surcharge.
				return BeitragssatzPflegeAN(monat, jahr, person.Geburtsdatum_DateTime ?? new DateTime(1970, 1, 1), kinderlos, land);
			}
			// If the ID does not resolve to a BT_Person (not found, or a non-person partner), the
			// rate is 0 instead of an error.
			return 0.0M;
		}


		/// <summary>
		/// Berechnet den Beitragssatz der Pflegeversicherung in Abhängigkeit einer Partnerliste
		/// </summary>
		public static Decimal BeitragssatzPflegeAN(DateTime _termin, IList<BT_Partner> _partnerListe, String _partnerID)
		{
			return BeitragssatzPflegeAN(_termin.Month, _termin.Year, _partnerListe, _partnerID);
		}


		/// <summary>
		/// Berechnet den Beitragssatz der Pflegeversicherung (Arbeitgeber-Anteil)
		/// </summary>
		public static Decimal BeitragssatzPflegeAG(int _monat, int _jahr, BT_ST_Bundesland _land)
		{
			// The employer share is half the care rate, and in Sachsen_SC it is 0.5 points lower.
			// For 2017: 1.275, or 0.775 in Sachsen.
			if (_land != BT_ST_Bundesland.Sachsen_SC) return BeitragssatzPflege(_monat, _jahr) / 2;
			else return BeitragssatzPflege(_monat, _jahr) / 2 - 0.5M;
		}


		/// <summary>
		/// Berechnet den Beitragssatz der Pflegeversicherung (Arbeitgeber-Anteil)
		/// </summary>
		public static Decimal BeitragssatzPflegeAG(DateTime _termin, BT_Person _person)
		{
			// The state comes from the person's Berufstaetigkeit when it is set. A null person,
			// missing Berufstaetigkeit or unset state all fall back to Hessen_HES.
			return _person != null && _person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Bundesland.HasValue
				? BeitragssatzPflegeAG(_termin.Month, _termin.Year, _person.Berufstaetigkeit.Bundesland.Value)
				: BeitragssatzPflegeAG(_termin.Month, _termin.Year, BT_ST_Bundesland.Hessen_HES);
		}


		/// <summary>
		/// liefert den Beitragssatz zur gesetzlichen Rentenversicherung im Rahmen von Geringfügig Beschäftigt - Versicherung (Minijob)
		/// </summary>
		public static Decimal BeitragssatzGrvMiniJob(DateTime _termin)
		{
			return BeitragssatzGrvMiniJob(_termin.Month, _termin.Year);
		}


		/// <summary>
		/// liefert den Beitragssatz zur gesetzlichen Krankenversicherung im Rahmen von Geringfügig Beschäftigt - Versicherung (Minijob)
		/// </summary>
		public static Decimal BeitragssatzKVMiniJob(DateTime _termin)
		{
			return BeitragssatzKVMiniJob(_termin.Month, _termin.Year);
		}

		/// <summary>
		/// Berechnet Gleitzonengrenze zum Monat
		/// </summary>
		public static Decimal GleitZonenGrenze(DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			return GleitZonenGrenze(_termin.Month, _termin.Year, _zw);
		}


		/// <summary>
		/// liefert den Beitragssatz der Bundesagentur für Arbeit
		/// </summary>
		public static Decimal BeitragssatzArbeitslos(DateTime _termin)
		{
			return BeitragssatzArbeitslos(_termin.Month, _termin.Year);
		}


		/// <summary>
		/// berechnet den Arbeitnehmer-Beitrag zum Beitragssatz und der Bemessungsgrundlage
		/// </summary>
		public static void BelegeANBeitrag(BT_Sozialversicherung _sozVers)
		{
			// A null record is ignored and nothing is thrown.
			if (_sozVers == null) return;
			// When the employer rate and amount are known, the employee amount is the rounded
			// total minus the employer amount, so any rounding cent goes to the employee side.
			// Example with 9.35 + 9.35 on 100.05: total 18.70935 → 18.71, employer 9.354675 →
			// 9.35, employee 9.36. The employer amount must already be current, which is why
			// BelegeBeitrag runs BelegeAGBeitrag first.
			if (_sozVers.AGBeitragssatz != null && _sozVers.AGBeitrag != null &&
				_sozVers.ANBeitragssatz != null && _sozVers.Bemessungsgroesse != null)
				_sozVers.ANBeitrag = Math.Round((_sozVers.ANBeitragssatz.Value + _sozVers.AGBeitragssatz.Value) * 
					_sozVers.Bemessungsgroesse.Value / 100, 2) - _sozVers.AGBeitrag.Value;
			else if (_sozVers.ANBeitragssatz != null && _sozVers.Bemessungsgroesse != null)
				_sozVers.ANBeitrag = Math.Round(_sozVers.ANBeitragssatz.Value * _sozVers.Bemessungsgroesse.Value / 100, 2);
			else _sozVers.ANBeitrag = null;
		}


		/// <summary>
		/// berechnet den Arbeitgeber-Beitrag zum Beitragssatz und der Bemessungsgrundlage
		/// </summary>
		public static void BelegeAGBeitrag(BT_Sozialversicherung _sozVers)
		{
			if (_sozVers == null) return;
			// Employer amount = rate percent of the base, rounded to cents with Math.Round's
			// default midpoint-to-even rule for decimals. If the rate or the base is missing, the
			// amount is cleared to null.
			if (_sozVers.AGBeitragssatz != null && _sozVers.Bemessungsgroesse != null)
				_sozVers.AGBeitrag = Math.Round(_sozVers.AGBeitragssatz.Value * _sozVers.Bemessungsgroesse.Value / 100, 2);
			else _sozVers.AGBeitrag = null;
		}


		/// <summary>
		/// berechnet den Arbeitgeber-Beitrag und den Arbeitnehmer-Beitrag zum Beitragssatz und der Bemessungsgrundlage
		/// </summary>
		public static void BelegeBeitrag(BT_Sozialversicherung _sozVers)
		{
			// Order matters here: BelegeANBeitrag reads AGBeitrag, so the employer amount has to
			// be set first.
			BelegeAGBeitrag(_sozVers);
			BelegeANBeitrag(_sozVers);
		}


		/// <summary>
		/// liefert den Beitragssatz zur Krankenversicherung bei einer Leistung von Krankentagegeld
		/// </summary>
		public static Decimal BeitragssatzBeiKrankentagegeld(int _monat, int _jahr, Boolean _mitKindern)
		{
			// Adds the shares taken from sick pay: half the pension rate, half the unemployment
			// rate and half the care rate, plus the childless surcharge when _mitKindern is false.
			// For 2017: 9.35 + 1.5 + 1.275 = 12.125, or 12.375 when childless. Sachsen_SC is not
			// considered here.
			Decimal GrvSatz = BeitragssatzGrv(_monat, _jahr) / 2;
			Decimal ALVSatz = BeitragssatzArbeitslos(_monat, _jahr) / 2;
			Decimal PVVSatz = BeitragssatzPflege(_monat, _jahr) * 0.5M;
			if (!_mitKindern) PVVSatz += ZusatzBeitragssatzPflegeKinderlos(_monat, _jahr);
			return GrvSatz + ALVSatz + PVVSatz;
		}


		/// <summary>
		/// Berechnet Renteneintrittsalter
		/// </summary>
		public static void GesetzlichesRentenAlter(DateTime gebDat, out int rentenAlterJahr, out int rentenAlterMonat)
		{
			GesetzlichesRentenAlter(gebDat.Year, out rentenAlterJahr, out rentenAlterMonat);
		}


		/// <summary>
		/// Berechnet die frühestmögliche Rentenbeginn ohne Abschläge
		/// </summary>
		public static DateTime GesetzlicherRentenBeginn(this DateTime gebDat)
		{
			// The statutory age comes as whole years plus extra months, and both are needed to
			// place the start date.
			int rentenAlterJahre;
			int rentenAlterMonate;
			GesetzlichesRentenAlter(gebDat, out rentenAlterJahre, out rentenAlterMonate);
			DateTime rentenBeginn;
			// Pension starts on the first of the month after the birth month, or in the birth
			// month itself for someone born on the 1st. December births roll into January of the
			// next year so no month 13 is built. Example: born mid-March 1960 with 66 years 4
			// months gives the first of April of 2026, and AddMonths(4) then moves it to the first
			// of August.
			if (gebDat.Day != 1 && gebDat.Month == 12) rentenBeginn = new DateTime(gebDat.Year + rentenAlterJahre + 1, 1, 1);
			else if (gebDat.Day == 1) rentenBeginn = new DateTime(gebDat.Year + rentenAlterJahre, gebDat.Month, 1);
			else rentenBeginn = new DateTime(gebDat.Year + rentenAlterJahre, gebDat.Month + 1, 1);
			rentenBeginn = rentenBeginn.AddMonths(rentenAlterMonate);
			return rentenBeginn;
		}


		/// <summary>
		/// Berechnet die gesetzliche Rente abhängig von einem Rechnungstermin
		/// </summary>
		public static Decimal GesetzlicheRente(DateTime rechnungsTermin, BT_Person person, BT_ST_Zahlungsweise zw, DateTime? rentenBeginn)
		{
			// People under 60 at the calculation date get 0. An unknown age (null) does not stop
			// the calculation.
			Int32? alter = person.Lebensalter(rechnungsTermin);
			if (alter != null && alter < 60) return 0.0M;
			// Civil servants are estimated at 70 % of gross income for the year, rounded down,
			// with no ceiling and no early-start reduction.
			if (person.IstBeamter()) return Math.Floor(person.SummeBruttoeinkommen(zw, rechnungsTermin.Year) * 0.7M);
			// Self-employed people count only if they are compulsorily insured or in a
			// professional pension fund; all others get 0.
			if (person.IstSelbststaendig() && !person.IstSelbststaendigGrvPflichtig() && !person.IstSelbststaendigVersorgungswerk()) return 0.0M;
			// From here on the birth date is required, because both the statutory age and the
			// legal start date are derived from it.
			if (person.Geburtsdatum_DateTime == null) throw new NullReferenceException("interner Fehler: BT_SozVers.GesetzlicheRente(..) benötigt gültiges Geburtsdatum");
			// massnahme is the reduction factor for an early start, and anwartschaftsJahre is the
			// assumed length of insurance, 45 full years by default.
			Decimal massnahme = 1.0M;
			int anwartschaftsJahre = 45;
			Decimal rentenWert;
			Decimal bezugsgroesse;
			GesetzlicheRentenGroessen(rechnungsTermin, person, zw, out rentenWert, out bezugsgroesse);
			int rentenAlterJahr;
			int rentenAlterMonat;
			GesetzlichesRentenAlter(person.Geburtsdatum_DateTime.Value.Year, out rentenAlterJahr, out rentenAlterMonat);
			DateTime gesetzlicherRentenBeginn = GesetzlicherRentenBeginn(person.Geburtsdatum_DateTime.Value);
			// Only a requested start before the legal start changes anything; a later start leaves
			// the factor at 1 and the years at 45.
			if (rentenBeginn != null && rentenBeginn < gesetzlicherRentenBeginn)
			{
				int differenzMonate = BT_DatenAllgemein.ZeitWert(gesetzlicherRentenBeginn.Month, gesetzlicherRentenBeginn.Year) -
					BT_DatenAllgemein.ZeitWert(rentenBeginn.Value.Month, rentenBeginn.Value.Year);
				// Each month of early start costs 0.3 %, capped at 48 months (1 − 0.003 × 48 =
				// 0.856). Whole years of difference also come off the 45 years. Example: 24 months
				// early gives factor 0.928 and 43 years.
				massnahme = Math.Max(1.0M - 0.003M * differenzMonate, 0.856M);
				anwartschaftsJahre -= differenzMonate / 12;
			}
			// The pension ceiling is chosen by the person's own InNeuemBundesland flag, not by the
			// Bundesland enum route that BbgRente uses.
			Decimal bbg = person.InNeuemBundesland() ? BbgRenteOst(rechnungsTermin, zw) : BbgRenteWest(rechnungsTermin, zw);
			Decimal bemessungsrente;
			if (person.IstSelbststaendigVersorgungswerk())
			{
				// Points for a professional pension fund come from the yearly contribution divided
				// by rate × bezugsgroesse × 0.12, which is rate percent of twelve times
				// bezugsgroesse. A missing contribution gives 0.
				var vwBeitrag = person.GetBeitragGrvVersorgungswerkJahr();
				bemessungsrente = Math.Floor(
					(vwBeitrag ?? 0.0M) / (BeitragssatzGrv(rechnungsTermin) * bezugsgroesse * 0.12M) *
					anwartschaftsJahre * rentenWert * massnahme
				);
			}
			else if (person.IstMiniJob())
			{
				DateTime abrechnungsMonat = person.GetSteuerTermin();
                // Minijob contributions count only in proportion to the minijob rate over the full
                // rate, capped at 1. In 2017 that is 15 / 18.7 ≈ 0.802. The rates are taken at the
                // person's tax date, not at rechnungsTermin, and the income is not capped by the
                // ceiling.
                Decimal beitragFaktor = Math.Min(BeitragssatzGrvMiniJob(abrechnungsMonat) / BeitragssatzGrv(abrechnungsMonat), 1.0M);
				bemessungsrente = Math.Floor(person.SummeBruttoeinkommen(zw, rechnungsTermin.Year) / bezugsgroesse * anwartschaftsJahre * rentenWert * massnahme * beitragFaktor);
			}
			else 
			{
				// Income capped at the ceiling, divided by the reference amount, gives yearly
				// points; times years, pension value and reduction factor gives the pension,
				// rounded down. Example 2017 West with no reduction: 2975 / 2975 × 45 × 30.45 =
				// 1370.25 → 1370.
				bemessungsrente = Math.Floor(Math.Min(person.SummeBruttoeinkommen(zw, rechnungsTermin.Year), bbg) / bezugsgroesse * anwartschaftsJahre * rentenWert * massnahme);
			}
			return bemessungsrente;
		}


		/// <summary>
		/// Berechnet die gewichtet gesetzliche Rente abhängig von einem Rechnungstermin
		/// </summary>
		public static Decimal GewichteteRente(Decimal rente, Decimal? aufZins, Decimal? abZins, DateTime rechnungstermin)
		{
			Int32 anzahlJahre = 0;
			// Counts one year for each anniversary of today plus six months that falls on or
			// before the calculation date. A calculation date less than six months ahead gives 0
			// years and an unchanged pension.
			for (DateTime date = DateTime.Today.AddMonths(6); date <= rechnungstermin; date = date.AddYears(1)) anzahlJahre++;
			if (aufZins == null && abZins == null) return rente;
			// The growth rate is divided by the discount rate; a missing one counts as 0 %.
			// Example: aufZins 2, abZins 0, 3 years: 1000 × 1.02³ = 1061.208 → 1061.21.
			Double dynamik = (1 + (Double)(aufZins ?? 0.0M) * 0.01) / (1 + (Double)(abZins ?? 0.0M) * 0.01);
			return (Decimal)Math.Round((Double)rente * Math.Pow(dynamik, anzahlJahre), 2);
		}


		/// <summary>
		/// Berechnet die monatliche Geringfügigkeitsgrenze (Bemessungsgrundlage / 20)
		/// </summary>
		public static Decimal GeringfuegigkeitsGrenze(DateTime rechnungsTermin, BT_ST_Zahlungsweise zw)
		{
			Decimal rente;
			Decimal bezugsgroesse;
			// A throwaway person whose working state is Hessen_HES is used only to pick the
			// reference amount; its InNeuemBundesland result decides between the West and East
			// tables.
			BT_Person befreiungsPerson = new BT_Person { Berufstaetigkeit = new BT_Berufstaetigkeit { Bundesland = BT_ST_Bundesland.Hessen_HES } };
			GesetzlicheRentenGroessen(rechnungsTermin, befreiungsPerson, zw, out rente, out bezugsgroesse);
			// The limit is one twentieth of the reference amount, rounded to cents. For 2017 West
			// at factor 1: 2975 / 20 = 148.75.
			return Math.Round(bezugsgroesse / 20, 2);
		}


		/// <summary>
		/// berechnet die gesetzliche volle Erwerbsminderungsrente (Monatswert)
		/// </summary>
		public static Decimal GesetzlicheVolleErwerbsminderungsRente(BT_Person person, DateTime termin, BT_ST_Zahlungsweise zw)
		{
			// Self-employed people outside the statutory scheme and, in the next line, people in a
			// minijob during the year get no disability pension.
			if (person == null || person.IstSelbststaendigOhneGrvVersorgungswerk()) return 0.0M;
			if (person.IstMiniJob(termin.Year)) return 0.0M;

			var apd = person.GetAnalysePartnerDaten();
			var gesetzlicheRente = apd == null ? null : apd.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Rente);
			// A statutory pension already entered as an approximation from salary returns its
			// stored Wert directly and skips the banded estimate below.
			if (gesetzlicheRente != null
				&& gesetzlicheRente.VorgabeArt == BT_ST_NaeherungErfassung.NaeherungAnhandGehalt)
			{
				if (gesetzlicheRente.Wert != null)
				{
					return gesetzlicheRente.Wert != null ? gesetzlicheRente.Wert.Value : 0.0M;
				}
			}

			// The state only selects the West or East pension ceiling used as the top band limit,
			// with Hessen_HES as the default.
			BT_ST_Bundesland bundesland = BT_ST_Bundesland.Hessen_HES;
			if (person.Berufstaetigkeit != null)
				if (person.Berufstaetigkeit.Bundesland.HasValue)
					bundesland = person.Berufstaetigkeit.Bundesland.Value;
			Decimal bbg = BbgRente(termin, bundesland, zw);
			Decimal brutto = person.SummeBruttoeinkommen(zw, termin.Year);
			// Integer division: monthly payment gives 1, and IntZahlweise() = 1 gives 12, so the
			// bands scale with the payment period. Example at factor 1: brutto 3500 falls in the
			// second band, max(3250 × 0.34 = 1105, 3500 × 0.32 = 1120) = 1120; brutto 3300 gives
			// 1105.
			Int32 monate = 12 / zw.IntZahlweise();
			// The bands are monthly amounts scaled by months per payment period. Inside a band the
			// result is the larger of the previous band's maximum and brutto * rate.
			if (brutto <= 3250 * monate) return Math.Floor(brutto * 0.34M);
			else if (brutto <= 3700 * monate) return Math.Floor(Math.Max(3250 * monate * 0.34M, brutto * 0.32M));
			else if (brutto <= 4150 * monate) return Math.Floor(Math.Max(3700 * monate * 0.32M, brutto * 0.30M));
			else if (brutto <= 4600 * monate) return Math.Floor(Math.Max(4150 * monate * 0.3M, brutto * 0.28M));
			else if (brutto <= bbg) return Math.Floor(Math.Max(4600 * monate * 0.28M, brutto * 0.26M));
			else return Math.Floor(bbg * 0.26M);
		}


		/// <summary>
		/// berechnet die gesetzliche halbe Erwerbsminderungsrente (Monatswert)
		/// </summary>
		public static Decimal GesetzlicheHalbeErwerbsminderungsRente(BT_Person _person, DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			// The half disability pension is the full one halved and rounded down, for example
			// 1120 → 560 and 1105 → 552.
			return Math.Floor(GesetzlicheVolleErwerbsminderungsRente(_person, _termin, _zw) / 2);
		}


		/// <summary>
		/// berechnet die gesetzliche große Witwenrente (Monatswert)
		/// </summary>
		public static Decimal GesetzlicheGrosseWitwenRente(BT_Person _person, BT_Person _partner, Int32 _anzKinder, DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			// Unlike the other survivors' methods, a null person throws here instead of returning
			// 0.
			if (_person == null) throw new ArgumentNullException("_person", "interner Fehler: BT_SozVers.GesetzlicheGroßeWitwenRente(..) benötigt gültige BiPRO-Person");
			// The survivor's pension is based on the full disability pension of the insured
			// person.
			Decimal brutto = GesetzlicheVolleErwerbsminderungsRente(_person, _termin, _zw);
			Decimal rente;
			// For unmarried, divorced or dissolved-partnership status the base becomes 0, so those
			// people get at most the child supplement below.
			if (_person.Familienstand == BT_ST_Familienstand.AufgehobeneLPartnerschaft ||
				_person.Familienstand == BT_ST_Familienstand.Ledig_1 ||
				_person.Familienstand == BT_ST_Familienstand.Geschieden_3)
				brutto = 0.0M;
			// When either partner was born on or before the first day of 1962, 60 % of the base
			// applies and the child supplement is not added. The && checks bind tighter than ||,
			// so each date is tested only when it is present.
			if (_person.Geburtsdatum_DateTime != null && _person.Geburtsdatum_DateTime <= new DateTime(1962, 1, 1) ||
				_partner != null && _partner.Geburtsdatum_DateTime != null && _partner.Geburtsdatum_DateTime <= new DateTime(1962, 1, 1))
				return Math.Floor(brutto * 0.6M);
			rente = 0.0M;
			// Under the newer rules the rate is 55 %, except for a dissolved partnership, which
			// keeps 0.
			if (_person.Familienstand != BT_ST_Familienstand.AufgehobeneLPartnerschaft) rente = brutto * 0.55M;
			if (_anzKinder > 0)
			{
				Decimal rentenWert;
				Decimal bezugsgroesse;
				// The child supplement pays one pension value per child plus one, taken at the
				// person's own West or East value and payment period. Example 2017 West monthly, 2
				// children: 3 × 30.45 = 91.35 added.
				GesetzlicheRentenGroessen(_termin, _person, _zw, out rentenWert, out bezugsgroesse);
				Int32 anzahl = _anzKinder + 1;
				rente += rentenWert * anzahl;
			}
			return Math.Floor(rente);
		}


		/// <summary>
		/// berechnet die gesetzliche kleine Witwenrente (Monatswert)
		/// </summary>
		public static Decimal GesetzlicheKleineWitwenRente(BT_Person _person, DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			// Only the three statuses that set the large pension's base to 0 receive the small
			// pension, and it is a quarter of the full disability pension, rounded down. Any other
			// status, or null, returns 0.
			if (_person == null || _person.Familienstand != BT_ST_Familienstand.AufgehobeneLPartnerschaft &&
				_person.Familienstand != BT_ST_Familienstand.Ledig_1 && _person.Familienstand != BT_ST_Familienstand.Geschieden_3)
				return 0.0M;
			return Math.Floor(GesetzlicheVolleErwerbsminderungsRente(_person, _termin, _zw) / 4);
		}


		/// <summary>
		/// berechnet die gesetzliche Pflegerente (Monatswert)
		/// </summary>
		public static Decimal GesetzlichePflegeRente(Int32 _pflegeStufe, Boolean _haeuslich, DateTime _termin, BT_ST_Zahlungsweise _zw)
		{
			return GesetzlichePflegeRente(_pflegeStufe, _haeuslich, _termin.Month, _termin.Year, _zw);
		}


		/// <summary>
		/// berechnet die gesetzliche Hinterbliebenenrente (Monatswert)
		/// </summary>
		public static Decimal GesetzlicheHinterbliebenenRente(Int32 _monat, Int32 _jahr, BT_Person _kunde, BT_Person _partner, Int32 _anzahlKinder, BT_ST_Zahlungsweise _zw)
		{
			// Survivors' benefits are the large widow's pension plus the half-orphans' pensions,
			// both for the first day of the given month.
			Decimal groeßeWitwenRente = GesetzlicheGrosseWitwenRente(_kunde, _partner, _anzahlKinder, new DateTime(_jahr, _monat, 1), _zw);
			Decimal halbwaisenRente = GesetzlicheHalbwaisenRente(_monat, _jahr, _kunde, _anzahlKinder, _zw);
			return groeßeWitwenRente + halbwaisenRente;
		}


		/// <summary>
		/// berechnet die gesetzliche Halbwaisenrente (Monatswert)
		/// </summary>
		public static Decimal GesetzlicheHalbwaisenRente(Int32 _monat, Int32 _jahr, BT_Person _kunde, Int32 _anzahlKinder, BT_ST_Zahlungsweise _zw)
		{
			Decimal volleRente = GesetzlicheVolleErwerbsminderungsRente(_kunde, new DateTime(_jahr, _monat, 1), _zw);
			// Each child adds 10 % of the full disability pension, with no upper limit. For
			// example 3 children on 1120 → 336.
			return Math.Floor((_anzahlKinder > 0 ? _anzahlKinder * 0.1M : 0.0M) * volleRente);
		}


		/// <summary>
		/// Berechnet das gesetzlichen Krankentagegeld
		/// </summary>
		public static Decimal GesetzlichesKrankenTagegeld(DateTime termin, BT_Person person, BT_ST_Zahlungsweise zw)
		{
			// Only people who are statutorily health-insured get sick pay; a null person or any
			// other answer gives 0.
			if (person != null && person.IstGesetzlichKrankenVersichert() == true)
			{
				Decimal brutto = person.SummeBruttoeinkommen(zw, termin.Year);
				Decimal netto = person.SummeNettoeinkommen(zw);
				Decimal bbg = BbgKV(termin, zw);
				// Income at or below the marginal-employment limit gives no sick pay; above it,
				// income is capped at the health ceiling.
				if (brutto <= BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(termin, zw)) return 0.0M;
				if (brutto > bbg) brutto = bbg;
				// Sick pay is the lower of 70 % of capped gross and 90 % of net. Example: gross
				// 3000, net 2000 → min(2100, 1800) = 1800.
				return Math.Round(Math.Min(brutto * 0.7M, netto * 0.9M), 2);
			}
			return 0.0M;
		}


		/// <summary>
		/// berechnet das gesetzliche Krankentagegeld (Netto)
		/// </summary>
		public static Decimal GesetzlichesNettoKrankenTagegeld(Decimal _bruttoKrankenTageGeld, DateTime _termin, IList<BT_Partner> _partnerListe, String _partnerID)
		{
			// Deducts half the pension rate, half the unemployment rate and the person's employee
			// care rate. For 2017 with children: 9.35 + 1.5 + 1.275 = 12.125 %, so 1000 becomes
			// 878.75 → 878.
			Decimal sozSatz = BeitragssatzGrv(_termin) / 2 + BeitragssatzArbeitslos(_termin) / 2 + BeitragssatzPflegeAN(_termin, _partnerListe, _partnerID);
			return Math.Floor(_bruttoKrankenTageGeld * (1.0M - sozSatz / 100.0M));
		}


		/// <summary>
		/// Berechnung der Zusatzversorgung ÖD (Altersvorsorge)
		/// </summary>
		public static Decimal ZusatzversorgungOeDAlter(BT_Person _person, BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _auszahlungsweise)
		{
			if (_person == null) throw new ArgumentNullException("Zur Berechnung der Zusatzversorgung ÖD wird eine Person benötigt.");
			if (_analysePartnerDaten == null) throw new ArgumentNullException("Zur Berechnung der Zusatzversorgung ÖD werden AnalysePartnerDaten benötigt.");
			// Only the first income record is used; with none the result is 0. The Einkommen
			// collection itself must not be null.
			BT_Einkommen einkommen = _person.Einkommen.FirstOrDefault();
			if (einkommen == null) return 0.0M;
			Int32 lebensalter = _person.Lebensalter() ?? 0;
			// An unknown current age counts as 0 and an unknown desired age as 67. Each year from
			// the current age up to the year before the desired age adds age factor × salary /
			// 12000 points.
			Int32 gewuenschtesRentenalter = _analysePartnerDaten.GewuenschtesRentenbeginnAlter ?? 67;
			Decimal gehalt = einkommen.Bruttojahreseinkommen ?? 0;
			Decimal punkte = einkommen.Versorgungspunkte ?? 0;
			if (gehalt == 0.0M) return 0.0M;
			for (Int32 alter = lebensalter; alter < gewuenschtesRentenalter; alter++) punkte += GetAngOedAltersfaktor(alter) * gehalt / 12000;
			// Each point is worth 4 per month. Example: age 66, desired 67, salary 36000: 0.8 × 3
			// = 2.4 points, about 9.60 per month plus existing points.
			Decimal monatswert = punkte * 4;
			Int32 monate = 12 / _auszahlungsweise.IntZahlweise();
			Decimal wert = monatswert * monate;
			// Unless the desired start was rejected, the value drops 0.3 % per month between the
			// requested start and the legal start. Both the birth date and the desired start date
			// must then be set, or .Value throws. A desired start after the legal start gives a
			// negative difference and raises the value.
			if (_analysePartnerDaten.GewuenschterRentenbeginnVorgabe != BT_ST_RentenBeginn.AnalyseVorgabeWurdeAbgelehnt)
			{
				var gesetzlicherRentenBeginn = GesetzlicherRentenBeginn(_person.Geburtsdatum_DateTime.Value);
				var rentenBeginn = _analysePartnerDaten.GewuenschterRentenbeginn_DateTime.Value;
				int jahre = gesetzlicherRentenBeginn.Year - rentenBeginn.Year;
				int monat = gesetzlicherRentenBeginn.Month - rentenBeginn.Month;
				if (monat < 0) { monat += 12; jahre--; }
				int differenzMonate = 12 * jahre + monat;
				Decimal massnahme = 0.3M * differenzMonate;
				wert -= wert * massnahme / 100;
			}
			return Math.Round(wert, 2);
		}


		/// <summary>
		/// Berechnung der Zusatzversorgung ÖD (Erwerbsunfähigkeit)
		/// </summary>
		public static Decimal ZusatzversorgungOeDErwerbsminderung(BT_Person _person, BT_ST_Zahlungsweise _auszahlungsweise)
		{
			if (_person == null) throw new ArgumentNullException("Zur Berechnung der Zusatzversorgung ÖD (Erwerbsminderung) wird eine Person benötigt.");
			BT_Einkommen einkommen = _person.Einkommen.FirstOrDefault();
			// Without any previous-year salaries the result is 0, even when a current salary
			// exists.
			if (einkommen == null || einkommen.VorjahresGehalt == null) return 0.0M;
			var jahrNow = DateTime.Now.Year;
			// The average uses the gross salaries of the three calendar years before the current
			// year, counting only entries without an ArtID.
			IEnumerable<BT_VorjahresGehalt> vorJahrGehalte = einkommen.VorjahresGehalt.Where(x => x.Jahr == jahrNow - 1 && x.ArtID == null);
			IEnumerable<BT_VorjahresGehalt> vorJahrGehalte2 = einkommen.VorjahresGehalt.Where(x => x.Jahr == jahrNow - 2 && x.ArtID == null);
			IEnumerable<BT_VorjahresGehalt> vorJahrGehalte3 = einkommen.VorjahresGehalt.Where(x => x.Jahr == jahrNow - 3 && x.ArtID == null);
			Decimal? jahresSumme1 = vorJahrGehalte != null ? vorJahrGehalte.Sum(x => x.BruttoJahresgehalt) : einkommen.Bruttojahreseinkommen;
			Decimal? jahresSumme2 = vorJahrGehalte2 != null ? vorJahrGehalte2.Sum(x => x.BruttoJahresgehalt) : jahresSumme1;
			Decimal? jahresSumme3 = vorJahrGehalte3 != null ? vorJahrGehalte3.Sum(x => x.BruttoJahresgehalt) : jahresSumme2;
			Decimal? jahresDurchschnitt = (jahresSumme1 + jahresSumme2 + jahresSumme3) / 3;
			Decimal hochrechnungsGehalt = jahresDurchschnitt ?? 0;
			Int32 lebensalter = _person.Lebensalter() ?? 0;
			Decimal punkte = einkommen.Versorgungspunkte ?? 0;
			// Existing points plus the average salary / 12000 for each year up to age 60, each
			// point worth 4. Example: 10 points, average 36000, age 40: (10 + 3 × 20) × 4 = 280
			// per month.
			Decimal gesamtVersorgungspunkte = ( punkte + ( hochrechnungsGehalt / 12000 ) * ( 60 - lebensalter ) ) * 4;
			Int32 monate = 12 / _auszahlungsweise.IntZahlweise();
			Decimal monatsWert = gesamtVersorgungspunkte * monate;
			return Math.Round(monatsWert, 2);
		}


		/// <summary>
		/// Berechnung der Zusatzversorgung ÖD (Grosse Witwenrente)
		/// </summary>
		public static Decimal ZusatzversorgungOeDGrosseWitwenrente(BT_AnalysePartnerDaten _analysePartnerDaten, Int32 _anzahlKinder, BT_ST_Zahlungsweise _auszahlungsweise)
		{
			// The large widow's pension uses 55 % of the guaranteed pension plus child shares; the
			// small one below uses 25 %.
			return BerechneZusatzversorgungOedHinterbliebenenrente(_analysePartnerDaten, 0.55M, _anzahlKinder, _auszahlungsweise);
		}


		/// <summary>
		/// Berechnung der Zusatzversorgung ÖD (Kleine Witwenrente)
		/// </summary>
		public static Decimal ZusatzversorgungOeDKleineWitwenrente(BT_AnalysePartnerDaten _analysePartnerDaten, Int32 _anzahlKinder, BT_ST_Zahlungsweise _auszahlungsweise)
		{
			return BerechneZusatzversorgungOedHinterbliebenenrente(_analysePartnerDaten, 0.25M, _anzahlKinder, _auszahlungsweise);
		}


		/// <summary>
		/// Berechnet die Zusatzversorgung ÖD (Kleine und Grosse Witwenrente)
		/// </summary>
		private static Decimal BerechneZusatzversorgungOedHinterbliebenenrente(BT_AnalysePartnerDaten _analysePartnerDaten, Decimal _faktorWitwenrente, Int32 _anzahlKinder, BT_ST_Zahlungsweise _auszahlungsweise)
		{
			if (_analysePartnerDaten == null) return 0.0M;
			// The base is the Wert of the existing pension component with the ORentengarantie
			// design, treated as a monthly figure and scaled to the payment period. If there is
			// none, every result is 0.
			BT_VorhandenerVersorgungsbaustein rente = _analysePartnerDaten.GetVorhandenVersorgung(BT_ST_Versorgungsart.Rente, BT_ST_RechtlicheGestaltung.ORentengarantie);
			Decimal jahresRente = rente != null ? rente.Wert ?? 0.0M : 0.0M;
			Int32 monate = 12 / _auszahlungsweise.IntZahlweise();
			jahresRente *= monate;
			Decimal witwenrente = jahresRente * _faktorWitwenrente;
			Decimal weitere = BerechneZusatzversorgungOedHalbwaisenrente(_analysePartnerDaten, _anzahlKinder, _auszahlungsweise);
			Decimal wert = witwenrente + weitere;
			// Widow's and children's shares together never exceed the full base. Example base 1000
			// at 55 %: 3 children give 550 + 300 = 850, and 5 children give 1050, capped to 1000.
			if (wert > jahresRente) wert = jahresRente;
			return Math.Round(wert, 2);
		}


		/// <summary>
		/// Berechnet die Zusatzversorgung ÖD (Halbwaisenrente)
		/// </summary>
		public static Decimal BerechneZusatzversorgungOedHalbwaisenrente(BT_AnalysePartnerDaten _analysePartnerDaten, Int32 _anzahlKinder, BT_ST_Zahlungsweise _auszahlungsweise)
		{
			if (_analysePartnerDaten == null) return 0.0M;
			BT_VorhandenerVersorgungsbaustein rente = _analysePartnerDaten.GetVorhandenVersorgung(BT_ST_Versorgungsart.Rente, BT_ST_RechtlicheGestaltung.ORentengarantie);
			Decimal jahresRente = rente != null ? rente.Wert ?? 0.0M : 0.0M;
			Int32 monate = 12 / _auszahlungsweise.IntZahlweise();
			jahresRente *= monate;
			// Each child gets 10 % of the base, capped at the full base, so 10 or more children
			// give the whole base.
			Decimal wert = _anzahlKinder * 0.1M * jahresRente;
			if (wert > jahresRente) wert = jahresRente;
			return Math.Round(wert, 2);
		}


		/// <summary>
		/// liefert Zusatzversorgung ÖD Altersfaktor
		/// </summary>
		public static Decimal GetAngOedAltersfaktor(Int32 _alter)
		{
			// The age factor goes from 3.1 at age 17 down to 0.8 from age 62 on; ages up to 16
			// earn nothing. Ranges share a factor, for example 44–46 → 1.3 and 57–61 → 0.9.
			return _alter <= 16 ? 0.0M :
				_alter == 17 ? 3.1M : _alter == 18 ? 3.0M : _alter == 19 ? 2.9M :
				_alter == 20 ? 2.8M : _alter == 21 ? 2.7M : _alter == 22 ? 2.6M :
				_alter == 23 ? 2.5M : _alter == 24 || _alter == 25 ? 2.4M :
				_alter == 26 ? 2.3M : _alter == 27 || _alter == 28 ? 2.2M : _alter == 29 ? 2.1M :
				_alter == 30 || _alter == 31 ? 2.0M : _alter == 32 || _alter == 33 ? 1.9M :
				_alter == 34 ? 1.8M :	_alter == 35 || _alter == 36 ? 1.7M :
				_alter >= 37 && _alter <= 39 ? 1.6M : _alter == 40 || _alter == 41 ? 1.5M :
				_alter == 42 || _alter == 43 ? 1.4M : _alter >= 44 && _alter <= 46 ? 1.3M :
				_alter >= 47 && _alter <= 49 ? 1.2M : _alter >= 50 && _alter <= 52 ? 1.1M :
				_alter >= 53 && _alter <= 56 ? 1.0M : _alter >= 57 && _alter <= 61 ? 0.9M : 0.8M;
		}


		/// <summary>
		/// Berechnet die Bemessungsgrundlage zur Sozialversicherung in den alten Bundesländern (monatlich)
		/// </summary>
		public static Decimal BbgRenteWest(Int32 monat, Int32 jahr, BT_ST_Zahlungsweise zw)
		{
			// Only the year selects the monthly ceiling. 2017 and later reuse the 2017 value, and
			// years before 2002 fall to the default; the factor scales it to the period.
			Int32 monatsFaktor = 12 / zw.IntZahlweise();
			// Example: monthly payment in 2016 gives 6200, and with IntZahlweise() = 1 it gives
			// 6200 × 12 = 74400.
			if (jahr >= 2017) return 6350 * monatsFaktor;
			switch (jahr)
			{
				case 2016: return 6200 * monatsFaktor;
				case 2015: return 6050 * monatsFaktor;
				case 2014: return 5950 * monatsFaktor;
				case 2013: return 5800 * monatsFaktor;
				case 2012: return 5600 * monatsFaktor;
				case 2010:
				case 2011: return 5500 * monatsFaktor;
				case 2009: return 5400 * monatsFaktor;
				case 2008: return 5300 * monatsFaktor;
				case 2006:
				case 2007: return 5250 * monatsFaktor;
				case 2005: return 5200 * monatsFaktor;
				case 2004: return 5150 * monatsFaktor;
				case 2003: return 5100 * monatsFaktor;
				case 2002: return 4500 * monatsFaktor;
				default: return 4448 * monatsFaktor;
			}
		}


		/// <summary>
		/// Berechnet die Bemessungsgrundlage zur Sozialversicherung in den neuen Bundesländern (monatlich)
		/// </summary>
		public static Decimal BbgRenteOst(Int32 monat, Int32 jahr, BT_ST_Zahlungsweise zw)
		{
			// East ceilings follow the same year lookup as the West table; 2017 and later give
			// 5700 per month.
			Int32 monatsFaktor = 12 / zw.IntZahlweise();
			if (jahr >= 2017) return 5700 * monatsFaktor;
			switch (jahr)
			{
				case 2016: return 5400 * monatsFaktor;
				case 2015: return 5200 * monatsFaktor;
				case 2014: return 5000 * monatsFaktor;
				case 2013: return 4900 * monatsFaktor;
				case 2011:
				case 2012: return 4800 * monatsFaktor;
				case 2010: return 4650 * monatsFaktor;
				case 2009: return 4550 * monatsFaktor;
				case 2008: return 4500 * monatsFaktor;
				case 2007: return 4550 * monatsFaktor;
				case 2005:
				case 2006: return 4400 * monatsFaktor;
				case 2004: return 4350 * monatsFaktor;
				case 2003: return 4250 * monatsFaktor;
				case 2002: return 3750 * monatsFaktor;
				default: return 3732.42M * monatsFaktor;
			}
		}


		/// <summary>
		/// liefert den RV-Beitrag (Summe AG/AN)
		/// </summary>
		public static Decimal BeitragssatzGrv(Int32 _monat, Int32 _jahr)
		{
			// The combined employer and employee pension rate in percent, stepped by year; 2015
			// and later give 18.7.
			if (_jahr >= 2015) return 18.7M;
			if (_jahr >= 2013) return 18.90M;
			if (_jahr >= 2012) return 19.60M;
			if (_jahr >= 2007) return 19.90M;
			if (_jahr >= 2003) return 19.50M;
                      return 19.10M;
		}

		/// <summary>
		/// Methode, die den Rentenbezugsbeginn ermittelt.
		/// </summary>
		/// <param name="gebJahr">Geburtsjahr</param>
		/// <param name="rentenAlterJahr">Rentenalter in Jahren</param>
		/// <param name="rentenAlterMonat">Rentenalter in Monaten</param>
		public static void GesetzlichesRentenAlter(Int32 gebJahr, out Int32 rentenAlterJahr, out Int32 rentenAlterMonat)
		{
			// The retirement age rises one month per birth year from 1947 (65 + 1 month) to 1957,
			// then two months per year from 1958 (66 + 0) to 1963. Example: 1950 → 65 years 4
			// months, 1960 → 66 years 4 months, 1964 and later → 67.
			if (gebJahr < 1947) { rentenAlterJahr = 65; rentenAlterMonat = 0; }
			else if (gebJahr < 1958) { rentenAlterJahr = 65; rentenAlterMonat = gebJahr - 1946; }
			else if (gebJahr < 1964) { rentenAlterJahr = 66; rentenAlterMonat = (gebJahr - 1958) * 2; }
			else { rentenAlterJahr = 67; rentenAlterMonat = 0; }
		}

		/// <summary>
		/// Methode, die den Rentenwert und die Bezugsgröße für die Gesetzlicher Rente liefert.
		/// </summary>
		public static void GesetzlicheRentenGroessen(DateTime rechnungsTermin, BT_Person person, BT_ST_Zahlungsweise zw, out Decimal rentenWert, out Decimal bezugsGroesse)
		{
			// Pension value and reference amount change at mid-year and at the start of the year
			// from mid-2013 on. Earlier dates are chosen by year only, and the default also covers
			// the first half of 2013 and years before 2005.
			if (person.InNeuemBundesland())
			{
				if (rechnungsTermin >= new DateTime(2017, 1, 1)) { rentenWert = 28.66M; bezugsGroesse = 2660; }
				else if (rechnungsTermin >= new DateTime(2016, 7, 1)) { rentenWert = 28.66M; bezugsGroesse = 2520; }
				else if (rechnungsTermin >= new DateTime(2016, 1, 1)) { rentenWert = 27.05M; bezugsGroesse = 2520; }
				else if (rechnungsTermin >= new DateTime(2015, 7, 1)) { rentenWert = 27.05M; bezugsGroesse = 2415; }
				else if (rechnungsTermin >= new DateTime(2015, 1, 1)) { rentenWert = 26.39M; bezugsGroesse = 2415; }
				else if (rechnungsTermin >= new DateTime(2014, 7, 1)) { rentenWert = 26.39M; bezugsGroesse = 2345; }
				else if (rechnungsTermin >= new DateTime(2014, 1, 1)) { rentenWert = 25.74M; bezugsGroesse = 2345; }
				else if (rechnungsTermin >= new DateTime(2013, 7, 1)) { rentenWert = 25.74M; bezugsGroesse = 2275; }
				else
				{
					switch (rechnungsTermin.Year)
					{
						default: rentenWert = 24.92M; bezugsGroesse = 2275; break;
						case 2012: rentenWert = 24.92M; bezugsGroesse = 2240; break;
						case 2011: rentenWert = 24.37M; bezugsGroesse = 2240; break;
						case 2010: rentenWert = 24.13M; bezugsGroesse = 2170; break;
						case 2009: rentenWert = 24.13M; bezugsGroesse = 2135; break;
						case 2008: rentenWert = 23.34M; bezugsGroesse = 2100; break;
						case 2007: rentenWert = 23.09M; bezugsGroesse = 2100; break;
						case 2006: rentenWert = 22.97M; bezugsGroesse = 2065; break;
						case 2005: rentenWert = 22.97M; bezugsGroesse = 2030; break;
					}
				}
			}
			else
			{
				if (rechnungsTermin >= new DateTime(2017, 1, 1)) { rentenWert = 30.45M; bezugsGroesse = 2975; }
				else if (rechnungsTermin >= new DateTime(2016, 7, 1)) { rentenWert = 30.45M; bezugsGroesse = 2905; }
				else if (rechnungsTermin >= new DateTime(2016, 1, 1)) { rentenWert = 29.21M; bezugsGroesse = 2905; }
				else if (rechnungsTermin >= new DateTime(2015, 7, 1)) { rentenWert = 29.21M; bezugsGroesse = 2835; }
				else if (rechnungsTermin >= new DateTime(2015, 1, 1)) { rentenWert = 28.61M; bezugsGroesse = 2835; }
				else if (rechnungsTermin >= new DateTime(2014, 7, 1)) { rentenWert = 28.61M; bezugsGroesse = 2765; }
				else if (rechnungsTermin >= new DateTime(2014, 1, 1)) { rentenWert = 28.14M; bezugsGroesse = 2765; }
				else if (rechnungsTermin >= new DateTime(2013, 7, 1)) { rentenWert = 28.14M; bezugsGroesse = 2695; }
				else
				{
					switch (rechnungsTermin.Year)
					{
						default: rentenWert = 28.07M; bezugsGroesse = 2695; break;
						case 2012: rentenWert = 28.07M; bezugsGroesse = 2625; break;
						case 2011: rentenWert = 27.47M; bezugsGroesse = 2555; break;
						case 2010: rentenWert = 27.20M; bezugsGroesse = 2555; break;
						case 2009: rentenWert = 27.20M; bezugsGroesse = 2520; break;
						case 2008: rentenWert = 26.56M; bezugsGroesse = 2485; break;
						case 2007: rentenWert = 26.27M; bezugsGroesse = 2450; break;
						case 2006: rentenWert = 26.13M; bezugsGroesse = 2450; break;
						case 2005: rentenWert = 26.13M; bezugsGroesse = 2415; break;
					}
				}
			}

			// Both values are monthly and are scaled to the period with decimal arithmetic, so no
			// integer truncation happens here, unlike the monatsFaktor lookups.
			rentenWert = rentenWert * 12 / zw.IntZahlweise();
			bezugsGroesse = bezugsGroesse * 12 / zw.IntZahlweise();
		}


		/// <summary>
		/// liefert die Beitragsbemessungsgrenze der ZALRORIX
		/// </summary>
		public static Decimal BbgKV(Int32 monat, Int32 jahr, BT_ST_Zahlungsweise zw)
		{
			// The health ceiling does not depend on West or East; 2017 and later give 4350 per
			// month.
			Int32 monatsFaktor = 12 / zw.IntZahlweise();
			if (jahr >= 2017) return 4350 * monatsFaktor;
			switch (jahr)
			{
				case 2016: return 4237.5M * monatsFaktor;
				case 2015: return 4125 * monatsFaktor;
				case 2014: return 4050 * monatsFaktor;
				case 2013: return 3937.5M * monatsFaktor;
				case 2012: return 3825 * monatsFaktor;
				case 2011: return 3712.5M * monatsFaktor;
				case 2010: return 3750 * monatsFaktor;
				case 2009: return 3675 * monatsFaktor;
				case 2008: return 3600 * monatsFaktor;
				case 2006:
				case 2007: return 3562.5M * monatsFaktor;
				case 2005: return 3525 * monatsFaktor;
				case 2004: return 3487.5M * monatsFaktor;
				case 2003: return 3450 * monatsFaktor;
				case 2002: return 3375 * monatsFaktor;
				default: return 3336 * monatsFaktor;
			}
		}


		/// <summary>
		/// liefert die Höhe der Familienfreigrenze
		/// </summary>
		public static Decimal KVFamilienFreiGrenze(Int32 _monat, Int32 _jahr, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Monatlich_8)
		{
			// A step function over ZeitWert: from the first month of 2017 on 425, from 2013 on
			// 385, before that 375, each scaled to the period. Monthly payment is the default.
			Int32 monatsFaktor = 12 / _zw.IntZahlweise();
			Int32 zeit = BT_DatenAllgemein.ZeitWert(_monat, _jahr);
			if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2017)) return 425 * monatsFaktor;
			if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2013)) return 385 * monatsFaktor;
			return 375 * monatsFaktor;
		}


		/// <summary>
		/// liefert den KV-Beitragssatz, kann auch kassenindividuell sein
		/// </summary>
		public static Decimal BeitragssatzKV(Int32 monat, Int32 jahr, Boolean ermaessigt)
		{
			// The general rate is 14.6, except 14.0 between month 7 of 2009 and the end of 2010.
			// The reduced rate is 0.6 lower, for example 14.0 from 2011 on.
			Int32 zeit = BT_DatenAllgemein.ZeitWert(monat, jahr);
			Decimal satz;
			if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2011)) satz = 14.6M;
			else if (zeit >= BT_DatenAllgemein.ZeitWert(7, 2009)) satz = 14.0M;
			else satz = 14.6M;
			if (ermaessigt) satz -= 0.6M;
			return satz;
		}


		/// <summary>
		/// liefert den KV-Sonderbeitrag
		/// </summary>
		public static Decimal SonderBeitragssatzKV(Int32 monat, Int32 jahr)
		{
			Int32 zeit = BT_DatenAllgemein.ZeitWert(monat, jahr);
			if (jahr >= 2015) return 0.0M;
			if (zeit >= BT_DatenAllgemein.ZeitWert(7, 2005)) return 0.9M;
			return 0.0M;
		}


		/// <summary>
		/// liefert den AN-Beitragssatz der Krankenversicherung für die Lohnsteuerberechnung, 
		/// ab 2015 mit individuellem Zusatzbeitrag
		/// </summary>
		public static Decimal BasisANBeitragssatzKVLohnsteuer(Int32 monat, Int32 jahr, BT_Person person)
		{
			if (jahr >= 2015)
			{
				// From 2015 the employee base is half the reduced rate (14.0 / 2 = 7.0), plus the
				// person's MonatlicherZusatzBeitrag added as rate points. For example, 1.1 gives
				// 8.1.
				Decimal beitrag = BeitragssatzKV(monat, jahr, true) / 2;
				if (person != null && person.GesetzlicheKrankenversicherung != null)
					if (person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.HasValue)
						beitrag += person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value;
				return beitrag;
			}

			// Before 2015 fixed rates apply: 7.9 from 2011, 7.6 in 2010 and 0 for earlier years.
			if (jahr >= 2011) return 7.9M;
			if (jahr < 2010) return 0.0M;
                      return 7.6M;
		}


		/// <summary>
		/// liefert den AG-Beitragssatz der Krankenversicherung für die Lohnsteuerberechnung
		/// </summary>
		public static Decimal BasisAGBeitragssatzKVLohnsteuer(Int32 _monat, Int32 _jahr)
		{
			// The employer rate for payroll tax is 7.0 from 2011 on, 6.7 in 2010 and 0 before
			// 2010.
			if (_jahr >= 2011) return 7.0M;
			if (_jahr < 2010) return 0.0M;
                      return 6.7M;
		}


		/// <summary>
		/// liefert die Versicherungspflichtgrenze der ZALRORIX
		/// </summary>
		public static Decimal VersicherungspflichtgrenzeKV(Int32 monat, Int32 jahr, BT_ST_Zahlungsweise zw)
		{
			// The compulsory-insurance threshold is looked up by year only; 2017 and later give
			// 4800 per month, and years before 2003 give the default.
			Int32 monatsFaktor = 12 / zw.IntZahlweise();
			if (jahr >= 2017) return 4800 * monatsFaktor;
			switch (jahr)
			{
				case 2016: return 4687.5M * monatsFaktor;
				case 2015: return 4575 * monatsFaktor;
				case 2014: return 4462.5M * monatsFaktor;
				case 2013: return 4350 * monatsFaktor;
				case 2012: return 4237.5M * monatsFaktor;
				case 2011: return 4125 * monatsFaktor;
				case 2010: return 4162.5M * monatsFaktor;
				case 2009: return 4050 * monatsFaktor;
				case 2008: return 4012.5M * monatsFaktor;
				case 2007: return 3975 * monatsFaktor;
				case 2006: return 3937.5M * monatsFaktor;
				case 2005: return 3900 * monatsFaktor;
				case 2004: return 3862.5M * monatsFaktor;
				case 2003: return 3825 * monatsFaktor;
				default: return 3375 * monatsFaktor;
			}
		}


		/// <summary>
		/// liefert den Beitragssatz zur Pflegeversicherung
		/// </summary>
		public static Decimal BeitragssatzPflege(Int32 monat, Int32 jahr)
		{
			// Full care rate in percent, stepped by year; only the 2008 step depends on the month
			// (1.95 from month 7 on). The employee and employer methods split this value.
			Int32 zeit = BT_DatenAllgemein.ZeitWert(monat, jahr);
			if (jahr >= 2017) return 2.55M;
			if (jahr >= 2015) return 2.35M;
			if (jahr >= 2013) return 2.05M;
			if (zeit >= BT_DatenAllgemein.ZeitWert(7, 2008)) return 1.95M;
                      return 1.7M;
		}


		/// <summary>
		/// liefert den (in den Pflegeversicherungs-Beitragssatz integrierten) zu zahlenden Zuschlag für Kinderlose (in 2005 beschlossen)
		/// </summary>
		public static Decimal ZusatzBeitragssatzPflegeKinderlos(Int32 _monat, Int32 _jahr)
		{
			// The childless surcharge is 0.25 points from 2005 on and 0 before.
			if (_jahr < 2005) return 0.0M;
                      return 0.25M;
		}


		/// <summary>
		/// liefert die gesetzliche Pflegerente
		/// </summary>
		public static Decimal GesetzlichePflegeRente(Int32 _pflegeStufe, Boolean _haeuslich, Int32 _monat, Int32 _jahr, BT_ST_Zahlungsweise _zw)
		{
			Int32 zeit = BT_DatenAllgemein.ZeitWert(_monat, _jahr);
			Decimal monatsRente = 0.0M;
			// Any care level other than 1, 2 or 3 leaves the monthly amount at 0. Each level has
			// cash (home care) and in-kind amounts changing at five dates.
			switch (_pflegeStufe)
			{
				case 1:
					if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2015)) monatsRente = _haeuslich ? 244 : 468;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2012)) monatsRente = _haeuslich ? 235 : 450;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2010)) monatsRente = _haeuslich ? 225 : 440;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(7, 2008)) monatsRente = _haeuslich ? 215 : 420;
					else monatsRente = _haeuslich ? 205 : 384;
					break;
				case 2:
					if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2015)) monatsRente = _haeuslich ? 458 : 1144;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2012)) monatsRente = _haeuslich ? 440 : 1100;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2010)) monatsRente = _haeuslich ? 430 : 1040;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(7, 2008)) monatsRente = _haeuslich ? 420 : 980;
					else monatsRente = _haeuslich ? 410 : 921;
					break;
				case 3:
					if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2015)) monatsRente = _haeuslich ? 728 : 1612;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2012)) monatsRente = _haeuslich ? 700 : 1550;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2010)) monatsRente = _haeuslich ? 685 : 1510;
					else if (zeit >= BT_DatenAllgemein.ZeitWert(7, 2008)) monatsRente = _haeuslich ? 675 : 1470;
					else monatsRente = _haeuslich ? 665 : 1432;
					break;
			}
			// The monthly amount is scaled to the period and rounded down. Example: level 2 at
			// home from 2015 with IntZahlweise() = 1 gives 458 × 12 = 5496.
			return Math.Floor(monatsRente * 12 / _zw.IntZahlweise());
		}


		/// <summary>
		/// liefert den Beitragssatz zur gesetzlichen Rentenversicherung im Rahmen von Geringfügig Beschäftigt - Versicherung (Minijob)
		/// Zeitliche Abschnitte: 01.01.2007
		/// </summary>
		public static Decimal BeitragssatzGrvMiniJob(Int32 _monat, Int32 _jahr)
		{
			// Minijob pension rate is 15 % from the first month of 2007 on and 12 % before;
			// GesetzlicheRente compares it with the full rate.
			return BT_DatenAllgemein.ZeitWert(_monat, _jahr) >= BT_DatenAllgemein.ZeitWert(1, 2007) ? 15 : 12;
		}


		/// <summary>
		/// liefert den Beitragssatz zur gesetzlichen Krankenversicherung im Rahmen von Geringfügig Beschäftigt - Versicherung (Minijob)
		/// Zeitliche Abschnitte: 01.01.2007
		/// </summary>
		public static Decimal BeitragssatzKVMiniJob(Int32 monat, Int32 jahr)
		{
			// Minijob health rate is 13 % from 2007 on and 11 % before.
			return jahr >= 2007 ? 13 : 11;
		}


		/// <summary>
		/// liefert die Gleitzonengrenze zum Monat
		/// </summary>
		public static Decimal GleitZonenGrenze(Int32 _monat, Int32 _jahr, BT_ST_Zahlungsweise _zw)
		{
			// Upper limit of the reduced-contribution zone: 850 per month from 2013 on and 800
			// before, scaled to the period.
			Int32 monatsFaktor = 12 / _zw.IntZahlweise();
			if (_jahr >= 2013) return 850 * monatsFaktor;
			return 800 * monatsFaktor;
		}


		/// <summary>
		/// berechnet die reduzierte Bemessungsgrundlage für Personen, die der Gleitzonenregelung unterliegen
		/// </summary>
		public static void ANSozVersBeitragGleitzone(BT_Sozialversicherung sozVers, Int32 monat, Int32 jahr, BT_ST_Zahlungsweise zw)
		{
			// Unlike the Belege methods, a null record throws here.
			if (sozVers == null) throw new ArgumentNullException("sozVers", "interner Fehler: BT_SozVers.ANSozVersBeitragGleitzone(..) benötigt gültige Daten zur Sozialversicherung");
			Decimal grenze = BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(monat, jahr, zw);
			Decimal anSatz = sozVers.ANBeitragssatz ?? 0.0M;
			Decimal agSatz = sozVers.AGBeitragssatz ?? 0.0M;
			Decimal brutto = sozVers.Bemessungsgroesse ?? 0.0M;
			// Without positive rates, or with a base at or below the marginal limit, the record is
			// left unchanged, including any amounts already stored.
			if (anSatz <= 0.0M || agSatz <= 0.0M || brutto <= grenze) return;
			// The employer always pays on the full gross; only the employee share uses the reduced
			// base below.
			sozVers.AGBeitrag = Math.Round(brutto * agSatz * 0.01M, 2);
			Decimal f;
			// The factor f is looked up by year, with 2017 and later using 0.7509 and years before
			// 2005 the default.
			if (jahr >= 2017) f = 0.7509M;
			else
			{
				switch (jahr)
				{
					case 2016: f = 0.7547M; break;
					case 2015: f = 0.7585M; break;
					case 2013:
					case 2014: f = 0.7605M; break;
					case 2012: f = 0.7491M; break;
					case 2011: f = 0.7435M; break;
					case 2010: f = 0.7585M; break;
					case 2009: f = 0.7472M; break;
					case 2008: f = 0.7732M; break;
					case 2007: f = 0.7673M; break;
					case 2005:
					case 2006: f = 0.7160M; break;
					default: f = 0.5952M; break;
				}
			}
			Decimal bemess;
			// The reduced base starts at grenze × f and grows linearly. If grenze were 450, then
			// from 2013 on a gross of 850 gives 450f + (2.125 − 1.125f) × 400 = 850, so the
			// reduction ends at GleitZonenGrenze. The older form does the same for 400 and 800.
			if (jahr >= 2013) bemess = grenze * f + ( 2.125M - 1.125M * f ) * ( brutto - grenze );
			else bemess = grenze * f + ( 2 - f ) * ( brutto - grenze );
			// The employee amount is the total rate on the reduced base minus the employer amount
			// already set, rounded to cents.
			sozVers.ANBeitrag = Math.Round(bemess * (anSatz + agSatz) * 0.01M - sozVers.AGBeitrag.Value, 2);
		}


		/// <summary>
		/// liefert den Beitragssatz zur Arbeitslosenversicherung der Bundesagentur für Arbeit (BfA)
		/// </summary>
		public static Decimal BeitragssatzArbeitslos(Int32 _monat, Int32 _jahr)
		{
			// Unemployment rate in percent, stepped at the start of 2007, 2008, 2009 and 2011; 3 %
			// from 2011 on.
			Int32 zeit = BT_DatenAllgemein.ZeitWert(_monat, _jahr);
			if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2011)) return 3;
			if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2009)) return 2.8M;
			if (zeit >= BT_DatenAllgemein.ZeitWert(1, 2008)) return 3.3M;
			if (zeit < BT_DatenAllgemein.ZeitWert(1, 2007)) return 6.5M;
                      return 4.2M;
		}


		/// <summary>
		/// liefert die Bemessungsgrundlage (Einnahmen-Bemessungsgrundlage) beim Bezug von Knappschaftsvorteilen
		/// </summary>
		public static Decimal KnappschaftWest(Int32 monat, Int32 jahr, BT_ST_Zahlungsweise zw)
		{
			// Miners' pension ceiling: 7850 from 2017 on, 7650 in 2016, 7450 in 2015, and 7300 for
			// every earlier year.
			Int32 monatsFaktor = 12 / zw.IntZahlweise();
			if (jahr >= 2017) return 7850 * monatsFaktor;
			if (jahr == 2016) return 7650 * monatsFaktor;
			if (jahr == 2015) return 7450 * monatsFaktor;
                      return 7300 * monatsFaktor;
		}


		/// <summary>
		/// liefert den Beitragssatz zur Knappschaft
		/// </summary>
		public static Decimal BeitragssatzKnappschaft(Int32 monat, Int32 jahr)
		{
			// Miners' pension rate: 24.8 % from 2015 on, 25.1 % before.
			if (jahr >= 2015) return 24.8M;
                      return 25.1M;
		}


		/// <summary>
		/// liefert die Mindest-Bemessungsgrundlage
		/// </summary>
		public static Decimal MindestBemessungsgrundlage(BT_ST_Zahlungsweise zw)
		{
			Int32 monatsFaktor = 12 / zw.IntZahlweise();
			// A fixed minimum base of 175 per month, not dependent on the year, scaled to the
			// period; IntZahlweise() = 1 gives 2100.
			return 175 * monatsFaktor;
		}
	}
}
