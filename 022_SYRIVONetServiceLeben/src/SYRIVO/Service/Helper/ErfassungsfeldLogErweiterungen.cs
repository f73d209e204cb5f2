using System.Collections.Generic;
using System.Text;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Service.Helper
{
    /// <summary>
    /// Text der Erfassungsfelder für die Debug-Protokollierung der Eingaben.
    /// </summary>
    public static class ErfassungsfeldLogErweiterungen
    {
        /// <summary>
        /// Liefert je Erfassungsfeld (mit allen Kindfeldern) eine Zeile "Pfad/Schluessel = Wert".
        /// Felder ohne Wert-Eigenschaft erscheinen nur mit ihrem Schlüssel.
        /// </summary>
        public static string Log(this List<BT_ErfassungsfeldInfo> _felder)
        {
            var text = new StringBuilder();
            if (_felder != null)
            {
                foreach (BT_ErfassungsfeldInfo feld in _felder)
                {
                    Schreibe(text, feld, string.Empty);
                }
            }
            return text.ToString();
        }

        private static void Schreibe(StringBuilder _text, BT_ErfassungsfeldInfo _feld, string _pfad)
        {
            if (_feld == null)
            {
                return;
            }

            string pfad = _pfad + "/" + _feld.Schluessel;
            var wertInfo = _feld.GetType().GetProperty("Wert");
            if (wertInfo != null)
            {
                object wert = wertInfo.GetValue(_feld, null);
                _text.Append(pfad).Append(" = ").Append(wert == null ? "null" : wert.ToString()).AppendLine();
            }
            else
            {
                _text.Append(pfad).AppendLine();
            }

            if (_feld.KindInfos != null)
            {
                foreach (BT_ErfassungsfeldInfo kind in _feld.KindInfos)
                {
                    Schreibe(_text, kind, pfad);
                }
            }
        }
    }
}
