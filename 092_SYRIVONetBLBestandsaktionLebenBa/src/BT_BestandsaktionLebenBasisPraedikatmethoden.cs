using System;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Klasse mit Suchpraedikatmethoden
    /// </summary>
    public static class BT_BestandsaktionLebenBasisPraedikatmethoden
    {
        /// <summary>
        /// Ueberprueft einen String ob er mit Aktion oder VB720_100 beginnt
        /// </summary>
        /// <param name="item">Der zu prufende String</param>
        /// <returns>True oder False</returns>
        public static bool StartedMitAktion( string item)
        {
            if (string.IsNullOrEmpty(item) == false)
            {
                // Both prefixes are matched case-insensitively and culture-independently; null or
                // empty input gives false.
                if (item.StartsWith("Aktion", StringComparison.InvariantCultureIgnoreCase) ||
                    item.StartsWith("VB720_100", StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Sucht ueberprueft einen String auf BeratungsboegenDateNamen 
        /// Die Datenzeile enthaelt alle DateiNamen ohne Pfad, auch wenn es mehrere Zeilen sind
        /// Die Zeilen sind durch NewLine getrennt
        /// </summary>
        /// <param name="item">Der Datei Name mit der Dateiendung</param>
        /// <returns>True oder False</returns>
        public static bool FindeStandardBeratungsboegen(string item)
        {
            if (string.IsNullOrEmpty(item) == false)
            {
                // A name matches when it contains "beratungsbogen" but not "aktion", regardless of
                // case; for example "Beratungsbogen_Aktion.pdf" is excluded.
                if (item.ToLowerInvariant().Contains("beratungsbogen") && item.ToLowerInvariant().Contains("aktion")==false)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Ueberprueft den Namen des Partners ob er "Mustermann" ist
        /// </summary>
        /// <param name="partner">Der Partner ob der Name mit Musterdaten versehen ist.</param>
        /// <returns>True oder False</returns>
        public static bool MusterdatenSuchpraedikatmethode(BT_Partner partner)
        {
            // Only an exact case-insensitive match counts; "Mustermann-Schmidt" is not treated as
            // sample data.
            if (partner != null && string.IsNullOrEmpty(partner.Name) == false &&  partner.Name.Equals("Mustermann",  StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }
    }    
}
