using System.Xml.Linq;
using SYRIVO.Service.RD.CalneDexSplitService;
using Xunit;

namespace Program.Tests.CalneDex
{
    public class SplitServiceValidateTests
    {
        // A life application (disability product) as the program saves it, trimmed; {0} revision, {1} main version.
        private const string Antrag =
            "<tarif:getOrder xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:tarif='http://www.bipro.net/namespace/tarifierung'" +
            " xmlns:allg='http://www.bipro.net/namespace/allgemein' xmlns:nallg='http://services.insurer.example/bipro/zendelio-allgemein'" +
            " xmlns:q1='http://services.evrador.de/bipro/zendelio-allgemein' xmlns:lv='http://www.bipro.net/namespace/leben'><tarif:Request>" +
            "<allg:BiPROVersion>2.1.0.3.0</allg:BiPROVersion><tarif:Antrag><allg:Erweiterung xsi:type='q1:CT_GeschaeftsvorgangErweiterung'>" +
            "<q1:Revision>{0}</q1:Revision><q1:Upgrade>3</q1:Upgrade><q1:BTVersion><nallg:Hauptversion>{1}</nallg:Hauptversion></q1:BTVersion>" +
            "</allg:Erweiterung><tarif:Verkaufsprodukt><tarif:Produkt xsi:type='lv:CT_Produkt'>" +
            "<tarif:Elementarprodukt xsi:type='lv:CT_ArbeitskraftAbsicherung'><lv:IstHauptversicherung>true</lv:IstHauptversicherung></tarif:Elementarprodukt>" +
            "</tarif:Produkt></tarif:Verkaufsprodukt></tarif:Antrag></tarif:Request></tarif:getOrder>";

        [Fact]
        public void Validate_nimmt_aktuellen_Lebenantrag_an_und_weist_alte_Version_ab()
        {
            var service = new Service_SplitService();

            // current revision: read as it stands
            ValidateResponse aktuell = service.Validate(new ValidateRequest(XElement.Parse(string.Format(Antrag, "678", "14.2019"))));
            // revision 400: upgraded through the BiPRO stylesheet first
            ValidateResponse alt = service.Validate(new ValidateRequest(XElement.Parse(string.Format(Antrag, "400", "11.2016"))));

            Assert.True(aktuell.IsValid, aktuell.Message);
            Assert.False(alt.IsValid);
            Assert.Equal("Der Antrag, der von alter Version (Version: 11.2016) angelegt wurde, kann nicht automatisch bearbeitet werden.", alt.Message);
        }

        [Fact]
        public void Validate_eines_unlesbaren_Antrags_meldet_den_Fehler_des_Einlesens()
        {
            // the error path logs the request's XML text (051 GetMemoryStream) and passes the exception on
            var antrag = XElement.Parse(string.Format(Antrag, "678", "14.2019").Replace("lv:CT_Produkt", "lv:CT_Unbekannt"));
            var fehler = Assert.ThrowsAny<System.Exception>(() => new Service_SplitService().Validate(new ValidateRequest(antrag)));
            Assert.StartsWith("Fehler beim Einlesen (Deserialisieren) der Daten.", fehler.Message);
        }

        [Fact]
        public void Geburtsdatum_aus_dem_Datenmodell_bleibt_unter_Monat_zuerst_Kultur_tagesgenau()
        {
            // 058 BT_Person(DM) copies the birth date through its dd.MM.yyyy form
            var kultur = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                var person = new global::CalneDex.Specifications.Services.VelteNix.Bipro.Partner.BT_Person { Geburtsdatum_Datum = "07.03.1980" };
                Assert.Equal("1980-03-07", person.Geburtsdatum);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = kultur;
            }
        }
    }
}
