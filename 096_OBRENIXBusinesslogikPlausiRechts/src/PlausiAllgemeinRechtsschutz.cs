/*
 * Base for the Rechtsschutz checks. It keeps the product access typed as the Rechtsschutz
 * interface, so that subclasses can call Rechtsschutz-specific getters, while the same object is
 * also passed to the general base.
 */
using OBRENIX.Businesslogik.Plausi.Allgemein;
using OBRENIX.Businesslogik.Plausi.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz
{
    abstract class PlausiAllgemeinRechtsschutz : PlausiAllgemein
    {
        /// <summary>
        /// This refers to the same instance that the constructor passes to the base class.
        /// </summary>
        protected IBiPROZugriffRechtsschutz RSProduktZugriff { get; }

        public PlausiAllgemeinRechtsschutz(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
            RSProduktZugriff = produktZugriff;
        }
    }
}
