using System;
using System.IO;
using System.Linq;
using SYRIVO.Net.Global.IO.Csv;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.IO.Xlsx.Native {
	/// <summary>
	/// Reads the sheet named in Tabellenblatt and keeps row positions aligned with sheet row
	/// numbers.
	/// </summary>
	public class XlsxLeser : ICsvLeser {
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

		#region Hilfsmethoden
		private IZeilen ZeilenEinlesen(SpreadsheetDocument excel) {
			if (excel == null) {
				throw new ArgumentNullException("excel");
			}
			var result = new Zeilen();

			// Versuchen, die benötigten Dokumentteile zu ermitteln
			var workbookPart = excel.WorkbookPart;
			var workbook = workbookPart.Workbook;
			var stylesPart = workbookPart.WorkbookStylesPart;
			var stylesheet = stylesPart != null ? stylesPart.Stylesheet : null;
			Cf = stylesheet != null ? stylesheet.CellFormats : null;

			// Shared String Table finden und
			var sharedStringTablePart = workbookPart.SharedStringTablePart;
			if (sharedStringTablePart != null) {
				Sst = sharedStringTablePart.SharedStringTable;
			}

			// Tabellenblatt finden, zu verarbeiten.
			var sheet = workbook.Sheets.OfType<Sheet>().FirstOrDefault(s => s.Name == Tabellenblatt);
			if (sheet == null) {
				throw new XlsxFileException(string.Format("Tabellenblatt {0} nicht in der Excel-Datei vorhanden.", Tabellenblatt));
			}
			var worksheetPart = workbookPart.GetPartById(sheet.Id) as WorksheetPart;
			if (worksheetPart == null) {
				throw new OpenXmlPackageException();
			}
			var worksheet = worksheetPart.Worksheet;
			var praefix = true;
			// Einlesen der Inhaltselemente
			foreach (Row row in worksheet.Descendants<Row>()) {
				// Runs only once, at the first stored row; gaps between later rows are not filled.
				if (row.RowIndex > 1 && praefix) {
					// Ein Tabellenblatt umfasst höchstens 1.048.576 Zeilen.
					if (row.RowIndex > 1048576u) {
						throw new XlsxFileException(string.Format("Die Zeilennummer {0} überschreitet die maximale Zeilenanzahl eines Tabellenblatts.",
							row.RowIndex.Value));
					}
					// Adds RowIndex - 1 empty rows, e.g. a first row at index 4 adds three, so
					// list position plus one equals the sheet row number. These rows have no
					// column list set.
					for (uint i = (uint) row.RowIndex; i > 1; i--) {
						result.Add(new Zeile());
					}
				}
				praefix = false;
				var curZeile = new Spalten();
				foreach (var cell in row.Elements<Cell>()) {
					try {
						// Cells omitted from the XML are not filled in, so a column's list
						// position can differ from its sheet column when earlier cells are empty.
						curZeile.Add(new Spalte(HoleWert(cell)));
					}
					// skipcq: CS-R1069 Exception kann nach aktuellem .NET-Standard nicht null sein, da der Code sonst nicht kompiliert.
					catch (Exception e) {
						throw new XlsxFileException(string.Format("Beim Laden der Daten aus Zelle '{0}' ist ein Fehler aufgetreten\n{1}",
							cell.CellReference, e.Message));
					}
				}
				result.Add(new Zeile {Spalten = curZeile});
			}

			return result;
		}

		private string HoleWert(Cell cell) {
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
			var cellFormat = Cf.Elements<CellFormat>().ElementAt((int) styleIndex.Value);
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
				// The stored value is an OLE Automation day fraction, e.g. 0.75 becomes 18:00 in
				// the current culture's short time format.
				return (DateTime.FromOADate(double.Parse(wert, System.Globalization.NumberStyles.Number, new System.Globalization.CultureInfo("en-US")))).ToShortTimeString();
			}
			if (idNumber == 14u || (165u <= idNumber && idNumber <= 180u)) { // Datum
				// The result depends on the thread culture, so the same file can give differently
				// formatted dates on different machines.
				return (DateTime.FromOADate(double.Parse(wert, System.Globalization.CultureInfo.InvariantCulture))).ToShortDateString();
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
		#endregion
	}
}
