using System;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using Xunit;

namespace Program.Tests.CytaVio
{
    // Setzt wie die Bestandsaktion (009) das Arbeitsverzeichnis des Prozesses: dieselbe Sammlung, nicht nebenläufig.
    [Collection("SqlServerErsatz")]
    public class BrainForceRechnerTests
    {
        /// <summary>
        /// Bundesbeamter A13, Kunde einer Analyse, wie ihn die Analyse an den Rechner gibt.
        /// </summary>
        private static BT_Person RechneBeamten(int _dienstjahre)
        {
            var analyse = new BT_Analyse();
            var person = new BT_Person()
            {
                PartnerID = Guid.NewGuid().ToString(),
                Geburtsdatum_DateTime = DateTime.Now.Date.AddYears(-45),
                Einkommenssteuer = new BT_Einkommenssteuer(),
                Berufstaetigkeit = new BT_Berufstaetigkeit()
                {
                    Bundesland = BT_ST_Bundesland.Bayern_BY,
                    Besoldungsdaten = new BT_Besoldungsdaten()
                    {
                        Bundesbeamter = true,
                        Besoldungsgruppe = "A13",
                        Besoldungsstufe = "5",
                        Dienstzeit = new BT_Dauer() { LaufzeitJahre = _dienstjahre }
                    }
                }
            };
            analyse.Partner.Add(person);
            var rechner = new BT_BrainForceRechner(analyse);
            rechner.AnalyseDaten.Kunde = new BT_Kunde() { PartnerID = person.PartnerID };

            // Austauschverzeichnis und Pfade der Konfiguration (Program.Tests.dll.config) sind relativ
            // zum Testverzeichnis, in dem beark.exe (stubs/BrainForce) liegt.
            string verzeichnis = Path.Combine(Path.GetTempPath(), "brainforce_" + Guid.NewGuid().ToString("N"));
            string altesVerzeichnis = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                var meldung = rechner.RufeBrainForceAuf(person, verzeichnis);
                Assert.True(meldung == null, meldung == null ? null : meldung.Text);
            }
            finally
            {
                Environment.CurrentDirectory = altesVerzeichnis;
                if (Directory.Exists(verzeichnis)) Directory.Delete(verzeichnis, true);
            }
            return person;
        }

        [Fact]
        public void RufeBrainForceAuf_Pension_waechst_mit_Dienstjahren()
        {
            BT_Person kurz = RechneBeamten(5);
            BT_Person lang = RechneBeamten(20);

            decimal pensionKurz = kurz.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Max(x => x.Pension ?? 0M);
            decimal pensionLang = lang.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Max(x => x.Pension ?? 0M);
            Assert.True(pensionKurz > 0M, "Pension " + pensionKurz);
            Assert.True(pensionLang > pensionKurz, pensionLang + " <= " + pensionKurz);

            // Besoldung heute aus den Berechnungsgrundlagen übernommen; die Pension liegt darunter.
            decimal? grundbesoldung = lang.Berufstaetigkeit.Besoldungsdaten.Grundbesoldung;
            Assert.True(grundbesoldung > 0M, "Grundbesoldung " + grundbesoldung);
            Assert.True(pensionLang < grundbesoldung);
            Assert.NotNull(lang.GetAnalysePartnerDaten());
        }
    }
}
