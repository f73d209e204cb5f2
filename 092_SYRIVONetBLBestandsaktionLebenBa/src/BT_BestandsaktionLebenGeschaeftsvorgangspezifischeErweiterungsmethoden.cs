using System;
using System.Linq;
using System.Reflection;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Methoden für das Arbeiten mit BestandsaktionDatenvon Geschaeftsvorgang
    /// </summary>
    public static class BT_BestandsaktionLebenGeschaeftsvorgangspezifischeErweiterungsmethoden
    {
        /// <summary>
        /// Methode zum Zugriff auf die Bestandsaktion des GVG. 
        /// </summary>
        /// <param name="geschaeftsvorgang">Geschaeftsvorgang, vom dem die Bestandsaktionsdaten ausgelesen werden sollen.</param>
        /// <returns>Bestandsaktion falls vorhanden</returns>
        public static DM.Zendelio.Leben.BT_BestandsaktionDaten BestandsaktionDaten(this BT_Geschaeftsvorgang geschaeftsvorgang)
        {
            try
            {
                // angeforderte Information in den Zusätzlichen Informationen?
                if (geschaeftsvorgang != null)
                {
                    // Only the first entry of type BT_BestandsaktionDaten is returned; any further
                    // ones are ignored.
                    DM.Zendelio.Allgemein.BT_ZusaetzlicheGeschaeftsvorgangDaten data = geschaeftsvorgang.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is DM.Zendelio.Leben.BT_BestandsaktionDaten)
                        .FirstOrDefault();
                    if (data != null)
                    {
                        return data as DM.Zendelio.Leben.BT_BestandsaktionDaten;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors, such as a null ZusaetzlicheGeschaeftsvorgangDaten list, are logged and
                // reported as null, the same result as no data.
                Log4BT.Fehler(BT_LogBereich.BL_LP_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
    }
}
