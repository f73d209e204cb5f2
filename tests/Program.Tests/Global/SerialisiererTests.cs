using System.IO;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using Xunit;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    // Test data in the CLR namespace that Global's resources map the BiPRO "allgemein" XML namespace to.
    [XmlType("Testvertrag", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_Testvertrag
    {
        [XmlElement("Vertragsnummer", Namespace = "http://www.bipro.net/namespace/allgemein")]
        public string Vertragsnummer { get; set; }
        [XmlElement("Laufzeit", Namespace = "http://www.bipro.net/namespace/allgemein")]
        public int Laufzeit { get; set; }
        [XmlElement("Beitrag", Namespace = "http://www.bipro.net/namespace/allgemein")]
        public decimal Beitrag { get; set; }
        [XmlElement("Aktiv", Namespace = "http://www.bipro.net/namespace/allgemein")]
        public bool Aktiv { get; set; }
    }
}

namespace Program.Tests.Global
{
    using SYRIVO.Net.DM.Bipro.Allgemein;

    public class SerialisiererTests
    {
        [Fact]
        public void Serialisiere_und_Deserialisiere_erhalten_die_Werte()
        {
            var vertrag = new BT_Testvertrag { Vertragsnummer = "LV-4711", Laufzeit = 25, Beitrag = 123.45m, Aktiv = true };
            var serialisierer = new BT_Serialisierer(typeof(BT_Testvertrag));

            var stream = new MemoryStream();
            serialisierer.Serialisiere(stream, vertrag);
            stream.Position = 0;
            var gelesen = (BT_Testvertrag)new BT_Serialisierer(typeof(BT_Testvertrag)).Deserialisiere(stream);

            Assert.Equal("LV-4711", gelesen.Vertragsnummer);
            Assert.Equal(25, gelesen.Laufzeit);
            Assert.Equal(123.45m, gelesen.Beitrag);
            Assert.True(gelesen.Aktiv);
        }
    }
}
