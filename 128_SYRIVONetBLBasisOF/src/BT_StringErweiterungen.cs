using System;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Erweiterungen für Texte aus der Oberfläche.
    /// </summary>
    public static class BT_StringErweiterungen
    {
        /// <summary>
        /// Kürzt den Text auf höchstens _maxLaenge Zeichen (z.B. auf die Feldlänge im Datenmodell).
        /// null bleibt null; eine negative Länge lässt den Text unverändert.
        /// </summary>
        public static string TextKuerzen(this string _text, int _maxLaenge)
        {
            if (_text == null || _maxLaenge < 0 || _text.Length <= _maxLaenge)
                return _text;
            return _text.Substring(0, _maxLaenge);
        }

        /// <summary>
        /// Wie TextKuerzen(int); die Länge kommt als Text (z.B. aus BT_Basis.GetMaxFeldlaenge).
        /// Ist sie leer oder keine Zahl, bleibt der Text unverändert.
        /// </summary>
        public static string TextKuerzen(this string _text, string _maxLaenge)
        {
            int laenge;
            if (string.IsNullOrWhiteSpace(_maxLaenge) || !int.TryParse(_maxLaenge, out laenge))
                return _text;
            return TextKuerzen(_text, laenge);
        }
    }
}
