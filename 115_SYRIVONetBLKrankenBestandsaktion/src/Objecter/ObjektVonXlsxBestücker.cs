using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;
using SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.KrankenBestandsaktion.Native;
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;
using SYRIVO.Net.Global.IO.Csv;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Objecter
{
	/// <summary>
	/// Baut aus einer csv-Datei Konkrete Instanzen auf.
	/// </summary>
	/// <typeparam name="ZuErzeugenderTyp">Konkreter Typ, aus welcher die CSV-Zeilen gebaut werden</typeparam>
	internal class ObjektVonXlsxBestücker<ZuErzeugenderTyp> : IObjektVonCsvBestücker<ZuErzeugenderTyp>
		where ZuErzeugenderTyp : DatenBetrieblicheKranken, new()
	{
		#region Implementiert IBestücker

		public bool HatEineKopfzeile { get; protected set; } = true;

		#endregion

		#region ObjektVonCsvBestücker

		private int _positionDerKopfzeile = -1;

		private int PositionDerKopfzeile
		{
			get
			{
				return _positionDerKopfzeile;
			}
			set
			{
				_positionDerKopfzeile = value;
			}
		}

		/// <summary>
		/// Erhält Wert, ob die optionalen Spalten gelesen werden sollen.
		/// Liegt der Wert nicht vor, wird der Wert aus dem Attribut ermittelt
		/// </summary>
		public bool? OptionaleSpaltenLesen { get; set; }

		public IList<ZuErzeugenderTyp> BestückeObjektVonCsv(byte[] ba)
		{
			if (ba == null)
				throw new ArgumentNullException("ba");

			// optionale Spalten lesen
			if (!OptionaleSpaltenLesen.HasValue)
			{
				// Definition der optionalen Spalten aus den Metadaten holen
				object[] customAttrOptionaleSpalten = typeof(ZuErzeugenderTyp).GetCustomAttributes(typeof(CsvOptionaleSpaltenLesenAttribute), false);
				// Only the first attribute is taken into account; an explicitly set
				// OptionaleSpaltenLesen always takes precedence over the attribute.
				if (customAttrOptionaleSpalten.Length > 0)
					OptionaleSpaltenLesen = ((CsvOptionaleSpaltenLesenAttribute)customAttrOptionaleSpalten[0]).OptionaleSpaltenLesen;
				else // Default: optionale Spalten nicht lesen
					OptionaleSpaltenLesen = false;
			}

			// csv "holen"
			var csvLeser = new XlsxLeser("Tabelle1");
			// The sheet name is fixed here, so the workbook must contain a sheet of that name for
			// any rows to be read.
			IZeilen zeilen = csvLeser.CsvLesen(ba);

			// ersten Eintrag finden, der als Spaltenname verwendet wird. Hier bestimmen wir den ersten Wert von property,
			// der als Überschrift der Excel-Tabelle dient. Der Rest interessiert uns hier nicht.
			ErmittlePositionDerKopfzeile(zeilen);

			return BestückeObjekt(zeilen);
		}

		private void ErmittlePositionDerKopfzeile(IZeilen zeilen)
		{
			if (zeilen == null)
				throw new ArgumentNullException("zeilen");

			var spaltenMetaDaten = ErzeugeErsteSpalteMetaDaten();
			int pos = spaltenMetaDaten.SpaltenPosition;
			string name = spaltenMetaDaten.SpaltenName;

			PositionDerKopfzeile = -1;
			int zählerZeilen = 0;
			foreach (var zeile in zeilen)
			{
				zählerZeilen++;

				var kopfzeile = zeile;
				// Contains is used, not equality, so a header cell only has to include the
				// expected name. Rows too short to reach pos are skipped rather than throwing.
				if (kopfzeile.Spalten.Count > pos && kopfzeile.Spalten[pos].Wert.Contains(name)) // Spaltenname in der Kopfzeile gefunden?
				{
					// The counter is incremented before this assignment, so the stored position is
					// 1-based; BestückeObjekt relies on that offset.
					PositionDerKopfzeile = zählerZeilen;
					break;
				}
			}

			// Das Ausgangs-Excel-Dokument muss immer so aufgebaut sein, dass diese Kopfzeile zu finden ist, sonst ist etwas Grundlegendes zu ändern.
			if (PositionDerKopfzeile == -1)
				throw new XlsxFileException($"Die Position der Kopfzeile konnte nicht ermittelt werden. '{name}' wurde nicht in der {pos + 1} Spalte gefunden. Bitte überprüfen Sie das Format und den Inhalt der Datei.");

		}

		/// <summary>
		/// Erzeugt eine Liste von ZuErzeugendenTypen aus den Daten von 'zeilen'
		/// </summary>
		/// <param name="zeilen">Die einzulesenden Zeilen.</param>
		/// <returns>Instanz von ZuErzeugendenTypen</returns>
		private IList<ZuErzeugenderTyp> BestückeObjekt(IZeilen zeilen)
		{
			if (zeilen == null)
				throw new ArgumentNullException("zeilen");

			// Kopfzeile auswerten, um die SpaltenPositionen der Properties zu erhalten
			var kopfzeile = (Zeile)zeilen.Skip(PositionDerKopfzeile - 1).First(); // die ausgelesenen Daten sollen in die gefundene Spaltenreihenfolge reinpassen
			var spaltenMetaDaten = ErzeugeSpaltenMetaDaten(kopfzeile);

			IList<ZuErzeugenderTyp> objekte = new List<ZuErzeugenderTyp>();
			// Rows after the header are read until a row whose first cell contains "Meldedatum"
			// appears; that row and everything after it is ignored. Without such a row, all
			// remaining rows become objects.
			foreach (var zeile in zeilen.Skip(PositionDerKopfzeile))
			{
				// erste Spalte in der Datenzeile von "zeilen" prüfen, ob das Ende erreicht ist und somit die Datenzeilen der Tabelle ausgelesen sind.
				if (zeile.Spalten.FirstOrDefault() != null
					&& zeile.Spalten.FirstOrDefault().Wert.Contains("Meldedatum"))
						break;

				// Each data row produces exactly one instance, including rows whose cells are all
				// empty; those get values converted from string.Empty.
				ZuErzeugenderTyp objekt = BestückeInstanzDurchDaten(zeile, spaltenMetaDaten);
				objekte.Add(objekt);
			}

			return objekte;
		}

		/// <summary>
		/// Spalten-Metadaten der Properties in dieser Klasse erzeugen und
		/// die Spalte mit der kleinsten relativen Position liefern.
		/// Für den Attribut CsvProperty wird der Wert des Attributs als Name für die Spalte gewählt.
		/// </summary>
		/// <returns>Spalten-Meta-Daten der ersten Spalte</returns>
		private static CsvSpalteMetaDaten ErzeugeErsteSpalteMetaDaten()
		{
			PropertyInfo[] objektEigenschaften = typeof(ZuErzeugenderTyp).GetProperties();
			IList<CsvSpalteMetaDaten> spaltenMetaDaten = new List<CsvSpalteMetaDaten>();
			foreach (PropertyInfo objektEigenschaft in objektEigenschaften)
			{
				// The attribute lookup here does not search inherited members (false), while
				// ErzeugeSpaltenMetaDaten does (true); both throw if any public property lacks the
				// attribute.
				object[] customAttr = objektEigenschaft.GetCustomAttributes(typeof(CsvSpalteAttribute), false);
				if (customAttr.Length == 0)
					throw new CsvException($"Das CsvSpalte-Attribute ist nicht optional, wurde aber bei der Eigenschaft {objektEigenschaft.Name} nicht gefunden");

				var cmd = new CsvSpalteMetaDaten();
				cmd.SpaltenPosition = ((CsvSpalteAttribute)customAttr[0]).RelativeSpaltenPosition;
				cmd.SpaltenName = ((CsvSpalteAttribute)customAttr[0]).IndividuelleSpaltenÜberschrift ?? objektEigenschaft.Name;
				spaltenMetaDaten.Add(cmd);
			}

			// ermittle das Element, welches an der ersten Position steht, dies wird als Startwert für die Suche in der Kopfzeile genutzt.
			var ersteSpalte = (from spalte in new SortedSet<CsvSpalteMetaDaten>(spaltenMetaDaten, CsvSpalteMetaDaten.SortiereSpaltenMetaDatenAufsteigend())
			                   select spalte).FirstOrDefault();
			return ersteSpalte;
		}

		/// <summary>
		/// Spalten-Metadaten der Properties in dieser Klasse erzeugen.
		/// Für den Attribut CsvProperty wird der Wert des Attributs als Name für die Spalte gewählt.
		/// 
		/// Die optionalen Spalten werden nur bestückt,
		/// wenn der Wert von 'OptionaleSpaltenLesen' 'true' ist.
		/// </summary>
		/// <param name="kopfzeile">Kopfzeile der gelesen Csv-Datei (muss bekannt sein, um die Spaltenposition der Feldnamen zu erhalten)</param>
		/// <returns>Spalten-Meta-Daten zur Bestückung der Properties in dieser Klasse</returns>
		private IEnumerable<XlsxSpalteMetaDaten> ErzeugeSpaltenMetaDaten(IZeile kopfzeile)
		{
			if (kopfzeile == null)
				throw new ArgumentNullException("kopfzeile");

			PropertyInfo[] objektEigenschaften = typeof(ZuErzeugenderTyp).GetProperties();

			IList<XlsxSpalteMetaDaten> spaltenMetaDaten = new List<XlsxSpalteMetaDaten>(objektEigenschaften.Length);
			HashSet<string> spaltenNamen = new HashSet<string>();
			var spalten = (from spalte in kopfzeile.Spalten.OfType<XlsxSpalte>()
			               select spalte).ToList();

			foreach (PropertyInfo objektEigenschaft in objektEigenschaften)
			{
				// Spaltenname (abgeleitet oder attributisiert)
				object[] customAttr = objektEigenschaft.GetCustomAttributes(typeof(CsvSpalteAttribute), true);
				if (customAttr.Length == 0)
					throw new CsvException($"Das CsvSpalte-Attribute ist nicht optional, wurde aber bei der Eigenschaft {objektEigenschaft.Name} nicht gefunden");

				bool istOptional = ((CsvSpalteAttribute)customAttr[0]).Optional;
				// Skipped optional properties never get metadata, so their values stay at the
				// defaults of a freshly created instance.
				if (istOptional && OptionaleSpaltenLesen != true)
					continue;

				string name = ((CsvSpalteAttribute)customAttr[0]).IndividuelleSpaltenÜberschrift ?? objektEigenschaft.Name;

				// Spaltennamen dürfen nur einmal in der Liste der Spaltenmetadaten vorkommen.
				if (!spaltenNamen.Add(name))
					throw new CsvException($"Der Spaltenname {name} der Eigenschaft {objektEigenschaft.Name} ist bereits vorhanden.");

				int position = ErmittleSpaltenPosition(kopfzeile, name);
				// A missing optional column is silently left out; a missing required column aborts
				// the whole import.
				if (position == -1)
				{
					if (!istOptional)
						throw new XlsxFileException($"{name} ist nicht optional, wurde aber in der Kopfzeile der Excel-Datei nicht gefunden. Bitte überprüfen Sie das Format und den Inhalt der Datei.");
				}
				else
				{
					// Spaltenmetadaten erzeugen
					var csvSpmd = new XlsxSpalteMetaDaten();
					csvSpmd.SpaltenName = name;
					csvSpmd.SpaltenPosition = position;
					csvSpmd.EigenschaftenInfo = objektEigenschaft;
					// Cells are later matched by cell reference, not by index, because an empty
					// cell yields no XlsxSpalte and would shift every following index in a data
					// row.
					csvSpmd.XlsxSpaltenPosition = spalten[position].CellReference;

					IKonvertierer konvertierer = null;
					// getyptes Konvertier aus Attribut holen, wenn ein Attribut vorhanden ist
					Type konvertiererTyp = ((CsvSpalteAttribute)customAttr[0]).KonvertiererTyp;
					if (konvertiererTyp != null)
					{
						// The attributed converter must implement IKonvertierer<T> for the exact
						// property type, e.g. IKonvertierer<DateTime> for a DateTime property.
						var validKonvertiererType = typeof(IKonvertierer<>).MakeGenericType(objektEigenschaft.PropertyType);
						if (!validKonvertiererType.IsAssignableFrom(konvertiererTyp))
							throw new System.ApplicationException($"Attributisierter Konverter für die Bestückung von {objektEigenschaft.Name} muss {validKonvertiererType.ToString()} implementieren.");

						konvertierer = Activator.CreateInstance(konvertiererTyp) as IKonvertierer;
					}

					// getyptes Konvertier erzeugen und bestücken, wenn keins aus Attribut vorhanden ist
					if (konvertierer == null)
						konvertierer = typeof(KonvertiererFactory)
							.GetMethod("CreateKonverter")
							.MakeGenericMethod(objektEigenschaft.PropertyType)
							.Invoke(null, null) as IKonvertierer;

					csvSpmd.Konvertierer = konvertierer;

					spaltenMetaDaten.Add(csvSpmd);
				}
			}
			return spaltenMetaDaten;
		}

		private static int ErmittleSpaltenPosition(IZeile kopfzeile, string name)
		{
			int position = -1;
			for (int i = 0; i < kopfzeile.Spalten.Count; i++)
			{
				// The comparison trims the header cell and ignores case using the current culture,
				// so the result can depend on the thread culture.
				if (string.Equals(name, kopfzeile.Spalten[i].Wert.Trim(), StringComparison.CurrentCultureIgnoreCase))
				{
					position = i;
					break;
				}
			}
			return position;
		}

		/// <summary>
		/// Erzeugt über Reflectionaccess und einer übergebenen Zeile einer CSV-Datei ein typisiertes Objekt.
		/// </summary>
		/// <param name="zeile">Zeile aus einer geparsten CSV-Datei</param>
		/// <returns>Erstellte Instanz vom Typ ZuErzeugenderTyp</returns>
		private static ZuErzeugenderTyp BestückeInstanzDurchDaten(IZeile zeile, IEnumerable<XlsxSpalteMetaDaten> spaltenMetaDaten)
		{
			if (zeile == null)
				throw new ArgumentNullException("zeile");
			if (spaltenMetaDaten == null)
				throw new ArgumentNullException("spaltenMetaDaten");

			var instanz = (ZuErzeugenderTyp)Activator.CreateInstance(typeof(ZuErzeugenderTyp)); // neue Instanz über default ctor
			foreach (XlsxSpalteMetaDaten csvSpalteInfo in spaltenMetaDaten)
			{
				// Read-only properties are skipped without error, even though their column was
				// required and located.
				if (csvSpalteInfo.EigenschaftenInfo.CanWrite)
				{
					try
					{
						var metaDaten = csvSpalteInfo;
						var xlSpalte = zeile.Spalten.OfType<XlsxSpalte>().FirstOrDefault(s => s.CellReference == metaDaten.XlsxSpaltenPosition);
						// wenn eine leere Zelle übergeben wird, wird keine XlsxSpalte Instanz zurückgegeben,
						// deshalb String.Empty verwenden, wenn nichts ausgelesen wurde.
						string text = xlSpalte != null ? xlSpalte.Wert : string.Empty;
						var konvertierer = csvSpalteInfo.Konvertierer;
						// TextZuFeld is resolved by name on the runtime type of the converter, so
						// it must be a public instance method taking one string.
						object feld = konvertierer.GetType().GetMethod("TextZuFeld").Invoke(konvertierer, new object[] { text });
						csvSpalteInfo.EigenschaftenInfo.SetValue(instanz, feld, null); // Daten in Instanz ablegen
					}
					catch (Exception exc)
					{
						// Every conversion or assignment failure is wrapped, and the original
						// exception is kept as the inner exception.
						throw new ApplicationException("Schwerwiegender Fehler in der Bestückung.", exc);
					}
				}
			}
			return instanz;
		}

		#endregion
	}

	#region Spaltenmetadaten

	/// <summary>
	/// Sammelt Metainformationen für das lesen und/oder schreiben von Feldern und Spalten in einer CSV-Datei
	/// sowie für das Bestücken einer Csv-Objekt-Bestückungs-Instanz bereit.
	/// </summary>
	internal class XlsxSpalteMetaDaten : CsvSpalteMetaDaten
	{
		public XlsxSpalteMetaDaten() : base()
		{ }

		public string XlsxSpaltenPosition { get; set; } // Position der Spalte der Xlsx in der AlphaNummerischen-System (A, AD, ...)
	}

	#endregion
}
