using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using Xunit;

namespace Program.Tests.Leben
{
    // Shares the process-wide occupation-title cache with the portfolio-action CSV test, so both run one after the other.
    [Collection("Berufsbezeichnungen")]
    public class LebenBerufesucheTests
    {
        [Fact]
        public void Berufesuche_findet_Berufsbezeichnung_zum_Wortanfang()
        {
            // The life occupation search as the Allg occupation service (061 sucheLVBeruf) runs it, over the
            // occupation titles of 036 (sample table): a word start finds the title, two parts find the joined one.
            BT_BerufsbezeichnungenCache.StelleCachesZurueck();
            Assert.Contains("Ingenieur", BT_LebenBerufe.Berufesuche("Ingen", false));
            Assert.Contains("Dachdecker", BT_LebenBerufe.Berufesuche("Dach decker", false));
        }
    }
}
