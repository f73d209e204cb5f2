using System.Security;
using SYRIVO.Net.DB;
using SYRIVO.Security.Crypto;
using Xunit;

namespace Program.Tests.DB
{
    public class DataProviderTests
    {
        [Fact]
        public void EntschluesselePasswortAusConString_liefert_Klartextpasswort()
        {
            var passwort = new SecureString();
            foreach (char c in "geheim!1") passwort.AppendChar(c);
            string conString = "Data Source=db;Initial Catalog=Bestand;Password=" + SecuredString.EncryptString(passwort);

            string ergebnis = BT_DataProvider.EntschluesselePasswortAusConString(conString);

            Assert.Contains("password=geheim!1", ergebnis);
            Assert.Contains("initial catalog=Bestand", ergebnis);
        }

        [Fact]
        public void EntschluesselePasswortAusConString_ohne_Passwort_unveraendert()
        {
            const string conString = "Data Source=db;Integrated Security=true";
            Assert.Equal(conString, BT_DataProvider.EntschluesselePasswortAusConString(conString));
        }
    }
}
