/*
 * Entry point for Sach plausibility checks. A caller sets meldungsListe, then calls Validiere or
 * ValidiereFA with a product access. The method has a factory build a checker for that access and
 * runs the checker's ValidiereSach, with the caller's list as its message list.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.Plausi.Sach.FATablet;



namespace OBRENIX.Businesslogik.Plausi.Sach
{
    public interface ISachPlausi
    {
        void Validiere(IBiPROZugriffSach produktZugriff);
        void ValidiereFA(IBiPROZugriffSach produktZugriff);
    }

    public class SachPlausi : ISachPlausi
    {
        /// <summary>
        /// Must be set before validating, because each call hands this exact list to the checker it
        /// builds. One list can therefore collect the results of several calls.
        /// </summary>
        public BT_List<IBT_Meldung> meldungsListe { get; set; }

        public void Validiere(IBiPROZugriffSach produktZugriff)
        { 

            ISachPlausiFabrik sachPlausiFabrik = new PlausiSachFabrik().createPlausi(produktZugriff, meldungsListe);
            sachPlausiFabrik.ValidiereSach();

        }

        public void ValidiereFA(IBiPROZugriffSach produktZugriff)
        {

            ISachPlausiFabrik sachPlausiFabrik = new PlausiSachFabrikFA().createPlausi(produktZugriff, meldungsListe);
            sachPlausiFabrik.ValidiereSach();

        }
    }
    
}
