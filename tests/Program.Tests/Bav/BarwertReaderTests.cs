using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.BAV.XmlDaten;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Meldung;
using Xunit;

namespace Program.Tests.Bav
{
    public class BarwertReaderTests
    {
        /// <summary>
        /// Rückstellungsgutachten (073 BT_BarwertReader.BelegeRueckstellung), dessen Zuordnung keinen BilMoG-Knoten hat:
        /// das Einlesen läuft weiter und meldet nur die fehlenden EStB-Knoten.
        /// </summary>
        [Fact]
        public void Rueckstellung_ohne_BilMoG_Knoten_wird_weiter_eingelesen()
        {
            string pfad = Path.GetTempFileName();
            try
            {
                File.WriteAllText(pfad, "<gutachten><zusagen><zusage id=\"1\"><art>rente</art></zusage></zusagen>"
                    + "<personen><person><zuordnungen><zuordnung idzusage=\"1\" /></zuordnungen></person></personen></gutachten>");
                var meldungen = new List<IBT_Meldung>();
                new BT_BarwertReader(false).BelegeRueckstellung(pfad, meldungen, new BT_Zusage());
                Assert.Equal("Der EStB- und/oder der EstBExtra-Knoten fehlen bei der Rückstellung.", meldungen.Single().Text);
            }
            finally
            {
                File.Delete(pfad);
            }
        }
    }
}
