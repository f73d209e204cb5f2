/*
 * Offer calculator contract: product calculators are added through FügeProduktrechnerHinzu;
 * BerechneAngebot returns nothing, while the detailed variant returns a Gesamtrechenweg.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IAngebotsrechner
    {
        void BerechneAngebot(BiPROZugriffAngebot angebotsDaten);
        Gesamtrechenweg BerechneAngebotMitDetailErgebnissen(BiPROZugriffAngebot angebotsDaten);

        void FügeProduktrechnerHinzu(IProduktrechner neuerRechner);
    }
}
