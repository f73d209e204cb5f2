using System;
using System.Text;
using SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;
using SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker;
using Xunit;

namespace Program.Tests.Global
{
    [CsvStandardTrennzeichen(';')]
    public class CsvKunde
    {
        [CsvSpalte(1, "Kundennummer")]
        public int Nummer { get; set; }

        [CsvSpalte(2)]
        public string Name { get; set; }

        [CsvSpalte(3)]
        public decimal Beitrag { get; set; }

        [CsvSpalte(4, Optional = true)]
        public string Bemerkung { get; set; }
    }

    public class CsvBestueckerTests
    {
        [Fact]
        public void BestueckeObjektVonCsv_liest_Spalten_nach_Kopfzeile()
        {
            // Columns in another order than declared, header case differs, optional column not read.
            var csv = "name;KUNDENNUMMER;Beitrag;Bemerkung\r\nMüller;17;12.5;x\r\n\"Meier; Anna\";18;7;y\r\n";
            var liste = new ObjektVonCsvBestücker<CsvKunde>().BestückeObjektVonCsv(Encoding.UTF8.GetBytes(csv));

            Assert.Equal(2, liste.Count);
            Assert.Equal(17, liste[0].Nummer);
            Assert.Equal("Müller", liste[0].Name);
            Assert.Equal(12.5m, liste[0].Beitrag);
            Assert.Null(liste[0].Bemerkung);
            Assert.Equal("Meier; Anna", liste[1].Name);
        }

        [Fact]
        public void BestueckeObjektVonCsv_fehlende_Pflichtspalte_bricht_ab()
        {
            var csv = "Name;Beitrag\r\nMüller;1\r\n";
            Assert.ThrowsAny<Exception>(() => new ObjektVonCsvBestücker<CsvKunde>().BestückeObjektVonCsv(Encoding.UTF8.GetBytes(csv)));
        }

        [Fact]
        public void CsvVonObjekt_und_zurueck_ergibt_dieselben_Werte()
        {
            var kunden = new[] { new CsvKunde { Nummer = 3, Name = "Schmidt; Co", Beitrag = 99.9m } };
            var bytes = new CsvVonObjektBestücker<CsvKunde>().BestückeCsvVonObjekt(kunden);
            var gelesen = new ObjektVonCsvBestücker<CsvKunde>().BestückeObjektVonCsv(bytes);

            Assert.Equal(3, gelesen[0].Nummer);
            Assert.Equal("Schmidt; Co", gelesen[0].Name);
            Assert.Equal(99.9m, gelesen[0].Beitrag);
        }
    }
}
