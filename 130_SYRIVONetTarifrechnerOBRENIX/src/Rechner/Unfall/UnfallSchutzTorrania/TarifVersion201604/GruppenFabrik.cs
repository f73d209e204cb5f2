using System;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzTorrania.TarifVersion201604
{
	/// <summary>
	/// Torrania has no real group, so the group is always the fixed FreieWerteUnfall ID.
	/// </summary>
	internal class GruppenFabrik : IGruppeFabrik
    {
        #region Implementierung der Schnittstelle IGruppeFabrik

        public int BestimmeGruppe()
        {
            return (Int32) UnfallspezifischeElementIds.FreieWerteUnfall;
        }
        #endregion
    }
}
