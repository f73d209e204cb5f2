using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace OBRENIX.Businesslogik.Plausi.Unfall.Torrania
{
    public class PlausiTorraniaUnfallFabrik : PlausiUnfallFabrik
    {
        /// <summary>
        /// Always returns the Torrania plausibility, regardless of the product data.
        /// </summary>
        internal IUnfallPlausiFabrik createPlausi(IBiPROZugriffUnfall produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            return new PlausiTorraniaUnfall(produktZugriff, meldungsListe);
        }
    }
}
