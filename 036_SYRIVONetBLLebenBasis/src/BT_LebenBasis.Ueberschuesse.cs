/*
 * Computes surplus figures for a life-insurance product. ErzeugeUeberschuesse and
 * ErzeugeUeberschuesseZuzahlung read the main insurance's tariff designation, value increase,
 * technical interest and occupational-group flag, then store new BT_Ueberschuesse objects in
 * m_ueberschuesse and m_ueberschuesseZuzahlung. ErzeugeUeberschuesse also calls GetZVSTarifeKurz,
 * which fills m_ueberschuesseZVS with one BT_UeberschuesseNeuZVS per rider type found. The getters
 * read single rates from the Ueberschuesse and UeberschuesseZuzahlung properties and from
 * m_ueberschuesseZVS and return them as nullable decimals. The rider getters find values only for
 * rider types that GetZVSTarifeKurz has added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// BusinessLogicLayer für die GDV-Klassen im Namensraum SYRIVO.Net.DM.Bipro.Leben
	/// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Returns KUES_R divided by twelve and rounded to two places. For example, a KUES_R of 1.5
        /// gives 0.125, which Math.Round's default round-half-to-even turns into 0.12.
        /// </summary>
        public decimal? KostenUeberschussRentenbezug()
		{
			double dUeberschuss = 
			   System.Math.Round(Ueberschuesse.KUES_R/12, 2); // c.f. BIS-344
			try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}
		 
		/// <summary>
		/// Returns SBUES unchanged. The plain getters below follow the same read-and-convert
		/// pattern, each on its own field.
		/// </summary>
		public decimal? SchlussUeberschuss()
		{
			double dUeberschuss = Ueberschuesse.SBUES;
			  try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}

        public decimal? SchlussUeberschussDeckKapital()
		{
			// The result is SBUES minus RechnungsZins with no rounding, so 4.0 and 1.5 give 2.5.
			double dUeberschuss = Ueberschuesse.SBUES - Ueberschuesse.RechnungsZins; // c.f. BIS-344
			  try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}

        public decimal? TodesfallBonus()
		{
			double dUeberschuss = Ueberschuesse.VBUES;
			  try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}

        /// <summary>
        /// Reads the same VBUES field as TodesfallBonus, so both methods return the same value.
        /// </summary>
        public decimal? BonusrenteUeberschusssatz()
		{
			double dUeberschuss = Ueberschuesse.VBUES;
			  try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}

        public decimal? UeberschussRente()
		{
			double dUeberschuss = Ueberschuesse.UES_R;
			  try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}

        public decimal? BonusRente()
		{
			double dUeberschuss = Ueberschuesse.BRUES;
			  try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}

        public decimal? TeildynBonusRente()
		{
			double dUeberschuss = Ueberschuesse.Teil_BRUES;
			  try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}

        public decimal? KostenUeberschussBfr()
		{
			double dUeberschuss = Ueberschuesse.KUES_f;
			  try { return (decimal)dUeberschuss; }
			catch (System.FormatException) { return null; }
		}

        /// <summary>
        /// Looks up the rider's entry in m_ueberschuesseZVS, which GetZVSTarifeKurz fills. A rider
        /// type without an entry yields null instead of reaching the indexer.
        /// </summary>
        public decimal? LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen _zvs, bool _einmal)
        {
            if (m_ueberschuesseZVS.ContainsKey(_zvs))
            {
                // _einmal selects ZUES_E instead of LUES. Both values come from the same
                // BT_UeberschuesseNeuZVS built for this rider type.
                double dUeberschuss = _einmal ? m_ueberschuesseZVS[_zvs].ZUES_E : m_ueberschuesseZVS[_zvs].LUES; // c.f. BIS-344
                try
                {
                    return (decimal)dUeberschuss;
                }
                catch (System.FormatException)
                {
                    return null;
                }
            }
            else
                return null;
        }
		
		/// <summary>
		/// Uses the same lookup as LaufenderUeberschussZVS but returns ZUES_L. It gives null when
		/// no entry was added for the rider type.
		/// </summary>
		public decimal? UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen _zvs)
        {
            if (m_ueberschuesseZVS.ContainsKey(_zvs))
            {
                double dUeberschuss = m_ueberschuesseZVS[_zvs].ZUES_L;
                try
                {
                    return (decimal)dUeberschuss;
                }
                catch (System.FormatException)
                {
                    return null;
                }
            }
            else
                return null;
        }
		
		/// <summary>
		/// Gibt den BRS Wert des aktuellen Produktes wieder.
		/// </summary>
		public decimal? BonusrenteUeberschusssatzZVS(BT_ZVSInfo.BT_Zusatzversicherungen _zvs)
        {
			// ContainsKey guards the indexer, which would throw KeyNotFoundException for a rider
			// type without an entry.
			if (m_ueberschuesseZVS.ContainsKey(_zvs)) {
				double dUeberschuss = m_ueberschuesseZVS[_zvs].BRS;
				try { return (decimal)dUeberschuss; }
				catch (System.FormatException) { return null; }
			} else
				return null;
		}

        /// <summary>
        ///     Gibt die Partizipationsquote in Prozent zurück.
        /// </summary>
        /// <param name="_zuzahlung">gibt an, ob die Überschüsse der Zuzahlung
        ///                     verwendet werden.</param>
        public decimal? GetPartizipationsquote(bool _zuzahlung = false)
        {
            // The main-contract values are read first and replaced as a pair when _zuzahlung is
            // set, so numerator and cap always come from the same object.
            double dZues = Ueberschuesse.Zues;
            double dCap = Ueberschuesse.Zues_Cap;
            if (_zuzahlung)
            {
                dZues = UeberschuesseZuzahlung.Zues;
                dCap = UeberschuesseZuzahlung.Zues_Cap;
            }
            // The quota is Zues divided by Zues_Cap, times 100, rounded to two places, so Zues
            // 1.35 and cap 2.70 give 50.00. A cap of zero makes the double division yield infinity
            // or NaN, and the decimal cast then throws OverflowException, which maps to null.
            try { return (decimal)Math.Round((dZues / dCap) * 100, 2); }
            catch (FormatException) { return null; }
            catch (OverflowException) { return null; }
        }

        /// <summary>
        /// Gibt den aktuellen CAP anhand der Indexe im Elementarprodukt wieder.
        /// </summary>
        public decimal? GetCap()
        {
            // Starts as null, so any index other than "1" or "2" yields null. An exception while
            // walking the LebenElementarProduktHV.IndexPortfolio chain, for example from a null
            // link, also yields null.
            decimal? dCap = null;
            try
            {
                if (LebenElementarProduktHV.IndexPortfolio.Index == "1")
                    dCap = (decimal)2.70;
                else if (LebenElementarProduktHV.IndexPortfolio.Index == "2")
                    dCap = (decimal)3.50;
            }
            catch (Exception)
            {
                dCap = null;
            }
            return dCap;
        }

        /// <summary>
        /// Picks a tariff-type code by precedence: 98 when HatKomfortBuz is true, otherwise 99 for
        /// any ArbeitskraftAbsicherung with EU_EU, otherwise 6 for one with EM_EM, else 96. A
        /// product with both EU_EU and EM_EM elements therefore gets 99, because that check runs
        /// first.
        /// </summary>
        public int GetTarifArt(BT_Produkt _lebenProdukt)
        {
            int iTarifArt = 96;
            if (_lebenProdukt.HatKomfortBuz())
                iTarifArt = 98;
            else if (_lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU))
                iTarifArt = 99;
            else if (_lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM))
                iTarifArt = 6;
            return iTarifArt;
        }

        /// <summary>
        /// Erzeugt je nach Tarif die Überschüsse der Hauptversicherung und der Zusatzversicherungen.
        /// </summary>
        private void ErzeugeUeberschuesse(BT_Produkt _lebenProdukt)
        {
            BT_Elementarprodukt hauptVersicherung = GetHauptversicherungMitException(_lebenProdukt, "ErzeugeUeberschuesse");
            string strTarif, strLaufzeit, strBeitrag, strZahltraeger, strVersion, strOption;
            // TarifSplitAusTarifBezeichnung splits the main insurance's designation into six out
            // parts. Of these, only strTarif, strBeitrag, strZahltraeger and strVersion are used
            // below.
            BT_TarifBegrenzungen.TarifSplitAusTarifBezeichnung(
                hauptVersicherung.Bezeichnung, null,
                out strTarif, out strLaufzeit, out strBeitrag, out strZahltraeger, out strVersion, out strOption);
            // The main-insurance key joins tariff and Zahltraeger, so "X" and "Y" give "XY". The
            // same key is passed on to the rider surpluses.
            string strHvsTarif = strTarif + strZahltraeger;

            // Surplus area 0 is used only for yearly payment; every other Zahlweise maps to 1.
            int iUeberschussbereich = 1;
            if (@hauptVersicherung.GetZahlweise() == BT_ST_Zahlungsweise.Jaehrlich_1)
                iUeberschussbereich = 0;

            // Missing Wertsteigerung or Rechnungszins values fall back to 0 before conversion to
            // double.
            double dWertsteigerung = (double)(hauptVersicherung.Wertsteigerung() ?? 0.0M);
            double dRechnungszins = (double)(hauptVersicherung.Rechnungszins ?? 0.0M);
            bool bSteuervortheil = false;
            // Only the first element whose Berufsgruppe has an ArtID decides the flag, because the
            // break leaves later elements unread. Elements of another type fail the as-cast and
            // are skipped. With no matching element the flag stays false.
            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt item in _lebenProdukt.Elementarprodukt)
            {
                BT_Elementarprodukt lebenItem = item as BT_Elementarprodukt;
                if (lebenItem != null && lebenItem.Berufsgruppe != null &&
                    lebenItem.Berufsgruppe.ArtID != null)
                {
                    bSteuervortheil = lebenItem.HatBerufsgruppePlus();
                    break;
                }
            }

            // The new object replaces any earlier m_ueberschuesse. The 'D' character and the
            // literal 0 are passed through as fixed arguments.
            m_ueberschuesse = new BT_Ueberschuesse(
                strHvsTarif, strBeitrag, strVersion, iUeberschussbereich,
                hauptVersicherung.TarifgenerationKurz(), hauptVersicherung.TarifgenerationJahr(),
                'D', dWertsteigerung, dRechnungszins, 0, bSteuervortheil);
            // Rider surpluses are built only when the product has riders. Otherwise
            // m_ueberschuesseZVS keeps its previous contents.
            if (_lebenProdukt.GetZusatzVersicherungen().Count > 0)
            {
                // The insured-person call must run first, because only it creates a fresh
                // m_ueberschuesseZVS. The co-insured call below passes false and adds to that same
                // dictionary.
                GetZVSTarifeKurz(
                    _lebenProdukt, _lebenProdukt.GetVersichertePersonHV(PartnerListe),
                    strHvsTarif, bSteuervortheil);
                if (_lebenProdukt.IstBieneMaja() 
                    && _lebenProdukt.GetMitVersichertePersonHV(PartnerListe) != null)
                {
                    // The co-insured key prefixes the tariff once more: with tariff "X" and
                    // Zahltraeger "Y", the insured person uses "XY" and the co-insured person
                    // "XXY". Dictionary.Add throws ArgumentException for a key already present, so
                    // each rider type can be added only once across both calls.
                    GetZVSTarifeKurz(
                        _lebenProdukt, _lebenProdukt.GetMitVersichertePersonHV(PartnerListe),
                        strTarif + strHvsTarif, bSteuervortheil, false);
                }
            }
        }

        /// <summary>
        /// Erzeugt die Überschüsse der Zuzahlung aus dem Produkt.
        /// </summary>
        private void ErzeugeUeberschuesseZuzahlung(BT_Produkt _lebenProdukt)
        {
            // Mirrors ErzeugeUeberschuesse for the additional payment, with two differences: the
            // surplus area is fixed at 0 regardless of Zahlweise, and no rider surpluses are
            // built.
            BT_Elementarprodukt hauptVersicherung = GetHauptversicherungMitException(_lebenProdukt, "ErzeugeUeberschuesseZuzahlung");
            string strTarif, strLaufzeit, strBeitrag, strZahltraeger, strVersion, strOption;
            BT_TarifBegrenzungen.TarifSplitAusTarifBezeichnung(
                hauptVersicherung.Bezeichnung, null,
                out strTarif, out strLaufzeit, out strBeitrag, out strZahltraeger, out strVersion, out strOption);

            double dWertsteigerung = (double)(hauptVersicherung.Wertsteigerung() ?? 0.0M);
            double dRechnungszins = (double)(hauptVersicherung.Rechnungszins ?? 0.0M);
            bool bSteuervortheil = false;
            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt item in _lebenProdukt.Elementarprodukt)
            {
                BT_Elementarprodukt lebenItem = item as BT_Elementarprodukt;
                if (lebenItem != null && lebenItem.Berufsgruppe != null && 
                    lebenItem.Berufsgruppe.ArtID != null)
                {
                    bSteuervortheil = lebenItem.HatBerufsgruppePlus();
                    break;
                }
            }

            // The tariff key is tariff plus Zahltraeger, as in the main case. The result replaces
            // any earlier m_ueberschuesseZuzahlung.
            m_ueberschuesseZuzahlung = new BT_Ueberschuesse(
                strTarif + strZahltraeger, strBeitrag, strVersion, 0,
                hauptVersicherung.TarifgenerationKurz(), hauptVersicherung.TarifgenerationJahr(), 
                'D', dWertsteigerung, dRechnungszins, 0, bSteuervortheil);
        }

	/// <summary>
        /// Erzeugt die Überschüsse der Zusatzversicherungen der angegebenen Person.
        /// </summary>
        /// <param name="_lebenProdukt">Durchzusehendes Produkt</param>
        /// <param name="_person">Person, welche zu durchsuchen ist</param>
        protected void GetZVSTarifeKurz(BT_Produkt _lebenProdukt, BT_Person _person, string _hvstarif, 
			bool _gruppePlusJn, bool _istVersichertePerson = true)
        {
            bool bBgpJN;
            BT_Elementarprodukt hvs = _lebenProdukt.GetHauptVersicherung();
            // Without a main insurance the method returns before resetting the dictionary, so its
            // previous contents stay in place even on the insured-person pass.
            if (hvs == null)
                return;
            // Only the insured-person pass starts a new dictionary; the co-insured pass appends to
            // the existing one.
            if (_istVersichertePerson)
                m_ueberschuesseZVS = new Dictionary<BT_ZVSInfo.BT_Zusatzversicherungen, BT_UeberschuesseNeuZVS>();
            // iTgJahr starts at the main insurance's generation year and is carried across the
            // blocks below. A rider without its own Tarifgeneration inherits whatever an earlier
            // block last set, which is not necessarily the main insurance's year.
            int iTgJahr = hvs.TarifgenerationJahr();

            // At most one of R, Ra, Rd and RR is recorded, checked in that order. Each uses the
            // tariff type from GetTarifArt.
            if (_lebenProdukt.GetBuzRenteR(_person) != null) 
            {
                // Tarifgeneration prüfen
                if (_lebenProdukt.GetBuzRenteR(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetBuzRenteR(_person).TarifgenerationJahr();
                }
                else
                {
                    // When the R rider has no Tarifgeneration, the B rider's year is used if that
                    // rider exists; otherwise the carried year stays.
                    BT_ArbeitskraftAbsicherung ea = _lebenProdukt.GetBeitragsbefreiungB(_person);
                    if (ea != null)
                        iTgJahr = ea.TarifgenerationJahr();
                }
                bBgpJN = _lebenProdukt.GetBuzRenteR(_person).
					HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(BT_ZVSInfo.BT_Zusatzversicherungen.R, 
					new BT_UeberschuesseNeuZVS(_hvstarif, "R", GetTarifArt(_lebenProdukt), iTgJahr, 'D',
						bBgpJN));
            }

            else if (_lebenProdukt.GetBuzRenteRa(_person) != null)
            {
                // Tarifgeneration prüfen
                iTgJahr = _lebenProdukt.GetBuzRenteRa(_person).TarifgenerationJahr();
                bBgpJN = _lebenProdukt.GetBuzRenteRa(_person).
					HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(BT_ZVSInfo.BT_Zusatzversicherungen.Ra,
					new BT_UeberschuesseNeuZVS(_hvstarif, "Ra", GetTarifArt(_lebenProdukt), iTgJahr, 'D',
						bBgpJN));
            }

            else if (_lebenProdukt.GetBuzRenteRd(_person) != null)
            {
                // Tarifgeneration prüfen
                iTgJahr = _lebenProdukt.GetBuzRenteRd(_person).TarifgenerationJahr();
                bBgpJN = _lebenProdukt.GetBuzRenteRd(_person).
					HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(BT_ZVSInfo.BT_Zusatzversicherungen.Rd,
					new BT_UeberschuesseNeuZVS(_hvstarif, "Rd", GetTarifArt(_lebenProdukt), iTgJahr, 'D',
						bBgpJN));
            } 
            else if (_lebenProdukt.GetBuzRenteRR(_person) != null)
            {
                // Tarifgeneration prüfen
                iTgJahr = _lebenProdukt.GetBuzRenteRR(_person).TarifgenerationJahr();
                bBgpJN = _lebenProdukt.GetBuzRenteRR(_person).
					HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(BT_ZVSInfo.BT_Zusatzversicherungen.RR, 
					new BT_UeberschuesseNeuZVS(_hvstarif, "RR", GetTarifArt(_lebenProdukt), iTgJahr, 'D',
						bBgpJN));
            }

            // The premium-waiver chain records at most one entry. With BuzEingeschlossen, it adds
            // B or Bp only if that rider has a Tarifgeneration. With HatEuz, it adds B or
            // overwrites R, both with fixed tariff type 99. Otherwise it adds B, then Bp, without
            // a generation check.
            if (BuzEingeschlossen(_person))
            {
                if (_lebenProdukt.GetBeitragsbefreiungB(_person) != null 
					&& _lebenProdukt.GetBeitragsbefreiungB(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetBeitragsbefreiungB(_person).TarifgenerationJahr();
                    bBgpJN = _lebenProdukt.GetBeitragsbefreiungB(_person).HatBerufsgruppePlus();
                    m_ueberschuesseZVS.Add(
                        BT_ZVSInfo.BT_Zusatzversicherungen.B, 
                        new BT_UeberschuesseNeuZVS(_hvstarif, "B", GetTarifArt(_lebenProdukt), iTgJahr, 'D', bBgpJN));
                } 
                else if (_lebenProdukt.GetBeitragsbefreiungBp(_person) != null 
					&& _lebenProdukt.GetBeitragsbefreiungBp(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetBeitragsbefreiungBp(_person).TarifgenerationJahr();
                    bBgpJN = _lebenProdukt.GetBeitragsbefreiungBp(_person).HatBerufsgruppePlus();
                    m_ueberschuesseZVS.Add(
                        BT_ZVSInfo.BT_Zusatzversicherungen.Bp, 
                        new BT_UeberschuesseNeuZVS(_hvstarif, "Bp", GetTarifArt(_lebenProdukt), iTgJahr, 'D', bBgpJN));
                }
            }
            else if(_lebenProdukt.HatEuz(_person))
            {
                if (_lebenProdukt.GetBeitragsbefreiungB(_person) != null 
					&& _lebenProdukt.GetBeitragsbefreiungB(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetBeitragsbefreiungB(_person).TarifgenerationJahr();
                    bBgpJN = _lebenProdukt.GetBeitragsbefreiungB(_person).HatBerufsgruppePlus();
                    m_ueberschuesseZVS.Add(
                        BT_ZVSInfo.BT_Zusatzversicherungen.B, 
                        new BT_UeberschuesseNeuZVS(_hvstarif, "B", 99, iTgJahr, 'D', bBgpJN));
                } 
                else if (_lebenProdukt.RJn(_person) && _lebenProdukt.GetBuzRenteR(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetBuzRenteR(_person).TarifgenerationJahr();
                    bBgpJN = _lebenProdukt.GetBuzRenteR(_person).HatBerufsgruppePlus();
                    // The indexer is used instead of Add because an R entry may already exist from
                    // the pension chain above. That entry is replaced by one carrying tariff type
                    // 99.
                    m_ueberschuesseZVS[BT_ZVSInfo.BT_Zusatzversicherungen.R] = 
                        new BT_UeberschuesseNeuZVS(_hvstarif, "R", 99, iTgJahr, 'D', bBgpJN);
                }
            }
            else if (_lebenProdukt.GetBeitragsbefreiungB(_person) != null)
            {
                iTgJahr = _lebenProdukt.GetBeitragsbefreiungB(_person).TarifgenerationJahr();
                bBgpJN = _lebenProdukt.GetBeitragsbefreiungB(_person).HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(
                    BT_ZVSInfo.BT_Zusatzversicherungen.B, 
                    new BT_UeberschuesseNeuZVS(_hvstarif, "B", GetTarifArt(_lebenProdukt), iTgJahr, 'D', bBgpJN));
            }
            else if (_lebenProdukt.GetBeitragsbefreiungBp(_person) != null)
            {
                iTgJahr = _lebenProdukt.GetBeitragsbefreiungBp(_person).TarifgenerationJahr();
                bBgpJN = _lebenProdukt.GetBeitragsbefreiungBp(_person).HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(
                    BT_ZVSInfo.BT_Zusatzversicherungen.Bp, 
                    new BT_UeberschuesseNeuZVS(_hvstarif, "Bp", GetTarifArt(_lebenProdukt), iTgJahr, 'D', bBgpJN));
            }
            else if (_lebenProdukt.GetHauptVersicherung().IstSbu() && _lebenProdukt.GetBeitragsbefreiungBp(_person) != null)
            {
                iTgJahr = _lebenProdukt.GetBeitragsbefreiungBp(_person).TarifgenerationJahr();
                bBgpJN = _lebenProdukt.GetBeitragsbefreiungBp(_person).HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(
                    BT_ZVSInfo.BT_Zusatzversicherungen.Bp, 
                    new BT_UeberschuesseNeuZVS(_hvstarif, "Bp", GetTarifArt(_lebenProdukt), iTgJahr, 'D', bBgpJN));
            }

            // The accident and quick-help blocks run independently of the chains above and each
            // use tariff type 0. Where Tarifgeneration is null, they keep the carried iTgJahr.
            if (_lebenProdukt.UBJn(_person))
            {
                if (_lebenProdukt.GetUnfallbeitragsbefreiungUB(_person) != null && _lebenProdukt.GetUnfallbeitragsbefreiungUB(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetUnfallbeitragsbefreiungUB(_person).TarifgenerationJahr();
                }
                // The occupational-group flag is read from the UB rider whether or not it had its
                // own generation year.
                bBgpJN = _lebenProdukt.GetUnfallbeitragsbefreiungUB(_person).HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(
                    BT_ZVSInfo.BT_Zusatzversicherungen.UB, 
                    new BT_UeberschuesseNeuZVS(_hvstarif, "UB", 0, iTgJahr, 'D', bBgpJN));
            }

            if (_lebenProdukt.URJn(_person))
            {
                if (_lebenProdukt.GetUnfallrenteUR(_person) != null && _lebenProdukt.GetUnfallrenteUR(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetUnfallrenteUR(_person).TarifgenerationJahr();
                }
                bBgpJN = _lebenProdukt.GetUnfallrenteUR(_person).HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(BT_ZVSInfo.BT_Zusatzversicherungen.UR, 
                    new BT_UeberschuesseNeuZVS(_hvstarif, "UR", 0, iTgJahr, 'D', bBgpJN));
            }

            if (_lebenProdukt.GetSchnellHilfeRenteSHR(_person) != null)
            {
                if (_lebenProdukt.GetSchnellHilfeRenteSHR(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetSchnellHilfeRenteSHR(_person).TarifgenerationJahr();
                }
                bBgpJN = _lebenProdukt.GetSchnellHilfeRenteSHR(_person).HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(BT_ZVSInfo.BT_Zusatzversicherungen.SHR, 
                    new BT_UeberschuesseNeuZVS(_hvstarif, "SHR", 0, iTgJahr, 'D', bBgpJN));
            }

            // An SH entry is added only when there is no SHB rider and SchnellHilfeJn holds. It
            // also requires GetSchnellHilfeSHOderSHR to return an element.
            if (_lebenProdukt.GetSchnellHilfeRenteSHB(_person) != null)
            {
                if (_lebenProdukt.GetSchnellHilfeRenteSHB(_person).Tarifgeneration != null)
                {
                    iTgJahr = _lebenProdukt.GetSchnellHilfeRenteSHB(_person).TarifgenerationJahr();
                }
                bBgpJN = _lebenProdukt.GetSchnellHilfeRenteSHB(_person).HatBerufsgruppePlus();
                m_ueberschuesseZVS.Add(BT_ZVSInfo.BT_Zusatzversicherungen.SHB, 
                    new BT_UeberschuesseNeuZVS(_hvstarif, "SHB", 0, iTgJahr, 'D', bBgpJN));
            } 
            else if (_lebenProdukt.SchnellHilfeJn(_person))
            {
                BT_ArbeitskraftAbsicherung ea = _lebenProdukt.GetSchnellHilfeSHOderSHR(_person);
                if (ea != null)
                {
                    if (ea.Tarifgeneration != null)
                    {
                        iTgJahr = _lebenProdukt.GetSchnellHilfeSHOderSHR(_person).TarifgenerationJahr();
                    }
                    bBgpJN = _lebenProdukt.GetSchnellHilfeSHOderSHR(_person).HatBerufsgruppePlus();
                    m_ueberschuesseZVS.Add(BT_ZVSInfo.BT_Zusatzversicherungen.SH, 
                        new BT_UeberschuesseNeuZVS(_hvstarif, "SH", 0, iTgJahr, 'D', bBgpJN));
                }
            }
        }
    }
}
