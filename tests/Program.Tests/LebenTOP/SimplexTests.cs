using System;
using System.Reflection;
using System.Runtime.Serialization;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenTOP.SimplexAlgorithmus;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using Xunit;

namespace Program.Tests.LebenTOP
{
    /// <summary>
    /// The optimiser's simplex solver on small problems whose optimum is known. The ZV combination
    /// fills the tableau, as the real combinations do: row i means sum(j) Oa[i,j] * x[j] &lt;= Ob[i].
    /// </summary>
    public class SimplexTests
    {
        // min 0.025 x1 + 0.05 x2 with 0.8 x1 >= 60000, x2 >= mindestRente, 12 x2 <= 0.1 x1, x1 <= obergrenze.
        private class FesteKombo : IZvKombination
        {
            private readonly decimal _mindestRente;
            private readonly decimal _obergrenze;

            public FesteKombo(decimal mindestRente, decimal obergrenze)
            {
                _mindestRente = mindestRente;
                _obergrenze = obergrenze;
            }

            public bool Buz { get; set; }

            public void BelegeSimplexTableau(ITarif tarif, Simplextableau s)
            {
                s.Oq = 2; s.Om = 4;
                s.Oa[1, 1] = -0.8m; s.Ob[1] = -60000;
                s.Oa[2, 2] = -1; s.Ob[2] = -_mindestRente;
                s.Oa[3, 1] = -0.1m; s.Oa[3, 2] = 12;
                s.Oa[4, 1] = 1; s.Ob[4] = _obergrenze;
                s.Oc[1] = 0.025m; s.Oc[2] = 0.05m;
            }

            public void TempErgebnisseAusSimplexAlgoInTarifSchreiben(ITarif tarif, SimplexErgebnis e) { }
            public void BelegeZvDatenDefault(BT_Leben leben) { }
            public void BelegeZvDatenNeu(BT_Leben leben, EinschlussProzentZvs prozente) { }
        }

        private class Tarif : ITarif
        {
            public Tarifproperties Properties { get; set; }
            public BT_Verkaufsprodukt BerechneTarif() { throw new NotSupportedException(); }
            public BT_Leben BerechneKombo(IZvKombination kombo) { throw new NotSupportedException(); }
            public BT_Leben BelegeDatenDefault() { throw new NotSupportedException(); }
            public BT_Leben BelegeDatenNeu(IZvKombination kombo) { throw new NotSupportedException(); }
            public decimal Kapitalisierung(decimal wert) { return wert; }
        }

        private static SimplexErgebnis Rechne(IZvKombination kombo)
        {
            // The presets are built from a bAV case; the solver only reads the term (none here: 0 years).
            var vorgaben = (Vorgaben)FormatterServices.GetUninitializedObject(typeof(Vorgaben));
            var daten = (Versicherungsdaten)FormatterServices.GetUninitializedObject(typeof(Versicherungsdaten));
            typeof(Versicherungsdaten).GetProperty("TermineUndDauern").SetValue(daten, FormatterServices.GetUninitializedObject(typeof(TermineUndDauern)));
            typeof(Vorgaben).GetProperty("Daten").SetValue(vorgaben, daten);
            var tarif = new Tarif { Properties = new Tarifproperties { Vorgabe = vorgaben } };
            return new Simplex(tarif, kombo).Rechne();
        }

        private static decimal Wert(SimplexErgebnis e, int variable)
        {
            for (var i = 1; i <= e.Om; i++)
            {
                if (e.Mue[i] == variable) return e.Gamma[i + 1, 1];
            }
            return 0;
        }

        [Fact]
        public void Guenstigste_Summe_erfuellt_alle_Bedingungen()
        {
            var e = Rechne(new FesteKombo(500, 100000000));

            Assert.True(e.LoesungExistiert);
            Assert.Equal(75000m, Math.Round(Wert(e, 1), 4));
            Assert.Equal(500m, Math.Round(Wert(e, 2), 4));
            Assert.Equal(1900m, Math.Round(e.Gamma[1, 1], 4));
        }

        [Fact]
        public void Widerspruechliche_Bedingungen_haben_keine_Loesung()
        {
            // x2 >= 5000 needs x1 >= 600000, but x1 <= 1000.
            Assert.False(Rechne(new FesteKombo(5000, 1000)).LoesungExistiert);
        }
    }
}
