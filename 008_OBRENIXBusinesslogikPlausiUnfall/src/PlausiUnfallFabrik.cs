/*
 * Public base for accident plausibility factories; its createPlausiUnfall throws
 * NotImplementedException unless a subclass overrides it. PlausiTorraniaUnfallFabrik derives from
 * it.
 */
using System;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace OBRENIX.Businesslogik.Plausi.Unfall
{
    public class PlausiUnfallFabrik 
    {
        public virtual void createPlausiUnfall(IBiPROZugriffUnfall produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            throw new NotImplementedException("Unfall Zugriff wird nicht unterstützt.");
        }
    }
}
