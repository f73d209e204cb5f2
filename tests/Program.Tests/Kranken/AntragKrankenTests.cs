using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Kranken;
using Xunit;

namespace Program.Tests.Kranken
{
    public class AntragKrankenTests
    {
        /// <summary>
        /// Ein Antrag mit einem verheirateten Kunden und seinem Ehegatten; jedes Produkt ist eine
        /// Vollversicherung der genannten Person, null steht für ein Produkt ohne versicherte Person.
        /// </summary>
        private static BT_Antrag Antrag(out BT_Person _kunde, out BT_Person _ehegatte, params int?[] _produkte)
        {
            var antrag = new BT_Antrag();
            var kunde = antrag.NeuePersonErstellenUndHinzufuegen();
            kunde.Name = "Keller";
            kunde.Vorname = "Jonas";
            kunde.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
            kunde.Geburtsdatum_DateTime = new DateTime(1980, 5, 15);
            kunde.Familienstand = BT_ST_Familienstand.Verheiratet_2;
            kunde.Staatsangehoerigkeit = BT_ST_Laenderkennzeichen.Deutschland_D;
            antrag.Versicherungsnehmer = new BT_Versicherungsnehmer { PartnerID = kunde.PartnerID };
            var ehegatte = antrag.ErstelleEhegattenOderLebenspartner(kunde);
            ehegatte.Name = "Keller";
            ehegatte.Vorname = "Anna";
            ehegatte.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
            ehegatte.Geburtsdatum_DateTime = new DateTime(1982, 3, 1);
            ehegatte.Familienstand = BT_ST_Familienstand.Verheiratet_2;
            var personen = new[] { kunde, ehegatte };
            var verkaufsprodukt = new BT_Verkaufsprodukt();
            foreach (int? person in _produkte)
            {
                var produkt = new BT_KrankenProdukt { Versicherungsart = SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung };
                if (person != null)
                {
                    produkt.VersichertePerson.Add(new SYRIVO.Net.DM.Bipro.Kranken.BT_VersichertePerson { PartnerID = personen[person.Value].PartnerID });
                    produkt.Elementarprodukt.Add(new BT_Tarif { TarifID = "TOP3", Beginn_DateTime = new DateTime(2027, 1, 1) });
                }
                verkaufsprodukt.Produkt.Add(produkt);
            }
            antrag.Verkaufsprodukt.Add(verkaufsprodukt);
            _kunde = kunde;
            _ehegatte = ehegatte;
            return antrag;
        }

        /// <summary>Alle Felder des Baums, jedes vor seinen Kindern.</summary>
        private static IEnumerable<BT_ErfassungsfeldInfo> Alle(IEnumerable<BT_ErfassungsfeldInfo> _efis)
        {
            return _efis.SelectMany(_e => new[] { _e }.Concat(Alle(_e.KindInfos ?? new List<BT_ErfassungsfeldInfo>())));
        }

        /// <summary>
        /// Die Übersichtstabelle des Abschlusses (Kundenrechner) zeigt die IBAN in Vierergruppen, auch eine leere
        /// oder eine ausländische, die kürzer oder länger als eine deutsche ist.
        /// </summary>
        [Theory]
        [InlineData("DE89370400440532013000", "DE89 3704 0044 0532 0130 00")]
        [InlineData("NO9386011117947", "NO93 8601 1117 947")]
        [InlineData("FR1420041010050500013M02606", "FR14 2004 1010 0505 0001 3M02 606")]
        [InlineData(null, "")]
        public void IBAN_in_Vierergruppen(string _iban, string _erwartet)
        {
            var iban = new BT_ErfassungsfeldInfo<string> { Schluessel = "IBAN", AnzeigeText = "IBAN", Wert = _iban };
            int zeile = 1;
            var zeilen = new BT_BLAntragKrankenOF().ErzeugeTabellenzeilen(ref zeile, new List<BT_ErfassungsfeldInfo> { iban });

            Assert.Equal(new[] { "IBAN", _erwartet }, zeilen.Single().KindInfos.Select(_z => _z.AnzeigeText));
        }

        /// <summary>
        /// Ein Produkt ohne versicherte Person vor dem des Ehegatten: der Antrag baut die sonstigen
        /// Versicherungen beider Personen auf, mit der Beitragsbegrenzung für den Ehegatten.
        /// </summary>
        [Fact]
        public void Antrag_mit_einem_Produkt_ohne_versicherte_Person()
        {
            BT_Person kunde, ehegatte;
            var antrag = Antrag(out kunde, out ehegatte, 0, null, 1);

            var efis = Alle(new BT_BLAntragKrankenOF(antrag, SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung.HoleDefaultBenutzer()).GetAntragErfassungsfelder(false)).ToList();

            Assert.Contains(efis, _e => _e.Schluessel == "BeitragsbegrenzungBeiPpvFuerEhegatte");
            Assert.Equal(2, efis.Count(_e => _e.Schluessel == "HatabgelehteKv"));
        }

        /// <summary>
        /// Der Abschluss des Kundenrechners zeigt die Kundendaten eines deutschen Kunden mit Telefon-Auswahl in der
        /// Übersichtstabelle.
        /// </summary>
        [Fact]
        public void Abschluss_zeigt_die_Kundendaten_in_der_Uebersicht()
        {
            BT_Person kunde, ehegatte;
            var antrag = Antrag(out kunde, out ehegatte, 0);

            var efis = Alle(new BT_BLAntragKrankenOF { Daten = antrag }
                .GetAbschlussKundenrechnerErfassungsfeldInfo(BT_ST_Sparte._42, false, new List<string>())).ToList();

            Assert.Contains(efis, _e => _e.KindInfos.Count == 2 && _e.KindInfos[1].AnzeigeText == "Jonas");
        }

        /// <summary>
        /// Die Regel der Werbeeinwilligung im Abschluss gibt die Kanäle frei, wenn der Kunde einwilligt, und
        /// sperrt sie beim Widerruf, wie der Aufbau des Reiters sie nach der gespeicherten Einwilligung zeigt.
        /// </summary>
        [Fact]
        public void Werbekanaele_folgen_der_Einwilligung()
        {
            BT_Person kunde, ehegatte;
            var antrag = Antrag(out kunde, out ehegatte, 0);

            var efis = Alle(new BT_BLAntragKrankenOF { Daten = antrag }
                .GetAbschlussKundenrechnerErfassungsfeldInfo(BT_ST_Sparte._42, false, new List<string>())).ToList();

            Assert.True(efis.Single(_e => _e.Schluessel == "KontaktEmail").HatKennzeichen(BT_Kennzeichen.NurAnzeige));
            var regel = efis.Single(_e => _e.Schluessel == "GruppeEinwilligung").Bedingungen.Single();
            foreach (string kanal in new[] { "KontaktEmail", "KontaktTelefon" })
            {
                Assert.Contains(BT_AnweisungFabrik.DelNurAnzeige(kanal).ToString(), regel.Item2);
                Assert.Contains(BT_AnweisungFabrik.AddNurAnzeige(kanal).ToString(), regel.Item3);
            }
        }

        /// <summary>
        /// Die gespeicherten Gesundheitsangaben des Kunden gehören zu einem anderen Formular, sein Ehegatte hat
        /// noch keine: der Formularwechsel bleibt gemeldet, auch nachdem die Anfrage den Ehegatten bestückt hat.
        /// </summary>
        [Fact]
        public void Formularwechsel_einer_frueheren_Person_bleibt_gemeldet()
        {
            BT_Person kunde, ehegatte;
            var antrag = Antrag(out kunde, out ehegatte, 0, 1);
            var gesundheit = new BT_Fragenkomplex { ArtID = BT_EnumFragenkomplexArtBasis.Gesundheit, Bezeichnung = "Gesundheit" };
            gesundheit.Element.Add(new BT_FrageWerteliste { FachlicheID = "Kurzformular_frage_1" });
            var risikopruefung = new BT_Risikopruefung();
            risikopruefung.Fragenkomplex.Add(gesundheit);
            kunde.ZusaetzlichePartnerdaten.Add(risikopruefung);
            var antragKranken = new BT_BLAntragKrankenOF(antrag, null);

            antragKranken.BestueckeNormRiskSchnittstelle(false);

            Assert.True(antragKranken.FormularGeaendert);
        }

        /// <summary>Ein Krankenantrag des Versicherungsnehmers (PartnerID 1), Vollversicherung in jedem Verkaufsprodukt.</summary>
        private static BT_Antrag Antrag(int _verkaufsprodukte)
        {
            var antrag = new BT_Antrag { Versicherungsnehmer = new BT_Versicherungsnehmer { PartnerID = "1" } };
            antrag.Partner.Add(new BT_Person { PartnerID = "1", Geburtsdatum_DateTime = new System.DateTime(1980, 5, 15) });
            for (int i = 0; i < _verkaufsprodukte; i++)
            {
                var produkt = new BT_KrankenProdukt { Versicherungsart = BT_ST_KVVersicherungart.Vollversicherung };
                produkt.VersichertePerson.Add(new BT_VersichertePerson { PartnerID = "1" });
                var verkaufsprodukt = new BT_Verkaufsprodukt();
                verkaufsprodukt.Produkt.Add(produkt);
                antrag.Verkaufsprodukt.Add(verkaufsprodukt);
            }
            return antrag;
        }

        /// <summary>
        /// Jedes Verkaufsprodukt behält nach dem Sortieren nur seine eigenen Krankenprodukte.
        /// </summary>
        [Fact]
        public void Sortieren_laesst_jedem_Verkaufsprodukt_seine_Produkte()
        {
            var antrag = Antrag(2);
            var zweitesProdukt = antrag.Verkaufsprodukt[1].Produkt.Single();

            new BT_KrankenBasis(antrag).SortiereProdukte();

            Assert.Equal(new[] { zweitesProdukt }, antrag.Verkaufsprodukt[1].Produkt);
        }

        /// <summary>
        /// Gescannter Antrag mit Gesundheitsfragen, die versicherte Person ohne erfasste Risikoprüfung: nicht
        /// unterschreibbar, weil die Gesundheitsfragen nicht vollständig beantwortet sind.
        /// </summary>
        [Fact]
        public void Gescannter_Antrag_ohne_Risikopruefung_ist_nicht_unterschreibbar()
        {
            var antrag = Antrag(1);
            antrag.ScanAntrag = true;
            var basis = new BT_KrankenBasis(antrag);
            basis.TechnischeDaten.SetzeWertZuSchluessel("Geprueft", "true");
            string meldung = null;

            Assert.False(basis.UnterschriftErlaubt(ref meldung));
            Assert.Contains("nicht vollständig geantwortet", meldung);
        }
    }
}
