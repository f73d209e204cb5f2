using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPRO.Service;
using Xunit;

namespace Program.Tests.EF
{
    [Collection("SqlServerErsatz")]
    public class SachBeitragTests
    {
        /// <summary>
        /// Rechnet in einer eigenen Anwendungsdomäne: die erste Abfrage eines DbContext berührt unter Mono
        /// System.Web.Hosting, und ist System.Web geladen (wie in der Testdomäne), liest ConfigurationManager danach
        /// keinen Abschnitt der App.config mehr.
        /// </summary>
        private static decimal? JahresbeitragVerkehrsrechtsschutz(int anzahlMotorraeder)
        {
            var domaene = AppDomain.CreateDomain("SachBeitrag", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domaene.SetData("anzahl", anzahlMotorraeder);
                domaene.DoCallBack(RechneInDomaene);
                return (decimal?)domaene.GetData("beitrag");
            }
            finally
            {
                AppDomain.Unload(domaene);
            }
        }

        private static void RechneInDomaene()
        {
            int anzahlMotorraeder = (int)AppDomain.CurrentDomain.GetData("anzahl");
            var angebot = new BT_Angebot();
            var produkt = new BT_Rechtsschutzversicherung { WeitereSparte = BT_ST_WeitereSparte.Rechtsschutz_070, Tarifdatum_DateTime = new DateTime(2016, 6, 1), Produkteigenschaft = BT_ST_Produkteigenschaft.Beitrag };
            produkt.Elementarprodukt.Add(new BT_LeistungsartBereich { LeistungsartBereich = BT_ST_LeistungsartBereich.Verkehr, ArtVerkehrsrechtsschutz = BT_ST_ArtVerkehrsrechtsschutz.Sportschützen_Rechtsschutz });
            for (int i = 1; i <= anzahlMotorraeder; i++)
            {
                angebot.Gegenstand.Add(new BT_KradTrikeQuad { GegenstandID = "Krad" + i, Herstellerschluessel = "0005", Typschluessel = "AAA" });
                produkt.VersichertesObjekt.Add(new BT_VersichertesObjekt { GegenstandID = "Krad" + i });
            }
            var verkaufsprodukt = new BT_Verkaufsprodukt();
            verkaufsprodukt.Produkt.Add(produkt);
            angebot.Verkaufsprodukt.Add(verkaufsprodukt);

            var antwort = new BusinesslogikAufrufer().GetOffer(new BT_OfferRequest { Angebot = angebot });

            Assert.Empty(antwort.Status.Meldung);
            AppDomain.CurrentDomain.SetData("beitrag", ((BT_Angebot)antwort.Angebot).Verkaufsprodukt[0].Produkt[0].Beitrag[0].Betrag);
        }

        /// <summary>
        /// Angebot über den BiPRO-Dienst 070 (GetOffer): die Plausibilisierung (107/096) ergänzt Konzerngesellschaft,
        /// Zahlweise, Tarifjahr und die Zahl der Motorräder, der Tarifrechner 130 liest den Beitrag aus der Tabelle BEITRAG
        /// des EF-Modells 059 (Beispielzeilen): zwei versicherte Motorräder kosten mehr als eines.
        /// </summary>
        [Fact]
        public void Zwei_Motorraeder_kosten_mehr_als_eines()
        {
            decimal? eines = JahresbeitragVerkehrsrechtsschutz(1);
            decimal? zwei = JahresbeitragVerkehrsrechtsschutz(2);

            Assert.Equal(59.50m, eines);
            Assert.True(zwei > eines);
        }
    }
}
