/*
 * Runs the tariff selection pipeline for the given Vorgaben, where each factory's output is the
 * next one's input. The steps go from all fitting tariffs, through the chosen ones and their
 * attribute strings, to filtered Attribute objects and finally tariff instances.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifauswahl
{
    /// <summary>
    /// Gibt die Übergabeliste zurück, 
    /// die von außen übergeben wird.
    /// </summary>
    internal class TariflistenFactory
    {
        public static List<ITarif> ErzeugeListe(Vorgaben vorgabe)
        {
            var allePassendenTarifeListe =
                AllePassendeTarifeFactory.ErzeugeListe(vorgabe);

            var ausgewaehltPassendeTarifeListe = 
                AusgewaehltPassendeTarifeFactory.ErzeugeListe(vorgabe, allePassendenTarifeListe);

            var tarifeMitAttributenAlsString = 
                TarifeMitAttributenAlsStringFactory.ErzeugeListe(vorgabe, ausgewaehltPassendeTarifeListe);

            var tarifeAlsStringMitAttributen =
                TariflisteMitAttributenFactory.ErzeugeListe(vorgabe, tarifeMitAttributenAlsString);

            // Designations without a tariff class are dropped in this last step.
            return EndgueltigeTariflistenFactory.ErzeugeListe(vorgabe, tarifeAlsStringMitAttributen);
        }
    }
}
