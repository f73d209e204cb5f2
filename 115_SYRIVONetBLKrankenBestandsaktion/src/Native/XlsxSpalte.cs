/*
 * Holds a cell's value together with the non-digit part of its reference, for example column "B"
 * from "B12".
 */
using SYRIVO.Net.Global.IO.Csv;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Native {
	internal class XlsxSpalte : Spalte {
		private string _cellReference = string.Empty;

		public string CellReference {
			get { return _cellReference; }
			// Null is stored as an empty string, so this getter never returns null.
			set { _cellReference = value ?? string.Empty; }
		}

		public XlsxSpalte(string wert, string cellReference) : base(wert) {
			CellReference = cellReference;
		}
	}
}
