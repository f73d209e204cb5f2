using System;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavDruck;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using Xunit;

namespace Program.Tests.Druck
{
    [Collection("Druck")]
    public class AngebotDruckTests
    {
        /// <summary>
        /// Private-Rente-Angebot (Leben-Fabrik 005) mit gesetzten Werten und der Angebotsseite aus der Seitenauswahl
        /// über die Druckausgabesteuerung (134):
        /// Druckausgabe Leben (118) legt die Bausteine aus BT_Leben_A.elmevex (134 Druck/Elmevex, Abschnitt
        /// DruckausgabeKonfiguration der App.config) mit der Report-Engine (088) aus; das PDF enthält Name,
        /// Geburtsdatum und Beitrag des Angebots.
        /// </summary>
        [Fact]
        public void Drucke_Angebot_PrivateRente_enthaelt_Name_Geburtsdatum_und_Beitrag()
        {
            var rechner = BT_LebenFactory.CreatePrivateRente();
            var taa = rechner.TAA;
            var person = taa.Partner.OfType<BT_Person>().First();
            person.Vorname = "Erika";
            person.Name = "Mustermann";
            person.Geburtsdatum = "1980-05-17";
            var produkt = rechner.LebenProdukt;
            // Was die Rechnung sonst setzt: Tarif, Beginn und Beitrag mit Zahlungsdauer.
            produkt.GetHauptVersicherung().Bezeichnung = "NR1205";
            produkt.SetBeginn(new DateTime(2027, 1, 1));
            produkt.Beitrag.Add(new BT_Beitrag { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Zahlungsweise = produkt.GetZahlweise(), Betrag = 123.45m, Dauer = new BT_Dauer { LaufzeitJahre = 30 } });
            // Die Angebotsseite, wie die Seitenauswahl des Rechners sie anfordert (Dokumentquelle Printware).
            BT_SeitenAuswahlInfo.Angebot(produkt, taa).AktualisiereDokAnforderungen(produkt, taa);
            string pdfDatei = Path.Combine(Path.GetTempPath(), "angebot_" + Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                var meldungen = new BT_Druckausgabesteuerung(taa).Drucke(pdfDatei, true, null, "").ToList();
                Assert.True(File.Exists(pdfDatei), string.Join(Environment.NewLine, meldungen.Select(_m => _m.Text)));

                var reader = new PdfReader(pdfDatei);
                var inhalt = new StringBuilder();
                for (int seite = 1; seite <= reader.NumberOfPages; seite++)
                    inhalt.Append(Encoding.GetEncoding(1252).GetString(reader.GetPageContent(seite)));
                reader.Close();
                Assert.Contains("(Erika Mustermann)", inhalt.ToString());
                Assert.Contains("(17.05.1980)", inhalt.ToString());
                Assert.Contains("(123,45 EUR)", inhalt.ToString());
            }
            finally
            {
                File.Delete(pdfDatei);
            }
        }

        /// <summary>
        /// Ein Dokument aus dem Passivschreibenpool wird ohne Dateikopie direkt aus dem Pool gemischt;
        /// das Löschen der eigenen Temp-Dateien nach dem Druck lässt die Pooldatei stehen.
        /// </summary>
        [Fact]
        public void Drucke_mit_Passivschreiben_laesst_die_Pooldatei_stehen()
        {
            var taa = BT_LebenFactory.CreatePrivateRente().TAA;
            taa.Dokumentanforderung.Add(new BT_Dokumentanforderung
            {
                DokumentID = { "PS_Kuendigung" },
                ArtID = { BT_ST_DokumentartID.PDF },
                Dokumentquelle = BT_ST_Dokumentquelle.Passivschreibenpool
            });
            string pool = Path.Combine(Path.GetTempPath(), "pool_" + Guid.NewGuid().ToString("N"));
            string poolDatei = Path.Combine(pool, "PS", "PS_Kuendigung.pdf");
            string pdfDatei = Path.Combine(pool, "druck.pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(poolDatei));
            var dokument = new iTextSharp.text.Document();
            PdfWriter.GetInstance(dokument, new FileStream(poolDatei, FileMode.Create));
            dokument.Open();
            dokument.Add(new iTextSharp.text.Paragraph("Kuendigung"));
            dokument.Close();
            try
            {
                var steuerung = new BT_Druckausgabesteuerung(taa) { DokStammVerzeichnis = pool };
                var meldungen = steuerung.Drucke(pdfDatei, true, null, "").ToList();
                Assert.True(File.Exists(pdfDatei), string.Join(Environment.NewLine, meldungen.Select(_m => _m.Text)));
                Assert.True(File.Exists(poolDatei));
            }
            finally
            {
                Directory.Delete(pool, true);
            }
        }

        /// <summary>
        /// Absicherungsvorschlag (105_N001) zu einem Produkt mit Unfallrente UR, deren Beitragsliste leer ist:
        /// die Bausteine 105_N001a und 105_N001b werden geliefert, ohne Beitragsdauer-Baustein der UR.
        /// </summary>
        [Fact]
        public void Baustein_105_N001_mit_Unfallrente_ohne_Beitrag()
        {
            var rechner = BT_LebenFactory.CreatePrivateRente();
            var produkt = rechner.LebenProdukt;
            produkt.GetHauptVersicherung().Bezeichnung = "NR1205";
            produkt.SetBeginn(new DateTime(2027, 1, 1));
            var unfallrente = new BT_ArbeitskraftAbsicherung { IstHauptversicherung = false, Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente, Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU };
            unfallrente.SetVersichertePerson(rechner.TAA.Partner.OfType<BT_Person>().First());
            produkt.Elementarprodukt.Add(unfallrente);
            var druck = new BT_LebenDruck(rechner.TAA, false);

            druck.LiefereBaustein_BT105_N001(produkt);

            Assert.Equal(new[] { "105_N001a", "105_N001b" }, druck.VariantenListe.Select(_v => _v.VariantenId).Where(_id => _id.StartsWith("105_")));
        }

        /// <summary>
        /// Hinweis A14 einer Plus-Rente (Dynamik ohne Hochrechnung, Garantietarif): eine ZulagenRente erhält B000A14.3,
        /// auch als VorteilsRente (mit Pflegeoption), wie im Zweig der Dynamiktarife (A14.1) und der anderen Gesellschaft.
        /// </summary>
        [Fact]
        public void Hinweis_A14_3_fuer_Vorteils_ZulagenRente_im_Garantietarif()
        {
            var rechner = BT_LebenFactory.CreatePrivateRente();
            var produkt = rechner.LebenProdukt;
            var hv = produkt.GetHauptVersicherung();
            hv.Bezeichnung = "NR1205";
            hv.Dynamik.Add(new BT_Dynamik { ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01 });
            hv.ProduktAttributHinzufuegen(BT_ST_Produktattribut.Riesterrente_20);
            hv.WeiteresProduktAttribut.Add(SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut.Pflegeoption);
            var druck = new BT_LebenDruck(rechner.TAA, false);

            druck.AnhaengenBausteinBT000_A14(produkt);

            Assert.Contains(druck.VariantenListe, _v => _v.VariantenId == "B000A14.3");
        }

        /// <summary>
        /// Tarifbeschreibung (VVG-Seite, ohne Werbenamen) eines Produkts mit dem Attribut vwl: der Baustein 9_A1 wird
        /// geliefert, die Werbenamen-Bausteine 9_A1.b und 9_A10 nicht.
        /// </summary>
        [Fact]
        public void Tarifbeschreibung_vwl_ohne_Werbenamen_liefert_9_A1()
        {
            var rechner = BT_LebenFactory.CreatePrivateRente();
            var produkt = rechner.LebenProdukt;
            produkt.GetHauptVersicherung().Bezeichnung = "NR1205";
            produkt.GetHauptVersicherung().ProduktAttributHinzufuegen(BT_ST_Produktattribut.vwl);
            var druck = new BT_LebenDruck(rechner.TAA, false);

            druck.Tarifbeschreibungen(produkt, false, BT_BausteinAbstand.Kopffuss_3, 8);

            Assert.Equal(new[] { "9_A1" }, druck.VariantenListe.Select(_v => _v.VariantenId).Where(_id => _id.StartsWith("9_A")));
        }

        /// <summary>
        /// Zusatzvereinbarung BAV-818 eines monatlich gezahlten Produkts: das Feld ZW nennt die Zahlungen im Jahr
        /// wie bei vierteljährlich (4) und halbjährlich (2), also 12.
        /// </summary>
        [Fact]
        public void BAV818_nennt_zwoelf_Zahlungen_bei_monatlicher_Zahlweise()
        {
            var rechner = BT_LebenFactory.CreatePrivateRente();
            rechner.LebenProdukt.GetHauptVersicherung().Bezeichnung = "NR1205";
            rechner.LebenProdukt.SetZahlweise(BT_ST_Zahlungsweise.Monatlich_8);
            rechner.TAA.Dokumentanforderung.Add(new BT_Dokumentanforderung { DokumentID = { BT_Enumerationen.SeitenID.ZusatzvereinbarungAntragBAV818.ToString() } });

            var druck = new BT_BavDruck(rechner.TAA);

            Assert.Equal("12", druck.VariantenListe.First(_v => _v.VariantenId == "BA818-1").VariablenListe.First(_w => _w.Name == "ZW").Wert);
        }

        /// <summary>
        /// Angebotsseite des bAV-Gruppenangebots zu einer Risikoversicherung (kein Rententarif): der Textteil Var_I_1a
        /// mit Beginn und Überschussverwendung steht vor der Tabelle.
        /// </summary>
        [Fact]
        public void Gruppenangebot_einer_Risikoversicherung_liefert_den_Textteil()
        {
            var rechner = BT_LebenFactory.CreateRisikotarifeRechner();
            rechner.LebenProdukt.GetHauptVersicherung().Bezeichnung = "N2901K2";
            rechner.TAA.SetArbeitgeber(rechner.TAA.Partner.OfType<BT_Person>().First(), new BT_JuristischePerson { Name = "Muster GmbH" });
            rechner.TAA.ZusaetzlicheGeschaeftsvorgangDaten.Add(new SYRIVO.Net.DM.Zendelio.Leben.BT_GruppeBav { GruppeBavErgebnis = new SYRIVO.Net.DM.Zendelio.Leben.BT_GruppeBavErgebnis() });
            rechner.TAA.Dokumentanforderung.Add(new BT_Dokumentanforderung { DokumentID = { BT_Enumerationen.SeitenID.GruppenangebotAngebotsseite.ToString() } });

            var druck = new BT_BavDruck(rechner.TAA);

            Assert.Contains(druck.VariantenListe, _v => _v.VariantenId == "Var_I_1a");
        }
    }
}
