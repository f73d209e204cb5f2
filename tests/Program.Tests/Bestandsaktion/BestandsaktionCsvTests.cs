using System;
using System.Collections.Generic;
using System.Linq;
using BestandsaktionLebenCsv;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using Xunit;

namespace Program.Tests.Bestandsaktion
{
    [Collection("Berufsbezeichnungen")]
    public class BestandsaktionCsvTests
    {
        // A header line and one data line, ';'-separated as BT_CsvZeile splits a row.
        private const string Kopf = "Kundennummer;Name;Vorname;Geburtsdatum;Geschlecht;Beruf;Straße;Hausnummer;Postleitzahl;Ort";
        private const string Zeile = "4711;Muster;Erika;07.03.1980;weiblich;Bäcker;Hauptstraße;5;1067;Dresden";

        private static List<BT_BestandsaktionLebenCSVItem> Items(string kopf, string zeile)
        {
            // Pairs header and value by position, as the service callers build the items.
            string[] k = kopf.Split(';'), w = zeile.Split(';');
            return k.Select((s, i) => new BT_BestandsaktionLebenCSVItem { Schluessel = s, Wert = w[i] }).ToList();
        }

        [Fact]
        public void CsvZeile_kommt_im_Antrag_an()
        {
            // The packed occupation list resource is not in the repo; the occupation search reads
            // the list from its cache, so the cache gets a small list holding the CSV's occupation.
            BT_BerufsbezeichnungenCache.Add("Bäcker\nKaufmann/Kauffrau, allgemein", BT_ST_Sparte.Leben_010);

            string meldung;
            BT_Antrag antrag;
            bool ok = new BT_BestandsaktionLebenCSVReader().TryParseCSVDaten(Items(Kopf, Zeile), out antrag, out meldung, new BT_Antrag { Modulname = "Leben" });

            Assert.True(ok, meldung);
            var person = Assert.IsType<BT_Person>(Assert.Single(antrag.Partner));
            Assert.Equal("Muster", person.Name);
            Assert.Equal("Erika", person.Vorname);
            Assert.Equal(new DateTime(1980, 3, 7), person.Geburtsdatum_DateTime);
            Assert.Equal(BT_ST_Geschlecht.Weiblich_2, person.Geschlecht);
            Assert.Equal(BT_ST_Anredeschluessel.Frau_2, person.Anrede);
            Assert.Equal("Bäcker", person.Berufstaetigkeit.Beruf);
            Assert.Equal("4711", person.PartnernummerVM);
            // The short postcode is padded to five digits.
            Assert.Equal("01067", person.Anschrift.Single().Postleitzahl);
            Assert.Equal(person.PartnerID, antrag.Versicherungsnehmer.PartnerID);
        }

        [Fact]
        public void Telefonnummer_Versorger_kommt_im_Antrag_an()
        {
            // The column's header as it is spelt, beside the misspelt one the reader knew before.
            BT_BerufsbezeichnungenCache.Add("Bäcker\nKaufmann/Kauffrau, allgemein", BT_ST_Sparte.Leben_010);

            string meldung;
            BT_Antrag antrag;
            bool ok = new BT_BestandsaktionLebenCSVReader().TryParseCSVDaten(Items(Kopf + ";Telefonnummer Versorger", Zeile + ";0351 123456"), out antrag, out meldung, new BT_Antrag { Modulname = "Leben" });

            Assert.True(ok, meldung);
            var person = Assert.IsType<BT_Person>(Assert.Single(antrag.Partner));
            Assert.Contains(person.Kommunikationsverbindung, k => k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 && k.Kommunikationsadresse == "0351 123456");
        }

        [Fact]
        public void Fehlendes_Geburtsdatum_liefert_false_mit_Meldung()
        {
            // The birth date is a mandatory field: its column left out, the reader reports it.
            string meldung;
            BT_Antrag antrag;
            bool ok = new BT_BestandsaktionLebenCSVReader().TryParseCSVDaten(Items("Kundennummer;Name", "4711;Muster"), out antrag, out meldung, new BT_Antrag { Modulname = "Leben" });

            Assert.False(ok);
            Assert.Contains("Geburtsdatum", meldung);
        }
    }
}
