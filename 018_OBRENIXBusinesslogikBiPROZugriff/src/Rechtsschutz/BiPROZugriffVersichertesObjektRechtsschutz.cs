/*
 * Wraps a Rechtsschutz BT_VersichertesObjekt and lets callers set its GegenstandID; the value is
 * written exactly as given.
 */
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriff.Rechtsschutz
{
    public class BiPROZugriffVersichertesObjektRechtsschutz : IBiPROZugriffVersichertesObjektRechtsschutz
    {
        public BT_VersichertesObjekt VersichertesObjektRechtsschutz { get; }

        public BiPROZugriffVersichertesObjektRechtsschutz(BT_VersichertesObjekt versichertesObjektRechtsschutz)
        {
            VersichertesObjektRechtsschutz = versichertesObjektRechtsschutz;
        }

        /// <summary>
        /// Overwrites any existing GegenstandID without checking the new value.
        /// </summary>
        public void SetGegenstandID(String gegenstandID)
        {
            VersichertesObjektRechtsschutz.GegenstandID = gegenstandID;
        }
    }
}
