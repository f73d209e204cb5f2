/*
 * Base for the accident plausibilities. It keeps the same access object the general base receives,
 * typed as the accident interface so that subclasses can call the accident-specific getters.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace OBRENIX.Businesslogik.Plausi.Unfall
{
    internal abstract class PlausiAllgemeinUnfall : PlausiAllgemein
    {
        /// <summary>
        /// This and the inherited ProduktZugriff refer to one object, so values set through one are
        /// seen through the other.
        /// </summary>
        protected IBiPROZugriffUnfall UnfallProduktZugriff { get; }

        public PlausiAllgemeinUnfall(IBiPROZugriffUnfall produktZugriff, BT_List<SYRIVO.Net.Global.Meldung.IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe) 
        {
            UnfallProduktZugriff = produktZugriff;
        }
    }
}
