/*
 * Entry point for Rechtsschutz validation. Each call creates a new factory, takes a check object
 * for the product from it and runs that object's ValidiereRechtsschutz, passing along the message
 * list held here.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.Plausi.Rechtsschutz.Torrania;
using OBRENIX.Businesslogik.Plausi.Rechtsschutz.FATablet;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz
{
    public class RechtsschutzPlausi : IRechtsschutzPlausi
    {
        /// <summary>
        /// The caller must set this before validating, because the check object receives it at
        /// construction and reports into it.
        /// </summary>
        public BT_List<IBT_Meldung> meldungsListe { get; set; }

        public void Validiere(IBiPROZugriffRechtsschutz produktZugriff)
        {
            // The concrete factory type is used directly here, so its own createPlausi runs
            // instead of the base version, which throws.
            IRechtsschutzPlausiFabrik fabrik = new PlausiTorraniaRechtsschutzFabrik().createPlausi(produktZugriff, meldungsListe);
            fabrik.ValidiereRechtsschutz();
        }

        public void ValidiereFA(IBiPROZugriffRechtsschutz produktZugriff)
        {
            IRechtsschutzPlausiFabrik fabrik = new PlausiFATabletRechtsschutzFabrik().createPlausi(produktZugriff, meldungsListe);
            fabrik.ValidiereRechtsschutz();
        }
    }
}
