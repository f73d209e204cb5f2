using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavOF.Rechner;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Bav
{
    public class PensionskasseEinstellungenTests
    {
        private static IEnumerable<BT_ErfassungsfeldInfo> Alle(BT_ErfassungsfeldInfo efi)
        {
            yield return efi;
            foreach (var kind in efi.KindInfos.SelectMany(Alle))
                yield return kind;
        }

        [Fact]
        public void Einstellungen_der_Pensionskasse_bieten_ihre_Vorbelegung()
        {
            // The settings tab of the pension-fund calculator (D's XC) as D opens it first: the presets
            // for the route Pensionskasse are built, the compact preset offers the fund tariff.
            var tab = new BT_PensionskasseRechner().GetTabErfassungsfeld("Allgemein", false);

            var vorbelegung = Alle(tab).OfType<BT_ErfassungsfeldInfo<string>>().First(x => x.Schluessel == "KompaktVorbelegung");
            Assert.Contains(vorbelegung.AuswahlListe, x => x.Schluessel == "OptimumGarant");
        }
    }
}
