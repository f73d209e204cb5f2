/*
 * Builds bar-chart data that compares a person's monthly net income with the provision they
 * already have for each risk: old age, reduced earning capacity, death, sickness and long-term
 * care. Each risk column becomes a green provision bar and a red gap bar at the same x position.
 * The constructors read the first income entry and the partner analysis sums once and store them
 * rounded in fields. The chained constructors can then replace the care reference or the income
 * reference with desired values. GetAlleBalken sets the shared legend flag that every bar builder
 * reads, then pads the result with white placeholders up to three columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
	public class BT_DiagrammErstellung
	{
		/// <summary>
		/// Income comes only from the first entry in Einkommen. An empty list or a null value gives
		/// 0. All amounts pass through Math.Round on decimal, which rounds half to even, so 2344.5
		/// becomes 2344 and 2345.5 becomes 2346.
		/// </summary>
		public BT_DiagrammErstellung(BT_Person vp, int anzahlSteuerlicherKinderZuKunden)
		{
			kunde = vp;
			anzSteuerlicheKinder = anzahlSteuerlicherKinderZuKunden;

			BT_AnalysePartnerDaten AnalysePartnerDaten = kunde.GetAnalysePartnerDaten();

			decimal? ermitteltesMonatsnetto = 0;
			if (kunde.Einkommen.Any())
				ermitteltesMonatsnetto = kunde.Einkommen[0].Nettomonatseinkommen;

            // Both fields get the same rounded income. Unless the second constructor overrides it,
            // the care gap is therefore measured against income, like every other gap.
            versorgungPflege = mtlNettoeinkommen = Math.Round(ermitteltesMonatsnetto ?? 0);

            // Without analysis data every provision field stays 0, so each gap bar later equals
            // the full reference income.
            if (AnalysePartnerDaten != null)
			{
			    nettoAlter =
			        Math.Round(
			            AnalysePartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Alter));
			    // The full earning-capacity bar is fed from the Berufsunfaehigkeit sum, not from a
			    // separately named full-reduction type.
			    nettoVolleErwerbsminderung =
			        Math.Round(
			            AnalysePartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit));
			    nettoHalbeErwerbsminderung =
			        Math.Round(
			            AnalysePartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente));
			    // The death value is the only gross sum. Every other risk uses a net sum, and the
			    // death gap still subtracts this gross value from monthly net income.
			    bruttoTod = Math.Round(AnalysePartnerDaten.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod));
			    nettoKrank = Math.Round(AnalysePartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Krankentagegeld));
			    nettoPflege = Math.Round(AnalysePartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Pflege));
			}
		}

		/// <summary>
		/// Runs the two-argument constructor first, so every field is already filled when the care
		/// reference may be replaced here.
		/// </summary>
		public BT_DiagrammErstellung(BT_Person vp, int anzahlSteuerlicherKinderZuKunden, bool istPflegestufeIIIgewuenscht)
			: this(vp, anzahlSteuerlicherKinderZuKunden)
		{
			var analysePartnerDaten = kunde.GetAnalysePartnerDaten();

			if (analysePartnerDaten != null)
			{
                // If the desired care value is null, versorgungPflege becomes 0. The care gap is
                // then Max(0 - nettoPflege, 0) = 0. If the flag is false, the reference stays
                // equal to income.
                if (istPflegestufeIIIgewuenscht)
                    versorgungPflege =  Math.Round(
                        analysePartnerDaten.GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Pflege) ?? 0);
            }
		}

		/// <summary>
		/// Runs after both other constructors. versorgungPflege has already been taken from the
		/// original income (or the desired care value) and is not updated when mtlNettoeinkommen is
		/// replaced below.
		/// </summary>
		public BT_DiagrammErstellung(BT_Person vp, int anzahlSteuerlicherKinderZuKunden, bool istPflegestufeIIIgewuenscht,
			bool istGewuenschteAltersvorsorge) : this (vp, anzahlSteuerlicherKinderZuKunden, istPflegestufeIIIgewuenscht)
		{
		    var analysePartnerDaten = kunde.GetAnalysePartnerDaten();

		    if (analysePartnerDaten != null && istGewuenschteAltersvorsorge)
			{
				// From here on, the income bar, every gap except care, and the MaxY of both chart
				// areas use the desired old-age value instead of real net income.
				mtlNettoeinkommen =
					Math.Round(
						analysePartnerDaten.GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Alter) ?? 0);
			}
		}

		#region Standardwerte vom Diagramm für die Farben der einzelnen Balken
		/// <summary>
		/// Every provision bar uses this color and every gap bar uses FarbeLuecke, so the legend
		/// only needs one entry of each.
		/// </summary>
		private const BT_GraphFarbe FarbeVersorgung = BT_GraphFarbe.Gruen;
		private const BT_GraphFarbe FarbeLuecke = BT_GraphFarbe.Rot;
		#endregion

		/// <summary>
		/// Sets up a category x-axis from 0 to 3, matching the three-column layout GetAlleBalken
		/// pads to. Y runs from 0 to 1.2 times the income reference, so income 2000 gives MaxY 2400
		/// and income 0 gives MaxY 0.
		/// </summary>
		public BT_GraphObjekt GetObereGrafik(string grafikUeberschrift)
		{
			var anzahlBalken = 3;

			var graphAreaProperties = new BT_GraphObjekt
			{
				Titel = grafikUeberschrift,
				BeschriftungAchseX = null,
				BeschriftungAchseY = null,
				AchseXAlsPfeil = false,
				AchseXAlsKategorie = true,
				AchseXWerteAnzeigen = false,
				SchrittweiteX = decimal.MaxValue,
				SchrittweiteY = decimal.MaxValue,
				AchseYAlsPfeil = false,
				AchseYWerteAnzeigen = false,
				AchseYWerteEinheit = "EUR"
			};

			graphAreaProperties.MinX = 0M;
			graphAreaProperties.MaxX = anzahlBalken;
			graphAreaProperties.MinY = 0M;
			graphAreaProperties.MaxY = mtlNettoeinkommen * 1.2M;
			graphAreaProperties.AchseXAnzeigen = false;
			graphAreaProperties.AchseYAnzeigen = false;

			return graphAreaProperties;
		}

		/// <summary>
		/// Same area settings as GetObereGrafik, but without a title. Both scale to the same income
		/// reference, so bars in the two areas share one y scale.
		/// </summary>
		public BT_GraphObjekt GetUntereGrafik()
		{
			var anzahlBalken = 3;

			var graphAreaProperties = new BT_GraphObjekt
			{
				BeschriftungAchseX = null,
				BeschriftungAchseY = null,
				Titel = null,
				AchseXAlsPfeil = false,
				AchseXAlsKategorie = true,
				AchseXWerteAnzeigen = false,
				SchrittweiteX = decimal.MaxValue,
				SchrittweiteY = decimal.MaxValue,
				AchseYAlsPfeil = false,
				AchseYWerteAnzeigen = false,
				AchseYWerteEinheit = "EUR"
			};

			graphAreaProperties.MinX = 0;
			graphAreaProperties.MaxX = anzahlBalken;
			graphAreaProperties.MinY = 0;
			graphAreaProperties.MaxY = mtlNettoeinkommen * 1.2M;
			graphAreaProperties.AchseXAnzeigen = false;
			graphAreaProperties.AchseYAnzeigen = false;

			return graphAreaProperties;
		}

        /// <summary>
        /// Positions start at 1 and advance by one per requested column. Provision and gap bars of
        /// one column share that position. Enum values without a case add no graphs but still
        /// advance the position, leaving an empty slot.
        /// </summary>
        public List<BT_Graph> GetAlleBalken(IEnumerable<BT_BenoetigteSaeulen> benoetigteSaeulen, bool istLegendeGewuenscht)
		{
			const decimal ersteGraphenPosition = 1;
			var graphenPosition = ersteGraphenPosition;

			// The bar builders read LegendeGewuenscht when they create each graph. Setting it here
			// before the loop decides which bars carry legend entries.
			LegendeGewuenscht = istLegendeGewuenscht;

			var graphenAlle = new List<BT_Graph>();
			foreach (var saeule in benoetigteSaeulen)
			{
				// Remembering the count lets the code below detect whether this column actually
				// added graphs, which the death column may not.
				var anzahlGraphenVorher = graphenAlle.Count;
				switch (saeule)
				{
					case BT_BenoetigteSaeulen.Nettoeinkommen:
						graphenAlle.Add(GetNettoeinkommenBalken(graphenPosition));
					    break;
                    case BT_BenoetigteSaeulen.Alter:
						graphenAlle.AddRange(GetAlterBalken(graphenPosition));
					    break;
				    case BT_BenoetigteSaeulen.Erwerbsminderung:
						graphenAlle.AddRange(GetErwerbsminderungBalken(graphenPosition));
					    break;
				    case BT_BenoetigteSaeulen.HalbeErwerbsminderung:
						graphenAlle.AddRange(GetHalbeErwerbsminderungBalken(graphenPosition));
					    break;
				    case BT_BenoetigteSaeulen.Krankenversicherung:
						graphenAlle.AddRange(GetKrankenversicherungBalken(graphenPosition));
					    break;
				    case BT_BenoetigteSaeulen.Pflegeversicherung:
						graphenAlle.AddRange(GetPflegeversicherungBalken(graphenPosition));
					    break;
				    case BT_BenoetigteSaeulen.Todesfalleistung:
				        var todesfallGraphen = GetTodesfalleistungBalken(graphenPosition);
				        graphenAlle.AddRange(todesfallGraphen);
				        if (todesfallGraphen.Count == 0)
				        {
				            // Decrementing here cancels the increment at the end of the loop. The
				            // next column then takes this slot and no gap appears when no death
				            // bars are drawn.
				            graphenPosition = graphenPosition - 1;
				        }
				        break;
				}
				// The legend flag is cleared after the first non-income column that produced graphs,
				// so only the first such column (and an income bar before it) carries legend entries.
				// This keeps the legend from listing green/red once per column.
				if(saeule!=BT_BenoetigteSaeulen.Nettoeinkommen && graphenAlle.Count > anzahlGraphenVorher)
				{
					LegendeGewuenscht = false; 
				}

                // Runs for every column, handled or not, so the placeholder loop continues after
                // the last used position.
                ++graphenPosition;
			}

			var anzahlBalken = 3;
			// Counts distinct x positions over all values, one per drawn column. For income plus
			// old age, positions 1 and 2 give 2, so one placeholder is added at position 3. With
			// three or more columns no placeholder is added.
			var fehlendeSaeulen = graphenAlle.SelectMany(x => x.Werte).GroupBy(x => x.Item1).Count();
			for (var i = fehlendeSaeulen; i < anzahlBalken; ++i)
			{
				// Placeholders take consecutive positions after the last column, so the chart
				// keeps three equal-width slots even when fewer columns are requested.
				graphenAlle.Add(GetPlatzhalter(graphenPosition++));
			}
			
			return graphenAlle;
		}
		/// <summary>
		/// A white, zero-height bar with no legend and no label. It only reserves an x position, so
		/// it draws nothing visible.
		/// </summary>
		public static BT_Graph GetPlatzhalter(decimal position)
		{
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = BT_GraphFarbe.Weiss,
				LegendeAnzeigen = false,
				WerteAnzeigen = false,
				GraphBezeichnung = string.Empty
			};
			balken.Werte.Add(new Tuple<decimal, decimal>(position, 0));

			return balken;
		}
		#region Netto Einkommen
		/// <summary>
		/// Black bar showing the income reference, which is the desired old-age value when the
		/// four-argument constructor replaced it.
		/// </summary>
		private BT_Graph GetNettoeinkommenBalken(decimal positionBalken)
		{
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
                GraphFarbe = BT_GraphFarbe.Schwarz,
				LegendeAnzeigen = LegendeGewuenscht,
                GraphBeschriftung = "Ihr monatliches Nettoeinkommen",
				GraphBezeichnung = "Netto-\neinkommen",
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, mtlNettoeinkommen);

		    return balken;
		}
		#endregion

		#region Altersvorsorge
		private List<BT_Graph> GetAlterBalken(decimal positionBalken)
		{
			// The provision graph is added before the gap graph. Both sit at the same position,
			// and the legend lists provision first.
			var graphen = new List<BT_Graph> {GetAlterVersorgung(positionBalken), GetAlterLuecke(positionBalken)};
			return graphen;
		}

		private BT_Graph GetAlterVersorgung(decimal positionBalken)
		{
            var balken = new BT_Graph
            {
                Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeVersorgung,
				LegendeAnzeigen = LegendeGewuenscht,
                GraphBeschriftung = "Ihre vorhandene Versorgung",
                GraphBezeichnung = "Im Alter",
                WerteAnzeigen = true
            };
            balken.addWerte(positionBalken, nettoAlter);
			return balken;
		}

		private BT_Graph GetAlterLuecke(decimal positionBalken)
		{
			// The gap is clamped at zero. With income 2000 and old-age provision 1500 the gap is
			// 500. With provision 2500 it is 0 instead of -500.
			var luecke = Math.Max(mtlNettoeinkommen - nettoAlter, 0);
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
                GraphFarbe = FarbeLuecke,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre Versorgungslücke",
				GraphBezeichnung = "Im Alter",
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, luecke);
			return balken;
		}

		#endregion

		#region Erwerbsminderung

		/// <summary>
		/// Same pairing as the old-age column, fed from the value stored as
		/// nettoVolleErwerbsminderung.
		/// </summary>
		private List<BT_Graph> GetErwerbsminderungBalken(decimal positionBalken)
		{
			var graphen = new List<BT_Graph>
			{GetErwerbsminderungVersorgung(positionBalken), GetErwerbsminderungLuecke(positionBalken)};
			return graphen;
		}

		private BT_Graph GetErwerbsminderungVersorgung(decimal positionBalken)
		{
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeVersorgung,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre vorhandene Versorgung",
				GraphBezeichnung = GraphBezeichnungErwerbsminderung,
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, nettoVolleErwerbsminderung);

			return balken;
		}

		private BT_Graph GetErwerbsminderungLuecke(decimal positionBalken)
		{
			var luecke = Math.Max(mtlNettoeinkommen - nettoVolleErwerbsminderung, 0);
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeLuecke,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre Versorgungslücke",
				GraphBezeichnung = GraphBezeichnungErwerbsminderung,
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, luecke);

			return balken;
		}
		#endregion

		#region Halbe Erwerbsminderung

		private List<BT_Graph> GetHalbeErwerbsminderungBalken(decimal positionBalken)
		{
			var graphen = new List<BT_Graph>
			{
				GetHalbeErwerbsminderungVersorgung(positionBalken),
				GetHalbeErwerbsminderungLuecke(positionBalken)
			};
			return graphen;
		}

		private BT_Graph GetHalbeErwerbsminderungVersorgung(decimal positionBalken)
		{
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeVersorgung,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre vorhandene Versorgung",
				GraphBezeichnung = GraphBezeichnungHalbeErwerbsminderung,
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, nettoHalbeErwerbsminderung);

			return balken;
		}

		/// <summary>
		/// Built again on each access by calling Create(kunde). The checks run in order: a customer
		/// preset wins over civil-servant status, which wins over self-employed with a pension
		/// scheme. Otherwise the full-reduction label is used.
		/// </summary>
		private string GraphBezeichnungErwerbsminderung
		{
			get
			{
				var vorgabe = BT_BUVorsorgeartVorgabeInfo.Create(kunde);
                if (vorgabe != null && vorgabe.Schluessel == BT_BUVorsorgeartVorgabeInfo.VorgabeKunde.Schluessel) {
                    return "Bei Erwerbs-\nminderung\n(Vorgabe Kunde)";
				} else if (kunde.IstBeamter()) {
					return "Bei Dienstunfähigkeit";
                } else if (kunde.IstSelbststaendigVersorgungswerk()) {
                    return "Bei Berufsunfähigkeit\n(Vorgabe Kunde)";
                } else { 
					return "Bei voller \nErwerbsminderung";
                }
			}
		}
		
		/// <summary>
		/// Fixed label shared by the provision and gap bars of the half-reduction column, so both
		/// always carry the same text.
		/// </summary>
		private string GraphBezeichnungHalbeErwerbsminderung
		{
			get { return "Bei halber \nErwerbsminderung"; }
		}

		private BT_Graph GetHalbeErwerbsminderungLuecke(decimal positionBalken)
		{
			// Same clamped gap as the other risks. For example, income 2000 minus half-reduction
			// provision 800 gives 1200.
			var luecke = Math.Max(mtlNettoeinkommen - nettoHalbeErwerbsminderung, 0);
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeLuecke,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre Versorgungslücke",
				GraphBezeichnung = GraphBezeichnungHalbeErwerbsminderung,
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, luecke);

			return balken;
		}
		#endregion

		#region Todesfallleistung
		/// <summary>
		/// Death bars are produced only for married persons (Verheiratet_2) or when there is at
		/// least one tax-relevant child. Otherwise the list is empty, and GetAlleBalken gives back
		/// the position.
		/// </summary>
		private List<BT_Graph> GetTodesfalleistungBalken(decimal positionBalken)
		{
			var todesfallGraphen = new List<BT_Graph>();

		    if (kunde.Familienstand == BT_ST_Familienstand.Verheiratet_2 || anzSteuerlicheKinder > 0)
		    {
		        todesfallGraphen.Add(GetTodesfallleistungVersorgung(positionBalken));
		        todesfallGraphen.Add(GetTodesfallleistungLuecke(positionBalken));
		    }

		    return todesfallGraphen;
		}
		
		private BT_Graph GetTodesfallleistungVersorgung(decimal positionBalken)
		{
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeVersorgung,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre vorhandene Versorgung",
				GraphBezeichnung = "Im Todesfall\n(für Ihre Familie)",
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, bruttoTod);

			return balken;
		}

		private BT_Graph GetTodesfallleistungLuecke(decimal positionBalken)
		{
			// Subtracts the gross death sum from monthly net income. A large one-off sum therefore
			// usually clamps the gap to 0.
			var luecke = Math.Max(mtlNettoeinkommen - bruttoTod, 0);
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeLuecke,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre Versorgungslücke",
				GraphBezeichnung = "Im Todesfall\n(für Ihre Familie)",
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, luecke);

			return balken;
		}

		#endregion

		#region Krankenversicherung

		/// <summary>
		/// Pairs the sickness provision bar, fed from the Krankentagegeld net sum, with its gap at
		/// one position.
		/// </summary>
		private List<BT_Graph> GetKrankenversicherungBalken(decimal positionBalken)
		{
			var graphen = new List<BT_Graph>
			{GetKrankversicherungVersorgung(positionBalken), GetKrankenversicherungLuecke(positionBalken)};
			return graphen;
		}
		
		private BT_Graph GetKrankversicherungVersorgung(decimal positionBalken)
		{
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeVersorgung,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre vorhandene Versorgung",
				GraphBezeichnung = "Im Krank-\nheitsfall",
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, nettoKrank);

			return balken;
		}
		
		private BT_Graph GetKrankenversicherungLuecke(decimal positionBalken)
		{
			// With income 2000 and sick-pay provision 1400 the gap is 600. Because it is clamped,
			// it is never negative.
			var luecke = Math.Max(mtlNettoeinkommen - nettoKrank, 0);
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeLuecke,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre Versorgungslücke",
				GraphBezeichnung = "Im Krank-\nheitsfall",
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, luecke);

			return balken;
		}

		#endregion

		#region Pflegeversicherung

		/// <summary>
		/// Unlike every other column, the care gap is measured against versorgungPflege. That value
		/// can be the desired care amount rather than income.
		/// </summary>
		private List<BT_Graph> GetPflegeversicherungBalken(decimal positionBalken)
		{
			var graphen = new List<BT_Graph>
			{GetPflegeversicherungVersorgung(positionBalken), GetPflegeversicherungLuecke(positionBalken)};
			return graphen;
		}

		private BT_Graph GetPflegeversicherungVersorgung(decimal positionBalken)
		{
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeVersorgung,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre vorhandene Versorgung",
				GraphBezeichnung = "Im Pflegefall",
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, nettoPflege);

			return balken;
		}

		private BT_Graph GetPflegeversicherungLuecke(decimal positionBalken)
		{
			// With desired care 3000 and care provision 1000 the gap is 2000, even if income is
			// 2000. With no desired value the gap is 0.
			var luecke = Math.Max(versorgungPflege - nettoPflege, 0);
			var balken = new BT_Graph
			{
				Typ = BT_Graphtyp.Saeulen,
				GraphFarbe = FarbeLuecke,
				LegendeAnzeigen = LegendeGewuenscht,
				GraphBeschriftung = "Ihre Versorgungslücke",
				GraphBezeichnung = "Im Pflegefall",
				WerteAnzeigen = true
			};
			balken.addWerte(positionBalken, luecke);

			return balken;
		}

        #endregion

		#region Attribute
		/// <summary>
		/// Only the first seven values have a case in GetAlleBalken. Any other value passed there
		/// draws nothing but still uses up a position.
		/// </summary>
		public enum BT_BenoetigteSaeulen
		{
			Nettoeinkommen,
			Alter,
			Erwerbsminderung,
			HalbeErwerbsminderung,
			Todesfalleistung,
			Krankenversicherung,
			Pflegeversicherung,
			VersorgungsuebersichtNetto,
			Versorgungsluecke,
			GesetzlicheUnfallversicherung,
			BerufsunfaehigkeitOderGleichwertiges,
			Krankentagegeld,
			Pflegerente,
			Rente,
			Todesfall,
			Akt_EVG_65,
			An_Krank,
			An_Unfall,
			HalbeWitwenr_MitAktEvg65,
			VersVgl_EVG_MitBest_PflegeDynAusEvg,
		}

	    /// <summary>
	    /// Set only in the constructors. The fourth constructor may overwrite it with the desired
	    /// old-age value, and it also drives the chart height.
	    /// </summary>
	    private decimal mtlNettoeinkommen;

	    /// <summary>
	    /// Reference for the care gap. It starts equal to income and is replaced only by the three-
	    /// or four-argument constructor when care is requested.
	    /// </summary>
	    private decimal versorgungPflege;
		private decimal nettoAlter;
		private decimal nettoVolleErwerbsminderung;
		private decimal nettoHalbeErwerbsminderung;
		private decimal bruttoTod;
		private decimal nettoKrank;
		private decimal nettoPflege;

	    private BT_Person kunde;

		private int anzSteuerlicheKinder; 

		/// <summary>
		/// Shared between GetAlleBalken and all bar builders. It is only meaningful while
		/// GetAlleBalken runs, and is cleared after the first non-income column that produced
		/// graphs.
		/// </summary>
		private bool legendeGewuenscht;
		private bool LegendeGewuenscht
		{
		   get { return legendeGewuenscht; }
		   set { legendeGewuenscht = value; }
		}
		#endregion
	}
}
