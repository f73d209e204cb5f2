using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.KrankenBestandsaktion.IO.Xlsx;
using SYRIVO.Net.Global.IO.Csv;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Native {
	/// <summary>
	/// Reads only the first sheet of the workbook; the sheet name passed in is validated and stored
	/// but not used for the lookup.
	/// </summary>
	internal class XlsxLeser : ICsvLeser {
		private string _tabellenblatt;

		/// <summary>
		/// CellFormats, die, sofern vorhanden, bei der Konvertierung von Werten relevant sind
		/// </summary>
		private CellFormats Cf { get; set; }

		/// <summary>
		/// Shared String Table, in der relevante Strings vorkommen
		/// </summary>
		private SharedStringTable Sst { get; set; }

		/// <summary>
		/// Name des zulesenden Tabellenblatts.
		/// </summary>
		public string Tabellenblatt {
			get { return _tabellenblatt; }
			set {
				if (value == null) {
					throw new ArgumentNullException("value");
				}
				if (string.IsNullOrWhiteSpace(value)) {
					throw new ArgumentException("value");
				}
				_tabellenblatt = value;
			}
		}

		public XlsxLeser(string tabellenblatt) {
			Tabellenblatt = tabellenblatt;
		}

		/// <summary>
		/// Liest eine verifizierte Excel-Datei von <paramref name="ba">Ba</paramref> ein und gibt deren Inhalt als <see cref="IZeilen"/> zurück.
		/// </summary>
		/// <param name="ba">Daten zur zu lesenden Excel-Datei</param>
		/// <returns>die eingelesenen Daten als <see cref="IZeilen"/></returns>
		public IZeilen CsvLesen(byte[] ba) {
			if (ba == null) {
				throw new ArgumentNullException("ba");
			}
			using (var stream = new MemoryStream(ba))
			using (var excel = SpreadsheetDocument.Open(stream, false)) {
				return ZeilenEinlesen(excel);
			}
		}

		private IZeilen ZeilenEinlesen(SpreadsheetDocument excel) {
			if (excel == null) {
				throw new ArgumentNullException("excel");
			}
			var result = new Zeilen();

			// Versuchen, die benötigten Dokumentteile zu ermitteln
			var workbookPart = excel.WorkbookPart;
			var workbook = workbookPart.Workbook;
			var stylesPart = workbookPart.WorkbookStylesPart;
			// A workbook without a styles part has no cell formats; numeric values are then
			// returned unformatted.
			Cf = stylesPart != null && stylesPart.Stylesheet != null ? stylesPart.Stylesheet.CellFormats : null;

			// Shared String Table finden und
			var sharedStringTablePart = workbookPart.SharedStringTablePart;
			if (sharedStringTablePart != null) {
				Sst = sharedStringTablePart.SharedStringTable;
			}

			// Erstes Tabellenblatt finden, zu verarbeiten.
			var sheet = workbook.Sheets.OfType<Sheet>().FirstOrDefault();
			if (sheet == null) {
				throw new XlsxFileException("Kein Tabellenblatt in der Excel-Datei vorhanden.");
			}
			var worksheetPart = workbookPart.GetPartById(sheet.Id) as WorksheetPart;
			if (worksheetPart == null) {
				throw new OpenXmlPackageException();
			}
			var worksheet = worksheetPart.Worksheet;
			// Einlesen der Inhaltselemente
			foreach (Row row in worksheet.Descendants<Row>()) {
				var curZeile = new Spalten();
				foreach (var cell in row.Elements<Cell>()) {
					try {
						// The regex keeps only the column letters of the reference, e.g. "AB12"
						// becomes "AB", so each value carries its column rather than its position.
						curZeile.Add(new XlsxSpalte(HoleWert(cell), new Regex("\\D+").Match(cell.CellReference).Value));
						// skipcq: CS-R1069 Exception kann nach aktuellem .NET-Standard nicht null sein, da der Code sonst nicht kompiliert.
					} catch (Exception e) {
						throw new XlsxFileException(string.Format("Beim Laden der Daten aus Zelle '{0}' ist ein Fehler aufgetreten\n{1}", cell.CellReference, e.Message));
					}
				}
				result.Add(new Zeile { Spalten = curZeile });
			}

			return result;
		}

		private string HoleWert(Cell cell) {
			// Empty or whitespace-only cells yield null, not an empty string, so callers must
			// handle null values.
			if (cell == null || string.IsNullOrWhiteSpace(cell.InnerText)) {
				return null;
			}

			if (cell.DataType == null) {
				return HoleWertAusNummer(cell.InnerText, cell.StyleIndex);
			}

			var valStr = cell.InnerText;
			switch (cell.DataType.Value) {
				case CellValues.Boolean:
				case CellValues.Date:
					return valStr;

				case CellValues.SharedString:
					// A shared string cell stores an index into the shared string table, not the
					// text itself.
					return HoleSharedString(int.Parse(valStr));
			}
			return valStr;
		}

		private string HoleWertAusNummer(string wert, UInt32Value styleIndex) {
			if (styleIndex == null || Cf == null) {
				return wert;
			}
			uint idNumber = 0;
			// StyleIndex is a zero-based index into CellFormats; an index past the end throws
			// inside ElementAt.
			var cellFormat = Cf.Elements<CellFormat>().ElementAt((int)styleIndex.Value);
			// The format id only counts when ApplyNumberFormat is present; otherwise idNumber
			// stays 0 and the raw value is returned.
			if (cellFormat.ApplyNumberFormat != null && cellFormat.NumberFormatId != null) {
				idNumber = cellFormat.NumberFormatId.Value;
			}
			// Datumsformat aufbereiten
			if (idNumber == 3u || idNumber == 5u) { // schon richtig
				return wert;
			}
			if (idNumber == 164u) { // Zahl mit führender 0
				// Pads to five digits, e.g. "123" becomes "00123"; longer values are left
				// unchanged.
				return wert.PadLeft(5, '0');
			}
			if (idNumber == 20u) { // Zeit
				// The stored value is an OLE Automation day fraction, e.g. 0.5 becomes 12:00 in
				// the current culture's short time format.
				return (DateTime.FromOADate(double.Parse(wert, NumberStyles.Number, new CultureInfo("en-US")))).ToShortTimeString();
			}
			if (idNumber == 14u || (165u <= idNumber && idNumber <= 180u)) { // Datum
				// The whole-day serial is converted to the current culture's short date, e.g.
				// 45000 becomes a date string whose layout depends on the thread culture.
				return (DateTime.FromOADate(double.Parse(wert, CultureInfo.InvariantCulture))).ToShortDateString();
			}
			return wert;
		}

		private string HoleSharedString(int pos) {
			if (Sst == null) {
				return null;
			}
			OpenXmlElement s;
			// ElementAt throws for an index beyond the table, so the null branch is never reached
			// for out-of-range positions.
			return (s = Sst.ElementAt(pos)) != null ? s.InnerText : null;
		}
	}
}
