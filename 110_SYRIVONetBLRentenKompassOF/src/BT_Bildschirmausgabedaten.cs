using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.RentenKompassOF
{
	/// <summary>
	/// Datenklasse, die Versorgungslücken etc. anhand des Kunden und des AnalysePartnerDaten-Objekts ermittelt,
	/// um hinterher einfach Getter auf die jeweiligen Label-Properties setzen zu können.
	/// Zusätzlich bietet diese Klasse auch noch ein Flag für die inflationsbereinigte Berechnung
	/// </summary>
	public class BT_Bildschirmausgabedaten
	{
		/// <summary>
		/// Holds no computed state. Every getter asks the analysis data afresh, so later changes to
		/// the analysis object or the customer show up on the next read. Both references must be
		/// non-null before any getter is used.
		/// </summary>
		public BT_Bildschirmausgabedaten(BT_Person kunde, bool mitInflation, BT_AnalysePartnerDaten _btAnalysePartnerDaten)
		{
			this.Kunde = kunde;
			this.AnalysePartnerDaten = _btAnalysePartnerDaten;
			MitInflation = mitInflation;
		}

		/// <summary>
		/// Eigenschaft für die Bindung des Versorgungsinputfeldes: Gewünschte Versorgung
		/// </summary>
		public decimal? GewuenschteVersorgung
		{
			get
			{
				// With no wished-for provision the getter returns 0 rather than null, so bindings
				// show zero instead of an empty field. A present block can still pass a null Wert
				// through.
				BT_Versorgungsbaustein gewVersorgung = AnalysePartnerDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
				if (gewVersorgung == null) return 0;
				return gewVersorgung.Wert;
			}
		}
		/// <summary>
		/// Eigenschaft für die Bindung des Versorgungsinputfeldes: Gewünschte Versorgung (Inflationsbereinigt)
		/// </summary>
		public decimal? GewuenschteVersorgungGewichtetHeute
		{
			get
			{
				BT_Versorgungsbaustein gewVersorgung = AnalysePartnerDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
				if (gewVersorgung == null) return 0;
				return gewVersorgung.GewichteterWertHeute;
			}
		}

		/// <summary>
		/// Eigenschaft für die Bindung des Versorgungsinputfeldes: Gewünschte Versorgung (Inflationsbereinigt)
		/// </summary>
		public decimal? GewuenschteVersorgungGewichtetRentenbeginn
		{
			get
			{
				BT_Versorgungsbaustein gewVersorgung = AnalysePartnerDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
				if (gewVersorgung == null) return 0;
				return gewVersorgung.GewichteterWertRentenBeginn;
			}
		}

		/// <summary>
		/// Eigenschaft für das Testfeld: Nettorentenlücke
		/// </summary>
		public decimal NettoRentenluecke
		{
			get
			{
				// All gap values are monthly and for the personal pension only. Unweighted,
				// weighted to today and weighted to pension start differ only in the
				// BT_GewichteterWert argument.
				return
					AnalysePartnerDaten.GetVersorgungsLueckeInflation(BT_ST_Versorgungsart.Alter,
					                                                  BT_ST_Zahlungsweise.Monatlich_8,
					                                                  BT_GewichteterWert.Ohne);
			}
		}

		/// <summary>
		/// Eigenschaft für das Testfeld: Nettorentenlücke
		/// </summary>
		public decimal NettoRentenlueckeGewichtetHeute
		{
			get
			{
				return
					AnalysePartnerDaten.GetVersorgungsLueckeInflation(BT_ST_Versorgungsart.Alter,
																	  BT_ST_Zahlungsweise.Monatlich_8,
																	  BT_GewichteterWert.Heute);
			}
		}

		/// <summary>
		/// Eigenschaft für das Testfeld: Nettorentenlücke
		/// </summary>
		public decimal NettoRentenlueckeGewichtetRentenbeginn
		{
			get
			{
				return
					AnalysePartnerDaten.GetVersorgungsLueckeInflation(BT_ST_Versorgungsart.Alter,
																	  BT_ST_Zahlungsweise.Monatlich_8,
																	  BT_GewichteterWert.Rentenbeginn);
			}
		}


		/// <summary>
		/// Eigenschaft für das Testfeld: Gesetzliche Rente
		/// </summary>
		public decimal GesetzlicheRente
		{
			get
			{
				return
					AnalysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_GewichteterWert.Ohne);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: Gesetzliche Rente
		/// </summary>
		public decimal GesetzlicheRenteGewichtetHeute
		{
			get
			{
				return
					AnalysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_GewichteterWert.Heute);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: Gesetzliche Rente
		/// </summary>
		public decimal GesetzlicheRenteGewichtetRentenbeginn
		{
			get
			{
				return
					AnalysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_GewichteterWert.Rentenbeginn);
			}
		}

		/// <summary>
		/// Eigenschaft für das Testfeld: PrivatjalveNex
		/// </summary>
		public decimal PrivatjalveNex
		{
			get
			{
				return AnalysePartnerDaten.GetPrivateVersorgungWert(BT_GewichteterWert.Ohne, BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: PrivatjalveNex
		/// </summary>
		public decimal PrivatjalveNexGewichtetHeute
		{
			get
			{
				return AnalysePartnerDaten.GetPrivateVersorgungWert(BT_GewichteterWert.Heute, BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: PrivatjalveNex
		/// </summary>
		public decimal PrivatjalveNexGewichtetRentenbeginn
		{
			get
			{
				return AnalysePartnerDaten.GetPrivateVersorgungWert(BT_GewichteterWert.Rentenbeginn, BT_ST_Versorgungsart.Alter);
			}
		}

		/// <summary>
		/// Eigenschaft für das Testfeld: BetrieblichjalveNex
		/// </summary>
		public decimal BetrieblichjalveNex
		{
			get
			{
				return AnalysePartnerDaten.GetBetrieblicheVersorgungWert(BT_GewichteterWert.Ohne, BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: BetrieblichjalveNex
		/// </summary>
		public decimal BetrieblichjalveNexGewichtetHeute
		{
			get
			{
				return AnalysePartnerDaten.GetBetrieblicheVersorgungWert(BT_GewichteterWert.Heute, BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: BetrieblichjalveNex 
		/// </summary>
		public decimal BetrieblichjalveNexGewichtetRentenbeginn
		{
			get
			{
				return AnalysePartnerDaten.GetBetrieblicheVersorgungWert(BT_GewichteterWert.Rentenbeginn, BT_ST_Versorgungsart.Alter);
			}
		}


		/// <summary>
		/// Eigenschaft für das Testfeld: SonstigjalveNex
		/// </summary>
		public decimal SonstigjalveNex
		{
			get
			{
				return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Sonstige,
				                                                       BT_GewichteterWert.Ohne,
				                                                       BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: SonstigjalveNex
		/// </summary>
		public decimal SonstigjalveNexGewichtetHeute
		{
			get
			{
				return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Sonstige,
																	   BT_GewichteterWert.Heute,
																	   BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: SonstigjalveNex
		/// </summary>
		public decimal SonstigjalveNexGewichtetRentenbeginn
		{
			get
			{
				return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Sonstige,
																	   BT_GewichteterWert.Rentenbeginn,
																	   BT_ST_Versorgungsart.Alter);
			}
		}

		/// <summary>
		/// Eigenschaft für das Testfeld: ZusatzversorgungOed
		/// </summary>
		public decimal ZusatzversorgungOed
		{
			get
			{
				return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD,
				                                                       BT_GewichteterWert.Ohne,
				                                                       BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: ZusatzversorgungOed
		/// </summary>
		public decimal ZusatzversorgungOedGewichtetHeute
		{
			get
			{
				return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD,
																	   BT_GewichteterWert.Heute,
																	   BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: ZusatzversorgungOed
		/// </summary>
		public decimal ZusatzversorgungOedGewichtetRentenbeginn
		{
			get
			{
				return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD,
																	   BT_GewichteterWert.Rentenbeginn,
																	   BT_ST_Versorgungsart.Alter);
			}
		}

		/// <summary>
		/// True as soon as any one of the four own provision sources is positive. It always uses
		/// the unweighted values, whatever MitInflation says.
		/// </summary>
		public bool HatEigenjalveNex
		{
			get
			{
				 return PrivatjalveNex > 0 || BetrieblichjalveNex > 0 || SonstigjalveNex > 0
					||ZusatzversorgungOed > 0;
			}
		}

		/// <summary>
		/// Eigenschaft für das Testfeld: VersorgungssummeBrutto
		/// </summary>
		public decimal VersorgungssummeBrutto
		{
			get
			{
				// Each missing sum is read as 0. That keeps the Abgaben differences defined when a
				// value is absent.
				return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter).Wert ?? 0;
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: VersorgungssummeBrutto
		/// </summary>
		public decimal VersorgungssummeBruttoGewichtetHeute
		{
			get
			{
				return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter).GewichteterWertHeute ?? 0;
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: VersorgungssummeBrutto
		/// </summary>
		public decimal VersorgungssummeBruttoGewichtetRentenbeginn
		{
			get
			{
				return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter).GewichteterWertRentenBeginn ?? 0;
			}
		}


		/// <summary>
		/// Eigenschaft für das Testfeld: VersorgungssummeNetto
		/// </summary>
		public decimal VersorgungssummeNetto
		{
			get
			{
				// Without inflation the analysis nets the sum for today only (057), which this reads then.
				return AnalysePartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Alter);
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: VersorgungssummeNetto
		/// </summary>
		public decimal VersorgungssummeNettoGewichtetHeute
		{
			get
			{
				return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter).GewichteterNettoWertHeute ?? 0;
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: VersorgungssummeNetto
		/// </summary>
		public decimal VersorgungssummeNettoGewichtetRentenbeginn
		{
			get
			{
				return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter).GewichteterNettoWertRentenBeginn ?? 0;
			}
		}


		/// <summary>
		/// Eigenschaft für das Testfeld: Abgaben
		/// </summary>
		public decimal Abgaben
		{
			get
			{
				// Charges are derived as gross minus net for the same weighting, e.g. 1500 gross
				// and 1200 net give 300. If only one side is missing, the charge equals the other
				// side.
				return VersorgungssummeBrutto - VersorgungssummeNetto;
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: Abgaben
		/// </summary>
		public decimal AbgabenGewichtetHeute
		{
			get
			{
				return VersorgungssummeBruttoGewichtetHeute - VersorgungssummeNettoGewichtetHeute;
			}
		}
		/// <summary>
		/// Eigenschaft für das Testfeld: Abgaben
		/// </summary>
		public decimal AbgabenGewichtetRentenbeginn
		{
			get
			{
				return VersorgungssummeBruttoGewichtetRentenbeginn - VersorgungssummeNettoGewichtetRentenbeginn;
			}
		}

		public decimal? AusgabeGewuenschteVersorgung
		{
			get
			{
				// The Ausgabe properties pick the today-weighted value when MitInflation is set
				// and the unweighted one otherwise. The pension-start weighting is never chosen
				// here.
				return MitInflation ? GewuenschteVersorgungGewichtetHeute : GewuenschteVersorgung;
			}
		}

		public decimal AusgabeVersorgungssummeNetto
		{
			get
			{
				return MitInflation ? VersorgungssummeNettoGewichtetHeute : VersorgungssummeNetto;
			}
		}

		public decimal AusgabeNettorentenluecke
		{
			get
			{
				return MitInflation ? NettoRentenlueckeGewichtetHeute : NettoRentenluecke;
			}
		}

		public string TextNettoversorgung
		{
			get
			{
				// Civil servants get "Nettoversorgung" as the label, everyone else "Nettorente".
				// The suffix is appended only when inflation mode is on.
				string vers = Kunde.IstBeamter() ? "Nettoversorgung" : "Nettorente";
				if (MitInflation) { vers = vers + " (heutige Kaufkraft)"; }
				return vers; 
			}
	   }
		/// <summary>
		/// Both gap labels use the same customer-dependent base text. The "Heute" variant adds the
		/// purchasing-power suffix, the "Rentenbeginn" variant the inflation-adjusted suffix.
		/// </summary>
		public string TextNettoversorgungslueckeHeute
		{
			get
			{
				string lueck = BezeichnungNettoversorgungsluecke;
				if (MitInflation) { lueck = lueck + " (heutige Kaufkraft)"; }
				return lueck;
			}
		}
		public string TextNettoversorgungslueckeRentenbeginn
		{
			get
			{
				string lueck = BezeichnungNettoversorgungsluecke;
				if (MitInflation) { lueck = lueck + " (inflationsbereinigt)"; }
				return lueck;
			}
		}
		public string TextRente
		{
			get
			{
				return !Kunde.IstBeamter() ? "Gesetzl. Rentenversicherung" : "Pension";
			}
		}

		/// <summary>
		/// Eigenschaft für die Bindung des Checkboxsteuerelementes: MitInflation
		/// </summary>
		public bool MitInflation
		{
			// Settable from the bound checkbox. Changing it switches the Ausgabe values and text
			// suffixes on the next read.
			get; set;
		}

		#region private 
		private BT_AnalysePartnerDaten AnalysePartnerDaten
		{
			get; set;
		}

		private BT_Person Kunde
		{
			get; set;
		}

		/// <summary>
		/// Gibt die passende Textdarstellung der Versorgungslücke in Abhängigkeit vom Kunden zurück
		/// </summary>
		private string BezeichnungNettoversorgungsluecke
		{
			get
			{
				return !Kunde.IstBeamter() ? "Nettorentenlücke" : "Nettoversorgungslücke";
			} 
		}



		#endregion

	}
}
