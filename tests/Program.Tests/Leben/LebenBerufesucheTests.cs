using SYRIVO.Net.BL.LebenBasis;
using Xunit;

namespace Program.Tests.Leben
{
    public class LebenBerufesucheTests
    {
        [Fact]
        public void Berufesuche_findet_Berufsbezeichnung_zum_Wortanfang()
        {
            // The life occupation search as the Allg occupation service (061 sucheLVBeruf) runs it, over the
            // occupation titles of 036 (sample table): a word start finds the title, two parts find the joined one.
            Assert.Contains("Ingenieur", BT_LebenBerufe.Berufesuche("Ingen", false));
            Assert.Contains("Dachdecker", BT_LebenBerufe.Berufesuche("Dach decker", false));
        }
    }
}
