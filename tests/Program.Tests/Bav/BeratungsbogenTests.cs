using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavOF.Beratungsbogen;
using SYRIVO.Net.BL.BavOF.Rechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using Xunit;

namespace Program.Tests.Bav
{
    public class BeratungsbogenTests
    {
        /// <summary>
        /// Beratungsbogen des Arbeitgebers: ein bestehender Vertrag mit Vorgabe Bruttobeitrag und 100 EUR
        /// Arbeitnehmerbeitrag; die Arbeitnehmerfinanzierung behält die 100 EUR.
        /// </summary>
        [Fact]
        public void Arbeitnehmerfinanzierung_behaelt_den_Arbeitnehmerbeitrag_des_bisherigen_Vertrags()
        {
            var rechner = new BT_PensionskasseRechner();
            rechner.GetTabErfassungsfeld("Produkt", false);
            var beratung = new BT_BeratungsbogenOF(rechner.Daten, null).GetBeratungArbeitgeber(true);
            var vertrag = new BT_BestehenderBavVertrag { VorgabeBerechnung = new BT_VorgabeBerechnung { ArtID = BT_EnumVorgabeBerechnungBasis.Bruttobeitrag } };
            vertrag.Beitrag.Add(new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, Betrag = 100m });
            beratung.BestehendeBav = new BT_BestehendeBav();
            beratung.BestehendeBav.BestehenderBavVertrag.Add(vertrag);
            var finanzierung = new BT_ErfassungsfeldInfo<string> { Schluessel = "Finanzierungsform" };
            finanzierung.SetWert(BT_ST_Finanzierungsform.Arbeitnehmer_1.ToString());
            var bavVorhanden = new BT_ErfassungsfeldInfo { Schluessel = "OberpunktBavVorhanden", KindInfos = new List<BT_ErfassungsfeldInfo> { finanzierung } };
            var wuensche = new BT_ErfassungsfeldInfo { Schluessel = "GruppeUnternehmenWuenscheBeduerfnisse", KindInfos = new List<BT_ErfassungsfeldInfo> { bavVorhanden } };
            var gruppe = new BT_ErfassungsfeldInfo { Schluessel = "GruppeAgBeratungsbogen", KindInfos = new List<BT_ErfassungsfeldInfo> { wuensche } };

            rechner.SetWertBeratung(new BT_ErfassungsfeldInfo { Schluessel = "Beratung", KindInfos = new List<BT_ErfassungsfeldInfo> { gruppe } });

            Assert.Equal(100m, vertrag.Beitrag.Single(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).Betrag);
        }
    }
}
