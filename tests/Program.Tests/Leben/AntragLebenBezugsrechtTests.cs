using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using Xunit;

namespace Program.Tests.Leben
{
    public class AntragLebenBezugsrechtTests
    {
        /// <summary>
        /// Antrag einer Unterstützungskasse: der vorgegebene Erlebensfall-Bezug ist einer der angebotenen Einträge.
        /// </summary>
        [Fact]
        public void Unterstuetzungskasse_Bezugsrecht_Standardwert_steht_in_der_Auswahl()
        {
            var produkt = new BT_Produkt { BAV = new BT_BAV { Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse } };
            string standardwert = "";

            var auswahl = BT_BLAntragLeben.BezugsrechtListeLebenBav(produkt, ref standardwert);

            Assert.Contains(auswahl, _eintrag => _eintrag.Schluessel == standardwert);
        }
    }
}
