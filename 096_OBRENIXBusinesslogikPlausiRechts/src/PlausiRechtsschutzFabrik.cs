/*
 * Serves as the base factory type, and its own createPlausi refuses every request by throwing.
 */
using System;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz
{
    public class PlausiRechtsschutzFabrik
    {
        public PlausiRechtsschutzFabrik()
        {
        }

        /// <summary>
        /// This method is not virtual, so a call goes to a derived factory's method only when the
        /// reference has that factory's static type; otherwise it throws NotImplementedException.
        /// </summary>
        internal IRechtsschutzPlausiFabrik createPlausi(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            throw new NotImplementedException("Rechtsschutz Zugriff wird nicht unterstützt.");
        }
    }
}
