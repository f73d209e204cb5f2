using System;
using SV_WSKrankenSpezial;
using SYRIVO.Service.RD.WSKrankenSpezial;
using Xunit;

namespace Program.Tests.Kranken
{
    /// <summary>
    /// Beiträge der Krankentarife aus den mitgelieferten Beispiel-Beitragstabellen (049), berechnet
    /// über den Kranken-Webdienst (127) wie ihn der Konsolenhost anbietet.
    /// </summary>
    public class KrankenBeitragTests
    {
        private static BerechneZahnZusatzResponse Zahn(int _modus, DateTime _geburtsdatum)
        {
            var antwort = new Service_WSKrankenSpezial().BerechneZahnZusatz(
                new BerechneZahnZusatzRequest { Geburtsdatum = _geburtsdatum, Modus = _modus });
            Assert.True(antwort.MeldungsArt == MeldungsArt.OK, antwort.Meldung);
            return antwort;
        }

        [Fact]
        public void ZahnZusatzSteigtMitDemEintrittsalterUndUnterscheidetDieAbsicherung()
        {
            DateTime jung = DateTime.Today.AddYears(-30), alt = DateTime.Today.AddYears(-60);

            decimal komfortJung = Zahn(1, jung).BeitragZEP80.Value;
            decimal komfortAlt = Zahn(1, alt).BeitragZEP80.Value;
            decimal standardJung = Zahn(2, jung).BeitragZR.Value;

            Assert.True(komfortAlt > komfortJung, komfortJung + " / " + komfortAlt);
            Assert.NotEqual(komfortJung, standardJung);
        }

        [Fact]
        public void PflegekostenMitVorgegebenenLeistungen()
        {
            object antwort = new Service_WSKrankenSpezial().Pflegekosten(new PflegeAppRequest
            {
                Bundesland = "Bayern_BY",
                Geburtsdatum = DateTime.Today.AddYears(-50),
                Ptf1 = 600, Ptf2 = 900, Ptf3 = 1200, Pts = 600
            });

            var fehler = antwort as PflegeError;
            Assert.True(fehler == null, fehler == null ? null : fehler.Err);
            var pflege = (PflegeAppResponse)antwort;
            Assert.Equal(new[] { 20, 10, 10 }, new[] { pflege.PTF1, pflege.PTF2, pflege.PTF3 });
            Assert.Equal(20, pflege.PTS);
            Assert.True(pflege.BeitragPTF > 0 && pflege.BeitragPTS > 0);
            Assert.True(pflege.Beitrag >= pflege.BeitragPTF + pflege.BeitragPTS);
        }
    }
}
