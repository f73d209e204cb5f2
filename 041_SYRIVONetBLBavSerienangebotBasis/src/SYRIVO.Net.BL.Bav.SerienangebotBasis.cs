/*
 * Turns one application (BT_Antrag) into semicolon-separated CSV text. The abstract base resolves
 * the first sales product's product that carries BAV data, that product's main insurance (hv) and
 * the matching insured and co-insured persons. Subclasses supply the column count, a header per
 * index, a value per header text, and fixed head and foot lines. Headers are built first and then
 * used as keys to fetch values, so both sides must use identical strings. BT_Listenanmeldung
 * supplies 16 person and contribution columns, a 34-line head built from contract, intermediary
 * and product data, and a signature footer.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using System.IO;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BavBasis;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
	/// <summary>
	/// Base for CSV exports: subclasses provide AnzahlEintraege, Ueberschrift, GetWert, CSVKopf and
	/// CSVFuss, and callers read the rows through the public properties and methods here.
	/// </summary>
	public abstract class BT_Ausgabe 
	{
		/// <summary>
		/// Both arrays are sized AnzahlEintraege in the constructor and are filled lazily by the
		/// Ueberschriften and Ergebnisse getters.
		/// </summary>
		protected string[] ueberschriften;
		protected string[] ergebnisse;

		protected abstract int AnzahlEintraege { get; }
		public abstract string[] CSVKopf { get; }
		public abstract string[] CSVFuss { get; }
		protected BT_Antrag Antrag { get; set; }
		protected abstract string Ueberschrift(int index);
		protected abstract string GetWert(string spaltenname);
		protected SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt;
		protected SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hv;
		protected SYRIVO.Net.DM.Bipro.Partner.BT_Person vp;
		protected SYRIVO.Net.DM.Bipro.Partner.BT_Person mvp;
		private bool ueberschriftenGesetzt;
		private bool ergebnisseGesetzt;
		/// <summary>
		/// Never assigned in this class, so it stays 0 and the header reset in Ueberschriften fires
		/// whenever AnzahlEintraege is positive.
		/// </summary>
		private int bisherigeAnzahlEintraege;
		/// <summary>
		/// How many output lines one set of results spans; above 1, each value is split on ';' and
		/// part n goes to line n.
		/// </summary>
		protected virtual int AnzahlErgebnisZeilen
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// AnzahlEintraege is read at the end of this constructor, so a subclass must return it
		/// without relying on its own constructor having run, as BT_Listenanmeldung does with a
		/// constant.
		/// </summary>
		protected BT_Ausgabe(BT_Antrag antrag)
		{
			this.Antrag = antrag;
			if (Antrag.Verkaufsprodukt != null && Antrag.Verkaufsprodukt.Count > 0)
			{
				var vp = Antrag.Verkaufsprodukt.First();
				if (vp.Produkt != null && vp.Produkt.Count > 0)
				{
					// First throws if no BT_Produkt with BAV data exists, so such an application
					// cannot be exported.
					produkt = vp.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().First(x => x.BAV != null);

					if (produkt.Elementarprodukt != null && produkt.Elementarprodukt.Count > 0)
					{
						hv = produkt.GetHauptVersicherung();
					}

					if (hv != null)
					{
						// vp stays null if no partner has the insured person's PartnerID or that
						// partner is not a BT_Person; GetWert in BT_Listenanmeldung dereferences
						// vp without a check.
						this.vp = Antrag.Partner.FirstOrDefault(x => x.PartnerID == hv.VersichertePerson.PartnerID) as BT_Person;
						if (hv.MitversichertePerson != null)
						{
							this.mvp = Antrag.Partner.FirstOrDefault(x => x.PartnerID == hv.MitversichertePerson.PartnerID) as BT_Person;
						}
					}
				}
			}

			ueberschriften = new string[AnzahlEintraege];
			ergebnisse = new string[AnzahlEintraege];
		}

		// Liefert CSV-Zeile mit überschriften zurück, trennt einträge mit einem ";"
		public String UeberschriftenCSVZeile()
		{
			string returnString = string.Empty;

			// Joins all but the last header with ';' and then appends the last one, so there is no
			// trailing separator; an empty array yields an empty string.
			for(int i = 0; i < Ueberschriften.Length - 1; i++)
			{
				returnString += Ueberschriften[i] + ";";
			}
			if (Ueberschriften.Length != 0)
			{
				returnString += Ueberschriften[Ueberschriften.Length - 1];
			}

			return returnString;
		}

		// Liefert CSV-Zeile mit ergebnissen zurück, trennt einträge mit einem ";"
		public String ErgebnisseCSVZeile()
		{
			string returnString = string.Empty;
			if (AnzahlErgebnisZeilen > 1)
			{
				string[][] ergebnisStringArrays = new string[AnzahlErgebnisZeilen][];
				string[] ergebnisString;

				for (int i = 0; i < AnzahlErgebnisZeilen; i++)
				{
					ergebnisStringArrays[i] = new string[Ergebnisse.Length];
				}

				// A null value gives zero parts, leaving that column empty on every line.
				for (int i = 0; i < Ergebnisse.Length; i++)
				{
					if (Ergebnisse[i] == null)
					{
						ergebnisString = new string[0];
					}
					else
					{
						ergebnisString = Ergebnisse[i].Split(new char[] { ';' });
					}
					// Expects no value to hold more parts than AnzahlErgebnisZeilen, since j
					// indexes the line array directly.
					for(int j = 0; j < ergebnisString.Length; j++)
					{
						ergebnisStringArrays[j][i] = ergebnisString[j];
					}
				}

				// Each line ends with '\n', including the last one, unlike the single-line branch.
				for (int i = 0; i < AnzahlErgebnisZeilen; i++)
				{
					for (int j = 0; j < Ergebnisse.Length - 1; j++)
					{
						returnString += ergebnisStringArrays[i][j] + ";";
					}
					returnString += ergebnisStringArrays[i][Ergebnisse.Length - 1] + '\n';
				}
			}
			else
			{
				// Single-line case: plain join with ';' and no line break; the last element is
				// read directly, so at least one entry is required.
				for (int i = 0; i < Ergebnisse.Length - 1; i++)
				{
					returnString += Ergebnisse[i] + ";";
				}
				returnString += Ergebnisse[ergebnisse.Length - 1];
			}

			return returnString;
		}

		// Getter für Überschriften
		public string[] Ueberschriften
		{
			get
			{
				// wenn von gut belieferten Headern auf schlecht belieferte zurück
				// gegangen wurde, werden die Überschriften nochmal angepasst.
				if (bisherigeAnzahlEintraege < AnzahlEintraege)
				{
					// Forces ueberschriftenSetzen to run again, so headers are recomputed from
					// Ueberschrift(i) on this access.
					ueberschriftenGesetzt = false;
				}

				// prüft, ob die Überschriften gesetzt sind, und setzt sie, falls sie noch nicht gesetzt sind.
				if (!ueberschriftenGesetzt)
				{
					ueberschriftenSetzen();
					ueberschriftenGesetzt = true;
				}
				return ueberschriften;
			}
		}
		// Getter für Ergebnisse
		public string[] Ergebnisse
		{
			get
			{
				// prüft, ob die Ergebnisse bestückt sind, und bestückt sie, falls sie nicht bestückt sind.
				if (!ergebnisseGesetzt)
				{
					// ergebnisseBestuecken reads Ueberschriften, so headers are always resolved
					// before values.
					ergebnisseBestuecken();
					ueberschriftenGesetzt = true;
				}
				return ergebnisse;
			}

		}

		// fragt für jeden Index die Überschrift ab und setzt sie in die Liste
		private void ueberschriftenSetzen()
		{
			for (int i = 0; i < AnzahlEintraege; i++)
			{
				ueberschriften[i] = Ueberschrift(i);
			}
		}

		private void ergebnisseBestuecken()
		{
			for (int i = 0; i < AnzahlEintraege; i++)
			{
				// Values are looked up by header text rather than index, so GetWert must recognise
				// exactly the strings Ueberschrift returns.
				ergebnisse[i] = GetWert(Ueberschriften[i]);
			}
		}

		/// <summary>
		/// Assembles the whole file: head lines, one header row, each result row from werte, then
		/// foot lines, all separated by "\r\n". Each werte[g] and ueberschriften must be non-empty
		/// and every cell non-null, since Max, the last-index access and Split depend on that.
		/// </summary>
		public string erzeugeCSV(string[] ueberschriften, string[][] werte)
		{
			string csv = string.Empty;

			string[] csvKopf = CSVKopf;
			string[] csvFuss = CSVFuss;

			for (int i = 0; i < csvKopf.Length; i++)
			{
				csv += csvKopf[i] + "\r\n";
			}

			// This parameter shadows the ueberschriften field; the header row comes from the
			// caller's array.
			for (int i = 0; i < ueberschriften.Length - 1; i++)
			{
				csv += ueberschriften[i] + ";";
			}
			csv += ueberschriften[ueberschriften.Length - 1] + "\r\n";

			// für jede Zeile in serienangebot
			for (int g = 0; g < werte.Length; g++)
			{
				// speichert die werte in Form einer ausgesplitteten csv im Stringarray werteTeile
				string[][] werteTeile = new string[werte[g].Length][];

				// es müssen mehrere werteTeile angelegt werden, da die Werte nicht unbedingt die gleiche Länge haben
				for (int i = 0; i < werteTeile.Length; i++)
				{
					// A cell holding ';' becomes several parts that are written on consecutive
					// lines in the same column. Example: {"1","a;b"} gives "1;a" and then ";b".
					werteTeile[i] = werte[g][i].Split(new char[] { ';' });
				}

				// geht die einzelnen Stellen durch
				for (int i = 0; i < werteTeile.Max(x => x.Length); i++)
				{
					// geht die Werte durch
					for (int j = 0; j < werteTeile.Length - 1; j++)
					{
						// prüft, ob der Wert an der gewünschten Stelle vorhanden ist, falls nicht, wird nur ein Semikolon angefügt (für die leere Spalte)
						if (i < werteTeile[j].Length)
						{
							csv += werteTeile[j][i];
						}
						// The separator is written even when the part is missing, keeping later
						// columns aligned.
						csv += ";";
					}

					// prüft, ob der Wert an der gewünschten Stelle vorhanden ist, falls nicht, wird nur ein \r\n angefügt (für die leere Spalte)
					if (i < werteTeile[werteTeile.Length - 1].Length)
					{
						csv += werteTeile[werteTeile.Length - 1][i];
					}
					csv += "\r\n";
				}
				// With multi-line results a blank line follows each row group to separate
				// applicants.
				if (AnzahlErgebnisZeilen > 1)
				{
					csv += "\r\n";
				}
			}

			for (int i = 0; i < csvFuss.Length; i++)
			{
				csv += csvFuss[i] + "\r\n";
			}

			// Also drops the "\r\n" after the last foot line; with no foot lines it removes the
			// one after the last data line.
			return csv.Substring(0, csv.Length - 2);	// es soll nicht der letzte Zeilenumbruch angehangen werden
		}
	}

	/// <summary>
	/// Uses one result line per application, since AnzahlErgebnisZeilen is not overridden.
	/// </summary>
	public class BT_Listenanmeldung : BT_Ausgabe
	{
		/// <summary>
		/// These strings serve both as the column header text and as the case labels in GetWert.
		/// </summary>
		private const string	LFD_NR = "Pos.",
								NAME = "Nachname, Titel",
								VORNAME = "Vorname",
								STARSSE_HAUSNR = "Straße, Hausnr.",
								PLZ = "PLZ",
								WOHNORT = "Wohnort",
								GEBURTSDATUM = "Geburtsdatum",
								GESCHLECHT = "m / w",
								BETRIEBSEINTRITT = "Betriebseintritt",
								ENTGELDUMWANDLUNG = "Entgeltumwandlung:",
								GESAMTBEITRAG = "Gesamtbeitrag gem. Zahlweise  in EUR",
								VERSBEGINN = "Versicherungsbeginn",
								BERUF = "Beruf (Tätigkeit)",
								RENTENBEGINN = "Rentenbeginn",
								ARBEITGEBERANTEIL = "Arbeitgeberanteil in EUR",
								GARANTIEWERTE = "Garantiewerte in EUR Variante A: Versicherungssumme (LV/RLV) Variante B: Jahresrente (Rente/IBU/SBU)";

		/// <summary>
		/// Must match the highest index handled in Ueberschrift plus one; a larger value would
		/// produce null headers.
		/// </summary>
		protected override int AnzahlEintraege
		{
			get
			{
				return 16;
			}
		}


		public BT_Listenanmeldung(BT_Antrag antrag) : base(antrag) { }

		/// <summary>
		/// Returns 34 lines; embedded ';' push labels and values into later CSV columns, and empty
		/// strings become blank lines.
		/// </summary>
		public override string[] CSVKopf
		{
			get
			{
				string help = string.Empty;
				string[] csvKopf = new string[34];
				csvKopf[0] = "Listenanmeldung";
				csvKopf[1] = "";
				csvKopf[2] = "";
				// Picks the first partner with any relation of type Arbeitgeber_19; without one
				// the company cell stays empty.
				BT_Partner agg = Antrag.Partner.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19));
				csvKopf[3] = "Firma:;";
				if (agg != null)
				{
					csvKopf[3] += agg.Name;
				}
				csvKopf[4] = "";
				csvKopf[5] = "Vertragsnummer:;;";
				if (Antrag.Vertragsnummer != null)
				{
					if (Antrag.Vertragsnummer.Versicherungsscheinnummer != null)
					{
						csvKopf[5] += Antrag.Vertragsnummer.Versicherungsscheinnummer;
					}
				}
				// The payment method text is written only for Einzugsermaechtigung_4; any other or
				// missing value leaves the cell empty.
				csvKopf[5] = csvKopf[5] + ";;Zahlweg:;";
				if (Antrag.Zahlungsart != null)
				{
					if (Antrag.Zahlungsart == BT_ST_Zahlungsart.Einzugsermaechtigung_4)
					{
						csvKopf[5] += "Lastschrift";
					}
				}
				csvKopf[6] = "";
				BT_Vermittler vermittler = Antrag.Vermittler.FirstOrDefault();
				csvKopf[7] = "Abschlussstelle:;;";
				if (vermittler != null)
				{
					if (vermittler.VermittlernummerVU != null)
					{
						csvKopf[7] += vermittler.VermittlernummerVU;
					}
					csvKopf[7] += ";Betreuungsstelle:;;";
					if (vermittler.Niederlassungsdaten != null)
					{
						if (vermittler.Niederlassungsdaten.Betreuung != null)
						{
							csvKopf[7] += vermittler.Niederlassungsdaten.Betreuung;
						}
						csvKopf[7] += ";Inkassostelle:;;";
						if (vermittler.Niederlassungsdaten.Inkasso != null)
						{
							csvKopf[7] += vermittler.Niederlassungsdaten.Inkasso;
						}
						csvKopf[7] += ";Auswerter:;";
						if (vermittler.Niederlassungsdaten.Auswerter != null)
						{
							csvKopf[7] += vermittler.Niederlassungsdaten.Auswerter;
						}
					}
					else
					{
						// Keeps the remaining labels in place when no branch data exist, with
						// empty values.
						csvKopf[7] += ";Inkassostelle:;;;Auswerter:";
					}
				}
				csvKopf[8] = "";
				csvKopf[9] = "";
				// produkt and hv are dereferenced without checks here, so the head requires the
				// constructor to have resolved both.
				csvKopf[10] = "Durchführungsweg:;;;;" + produkt.BAV.Durchfuehrungsweg;

				csvKopf[11] = "Tarif:;;;;" +  produkt.Bezeichnung;

				// Only the first Dynamik entry is used; its value is printed with " %", otherwise
				// "keine".
				if (hv.Dynamik.Count > 0)
				{
					if (hv.Dynamik.First().Wert != null)
					{
						help = hv.Dynamik.First().Wert.Value + " %";
					}
					else
					{
						help = "keine";
					}
				}
				else
				{
					help = "keine";
				}
				csvKopf[12] = "Garantierte Rentensteigerung (bei D-Tarifen):;;;;" + help;

				// A missing guarantee period prints as 0.
				csvKopf[13] = "Rentengarantiezeit in Jahren:;;;;" + (hv.GetRentengarantiezeitInJahren() ?? 0);

				csvKopf[14] = "Investmentanlage (bei Fondstarif bzw. Investbonus):";

				csvKopf[15] = "Zahlweise:;;;;" + BT_EnumToString.Zahlweise(produkt.GewuenschteZahlungsweise);

				csvKopf[16] = "Überschussverwendung Hauptversicherung:;;;;";
				BT_UeberschussInfo info = null;
				// info is reset before line 17, so line 17 stays empty when there is no
				// post-benefit surplus use.
				if (hv.UeberschussverwendungVorLeistung != null)
				{
					info = BT_UeberschussInfo.Create(hv);
				}
				if (info != null)
				{
					csvKopf[16] += info.Text;
				}

				csvKopf[17] = "Überschussverwendung nach Rentenbeginn:;;;;";
				info = null;
				if (hv.UeberschussverwendungNachLeistung != null)
				{
					info = BT_UeberschussInfo.Create(hv, true);
				}
				if (info != null)
				{
					csvKopf[17] += info.Text;
				}

				// Looks only at the first fund portfolio and its first share marked as guarantee
				// fund; otherwise "keiner".
				BT_FondsPortfolio portfolio = hv.FondsPortfolio.FirstOrDefault();
				BT_FondsAnteil gf = null;
				if (portfolio != null)
				{
					gf = portfolio.FondsAnteil.FirstOrDefault(x => x.Garantiefonds == true);
				}

				if (gf != null)
				{
					help = gf.Bezeichnung;
				}
				else
				{
					help = "keiner";
				}
				csvKopf[18] = "Garantiefonds:;;;;" + help;

				decimal? wws = hv.GetWertsicherung();

				if (wws != null)
				{
					help = wws.ToString();
				}
				else
				{
					help = "keine";
				}
				csvKopf[19] = "Wertsicherung:;;;;" + help;

				if (hv.IstLifeCycleModell())
				{
					help = "Ja";
				}
				else
				{
					help = "Nein";
				}
				csvKopf[20] = "Life-Cycle-Modell:;;;;" + help;

				if (hv.IstRebalancing())
				{
					help = "Ja";
				}
				else
				{
					help = "Nein";
				}
				csvKopf[21] = "Rebalancing:;;;;" + help;

				help = BT_RentenbeginnInfo.CreateSchluessel(hv);
				csvKopf[22] = "Rentenbeginn-Modus:;;;;" + help;
				csvKopf[23] = "Endalter:;;;;" + hv.Endalter;
				csvKopf[24] = "";
				csvKopf[25] = "";
				csvKopf[26] = "Arbeitsrechtliche Gestaltung der Versorungszusage:";

				csvKopf[27] = "Finanzierungsform:";

				csvKopf[28] = "";
				csvKopf[29] = "Bezugsrechte";
				csvKopf[30] = ENTGELDUMWANDLUNG;
				csvKopf[31] = "Bezugsrecht für Arbeitgeberbeitrag:";

				csvKopf[32] = "";
				csvKopf[33] = "";

				return csvKopf;
			}
		}

		/// <summary>
		/// Fixed footer with two signature blocks separated by ';' into columns.
		/// </summary>
		public override string[] CSVFuss
		{
			get
			{
				return new[] 
				{
					"",
					"Ort, Datum;;;Firmenstempel und Unterschrift Arbeitgeber",
					"",
					"",
					"",
					"",
					"____________________;;______________________________",
					"Der Arbeitgeber bestätigt die Verbraucherinformationen gemäß der Informationspflichten nach § 7 des Versicherungsvertragsgesetzes (VVG) vollständig erhalten zu haben.",
					"",
					"Ort, Datum;;;Firmenstempel und Unterschrift Arbeitgeber",
					"",
					"",
					"",
					"",
					"____________________;;______________________________",
					"Stand 01.01.2015"
				};
			}
		}

		/// <summary>
		/// Defines column order; indexes outside 0–15 return null.
		/// </summary>
		protected override string Ueberschrift(int index)
		{
			switch (index)
			{
				case (0):
					return LFD_NR;
				case (1):
					return NAME;
				case (2):
					return VORNAME;
				case (3):
					return STARSSE_HAUSNR;
				case (4):
					return PLZ;
				case (5):
					return WOHNORT;
				case (6):
					return GEBURTSDATUM;
				case (7):
					return GESCHLECHT;
				case (8):
					return BETRIEBSEINTRITT;
				case (9):
					return ENTGELDUMWANDLUNG;
				case (10):
					return GESAMTBEITRAG;
				case (11):
					return VERSBEGINN;
				case (12):
					return BERUF;
				case (13):
					return RENTENBEGINN;
				case (14):
					return ARBEITGEBERANTEIL;
				case (15):
					return GARANTIEWERTE;
				default:
					return null;
			}
		}

		// prüft beim übergebenen Spaltennamen, welche informationen ausgegeben werden müssen, und greift darauf zu.
		protected override string GetWert(string spaltenname)
		{
			// Switches on header text, so renaming a constant changes both the header and the
			// lookup together; unknown names give an empty string.
			switch (spaltenname)
			{
				// The position column is always left blank.
				case (LFD_NR):
					return string.Empty;
				case (NAME):
					if (vp.Titel != null)
					{
						return vp.Name + ", " + vp.Titel;
					}
					else
					{
						return vp.Name;
					}
				case (VORNAME):
					return vp.Vorname;
				case (STARSSE_HAUSNR):
					// Address columns use only the first address and return empty when there is
					// none.
					if (vp.Anschrift.Count > 0)
					{
						return vp.Anschrift.First().Strasse + " " + vp.Anschrift.First().Hausnummer;
					}
					else
					{
						return string.Empty;
					}
				case (PLZ):
					if (vp.Anschrift.Count > 0)
					{
						return vp.Anschrift.First().Postleitzahl;
					}
					else
					{
						return string.Empty;
					}
				case (WOHNORT):
					if (vp.Anschrift.Count > 0)
					{
						return vp.Anschrift.First().Ort;
					}
					else
					{
						return string.Empty;
					}
				case (GEBURTSDATUM):
					return vp.Geburtsdatum_Datum;
				case (GESCHLECHT):
					return BT_Sammlung.StringWertGeschlecht(vp.Geschlecht);
				case (BETRIEBSEINTRITT):
					if (vp.Berufstaetigkeit != null)
					{
						if (vp.Berufstaetigkeit.Betriebseintritt_DateTime.HasValue)
						{
							// Formatted with the current culture's short date pattern.
							return vp.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToShortDateString();
						}
					}
					return string.Empty;
				case (ENTGELDUMWANDLUNG):

					// The employee contribution is shown only when the product reports salary
					// conversion.
					if (produkt.IstEntgeltumwandlungBav())
					{
						var x = produkt.Beitrag.FirstOrDefault(y => y.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
						if (x != null)
						{
							if (x.Betrag.HasValue)
							{
								return x.Betrag.Value.ToString();
							}
						}
					}
					return string.Empty;
				case (GESAMTBEITRAG):
					// The total contribution is the contribution entry of type
					// GesamtbeitragGemaessInkl_01; amounts use decimal ToString in the current
					// culture.
					var y1 = produkt.Beitrag.FirstOrDefault(z => z.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
					if (y1 != null)
					{
						if (y1.Betrag.HasValue)
						{
							return y1.Betrag.Value.ToString();
						}
					}
					return string.Empty;
				case (VERSBEGINN):
					// Requires a start date on the main insurance, since Value throws when it is
					// missing.
					return hv.Beginn_DateTime.Value.ToShortDateString();
				case (BERUF):
					if (vp.Berufstaetigkeit != null)
					{
						return vp.Berufstaetigkeit.Beruf;
					}
					return string.Empty;
				case (RENTENBEGINN):
					return hv.Beginn_DateTime.Value.ToShortDateString();
				case (ARBEITGEBERANTEIL):
					var x1 = produkt.Beitrag.FirstOrDefault(y => y.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
					if (x1 != null)
					{
						if (x1.Betrag.HasValue)
						{
							return x1.Betrag.Value.ToString();
						}
					}
					return string.Empty;
				case (GARANTIEWERTE):
					// Annuity and disability main insurances report the yearly total annuity;
					// capital and death-benefit types report the sum insured; any other type gives
					// an empty cell.
					if (hv is BT_Rente || hv is BT_ArbeitskraftAbsicherung)
					{
						return BT_Sammlung.StringWertVSOL(produkt, BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
					}
					if (hv is BT_KapitalbildendeVersicherung || hv is BT_TodesfallAbsicherung)
					{
						return BT_Sammlung.StringWertVSOL(produkt, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
					}
					return string.Empty;
				default:
					return string.Empty;
			}
		}
	}
}
