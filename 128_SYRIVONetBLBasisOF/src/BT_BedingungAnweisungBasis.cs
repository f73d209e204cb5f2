using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Stellt die Basis für eine Bedingung oder Anweisung im Rahmen eines Workflows zusammen. Enthält die wesentlichen
    /// Eigenschaften einer Bedingung oder einer Zuweisung von Werten für ein Erfassungsfeld.
    /// </summary>
    public class BT_BedingungAnweisungBasis
    {
        /// <summary>
        /// Der erste Rechenschritt im Schlüssel: Schlüssel aller Felder in EFI-Strukturen (oben oder unten in Listen)
        /// </summary>
        public List<string> Schluessel { get; set; }


        /// <summary>
        /// Der zweite Rechenschritt im Schlüssel: Enthält Angabe ob auf Wert (Ausprägung) oder Kategorie zugegriffen wird 
        /// </summary>
        public BT_Zugriff? Zugriff { get; set; }

        /// <summary>
        /// In Zwischenrechnungen kann im Rahmen der EFI-Auswertung auch auf einen konkreten Wert
        /// zurückgegriffen werden, über den auch Abfragen/Berechnungen möglich sind.
        /// </summary>
        public object Wert { get; set; }

        /// <summary>
        /// Technischer Standard-Konstruktor (für z.B. XML-Serialisierung)
        /// </summary>
        public BT_BedingungAnweisungBasis()
        { }

        /// <summary>
        /// A null key leaves Schluessel null, so nothing for the key is written when rendering;
        /// Zugriff and Wert are taken as given.
        /// </summary>
        public BT_BedingungAnweisungBasis(string _schluessel, BT_Zugriff? _zugriff, object _wert)
        {
            if (_schluessel != null) { this.Schluessel = new List<string>() { _schluessel }; }
            this.Zugriff = _zugriff;
            this.Wert = _wert;
        }

        /// <summary>
        /// Writes the keys, each followed by a dot, then the access kind, the method text and the
        /// value; for example keys "A","B", access X, method "==" and value 5 give "A.B.X==5".
        /// </summary>
        protected void SchluesselToString(StringBuilder _sb, string _methode)
        {
            if (this.Schluessel != null)  // Schlüssel ist Campus+EFV+ErfF
            {
                foreach (var efv in Schluessel) { _sb.Append(efv.ToString()).Append("."); }
            }
            // The access kind follows the last key's dot directly, without a separator of its own.
            if (this.Zugriff != null) { _sb.Append(this.Zugriff.Value.ToString()); }
            _sb.Append(_methode);

            // Wert auswerten, ob speziell DateTime (kurzes Datum ohne Zeit...), string, sonst erstmal nur ToString()
            if (this.Wert == null) { if (!string.IsNullOrWhiteSpace(_methode)) { _sb.Append("null"); } }
            else if (this.Wert is DateTime) { _sb.Append(((DateTime)this.Wert).ToShortDateString()); }
            else if (this.Wert is string) { _sb.Append("\"").Append(this.Wert).Append("\""); }
            else if (this.Wert is List<BT_Anweisung>)
            { // Liste von Anweisungen => gültig für Array-Aufruf, wird dann für Mehrfachauswahl benutzt
                // Instructions are joined with "+", with no "+" before the one at the first position.
                List<BT_Anweisung> l = this.Wert as List<BT_Anweisung>;
                bool erste = true;
                foreach (var a in l)
                {
                    if (!erste) { _sb.Append("+"); }
                    erste = false;
                    _sb.Append(a.ToString());
                } 
            }
            else
            {
                // Only with neither key nor method is the value quoted, so it reads as a literal
                // string; otherwise the caller must show it is not a category or value.
                if ((this.Schluessel == null) && string.IsNullOrWhiteSpace(_methode)) { _sb.Append("\"").Append(this.Wert.ToString()).Append("\""); }  // String-Wert
                else { _sb.Append(this.Wert.ToString()); }  // String ohne "" - dann muss am Aufruf erkennbar sein dass das keine Kategorie/Ausprägung ist 
            }
        }
    }
}
