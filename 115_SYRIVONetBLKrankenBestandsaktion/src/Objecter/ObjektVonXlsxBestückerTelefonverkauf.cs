using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.KrankenBestandsaktion.Native;
using SYRIVO.Net.Global.IO.Csv;
using SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;
using SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker;
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Objecter
{
	/// <summary>
	/// Klasse zum Bestücken eines Objektes mit den Werten einer Excel-Datei
	/// </summary>
	/// <typeparam name="ZuErzeugenderTyp"></typeparam>
	internal class ObjektVonXlsxBestückerTelefonverkauf<ZuErzeugenderTyp> : IObjektVonCsvBestücker<ZuErzeugenderTyp> where ZuErzeugenderTyp : DatenTelefonverkaufKranken, new()
	{
		/// <summary>
		/// Holds the 1-based number of the header row in the sequence of rows; -1 means no header
		/// row has been found yet.
		/// </summary>
		private int _positionDerKopfzeile = -1;

		/// <summary>
		/// Gibt an, ob die Datei eine Kopfzeile hat.
		/// </summary>
		public bool HatEineKopfzeile { get; protected set; }

		/// <summary>
		/// Optionales Flag, dass alle optionalen Spalten einlesen soll.
		/// Ist es nicht gesetzt, gilt die Einstellung der entsprechenden Attributklasse.
		/// </summary>
		public bool? OptionaleSpaltenLesen { get; set; }

		/// <summary>
		/// Stores a 1-based row count. The header row is read with Skip(value - 1) and the data
		/// rows with Skip(value). For example, a header in the fourth row gives 4, so Skip(3)
		/// reaches the header and Skip(4) reaches the first data row.
		/// </summary>
		private int PositionDerKopfzeile
		{
			get { return _positionDerKopfzeile; }
			set { _positionDerKopfzeile = value; }
		}

		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		public ObjektVonXlsxBestückerTelefonverkauf()
		{
			HatEineKopfzeile = true;
		}


		/// <summary>
		/// Liest die übergebenen Daten ein und erzeugt damit Objekte.
		/// </summary>
		/// <param name="ba">Als Excel-Datei gespeicherte Liste der Objekte</param>
		/// <returns>Erzeugte Objekte</returns>
		public IList<ZuErzeugenderTyp> BestückeObjektVonCsv(byte[] ba)
		{
			// Settles the optional-column flag, reads the "Tabelle1" worksheet, finds the header
			// row and then maps every following row. Header detection must run before mapping,
			// because mapping reads PositionDerKopfzeile.
			if (ba == null) throw new ArgumentNullException("ba");

			IZeilen zeilen;

			#region OptionaleSpaltenLesen initialisieren

			// A value set by the caller takes precedence. Otherwise the attribute on the type is
			// used, searched without inheritance, and a type without it reads no optional columns.
			// If the attribute cast yields null, the flag stays null, which later counts as false.
			if (OptionaleSpaltenLesen == null)
			{
				var attributeArray = typeof (ZuErzeugenderTyp).GetCustomAttributes(typeof (CsvOptionaleSpaltenLesenAttribute), false);
				if (attributeArray.Length != 0)
				{
					var attribut = attributeArray[0] as CsvOptionaleSpaltenLesenAttribute;
					if (attribut != null) OptionaleSpaltenLesen = attribut.OptionaleSpaltenLesen;
				}
				else
				{
					OptionaleSpaltenLesen = false;
				}
			}

			#endregion // OptionaleSpaltenLesen initialisieren

			#region zeilen ermitteln

			var einelesen = new XlsxLeser("Tabelle1");

			zeilen = einelesen.CsvLesen(ba);

			#endregion // zeilen ermitteln

			ErmittlePositionDerKopfzeile(zeilen);

			return BestückeObjekt(zeilen);
		}

		/// <summary>
		/// Ermittelt, ob und an welcher Position die Kopfzeile existiert.
		/// </summary>
		/// <param name="zeilen">zeilen der Excel-Datei</param>
		private void ErmittlePositionDerKopfzeile(IZeilen zeilen)
		{
			// Only the cell at the position of the lowest-sorted column is inspected. Any row
			// whose cell there equals "Nr." sets the marker. A later row whose cell contains that
			// column's heading becomes the header row, using a case-sensitive substring match.
			if (zeilen == null) throw new ArgumentNullException("zeilen");

			var spalteMetaDatenVomErstenProperty = ErzeugeErsteSpalteMetaDaten();
			var spaltenPositionErstesProperty = spalteMetaDatenVomErstenProperty.SpaltenPosition;
			var spaltenNameErstesProperty = spalteMetaDatenVomErstenProperty.SpaltenName;

			var startdatum = false;
			var counter = 0;
			PositionDerKopfzeile = -1;

			foreach (IZeile zeile in zeilen)
			{
				counter++;
				if (zeile.Spalten.Count > spaltenPositionErstesProperty)
				{
					// Every "Nr." cell is taken as the marker and never as the header. Unlike the
					// batch-list reader, this check applies to every "Nr." row, not just the
					// first.
					if (zeile.Spalten[spaltenPositionErstesProperty].Wert == "Nr.")
					{
						startdatum = true;
					}
					else if (zeile.Spalten[spaltenPositionErstesProperty].Wert.Contains(spaltenNameErstesProperty))
					{
						PositionDerKopfzeile = counter;
						break;
					}

				}
			}

			// A missing header is reported before a missing "Nr." marker. The message gives the
			// column number counted from 1.
			if (PositionDerKopfzeile == -1)
			{
				throw new XlsxFileException(String.Format("Die Position der Kopfzeile konnte nicht ermittelt werden. '{0}' wurde nicht in der {1} Spalte gefunden. " +
					"Bitte überprüfen Sie das Format und den Inhalt der Datei.", spaltenNameErstesProperty, (spaltenPositionErstesProperty+1) ));
			}

			// The header must come after a "Nr." row. A header with no marker above it is
			// rejected.
			if (!startdatum)
			{
				throw new XlsxFileException(String.Format("Die Beschreibung der Spalten in der Kopfzeile für Telefonverkauf konnte nicht ermittelt werden."));
			}
		}

		/// <summary>
		/// Erzeugt anhand der CSV-Daten ein entsprechendes Objekt
		/// und bestückt dieses mit den Inhalten aus der CSV-Zeile.
		/// </summary>
		/// <param name="zeilen">cell-Beschreibungen der Excel-Datei</param>
		/// <returns>Erzeugte Objekte der Zeilen nach der Kopfzeile</returns>
		private IList<ZuErzeugenderTyp> BestückeObjekt(IZeilen zeilen)
		{
			if (zeilen == null) throw new ArgumentNullException("zeilen");

			var kopfZeile = (Zeile)zeilen.Skip(PositionDerKopfzeile - 1).First();
			var spaltenMetaDaten = ErzeugeSpaltenMetaDaten(kopfZeile);
			IList<ZuErzeugenderTyp> arbeitsplatz = new List<ZuErzeugenderTyp>();

			// Reading stops at the first row whose first cell is empty or is exactly ";". A row
			// without any cells does not stop the loop and is still converted.
			foreach (IZeile zeile in zeilen.Skip(PositionDerKopfzeile))
			{
				// Breche beim ersten leeren 'Nr.'-Feld ab
				if (zeile.Spalten.FirstOrDefault() != null)
				{
					if(zeile.Spalten.FirstOrDefault().Wert == "")
					{
						break;
					}
					if(zeile.Spalten.FirstOrDefault().Wert == ";")
					{
						break;
					}
				}

				var beleg = BestückeInstanzDurchDaten(zeile, spaltenMetaDaten);
				arbeitsplatz.Add(beleg);
			}
			return arbeitsplatz;
		}

		/// <summary>
		/// Every public property must carry CsvSpalteAttribute, or a CsvException is thrown. The
		/// result is the lowest entry under the given sort order, and it is null when the type has
		/// no public properties. Entries that the comparer treats as equal collapse into one in the
		/// SortedSet.
		/// </summary>
		private static CsvSpalteMetaDaten ErzeugeErsteSpalteMetaDaten()
		{
			var properties = typeof(ZuErzeugenderTyp).GetProperties();
			var csvSpalteMetaDaten = new List<CsvSpalteMetaDaten>();
			foreach (var propertyInfo in properties)
			{
				var attributeArray = propertyInfo.GetCustomAttributes(typeof(CsvSpalteAttribute), false);
				if (attributeArray.Length == 0)
				{
					throw new CsvException(string.Format("Das CsvSpalte-Attribute ist nicht optional, wurde aber bei der Eigenschaft {0} nicht gefunden", 
														propertyInfo.Name));
				}

				var spaltenMetaDaten = new CsvSpalteMetaDaten
				{
					SpaltenPosition = ((CsvSpalteAttribute)attributeArray[0]).RelativeSpaltenPosition,
					SpaltenName = ((CsvSpalteAttribute)attributeArray[0]).IndividuelleSpaltenÜberschrift ?? propertyInfo.Name
				};
				csvSpalteMetaDaten.Add(spaltenMetaDaten);
			}

			return new SortedSet<CsvSpalteMetaDaten>(csvSpalteMetaDaten, CsvSpalteMetaDaten.SortiereSpaltenMetaDatenAufsteigend()).FirstOrDefault();
		}

		/// <summary>
		/// Erzeugt für jede Spalte die entsprechenden Meta-Daten für das Property,
		/// d.h. den Namen der Überschrift in der Kopfzeile, die Position in der
		/// Zeile, die Metainformation des Propertys und den Konvertierungstyp.
		/// </summary>
		/// <param name="kopfzeile">Kopfzeile</param>
		/// <returns>Spalten-Metadaten</returns>
		private IEnumerable<XlsxSpalteMetaDaten> ErzeugeSpaltenMetaDaten(IZeile kopfzeile)
		{
			// Optional properties are skipped unless OptionaleSpaltenLesen is true. Headings must
			// be unique across the properties. A required heading missing from the header throws,
			// while a missing optional heading leaves that property at its constructor value.
			if (kopfzeile == null) throw new ArgumentNullException("kopfzeile");

			var properties = typeof(ZuErzeugenderTyp).GetProperties();
			IList<XlsxSpalteMetaDaten> spaltenMetaDaten = new List<XlsxSpalteMetaDaten>(properties.Length);

			var alleInKopfZeileVorhandenenBenutztenSpaltenUeberschriften = new HashSet<string>();
			// spaltenPosition indexes kopfzeile.Spalten but is also used on this filtered list.
			// The two indices refer to the same cell only while every header cell is an
			// XlsxSpalte.
			var kopfzeileSpaltenAlsXlsxSpalten = kopfzeile.Spalten.OfType<XlsxSpalte>().ToList();

			foreach (var propertyInfo in properties)
			{
				var attributeArray = propertyInfo.GetCustomAttributes(typeof(CsvSpalteAttribute), true);
				if (attributeArray.Length == 0)
				{
					throw new CsvException(string.Format("Das CsvSpalte-Attribute ist nicht optional, wurde aber bei der Eigenschaft {0} nicht gefunden",
														 propertyInfo.Name));
				}

				var csvAttribut = attributeArray[0] as CsvSpalteAttribute;

				// Wenn optional und die Spalte soll nicht gelesen werden, überspringe sie
				if (csvAttribut.Optional && (OptionaleSpaltenLesen == null || OptionaleSpaltenLesen.Value == false))
				{
					continue;
				}

				var überschriftDerSpalte = csvAttribut.IndividuelleSpaltenÜberschrift ?? propertyInfo.Name;

				if (!alleInKopfZeileVorhandenenBenutztenSpaltenUeberschriften.Add(überschriftDerSpalte))
				{
					throw new CsvException(string.Format("Der Spaltenname {0} der Eigenschaft {1} ist bereits vorhanden.",
														 überschriftDerSpalte, propertyInfo.Name));
				}

				var spaltenPosition = ErmittleSpaltenPosition(kopfzeile, überschriftDerSpalte);

				if (spaltenPosition == -1) // Nicht gefunden
				{
					if (csvAttribut.Optional == false)
					{
						throw new XlsxFileException(
							string.Format("{0} ist nicht optional, wurde aber in der Kopfzeile der Excel-Datei nicht gefunden. " +
							"Bitte überprüfen Sie das Format und den Inhalt der Datei.",
										  überschriftDerSpalte
							));
					}
				}
				else
				{
					var smd = new XlsxSpalteMetaDaten
					{
						SpaltenName = überschriftDerSpalte,
						SpaltenPosition = spaltenPosition,
						EigenschaftenInfo = propertyInfo,
						XlsxSpaltenPosition = kopfzeileSpaltenAlsXlsxSpalten[spaltenPosition].CellReference
					};
					IKonvertierer konvertierer = null;

					var konvertiererTyp = csvAttribut.KonvertiererTyp;
					// An attributed converter must implement IKonvertierer<T> for the exact
					// property type. Without an attribute, the factory's CreateKonverter<T>
					// supplies the converter.
					if (konvertiererTyp != null)
					{
						var csvKonverterInterfaceType = typeof (IKonvertierer<>).MakeGenericType(propertyInfo.PropertyType);
						if (!csvKonverterInterfaceType.IsAssignableFrom(konvertiererTyp))
						{
							throw new ApplicationException(string.Format("Attributisierter Konverter für die Bestückung von {0} muss {1} implementieren.",
																			  propertyInfo.Name, csvKonverterInterfaceType.ToString()));
						}
						// konvertiererTyp ist bereits IKonvertierer-implementierend
						konvertierer = Activator.CreateInstance(konvertiererTyp) as IKonvertierer;
					}

					if (konvertierer == null)
					{
						var getKonvertiererMethode = typeof(KonvertiererFactory).GetMethod("CreateKonverter");
						getKonvertiererMethode = getKonvertiererMethode.MakeGenericMethod(propertyInfo.PropertyType);
						// Konvertierer sind statisch, Übergabeparameter brauchen die Aufrufer nicht!
						konvertierer = getKonvertiererMethode.Invoke(null, null) as IKonvertierer;
					}

					smd.Konvertierer = konvertierer;

					spaltenMetaDaten.Add(smd);
				}
			}
			return spaltenMetaDaten;
		}


		/// <summary>
		/// Ermittelt die Position der Spalte mit dem angegebenen Namen in der Kopfzeile.
		/// </summary>
		/// <param name="kopfzeile">Kopfzeile der Excel-Datei</param>
		/// <param name="name">CsvSpalteName im Property-Attribut</param>
		/// <returns>Spaltenummer von index 0 aus gesehen, von der zuerst 
		/// eingelesene Kopfzeile</returns>
		private static int ErmittleSpaltenPosition(IZeile kopfzeile, string name)
		{
			var spaltenPosition = -1;

			// Header cells are trimmed and compared case-insensitively using the current culture,
			// and the first match wins. The method returns -1 when no cell matches.
			for (var i = 0; i < kopfzeile.Spalten.Count; i++)
			{
				if (string.Equals(name, kopfzeile.Spalten[i].Wert.Trim(), StringComparison.CurrentCultureIgnoreCase))
				{
					spaltenPosition = i;
					break;
				}
			}

			return spaltenPosition;
		}


		/// <summary>
		/// Wandelt die Zeile in das einzelne Objekt
		/// mit den Werten
		/// </summary>
		/// <param name="zeile">Zeile der Excel-Datei</param>
		/// <param name="spaltenMetaDaten">durch 'ErzeugeSpaltenMetaDaten' belegt,
		/// wie die Propertys nachher mit Werten bestückt werden</param>
		/// <returns>Instanz der ENTITY-Klasse</returns>
		private static ZuErzeugenderTyp BestückeInstanzDurchDaten(IZeile zeile, IEnumerable<XlsxSpalteMetaDaten> spaltenMetaDaten)
		{
			if (zeile == null) throw new ArgumentNullException("zeile");
			if (spaltenMetaDaten == null) throw new ArgumentNullException("spaltenMetaDaten");

			var instanz = (ZuErzeugenderTyp)Activator.CreateInstance(typeof(ZuErzeugenderTyp));

			foreach (var spaltenMetaDatum in spaltenMetaDaten)
			{
				// Read-only properties are skipped. Each cell is found by the CellReference
				// recorded from the header, and a missing cell is converted from an empty string.
				// Any failure is rethrown as ApplicationException with the cause as the inner
				// exception.
				if (spaltenMetaDatum.EigenschaftenInfo.CanWrite)
				{
					try
					{
						var spalteDerExceldatei = zeile.Spalten.OfType<XlsxSpalte>().FirstOrDefault(s => s.CellReference == spaltenMetaDatum.XlsxSpaltenPosition
						);
						var spaltenWert = spalteDerExceldatei != null ? spalteDerExceldatei.Wert : String.Empty;
						var wert = spaltenMetaDatum.Konvertierer.GetType().GetMethod("TextZuFeld").Invoke(
							spaltenMetaDatum.Konvertierer, new object[] {spaltenWert});
						spaltenMetaDatum.EigenschaftenInfo.SetValue(instanz, wert, null);
					}
					catch (Exception ex)
					{
						throw new ApplicationException("Schwerwiegender Fehler in der Bestückung.", ex);
					}
				}
			}
			return instanz;
		}
	}
}
