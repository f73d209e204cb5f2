/*
 * Builds the print blocks that show a planned withdrawal from a company pension product: a
 * month-by-month table for early retirement, a closing summary for it, and a month-by-month table
 * for a sabbatical. Each method appends its blocks to the shared m_variantenListe, so the order of
 * the calls sets the print order. The table methods size their loop with berechneRenBeg, taking
 * the years and months between the period's start and end. Each row combines a date and a
 * remaining surrender value from the product's projection, a gross income taken from the first net
 * projection or the insured person's income, and the fixed withdrawal amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
namespace SYRIVO.Net.BL.BavDruck
{
	public partial class BT_BavDruck : SYRIVO.Net.BL.BavBasis.BT_BavBasis
	{
		/// <summary>
		/// Returns the span from _gebdat to _time in whole years plus 0 to 11 months, ignoring
		/// days; a missing date counts as year 0 and month 0. Example: _time 2030-03, _gebdat
		/// 1965-07 gives 65 years and -4 months, borrowed to 64 years and 8 months.
		/// </summary>
		void berechneRenBeg(DateTime? _time, DateTime? _gebdat, out Int32 _jahre, out Int32 _monate)
		{
			int bwrJahr = _time.HasValue ? _time.Value.Year : 0;
			int bwrMonat = _time.HasValue ? _time.Value.Month : 0;
			int gebJahr = _gebdat.HasValue ? _gebdat.Value.Year : 0;
			int gebMonat = _gebdat.HasValue ? _gebdat.Value.Month : 0;
			_jahre = bwrJahr - gebJahr;
			_monate = bwrMonat - gebMonat;
			// Borrowing a year keeps _monate in the range 0 to 11 when the later date's month is
			// earlier in the year.
			if (_monate < 0)
			{
				_jahre = _jahre - 1;
				_monate = _monate + 12;
			}
		}
		void LiefereBausteinBT000_V4_Ruhestand_Teil1(BT_Produkt _prod, BT_GeplanteEntnahme _ruhestand)
		{
			// First() requires at least one net projection in AnalyseDaten, or it throws.
			var nettotabelle = AnalyseDaten.NettoVerlauf.First().Verlaufseintrag;
			var elementarprodukt = _prod.GetHauptVersicherung();
			var elm = new BT_DruckInfo("0_V4a"){VariantenNrInReport = 650, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true};
			elm.VariablenListe.Add(new BT_DruckVarWert("waehrend",    "während des vorzeitigen Ruhestandes"));
			m_variantenListe.Add(elm);
			// elm2rent is never added to the list itself; it is only set as TabellenKopf on rows
			// after the first.
			var elm2rent = new BT_DruckInfo("0_V4.2a"){VariantenNrInReport = 660};
			elm2rent.VariablenListe.Add(new BT_DruckVarWert("Tarif",   HVTarifBez(_prod)));
			elm2rent.VariablenListe.Add(new BT_DruckVarWert("GesZins", Gesamtzins().GetValueOrDefault().ToString("N2")));
			// This copy is the table head that is actually printed, attached to the group opened
			// by elm.
			var elmTabKopf = new BT_DruckInfo("0_V4.2a"){VariantenNrInReport = 660, AnGruppeAnhaengen = true};
			elmTabKopf.VariablenListe.Add(new BT_DruckVarWert("Tarif",   HVTarifBez(_prod)));
			elmTabKopf.VariablenListe.Add(new BT_DruckVarWert("GesZins", Gesamtzins().GetValueOrDefault().ToString("N2")));
			m_variantenListe.Add(elmTabKopf);
			int bwrMO = 0;
			int bwrJA = 0;
			if (_ruhestand.Zeitraum != null)
				berechneRenBeg(_ruhestand.Zeitraum.Bis_DateTime, _ruhestand.Zeitraum.Von_DateTime, out bwrJA, out bwrMO);
			// One more than the month span, so both the start and the end month get a row.
			// Example: 2 years 3 months gives 28 rows, offsets 0 to 27. Without a Zeitraum there
			// is a single row.
			int ende = bwrJA * 12 + bwrMO + 1;
			// _jahr is used as a month offset from the period start, both in the lookups and in
			// AddMonths.
			for (int _jahr = 0; _jahr < ende; _jahr++)
			{
				//2. Zeile = Datum vergl. Zahl variabel
				var el = new BT_DruckInfo("0_V4.2b"){VariantenNrInReport = 661, Abstand = DM.Druck.BT_BausteinAbstand.Groß};
				//1. Bezugsdatum des Tabelle zurückwandeln ein Jahr
				//Wir holen die Nettotabelle und wählen immer das letztes Datum ab 1. des Jahreswechsel
				//Bsp: erste Zeile im Druck ist immer der Beginn des Ruhestandes.
				DateTime bezdatum = _ruhestand.Zeitraum == null ? default(DateTime) : _ruhestand.Zeitraum.Von_DateTime.Value;
				// The returned text is printed as Datum and later parsed back to a date for the
				// skip check below. The lookup uses BavProdukt() and the middle scenario of the
				// total surrender value.
				var RückKaWe = SucheTerminZuBetragMonatsweise(BavProdukt(), _jahr, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Mittel, bezdatum);
				el.VariablenListe.Add(new BT_DruckVarWert("Datum",    RückKaWe));
				var auszDatum = bezdatum.AddMonths(_jahr);
				int aDatM = auszDatum.Month;
				// If the offset month is earlier in the year than the main insurance's start
				// month, the lookup date moves back one year. Example: start month 9 and offset
				// date 2031-03 look up 2030-03.
				if(aDatM < _prod.GetHauptVersicherung().Beginn_DateTime.Value.Month)
				{
					auszDatum = auszDatum.AddYears(-1);
				}
				// Needs an exact match on Termin_DateTime, including the time of day.
				var _nettoRow = nettotabelle.Where(_x => _x.Termin_DateTime == auszDatum ).FirstOrDefault();
				// With no matching net row, the first income entry of _vp is used, or an empty
				// text when there is none.
				if(_nettoRow != null)
					el.VariablenListe.Add(new BT_DruckVarWert("Gehalt", _nettoRow.Bruttoeinkommen.GetValueOrDefault().ToString("N2") + " EUR"));
				else
					el.VariablenListe.Add(new BT_DruckVarWert("Gehalt", _vp.Einkommen == null || _vp.Einkommen.FirstOrDefault() == null ? "" : _vp.Einkommen.FirstOrDefault().Bruttomonatseinkommen.GetValueOrDefault().ToString("N2") + " EUR"));
				el.VariablenListe.Add(new BT_DruckVarWert("Entnahme",     _ruhestand.Betrag.GetValueOrDefault().ToString("N2") + " EUR"));
				// Same lookup as the date, but it returns the amount, printed without decimals.
				var restkap = SucheBetragDecimalMonatsweise(BavProdukt(), _jahr, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Mittel, bezdatum);
				el.VariablenListe.Add(new BT_DruckVarWert("RestKapital",  restkap.GetValueOrDefault().ToString("N0") + " EUR"));
				// The first row closes the group opened by the header blocks, so it prints
				// together with them.
				if(_jahr == 0)  
				{
					el.AnGruppeAnhaengen = true;
					el.LetzterBausteinInGruppe = true;
				}
				else
					el.TabellenKopf   = elm2rent;
				var schluessel = BT_RentenbeginnInfo.CreateSchluessel(elementarprodukt);
				DateTime retDate;
				// If parsing fails, retDate stays DateTime.MinValue, so the row is kept unless the
				// end date equals that value.
				DateTime.TryParse(RückKaWe, out retDate);
				// When the main insurance's retirement start key is the statutory one, the row
				// dated at the period end is dropped, which removes the extra row added by the +1
				// above.
				if (schluessel != null && schluessel == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel && _ruhestand.Zeitraum != null && retDate == _ruhestand.Zeitraum.Bis_DateTime)
				{
					continue;
				}
				m_variantenListe.Add(el);
			}
		}
		/// <summary>
		/// Lieferbaustein 0_V4.2c
		/// </summary>
		/// <param name="_prod">Produkt</param>
		void LiefereBausteinBT000_V4_Ruhestand_Teil2(BT_Produkt _prod, BT_GeplanteEntnahme _ruhestand, Boolean _abstand = false)
		{
			// Writes one summary block with the BWR year and date, the two interest rates, the
			// main insurance's expiry date, the total capital at the end of the withdrawal and the
			// age at expiry.
			var elementarprodukt = _prod.GetHauptVersicherung();
			var el = new BT_DruckInfo("0_V4.2c"){VariantenNrInReport = 662};
			// _abstand only chooses between no spacing and medium spacing above the block.
			if(_abstand == false)
				el.Abstand = BT_BausteinAbstand.Kein;
			else
				el.Abstand = BT_BausteinAbstand.Mittel;
			el.VariablenListe.Add(new BT_DruckVarWert("Datum1",  Ueberschuesse.BWR_Jahr));//Jahr am Beginn des Dokuments BWR Datum
			el.VariablenListe.Add(new BT_DruckVarWert("Datum2",  Ueberschuesse.BWR_Datum + "."));
			el.VariablenListe.Add(new BT_DruckVarWert("RechZins",RechnungsZins().GetValueOrDefault().ToString("N2") + " %"));
			el.VariablenListe.Add(new BT_DruckVarWert("GesZins", Gesamtzins().GetValueOrDefault().ToString("N2") + " %"));
			el.VariablenListe.Add(new BT_DruckVarWert("EndeHV",  elementarprodukt.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
			var prod = BavProdukt();
			// Needs a middle-scenario total surrender value projection, a Zeitraum, and an entry
			// dated exactly at its end; the printed amount comes from that entry.
			var gesKap = prod.Verlauf.First(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp == BT_ST_Szenario.Mittel).Verlaufseintrag.FirstOrDefault(x => x.Termin_DateTime == _ruhestand.Zeitraum.Bis_DateTime);
			el.VariablenListe.Add(new BT_DruckVarWert("GesKapital",   gesKap.Betrag.GetValueOrDefault().ToString("N0") + " EUR"));
			int alterJahre = 0;
			int alterMonate = 0;
			var versPerson = _prod.GetVersichertePersonHV(PartnerListe);
			// Age at the main insurance's expiry from the insured person's birth date, to the
			// month. Example: expiry 2032-01 and birth 1965-06 give 66 years and 7 months.
			berechneRenBeg(elementarprodukt.Ablauf_DateTime, versPerson.Geburtsdatum_DateTime, out alterJahre, out alterMonate);
			// Singular "Monat" only for exactly one month; zero and any other count use "Monate".
			if(alterMonate == 1)
				el.VariablenListe.Add(new BT_DruckVarWert("AlterMonate", "(" + alterJahre.ToString("N0") + " Jahre und " + alterMonate.ToString("N0") + " Monat)"));
			else 
				el.VariablenListe.Add(new BT_DruckVarWert("AlterMonate", "(" + alterJahre.ToString("N0") + " Jahre und " + alterMonate.ToString("N0") + " Monate)"));
			m_variantenListe.Add(el);
		}
		/// <summary>
		/// Lieferbaustein Matrix BT000 V4 Block Sabbatical
		/// </summary>
		void LiefereBausteinBT000_V4_Sabbatical(BT_Produkt _prod, BT_GeplanteEntnahme _sabbatical)
		{
			// Same layout as the retirement table, but with the 0_V4.1 blocks and "während des
			// Sabbaticals".
			var nettotabelle = AnalyseDaten.NettoVerlauf.First().Verlaufseintrag;
			var elm = new BT_DruckInfo("0_V4a"){VariantenNrInReport = 650, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true};
			elm.VariablenListe.Add(new BT_DruckVarWert("waehrend",    "während des Sabbaticals"));
			m_variantenListe.Add(elm);
			var elm2rent = new BT_DruckInfo("0_V4.1a"){VariantenNrInReport = 651};
			elm2rent.VariablenListe.Add(new BT_DruckVarWert("Tarif",   HVTarifBez(_prod)));
			elm2rent.VariablenListe.Add(new BT_DruckVarWert("GesZins", Gesamtzins().GetValueOrDefault().ToString("N2")));
			var elmTabKopf = new BT_DruckInfo("0_V4.1a"){VariantenNrInReport = 651, AnGruppeAnhaengen = true};
			elmTabKopf.VariablenListe.Add(new BT_DruckVarWert("Tarif",   HVTarifBez(_prod)));
			elmTabKopf.VariablenListe.Add(new BT_DruckVarWert("GesZins", Gesamtzins().GetValueOrDefault().ToString("N2")));
			m_variantenListe.Add(elmTabKopf);
			int bwrMO = 0;
			int bwrJA = 0;
			if (_sabbatical.Zeitraum != null)
				berechneRenBeg(_sabbatical.Zeitraum.Bis_DateTime,  _sabbatical.Zeitraum.Von_DateTime,  out bwrJA,  out bwrMO);
			// Unlike the retirement table there is no +1, so the end month gets no row. Example: 1
			// year 0 months gives 12 rows, offsets 0 to 11.
			int ende = bwrJA * 12 + bwrMO;
			for (int _jahr = 0; _jahr < ende; _jahr++)
			{
				var el = new BT_DruckInfo("0_V4.1b"){VariantenNrInReport = 652, Abstand = DM.Druck.BT_BausteinAbstand.Groß};
				//1. Bezugsdatum des Tabelle zurückwandeln ein Jahr
				//Wir holen die Nettotabelle und wählen immer das letztes Datum ab 1. des Jahreswechsel
				//Bsp: erste Zeile im Druck ist immer der Beginn des Sabbaticals.
				var bezdatum = _sabbatical.Zeitraum == null ? default(DateTime) : _sabbatical.Zeitraum.Von_DateTime.Value;
				// The date and capital lookups here use _prod instead of BavProdukt(), and no rows
				// are skipped.
				var RückKaWe = SucheTerminZuBetragMonatsweise(_prod, _jahr,  BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Mittel, bezdatum);
				el.VariablenListe.Add(new BT_DruckVarWert("Datum",    RückKaWe));
				var auszDatum = bezdatum.AddMonths(_jahr);
				int aDatM = auszDatum.Month;
				// The start month is taken from BavElementarProdukt() here, not from _prod.
				if(aDatM < BavElementarProdukt().Beginn_DateTime.Value.Month)
				{
					auszDatum = auszDatum.AddYears(-1);
				}
				var _nettoRow = nettotabelle.Where(_x => _x.Termin_DateTime == auszDatum ).FirstOrDefault();
				if(_nettoRow != null)
					el.VariablenListe.Add(new BT_DruckVarWert("Gehalt", _nettoRow.Bruttoeinkommen.GetValueOrDefault().ToString("N2") + " EUR"));
				else
					el.VariablenListe.Add(new BT_DruckVarWert("Gehalt", _vp.Einkommen == null || _vp.Einkommen.FirstOrDefault() == null ? "" : _vp.Einkommen.FirstOrDefault().Bruttomonatseinkommen.GetValueOrDefault().ToString("N2") + " EUR"));
				el.VariablenListe.Add(new BT_DruckVarWert("Entnahme",     _sabbatical.Betrag.GetValueOrDefault().ToString("N2") + " EUR"));
				var restkap = SucheBetragDecimalMonatsweise(_prod, _jahr, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Mittel, bezdatum);
				el.VariablenListe.Add(new BT_DruckVarWert("RestKapital",  restkap.GetValueOrDefault().ToString("N0") + " EUR"));
				if(_jahr == 0)  
				{
					el.AnGruppeAnhaengen = true;
					el.LetzterBausteinInGruppe = true;
				}
				else
					el.TabellenKopf   = elm2rent;
				m_variantenListe.Add(el);
			}
		}
	}
}
