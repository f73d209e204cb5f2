using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis.Properties;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis
    {
        /// <summary>
        /// Betrag als Text im deutschen Zahlenformat (Standard: zwei Nachkommastellen); null bleibt null.
        /// </summary>
        public static string KonvertToString(decimal? _wert, int _nachkommastellen = 2)
        {
            return BT_AllgemeineFunktionen.KonvertToString(_wert, _nachkommastellen);
        }

        /// <summary>
        /// Text einer Meldung zu ihrer Meldungsnummer aus den Ressourcen; ohne Eintrag die Nummer selbst.
        /// </summary>
        protected static string MeldungsText(string _meldungsnummer)
        {
            return Resources.ResourceManager.GetString(_meldungsnummer, Resources.Culture) ?? _meldungsnummer;
        }
    }
}
