/*
 * Contract for a cover combination: it fills a simplex tableau from a tariff and writes the
 * simplex result back into the tariff. It also sets default or new cover data on a BT_Leben using
 * inclusion percentages, and carries a Buz flag.
 */
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenTOP.SimplexAlgorithmus;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;

namespace SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen
{
    interface IZvKombination
    {
        bool Buz { get; set; }

        void BelegeSimplexTableau(ITarif tarif, Simplextableau tableau);
        void TempErgebnisseAusSimplexAlgoInTarifSchreiben(ITarif tarif, SimplexErgebnis simplexErgebnis);
        void BelegeZvDatenDefault(BT_Leben leben);
        void BelegeZvDatenNeu(BT_Leben leben, EinschlussProzentZvs prozente);
    }
}
