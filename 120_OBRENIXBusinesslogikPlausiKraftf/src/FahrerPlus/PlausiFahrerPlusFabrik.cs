/*
 * Builds the FahrerPlus car check for any given product access: it creates a PlausiPKWFahrerPlus
 * over the shared message list and injects the given data-access object before returning it as the
 * vehicle check.
 */
using BusinesslogikDAO;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.Plausi.Kraftfahrt;

namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt.FahrerPlus
{
    /// <summary>
    /// Plausi Fahrzeug Fabrik für PKW FahrerPlus
    /// </summary>
    class PlausiFahrerPlusFabrik : PlausiFahrzeugFabrik
    {
        public override IPlausiFahrzeug createPlausiFahrzeug(IBiPROZugriffProduktKFZ produktZugriff, IBusinesslogikDao businesslogikDao, SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.Global.Meldung.IBT_Meldung> meldungsListe)
        {
            PlausiPKWFahrerPlus pkw = new PlausiPKWFahrerPlus(produktZugriff, meldungsListe);
            pkw.businesslogikDao = businesslogikDao;
            return pkw;
        }
    }
}
