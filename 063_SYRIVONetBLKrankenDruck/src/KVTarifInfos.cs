using System;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Angaben zu einem KV-Tarif für Ausgaben (Angebot, Beratung, Antrag).
    /// </summary>
    public static class KVTarifInfos
    {
        /// <summary>
        /// Laufzeit des Tarifs in Jahren: aus seiner Dauer, sonst aus Beginn und Ablauf (auf
        /// ganze Jahre gerundet); null, wenn der Tarif keine Laufzeit angibt.
        /// </summary>
        public static int? LaufzeitJahre(BT_Tarif _tarif)
        {
            if (_tarif == null)
            {
                return null;
            }
            if (_tarif.Dauer != null && _tarif.Dauer.LaufzeitJahre.HasValue)
            {
                return _tarif.Dauer.LaufzeitJahre;
            }
            if (_tarif.Beginn_DateTime.HasValue && _tarif.Ablauf_DateTime.HasValue)
            {
                return (int)Math.Round((_tarif.Ablauf_DateTime.Value - _tarif.Beginn_DateTime.Value).TotalDays / 365.25);
            }
            return null;
        }

        /// <summary>
        /// Kurzer Text zum Tarif: seine Bezeichnung, ohne Bezeichnung die TarifID.
        /// </summary>
        public static string KurzText(BT_Tarif _tarif)
        {
            if (_tarif == null)
            {
                return null;
            }
            return string.IsNullOrWhiteSpace(_tarif.Bezeichnung) ? _tarif.TarifID : _tarif.Bezeichnung;
        }

        /// <summary>
        /// Beschreibung des Tarifs für die Beratung aus Tarifbeschreibung.resx (Schlüssel ist der
        /// KV-Tarif); ohne Eintrag der Kurztext.
        /// </summary>
        public static string BeratungText(BT_Tarif _tarif)
        {
            if (_tarif == null)
            {
                return null;
            }
            var beschreibung = SYRIVO.Net.BL.KrankenBasis.Properties.Tarifbeschreibung.ResourceManager.GetString(BT_KrankenBasis.KV_TarifID(_tarif.TarifID).ToString());
            return string.IsNullOrEmpty(beschreibung) ? KurzText(_tarif) : beschreibung;
        }

        /// <summary>
        /// Zeile zum Tarif in der Aufzählung der betrieblichen Krankenversicherung: TarifID und
        /// Bezeichnung, z. B. "KT Krankentagegeld".
        /// </summary>
        public static string BkvText(BT_Tarif _tarif)
        {
            if (_tarif == null)
            {
                return null;
            }
            var kurz = KurzText(_tarif);
            return kurz == _tarif.TarifID ? kurz : (_tarif.TarifID + " " + kurz).Trim();
        }
    }
}
