/*
 * Loads a fund and depot catalogue from a tab-separated, multi-sheet text (from a cache, or else
 * unpacked from an embedded resource) and answers selection queries for a life-insurance product.
 * The constructor reads the current user's rights and the product's flags first, then parses five
 * sheets in a fixed order into a master depot list, a master fund list and four admission
 * dictionaries keyed by depot number. The public query methods work on that shared state. GetPos
 * picks a column in each depot's admission array, and the user's rights and assigned depots decide
 * which depots and funds are offered as selection entries. BestueckeFondsanteile copies catalogue
 * data such as name, ISIN and performance figures into a portfolio's fund shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using ST = SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using System.Text.RegularExpressions;
using System.Globalization;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Basis.Druck;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// Holds the parsed catalogue for one product and user; the state is filled once in the
	/// constructor and only read afterwards, except where callers change the collections returned
	/// by the properties.
	/// </summary>
	public class BT_FondsInfo : SYRIVO.Net.BL.Basis.BT_InfoBasis
	{

		#region Constructors

		/// <summary>
		/// Both arguments are optional: without a user, every right-based flag is false, and
		/// without a product the fee-tariff and basis/allowance-pension flags stay false, which
		/// narrows the funds admitted while the profi sheet is parsed.
		/// </summary>
		public BT_FondsInfo(BT_Produkt _lebenprodukt = null, IBT_Benutzer _aktuellerBenutzer = null)
		{
			m_fondskategorien = new Dictionary<int, ST.BT_ST_Anlageschwerpunkt?>();
			m_EinzelDachfonds = new Dictionary<int, string[]>();
			m_Depots = new Dictionary<int, string[]>();
			m_VermoegensverwaltungsDepots = new Dictionary<int, string[]>();
			m_Profidepots = new Dictionary<int, string[]>();
			m_kompletteDepotliste = new List<BT_Depot>();
			m_kompletteFondsliste = new List<BT_Fonds>();
			m_fondsInfos = new Dictionary<int, string>();
			m_kategorie = new Dictionary<int, int>();
			m_fondsklasse = new Dictionary<int, int>();
			// The rights are read before FondsDepotsEinlesen runs, because
			// ProfiAuswahlDepotEinlesen uses these flags to decide which funds enter the category
			// dictionary and which SLD flag each fund gets.
			if (_aktuellerBenutzer != null)
			{
				istTelviVia = _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotTelviVia);
				istLORMETROGruppe = _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotWelsaza);
				istDALDAVEL = _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_ProfiDepotQuatania);
			}
			else
			{
				istTelviVia = false;
				istLORMETROGruppe = false;
				istDALDAVEL = false;
			}
			istHonorartarif = false;
			BT_Elementarprodukt mainElement = null;
			// istHonorartarif is taken from the main insurance element only; a product without a
			// main element keeps it false.
			if (_lebenprodukt != null)
			{
				mainElement = _lebenprodukt.GetHauptVersicherung();
				istBasisZulagenRente = _lebenprodukt.IstBasisRenteOderZulagenRente();
				if (mainElement != null)
				{
					istHonorartarif = mainElement.IstHonorartarif();
				}
			}

			// Parsing has to finish before the print number is derived, because the depot lookup
			// below searches the freshly filled master depot list.
			FondsDepotsEinlesen();
			if (mainElement != null)
			{
				BT_FondsPortfolio erstFondsauswahl = mainElement.GetInvestmentanlagePortfolio();
				if (erstFondsauswahl != null)
				{
					if (erstFondsauswahl.Depotnummer.HasValue)
					{
						// The print number is only set when the main element's first portfolio
						// names a depot that survived parsing; otherwise AktuelleDruckstueckNr
						// stays null.
						BT_Depot depot = KompletteDepotliste.Find(_dep => _dep.Depotnummer == erstFondsauswahl.Depotnummer);
						if (depot != null)
						{
							int nummer = depot.Depotnummer;
							// The depot number is zero-padded to six digits, so depot 1234 gives
							// "GNF001234".
							m_aktuelleDruckstueckNr = $"GNF{nummer:d6}";
						}
					}
				}
			}
		}

		#endregion

		#region Fields
		/// <summary>
		/// Column separator inside one row of a sheet.
		/// </summary>
		private const char TrennzeichenFuerSpalte = '\t';
		/// <summary>
		/// Separates the sheets of the catalogue text; index 0 is the overview, and 1 to 4 are
		/// admissions, fund shares, fund master data and profi data.
		/// </summary>
		private const char TrennzeichenFuerBlaetter = '§';
		/// <summary>
		/// Row terminator; because each row ends with it, the last piece after splitting is empty,
		/// which is why every parse loop stops one element early.
		/// </summary>
		private const char ZeilenendeZeichen = '$';
		private bool istTelviVia;
		private bool istLORMETROGruppe;
		private bool istDALDAVEL;
		private bool istBasisZulagenRente;
		private bool istHonorartarif;
		/// <summary>
		/// Set only by the constructor; null when no matching depot is found.
		/// </summary>
		private string m_aktuelleDruckstueckNr;
		/// <summary>
		/// Master depot list built from sheet 0; every other sheet is matched against it by depot
		/// number, and a number that appears twice keeps only its first row.
		/// </summary>
		private List<BT_Depot> m_kompletteDepotliste;
		/// <summary>
		/// Master fund list built from sheet 3, one record per fund number; a later row with the
		/// same number overwrites the fields of the existing record.
		/// </summary>
		private List<BT_Fonds> m_kompletteFondsliste;
		/// <summary>
		/// Fund number to fund name, filled from the first row seen for each number; used by
		/// GetFondsbezeichnungMitFondsklasse.
		/// </summary>
		private Dictionary<int, string> m_fondsInfos;
		/// <summary>
		/// Fund number to the integer category from column 6 of sheet 3, first row wins.
		/// </summary>
		private Dictionary<int, int> m_kategorie;
		/// <summary>
		/// Funds admitted for this user and tariff, mapped to their derived investment focus; the
		/// value is null when the fund had no region or category text.
		/// </summary>
		private Dictionary<int, ST.BT_ST_Anlageschwerpunkt?> m_fondskategorien;
		/// <summary>
		/// Fund number to the risk class from the profi sheet; GetFondsklasse and
		/// FondsklasseKleinerGleich read it.
		/// </summary>
		private Dictionary<int, int> m_fondsklasse;
		/// <summary>
		/// The next four dictionaries map a depot number to its admission array, which GetPos
		/// indexes; each parsed depot lands in exactly one of them.
		/// </summary>
		private Dictionary<int, string[]> m_EinzelDachfonds;
		private Dictionary<int, string[]> m_Depots;
		private Dictionary<int, string[]> m_VermoegensverwaltungsDepots;
		private Dictionary<int, string[]> m_Profidepots;
		#endregion
		#region Private
		/// <summary>
		/// Parst die fünfte Tabellenzeile in die Liste der m_kompletteDepotliste
		/// Setzt dabei die Anzeigenamen der jeweiligen Depots
		/// </summary>
		/// <param name="tabellenBlaetter">Enthält die fondsdepots.xls aus der Excel Importieren als string</param>
		private void ZulaessigkeitenEinlesen(string[] tabellenBlaetter)
		{
			// Reads sheet 1; a row is used only if column 1 parses as an integer and that depot
			// already exists, so UebersichtEinlesen must have run first and closed or expired
			// depots are skipped here too.
			string[] eingabeArray = tabellenBlaetter[1].Split(ZeilenendeZeichen);
			// For a sheet "r1$r2$", Split gives three pieces, and the loop handles r1 and r2 and
			// skips the empty tail.
			for (int i = 0; i < eingabeArray.Length - 1; i++)
			{
				int depotNr;
				string[] spalte = eingabeArray[i].Split(TrennzeichenFuerSpalte);
				string[] zulaessigkeiten = new string[18];
				// Columns used: 1 depot number, 3 display name (written into the master record), 4
				// comma-separated admissions.
				if (int.TryParse(spalte[1], out depotNr) && KompletteDepotliste.Any(_dep => _dep.Depotnummer == depotNr))
				{
					var zuAendernderEintrag = KompletteDepotliste.First(_dep => _dep.Depotnummer == depotNr);
					zuAendernderEintrag.Anzeigename = spalte[3];
					zulaessigkeiten = spalte[4].Split(',');
					// The checks run in this order, so depot 999999 always becomes a profi depot
					// even if it is also Markowitz or has one fund; otherwise Markowitz beats the
					// single-fund rule. A depot number repeated in this sheet makes Dictionary.Add
					// throw.
					if (depotNr == 999999)
					{
						m_Profidepots.Add(depotNr, zulaessigkeiten);
					}
					else if (zuAendernderEintrag.MarkowitzJN)
					{
						m_VermoegensverwaltungsDepots.Add(depotNr, zulaessigkeiten);
					}
					else if (zuAendernderEintrag.Fondsanzahl == 1)
					{
						m_EinzelDachfonds.Add(depotNr, zulaessigkeiten);
					}
					else
					{
						m_Depots.Add(depotNr, zulaessigkeiten);
					}
				}
			}
		}

		/// <summary>
		/// Maps an elementary product to a column index (0 to 13) into the admission arrays read
		/// from column 4 of sheet 1. Each array must have at least index+1 entries, or the lookups
		/// in the selection methods throw.
		/// </summary>
		public static int GetPos(BT_Elementarprodukt _lep)
		{
			bool isFondsprotect = _lep.Produktattribut.Contains(BT_ST_Produktattribut.Fondsprotect);
			bool istJuniorSchutzbrief = _lep.IstJuniorSchutzBriefEinVersorger();
			bool istSchutzbrief = _lep.Produktattribut.Contains(BT_ST_Produktattribut.Schutzbrief);
			// Note the inversion: the flag becomes false when IstFondsgebunden() returns true, so
			// positions 3 and 4 are reached only for elements that are not fund-linked.
			bool istFondsgebundeneVersicherung = true;
			if (_lep.IstFondsgebunden())
			{
				istFondsgebundeneVersicherung = false;
			}

			// Example: no Fondsprotect attribute, not a basis or allowance pension, fund-linked,
			// with the BUZ attribute: the first two tests fail, and BUZ gives pos 2. The same
			// element with Schutzbrief instead gives pos 5.
			int pos = 0;

			if (!isFondsprotect)
			{
				if (_lep.IstZulagenRente() || _lep.IstBasisRente())
				{
					if (istSchutzbrief)
					{
						pos = 11;
					}
					else
					{
						pos = 10;
					}
				}
				else if (istFondsgebundeneVersicherung)
				{
					pos = 3;
				}
				else if (_lep.Produktattribut.Contains(BT_ST_Produktattribut.BUZ))
				{
					pos = 2;
				}
				else if (_lep.Produktattribut.Contains(BT_ST_Produktattribut.Absicherung))
				{
					pos = 8;
				}
				else if (istSchutzbrief)
				{
					pos = 5;
				}
				else if (istJuniorSchutzbrief)
				{
					pos = 1;
				}
				else
				{
					pos = 0;
				}
			}
			else
			{
				// With Fondsprotect, the BUZ, Absicherung and junior tests are not made: a
				// fund-linked element without Schutzbrief always gets pos 7.
				if (_lep.IstZulagenRente() || _lep.IstBasisRente())
				{
					if (istSchutzbrief)
					{
						pos = 12;
					}
					else
					{
						pos = 13;
					}
				}
				else if (istFondsgebundeneVersicherung)
				{
					pos = 4;
				}
				else if (istSchutzbrief)
				{
					pos = 6;
				}
				else
				{
					pos = 7;
				}
			}

			return pos;
		}


		/// <summary>
		/// Parst die sechste Tabellenzeile mit den Fondsanteilen in die m_kompletteDepotliste
		/// </summary>
		/// <param name="tabellenBlaetter">Enthält die fondsdepots.xls aus der Excel Importieren als string</param>
		private void FondsanteileEinlesen(string[] tabellenBlaetter)
		{
			// Reads sheet 2: column 1 depot number, 2 fund name, 3 percentage, 4 FondsSL, 5 fund
			// number; the Int32.Parse calls throw on non-numeric text.
			string[] eingabeArray = tabellenBlaetter[2].Split(ZeilenendeZeichen);
			for (int i = 0; i < eingabeArray.Length - 1; i++)
			{
				string[] spalte = eingabeArray[i].Split(TrennzeichenFuerSpalte);
				// Rows without a depot number are skipped silently.
				if (!String.IsNullOrEmpty(spalte[1]))
				{
					int depotNr = Int32.Parse(spalte[1]);
					// Strips a trailing parenthesis that starts with "vor", so "Fonds X (vorher
					// Y)" becomes "Fonds X " with the space kept.
					string fondsName = Regex.Replace(spalte[2], @"\(vor.*\)$", "");
					int anteil = Int32.Parse(spalte[3]);
					int fondsSL = Int32.Parse(spalte[4]);
					int fondsnr = Int32.Parse(spalte[5]);
					// Shares for unknown depots, for example closed or expired ones, are dropped.
					BT_Depot depot = KompletteDepotliste.FirstOrDefault(_dep => _dep.Depotnummer == depotNr);
					if (depot != null)
					{
						// These are separate BT_Fonds objects holding only number, name, share and
						// FondsSL; the catalogue attributes are copied onto them later in
						// FondsDepotsEinlesen, and only for single-fund depots.
						BT_Fonds fonds = new BT_Fonds { Fondsnummer = fondsnr, Fondsname = fondsName, Prozentsatz = anteil, FondsSL = fondsSL };
						depot.ListeFondsImDepot.Add(fonds);
					}
				}
			}
		}

		/// <summary>
		/// Parst die siebte Tabellenzeile in die m_kompletteFondsliste
		/// </summary>
		/// <param name="tabellenBlaetter">Enthält die fondsdepots.xls aus der Excel Importieren als string</param>
		private void FondsnummernEinlesen(string[] tabellenBlaetter)
		{
			// Reads sheet 3, the fund master data; each used row needs at least 24 columns, and
			// columns 6 and 12 must be integers or Int32.Parse throws.
			string[] eingabeArray = tabellenBlaetter[3].Split(ZeilenendeZeichen);
			for (int i = 0; i < eingabeArray.Length - 1; i++)
			{
				string[] spalte = eingabeArray[i].Split(TrennzeichenFuerSpalte);
				// Rows with an empty fund number are skipped.
				if (!String.IsNullOrEmpty(spalte[1]))
				{
					int fondsnr = Int32.Parse(spalte[1]);
					Regex regex = new Regex(@"\(vor.*\)$");
					string fondsBezeichnung = regex.Replace(spalte[2], "");
					string wkn = spalte[3];
					bool zugelassenAAA = spalte[4] == "1";
					bool zugelLifecycle = spalte[5] == "J";
					// Declared nullable, but the value is always set here, so kategorie.Value
					// below never fails.
					int? kategorie = Int32.Parse(spalte[6]);
					string isin = spalte[7];
					string kategorieAusExcel = spalte[8];
					string regionAusExcel = spalte[9];
					string besonderheitAusExcel = spalte[10];
					string rating = spalte[11];
					// An empty rating is stored as BT_Rating.Kein.Schluessel, so the master list
					// holds no empty rating text.
					if (string.IsNullOrEmpty(rating))
					{
						rating = BT_Rating.Kein.Schluessel;
					}
					int? fondsrisikoklasse = Int32.Parse(spalte[12]);
					string fonds_we_datum = spalte[13];
					string fonds_we_lfd_j = spalte[14];
					string fonds_we_1j = spalte[15];
					string fonds_we_3j_pa = spalte[16];
					string fonds_we_5j_pa = spalte[17];
					string fonds_we_10j_pa = spalte[18];
					string fonds_we_20j_pa = spalte[19];
					string kag = spalte[20];
					string fonds_text = spalte[21];
					string volatilitaet = spalte[22];
					string volatilitaetJahre = spalte[23];
					// First occurrence wins for the name and category dictionaries, while the
					// master record below takes the values of the last row with that number.
					if (!FondsInfos.ContainsKey(fondsnr))
					{
						m_fondsInfos.Add(fondsnr, fondsBezeichnung);
						m_kategorie.Add(fondsnr, kategorie.Value);
					}
					BT_Fonds datensatz = null;
					// Looks up an existing record so a repeated fund number updates it in place
					// instead of adding a second entry.
					datensatz = m_kompletteFondsliste.FirstOrDefault(_fonds => _fonds.Fondsnummer == fondsnr);
					if (datensatz == null)
					{
						datensatz = new BT_Fonds();
						m_kompletteFondsliste.Add(datensatz);
					}
					datensatz.Fondsnummer = fondsnr;
					datensatz.Fondsname = fondsBezeichnung;
					datensatz.WKN = wkn;
					datensatz.ZugelassenFuerAAA = zugelassenAAA;
					datensatz.ZugelassenFuerLifeCycle = zugelLifecycle;
					datensatz.AnlagestockKategorie = kategorie;
					datensatz.ISIN = isin;
					datensatz.KategorieAusExcel = kategorieAusExcel;
					ST.BT_ST_AnlageKategorie? fondsKategorie = null;
					// The category text is mapped by exact enum name first; only if that fails do
					// the keyword tests run, in order, so "Aktien Europa" becomes Aktienfonds, and
					// a text with both "Aktien" and "Misch" also becomes Aktienfonds. Text
					// matching none of them leaves the category null.
					if (Enum.GetNames(typeof(ST.BT_ST_AnlageKategorie)).Contains(kategorieAusExcel))
					{
						fondsKategorie = (ST.BT_ST_AnlageKategorie)Enum.Parse(typeof(ST.BT_ST_AnlageKategorie), kategorieAusExcel);
					}
					if (!fondsKategorie.HasValue)
					{
						if(kategorieAusExcel.Contains("Aktien"))
						{
							fondsKategorie = ST.BT_ST_AnlageKategorie.Aktienfonds;
						}
						else if(kategorieAusExcel.Contains("Misch"))
						{
							fondsKategorie = ST.BT_ST_AnlageKategorie.Mischfonds;
						}
						else if(kategorieAusExcel.Contains("Rente"))
						{
							fondsKategorie = ST.BT_ST_AnlageKategorie.Rentenfonds;
						}
						else if(kategorieAusExcel.Contains("Dach"))
						{
							fondsKategorie = ST.BT_ST_AnlageKategorie.Dachfonds;
						}
						else
						{
							fondsKategorie = null;
						}
					}
					datensatz.AnlageKategorie = fondsKategorie;

					datensatz.RegionAusExcel = regionAusExcel;
					// Region mapping works the same way, but its fallback is Welt, so AnlageRegion
					// is never null after this step; "Eurozone", for example, maps to Europa
					// through Contains("Euro").
					ST.BT_ST_AnlageRegion? fondsRegion = null;
					if (Enum.GetNames(typeof(ST.BT_ST_AnlageRegion)).Contains(regionAusExcel))
					{
						fondsRegion = (ST.BT_ST_AnlageRegion)Enum.Parse(typeof(ST.BT_ST_AnlageRegion), regionAusExcel);
					}
					if (!fondsRegion.HasValue)
					{
						if(regionAusExcel == "Deutschland")
						{
							fondsRegion = ST.BT_ST_AnlageRegion.Deutschland;
						}
						else if(regionAusExcel.Contains("Euro"))
						{
							fondsRegion = ST.BT_ST_AnlageRegion.Europa;
						}
						else if (regionAusExcel =="Nordamerika")
						{
							fondsRegion = ST.BT_ST_AnlageRegion.Nordamerika;
						}
						else if(regionAusExcel == "Welt" || regionAusExcel.Contains("Welt"))
						{
							fondsRegion = ST.BT_ST_AnlageRegion.Welt;
						}
						else if(regionAusExcel =="Emerging Markets")
						{
							fondsRegion = ST.BT_ST_AnlageRegion.Emerging_Markets;
						}
						else
						{
							fondsRegion = ST.BT_ST_AnlageRegion.Welt;
						}
					}
					datensatz.AnlageRegion = fondsRegion;

					datensatz.BesonderheitAusExcel = besonderheitAusExcel;
					ST.BT_ST_AnlageBesonderheit? anlageBesonderheit = null;
					if (Enum.GetNames(typeof(ST.BT_ST_AnlageBesonderheit)).Contains(besonderheitAusExcel))
					{
						anlageBesonderheit = (ST.BT_ST_AnlageBesonderheit)Enum.Parse(typeof(ST.BT_ST_AnlageBesonderheit), besonderheitAusExcel);
					}
					// Besonderheit falls back to Keine, so it is never null either.
					if (!anlageBesonderheit.HasValue)
					{
						if (besonderheitAusExcel == "ETF")
						{
							anlageBesonderheit = ST.BT_ST_AnlageBesonderheit.ExchangeTradedFund;
						}
						else if (besonderheitAusExcel == "Nachhaltigkeit")
						{
							anlageBesonderheit = ST.BT_ST_AnlageBesonderheit.Nachhaltigkeit;
						}
						else
						{
							anlageBesonderheit = ST.BT_ST_AnlageBesonderheit.Keine;
						}
					}
					datensatz.AnlageBesonderheit = anlageBesonderheit;

					datensatz.Rating = rating;
					datensatz.Fondsrisikoklasse = fondsrisikoklasse;
					DateTime weDatum;
					// The date and the performance figures are parsed in the current culture (for
					// example "3,5" under de-DE gives 3.5); text that fails to parse leaves the
					// existing value on the record untouched.
					if (DateTime.TryParse(fonds_we_datum, out weDatum))
					{
						datensatz.WE_Datum = weDatum;
					}
					decimal weLFDJ;
					if (decimal.TryParse(fonds_we_lfd_j, NumberStyles.Float, CultureInfo.CurrentCulture, out weLFDJ))
					{
						datensatz.WE_LFDJ = weLFDJ;
					}
					decimal we1J;
					if (decimal.TryParse(fonds_we_1j, NumberStyles.Float, CultureInfo.CurrentCulture, out we1J))
					{

						datensatz.WE_1J = we1J;
					}
					decimal we3Jpa;
					if (decimal.TryParse(fonds_we_3j_pa, NumberStyles.Float, CultureInfo.CurrentCulture, out we3Jpa))
					{
						datensatz.WE_3Jpa = we3Jpa;
					}
					decimal we5Jpa;
					if (decimal.TryParse(fonds_we_5j_pa, NumberStyles.Float, CultureInfo.CurrentCulture, out we5Jpa))
					{
						datensatz.WE_5Jpa = we5Jpa;
					}
					decimal we10Jpa;
					if (decimal.TryParse(fonds_we_10j_pa, NumberStyles.Float, CultureInfo.CurrentCulture, out we10Jpa))
					{
						datensatz.WE_10Jpa = we10Jpa;
					}
					decimal we20Jpa;
					if (decimal.TryParse(fonds_we_20j_pa, NumberStyles.Float, CultureInfo.CurrentCulture, out we20Jpa))
					{
						datensatz.WE_20Jpa = we20Jpa;
					}

					datensatz.KAG = kag;
					datensatz.Fondstext = fonds_text;

					// GetDezimalWert and GetIntWert give null for text that does not parse, so
					// these two fields are overwritten with null in that case, unlike the
					// performance figures above.
					datensatz.Volatilitaet = GetDezimalWert(volatilitaet);
					datensatz.VolatilitaetJahre = GetIntWert(volatilitaetJahre);
				}
			}
		}

		/// <summary>
		/// Parst die achte Tabellenzeile mit den Fondspreisen in die m_kompletteFondsliste
		/// </summary>
		/// <param name="tabellenBlaetter">Enthält die fondsdepots.xls aus der Excel Importieren als string</param>
		private void ProfiAuswahlDepotEinlesen(string[] tabellenBlaetter)
		{
			// Reads sheet 4, the profi data. No row is skipped, so column 1 of every row must be
			// an integer; columns 4 and 5 to 10 hold the risk class and six admission flags ("1"
			// means admitted).
			string[] eingabeArray = tabellenBlaetter[4].Split(ZeilenendeZeichen);
			for (int i = 0; i < eingabeArray.Length - 1; i++)
			{
				string[] spalte = eingabeArray[i].Split(TrennzeichenFuerSpalte);
				// The parse happens before the lookup, so even rows for funds unknown to the
				// master list must carry a valid number.
				int fondsNr = Int32.Parse(spalte[1]);
				string volatilitaet = spalte[3];
				int risikoklasse = Int32.Parse(spalte[4]);
				bool zugelssenFuerFreiverkauf = spalte[5] == "1";
				bool zugelassenFuerLifeCycle = spalte[6] == "1";
				bool zugelassenFuerSLD = spalte[7] == "1";
				bool zugelassenFuerDALDAVEL = spalte[8] == "1";
				bool fuerZulagenBasisRentenErlaubt = spalte[9] == "1";
				bool zugelassenFürHonorartarife = spalte[10] == "1";
				// Columns 11 to 13 are the graph point count, start month and start year; index
				// ends at 14, where the value series begins.
				int index = 11;
				int? anzahlWerteFuerGrafik = GetIntWert(spalte[index++]);
				int? beginnMonat = GetIntWert(spalte[index++]);
				int? beginnJahr = GetIntWert(spalte[index++]);

				// Only funds known from sheet 3 are processed, so FondsnummernEinlesen must run
				// before this method.
				BT_Fonds fond = m_kompletteFondsliste.FirstOrDefault(_fonds => _fonds.Fondsnummer == fondsNr);
				if (fond != null)
				{
					decimal dVolatilität;
					if (decimal.TryParse(volatilitaet, NumberStyles.Float, CultureInfo.CurrentCulture, out dVolatilität))
					{
						fond.Volatilitaet = dVolatilität;
					}

					// A fund number repeated in this sheet makes Dictionary.Add throw.
					m_fondsklasse.Add(fondsNr, risikoklasse);
					fond.RisikoklasseAusVola = risikoklasse;


					if (anzahlWerteFuerGrafik != null)
					{
						fond.AnzahlWerteFuerGrafik = (int)anzahlWerteFuerGrafik;
					}
					if (beginnMonat != null)
					{
						fond.BeginnMonat = beginnMonat;
					}
					if (beginnJahr != null)
					{
						fond.BeginnJahr = beginnJahr;
					}

					// Always 73 values, taken from columns 14 to 86 (k=0 reads spalte[14], k=72
					// reads spalte[86]); a blank or non-numeric cell becomes 0, and each row needs
					// at least 87 columns.
					fond.Werte = new decimal[73];
					int j = index;
					for (int k = 0; k < 73; k++)
					{
						try
						{
							decimal? wert = GetDezimalWert(spalte[k + j]);
							if (wert != null)
							{
								fond.Werte[k] = (decimal)wert;
							}
							else
							{
								fond.Werte[k] = 0;
							}
						}
						catch (FormatException)
						{
							fond.Werte[k] = 0;
						}
					}
					bool setzeInKategorie = false;
					ST.BT_ST_Anlageschwerpunkt? anlageSchwerpunkt = null;
					// The focus is derived only when both region and category text are present,
					// and it uses exact raw texts rather than the enums mapped earlier. Order
					// matters: "Aktienfonds" with region "Welt" and Besonderheit "ETF" becomes
					// AktienfondsWelt, not ExchangeTradedFunds; any unmatched pair becomes
					// Spezialitaeten.
					if (!string.IsNullOrWhiteSpace(fond.RegionAusExcel) && !string.IsNullOrWhiteSpace(fond.KategorieAusExcel))
					{
						if (fond.KategorieAusExcel == "Aktienfonds" && fond.RegionAusExcel == "Deutschland")
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsDeutschland;
						}
						else if (fond.KategorieAusExcel == "Aktienfonds" && fond.RegionAusExcel == "Emerging Markets")
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsEmergingMarkets;
						}
						else if (fond.KategorieAusExcel == "Aktienfonds" && fond.RegionAusExcel == "Europa")
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsEuropa;
						}
						else if (fond.KategorieAusExcel == "Aktienfonds" && fond.RegionAusExcel == "Nordamerika")
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsNordamerika;
						}
						else if (fond.KategorieAusExcel == "Aktienfonds" && (fond.RegionAusExcel == "Pazifik/Asien" || fond.RegionAusExcel.Contains("Pazifik") || fond.RegionAusExcel.Contains("Asien")))
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsPazifikAsien;
						}
						else if (fond.KategorieAusExcel == "Aktienfonds" && fond.RegionAusExcel == "Welt")
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsWelt;
						}
						else if (fond.BesonderheitAusExcel == "ETF")
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.ExchangeTradedFunds;
						}
						else if (fond.KategorieAusExcel == "Mischfonds")
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.GemischteFonds;
						}
						else if (fond.KategorieAusExcel == "Renten" || fond.KategorieAusExcel == "Rentenfonds")
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.Rentenfonds;
						}
						else
						{
							anlageSchwerpunkt = ST.BT_ST_Anlageschwerpunkt.Spezialitaeten;
						}

						fond.Anlageschwerpunkt = anlageSchwerpunkt;
					}
					// With a fee tariff only the fee-tariff flag counts; otherwise any admission
					// whose matching user right is set is enough. Free sale is excluded for users
					// with the L_ProfiDepotWelsaza right.
					if (istHonorartarif)
					{
						if (zugelassenFürHonorartarife)
						{
							setzeInKategorie = true;
						}
					}
					else if ((zugelssenFuerFreiverkauf && !istLORMETROGruppe) ||
						(zugelassenFuerLifeCycle && istTelviVia) ||
						(zugelassenFuerSLD && istLORMETROGruppe) ||
						(zugelassenFuerDALDAVEL && istDALDAVEL))
					{
						setzeInKategorie = true;
					}

					// Example without a fee tariff: a fund with Freiverkauf "1" is admitted for a
					// user without the Welsaza right, while a user with that right gets it only if
					// the SLD flag is "1". Both branches add the same pair, and a repeated fund
					// number throws.
					if (setzeInKategorie)
					{
						if (istBasisZulagenRente & fuerZulagenBasisRentenErlaubt)
						{
							m_fondskategorien.Add(fondsNr, anlageSchwerpunkt);
						}
						else
						{
							m_fondskategorien.Add(fondsNr, anlageSchwerpunkt);
						}
					}
					// FuerZulagenBasisRentenErlaubt and ZugelassenFürSLD combine the sheet flag
					// with the product or user flag, so for a product that is not a basis or
					// allowance pension, every fund gets false here; FondsFiltern later filters on
					// these values.
					fond.ZugelassenFürFreienVerkauf = zugelssenFuerFreiverkauf;
					fond.FuerZulagenBasisRentenErlaubt = istBasisZulagenRente & fuerZulagenBasisRentenErlaubt;
					fond.ZugelassenFürHonorartarife = zugelassenFürHonorartarife;
					fond.ZugelassenFürSLD = (zugelassenFuerSLD & istLORMETROGruppe);
					// Every fund reached in this sheet gets true, so the NFV filter in
					// FondsFiltern keeps exactly the funds present in the profi sheet.
					fond.ZugelassenFuerEinzelfondsDepotFuerNFVxx10S = true;
				}
			}
		}
		#endregion

		#region Getter
		/// <summary>
		/// Parses in the current culture with NumberStyles.Float; null or unparseable text gives
		/// null instead of throwing.
		/// </summary>
		public decimal? GetDezimalWert(string _s)
		{
			decimal i;
			if (decimal.TryParse(_s, NumberStyles.Float, CultureInfo.CurrentCulture, out i))
			{
				return i;
			}
			return null;
		}
		/// <summary>
		/// Integer counterpart of GetDezimalWert; returns null on failure.
		/// </summary>
		public int? GetIntWert(string _s)
		{
			int i;
			if (Int32.TryParse(_s, out i))
			{
				return i;
			}
			return null;
		}
		/// <summary>
		/// Rebuilds and enriches a portfolio's shares. For any depot other than 999999 (a null
		/// depot number included), every share not flagged as a guarantee fund is removed, and the
		/// depot's catalogue shares are appended with their percentages. Profi depot 999999 keeps
		/// its shares as chosen.
		/// </summary>
		public void BestueckeFondsanteile(BT_FondsPortfolio _fondsPortfolio)
		{
			if (_fondsPortfolio != null)
			{
				if (_fondsPortfolio.Depotnummer != 999999)
				{
					int? depotnr = _fondsPortfolio.Depotnummer;

					// A null depot number matches no depot in the Find below, so only the
					// guarantee shares remain.
					_fondsPortfolio.FondsAnteil.RemoveAll(_fonds => _fonds.Garantiefonds != true);

					BT_Depot depot = KompletteDepotliste.Find(_d => _d.Depotnummer == depotnr);
					if (depot != null)
					{
						foreach (BT_Fonds fondsImDepot in depot.ListeFondsImDepot)
						{
							BT_FondsAnteil fondsAnteil = new BT_FondsAnteil();
							fondsAnteil.Fondsnummer = fondsImDepot.Fondsnummer;
							fondsAnteil.Prozentsatz = fondsImDepot.Prozentsatz;
							_fondsPortfolio.FondsAnteil.Add(fondsAnteil);
						}
					}
				}

				// Every share, kept or added, gets its descriptive data copied from the master
				// fund record; a share whose fund number is unknown is left as it is.
				foreach (BT_FondsAnteil fondsAnteil in _fondsPortfolio.FondsAnteil)
				{
					BT_Fonds fond = KompletteFondsliste.Find(_f => _f.Fondsnummer == fondsAnteil.Fondsnummer);
					if (fond != null)
					{
						fondsAnteil.Bezeichnung = fond.Fondsname;
						fondsAnteil.WKN = fond.WKN;
						fondsAnteil.ISIN = fond.ISIN;
						fondsAnteil.KAG = fond.KAG;
						fondsAnteil.Fondsstrategie = fond.Fondstext;
						fondsAnteil.AnlageKategorie = fond.AnlageKategorie;
						fondsAnteil.AnlageRegion = fond.AnlageRegion;
						fondsAnteil.AnlageBesonderheit = fond.AnlageBesonderheit;
						fondsAnteil.Rating = fond.Rating;
						fondsAnteil.Fondsrisikoklasse = fond.Fondsrisikoklasse;
						if (fond.WE_Datum.HasValue)
						{
							fondsAnteil.Stand_DateTime = fond.WE_Datum;
						}
						fondsAnteil.Wertentwicklung = fond.WE_LFDJ;
						fondsAnteil.Wertentwicklung1 = fond.WE_1J;
						fondsAnteil.Wertentwicklung3 = fond.WE_3Jpa;
						fondsAnteil.Wertentwicklung5 = fond.WE_5Jpa;
						fondsAnteil.Wertentwicklung10 = fond.WE_10Jpa;
						fondsAnteil.Wertentwicklung20 = fond.WE_20Jpa;
						fondsAnteil.Volatilitaet = fond.Volatilitaet;
						fondsAnteil.VolatilitaetJahre = fond.VolatilitaetJahre;
						// An existing focus is kept; otherwise it is derived from the raw texts
						// with keywords that differ from ProfiAuswahlDepotEinlesen ("Aktien" here,
						// "Aktienfonds" there). Because && binds tighter than ||, category
						// "Rohstoffe" alone gives AktienfondsRohstoffe. A pair matching none of
						// the tests leaves the focus null.
						if(!fondsAnteil.Anlageschwerpunkt.HasValue)
						{
							string kat = fond.KategorieAusExcel;
							string reg = fond.RegionAusExcel;
							if(kat=="Aktien" && reg == "Deutschland")
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsDeutschland;
							}
							else if((kat =="Aktien" || kat =="Dachfonds") && (reg.Contains("euro") || reg.Contains("Euro")))
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsEuropa;
							}
							else if(kat =="Aktien" && (reg == "USA" || reg=="Nordamerika"))
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsNordamerika;
							}
							else if((kat == "Aktien" || kat == "Dachfonds")&& (reg.Contains("Pazifik") || reg.Contains("Asien")))
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsPazifikAsien;
							}
							else if((kat =="Aktien" && reg =="Welt") || (kat =="Dachfonds" && (reg=="Global" || reg=="Welt")))
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsWelt;
							}
							else if(kat =="Aktien" && reg =="Emerging Markets")
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsEmergingMarkets;
							}
							else if (kat == "Aktien" && reg == "Rohstoffe" || kat =="Rohstoffe")
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsRohstoffe;
							}
							else if(kat =="Aktien" && reg =="USA Nebenwerte")
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.AktienfondsUsaNebenwerte;
							}
							else if(kat =="Mischfonds")
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.GemischteFonds;
							}
							else if(kat =="Renten")
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.Rentenfonds;
							}
							else if(kat == "Immobilien" || kat.Contains("Umwelt") || kat =="Geldmarkt" || kat =="Sonstige" || kat =="Spezialitäten" || kat.Contains("Immofonds"))
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.Spezialitaeten;
							}
							else if(kat =="Garantiefonds")
							{
								fondsAnteil.Anlageschwerpunkt = ST.BT_ST_Anlageschwerpunkt.Garantiefonds;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads the catalogue text, parses all sheets and then completes the single-fund depots;
		/// any exception propagates to the caller, which here is the constructor.
		/// </summary>
		protected void FondsDepotsEinlesen()
		{
			try
			{
				// The process-wide cache avoids unpacking the resource again; an empty cache entry
				// counts as a miss, and the unpacked text is stored for later instances.
				string fondsdaten = BT_FondsDepotsCache.AusCache();
				if (string.IsNullOrEmpty(fondsdaten))
				{
					fondsdaten = Properties.Resources.FondsDepots.EntpackenZip(Encoding.UTF8, PdfHelfer.BtpdfPasswort);
					BT_FondsDepotsCache.Add(fondsdaten);
				}
				// The parse order is required: depots first, then admissions and shares (which
				// need depots), then fund master data, then profi data (which needs the fund
				// records).
				string[] tabellenBlaetter = fondsdaten.Split(TrennzeichenFuerBlaetter);
				UebersichtEinlesen(tabellenBlaetter);
				ZulaessigkeitenEinlesen(tabellenBlaetter);
				FondsanteileEinlesen(tabellenBlaetter);
				FondsnummernEinlesen(tabellenBlaetter);
				ProfiAuswahlDepotEinlesen(tabellenBlaetter);
				// Only depots with exactly one share get category, region, Besonderheit, risk
				// class and rating copied from the master record; shares in multi-fund depots keep
				// only what sheet 2 gave them.
				foreach (BT_Depot depot in KompletteDepotliste)
				{
					if (depot.ListeFondsImDepot.Count == 1)
					{
						BT_Fonds fondsInDepot = depot.ListeFondsImDepot.FirstOrDefault();
						if (fondsInDepot != null)
						{
							BT_Fonds fond = KompletteFondsliste.Find(_f => _f.Fondsnummer == fondsInDepot.Fondsnummer);
							if (fond != null)
							{
								fondsInDepot.AnlageKategorie = fond.AnlageKategorie;
								fondsInDepot.AnlageRegion = fond.AnlageRegion;
								fondsInDepot.AnlageBesonderheit = fond.AnlageBesonderheit;
								fondsInDepot.Fondsrisikoklasse = fond.Fondsrisikoklasse;
								fondsInDepot.Rating = fond.Rating;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Turns the filtered single-fund depots into selection entries, using the display name
		/// where one is set and the description otherwise.
		/// </summary>
		public List<BT_AuswahlEintrag<int?>> ListeEinzelDepots(BT_Elementarprodukt _lep, BT_FondsPortfolio _fp,
			BT_FondsAnteil _fondsAnteil, IBT_Benutzer _aktuellerBenutzer, bool _fondsklasseAnzeigen = false)
		{
			List<BT_AuswahlEintrag<int?>> liste = new List<BT_AuswahlEintrag<int?>>();
			List<BT_Depot> gefiltert = GetGefilterteEinzeldepotListe(_lep, _fp,_fondsAnteil, _aktuellerBenutzer);

			foreach (BT_Depot _Depot in gefiltert)
			{
				BT_AuswahlEintrag<int?> eintrag = ErstelleAuswahleintragDepot(_Depot);
				liste.Add(eintrag);
			}
			return liste;
		}
		/// <summary>
		/// Ermittelt den ersten Einzelfonds.
		/// Filtert zuerst nach zugelasseneDepotList -> Sollten ind. Depots vergeben sein, werden nur diese Depots angezeigt, unabhängig von der Produktzulässigkeit
		/// Filtert nach der Einzelfondsliste für PAD.
		/// Filtert nach der GesamtZulässigkeit unter Berücksichtigung von Portfoliovorgabe.
		/// </summary>
		/// <param name="_lep"></param>
		/// <param name="_fp"></param>
		/// <param name="_fondsAnteil"></param>
		/// <param name="_aktuellerBenutzer"></param>
		/// <returns></returns>
		public List<BT_Depot> GetGefilterteEinzeldepotListe(BT_Elementarprodukt _lep, BT_FondsPortfolio _fp, BT_FondsAnteil _fondsAnteil, IBT_Benutzer _aktuellerBenutzer)
		{
			// A depot is offered only if it holds exactly one fund at 100 percent and that fund
			// passes FondsFiltern. Example: depot 500 with one fund of share 100 whose number is
			// in the filtered list is kept, while the same fund at 50 percent is not.
			List<BT_Depot> eingeschraenkte = GetEinzeldepotListe(_lep, _aktuellerBenutzer);
			List<BT_Depot> zurueck = new List<BT_Depot>();
			List<BT_Fonds> einzelfondsliste = GetEinzelfondslisteFuerPAD(_lep, _aktuellerBenutzer);
			List<BT_Fonds> gefiltert = FondsFiltern(_lep, _aktuellerBenutzer, _fondsAnteil, einzelfondsliste);

			foreach (BT_Depot _depots in eingeschraenkte)
			{
				BT_Fonds ersterFondsimDepot = _depots.ListeFondsImDepot.FirstOrDefault();
				if (ersterFondsimDepot != null && _depots.Fondsanzahl == 1 && ersterFondsimDepot.Prozentsatz == 100 && gefiltert.Any(_f => _f.Fondsnummer == ersterFondsimDepot.Fondsnummer))
				{
					zurueck.Add(_depots);
				}
			}
			return zurueck;
		}
		/// <summary>
		/// Ermittelt die Liste der Depots die am PAD angezeigt werden.
		/// </summary>
		/// <param name="_lep"></param>
		/// <param name="_aktuellerBenutzer"></param>
		/// <returns></returns>
		public List<BT_Depot> GetEinzeldepotListe(BT_Elementarprodukt _lep, IBT_Benutzer _aktuellerBenutzer)
		{
			// Entries assigned to the user go into zurueckOhneVertrieb and general admissions into
			// zurueck; the two are joined with the assigned ones first.
			List<BT_Depot> zurueck = new List<BT_Depot>();
			List<BT_Depot> zurueckOhneVertrieb = new List<BT_Depot>();
			// Admission column for this product; an entry of "a" in that column means generally
			// admitted.
			int pos = GetPos(_lep);

			Dictionary<int, string[]> ef = EinzelDachfonds;
			List<BT_Depot> depots = KompletteDepotliste;

			if (ef != null && ef.Count > 0
				&& depots != null && depots.Count > 0)
			{
				foreach (KeyValuePair<int, string[]> eintrag in ef)
				{
					// A null user has no assigned depots and, since nurIndividuell is then false,
					// no general admission either: the list stays empty.
					bool depotInBenutzerverwaltungUndMitindividuellenDepotsVorhanden = DepotInBenutzerverwaltungVorhanden(eintrag.Key, _aktuellerBenutzer?.Depots);
					bool nurIndividuell = (_aktuellerBenutzer != null) && (!_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_NurIndividuelleDepots));
					// The general admission wins: a depot marked "a" for a user who lacks
					// L_NurIndividuelleDepots lands in the general part even if it is also
					// assigned to the user.
					if (eintrag.Value[pos] == "a" && nurIndividuell)
					{
						BT_Depot depot = depots.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
						if (depot != null)
						{
							zurueck.Add(depot);
						}
					}
					else if (depotInBenutzerverwaltungUndMitindividuellenDepotsVorhanden)
					{
						BT_Depot depot = depots.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
						if (depot != null)
						{
							zurueckOhneVertrieb.Add(depot);
						}
					}
				}
			}
			//Liste mit Depots die dem Vertriebspartner zugeordnet sind 
			// zurücklisten mit allen Depots
			zurueckOhneVertrieb.AddRange(zurueck);

			// Order of the result: assigned depots first, then generally admitted ones, each in
			// dictionary enumeration order.
			return zurueckOhneVertrieb;
		}

		/// <summary>
		/// A null depot gives an empty entry; otherwise the display name from sheet 1 is preferred
		/// over the overview description.
		/// </summary>
		public BT_AuswahlEintrag<int?> ErstelleAuswahleintragDepot(BT_Depot _depot)
		{
			BT_AuswahlEintrag<int?> zurueck = new BT_AuswahlEintrag<int?>();

			if (_depot == null)
			{
				return zurueck;
			}

			if (!string.IsNullOrWhiteSpace(_depot.Anzeigename))
			{
				return new BT_AuswahlEintrag<int?>(_depot.Depotnummer, _depot.Anzeigename);
			}

			return new BT_AuswahlEintrag<int?>(_depot.Depotnummer, _depot.Bezeichnung);
		}

		/// <summary>
		/// Gibt die Liste der Fonds als AuswahlEintrag Liste zurück.
		/// Berücksichtigt die Vorgaben für PAD,Risikoklasse
		/// Ignoriert Rechte aus der Benutzerverwaltung.
		/// </summary>
		/// <param name="_lep"></param>
		/// <param name="_aktuellerBenutzer"></param>
		/// <param name="_fondsAnteil"></param>
		/// <param name="_fondsklasseAnzeigen"></param>
		/// <returns></returns>
		public List<BT_AuswahlEintrag<int?>> EinzelfondsPADListe(BT_Elementarprodukt _lep, IBT_Benutzer _aktuellerBenutzer, BT_FondsAnteil _fondsAnteil, bool _fondsklasseAnzeigen = false)
		{
			// Names are shown without rating and risk class, because false is passed whatever
			// _fondsklasseAnzeigen says.
			List<BT_AuswahlEintrag<int?>> liste = new List<BT_AuswahlEintrag<int?>>();
			List<BT_Fonds> gefilterteListe = GetGefilterteEinzelfondsListePAD(_lep, _fondsAnteil, _aktuellerBenutzer);

			foreach (BT_Fonds _fonds in gefilterteListe)
			{
				BT_AuswahlEintrag<int?> eintrag = ErstelleAuswahleintragFonds(_fonds, false);
				liste.Add(eintrag);
			}
			return liste;
		}
		/// <summary>
		/// Ermittelt die Gefilterte Einzelfondsliste für den PAD.
		/// </summary>
		/// <param name="_lep"></param>
		/// <param name="_fondsAnteil"></param>
		/// <param name="_aktuellerBenutzer"></param>
		/// <returns></returns>
		public List<BT_Fonds> GetGefilterteEinzelfondsListePAD(BT_Elementarprodukt _lep, BT_FondsAnteil _fondsAnteil, IBT_Benutzer _aktuellerBenutzer)
		{
			// Candidate funds come from the single-fund depots the user may see and are then
			// narrowed by product rules and the share's criteria.
			List<BT_Fonds> einschraenkung = GetEinzelfondslisteFuerPAD(_lep, _aktuellerBenutzer);
			return FondsFiltern(_lep, _aktuellerBenutzer, _fondsAnteil, einschraenkung);
		}

		/// <summary>
		/// Filtert die übergebene Liste der Einzelfonds entsprechend nach der Vorgaben vom Benutzer(AnlageRegion,Kategorie,Besonderheit,Risikoklasse,Rating)
		/// </summary>
		/// <param name="_lep"></param>
		/// <param name="_aktuellerBenutzer"></param>
		/// <param name="_fondsAnteil"></param>
		/// <param name="_fondsliste"></param>
		/// <returns></returns>
		private List<BT_Fonds> FondsFiltern(BT_Elementarprodukt _lep, IBT_Benutzer _aktuellerBenutzer, BT_FondsAnteil _fondsAnteil, List<BT_Fonds> _fondsliste)
		{
			// Works on a copy, so the list passed in is not changed.
			List<BT_Fonds> gefilterteliste = new List<BT_Fonds>();
			gefilterteliste.AddRange(_fondsliste);
			List<BT_Fonds> kompletteliste = KompletteFondsliste;
			// NFV and basis/allowance pension are alternatives: an NFV element is never filtered
			// by the pension flag. The fee-tariff filter applies on top of either.
			if (_lep.IstNFV())
			{
				IEnumerable<BT_Fonds> nfvliste = KompletteFondsliste.Where(_f =>
																	_f.ZugelassenFuerEinzelfondsDepotFuerNFVxx10S == true);
				gefilterteliste = gefilterteliste.Intersect(nfvliste).ToList();
			}
			else if (_lep.IstZulagenRente() || _lep.IstBasisRente())
			{
				IEnumerable<BT_Fonds> basisrentenliste = KompletteFondsliste.Where(_f =>
																			_f.FuerZulagenBasisRentenErlaubt == true);
				gefilterteliste = gefilterteliste.Intersect(basisrentenliste).ToList();
			}

			if (_lep.IstHonorartarif())
			{
				IEnumerable<BT_Fonds> honorartarifliste = KompletteFondsliste.Where(_f =>
																			_f.ZugelassenFürHonorartarife == true);
				gefilterteliste = gefilterteliste.Intersect(honorartarifliste).ToList();
			}

			// Without a share, only the product filters apply. Otherwise the share's criteria are
			// applied unless the user holds the L_FondsfilterungSperren tariff; _aktuellerBenutzer
			// is dereferenced here.
			if (_fondsAnteil != null)
			{

				if (!_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_FondsfilterungSperren))
				{
					// Each criterion removes, by fund number, every master fund that differs from
					// the share's value; a null criterion on the share filters nothing.
					if (_fondsAnteil.AnlageRegion != null)
					{
						IEnumerable<BT_Fonds> regionListe = kompletteliste.
							Where(_fo => _fondsAnteil.AnlageRegion != _fo.AnlageRegion);
						if (regionListe != null)
						{
							foreach (BT_Fonds eintrag in regionListe)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}

					if (_fondsAnteil.AnlageKategorie != null)
					{
						IEnumerable<BT_Fonds> kategorieListe = kompletteliste.
							Where(_fo => _fondsAnteil.AnlageKategorie != _fo.AnlageKategorie);
						if (kategorieListe != null)
						{
							foreach (BT_Fonds eintrag in kategorieListe)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}

					if (_fondsAnteil.AnlageBesonderheit != null)
					{
						IEnumerable<BT_Fonds> besonderheitListe = kompletteliste.
							Where(_fo => _fondsAnteil.AnlageBesonderheit != _fo.AnlageBesonderheit);
						if (besonderheitListe != null)
						{
							foreach (BT_Fonds eintrag in besonderheitListe)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}

					// Removes funds whose risk class is above the share's. For share class 3, a
					// fund with class 4 goes and funds with class 3 or null stay.
					IEnumerable<BT_Fonds> risikoklassenliste = kompletteliste.Where(_fo =>
																					_fo.Fondsrisikoklasse != null
																					&& _fondsAnteil.Fondsrisikoklasse != null
																					&& _fo.Fondsrisikoklasse > _fondsAnteil.Fondsrisikoklasse);
					if (risikoklassenliste != null)
					{
						foreach (BT_Fonds eintrag in risikoklassenliste)
						{
							gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
						}
					}

					// The rating filter is cumulative from A downwards: share rating C allows A, B
					// and C, so a fund rated D is removed and one rated B stays. Kein allows only
					// unrated funds, funds with a null rating are never removed, and a share
					// rating outside these cases skips the filter.
					if (_fondsAnteil.Rating == BT_Rating.Kein.Rating)
					{
						IEnumerable<BT_Fonds> ratingliste = kompletteliste.
							Where(_fo => _fo.Rating != null && _fo.Rating != BT_Rating.Kein.Rating);
						if (ratingliste != null)
						{
							foreach (BT_Fonds eintrag in ratingliste)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}
					else if (_fondsAnteil.Rating == BT_Rating.A.Rating)
					{
						IEnumerable<BT_Fonds> ratingliste = kompletteliste.
							Where(_fo => _fo.Rating != null && _fo.Rating != BT_Rating.A.Rating);
						if (ratingliste != null)
						{
							foreach (BT_Fonds eintrag in ratingliste)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}
					else if (_fondsAnteil.Rating == BT_Rating.B.Rating)
					{
						IEnumerable<BT_Fonds> ratingliste = kompletteliste.
							Where(_fo => _fo.Rating != null &&
										 _fo.Rating != BT_Rating.A.Rating && _fo.Rating != BT_Rating.B.Rating);
						if (ratingliste != null)
						{
							foreach (BT_Fonds eintrag in ratingliste)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}
					else if (_fondsAnteil.Rating == BT_Rating.C.Rating)
					{
						IEnumerable<BT_Fonds> ratingliste = kompletteliste.
							Where(_fo => (_fo.Rating != null &&
										  _fo.Rating != BT_Rating.A.Rating && _fo.Rating != BT_Rating.B.Rating && _fo.Rating != BT_Rating.C.Rating));
						if (ratingliste != null)
						{
							foreach (BT_Fonds eintrag in ratingliste)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}
					else if (_fondsAnteil.Rating == BT_Rating.D.Rating)
					{
						IEnumerable<BT_Fonds> ratingliste = kompletteliste.
							Where(_fo => (_fo.Rating != null &&
										  _fo.Rating != BT_Rating.A.Rating && _fo.Rating != BT_Rating.B.Rating && _fo.Rating != BT_Rating.C.Rating && _fo.Rating != BT_Rating.D.Rating));
						if (ratingliste != null)
						{
							foreach (BT_Fonds eintrag in ratingliste)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}
					else if (_fondsAnteil.Rating == BT_Rating.E.Rating)
					{
						IEnumerable<BT_Fonds> ratingliste = kompletteliste.
							Where(_fo => (_fo.Rating != null &&
										  _fo.Rating != BT_Rating.A.Rating && _fo.Rating != BT_Rating.B.Rating &&
										  _fo.Rating != BT_Rating.C.Rating && _fo.Rating != BT_Rating.D.Rating &&
										  _fo.Rating != BT_Rating.E.Rating));
						if (ratingliste != null)
						{
							foreach (BT_Fonds eintrag in ratingliste)
							{
								gefilterteliste.RemoveAll(_e => _e.Fondsnummer == eintrag.Fondsnummer);
							}
						}
					}
				}
			}

			// The order of the input list is kept.
			return gefilterteliste;
		}

		/// <summary>
		/// Wertet die Einzelfondsliste des Hauptdepots aus und 
		/// gibt eine Liste der Einzelfonds zurück die am Einzelfondsdepot für den PAD angezeigt werden.
		/// </summary>
		/// <param name="_lep"></param>
		/// <param name="_aktuellerBenutzer"></param>
		/// <returns></returns>
		public List<BT_Fonds> GetEinzelfondslisteFuerPAD(BT_Elementarprodukt _lep, IBT_Benutzer _aktuellerBenutzer)
		{
			// Collects the master record of the first fund in each visible single-fund depot, in
			// the order given by GetEinzeldepotListe; a fund held by several depots appears once
			// per depot.
			List<BT_Fonds> zurueck = new List<BT_Fonds>();
			List<BT_Depot> depots = GetEinzeldepotListe(_lep, _aktuellerBenutzer);
			foreach (BT_Depot depot in depots)
			{
				BT_Depot einzelDepot = KompletteDepotliste.FirstOrDefault(_d => _d.Depotnummer == depot.Depotnummer);
				if (einzelDepot != null)
				{
					BT_Fonds ersterFondsImDepot = einzelDepot.ListeFondsImDepot.FirstOrDefault();
					if (ersterFondsImDepot != null)
					{
						BT_Fonds fondsImDepot = KompletteFondsliste.FirstOrDefault(_f => _f.Fondsnummer == ersterFondsImDepot.Fondsnummer);
						if (fondsImDepot != null)
						{
							zurueck.Add(fondsImDepot);
						}
					}
				}
			}
			return zurueck;
		}

		/// <summary>
		/// With the flag set, the rating and risk class are appended, a missing value becoming "-":
		/// rating B and class 3 give "Fonds X (B,3)", no class gives "Fonds X (B,-)".
		/// </summary>
		public BT_AuswahlEintrag<int?> ErstelleAuswahleintragFonds(BT_Fonds _fonds, bool _fondsklasseAnzeigen = false)
		{
			if (_fonds == null)
			{
				return new BT_AuswahlEintrag<int?>();
			}

			string anzeigename = _fonds.Fondsname;
			if (_fondsklasseAnzeigen)
			{
				string fondsklasse = "-";
				if (_fonds.Fondsrisikoklasse != null)
				{
					fondsklasse = _fonds.Fondsrisikoklasse.ToString();
				}
				string fondsRating = "-";
				if (!string.IsNullOrWhiteSpace(_fonds.Rating))
				{
					fondsRating = _fonds.Rating;
				}
				anzeigename = anzeigename + string.Format(" ({0},{1})", fondsRating, fondsklasse);
			}

			return new BT_AuswahlEintrag<int?>(_fonds.Fondsnummer, anzeigename);
		}

		/// <summary>
		/// Dispatches on the portfolio type to one of four depot selections. The user must not be
		/// null; a null element, or one without a portfolio, gives an empty list.
		/// </summary>
		public List<BT_AuswahlEintrag<int?>> FondsAuswahl(BT_Elementarprodukt _ep, ST.BT_ST_Portfolioart? _portfolioart, IBT_Benutzer _aktuellerBenutzer)
		{
			List<BT_AuswahlEintrag<int?>> liste = new List<BT_AuswahlEintrag<int?>>();
			if (_ep != null)
			{
				List<IBT_Recht> rechte = _aktuellerBenutzer.Rechte;
				List<IBT_Depot> indivDepots = _aktuellerBenutzer.Depots;
				bool familienschutzgelderstattung = _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz);


				// Computed once and used as the admission column for every dictionary consulted
				// below.
				int pos = GetPos(_ep);

				if (_ep.FondsPortfolio != null)
				{
					// For a fee tariff, only the profi and single/umbrella-fund types return
					// entries; any other type leaves the list empty.
					if (_ep.IstHonorartarif())
					{
						if (_portfolioart == ST.BT_ST_Portfolioart.ProfiAuswahlDepot)
						{
							liste = GetProfiDepotAuswahlFuerProduktlinie(pos, rechte, indivDepots, familienschutzgelderstattung);
						}
						else if (_portfolioart == ST.BT_ST_Portfolioart.EinzelfondsDepotFuerDachfonds)
						{
							liste = GetFondsAuswahlEinzelDachfondsDepot(pos, rechte, indivDepots, familienschutzgelderstattung);
						}
					}
					else
					{
						if (_portfolioart == ST.BT_ST_Portfolioart.Vermoegensverwaltung)
						{
							liste = GetVermoegensverwaltungDepotsAuswahlFuerProduktlinie(familienschutzgelderstattung);
						}
						else if (_portfolioart == ST.BT_ST_Portfolioart.Depot)
						{
							liste = GetDepotAuswahlFuerProduktlinie(pos, rechte, indivDepots, familienschutzgelderstattung);
						}
						else if (_portfolioart == ST.BT_ST_Portfolioart.ProfiAuswahlDepot)
						{
							liste = GetProfiDepotAuswahlFuerProduktlinie(pos, rechte, indivDepots, familienschutzgelderstattung);
						}
						else
						{
							// Any other type, null included, falls back to the
							// single/umbrella-fund depots.
							liste = GetFondsAuswahlEinzelDachfondsDepot(pos, rechte, indivDepots, familienschutzgelderstattung);
						}
					}
				}
			}
			return liste;
		}

		/// <summary>
		/// Same split as GetEinzeldepotListe, but the restriction right is looked up by name in
		/// _rechte; a null rights list counts as empty, so general admissions are then allowed. The
		/// entries carry the depot risk class when _fondsklasseAnzeigen is true.
		/// </summary>
		public List<BT_AuswahlEintrag<int?>> GetFondsAuswahlEinzelDachfondsDepot(int _pos, IEnumerable<IBT_Recht> _rechte = null, IEnumerable<IBT_Depot> _indDepots = null, bool _fondsklasseAnzeigen = false)
		{
			List<BT_AuswahlEintrag<int?>> zurueckOhneVertrieb = new List<BT_AuswahlEintrag<int?>>();
			List<BT_AuswahlEintrag<int?>> zurueck = new List<BT_AuswahlEintrag<int?>>();
			//Einzelfondsliste
			BT_Depot depot;
			if (_rechte == null)
			{
				_rechte = new List<IBT_Recht>();
			}

			if (EinzelDachfonds != null && EinzelDachfonds.Count > 0)
			{
				foreach (KeyValuePair<int, string[]> eintrag in EinzelDachfonds)
				{
					if (eintrag.Value[_pos] == "a" && !_rechte.Any(_recht => _recht.Name == BT_Rechtezugriff.L_NurIndividuelleDepots))
					{
						if (KompletteDepotliste != null && KompletteDepotliste.Count > 0)
						{
							depot = KompletteDepotliste.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
							if (depot != null)
							{
								zurueck.Add(ErstelleAuswahlEintrag(depot.Depotnummer, depot.DepotRisikoklasse, _fondsklasseAnzeigen));
							}
						}
					}
					else if (DepotInBenutzerverwaltungVorhanden(eintrag.Key, _indDepots))
					{
						if (KompletteDepotliste != null && KompletteDepotliste.Count > 0)
						{
							depot = KompletteDepotliste.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
							if (depot != null)
							{
								zurueckOhneVertrieb.Add(ErstelleAuswahlEintrag(depot.Depotnummer, depot.DepotRisikoklasse, _fondsklasseAnzeigen));
							}
						}
					}
				}
			}
			// Assigned depots come first, general admissions after them.
			zurueckOhneVertrieb.AddRange(zurueck);
			return zurueckOhneVertrieb;
		}



		/// <summary>
		/// Multi-fund depots: a depot marked "a" in the product column is offered to users without
		/// L_NurIndividuelleDepots; otherwise only depots assigned to the user are offered.
		/// </summary>
		protected List<BT_AuswahlEintrag<int?>> GetDepotAuswahlFuerProduktlinie(int _pos, IEnumerable<IBT_Recht> _rechte = null, IEnumerable<IBT_Depot> _indDepots = null, bool _fondsklasseAnzeigen = false)
		{
			List<BT_AuswahlEintrag<int?>> zurueckOhneVertrieb = new List<BT_AuswahlEintrag<int?>>();
			List<BT_AuswahlEintrag<int?>> zurueck = new List<BT_AuswahlEintrag<int?>>();
			BT_Depot depot;
			if (_rechte == null)
			{
				_rechte = new List<IBT_Recht>();
			}

			Dictionary<int, string[]> dep = Depots;
			List<BT_Depot> depots = KompletteDepotliste;
			if (dep != null && dep.Count > 0
				&& depots != null && depots.Count > 0)
			{
				foreach (KeyValuePair<int, string[]> eintrag in dep)
				{
					if (eintrag.Value[_pos] == "a" && !_rechte.Any(_recht => _recht.Name == BT_Rechtezugriff.L_NurIndividuelleDepots))
					{
						depot = depots.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
						if (depot != null)
						{
							zurueck.Add(ErstelleAuswahlEintrag(depot.Depotnummer, depot.DepotRisikoklasse, _fondsklasseAnzeigen));
						}
					}
					else if (DepotInBenutzerverwaltungVorhanden(eintrag.Key, _indDepots))
					{
						depot = depots.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
						if (depot != null)
						{
							zurueckOhneVertrieb.Add(ErstelleAuswahlEintrag(depot.Depotnummer, depot.DepotRisikoklasse, _fondsklasseAnzeigen));
						}
					}
				}
			}
			//Liste mit Depots die dem Vertriebspartner zugeordnet sind 
			// zurücklisten mit allen Depots
			zurueckOhneVertrieb.AddRange(zurueck);

			return zurueckOhneVertrieb;
		}

		/// <summary>
		/// Profi depots follow the same pattern with a third case; these entries are built without
		/// the risk class suffix.
		/// </summary>
		protected List<BT_AuswahlEintrag<int?>> GetProfiDepotAuswahlFuerProduktlinie(int _pos, IEnumerable<IBT_Recht> _rechte = null, IEnumerable<IBT_Depot> _indDepots = null, bool _fondsklasseAnzeigen = false)
		{
			List<BT_AuswahlEintrag<int?>> zurueckOhneVertrieb = new List<BT_AuswahlEintrag<int?>>();
			List<BT_AuswahlEintrag<int?>> zurueck = new List<BT_AuswahlEintrag<int?>>();
			BT_Depot depot;
			if (_rechte == null)
			{
				_rechte = new List<IBT_Recht>();
			}

			Dictionary<int, string[]> profiDepot = ProfiDepots;
			List<BT_Depot> depots = KompletteDepotliste;
			if (profiDepot != null && profiDepot.Count > 0
				&& depots != null && depots.Count > 0)
			{
				foreach (KeyValuePair<int, string[]> eintrag in profiDepot)
				{
					if (eintrag.Value[_pos] == "a" && !_rechte.Any(_recht => _recht.Name == BT_Rechtezugriff.L_NurIndividuelleDepots))
					{
						depot = depots.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
						if (depot != null)
						{
							zurueck.Add(ErstelleAuswahlEintrag(depot.Depotnummer, depot.DepotRisikoklasse));
						}
					}
					else if (DepotInBenutzerverwaltungVorhanden(eintrag.Key, _indDepots))
					{
						depot = depots.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
						if (depot != null)
						{
							zurueckOhneVertrieb.Add(ErstelleAuswahlEintrag(depot.Depotnummer, depot.DepotRisikoklasse));
						}
					}
					else if (eintrag.Key == 999999) //spezialcase Profidepot direkt Selektieren -> L_ProfiDepotWelsaza,L_ProfiDepotQUATALIX,L_ProfiDepotTelviVia
					{
						// Depot 999999 is also offered, among the assigned entries, when it is
						// neither admitted nor assigned but the user holds one of the three profi
						// rights.
						if (_rechte.Any(_recht => _recht.Name == BT_Rechtezugriff.L_ProfiDepotWelsaza
												 || _recht.Name == BT_Rechtezugriff.L_ProfiDepotQUATALIX
												 || _recht.Name == BT_Rechtezugriff.L_ProfiDepotTelviVia))
						{
							depot = depots.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
							if (depot != null)
							{
								zurueckOhneVertrieb.Add(ErstelleAuswahlEintrag(depot.Depotnummer, depot.DepotRisikoklasse));
							}
						}
					}
				}
			}
			//Liste mit Depots die dem Vertriebspartner zugeordnet sind 
			// zurücklisten mit allen Depots
			zurueckOhneVertrieb.AddRange(zurueck);

			return zurueckOhneVertrieb;
		}

		/// <summary>
		/// Lists every Markowitz depot without checking the product column or any user right.
		/// </summary>
		protected List<BT_AuswahlEintrag<int?>> GetVermoegensverwaltungDepotsAuswahlFuerProduktlinie(bool _fondsklasseAnzeigen)
		{
			List<BT_AuswahlEintrag<int?>> zurueck = new List<BT_AuswahlEintrag<int?>>();
			BT_Depot depot;

			if (VermoegensverwaltungsDepots != null && VermoegensverwaltungsDepots.Count > 0)
			{
				foreach (KeyValuePair<int, string[]> eintrag in VermoegensverwaltungsDepots)
				{
					if (KompletteDepotliste != null && KompletteDepotliste.Count > 0)
					{
						depot = KompletteDepotliste.FirstOrDefault(_dep => _dep != null && _dep.Depotnummer == eintrag.Key);
						if (depot != null)
						{
							zurueck.Add(ErstelleAuswahlEintrag(depot.Depotnummer, depot.DepotRisikoklasse, _fondsklasseAnzeigen));
						}
					}
				}
			}

			return zurueck;
		}
		/// <summary>
		/// The depot is looked up again by number, so an unknown number gives an entry with a null
		/// name.
		/// </summary>
		public BT_AuswahlEintrag<int?> ErstelleAuswahlEintrag(int? _depotnummer, int? _depotRisikoklasse = null, bool _fondsklasseAnzeigen = false)
		{
			BT_Depot depot = KompletteDepotliste.Find(_dep => _dep.Depotnummer == _depotnummer);
			string anzeigeName = null;
			if (depot != null)
			{
				anzeigeName =  depot.Anzeigename;
				{
					if (string.IsNullOrWhiteSpace(anzeigeName))
					{
						anzeigeName = depot.Bezeichnung;
					}
				}

				// A depot described exactly as "Depot" is shown as "Individuelles Depot für "
				// followed by its Vermittler, which replaces any display name.
				if(depot.Bezeichnung == "Depot")
				{
					anzeigeName = "Individuelles Depot für " + depot.Vermittler;
				}

				// The class suffix is added only when requested and the class is above zero: class
				// 3 gives " (FK 3)", and class 0 or null adds nothing.
				if (_fondsklasseAnzeigen && _depotRisikoklasse.HasValue && _depotRisikoklasse > 0)
				{
					anzeigeName += string.Format(" (FK {0})", _depotRisikoklasse);
				}
			}
			return new BT_AuswahlEintrag<int?>(_depotnummer, anzeigeName);
		}
		#endregion

		#region Helper

		/// <summary>
		/// Prüft, ob eine Depotnr in der übergebenden Liste vorhanden ist.
		/// </summary>
		/// <param name="_depnr"></param>
		/// <param name="_indDepots"></param>
		/// <returns></returns>
		private static bool DepotInBenutzerverwaltungVorhanden(int _depnr, IEnumerable<IBT_Depot> _indDepots = null)
		{
			// No list means no assigned depots, so callers fall back to general admission only.
			if (_indDepots == null)
			{
				return false;
			}
			return _indDepots.Any(_dep => _dep.Depotnummer == _depnr);
		}

		/// <summary>
		/// Ermittelt die Grunddaten eines Depots
		/// </summary>
		/// <param name="tabellenBlaetter">Enthält die fondsdepots.xls aus der Excel Importieren als string</param>
		private void UebersichtEinlesen(string[] tabellenBlaetter)
		{
			// Reads sheet 0: a row needs at least 19 columns, and rows whose name contains
			// "geschlossen" or whose depot number is empty are skipped.
			string[] eingabeArray = tabellenBlaetter[0].Split(ZeilenendeZeichen);
			for (int i = 0; i < eingabeArray.Length - 1; i++)
			{
				string[] spalte = eingabeArray[i].Split(TrennzeichenFuerSpalte);
				if (!spalte[2].Contains("geschlossen") && !String.IsNullOrEmpty(spalte[1]) && !String.IsNullOrEmpty(spalte[1]))
				{
					int depNr = 0;
					// A number that fails to parse gives depot 0; the same happens with the count,
					// date, volatility and risk class below, which fall back to their defaults.
					Int32.TryParse(spalte[1], out depNr);

					string name = spalte[2];
					bool lifecyceJN = spalte[3] == "Ja";
					bool aaaJn = spalte[4] == "Ja";
					bool rebalancingjn = spalte[5] == "Ja";
					// Anything other than exactly "N" counts as Markowitz, an empty cell included,
					// which sends such depots to the Vermögensverwaltung dictionary.
					bool markowitzJn = spalte[6] != "N";
					int anzahl = 0;
					Int32.TryParse(spalte[7], out anzahl);
					DateTime einfDatum;
					DateTime.TryParse(spalte[8], out einfDatum);

					// Rows whose date in column 9 or 11 lies before today are dropped; non-empty
					// text that is not a date makes DateTime.Parse throw.
					if (!String.IsNullOrEmpty(spalte[9]) && DateTime.Parse(spalte[9]) < DateTime.Today)
					{
						continue;
					}
					if (!String.IsNullOrEmpty(spalte[11]) && DateTime.Parse(spalte[11]) < DateTime.Today)
					{
						continue;
					}

					bool individuell = spalte[12] == "i";
					bool exklusiv = spalte[13] == "Ja";
					decimal volatilitaet;
					decimal.TryParse(spalte[15], out volatilitaet);
					int risikoklasse = 0;
					int.TryParse(spalte[16], out risikoklasse);
					string anlageschwerpunkt = spalte[17];
					string depottext = spalte[18];

					// Turns "<BR>" markers into line breaks for display.
					depottext = depottext.Replace("<BR>", Environment.NewLine);

					BT_Depot neuesDepot = new BT_Depot { Depotnummer = depNr, Bezeichnung = name, LifecycleJN = lifecyceJN, AaaJN = aaaJn, RebalancingJN = rebalancingjn, MarkowitzJN = markowitzJn, Fondsanzahl = anzahl, Einfuehrung = einfDatum, IndividuellJN = individuell, ExklusivJN = exklusiv, Vermittler = "", Volatilitaet = volatilitaet, DepotRisikoklasse = risikoklasse, Depotanlageschwerpunkt = anlageschwerpunkt, Depottext = depottext };

					// First occurrence wins for a repeated depot number.
					if (!m_kompletteDepotliste.Any(_dep => _dep.Depotnummer == depNr))
					{
						m_kompletteDepotliste.Add(neuesDepot);
					}
				}
			}
		}

		#endregion
		#region Properties
		/// <summary>
		/// The properties return the live collections, so a caller's change is seen by every later
		/// query on this instance.
		/// </summary>
		public List<BT_Depot> KompletteDepotliste
		{
			get { return m_kompletteDepotliste; }
		}
		public List<BT_Fonds> KompletteFondsliste
		{
			get { return m_kompletteFondsliste; }
		}
		public Dictionary<int, string> FondsInfos
		{
			get { return m_fondsInfos; }
		}
		public Dictionary<int, int> Kategorie
		{
			get { return m_kategorie; }
		}
		public Dictionary<int, ST.BT_ST_Anlageschwerpunkt?> Fondskategorie
		{
			get { return m_fondskategorien; }
		}
		public Dictionary<int, int> Fondsklasse
		{
			get { return m_fondsklasse; }
		}
		/// <summary>
		/// Null for funds absent from the profi sheet or unknown to the master list.
		/// </summary>
		public int? GetFondsklasse(int _fondsnr)
		{
			int fondsklasse;
			if (Fondsklasse.TryGetValue(_fondsnr, out fondsklasse))
			{
				return fondsklasse;
			}
			return null;
		}

		/// <summary>
		/// Gibt true zurück wenn die Fondsklasse vom übergebenen fond kleiner gleich der gerechneten internen
		/// RisikorKlasse
		/// </summary>
		/// <param name="_fondsnr"></param>
		/// <param name="_risikoklasse"></param>
		/// <returns></returns>
		public bool FondsklasseKleinerGleich(int _fondsnr, int? _risikoklasse)
		{
			// Returns false when either class is unknown; fund class 2 with risk class 3 gives
			// true, and fund class 4 gives false.
			if (!_risikoklasse.HasValue)
			{
				return false;
			}
			int? fondsklasse=GetFondsklasse(_fondsnr);
			if (fondsklasse.HasValue)
			{
				if (fondsklasse <= _risikoklasse)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Gibt den Fondsnamen + höchste (Anzeigerelevante) Fondsklasse
		/// bspw: Fondsname (FK2) oder Fondsname, wenn keine Fondsklasse hinterlegt ist.
		/// </summary>
		/// <param name="_fondsnr"></param>
		/// <returns></returns>
		public string GetFondsbezeichnungMitFondsklasse(int _fondsnr)
		{
			// Example: fund 42 named "Fonds X" with class 2 gives "Fonds X (FK 2)"; without a name
			// the result is "Fonds Nummer 42 (FK 2)".
			string fk = string.Empty;
			int? fondsklasse = GetFondsklasse(_fondsnr);
			if (fondsklasse.HasValue)
			{
				if (fondsklasse > 0)
				{
					// Class 0 or below adds no suffix.
					fk = string.Format(" (FK {0})", fondsklasse);
				}
			}
			if (FondsInfos.ContainsKey(_fondsnr))
			{
				return FondsInfos[_fondsnr] + fk;
			}

			return "Fonds Nummer " + _fondsnr + fk;
		}
		public Dictionary<int, string[]> EinzelDachfonds
		{
			get { return m_EinzelDachfonds; }
		}
		public Dictionary<int, string[]> Depots
		{
			get { return m_Depots; }
		}
		public Dictionary<int, string[]> VermoegensverwaltungsDepots
		{
			get { return m_VermoegensverwaltungsDepots; }
		}
		public Dictionary<int, string[]> ProfiDepots
		{
			get { return m_Profidepots; }
		}
		public string AktuelleDruckstueckNr
		{
			get { return m_aktuelleDruckstueckNr; }
		}
		/// <summary>
		/// Matches the overview description, not the display name; returns the first hit, or 0 when
		/// none is found, which is the same number a depot gets when its number fails to parse in
		/// UebersichtEinlesen.
		/// </summary>
		public int DepotName2DepotNummer(string _depotname)
		{
			BT_Depot datensatz = KompletteDepotliste.Find(_dep => _dep.Bezeichnung == _depotname);
			int nr = 0;
			if (datensatz != null)
			{
				nr = datensatz.Depotnummer;
			}
			return nr;
		}
		/// <summary>
		/// Returns the overview description, or an empty string for an unknown number.
		/// </summary>
		public string DepotNummer2DepotName(int _depotnr)
		{
			BT_Depot datensatz = KompletteDepotliste.Find(_dep => _dep.Depotnummer == _depotnr);
			if (datensatz != null)
			{
				return datensatz.Bezeichnung;
			}
			return String.Empty;
		}
		#endregion
	}
}
