using System.Collections.Generic;
using SYRIVO.Net.BL.BavOF.Rechner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Bav
{
    public class VersicherungsschutzTests
    {
        /// <summary>
        /// Pensionskassenrechner (D's XC): die Hinterbliebenenrente mit 60 % der Altersrente wird als 60 gespeichert,
        /// nicht wie ein Monatsbetrag umgerechnet.
        /// </summary>
        [Fact]
        public void Hinterbliebenenrente_in_Prozent_bleibt_der_eingegebene_Prozentsatz()
        {
            var rechner = new BT_PensionskasseRechner();
            var art = new BT_ErfassungsfeldInfo<string> { Schluessel = "HinterbliebenenRenteArt" };
            art.SetWert("Prozentsatz");
            var wert = new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "HinterbliebenenRenteWert" };
            wert.SetWert(60m);
            var schutz = new BT_ErfassungsfeldInfo { Schluessel = "GruppeVersicherungsSchutz", KindInfos = new List<BT_ErfassungsfeldInfo> { art, wert } };
            var versicherungen = new BT_ErfassungsfeldInfo { Schluessel = "GruppeVersicherungen", KindInfos = new List<BT_ErfassungsfeldInfo> { schutz } };

            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { new BT_ErfassungsfeldInfo { Schluessel = "Produkt", KindInfos = new List<BT_ErfassungsfeldInfo> { versicherungen } } });

            var rente = Assert.IsType<BT_Rente>(rechner.BavProdukt().GetHauptVersicherung());
            Assert.Equal(60m, rente.Hinterbliebenenversorgung.VorgabeWert);
        }
    }
}
