/*
 * Public entry point for accident plausibility. The caller sets meldungsListe and then calls
 * Validiere for Torrania supplementing or ValidiereFA for the FA-tablet checks. Each of these
 * builds a plausibility through its factory and runs ValidiereUnfall, which writes its messages
 * into that list.
 */
using System;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.Plausi.Unfall.Torrania;
using OBRENIX.Businesslogik.Plausi.Unfall.FATablet;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace OBRENIX.Businesslogik.Plausi.Unfall
{
    public interface IUnfallPlausi
    {
        void Validiere(IBiPROZugriffUnfall produktZugriff);
        void ValidiereFA(IBiPROZugriffUnfall produktZugriff);
    }

    /// <summary>
    /// Implemented by the per-product plausibility classes; the factories return them as this
    /// interface, and callers only run ValidiereUnfall.
    /// </summary>
    internal interface IUnfallPlausiFabrik
    {
        void ValidiereUnfall();
    }

    public class UnfallPlausi : IUnfallPlausi
    {
        public BT_List<IBT_Meldung> meldungsListe { get; set; }

        /// <summary>
        /// Always builds the Torrania plausibility, whatever the product; the shared message list
        /// is passed in, so set it before calling.
        /// </summary>
        public void Validiere(IBiPROZugriffUnfall produktZugriff)
        {
            IUnfallPlausiFabrik plausiFabrik = new PlausiTorraniaUnfallFabrik().createPlausi(produktZugriff, meldungsListe);
            plausiFabrik.ValidiereUnfall();
        }

        /// <summary>
        /// If the product is neither an FA pension nor FA invalidity protection, the FA factory
        /// throws NotImplementedException before any check runs.
        /// </summary>
        public void ValidiereFA(IBiPROZugriffUnfall produktZugriff)
        {
            IUnfallPlausiFabrik plausiFabrik = new PlausiUnfallFabrikFA().createPlausi(produktZugriff, meldungsListe);
            plausiFabrik.ValidiereUnfall();
        }
    }
}
