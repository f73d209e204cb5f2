/*
 * Factory that creates the Torrania check object for a product and its message list.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz.Torrania
{
    public class PlausiTorraniaRechtsschutzFabrik : PlausiRechtsschutzFabrik
    {
        public PlausiTorraniaRechtsschutzFabrik()
        {
        }

        /// <summary>
        /// This hides the base method, which throws, and returns a new check object on every call.
        /// </summary>
        internal IRechtsschutzPlausiFabrik createPlausi(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            return new PlausiTorraniaRechtsschutz(produktZugriff, meldungsListe);
        }
    }
}
