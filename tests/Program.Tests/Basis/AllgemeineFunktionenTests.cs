using System.IO;
using System.Security.Cryptography;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global.Version;
using Xunit;

namespace Program.Tests.Basis
{
    public class AllgemeineFunktionenTests
    {
        [Fact]
        public void GetModuleNameFuerCalneDexDatei_liefert_Datenart_des_Moduls()
        {
            // The name is the CalneDex file data type the print jobs hand over with the PDF.
            Assert.Equal("SL_Firmendaten", BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(Modul.LV_Firmendaten));
            // A module without a CalneDex data type gives an empty name.
            Assert.Equal("", BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(Modul.KV_Zentator));
        }

        [Fact]
        public void BerufsstandInfo_findet_Sonstiges()
        {
            // A stored occupational status "Sonstiges" must resolve, by value and by key.
            var info = BT_BerufsstandInfo.Create(BT_EnumStellungImBerufBasis.Sonstiges_99, null);
            Assert.NotNull(info);
            Assert.Equal("Sonstiges", info.Text);
            Assert.NotNull(BT_BerufsstandInfo.Create(BT_BerufsstandInfo.Sonstiges.Schluessel));
        }

        [Fact]
        public void CryptIO_liefert_den_Klartext_ohne_Fuellbytes()
        {
            // An encrypted list as CryptIO writes it: the marker, then 100 zero bytes, the text
            // and 100 zero bytes, DES-encrypted with the built-in key.
            string klartext = "10020000AHBank\r\n10070000BBBank";
            byte[] inhalt = Encoding.UTF8.GetBytes(klartext);
            byte[] gepolstert = new byte[inhalt.Length + 200];
            System.Array.Copy(inhalt, 0, gepolstert, 100, inhalt.Length);
            var des = new DESCryptoServiceProvider { Key = new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF } };
            byte[] verschluesselt = des.CreateEncryptor().TransformFinalBlock(gepolstert, 0, gepolstert.Length);
            string datei = Path.GetTempFileName();
            try
            {
                using (var fs = File.Create(datei))
                {
                    fs.Write(new byte[] { 0x00, 0xff, 0x00, 0xff, 0x00 }, 0, 5);
                    fs.Write(verschluesselt, 0, verschluesselt.Length);
                }
                string text;
                using (var crypt = new CryptIO(datei, Encoding.UTF8))
                {
                    text = crypt.ReadToEnd();
                }
                Assert.Equal(klartext, text);
            }
            finally
            {
                File.Delete(datei);
            }
        }

        [Fact]
        public void SetInternationaleIBAN_tauscht_nur_das_Laenderkennzeichen()
        {
            // A foreign IBAN whose account part also holds the old country code keeps that part
            // when the country is changed.
            var bankverbindung = new BT_Bankverbindung
            {
                Erweiterung = new BT_BankverbindungErweiterung { InternationaleIBAN = "MT84MALT011000012345MTLCAST001S" }
            };
            new BT_BasisOF().SetInternationaleIBAN(bankverbindung, "CY", null);
            Assert.Equal("CY84MALT011000012345MTLCAST001S", ((BT_BankverbindungErweiterung)bankverbindung.Erweiterung).InternationaleIBAN);
        }

        [Fact]
        public void XmlPartnerLesen_ergaenzt_das_Krankenprodukt_derselben_Person()
        {
            // The read health product insures the person that the product here already insures:
            // the product here gets its tariff and ID.
            var gelesen = new BT_Antrag();
            var person = gelesen.NeuePersonErstellenUndHinzufuegen();
            gelesen.Verkaufsprodukt.Add(new BT_Verkaufsprodukt { Produkt = { new BT_KrankenProdukt { VersichertePerson = { new BT_VersichertePerson { PartnerID = person.PartnerID } } } } });
            var xml = new MemoryStream();
            new BT_Basis(gelesen).XmlSchreiben(xml);
            var produkt = new BT_KrankenProdukt { VersichertePerson = { new BT_VersichertePerson { PartnerID = person.PartnerID } } };
            var basis = new BT_Basis(new BT_Antrag { Verkaufsprodukt = { new BT_Verkaufsprodukt { Produkt = { produkt } } } });
            Assert.True(basis.XmlPartnerLesen(new MemoryStream(xml.ToArray()), ""));
            Assert.NotNull(produkt.ID);
            Assert.Single(produkt.Elementarprodukt);
        }
    }
}
