using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavOF.Rechner;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Bav
{
    public class WertkontoRechnerTests
    {
        private static BT_ErfassungsfeldInfo Feld<T>(string schluessel, T wert)
        {
            var efi = new BT_ErfassungsfeldInfo<T> { Schluessel = schluessel };
            efi.SetWert(wert);
            return efi;
        }

        /// <summary>
        /// Wertkonto (D's WK): eine einmalige Entnahme mit 60; rückt das Geburtsdatum fünf Jahre später, rückt die
        /// Entnahme mit und bleibt beim Alter 60.
        /// </summary>
        [Fact]
        public void Einmalige_Entnahme_folgt_dem_geaenderten_Geburtsdatum()
        {
            var rechner = new BT_WertkontoRechner();
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { Feld<DateTime?>("GebDatVp", new DateTime(1985, 5, 15)) });
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { Feld<bool?>("stoerfallJaNein", true), Feld<int?>("einmaligeEntnahmeAlter", 60) });

            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { Feld<DateTime?>("GebDatVp", new DateTime(1990, 5, 15)) });

            var alter = Leben.SterbegeldRechnerTests.Felder(rechner.GetTabErfassungsfeld("Produkt", false)).First(x => x.Schluessel == "einmaligeEntnahmeAlter");
            Assert.Equal(60, ((BT_ErfassungsfeldInfo<int?>)alter).Wert);
        }
    }
}
