using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// Klase die das Logging von Fehlern und Hinweisen im Rahmen einer Angebotserstellung durchführt
    /// </summary>
    public class BT_SerienLogging
    {
        /// <summary>
        /// Bestimmt die anzahl ale die Excel Logging Datei haben soll.
        /// </summary>
        const int ANZAHL_SPALTEN = 3;
        /// <summary>
        /// Each entry is prefixed with its severity digit: "2" fatal, "1" error, "0" hint; the
        /// prefix also makes the duplicate check per severity.
        /// </summary>
        private List<String> meldungen = new List<string>();
        private List<byte> fehlertyp = new List<byte>();
        /// <summary>
        /// Only the last pos, name and vorname passed to FehlerLoggen or HinweisLoggen are kept and
        /// used in the header row.
        /// </summary>
        private string pos;
        private string name;
        private string vorname;
        private string[][] erstellteZellen;
        private bool enthaeltFehler;
        private bool enthaeltFataleFehler;

        /// <summary>
        /// Erstellt ein Loggingobjekt
        /// </summary>
        public BT_SerienLogging()
        {

        }

        /// <summary>
        /// Fügt einen Fatalen Fehler zu der Logging ausgabe hinzu
        /// </summary>
        /// <param name="fehler">Fehlermeldung</param>
        public void FatalerFehlerLoggen(string fehler)
        {
            string meldung = "2" + fehler;
            // The same fatal text is logged only once; a repeated call changes nothing.
            if (meldungen.Contains(meldung))
                return;
            meldungen.Add(meldung);
            // A fatal error also counts as an error, so EnthaeltFehler is true whenever
            // EnthaeltFataleFehler is.
            this.enthaeltFehler = this.enthaeltFataleFehler = true;
        }

        /// <summary>
        /// Fügt einen Fehler zu der Logging ausgabe hinzu
        /// </summary>
        /// <param name="fehler">Fehlermeldung</param>
        /// <param name="pos">Pos</param>
        /// <param name="name">Nachname</param>
        /// <param name="vorname">Vorname</param>
        public void FehlerLoggen(string fehler, string pos, string name, string vorname)
        {
            // Person data is stored before the duplicate check, so even a skipped duplicate
            // updates the header values.
            this.pos = pos;
            this.name = name;
            this.vorname = vorname;
            string meldung = "1" + fehler;
            if (meldungen.Contains(meldung))
                return;
            meldungen.Add(meldung);
            this.enthaeltFehler = true;
        }

        /// <summary>
        /// Fügt einen Hinweis zu der Logging ausgabe hinzu
        /// </summary>
        /// <param name="hinweis">Hinweistext</param>
        /// <param name="pos">Pos</param>
        /// <param name="name">Nachname</param>
        /// <param name="vorname">Vorname</param>
        public void HinweisLoggen(string hinweis, string pos, string name, string vorname)
        {
            this.pos = pos;
            this.name = name;
            this.vorname = vorname;
            string meldung = "0" + hinweis;
            if (meldungen.Contains(meldung))
                return;
            meldungen.Add(meldung);
        }

        /// <summary>
        /// Ermittelt ob der Loggingdurchlauf Fehler enthält
        /// </summary>
        public bool EnthaeltFehler { get { return enthaeltFehler; } }

        /// <summary>
        /// Ermittelt ob der Loggingdurchlauf Fataler Fehler enthält
        /// </summary>
        public bool EnthaeltFataleFehler { get { return enthaeltFataleFehler; } }

        /// <summary>
        /// Erstellt die Zeilen als String Array für die Excel Logging ausgabe
        /// </summary>
        /// <returns>String Array[Zeilen][3 Spalten als String Array]</returns>
        public string[][] ExcelFehlerZeilenErzeugen()
        {
            // Null, not an empty array, means nothing to report for this employee.
            if (meldungen.Count == 0)
                return null;

            List<String[]> zeilen = new List<string[]>();

            if (EnthaeltFataleFehler)
            {
                // With a fatal error only the fatal messages remain, and this list is changed
                // permanently, so later calls see only them.
                meldungen.RemoveAll(x => !x.StartsWith("2"));
            }
            else
            {
                // Non-fatal output starts with a title row and a row with position, name and
                // vorname; ZellenErstellen relies on this: entries with j > 1 are messages.
                String[] spalten = Leerezeile();
                spalten[0] = "Lfd. Nr.";
                spalten[1] = "Name";
                spalten[2] = "Vorname";
                zeilen.Add(spalten);

                spalten = Leerezeile();
                spalten[0] = this.pos;
                spalten[1] = this.name;
                spalten[2] = this.vorname;
                zeilen.Add(spalten);
            }

            // Messages keep their prefix digit here; ZellenErstellen reads and strips it.
            for (int i = 0; i < meldungen.Count; i++)
            {
                String[] spalten = Leerezeile();
                spalten[0] = meldungen[i];
                zeilen.Add(spalten);
            }
            if (EnthaeltFataleFehler)
            {
                // Two empty rows end a fatal block, which the column checks in ZellenErstellen use
                // to tell fatal rows apart.
                zeilen.Add(Leerezeile());
                zeilen.Add(Leerezeile());
            }
            return zeilen.ToArray();
        }

        /// <summary>
        /// Verarbeitet die Zeilen für den Export zu Excel
        /// </summary>
        /// <param name="daten">String Array[Zeilen][3 Spalten als String Array]</param>
        /// <returns>String Array[Zeilen][3 Spalten als String Array]</returns>
        public string[][] ZellenErstellen(string[][][] daten)
        {
            // Row 0 is the sheet title, so FormatInfos starts its walk at index 2, after the title
            // row and one empty row.
            List<String[]> zellen = new List<string[]>();

            string[] spalten = Leerezeile();
            spalten[0] = "Fehler und Hinweise";
            zellen.Add(spalten);

            bool fehlerenthalten = false;
            for (int i = 0; i < daten.Length; i++)
            {
                for (int j = 0; j < daten[i].Length; j++)
                {
                    // A fatal row has empty columns 1 and 2 and a "2" prefix; the message text
                    // after the prefix may have any length, and the trailing empty rows do not
                    // match.
                    if (daten[i][j][1] == string.Empty && daten[i][j][2] == string.Empty &&
                        daten[i][j][0].StartsWith("2"))
                    {
                        if (!(fehlerenthalten))
                            zellen.Add(Leerezeile());

                        fehlerenthalten = true;
                        // The prefix is removed from the passed-in array itself, so calling this
                        // twice on the same data would strip a second character.
                        daten[i][j][0] = daten[i][j][0].Substring(1);
                        fehlertyp.Add(2);
                        zellen.Add(daten[i][j]);
                    }
                }
            }

            // As soon as any employee has a fatal error, only fatal rows are output and the other
            // employees' hints and errors are dropped.
            if (!fehlerenthalten)
            {
                for (int i = 0; i < daten.Length; i++)
                {
                    zellen.Add(Leerezeile());
                    for (int j = 0; j < daten[i].Length; j++)
                    {
                        // Index 0 is the header row and 1 the person row; from 2 on every row is a
                        // message with a severity digit.
                        if (j > 1)
                        {
                            if (daten[i][j][0].Substring(0, 1) == "1")
                                fehlertyp.Add(1);
                            else
                                fehlertyp.Add(0);

                            daten[i][j][0] = daten[i][j][0].Substring(1);
                        }

                        zellen.Add(daten[i][j]);
                    }
                }
            }

            // Stored so FormatInfos can work on the same rows; FormatInfos needs ZellenErstellen
            // to run first.
            erstellteZellen = zellen.ToArray();

            return erstellteZellen;
        }

        /// <summary>
        /// Ermittelt die Format infos für die Erstellten Logging Zellen
        /// name vorname position und fehler Bestimmen die Schrift und Tabellenfarbe
        /// </summary>
        /// <returns>Liste der Format infos</returns>
        public List<BT_ZellInfo> FormatInfos()
        {
            List<BT_ZellInfo> format = new List<BT_ZellInfo>();
            // Starts after the title row 0 and the empty row 1.
            int index = 2;
            int fehlernummer = 0;
            int schritt = 0;

            BT_ZellInfo zelle = new BT_ZellInfo(0, 0);
            zelle.Schriftgroesse = 14;
            zelle.FettDruck = true;
            zelle.AusreichendeBreite = 5;
            format.Add(zelle);

            // This mirrors the fatal-only output of ZellenErstellen: every row from 2 on is dark
            // red.
            if (fehlertyp.Contains(2))
            {
                while (index < this.erstellteZellen.Length)
                {
                    zelle = new BT_ZellInfo(index++, 0);
                    zelle.Farbe = BT_Sammlung.DUNKELROT;  //Dunkelroter Hintergurnd der Zelle
                    zelle.AusreichendeBreite = 5;
                    format.Add(zelle);
                }
                return format;
            }

            while (index < this.erstellteZellen.Length)
            {
                // A small state machine per employee block: 0 header row bold, 1 person row
                // skipped, 2 message rows coloured by fehlertyp, 3 skips empty separator rows
                // until the next header.
                switch (schritt)
                {
                    case 0:
                        for (int i = 0; i < 3; i++)
                        {
                            zelle = new BT_ZellInfo(index, i);
                            zelle.FettDruck = true;
                            format.Add(zelle);
                        }
                        index++;
                        schritt++;
                        break;
                    case 1:
                        index++;
                        schritt++;
                        break;
                    case 2:
                        if (String.IsNullOrWhiteSpace(this.erstellteZellen[index][0]))
                        {
                            schritt++;
                            break;
                        }
                        else if (this.fehlertyp[fehlernummer] == 1)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                zelle = new BT_ZellInfo(index, i);
                                zelle.Farbe = BT_Sammlung.ROT; //Roter Hintergurnd der Zelle
                                zelle.AusreichendeBreite = 5;
                                format.Add(zelle);
                            }
                            index++;
                            fehlernummer++;
                        }
                        else
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                zelle = new BT_ZellInfo(index, i);
                                zelle.Farbe = BT_Sammlung.BLAU; //Blaue Hintergurnd der Zelle
                                zelle.AusreichendeBreite = 5;
                                format.Add(zelle);
                            }
                            index++;
                            fehlernummer++;
                        }
                        break;
                    case 3:
                        if (String.IsNullOrWhiteSpace(this.erstellteZellen[index][0]))
                            index++;
                        else
                            schritt = 0;
                        break;
                }
            }
            return format;
        }

        /// <summary>
        /// Erzeugt eine Leere Zeile mit 3 Elementen
        /// </summary>
        /// <returns>Leeres Spaltenarray</returns>
        private String[] Leerezeile()
        {
            // Empty strings, not null, so the string.Empty comparisons and StartsWith in
            // ZellenErstellen work on every cell.
            String[] daten = new String[ANZAHL_SPALTEN];
            for (int k = 0; k < ANZAHL_SPALTEN; k++)
            {
                daten[k] = "";
            }
            return daten;
        }
    }
}
