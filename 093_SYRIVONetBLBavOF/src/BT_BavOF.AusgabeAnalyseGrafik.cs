/*
 * Builds parts of the bAV offer output. AddAusgabeAnalyseGrafik draws a stacked-bar chart of the
 * total contribution and the parts that fund it. The AddZeile overloads add comparison table rows.
 * Each overload reads values from the analysis helper and passes them to the overload that takes
 * three nullable values, which picks how many columns to show. HoleAngebotErfassungsfelder checks
 * the product and runs the calculation if needed. It then sets employer and policyholder and
 * returns the address and output-selection field groups, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
namespace SYRIVO.Net.BL.BavOF
{
	/// <summary>
	/// Basis-Klasse für die bAV-Oberflächensteuerung-Funktionen
	/// </summary>
	public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
	{
		#region Private
		/// <summary>
		/// Draws two stacked columns inside a collapsible expander. Column x=1 holds the gross
		/// total, plus any extra net pay stacked on it. Column x=2 stacks the positive parts that
		/// fund it. Example: BavBruttoBeitrag 200 and BavAnNettoBeitrag -20 give column 1 = 20
		/// green + 200 blue, and MaxY = 200 - (-20) = 220.
		/// </summary>
		private void AddAusgabeAnalyseGrafik(ICollection<BT_AusgabeObjekt> ausgabe, BT_AnalyseGrafikWerte analyseGrafikWerte, int? variante)
		{
			// With MaxX set to this value, the columns at x=1 and x=2 lie strictly inside the
			// plotted X range.
			int balkenBreitePlusAbstand = 3;

			BT_BavAnalyseHelper analyseHelper = new BT_BavAnalyseHelper(this.Daten, variante);
			// The chart needs the new-bAV history entry from the helper built for this variant;
			// without it the method throws before adding any output.
			if (analyseHelper.NettoNeueBav == null)
			{
				throw new NullReferenceException("interner Fehler: BavOF.AddAusgabeAnalyse benötigt gültigen Verlaufseintrag mit neuer bAV");
			}

			ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			string durchfuehrungswegText = analyseHelper.GetDurchfuehrungswegTxt();
			// An empty or whitespace-only funding-route text falls back to the generic "bAV"
			// title.
			string titel = String.IsNullOrWhiteSpace(durchfuehrungswegText) ? "Gesamtbeitrag in bAV" : "Gesamtbeitrag in " + durchfuehrungswegText;
			BT_ExpanderObjekt steuernUndAbgabenExpander = new BT_ExpanderObjekt() { AnzeigeText = "Steuern und Abgaben (Grafik)" };
			// Axes and axis values are hidden, so amounts appear only in the legend labels at the
			// bottom. The Y range starts out as the gross contribution.
			BT_GraphObjekt graph = new BT_GraphObjekt()
			{
				Titel = titel,
				AchseXWerteAnzeigen = false,
				SchrittweiteX = Decimal.MaxValue,
				SchrittweiteY = Decimal.MaxValue,
				AchseYWerteAnzeigen = false,
				// Balken-Breite
				MinX = 0m,
				MaxX = balkenBreitePlusAbstand,
				// Balken-Werte
				MinY = 0m,
				MaxY = analyseGrafikWerte.BavBruttoBeitrag,
				AchseXAnzeigen = false,
				AchseYAnzeigen = false,
				LegendePosition = BT_Position.Unten
			};
			steuernUndAbgabenExpander.KindAusgabeObjekte.Add(graph);
			// A negative net contribution means the employee's net pay rises. It is shown as a
			// positive amount on column 1, and MaxY is raised by the same amount so the taller
			// stack still fits.
			if (analyseGrafikWerte.BavAnNettoBeitrag < 0m)
			{
				BT_Graph negativAnteil = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.Gruen, GraphBeschriftung = "Nettolohn-Mehr-Auszahlung: " + BT_AllgemeineFunktionen.KonvertToString(-analyseGrafikWerte.BavAnNettoBeitrag, 2) + " EUR" };
				negativAnteil.addWerte(1, -analyseGrafikWerte.BavAnNettoBeitrag);
				graph.Graphen.Add(negativAnteil);
				graph.MaxY -= analyseGrafikWerte.BavAnNettoBeitrag;
			}
			BT_Graph bruttogesamt = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.Blau, GraphBeschriftung = "bAV-Gesamtbeitrag: " + BT_AllgemeineFunktionen.KonvertToString(analyseGrafikWerte.BavBruttoBeitrag, 2) + " EUR" };
			bruttogesamt.addWerte(1, analyseGrafikWerte.BavBruttoBeitrag);
			graph.Graphen.Add(bruttogesamt);

			// Each component on column 2 is added only when it is strictly positive; zero or
			// negative amounts get no segment and no legend entry.
			if (analyseGrafikWerte.BavAgBeitragOhneVwl > 0m)
			{
				BT_Graph agBeitrag = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.BlauGruenRGB_9_122_142, GraphBeschriftung = "Arbeitgeberbeitrag: " + BT_AllgemeineFunktionen.KonvertToString(analyseGrafikWerte.BavAgBeitragOhneVwl, 2) + " EUR" };
				agBeitrag.addWerte(2 * 1, analyseGrafikWerte.BavAgBeitragOhneVwl);
				graph.Graphen.Add(agBeitrag);
			}

			// The two VWL conversions share a colour and are exclusive. AVWL is shown only when
			// the employer VWL conversion is not positive.
			if (analyseGrafikWerte.VwlAgUmwandlung > 0m)
			{
				BT_Graph vwlAgUmwandlung = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.cyan, GraphBeschriftung = "AG-VWL-Umwandlung: " + BT_AllgemeineFunktionen.KonvertToString(analyseGrafikWerte.VwlAgUmwandlung, 2) + " EUR" };
				vwlAgUmwandlung.addWerte(2 * 1, analyseGrafikWerte.VwlAgUmwandlung);
				graph.Graphen.Add(vwlAgUmwandlung);
			}
			else if (analyseGrafikWerte.Avwl > 0m)
			{
				BT_Graph avwlAgUmwandlung = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.cyan, GraphBeschriftung = "AVWL-Umwandlung (AG): " + BT_AllgemeineFunktionen.KonvertToString(analyseGrafikWerte.Avwl, 2) + " EUR" };
				avwlAgUmwandlung.addWerte(2 * 1, analyseGrafikWerte.Avwl);
				graph.Graphen.Add(avwlAgUmwandlung);
			}

			if (analyseGrafikWerte.SvSpar > 0m)
			{
				BT_Graph svSpar = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.magenta, GraphBeschriftung = "Sozialabgaben-Ersparnis: " + BT_AllgemeineFunktionen.KonvertToString(analyseGrafikWerte.SvSpar, 2) + " EUR" };
				svSpar.addWerte(2 * 1, analyseGrafikWerte.SvSpar);
				graph.Graphen.Add(svSpar);
			}

			if (analyseGrafikWerte.SteuerSpar > 0m)
			{
				BT_Graph steuerSpar = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.rosa, GraphBeschriftung = "Lohnsteuer-Ersparnis: " + BT_AllgemeineFunktionen.KonvertToString(analyseGrafikWerte.SteuerSpar, 2) + " EUR" };
				steuerSpar.addWerte(2 * 1, analyseGrafikWerte.SteuerSpar);
				graph.Graphen.Add(steuerSpar);
			}

			if (analyseGrafikWerte.VwlAnUmwandlung > 0m)
			{
				BT_Graph vwlAnUmwandlung = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.gelb, GraphBeschriftung = "AN-VWL-Umwandlung: " + BT_AllgemeineFunktionen.KonvertToString(analyseGrafikWerte.VwlAnUmwandlung, 2) + " EUR" };
				vwlAnUmwandlung.addWerte(2 * 1, analyseGrafikWerte.VwlAnUmwandlung);
				graph.Graphen.Add(vwlAnUmwandlung);
			}

			// A positive net contribution is the employee's own cost and sits on column 2. A
			// negative one was already drawn on column 1, and zero appears in neither column.
			if (analyseGrafikWerte.BavAnNettoBeitrag > 0m)
			{
				BT_Graph anAnteil = new BT_Graph() { Typ = BT_Graphtyp.GestappelteSaeulen, GraphFarbe = BT_GraphFarbe.Gruen, GraphBeschriftung = "Nettolohn-Aufwand: " + BT_AllgemeineFunktionen.KonvertToString(analyseGrafikWerte.BavAnNettoBeitrag, 2) + " EUR" };
				anAnteil.addWerte(2 * 1, analyseGrafikWerte.BavAnNettoBeitrag);
				graph.Graphen.Add(anAnteil);
			}

			// The expander is added to the output only after the graph is complete, directly after
			// the blank line added at the start.
			ausgabe.Add(steuernUndAbgabenExpander);
		}
		/// <summary>
		/// Adds one row with the employee share of the given social-insurance type for the Ist,
		/// GehaltPlus and new-bAV entries. A row is produced only when the Ist entry has that
		/// insurance with a positive employee contribution; otherwise null is returned and the
		/// table is unchanged.
		/// </summary>
		private static BT_Zeile AddSozVersZeile(BT_Tabelle tab, BT_BavAnalyseHelper analyseHelper, BT_ST_SozialversicherungArt sozVersArt, Boolean mitEur)
		{
			if (tab == null)
			{
				throw new ArgumentNullException("tab", "interner Fehler: BT_BavOF.AddSozVersZeile(..) benötigt gültiges Tabellen-Objekt");
			}
			if (analyseHelper == null)
			{
				throw new ArgumentNullException("analyseHelper", "interner Fehler: BT_BavOF.AddSozVersZeile(..) benötigt gültiges Analyse-Helper-Objekt");
			}
			BT_Verlaufseintrag netoIst = analyseHelper.NettoIst;
			BT_Verlaufseintrag netoGehaltPlus = analyseHelper.NettoGehaltPlus;
			BT_Verlaufseintrag netoNeueBav = analyseHelper.NettoNeueBav;

			BT_Sozialversicherung sozialversicherungIst = netoIst.GetSozialVersicherung(sozVersArt);
			// A missing GehaltPlus or new-bAV entry, or a missing insurance record in it, becomes
			// a null value, which the final AddZeile treats as 0.
			BT_Sozialversicherung sozialversicherungGehaltPlus = (netoGehaltPlus == null) ? null : netoGehaltPlus.GetSozialVersicherung(sozVersArt);
			BT_Sozialversicherung sozialversicherungNeueBav = (netoNeueBav == null) ? null : netoNeueBav.GetSozialVersicherung(sozVersArt);

			BT_Zeile zeile = null;
			if ((sozialversicherungIst != null) && (sozialversicherungIst.ANBeitrag ?? 0.0m) > 0.0m)
			{
				String labelText;
				switch (sozVersArt)
				{
					case BT_ST_SozialversicherungArt.Rente: { labelText = "Rentenversicherung"; break; }
					case BT_ST_SozialversicherungArt.Arbeitslos: { labelText = "Arbeitslosenversicherung"; break; }
					case BT_ST_SozialversicherungArt.Krankheit: { labelText = "Krankenversicherung"; break; }
					case BT_ST_SozialversicherungArt.Pflege: { labelText = "Pflegeversicherung"; break; }
					// Types other than the four listed get an empty label.
					default: { labelText = ""; break; }
				}
				zeile = AddZeile(tab, analyseHelper, labelText, sozialversicherungIst.ANBeitrag, ((sozialversicherungGehaltPlus != null) ? sozialversicherungGehaltPlus.ANBeitrag : null), ((sozialversicherungNeueBav != null) ? sozialversicherungNeueBav.ANBeitrag : null), mitEur);
			}
			return zeile;
		}
		/// <summary>
		/// Variant for non-nullable getters. The getter runs only on entries that exist. Without an
		/// Ist entry, no row is added and null is returned; missing comparison entries become null
		/// values.
		/// </summary>
		private static BT_Zeile AddZeile(BT_Tabelle tab, BT_BavAnalyseHelper analyseHelper, String labelText, Func<BT_Verlaufseintrag, Decimal> getWert, bool mitEur)
		{
			if (tab == null)
			{
				throw new ArgumentNullException("tab", "interner Fehler: BT_BavOF.AddSozVersZeile(..) benötigt gültiges Tabellen-Objekt");
			}
			if (analyseHelper == null)
			{
				throw new ArgumentNullException("analyseHelper", "interner Fehler: BT_BavOF.AddSozVersZeile(..) benötigt gültiges Analyse-Helper-Objekt");
			}
			BT_Verlaufseintrag netoIst = analyseHelper.NettoIst;
			BT_Verlaufseintrag netoGehaltPlus = analyseHelper.NettoGehaltPlus;
			BT_Verlaufseintrag netoNeueBav = analyseHelper.NettoNeueBav;

			BT_Zeile zeile = null;
			if (netoIst != null)
			{
				Decimal wertIst = getWert(netoIst);
				Decimal? wertNeueBav = (netoNeueBav != null) ? getWert(netoNeueBav) : null;
				Decimal? wertGehaltPlus = (netoGehaltPlus != null) ? getWert(netoGehaltPlus) : null;
				zeile = AddZeile(tab, analyseHelper, labelText, wertIst, wertGehaltPlus, wertNeueBav, mitEur);
			}

			return zeile;
		}
		/// <summary>
		/// Same as the previous overload, but the getter may itself return null, including for the
		/// Ist entry.
		/// </summary>
		private static BT_Zeile AddZeile(BT_Tabelle tab, BT_BavAnalyseHelper analyseHelper, String labelText, Func<BT_Verlaufseintrag, Decimal?> getWert, bool mitEur)
		{
			if (tab == null)
			{
				throw new ArgumentNullException("tab", "interner Fehler: BT_BavOF.AddSozVersZeile(..) benötigt gültiges Tabellen-Objekt");
			}
			if (analyseHelper == null)
			{
				throw new ArgumentNullException("analyseHelper", "interner Fehler: BT_BavOF.AddSozVersZeile(..) benötigt gültiges Analyse-Helper-Objekt");
			}
			BT_Verlaufseintrag netoIst = analyseHelper.NettoIst;
			BT_Verlaufseintrag netoGehaltPlus = analyseHelper.NettoGehaltPlus;
			BT_Verlaufseintrag netoNeueBav = analyseHelper.NettoNeueBav;

			BT_Zeile zeile = null;
			if (netoIst != null)
			{
				Decimal? wertIst = getWert(netoIst);
				Decimal? wertNeueBav = (netoNeueBav != null) ? getWert(netoNeueBav) : null;
				Decimal? wertGehaltPlus = (netoGehaltPlus != null) ? getWert(netoGehaltPlus) : null;
				zeile = AddZeile(tab, analyseHelper, labelText, wertIst, wertGehaltPlus, wertNeueBav, mitEur);
			}

			return zeile;
		}
		/// <summary>
		/// Variant for values that depend on both the helper and the scenario. The getter is called
		/// for Ist, Bav and GehaltPlus every time, whether or not the matching history entry
		/// exists, so it must cope with missing entries itself.
		/// </summary>
		private static BT_Zeile AddZeile(BT_Tabelle tab, BT_BavAnalyseHelper analyseHelper, String labelText, Func<BT_BavAnalyseHelper, BT_BavAnalyseHelper.BT_VorNach, Decimal?> getWert, bool mitEur)
		{
			if (tab == null)
			{
				throw new ArgumentNullException("tab", "interner Fehler: BT_BavOF.AddSozVersZeile(..) benötigt gültiges Tabellen-Objekt");
			}
			if (analyseHelper == null)
			{
				throw new ArgumentNullException("analyseHelper", "interner Fehler: BT_BavOF.AddSozVersZeile(..) benötigt gültiges Analyse-Helper-Objekt");
			}

			Decimal? ist = getWert(analyseHelper, BT_BavAnalyseHelper.BT_VorNach.Ist);
			Decimal? neueBav = getWert(analyseHelper, BT_BavAnalyseHelper.BT_VorNach.Bav);
			Decimal? gehaltPlus = getWert(analyseHelper, BT_BavAnalyseHelper.BT_VorNach.GehaltPlus);
			return AddZeile(tab, analyseHelper, labelText, ist, gehaltPlus, neueBav, mitEur);
		}
		/// <summary>
		/// Adds a row only when at least one value is non-zero, with null counted as 0. The column
		/// count follows which history entries exist, not which values are null.
		/// </summary>
		private static BT_Zeile AddZeile(BT_Tabelle tab, BT_BavAnalyseHelper analyseHelper, String labelText, Decimal? wertIst, Decimal? wertGehaltPlus, Decimal? wertNeueBav, bool mitEur)
		{
			BT_Zeile zeile = null;
			// Example: Ist 0, GehaltPlus null and NeueBav 0 add no row. Ist 0 and NeueBav 15 add a
			// row even though the Ist value is 0.
			if (((wertIst ?? 0.0m) != 0.0m) ||
				((wertNeueBav ?? 0.0m) != 0.0m) ||
				((wertGehaltPlus ?? 0.0m) != 0.0m))
			{
				// No new-bAV entry gives one column, Ist. No GehaltPlus entry gives two columns,
				// Ist and NeueBav. Otherwise there are three columns in the order Ist, GehaltPlus,
				// NeueBav. Values are shown with two decimals and an EUR unit when mitEur is set.
				if (analyseHelper.NettoNeueBav == null)
				{
					zeile = BT_BildschirmausgabeFabrik.Zeile(labelText, new Decimal[] { wertIst ?? 0 }, 2, mitEur);
				}
				else if ((analyseHelper.NettoGehaltPlus == null))
				{
					zeile = BT_BildschirmausgabeFabrik.Zeile(labelText, new Decimal[] { wertIst ?? 0, wertNeueBav ?? 0 }, 2, mitEur);
				}
				else
				{
					zeile = BT_BildschirmausgabeFabrik.Zeile(labelText, new Decimal[] { wertIst ?? 0, wertGehaltPlus ?? 0, wertNeueBav ?? 0 }, 2, mitEur);
				}
				tab.AddZeile(zeile);
			}
			return zeile;
		}
		#endregion


		///<summary>
		/// Gibt die für die Sparte spezifischen Angebotserfassungsfelder als StandardGruppe zurück.
		/// - Holt/berechnet die für die Sparte relevanten Werte.
		/// - Stellt diese Werte im Datenmodell zur Verfuegung.
		/// - Erstellt die Erfassungsfelder.
		///</summary>
		public List<BT_ErfassungsfeldInfo> HoleAngebotErfassungsfelder(bool pruefen)
		{
			// Without a bAV product, the caller gets a single error field instead of the groups.
			BT_Produkt lebenProdukt = base.BavProdukt();
			if (lebenProdukt == null)
			{
				return new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo() { Schluessel = "FehlerAufAngebot", AnzeigeText = "Es ist ein interner Fehler aufgetreten." } };
			}

			BT_Elementarprodukt hauptVersicherung = lebenProdukt.GetHauptVersicherung();
			// The insured person is dereferenced below to find the employer. The co-insured person
			// only decides how the address group is laid out.
			BT_Person versPerson = hauptVersicherung.GetVersichertePerson(this.PartnerListe);
			BT_Person mitVersPers = hauptVersicherung.GetMitVersichertePerson(this.PartnerListe);

			List<BT_ErfassungsfeldInfo> gruppen = new List<BT_ErfassungsfeldInfo>();
			List<BT_ErfassungsfeldInfo> fehlermeldungsinfo;
			// If the calculation needed here reports errors, its single error field is returned in
			// place of the groups.
			if (!RechneBeiBedarf(lebenProdukt, out fehlermeldungsinfo))
			{
				return fehlermeldungsinfo;
			}

			base.SetzeArbeitgeberUndVersicherungsnehmer();
			// Uses the first employer linked to the insured person's partner ID, or null if none
			// is linked.
			BT_Partner arbeitgeber = (this.Daten.GetArbeitgeber(versPerson.PartnerID)).FirstOrDefault();
			BerichtigeLangenNamen(arbeitgeber);


			// The address group comes first, then the output selection, then the developer-view
			// buttons.
			gruppen.Add(GetGruppeAnschriften(mitVersPers != null));
			gruppen.Add(GetGruppeSeitenauswahl(pruefen));
			this.BLLebenOF.FuegeEntwicklersichtButtonsFuerAusgabeReiterHinzu(gruppen);
			return gruppen;
		}
		/// <summary>
		/// Calculates offer and tax only when the product has no history entries yet and this is
		/// not an Auslagerung. In every other case it returns true without calculating. meldungen
		/// stays null unless an error is reported.
		/// </summary>
		private bool RechneBeiBedarf(BT_Produkt produkt, out List<BT_ErfassungsfeldInfo> meldungen)
		{
			meldungen = null;
			if (!produkt.Verlauf.Any() && !this.IstAuslagerung)
			{
				List<IBT_Meldung> rechenMeldungen;
				List<IBT_Meldung> steuerMeldungen;
				base.RechneAngebotUndSteuer(out rechenMeldungen, out steuerMeldungen);
				if (rechenMeldungen.HatFehler() || steuerMeldungen.HatFehler())
				{
					BT_ErfassungsfeldInfo feldInfo = new BT_ErfassungsfeldInfo() { Schluessel = "FehlerInRechnungAufAngebot", AnzeigeText = "Es ist ein Fehler in der Angebotsberechnung aufgetreten. Bitte gehen Sie zurück auf die Versorgungsseite und klicken sich mit \"Weiter\" durch das Programm." };
					meldungen = new List<BT_ErfassungsfeldInfo> { feldInfo };
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Builds the "offer with customer address" group from the BAV customer-data groups of the
		/// application logic, with every field made optional.
		/// </summary>
		private BT_ErfassungsfeldInfo GetGruppeAnschriften(bool hatMvp)
		{
			BT_ErfassungsfeldInfo anschriftenGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Angebot mit Kundenanschrift");

			// The application object works on the same Daten instance as this class.
			BT_BLAntragOF antragOF = new BT_BLAntragOF() { Daten = this.Daten };
			antragOF.AllgemeinOF.getVersicherungstype(BT_ST_Sparte.BAV);
			var anschriftenGruppen = antragOF.GetAllgAntragKundendatenErfassungsfeldInfo(BT_ST_Sparte.BAV, false, false);
			foreach (var gruppe in anschriftenGruppen)
			{
				gruppe.SetPflichtfeldFuerAlle(false);
			}
			if (anschriftenGruppen.Count > 0)
			{
				anschriftenGruppe.Add(anschriftenGruppen[0]);
			}
			// With a co-insured person, the second group's children are placed directly under this
			// group, and that group's first two children are relabelled for employee and survivor.
			// This indexing requires at least two children. Without a co-insured person, the
			// second group is added as a whole.
			if (anschriftenGruppen.Count > 1)
			{
				if (hatMvp)
				{
					anschriftenGruppe.KindInfos.AddRange(anschriftenGruppen[1].KindInfos);
					anschriftenGruppen[1].KindInfos[0].AnzeigeText = "Arbeitnehmerdaten (Versicherte Person)";
					anschriftenGruppen[1].KindInfos[1].AnzeigeText = "Daten der/s Hinterbliebenen (Mitversicherte Person)";
				}
				else
				{
					anschriftenGruppe.Add(anschriftenGruppen[1]);
				}
			}
			return anschriftenGruppe;
		}

		/// <summary>
		/// Builds the output-selection group. It holds the output-scope field and the individual
		/// page-selection fields, then the selection conditions, the optional developer-view field
		/// and the encryption fields.
		/// </summary>
		private BT_ErfassungsfeldInfo GetGruppeSeitenauswahl(bool pruefen)
		{
			BT_ErfassungsfeldInfo gruppeAngebotsausgabe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotsausgabe", "Angebotsausgabe");
			gruppeAngebotsausgabe.AddKennzeichen(BT_Kennzeichen.IstSeitenButton);

			var efiAusg = this.GetEfiUmfangAusgabe(true);

			// The scope field reads and writes its value through the offer getter and setter of
			// BLLebenOF.
			efiAusg.AddTo(gruppeAngebotsausgabe, this.Daten, this.BLLebenOF.GetWertAngebotObj, this.BLLebenOF.SetWertAngebotObj);

			foreach (var seitenAuswahlErfassungsfeldInfo in this.HoleIndividuelleSeitenauswahlErfassungsfelder())
			{
				gruppeAngebotsausgabe.Add(seitenAuswahlErfassungsfeldInfo);

				//Abhängige Felder ausblenden wenn nicht "IndividuellerUmfng" gewählt ist (also auf Hardcoden ausgabefähig)
				if (this.Daten.Dokumentenauswahl != BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
				{
					seitenAuswahlErfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
				}
			}


			// Both condition methods are called only after all page fields are in the group.
			BT_BasisOF.FuegeBedingungenFuerSeitenauswahlHinzu(gruppeAngebotsausgabe);
			BT_BasisOF.FuegeBedingungenFuerUmfangDesAngebotsHinzu(gruppeAngebotsausgabe, this.Daten);

			//Entwicklersicht Dokumentenanforderung, liefert null falls Feldname im Sparten- oder Zentralprojekt nicht im Parameter Entwicklermodus_Ausgabe gefunden wurde.
			var tmp = this.BLLebenOF.GetEntwicklersichtDokAnfFuerAusgabeReiter(this.TAA);
			if (tmp != null)
			{
				gruppeAngebotsausgabe.Add(tmp);
			}

			// The encryption fields for the VVG e-mail partner are added to the same group, and
			// pruefen is passed on.
			this.BasisOF.GetGruppeAusgabeVerschluesseln(this.VvgEmailPartner, this.Antrag, pruefen, gruppeAngebotsausgabe);

			return gruppeAngebotsausgabe;
		}
	}
}
