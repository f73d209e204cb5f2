using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using Xunit;

namespace Program.Tests.Druck
{
    [Collection("Druck")]
    public class LebenDruckBausteineTests
    {
        /// <summary>
        /// Baustein 3_Z7 (Überschussverwendung nach der Abrufphase): Proz1 bis Proz4 tragen die Wertsteigerung der
        /// Fondsanteile in der Reihenfolge der Szenarien von Rente1 bis Rente4 (Bestleistung, DurchschnittDu, Mittel,
        /// Minimum).
        /// </summary>
        [Fact]
        public void Z7_Fondsanteile_folgen_den_Szenarien_der_Renten()
        {
            var rechner = BT_LebenFactory.CreatePrivateRente();
            var produkt = rechner.LebenProdukt;
            var szenarien = new[] { BT_ST_Szenario.Bestleistung, BT_ST_Szenario.DurchschnittDu, BT_ST_Szenario.Mittel, BT_ST_Szenario.Minimum };
            for (int i = 0; i < szenarien.Length; i++)
                produkt.Verlauf.Add(new BT_Verlauf { ArtID = BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, UeberschussSatzTyp = szenarien[i], Wertsteigerung = 9 - 2 * i });
            var druck = new BT_LebenDruck(rechner.TAA, true) { VariantenListe = new List<BT_DruckInfo>() };

            druck.AnhaengenBausteinBT003_Z7(produkt);

            var werte = druck.VariantenListe.Single().VariablenListe.ToDictionary(_v => _v.Name, _v => _v.Wert);
            Assert.Equal(new object[] { "9 %", "7 %", "5 %", "3 %" }, new[] { werte["Proz1"], werte["Proz2"], werte["Proz3"], werte["Proz4"] });
        }
    }
}
