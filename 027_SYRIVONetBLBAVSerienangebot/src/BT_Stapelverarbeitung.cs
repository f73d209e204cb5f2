using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.BAVSerienangebot
{
    /// <summary>
    /// Berechnet die Serienangebote ohne Server: jede Kundenzeile der Kundendatei wird in eine Kopie
    /// des Musterangebots eingelesen, ihre Druckstücke und Ergebniszeilen werden erzeugt, und alles
    /// geht als mit dem Passwort verschlüsseltes Zip-Archiv (AES-256) nach ErgebnisDateiname.
    /// </summary>
    internal class BT_Stapelverarbeitung
    {
        private const string FEHLERDATEI = "Fehler_und_Hinweise.xlsx";

        private readonly byte[] muster;
        private readonly string kundendatei;
        private readonly string gruppenname;
        private readonly string passwort;

        /// <param name="daten">Das Musterangebot</param>
        /// <param name="kundendatei">Die Kundendatei als CSV (Trennzeichen ';', Systemkodierung)</param>
        /// <param name="gruppenname">Name der Gruppe, Präfix der Ergebnisdateien</param>
        /// <param name="passwort">Passwort des Zip-Archivs</param>
        public BT_Stapelverarbeitung(BT_Geschaeftsvorgang daten, byte[] kundendatei, string gruppenname, string passwort)
        {
            muster = daten.ToByteArray();
            this.kundendatei = Encoding.Default.GetString(kundendatei);
            this.gruppenname = gruppenname;
            this.passwort = passwort;
        }

        /// <summary>
        /// Pfad des Zip-Archivs mit den Ergebnissen.
        /// </summary>
        public string ErgebnisDateiname { get; set; }

        /// <summary>
        /// Liest die Kundenzeilen, erzeugt je Kunde Angebot (PDF) und SYRIVO-net-Datei, sammelt die
        /// angeforderten Listen (CSV bzw. Excel) und die Fehler und Hinweise und schreibt alles in das
        /// Zip-Archiv.
        /// </summary>
        public void BerechneErgebnisse()
        {
            var dateien = new List<Tuple<string, byte[]>>();
            var fehler = new List<string[][]>();
            var listen = new Dictionary<string, Tuple<BT_Ausgabe, List<string[]>>>();
            var excelVertragswerte = new List<string[]>();
            var excelListenanmeldung = new List<string[]>();
            BT_ExcelAusgabeSeite seiteVertragswerte = null, seiteListenanmeldung = null;
            BT_BAVSerienangebot letzterKunde = null;

            string[] ueberschriften;
            List<string[]> kunden = KundenzeilenLesen(out ueberschriften);
            foreach (string[] werte in kunden)
            {
                var kunde = new BT_BAVSerienangebot();
                kunde.LadeStream(new MemoryStream(muster));
                kunde.TryParseCSVDaten((string[])ueberschriften.Clone(), werte);
                if (!kunde.Logger.EnthaeltFataleFehler)
                {
                    byte[] pdf, xml, calnedex;
                    string dateiname;
                    if (kunde.TryErzeugeDruckausgabe(out pdf, out dateiname, out xml) && pdf != null)
                    {
                        dateien.Add(new Tuple<string, byte[]>(dateiname, pdf));
                    }
                    if (!string.IsNullOrWhiteSpace(dateiname) && kunde.TryErzeugeCalneDexDatei(out calnedex))
                    {
                        dateien.Add(new Tuple<string, byte[]>(Path.ChangeExtension(dateiname, ".calnedex"), calnedex));
                    }
                    // Result rows are taken only from customers without any logged error.
                    if (!kunde.Logger.EnthaeltFehler)
                    {
                        ListeErgaenzen(listen, kunde, BT_GanExcelDruckanforderung.VertragswerteCsv, "Vertragswerte", new BT_AusgabeVertragswerte(kunde.Antrag));
                        ListeErgaenzen(listen, kunde, BT_GanExcelDruckanforderung.BeitragsentwicklungCsv, "Beitragsentwicklung", new BT_AusgabeBeitragsentwicklung(kunde.Antrag));
                        ListeErgaenzen(listen, kunde, BT_GanExcelDruckanforderung.RueckkaufswerteCsv, "Rueckkaufswerte", new BT_AusgabeRueckkaufswert(kunde.Antrag));
                        ListeErgaenzen(listen, kunde, BT_GanExcelDruckanforderung.BarwertausschuettungCsv, "Barwertausschuettung", new BT_AusgabeBarwertausschuettung(kunde.Antrag));
                        ListeErgaenzen(listen, kunde, BT_GanExcelDruckanforderung.ListenanmeldungCsv, "Listenanmeldung", new BT_Listenanmeldung(kunde.Antrag));
                        if (kunde.HatDruckanforderung(BT_GanExcelDruckanforderung.VertragswerteXlsx))
                        {
                            seiteVertragswerte = new BT_AusgabeVertragswerteXLSX(kunde.Antrag);
                            excelVertragswerte.Add(seiteVertragswerte.Ergebnisse);
                        }
                        BT_ExcelAusgabeSeite listenanmeldung = Listenanmeldung(kunde);
                        if (listenanmeldung != null && kunde.HatDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungXlsx))
                        {
                            seiteListenanmeldung = listenanmeldung;
                            excelListenanmeldung.Add(listenanmeldung.Ergebnisse);
                        }
                        letzterKunde = kunde;
                    }
                }
                // Null means nothing to report for this customer.
                string[][] fehlerZeilen = kunde.Logger.ExcelFehlerZeilenErzeugen();
                if (fehlerZeilen != null)
                {
                    fehler.Add(fehlerZeilen);
                }
            }

            foreach (var liste in listen)
            {
                dateien.Add(new Tuple<string, byte[]>(gruppenname + "_" + liste.Key + ".csv",
                    Encoding.Default.GetBytes(liste.Value.Item1.erzeugeCSV(liste.Value.Item1.Ueberschriften, liste.Value.Item2.ToArray()))));
            }
            if (seiteVertragswerte != null)
            {
                dateien.Add(new Tuple<string, byte[]>(gruppenname + "_Vertragswerte.xlsx", ExcelErzeugen(seiteVertragswerte, excelVertragswerte, "Vertragswerte.xlsx", null)));
            }
            if (seiteListenanmeldung != null)
            {
                // Direktversicherung, Pensionskasse and Pensionszusage keep the logo of the template.
                Bitmap logo = letzterKunde.MussLogoInListenanmeldungTauschen() ? letzterKunde.Logo : null;
                dateien.Add(new Tuple<string, byte[]>(gruppenname + "_Listenanmeldung.xlsx", ExcelErzeugen(seiteListenanmeldung, excelListenanmeldung, "Listenanmeldung.xlsx", logo)));
            }
            if (fehler.Any(x => x.Length > 0))
            {
                var logger = new BT_SerienLogging();
                var fehlerExcel = new BT_ExcelWriter(logger.ZellenErstellen(fehler.ToArray()), FEHLERDATEI);
                fehlerExcel.zellInfoEmpfangen(logger.FormatInfos());
                dateien.Add(new Tuple<string, byte[]>(FEHLERDATEI, fehlerExcel.ExcelMappeErstellen(false)));
            }

            ZipSchreiben(dateien);
        }

        /// <summary>
        /// Die Kopfzeile ist die erste Zeile, die die Spalte "Lfd. Nr." (auch "Lfd.Nr.") enthält, sonst
        /// die erste Zeile; die Kundenzeilen folgen ihr. Zeilen nur aus ';' (Leerzeilen eines
        /// Excel-Exports) werden übergangen.
        /// </summary>
        private List<string[]> KundenzeilenLesen(out string[] ueberschriften)
        {
            List<string> zeilen = kundendatei.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Where(x => !x.All(s => s == ';')).ToList();
            int kopf = zeilen.FindIndex(x => x.Split(';').Any(s => s.Trim() == "Lfd. Nr." || s.Trim() == "Lfd.Nr."));
            if (kopf < 0)
            {
                kopf = 0;
            }
            ueberschriften = zeilen.Count > kopf ? zeilen[kopf].Split(';') : new string[0];
            int spalten = ueberschriften.Length;
            // Short rows are padded so that every header has a value.
            return zeilen.Skip(kopf + 1)
                .Select(x => x.Split(';'))
                .Select(x => x.Length >= spalten ? x : x.Concat(Enumerable.Repeat(string.Empty, spalten - x.Length)).ToArray())
                .ToList();
        }

        private static void ListeErgaenzen(Dictionary<string, Tuple<BT_Ausgabe, List<string[]>>> listen, BT_BAVSerienangebot kunde,
            BT_GanExcelDruckanforderung anforderung, string name, BT_Ausgabe ausgabe)
        {
            if (!kunde.HatDruckanforderung(anforderung))
            {
                return;
            }
            if (!listen.ContainsKey(name))
            {
                listen.Add(name, new Tuple<BT_Ausgabe, List<string[]>>(ausgabe, new List<string[]>()));
            }
            listen[name].Item2.Add(ausgabe.Ergebnisse);
        }

        /// <summary>
        /// Die Listenanmeldung des Durchführungswegs: Direktversicherung, Pensionskasse und
        /// Pensionszusage teilen eine, die Unterstützungskasse hat eine eigene (mit Auslagerung die
        /// RALDATOR-Liste), der Pensionsfonds die TALDAZA-Liste.
        /// </summary>
        private static BT_ExcelAusgabeSeite Listenanmeldung(BT_BAVSerienangebot kunde)
        {
            switch (kunde.Durchfuehrungsweg)
            {
                case BT_ST_Durchfuehrungsweg.Direktversicherung:
                case BT_ST_Durchfuehrungsweg.Pensionskasse:
                case BT_ST_Durchfuehrungsweg.Pensionszusage:
                case BT_ST_Durchfuehrungsweg.Direktzusage:
                    return new BT_Listenanmeldung_DV_PK_PZ(kunde.Antrag);
                case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                case BT_ST_Durchfuehrungsweg.UnterstuetzungskasseExtern:
                case BT_ST_Durchfuehrungsweg.UnterstuetzungskasseIntern:
                    if (kunde.istAuslagerung)
                        return new BT_Listenanmeldung_RALDATOR(kunde.Antrag);
                    return new BT_Listenanmeldung_UK(kunde.Antrag);
                case BT_ST_Durchfuehrungsweg.Pensionsfonds:
                case BT_ST_Durchfuehrungsweg.PensionsfondsExtern:
                    return new BT_Listenanmeldung_TALDAZA(kunde.Antrag);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Baut die Excel-Mappe aus den Ergebniszeilen aller Kunden; ein Logo ersetzt das der Vorlage.
        /// </summary>
        private static byte[] ExcelErzeugen(BT_ExcelAusgabeSeite seite, List<string[]> ergebnisse, string dateiname, Bitmap logo)
        {
            var writer = new BT_ExcelWriter(seite.ZellenErstellen(ergebnisse.ToArray()), dateiname);
            if (logo != null)
            {
                writer.logoWechseln(logo);
            }
            writer.zellInfoEmpfangen(seite.FormatInfos());
            return writer.ExcelMappeErstellen(logo != null);
        }

        private void ZipSchreiben(List<Tuple<string, byte[]>> dateien)
        {
            using (var zip = new ZipOutputStream(File.Create(ErgebnisDateiname)))
            {
                zip.SetLevel(9);
                zip.Password = passwort;
                foreach (var datei in dateien)
                {
                    var eintrag = new ZipEntry(ZipEntry.CleanName(datei.Item1)) { DateTime = DateTime.Now, AESKeySize = 256 };
                    zip.PutNextEntry(eintrag);
                    zip.Write(datei.Item2, 0, datei.Item2.Length);
                    zip.CloseEntry();
                }
            }
        }
    }
}
