/*
 * Contract for a tariff group: it holds Tarifproperties, computes a sales product or a BT_Leben
 * for a cover combination, fills default or new data, and capitalises a value.
 */
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen
{
    interface ITarif
    {
        Tarifproperties Properties { get; set; }
        BT_Verkaufsprodukt BerechneTarif();
        BT_Leben BerechneKombo(IZvKombination kombo);
        BT_Leben BelegeDatenDefault();
        BT_Leben BelegeDatenNeu(IZvKombination kombo);
        decimal Kapitalisierung(decimal wert);
    }
}
