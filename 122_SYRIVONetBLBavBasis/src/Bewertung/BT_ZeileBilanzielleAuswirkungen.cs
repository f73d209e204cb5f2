/*
 * Derives the figures of one balance row, such as profit reduction, tax savings, net cost,
 * provision, personnel cost and interest parts, from the BT_ZeileBilanzDaten given to the
 * constructor. Every property reads through Bilanzdaten, and most results are recomputed on each
 * access. The only stored result is the unrounded paid benefits, computed on first use and shared
 * by Nebenkosten, Personalaufwand and the interest calculation. IstBolz switches several figures
 * between the reinsurance time value and the present value.
 */
using System;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BavBasis.Bewertung
{
	public class BT_ZeileBilanzielleAuswirkungen
	{
		private readonly BT_ZeileBilanzDaten bilanzdaten;
		/// <summary>
		/// Cache for BerechneGezahlteVersorgungsleistungenImBilanzjahr; null means not yet
		/// computed, or computed as null.
		/// </summary>
		private decimal? gezahlteVersorgungsleistungenImBilanzjahrUngerundet;

		internal BT_ZeileBilanzielleAuswirkungen(BT_ZeileBilanzDaten bilanzwerte)
		{
			// Rejects null here so that the properties never need to check for missing data.
			if (bilanzwerte == null)
			{
				throw new ArgumentNullException("Ein Objekt vom Typ BT_ZeileBilanzielleAuswirkungen kann nicht ohne Übergabe der Bilanzwerte initialisiert werden.");
			}
			bilanzdaten = bilanzwerte;
		}

		public DateTime Termin
		{
			get { return Bilanzdaten.Termin; }
		}

		public decimal BeitragRueckdeckungsvers
		{
			get { return Bilanzdaten.BeitragRueckdeckungsvers; }
		}

		public decimal Aktivwert
		{
			get { return Bilanzdaten.Aktivwert; }
		}

		public decimal AktivwertZuwachs
		{
			get { return Bilanzdaten.AktivwertZuwachs; }
		}

		public decimal Zeitwert
		{
			get { return Bilanzdaten.Zeitwert; }
		}

		public decimal Rueckstellung
		{
			get { return Bilanzdaten.Rueckstellung; }
		}

		public decimal RdvBeitragMinusLeistung
		{
			get { return BeitragRueckdeckungsvers - Bilanzdaten.LeistungImBilanzjahr; }
		}

		private BT_ZeileBilanzDaten Bilanzdaten
		{
			get { return bilanzdaten; }
		}

		private BT_Zusage Zusage
		{
			get { return Bilanzdaten.Zusage; }
		}

		private decimal GezahlteVersorgungsleistungenImBilanzjahr
		{
			get { return GezahlteVersorgungsleistungenImBilanzjahrUngerundet.RundeAufZehner(); }
		}

		/// <summary>
		/// Computes lazily and caches. If the calculation yields null, the field stays null, so the
		/// calculation runs again on each access and 0 is returned.
		/// </summary>
		private decimal GezahlteVersorgungsleistungenImBilanzjahrUngerundet
		{
			get
			{
				if (!gezahlteVersorgungsleistungenImBilanzjahrUngerundet.HasValue)
				{
					gezahlteVersorgungsleistungenImBilanzjahrUngerundet = BerechneGezahlteVersorgungsleistungenImBilanzjahr();
				}
				return gezahlteVersorgungsleistungenImBilanzjahrUngerundet ?? 0.0M;
			}
		}

		public decimal JaehrlZufuehrungPensionsrueckst
		{
			get { return Bilanzdaten.RueckstellungZuwachs; }
		}

		public decimal Nebenkosten
		{
			get
			{
				// Example: a PsvBeitrag of 10000 gives 15. Adding the 220 fee gives 235, which
				// then goes through RundeAufZehner.
				var gutachtenkosten = Bilanzdaten.PsvBeitrag*0.0015M;
				if (MussHonorarGezahltWerden())
				{
					gutachtenkosten += Bilanzdaten.IstBolz ? 165.0M : 220.0M;
				}
				return gutachtenkosten.RundeAufZehner();
			}
		}

		public decimal SummeNebenkostenUndGezahlteVersorgungsleistungen
		{
			get { return Nebenkosten + GezahlteVersorgungsleistungenImBilanzjahr; }
		}

		public decimal Gewinnminderung
		{
			get { return Bilanzdaten.RueckstellungZuwachs + SummeNebenkostenUndGezahlteVersorgungsleistungen + RdvBeitragMinusLeistung - AktivwertZuwachs; }
		}

		public decimal Steuerersparnis
		{
			// Scales the tax to tens, rounds with Math.Round's default midpoint rule, and scales
			// back. Example: Gewinnminderung 4321 at SteuersatzAg 30 gives 129.63, which rounds to
			// 130, so the result is 1300.
			get { return Math.Round(Gewinnminderung*Bilanzdaten.SteuersatzAg*0.01M*0.1M)*10.0M; }
		}

		public decimal BilmogRenteSteuerersparnisArbeitgeber
		{
			get { return Steuerersparnis; }
		}

		public decimal BilmogRenteSteuerersparnisArbeitnehmer
		{
			get { return Math.Round(Bilanzdaten.ErsparnisVpProzent*BeitragRueckdeckungsvers*0.01M*0.1M)*10.0M; }
		}

		public decimal LohnauszahlungSteuerersparnisArbeitgeber
		{
			get { return Math.Round(Bilanzdaten.SteuersatzAg*BeitragRueckdeckungsvers*0.01M*0.1M)*10.0M; }
		}

		public decimal LohnauszahlungSteuerersparnisArbeitnehmer
		{
			get { return BilmogRenteSteuerersparnisArbeitnehmer; }
		}

		public decimal Nettoaufwand
		{
			get { return SummeNebenkostenUndGezahlteVersorgungsleistungen + RdvBeitragMinusLeistung - Steuerersparnis; }
		}

		public decimal Erfuellungsbetrag
		{
			// Because Zeitwert is used under IstBolz, Pensionsrueckstellung is 0 in that case.
			get { return Bilanzdaten.IstBolz ? Zeitwert : Bilanzdaten.Barwert; }
		}

		public decimal ErfuellungsbetragVorjahr
		{
			get { return Bilanzdaten.IstBolz ? Bilanzdaten.ZeitwertVorjahr : Bilanzdaten.BarwertVorjahr; }
		}

		public decimal Pensionsrueckstellung
		{
			get { return Erfuellungsbetrag - Zeitwert; }
		}

		public decimal Personalaufwand
		{
			// Under IstBolz this is just the premium. Otherwise it is the year's change of the
			// obligation, less its interest part, plus the paid benefits.
			get { return Bilanzdaten.IstBolz ? BeitragRueckdeckungsvers : Erfuellungsbetrag - ErfuellungsbetragVorjahr - ZinsanteilVeraenderungErfuellungsbeitrag() + GezahlteVersorgungsleistungenImBilanzjahr; }
		}

		public decimal SaldierterZinsaufwand
		{
			get { return Bilanzdaten.IstBolz ? 0 : ZinsanteilVeraenderungErfuellungsbeitrag() - ZinsanteilVeraenderungZeitwert(); }
		}

		/// <summary>
		/// Takes the rate from Barwert, falling back to BarwertGgf, and converts the percent to a
		/// fraction. With no rate, the result is 0 before rounding. Example: an obligation of
		/// 100000 at 5 and paid benefits of 12000 give 4761.90 + 325 = 5086.90 before
		/// RundeAufZehner.
		/// </summary>
		private decimal ZinsanteilVeraenderungErfuellungsbeitrag()
		{
			const Int32 prozentTeiler = 100;
			decimal? zins = null;
			if (Zusage.Barwert != null)
			{
				zins = Zusage.Barwert.Zins;
			}
			if (!zins.HasValue && Zusage.BarwertGgf != null)
			{
				zins = Zusage.BarwertGgf.Zins;
			}
			if (zins.HasValue)
			{
				zins = zins/prozentTeiler;
			}
			return (Erfuellungsbetrag - Erfuellungsbetrag/(1 + (zins ?? 0.0m)) + 6.5M/12*GezahlteVersorgungsleistungenImBilanzjahr*(zins ?? 0.0m)).RundeAufZehner();
		}

		private decimal ZinsanteilVeraenderungZeitwert()
		{
			return Zeitwert - Bilanzdaten.ZeitwertVorjahr - BeitragRueckdeckungsvers + Bilanzdaten.LeistungImBilanzjahr;
		}

		/// <summary>
		/// Under IstBolz, the benefit from the data is used. For a pensioner, the matching
		/// disability, widow or old-age benefit counts as 12 monthly amounts. Otherwise only an
		/// old-age benefit that began before Termin counts, and the branches below decide how many
		/// payments fall into the year.
		/// </summary>
		private decimal? BerechneGezahlteVersorgungsleistungenImBilanzjahr()
		{
			const Int32 monateProJahr = 12;
			decimal? betrag = null;
			BT_Versorgung vers = null;
			if (Bilanzdaten.IstBolz)
			{
				betrag = Bilanzdaten.LeistungImBilanzjahr;
				return betrag;
			}
			if (Bilanzdaten.Vp != null)
			{
				if (Bilanzdaten.Vp.IstInvalidenrentner())
				{
					vers = Zusage.GetVersorgung<BT_InvalidenVersorgung>(false);
				}
				else if (Bilanzdaten.Vp.IstWitwenrentner())
				{
					vers = Zusage.GetVersorgung<BT_WitwenVersorgung>(false);
				}
				else if (Bilanzdaten.Vp.IstAltersrentner())
				{
					vers = Zusage.GetVersorgung<BT_AltersVersorgung>(false);
				}
			}
			if (vers != null)
			{
				betrag = monateProJahr*vers.Betrag;
				return betrag;
			}
			vers = Zusage.GetVersorgung<BT_AltersVersorgung>(false);
			if (vers == null || Zusage.AltersleistungsBeginn == null || !Zusage.AltersleistungsBeginn.Termin_DateTime.HasValue)
			{
				// Without an old-age benefit or a known start date, nothing was paid.
				return 0.0m;
			}
			System.DateTime rentenbeginn = Zusage.AltersleistungsBeginn.Termin_DateTime.Value;
			if (rentenbeginn.liegtZeitlichVor(Termin))
			{
				var rente = vers;
				var nurEine = rente.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6;

				// Es ist Rentenbeginn im aktuellen Jahr
				if (Termin.Year == rentenbeginn.Year)
				{
					if (nurEine)
					{
						betrag = rente.Betrag;
					}
					else
					{
						// Example: a difference of 5 months counts 6 payments, because the month
						// of the start is included.
						betrag = (1 + (rentenbeginn.Differenz(Termin)).LaufzeitMonate) * rente.Betrag;
					}
				}
				else if (!nurEine && (Zusage.Leistungssteigerung ?? 0.0m) > 0)
				{
					var dauer = rentenbeginn.Differenz(Termin);
					// Die Dauer enthält die Anzahl der Jahre der Rentenzahlung
					if (dauer == null)
					{
						// betrag is still null here, so the caller ends up with 0.
						return betrag;
					}
					// Splits the year into months at the old amount and months at the amount after
					// the latest increase. Example: Betrag 1000, 2 percent, 3 years and 4 months
					// give 7 × 1040.40 + 5 × 1061.208 = 12588.84. The power is taken in double, so
					// results may differ slightly from exact decimal arithmetic.
					var monateNachSteigerung = dauer.LaufzeitMonate + 1;
					var monateImBestandsjahr = 12 - monateNachSteigerung;
					double steigerung = 1 + (double)Zusage.Leistungssteigerung.Value/100;
					double jahre = dauer.LaufzeitJahre.Value;
					decimal? renteVorSteigerung = jahre != 0 ? rente.Betrag*(decimal)Math.Pow(steigerung, jahre - 1) : 0.0m;
					decimal? renteNachSteigerung = rente.Betrag*(decimal)Math.Pow(steigerung, jahre);
					betrag = monateImBestandsjahr*renteVorSteigerung + monateNachSteigerung*renteNachSteigerung;
				}
				else if (nurEine)
				{
					// A one-off payment counts only if it fell within the year before Termin.
					if (!rentenbeginn.liegtZeitlichVor(Termin.AddYears(-1)))
					{
						betrag = rente.Betrag;
					}
				}
				else if (rentenbeginn.liegtZeitlichVor(Termin.AddYears(-1)))
				{
					// More than a year after the start, a full year applies: Betrag times the
					// count IntZahlweise returns for the payment mode.
					betrag = rente.Betrag*DM.Bipro.Datentypen.BT_DatenAllgemein.IntZahlweise(rente.Auszahlungsweise);
				}
				else
				{
					betrag = (1 + (rentenbeginn.Differenz(Termin)).LaufzeitMonate) * rente.Betrag;
				}
			}
			return betrag;
		}

		private bool MussHonorarGezahltWerden()
		{
			var meldeBedingungenErfuellt = false;
			// The null test on AltersleistungsBeginn must come before its Termin_DateTime is read,
			// and || stops there. Reading the paid benefits here also fills the cache.
			if (GezahlteVersorgungsleistungenImBilanzjahrUngerundet > 0 || Bilanzdaten.Rueckstellung > 0 || Zusage.AltersleistungsBeginn == null || Termin.liegtZeitlichVor(Zusage.AltersleistungsBeginn.Termin_DateTime) == true)
			{
				meldeBedingungenErfuellt = true;
			}
			return meldeBedingungenErfuellt;
		}
	}
}
