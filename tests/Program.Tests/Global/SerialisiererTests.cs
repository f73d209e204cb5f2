using System.IO;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.Global.Serialisierung;
using Xunit;

namespace Program.Tests.Global
{
    public class SerialisiererTests
    {
        [Fact]
        public void Serialisiere_und_Deserialisiere_erhalten_die_Werte()
        {
            var anschrift = new BT_Objektanschrift { Strasse = "Hauptstraße", Hausnummer = "12a", Postleitzahl = "50667", Ort = "Köln" };

            var stream = new MemoryStream();
            new BT_Serialisierer(typeof(BT_Objektanschrift)).Serialisiere(stream, anschrift);
            stream.Position = 0;
            var gelesen = (BT_Objektanschrift)new BT_Serialisierer(typeof(BT_Objektanschrift)).Deserialisiere(stream);

            Assert.Equal("Hauptstraße", gelesen.Strasse);
            Assert.Equal("12a", gelesen.Hausnummer);
            Assert.Equal("50667", gelesen.Postleitzahl);
            Assert.Equal("Köln", gelesen.Ort);
        }

        [Fact]
        public void Element_mit_eigenem_ElementName_wird_wieder_gelesen()
        {
            var vertrag = new BT_SonstigerVertrag { BeiEvradorDranetra = true, Notiz = "Bausparvertrag" };

            var stream = new MemoryStream();
            new BT_Serialisierer(typeof(BT_SonstigerVertrag)).Serialisiere(stream, vertrag);
            stream.Position = 0;
            var gelesen = (BT_SonstigerVertrag)new BT_Serialisierer(typeof(BT_SonstigerVertrag)).Deserialisiere(stream);

            Assert.Equal(true, gelesen.BeiEvradorDranetra);
            Assert.Equal("Bausparvertrag", gelesen.Notiz);
        }
    }
}
