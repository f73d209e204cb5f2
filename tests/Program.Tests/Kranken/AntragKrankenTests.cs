using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Kranken
{
    public class AntragKrankenTests
    {
        /// <summary>
        /// Die Übersichtstabelle des Abschlusses (Kundenrechner) zeigt die IBAN in Vierergruppen, auch eine leere
        /// oder eine ausländische, die kürzer oder länger als eine deutsche ist.
        /// </summary>
        [Theory]
        [InlineData("DE89370400440532013000", "DE89 3704 0044 0532 0130 00")]
        [InlineData("NO9386011117947", "NO93 8601 1117 947")]
        [InlineData("FR1420041010050500013M02606", "FR14 2004 1010 0505 0001 3M02 606")]
        [InlineData(null, "")]
        public void IBAN_in_Vierergruppen(string _iban, string _erwartet)
        {
            var iban = new BT_ErfassungsfeldInfo<string> { Schluessel = "IBAN", AnzeigeText = "IBAN", Wert = _iban };
            int zeile = 1;
            var zeilen = new BT_BLAntragKrankenOF().ErzeugeTabellenzeilen(ref zeile, new List<BT_ErfassungsfeldInfo> { iban });

            Assert.Equal(new[] { "IBAN", _erwartet }, zeilen.Single().KindInfos.Select(_z => _z.AnzeigeText));
        }
    }
}
