using System.Linq;
using SYRIVO.Net.BL.HostGesundheitspruefung;
using SYRIVO.Net.DM.Bipro.Partner;
using Xunit;

namespace Program.Tests.Kranken
{
    public class HostGesundheitspruefungTests
    {
        /// <summary>
        /// Der Knoten Antrag wird in jeder Tiefe gesucht, auch wenn er nicht unter dem ersten Kind der Wurzel liegt:
        /// ein Kopfteil vor den Daten lässt das Laden nicht scheitern.
        /// </summary>
        [Fact]
        public void Antrag_hinter_dem_Kopfteil_wird_geladen()
        {
            const string xml = "<XMLSS><Kopf><Absender>Host</Absender></Kopf><Daten><Antrag><Partner>"
                             + "<Partnerdaten><PartnerID>P1</PartnerID></Partnerdaten>"
                             + "<NatuerlichePerson><Name>Muster</Name><Vorname>Anna</Vorname></NatuerlichePerson>"
                             + "</Partner></Antrag></Daten></XMLSS>";

            var pruefung = new BT_HostGesundheitspruefung(xml);

            Assert.Equal("Muster", pruefung.TAA.Partner.OfType<BT_Person>().Single().Name);
        }
    }
}
