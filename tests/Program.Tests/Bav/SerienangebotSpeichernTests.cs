using System.Collections.Generic;
using System.IO;
using SYRIVO.Net.BL.BAVSerienangebot;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Bav
{
    public class SerienangebotSpeichernTests
    {
        [Fact]
        public void Gespeichertes_Angebot_wird_wieder_geladen()
        {
            // The bAV batch offer as the group offer service gets it: set through its input fields, saved, loaded.
            var angebot = new BT_BAVSerienangebot();
            var weg = new BT_ErfassungsfeldInfo<string> { Schluessel = "Durchfuehrungsweg" };
            weg.SetWert("Direktversicherung");
            angebot.SetWert(new List<BT_ErfassungsfeldInfo> { new BT_ErfassungsfeldInfo { Schluessel = "Allgemein", KindInfos = new List<BT_ErfassungsfeldInfo> { weg } } });
            var stream = new MemoryStream();
            Assert.True(angebot.AngebotSpeichern(stream));

            // The saved offer holds data-model types of several XML namespaces; each must be found again.
            var geladen = new BT_BAVSerienangebot();
            Assert.Null(geladen.LadeDaten(new MemoryStream(stream.ToArray())));
            geladen.LadeStream(new MemoryStream(stream.ToArray()));
            Assert.Equal(BT_ST_Durchfuehrungsweg.Direktversicherung, geladen.Durchfuehrungsweg);
        }
    }
}
