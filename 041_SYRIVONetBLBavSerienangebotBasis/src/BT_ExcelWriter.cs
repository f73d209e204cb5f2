/*
 * Builds an .xlsx workbook as a byte array from a string grid, or from several grids that become
 * separate worksheets, by rewriting the parts of a template workbook taken from ExcelResourcen.
 * ExcelMappeErstellen writes the template to Ausgabepfad and opens it as a package. Four passes
 * then stream the workbook, styles, shared-strings and sheet parts into XML files, which are
 * copied back into the package before the saved file is read into memory and deleted. The styles
 * pass fills themeIndex and the shared-strings pass fills stringIndex, and the sheet pass reads
 * both, so that order is fixed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Threading;
using System.Xml;
using SYRIVO.Net.Global.IO;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// ExcelMappeErstellen changes Inhalt, the row and column counts, the index tables and, for
    /// several sheets, the positions of the cell infos while it runs, so a second call on the same
    /// instance starts from that changed state.
    /// </summary>
    public class BT_ExcelWriter
    {
        /// <summary>
        /// Directory that holds the template copy named Dateiname and the intermediate XML files,
        /// which have fixed names there such as styles.xml, sharedStrings.xml, workbook.xml and
        /// sheet1.xml.
        /// </summary>
        private static readonly string Ausgabepfad = DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR;

        /// <summary>
        /// Font name written into every font element that the styles pass creates.
        /// </summary>
        private const string ARIAL = "Arial";
     
        /// <summary>
        /// File name under Ausgabepfad for the workbook copy; ExcelMappeErstellen deletes any file
        /// of that name first and removes its own copy at the end.
        /// </summary>
        private string Dateiname;
        /// <summary>
        /// Formatting entries. Every lookup here treats PositionX as the row and PositionY as the
        /// column. Several entries may share one cell; lookups through getZellInfo and
        /// FirstOrDefault take the first match.
        /// </summary>
        private List<BT_ZellInfo> zellInfos = new List<BT_ZellInfo>();
        /// <summary>
        /// Size of the grid currently in Inhalt; with several sheets these switch from the combined
        /// grid to each single sheet during ExcelMappeErstellen.
        /// </summary>
        private int AnzahlZeilen, AnzahlSpalten;
        /// <summary>
        /// Cell texts as Inhalt[row][column], rectangular, with null where a row was shorter than
        /// the widest one.
        /// </summary>
        private string[][] Inhalt;
        /// <summary>
        /// The sheets as passed to the second constructor, kept to compute column offsets; null
        /// selects the single-sheet path in every method that checks it.
        /// </summary>
        private string[][][] InhaltMehrereSheets;
        /// <summary>
        /// Per cell, stringIndex holds the position of its text in sharedStrings.xml and themeIndex
        /// its font/style index, each -1 when unset. In multi-sheet mode both are sized to the
        /// combined grid.
        /// </summary>
        private int[][] stringIndex, themeIndex;
        /// <summary>
        /// Replacement image for the template picture, used only when ExcelMappeErstellen is called
        /// with mitLogo true.
        /// </summary>
        private Bitmap Logo;
        /// <summary>
        /// Names given in order to the sheet elements of workbook.xml; null keeps the names from
        /// the template.
        /// </summary>
        private string[] namenTabellenblaetter;

        /// <summary>
        /// When true, which both constructors set, each column width is computed from its longest
        /// text; when false every column gets width 10.
        /// </summary>
        public bool SpaltenbreiteAnpassen { get; set; }
      
        /// <summary>
        /// Copies the grid through init, which throws when inhalt is null.
        /// </summary>
        public BT_ExcelWriter(string[][] inhalt, string dateiname)
        {
            Dateiname = dateiname;
            SpaltenbreiteAnpassen = true;
            init(inhalt);
        }
        
        /// <summary>
        /// Places the sheets side by side in one combined grid: its rows are the largest row count
        /// and its columns the sum of each sheet's widest row. Example: a sheet of 2 rows by 3
        /// columns and one of 4 rows by 2 columns give a 4 by 5 grid, the first sheet in columns 0
        /// to 2 and the second in 3 and 4; uncovered cells stay null. AnzahlZeilen, AnzahlSpalten
        /// and the index tables are not set here but by initAlleSheets inside ExcelMappeErstellen.
        /// </summary>
        public BT_ExcelWriter(string[][][] inhalt, string dateiname)
        {
            Dateiname = dateiname;
            SpaltenbreiteAnpassen = true;
            InhaltMehrereSheets = inhalt;

            int zeilenZaehler = 0, spaltenZaehler = 0;
            int[] anzahlSpalten = new int[inhalt.Length];
            for (int j = 0; j < inhalt.Length; j++)
            {
                if (inhalt[j].Length > zeilenZaehler)
                {
                    zeilenZaehler = inhalt[j].Length;
                }
                anzahlSpalten[j] = 0;
                for (int z = 0; z < inhalt[j].Length; z++)
                {
                    // Null rows are skipped when measuring a sheet's width.
                    if (inhalt[j][z] != null && inhalt[j][z].Length > anzahlSpalten[j])
                    {
                        anzahlSpalten[j] = inhalt[j][z].Length;
                    }
                }
                // spaltenZaehler ends as the total width of all sheets.
                spaltenZaehler += anzahlSpalten[j];
            }
            Inhalt = new string[zeilenZaehler][];
            for (int z = 0; z < zeilenZaehler; z++)
            {
                Inhalt[z] = new string[spaltenZaehler];
            }

            // spaltenwert is the first combined column of the current sheet, advanced by each
            // sheet's width after it is copied.
            int spaltenwert = 0;
            for(int tabelle = 0; tabelle < anzahlSpalten.Length; tabelle ++)
            {
                for(int zeile = 0; zeile < InhaltMehrereSheets[tabelle].Length; zeile ++)
                {
                    for (int spalte = 0; spalte < InhaltMehrereSheets[tabelle][zeile].Length; spalte ++)
                    {
                        Inhalt[zeile][spalte + spaltenwert] = InhaltMehrereSheets[tabelle][zeile][spalte];
                    }
                }
                spaltenwert += anzahlSpalten[tabelle];
            }
        }

        /// <summary>
        /// Copies feld into a rectangular Inhalt whose width is the longest row, so shorter rows
        /// end in nulls: rows of 2 and 3 cells give a 2 by 3 grid with [0][2] null. With
        /// nurInhaltsfeld false it also resets stringIndex and themeIndex to -1 at the new size.
        /// With true they are kept, which the multi-sheet loop in ExcelMappeErstellen relies on to
        /// keep combined-grid indices while Inhalt and the counts switch to one sheet.
        /// </summary>
        private void init(string[][] feld, bool nurInhaltsfeld = false)
        {
            if (feld == null)
            {
                throw new Exception("Das Feld für den Inhalt ist nicht initialisiert");
            }
            AnzahlSpalten = 0;

            AnzahlZeilen = feld.Length;
            for (int z = 0; z < AnzahlZeilen; z++)
            {
                if (feld[z] != null && feld[z].Length > AnzahlSpalten)
                {
                    AnzahlSpalten = feld[z].Length;
                }
            }

            Inhalt = new string[AnzahlZeilen][];
            for (int z = 0; z < AnzahlZeilen; z++)
            {
                Inhalt[z] = new string[AnzahlSpalten];
            }
            for (int z = 0; z < feld.Length; z++)
            {
                for (int s = 0; s < feld[z].Length; s++)
                {
                    Inhalt[z][s] = feld[z][s];
                }
            }

            if (!nurInhaltsfeld)
            {
                stringIndex = new int[AnzahlZeilen][];
                themeIndex = new int[AnzahlZeilen][];
                for (int z = 0; z < AnzahlZeilen; z++)
                {
                    stringIndex[z] = new int[AnzahlSpalten];
                    themeIndex[z] = new int[AnzahlSpalten];
                    for (int s = 0; s < AnzahlSpalten; s++)
                    {
                        // -1 means no string and no style; SheetErstellen writes no cell element
                        // when both stay -1.
                        stringIndex[z][s] = -1;
                        themeIndex[z][s] = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Sets AnzahlZeilen to the largest row count and AnzahlSpalten to the sum of the sheet
        /// widths. It allocates stringIndex and themeIndex at that size, filled with -1, and builds
        /// the side-by-side grid in a local array with string.Empty in every gap, which it returns.
        /// With an empty sheet array, Max throws InvalidOperationException.
        /// </summary>
        private string[][] initAlleSheets(string[][][] feld)
        {
            string[][] Inhalt;
            Tuple<int, int>[] anzahlZeilenSpaltenJeder = new Tuple<int, int>[feld.Length];
            for(int i = 0; i < feld.Length; i ++)
            {
                anzahlZeilenSpaltenJeder[i] = anzahlZeilenSpalten(feld[i]);
            }
            AnzahlZeilen = anzahlZeilenSpaltenJeder.Select(x => x.Item1).Max();
            AnzahlSpalten = anzahlZeilenSpaltenJeder.Select(x => x.Item2).Sum();

            Inhalt = new string[AnzahlZeilen][];
            for (int z = 0; z < AnzahlZeilen; z++)
            {
                Inhalt[z] = new string[AnzahlSpalten];
            }

            // For each combined row, sch walks across all sheets and each sheet contributes
            // exactly its own width: empty strings past its last row or past the end of a short
            // row, so every row ends with AnzahlSpalten entries.
            for (int i = 0; i < AnzahlZeilen; i ++)
            {
                int sch = 0;
                for (int j = 0; j < feld.Length; j ++)
                {
                    if (i < feld[j].Length)
                    {
                        for(int x = 0; x < anzahlZeilenSpaltenJeder[j].Item2; x ++)
                        {
                            if(x < feld[j][i].Length)
                            {
                                Inhalt[i][sch++] = feld[j][i][x];
                            }
                            else
                            {
                                Inhalt[i][sch++] = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        for (int x = 0; x < anzahlZeilenSpaltenJeder[j].Item2; x++)
                        {
                            Inhalt[i][sch++] = string.Empty;
                        }
                    }
                }
            }

            stringIndex = new int[AnzahlZeilen][];
            themeIndex = new int[AnzahlZeilen][];
            for (int z = 0; z < AnzahlZeilen; z++)
            {
                stringIndex[z] = new int[AnzahlSpalten];
                themeIndex[z] = new int[AnzahlSpalten];
                for (int s = 0; s < AnzahlSpalten; s++)
                {
                    stringIndex[z][s] = -1;
                    themeIndex[z][s] = -1;
                }
            }

            return Inhalt;
        }
        
        /// <summary>
        /// Returns the row count and the widest row of one sheet, (0, 0) for a sheet without rows.
        /// </summary>
        private static Tuple<int, int> anzahlZeilenSpalten(string[][] feld)
        {
            int anzahlSpalten = 0;
            for (int zeile = 0; zeile < feld.Length; zeile++)
            {
                if (feld[zeile].Length > anzahlSpalten)
                {
                    anzahlSpalten = feld[zeile].Length;
                }
            }
            return new Tuple<int, int>(feld.Length, anzahlSpalten);
        }

        /// <summary>
        /// Widest row of one sheet; this is the width each earlier sheet adds to the column offset
        /// in zellInfosFuerMehrereSheetsAnpassen, stringIndexTabellenblatt and
        /// themeIndexTabellenblatt.
        /// </summary>
        private static int anzahlSpalten(string[][] feld)
        {
            int anzahlSpalten = 0;
            for (int zeile = 0; zeile < feld.Length; zeile++)
            {
                if (feld[zeile].Length > anzahlSpalten)
                {
                    anzahlSpalten = feld[zeile].Length;
                }
            }
            return anzahlSpalten;
        }
        
        /// <summary>
        /// Only stores the image; it replaces the template picture when ExcelMappeErstellen runs
        /// with mitLogo true.
        /// </summary>
        public void logoWechseln(Bitmap bitmap)
        {
            Logo = bitmap;
        }
        
        /// <summary>
        /// Infos are appended without checking for an existing entry at the same cell.
        /// </summary>
        public void zellInfoEmpfangen(List<BT_ZellInfo> infos)
        {
            zellInfos.AddRange(infos);
        }

        public void zellInfoEmpfangen(BT_ZellInfo info)
        {
            zellInfos.Add(info);
        }

        /// <summary>
        /// Sets Tabellenblatt on each passed object before storing it, so the caller's objects
        /// change too. The value is the zero-based sheet index that SheetErstellen compares with
        /// sheetIndex - 1.
        /// </summary>
        public void zellInfoEmpfangen(List<BT_ZellInfo> infos, int tabellenblatt)
        {
            infos.ForEach(x => x.Tabellenblatt = tabellenblatt);
            zellInfos.AddRange(infos);
        }

        public void zellInfoEmpfangen(BT_ZellInfo info, int tabellenblatt)
        {
            info.Tabellenblatt = tabellenblatt;
            zellInfos.Add(info);
        }

        /// <summary>
        /// Read in order, one entry per sheet element found in the template workbook.xml.
        /// </summary>
        public void namenTabellenblaetterSetzen(string[] namen)
        {
            this.namenTabellenblaetter = namen;
        }

        /// <summary>
        /// For each info, passes the width of every sheet before its Tabellenblatt, one call per
        /// sheet, to nachRechtsSchieben when the flag is true or nachLinksSchieben when false.
        /// Example: sheet widths 3 and 4 and an info with Tabellenblatt 2 give calls with 3 and
        /// then 4. StylesErstellen calls this with true before it reads the combined Inhalt and
        /// themeIndex and with false afterwards.
        /// </summary>
        private void zellInfosFuerMehrereSheetsAnpassen(bool nachRechtsSchieben)
        {
            for (int i = 0; i < zellInfos.Count; i++)
            {
                for (int j = 0; j < zellInfos[i].Tabellenblatt; j++)
                {
                    if (nachRechtsSchieben)
                    {
                        zellInfos[i].nachRechtsSchieben(anzahlSpalten(InhaltMehrereSheets[j]));
                    }
                    else
                    {
                        zellInfos[i].nachLinksSchieben(anzahlSpalten(InhaltMehrereSheets[j]));
                    }
                }
            }
        }

        /// <summary>
        /// True when any info sits at row x and column y.
        /// </summary>
        private bool zellInfoVorhanden(int x, int y)
        {
            return zellInfos.Any(z => z.PositionX == x && z.PositionY == y);
        }

        /// <summary>
        /// First info at row x and column y, or null; later entries for the same cell are not seen
        /// by the width calculation that uses this.
        /// </summary>
        private BT_ZellInfo getZellInfo(int x, int y)
        {
            return zellInfos.FirstOrDefault(z => z.PositionX == x && z.PositionY == y);
        }

        /// <summary>
        /// Adds one new info per column, each carrying the row info's colour, bold flag and width
        /// and height limits, built from info.PositionX and the column index s. It uses the current
        /// AnzahlSpalten: the single-sheet constructor sets it, while after the multi-sheet
        /// constructor it is still 0 until ExcelMappeErstellen runs, so such a call adds nothing.
        /// </summary>
        public void reihenInfoEmpfangen(BT_Reiheninfo info)
        {
            for (int s = 0; s < AnzahlSpalten; s++)
            {
                var zellInfo = new BT_ZellInfo(info.PositionX, s);
                zellInfo.Farbe = info.Farbe;
                zellInfo.FettDruck = info.FettDruck;
                zellInfo.AusreichendeBreite = info.AusreichendeBreite;
                zellInfo.AusreichendeHoehe = info.AusreichendeHoehe;
                zellInfos.Add(zellInfo);
            }
        }

        /// <summary>
        /// Longest text in one column over all rows, in characters, as the basis for the column
        /// width in SheetErstellen. Cells whose first info has ZellenVerbinden set are left out of
        /// the measurement. An info with AusreichendeBreite caps what a longer text adds to that
        /// limit; an empty column returns 0.
        /// </summary>
        private int maxAnzahlZeichenInSpalte(int spalte)
        {
            int maxWert = 0;

            for (int zeile = 0; zeile < AnzahlZeilen; zeile++)
            {
                BT_ZellInfo zellInfo = getZellInfo(zeile, spalte);

                if (zellInfo == null || zellInfo.ZellenVerbinden == null)
                {
                    if (zellInfo != null && zellInfo.AusreichendeBreite != null)
                    {
                        // A text longer than AusreichendeBreite only raises the maximum up to that
                        // limit: with AusreichendeBreite 20, a 50-character text raises a maximum
                        // of 0 to 20, not 50. Shorter texts count with their full length.
                        if (Inhalt[zeile][spalte] != null && Inhalt[zeile][spalte].Length > zellInfo.AusreichendeBreite && Inhalt[zeile][spalte].Length > maxWert)
                        {
                            if (maxWert < zellInfo.AusreichendeBreite.Value)
                            {
                                maxWert = zellInfo.AusreichendeBreite.Value;
                            }
                        }
                        else
                        {
                            if (Inhalt[zeile][spalte] != null && maxWert < Inhalt[zeile][spalte].Length)
                            {
                                maxWert = Inhalt[zeile][spalte].Length;
                            }
                        }
                    }
                    else if (Inhalt[zeile][spalte] != null && Inhalt[zeile][spalte].Length > maxWert)
                    {
                        maxWert = Inhalt[zeile][spalte].Length;
                    }
                }
            }

            return maxWert;
        }

        /// <summary>
        /// Produces the workbook bytes in stages. It writes the chosen template to Dateiname, opens
        /// it as a package and generates the rewritten parts as XML files in Ausgabepfad. It copies
        /// those files into the package parts and closes the package, which saves it, then reads
        /// the file into memory and deletes it along with the XML files. Template choice: Vorlage4
        /// for several sheets, otherwise Vorlage3 with mitLogo, else Vorlage.
        /// </summary>
        public byte[] ExcelMappeErstellen(bool mitLogo)
        {
            byte[] arr = null;
            string dateipfad = null;
            FileStream packageFileStream = null;
            ReaderWriterLockSlim rwLock = null;
            PackagePart sheetVorlage = null;
            List<PackagePart> sheets = null;
            PackagePart sharedStringsVorlage = null, stylesVorlage = null, workbookVorlage = null;
            Package mappe = null;
            FileStream fs = null;
            FileStream fs2 = null;
            FileStream fs3 = null;
            FileStream fs4 = null;
            MemoryStream stream = null;

            try
            {
                rwLock = new ReaderWriterLockSlim();
                rwLock.EnterWriteLock();

                dateipfad = Path.Combine(Ausgabepfad, Dateiname);
                // File.Delete does not throw for a missing file, so any existing file is removed
                // and a fresh template copy is written with OpenOrCreate.
                File.Delete(dateipfad);
                packageFileStream = new FileStream(dateipfad, FileMode.OpenOrCreate);
                byte[] vorlageMappe;
                if (InhaltMehrereSheets != null)
                {
                    vorlageMappe = ExcelResourcen.Vorlage4;
                }
                else if (mitLogo)
                {
                    vorlageMappe = ExcelResourcen.Vorlage3;
                }
                else
                {
                    vorlageMappe = ExcelResourcen.Vorlage;
                }
                packageFileStream.Write(vorlageMappe, 0, vorlageMappe.Count());
                // The stream is closed before Package.Open opens the same path.
                packageFileStream.Close();

                mappe = Package.Open(dateipfad, FileMode.Open);
                PackagePartCollection packageParts = mappe.GetParts();
                // initAlleSheets must run before the styles and shared-strings passes, so the
                // counts and index tables cover the combined grid those passes index.
                if(InhaltMehrereSheets != null)
                {
                    initAlleSheets(InhaltMehrereSheets);
                }
                // Parts are looked up by exact URI; if the template lacks one, the lookup gives
                // null and the following pass fails on it.
                workbookVorlage = packageParts.FirstOrDefault(x => x.Uri.OriginalString == "/xl/workbook.xml");
                WorkbookErstellen(workbookVorlage);
                // Styles fills themeIndex and shared strings fills stringIndex; the sheet pass
                // below reads both, so it has to come last.
                stylesVorlage = packageParts.FirstOrDefault(x => x.Uri.OriginalString == "/xl/styles.xml");
                StylesErstellen(stylesVorlage);
                sharedStringsVorlage = packageParts.FirstOrDefault(x => x.Uri.OriginalString == "/xl/sharedStrings.xml");
                SharedStringsErstellen(sharedStringsVorlage);

                if (InhaltMehrereSheets == null)
                {
                    sheetVorlage = packageParts.FirstOrDefault(x => x.Uri.OriginalString == "/xl/worksheets/sheet1.xml");
                    SheetErstellen(sheetVorlage, 1);
                }
                else
                {
                    sheets = new List<PackagePart>();
                    for (int i = 0; i < InhaltMehrereSheets.Length; i++)
                    {
                        // Switches Inhalt and the counts to sheet i while keeping the
                        // combined-grid index tables; SheetErstellen maps back into them with the
                        // sheet's column offset. After the loop, Inhalt holds the last sheet.
                        init(InhaltMehrereSheets[i], true);
                        // Sheet parts are expected at sheet1.xml, sheet2.xml and so on in the
                        // template, one per input sheet.
                        sheetVorlage = packageParts.FirstOrDefault(x => x.Uri.OriginalString == "/xl/worksheets/sheet" + (i+1) + ".xml");
                        sheets.Add(sheetVorlage);
                        SheetErstellen(sheetVorlage, i + 1);
                    }
                }

                if (mitLogo && Logo != null)
                {
                    // The template picture at /xl/media/image1.png is deleted and created again at
                    // the same URI with the same content type, so whatever in the template refers
                    // to that URI now refers to the new PNG.
                    PackagePart alterLogoOrdner = packageParts.FirstOrDefault(x => x.Uri.OriginalString == "/xl/media/image1.png");
                    Uri infoOrdner = alterLogoOrdner.Uri;
                    string contentTyp = alterLogoOrdner.ContentType;
                    mappe.DeletePart(infoOrdner);
                    PackagePart neuerOrdner = mappe.CreatePart(infoOrdner, contentTyp);
                    Logo.Save(neuerOrdner.GetStream(), ImageFormat.Png);
                }
            }
            catch
            {
                // On failure the package is closed before the exception is rethrown; the lock and
                // the file stream are released in finally either way.
                if (mappe != null)
                {
                    mappe.Close();
                }
                throw;
            }
            finally
            {
                if (rwLock != null)
                {
                    rwLock.ExitWriteLock();
                    rwLock.Dispose();
                }
                if (packageFileStream != null)
                {
                    packageFileStream.Dispose();
                }
            }

            try
            {
                // Each XML file written by a pass replaces the content of its package part;
                // GetStream(FileMode.Create) truncates the part before the copy.
                if (InhaltMehrereSheets == null)
                {
                    dateipfad = Path.Combine(Ausgabepfad, "sheet1.xml");
                    fs = new FileStream(dateipfad, FileMode.Open);
                    fs.CopyTo(sheetVorlage.GetStream(FileMode.Create));
                }
                else
                {
                    for (int i = 0; i < InhaltMehrereSheets.Length; i++)
                    {
                        dateipfad = Path.Combine(Ausgabepfad, "sheet" + (i+1) + ".xml");
                        using (fs = new FileStream(dateipfad, FileMode.Open))
                        {
                            fs.CopyTo(sheets[i].GetStream(FileMode.Create));
                        }
                    }
                }
                dateipfad = Path.Combine(Ausgabepfad, "sharedStrings.xml");
                fs2 = new FileStream(dateipfad, FileMode.Open);
                fs2.CopyTo(sharedStringsVorlage.GetStream(FileMode.Create));

                dateipfad = Path.Combine(Ausgabepfad, "styles.xml");
                fs3 = new FileStream(dateipfad, FileMode.Open);
                fs3.CopyTo(stylesVorlage.GetStream(FileMode.Create));

                dateipfad = Path.Combine(Ausgabepfad, "workbook.xml");
                fs4 = new FileStream(dateipfad, FileMode.Open);
                fs4.CopyTo(workbookVorlage.GetStream(FileMode.Create));
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
                if (fs2 != null)
                {
                    fs2.Dispose();
                }
                if (fs3 != null)
                {
                    fs3.Dispose();
                }
                if (fs4 != null)
                {
                    fs4.Dispose();
                }
                // Closing the package writes all changed parts into the file at Dateiname, which
                // the next block reads back.
                if (mappe != null)
                {
                    mappe.Close();
                }
            }

            try
            {
                // The saved package is read into memory. The byte array is taken in finally, so it
                // is filled whenever the memory stream was created.
                dateipfad = Path.Combine(Ausgabepfad, Dateiname);
                packageFileStream = new FileStream(dateipfad, FileMode.Open);
                stream = new MemoryStream();
                packageFileStream.CopyTo(stream);
            }
            finally
            {
                if (packageFileStream != null)
                {
                    packageFileStream.Close();
                }
                if (stream != null)
                {
                    arr = stream.ToArray();
                    stream.Dispose();
                }
            }

            // dateipfad still holds the workbook path from the read above, so this removes the
            // workbook copy before the XML files.
            if (File.Exists(dateipfad))
            {
                File.Delete(dateipfad);
            }
            dateipfad = Path.Combine(Ausgabepfad, "sharedStrings.xml");
            if (File.Exists(dateipfad))
            {
                File.Delete(dateipfad);
            }
            dateipfad = Path.Combine(Ausgabepfad, "styles.xml");
            if (File.Exists(dateipfad))
            {
                File.Delete(dateipfad);
            }
            dateipfad = Path.Combine(Ausgabepfad, "workbook.xml");
            if (File.Exists(dateipfad))
            {
                File.Delete(dateipfad);
            }
            // Sheet files are removed under the same names SheetErstellen used, one per input
            // sheet.
            if(InhaltMehrereSheets == null)
            {
                dateipfad = Path.Combine(Ausgabepfad, "sheet1.xml");
                if (File.Exists(dateipfad))
                {
                    File.Delete(dateipfad);
                }
            }
            else
            {
                for(int i = 0; i < InhaltMehrereSheets.Length; i ++)
                {
                    dateipfad = Path.Combine(Ausgabepfad, "sheet" + (i+1) + ".xml");
                    if (File.Exists(dateipfad))
                    {
                        File.Delete(dateipfad);
                    }
                }
            }

            return arr;
        }

        /// <summary>
        /// Streams the template worksheet into sheet{sheetIndex}.xml in Ausgabepfad, with
        /// sheetIndex starting at 1. It copies other nodes unchanged and replaces dimension,
        /// sheetFormatPr (followed by a generated cols block) and sheetData (followed by mergeCells
        /// when there are merges). It reads Inhalt, the counts and both index tables, so it must
        /// run after SharedStringsErstellen and StylesErstellen. With several sheets, init must
        /// first have switched Inhalt to this sheet.
        /// </summary>
        private void SheetErstellen(PackagePart sheetVorlage,int sheetIndex)
        {
            // With several sheets, only the infos whose Tabellenblatt is this sheet are used for
            // row heights, cell styles and merges below.
            List<BT_ZellInfo> blattZellInfos = InhaltMehrereSheets == null ? zellInfos : zellInfos.Where(x => x.Tabellenblatt == sheetIndex - 1).ToList();
            Stream st = null;
            XmlTextReader reader = null;
            XmlTextWriter writer = null;
            XmlReader subreader = null;
            try
            {
                st = sheetVorlage.GetStream();
                reader = new XmlTextReader(st);
                
                var dateipfad = Path.Combine(Ausgabepfad, "sheet" + sheetIndex + ".xml");
                File.Delete(dateipfad);
                writer = new XmlTextWriter(dateipfad, System.Text.Encoding.UTF8);
                
                while (!reader.EOF)
                {
                    if (reader.LocalName == "worksheet")
                    {
                        writer.WriteStartElement("worksheet");
                        writer.WriteAttributes(reader, true);

                        // The subtree reader covers the worksheet element; the first Read lands on
                        // worksheet itself and the second on its first child, where the loop
                        // starts.
                        subreader = reader.ReadSubtree();
                        subreader.Read();
                        subreader.Read();

                        while (!subreader.EOF)
                        {
                            if (subreader.LocalName == "dimension")
                            {
                                subreader.Skip();
                                writer.WriteStartElement("dimension");
                                // The used range runs from A1 to the last row and column: a grid
                                // of 3 rows and 2 columns gives A1:B3. With no rows and columns,
                                // ExcelKoordinate(-1, -1) yields "0", so the ref becomes A1:0.
                                writer.WriteAttributeString("ref", "A1:" + ExcelKoordinate(AnzahlZeilen - 1, AnzahlSpalten - 1));
                                writer.WriteEndElement();
                            }
                            else if (subreader.LocalName == "sheetFormatPr")
                            {
                                writer.WriteStartElement("sheetFormatPr");
                                writer.WriteAttributeString("baseColWidth", "10");
                                writer.WriteAttributeString("defaultRowHeight", "12.75");
                                // The value is written with a decimal point.
                                writer.WriteAttributeString("x14ac:dyDescent", "0.25");
                                writer.WriteEndElement();
                                subreader.Skip();

                                // The cols block is written right after sheetFormatPr, with one
                                // col element per column and min and max both set to its one-based
                                // number.
                                writer.WriteStartElement("cols");

                                for (int i = 0; i < AnzahlSpalten; i++)
                                {
                                    writer.WriteStartElement("col");
                                    writer.WriteAttributeString("customWidth", "1");

                                    string max;
                                    if (SpaltenbreiteAnpassen)
                                    {
                                        // Width is (longest text + 3) * 10 / 11 in integer
                                        // arithmetic: a longest text of 20 characters gives 230 /
                                        // 11 = 20, and an empty column gives 30 / 11 = 2.
                                        max = ((maxAnzahlZeichenInSpalte(i) + 3) * 10 / 11).ToString();
                                    }
                                    else
                                    {
                                        max = "10";
                                    }
                                    writer.WriteAttributeString("width", max);
                                    writer.WriteAttributeString("max", (i + 1).ToString());
                                    writer.WriteAttributeString("min", (i + 1).ToString());
                                    writer.WriteEndElement();
                                }
                                writer.WriteEndElement();
                            }
                            else if (subreader.LocalName == "sheetData")
                            {
                                subreader.Skip();
                                writer.WriteStartElement("sheetData");
                                
                                for (int zeile = 0; zeile < AnzahlZeilen; zeile ++)
                                {
                                    writer.WriteStartElement("row");
                                    writer.WriteAttributeString("r", (zeile + 1).ToString());
                                    writer.WriteAttributeString("x14ac:dyDescent", "0.2");

                                    // Row height is the largest Hoehe among this sheet's infos in
                                    // the row; customHeight and ht are written only when it is
                                    // above 0, otherwise the default row height applies.
                                    List<BT_ZellInfo> zellInfosDerAktuellenZeile = blattZellInfos.Where(x => x.PositionX == zeile && x.Hoehe != null).ToList();
                                    int hoehe = 0;
                                    for (int j = 0; j < zellInfosDerAktuellenZeile.Count; j ++)
                                    {
                                        hoehe = Math.Max(hoehe, zellInfosDerAktuellenZeile[j].Hoehe.Value);
                                    }
                                    if (hoehe > 0)
                                    {
                                        writer.WriteAttributeString("customHeight", "1");
                                        writer.WriteAttributeString("ht", hoehe.ToString());
                                    }

                                    // Each row declares the span from column 1 to the column
                                    // count, whether or not it has cells.
                                    writer.WriteAttributeString("spans", "1:" + AnzahlSpalten);

                                    for (int spalte = 0; spalte < AnzahlSpalten; spalte++)
                                    {
                                        int stringIndexWert, themeIndexWert;
                                        // For several sheets the index tables belong to the
                                        // combined grid, so the lookups add the widths of the
                                        // earlier sheets to the column.
                                        if (InhaltMehrereSheets == null)
                                        {
                                            stringIndexWert = stringIndex[zeile][spalte];
                                        }
                                        else
                                        {
                                            stringIndexWert = stringIndexTabellenblatt(sheetIndex - 1, zeile, spalte);
                                        }
                                        if (InhaltMehrereSheets == null)
                                        {
                                            themeIndexWert = themeIndex[zeile][spalte];
                                        }
                                        else
                                        {
                                            themeIndexWert = themeIndexTabellenblatt(sheetIndex - 1, zeile, spalte);
                                        }
                                        // A cell with text becomes a shared-string cell whose v is
                                        // its stringIndex. A cell with only a style, such as a
                                        // covered cell of a merge, becomes an empty styled cell. A
                                        // cell with neither is not written.
                                        if (stringIndexWert != -1)
                                        {
                                            writer.WriteStartElement("c");
                                            writer.WriteAttributeString("r", ExcelKoordinate(zeile , spalte));
                                            writer.WriteAttributeString("t", "s");

                                            // The s attribute is themeIndex plus
                                            // VerschiebungZellumbruch when the info HatInfos, or
                                            // VerschiebungZellumbruch alone for an info with
                                            // Zeilenumbruch; without an info no s is written and
                                            // style 0 applies.
                                            BT_ZellInfo zellInfo = blattZellInfos.FirstOrDefault(z => z.PositionX == zeile && z.PositionY == spalte);
                                            if (zellInfo != null)
                                            {
                                                if (zellInfo.HatInfos)
                                                {
                                                    writer.WriteAttributeString("s", (themeIndexWert + zellInfo.VerschiebungZellumbruch).ToString());
                                                }
                                                else if (zellInfo.Zeilenumbruch)
                                                {
                                                    writer.WriteAttributeString("s", (zellInfo.VerschiebungZellumbruch).ToString());
                                                }
                                            }
                                            writer.WriteElementString("v", stringIndexWert.ToString());
                                            writer.WriteEndElement();
                                        }
                                        else if (themeIndexWert != -1)
                                        {
                                            writer.WriteStartElement("c");
                                            writer.WriteAttributeString("r", ExcelKoordinate(zeile, spalte));
                                            writer.WriteAttributeString("s", themeIndexWert.ToString());
                                            writer.WriteEndElement();
                                        }
                                    }
                                    writer.WriteEndElement();
                                }
                                writer.WriteEndElement();

                                // Merges are this sheet's infos with ZellenVerbinden set.
                                var verbindungen = blattZellInfos.Where(x => x.ZellenVerbinden != null).ToList();
                                if (verbindungen.Count > 0)
                                {
                                    // When there are merges, the template node right after
                                    // sheetData is skipped and a generated mergeCells element with
                                    // one entry per merge is written in its place.
                                    subreader.Skip();
                                    writer.WriteStartElement("mergeCells");
                                    writer.WriteAttributeString("count", verbindungen.Count.ToString());
                                    for (int i = 0; i < verbindungen.Count; i ++)
                                    {
                                        writer.WriteStartElement("mergeCell");
                                        // A merge spans from the start cell to the start plus
                                        // ZellenVerbinden. Example: (2,1) with (0,2) gives B3:D3.
                                        // With several sheets, only the infos whose
                                        // Tabellenblatt is this sheet are written.
                                        writer.WriteAttributeString("ref", ExcelKoordinate(verbindungen[i].PositionX, verbindungen[i].PositionY) + ":" + ExcelKoordinate(verbindungen[i].PositionX + verbindungen[i].ZellenVerbinden.Item1, verbindungen[i].PositionY + verbindungen[i].ZellenVerbinden.Item2));
                                        writer.WriteEndElement();
                                    }
                                    writer.WriteEndElement();
                                }
                            }
                            else if (subreader.LocalName == string.Empty || subreader.LocalName == "worksheet")
                            {
                                // Nameless nodes such as whitespace are read past without being
                                // copied; the end of worksheet is read past here and closed by the
                                // WriteEndElement after the loop.
                                subreader.Read();
                            }
                            else
                            {
                                // Every other child element is copied unchanged together with its
                                // content.
                                writer.WriteNode(subreader, true);
                            }
                        }
                        writer.WriteEndElement();
                        // Moves the outer reader past worksheet so the outer loop can reach the
                        // end of the input.
                        reader.Read();
                        subreader.Close();
                    }
                    else if (reader.LocalName == string.Empty)
                    {
                        reader.Read();
                    }
                    else
                    {
                        writer.WriteNode(reader, true);
                    }
                }
                writer.Flush();
            }
            finally
            {
                if (st != null)
                {
                    st.Dispose();
                }
                if (writer != null)
                {
                    writer.Dispose();
                }
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (subreader != null)
                {
                    subreader.Dispose();
                }
            }
        }

        /// <summary>
        /// Maps a sheet-local cell to the combined grid: the row stays and the column gets the
        /// widths of all earlier sheets added. Example: with sheets 3 and 4 columns wide,
        /// zero-based sheet 1 column 2 reads combined column 5.
        /// </summary>
        private int stringIndexTabellenblatt(int blattnummer, int zeile, int spalte)
        {
            int tempZeile = zeile;

            int tempSpalte = spalte;
            for(int i = 0; i < blattnummer; i ++)
            {
                tempSpalte += anzahlSpalten(InhaltMehrereSheets[i]);
            }

            return stringIndex[tempZeile][tempSpalte];
        }

        /// <summary>
        /// Same mapping as stringIndexTabellenblatt, reading themeIndex instead.
        /// </summary>
        private int themeIndexTabellenblatt(int blattnummer, int zeile, int spalte)
        {
            int tempZeile = zeile;

            int tempSpalte = spalte;
            for (int i = 0; i < blattnummer; i++)
            {
                tempSpalte += anzahlSpalten(InhaltMehrereSheets[i]);
            }

            return themeIndex[tempZeile][tempSpalte];
        }

        /// <summary>
        /// Streams workbook.xml into a file of that name in Ausgabepfad and copies it unchanged
        /// except for sheets. There each sheet element keeps its attributes, but when
        /// namenTabellenblaetter is set its name is replaced by the next array entry. The array
        /// therefore needs at least as many entries as the template has sheet elements. The
        /// workbook element is written by hand, its start tag with the template attributes and its
        /// end on the end tag.
        /// </summary>
        private void WorkbookErstellen(PackagePart workbook)
        {
            XmlTextReader reader = null;
            XmlTextWriter writer = null;

            // x counts the names already used across all sheet elements.
            int x = 0;
            try
            {
                reader = new XmlTextReader(workbook.GetStream());
                var dateipfad = Path.Combine(Ausgabepfad, "workbook.xml");
                File.Delete(dateipfad);
                writer = new XmlTextWriter(dateipfad, System.Text.Encoding.UTF8);
                
                while (!reader.EOF)
                {
                    if (reader.LocalName == "sheets")
                    {
                        using (var subreader = reader.ReadSubtree())
                        {
                            writer.WriteStartElement("sheets");
                            // ReadToFollowing finds each sheet element in turn; its attributes are
                            // copied by name and value in their original order.
                            while (subreader.ReadToFollowing("sheet"))
                            {
                                writer.WriteStartElement("sheet");
                                while (subreader.MoveToNextAttribute())
                                {
                                    if (subreader.Name == "name" && namenTabellenblaetter != null)
                                    {
                                        writer.WriteAttributeString("name", namenTabellenblaetter[x++]);
                                    }
                                    else
                                    {
                                        writer.WriteAttributeString(subreader.Name, subreader.Value);
                                    }
                                }
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                            // Moves the outer reader past the sheets element that the subtree
                            // reader has consumed.
                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "workbook")
                    {
                        // The workbook element is met twice in this loop, once as start tag and
                        // once as end tag.
                        if (reader.NodeType != XmlNodeType.EndElement)
                        {
                            writer.WriteStartElement("workbook");
                            writer.WriteAttributes(reader, true);
                            reader.Read();
                        }
                        else
                        {
                            writer.WriteEndElement();
                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == string.Empty)
                    {
                        reader.Read();
                    }
                    else
                    {
                        writer.WriteNode(reader, true);
                    }
                }
                writer.Flush();
                writer.Close();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Streams sharedStrings.xml into a file of that name in Ausgabepfad, keeping the sst
        /// element with its template attributes. On reaching an si element it skips it and writes
        /// one si per non-blank cell of Inhalt in row order, recording each position in
        /// stringIndex. Equal texts get separate entries: cells "a", " " and "b" in one row get 0,
        /// -1 and 1. If the template sst has no si child, no strings are written and stringIndex
        /// stays -1 everywhere.
        /// </summary>
        private void SharedStringsErstellen(PackagePart sharedStringsVorlage)
        {
            Stream st = null;
            XmlTextReader reader = null;
            XmlTextWriter writer = null;
            XmlReader subreader = null;
            try
            {
                st = sharedStringsVorlage.GetStream();
                reader = new XmlTextReader(st);

                var dateipfad = Path.Combine(Ausgabepfad, "sharedStrings.xml");
                File.Delete(dateipfad);
                writer = new XmlTextWriter(dateipfad, System.Text.Encoding.UTF8);
                
                while (!reader.EOF)
                {
                    if (reader.LocalName == "sst")
                    {
                        writer.WriteStartElement("sst");
                        writer.WriteAttributes(reader, true);
                       
                        subreader = reader.ReadSubtree();
                        subreader.Read();
                        subreader.Read();
                        
                        while (!subreader.EOF)
                        {
                            if (subreader.LocalName == "si")
                            {
                                subreader.Skip();
                                int zaehler = 0;
                                for (int x = 0; x < AnzahlZeilen; x++)
                                {
                                    for (int i = 0; i < AnzahlSpalten; i++)
                                    {
                                        // Null and whitespace-only cells get no string and keep -1
                                        // in stringIndex.
                                        if (!string.IsNullOrWhiteSpace(Inhalt[x][i]))
                                        {
                                            writer.WriteStartElement("si");
                                            writer.WriteElementString("t", Inhalt[x][i]);
                                            writer.WriteEndElement();
                                            stringIndex[x][i] = zaehler++;
                                        }
                                    }
                                }
                            }
                            else if (subreader.LocalName == string.Empty || subreader.LocalName == "sst")
                            {
                                subreader.Read();
                            }
                            else
                            {
                                writer.WriteNode(subreader, true);
                            }
                        }
                        writer.WriteEndElement();
                        reader.Read();
                        subreader.Close();
                    }
                    else if (reader.LocalName == string.Empty)
                    {
                        reader.Read();
                    }
                    else
                    {
                        writer.WriteNode(reader, true);
                    }
                }
                writer.Flush();
            }
            finally
            {
                if (st != null)
                {
                    st.Dispose();
                }
                if (writer != null)
                {
                    writer.Dispose();
                }
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (subreader != null)
                {
                    subreader.Dispose();
                }
            }
        }

        /// <summary>
        /// Streams styles.xml into a file of that name in Ausgabepfad, copying template nodes but
        /// rebuilding fonts and cellXfs from zellInfos, and records each styled cell's index in
        /// themeIndex. For several sheets the infos are shifted to combined-grid columns first and
        /// back at the end, because Inhalt and themeIndex span the combined grid here. The shift
        /// back sits after finally, so an exception leaves the infos shifted.
        /// </summary>
        private void StylesErstellen(PackagePart stylesVorlage)
        {
            Stream st = null;
            BT_XmlTextWriter writer = null;
            XmlTextReader reader = null;
            XmlReader subreaderFont = null, subreaderXf = null;

            try
            {
                // The list is passed to zellInfosOrdnen before fonts are written; the font loop
                // below writes a font only when ThemeIndex rises from one info to the next.
                BT_ZellInfo.zellInfosOrdnen(zellInfos);
                if (InhaltMehrereSheets != null)
                {
                    zellInfosFuerMehrereSheetsAnpassen(true);
                }
                
                st = stylesVorlage.GetStream();
                reader = new XmlTextReader(st);
                
                var dateipfad = Path.Combine(Ausgabepfad, "styles.xml");
                File.Delete(dateipfad);
                writer = new BT_XmlTextWriter(dateipfad, System.Text.Encoding.UTF8);
                
                // Copies everything before styleSheet, opens a subtree reader on it and writes its
                // start tag with the template attributes.
                subreaderFont = geheZuKnoten(reader, writer, "styleSheet");
                writer.WriteStartElement("styleSheet");
                writer.WriteAttributes(subreaderFont, true);
                reader.Read();

                // Copies styleSheet children that come before fonts unchanged and opens a subtree
                // reader on fonts.
                subreaderXf = geheZuKnoten(subreaderFont, writer, "fonts");
                writer.WriteStartElement("fonts");
                // At most the first two attributes of the template fonts element are written;
                // count is replaced by the number of infos with HatInfos plus one for the kept
                // template font.
                for(int i = 0; i < subreaderXf.AttributeCount && i < 2; i ++)
                {
                    subreaderXf.MoveToNextAttribute();
                    if (subreaderXf.Name == "count")
                    {
                        writer.WriteAttributeString(subreaderXf.Name, (zellInfos.Count(x => x.HatInfos) + 1).ToString());
                    }
                    else if (reader.Name == "x14ac:knownFonts")
                    {
                        writer.WriteAttributeString(subreaderXf.Name, (zellInfos.Count(x => x.HatInfos) + 1).ToString());
                    }
                    else
                    {
                        writer.WriteAttributeString(subreaderXf.Name, subreaderXf.Value);
                    }
                }
                // Only the first template font is kept, as font 0, the default that xf 0 refers
                // to; every further template font is skipped.
                bool standardFontEingebaut = false;
                subreaderFont.Read();
                while (!subreaderXf.EOF && subreaderXf.LocalName != "fonts")
                {
                    if (subreaderXf.LocalName != string.Empty)
                    {
                        if (subreaderXf.LocalName != "font")
                        {
                            writer.WriteNode(subreaderXf, true);
                        }
                        else
                        {
                            if (!standardFontEingebaut)
                            {
                                writer.WriteNode(subreaderXf, true);
                                standardFontEingebaut = true;
                            }
                            else
                            {
                                // Skips consecutive font elements until a different node is
                                // reached.
                                while(true)
                                {
                                    subreaderXf.Skip();
                                    if (subreaderXf.LocalName != "font")
                                    {
                                        break;
                                    }
                                    else if (subreaderXf.LocalName == "fonts")
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        subreaderXf.Read();
                    }
                }
                // aktuellerThemeIndex is the highest ThemeIndex written so far; it ends as the
                // last font index and bounds the cellXfs loops below.
                int aktuellerThemeIndex = 0;
                for (int i = 0; i < zellInfos.Count; i++)
                {
                    // Only infos with HatInfos on a non-blank cell take part; Inhalt here is the
                    // combined grid, indexed by the shifted positions.
                    if (!string.IsNullOrWhiteSpace(Inhalt[zellInfos[i].PositionX][zellInfos[i].PositionY]) && zellInfos[i].HatInfos)
                    {
                        // A font is written only when ThemeIndex exceeds the previous one, so a
                        // run of infos sharing an index shares one font and an index lower than
                        // the last produces none. Font positions must equal the ThemeIndex values,
                        // since xf i below uses fontId i.
                        if (zellInfos[i].ThemeIndex > aktuellerThemeIndex)
                        {
                            writer.WriteStartElement("font");
                            // Bold adds b. A colour adds the size (Schriftgroesse or 10), the rgb
                            // colour, Arial, family 2 and the minor scheme. Without a colour, a
                            // size writes the standard nodes at that size, and bold alone writes
                            // them at size 10. With none of bold, colour or size, the font element
                            // stays empty.
                            if (zellInfos[i].FettDruck)
                            {
                                writer.WriteStartElement("b");
                                writer.WriteEndElement();
                                if (zellInfos[i].Farbe == null && zellInfos[i].Schriftgroesse == null)
                                {
                                    StandardFontknotenEinbauen(writer, 10);
                                }
                            }
                            if (zellInfos[i].Farbe != null)
                            {
                                writer.WriteStartElement("sz");
                                if (zellInfos[i].Schriftgroesse != null)
                                {
                                    writer.WriteAttributeString("val", zellInfos[i].Schriftgroesse.Value + "");

                                }
                                else
                                {
                                    writer.WriteAttributeString("val", "10");
                                }
                                writer.WriteEndElement();

                                writer.WriteStartElement("color");
                                // rgb is FF followed by two hex digits per channel: (255, 0, 128)
                                // gives FFFF0080.
                                writer.WriteAttributeString("rgb", "FF" + hexZweistellig(zellInfos[i].Farbe.Item1) + hexZweistellig(zellInfos[i].Farbe.Item2) + hexZweistellig(zellInfos[i].Farbe.Item3));
                                writer.WriteEndElement();

                                writer.WriteStartElement("name");
                                writer.WriteAttributeString("val", ARIAL);
                                writer.WriteEndElement();

                                writer.WriteStartElement("family");
                                writer.WriteAttributeString("val", "2");
                                writer.WriteEndElement();

                                writer.WriteStartElement("scheme");
                                writer.WriteAttributeString("val", "minor");
                                writer.WriteEndElement();
                            }
                            else if (zellInfos[i].Schriftgroesse != null)
                            {
                                StandardFontknotenEinbauen(writer, zellInfos[i].Schriftgroesse.Value);
                            }
                            writer.WriteEndElement();
                        }

                        // Records the index for the cell and, for a merge, for every cell from the
                        // start to the start plus ZellenVerbinden, so covered cells are written as
                        // styled empty cells. ThemeIndex must be set on these infos, as .Value is
                        // read.
                        themeIndex[zellInfos[i].PositionX][zellInfos[i].PositionY] = aktuellerThemeIndex = zellInfos[i].ThemeIndex.Value;
                        if(zellInfos[i].ZellenVerbinden != null)
                        {
                            for(int zeile = 0; zeile <= zellInfos[i].ZellenVerbinden.Item1; zeile ++)
                            {
                                for(int spalte = 0; spalte <= zellInfos[i].ZellenVerbinden.Item2; spalte ++)
                                {
                                    themeIndex[zellInfos[i].PositionX + zeile][zellInfos[i].PositionY + spalte] = zellInfos[i].ThemeIndex.Value;
                                }
                            }
                        }
                    }
                }
                writer.WriteEndElement();
                subreaderXf.Close();

                // Moves past the rewritten fonts element, then copies everything up to cellXfs
                // unchanged.
                subreaderFont.Skip();
                while (!subreaderFont.EOF && subreaderFont.LocalName != "cellXfs")
                {
                    if (subreaderFont.LocalName != string.Empty)
                    {
                        writer.WriteNode(subreaderFont, true);
                    }
                    else
                    {
                        subreaderFont.Read();
                    }
                }

                // For each font index from 0 to aktuellerThemeIndex, marks whether some wrap info
                // uses it; a wrap info without ThemeIndex counts for index 0. zeilenumbrueche is
                // the number of marked indices.
                List<BT_ZellInfo> infosMitZeilenumbruch = zellInfos.Where(x => x.Zeilenumbruch).ToList();
                bool[] wurdeSchonZeilenumbruchGemacht = new bool[aktuellerThemeIndex + 1];
                int zeilenumbrueche = 0;
                for (int i = 0; i <= aktuellerThemeIndex; i ++)
                {
                    if (infosMitZeilenumbruch.Any(x => x.ThemeIndex == i) || (i == 0 && infosMitZeilenumbruch.Any(x => x.ThemeIndex == null)))
                    {
                        wurdeSchonZeilenumbruchGemacht[i] = true;
                    }
                }
                for (int i = 0; i < wurdeSchonZeilenumbruchGemacht.Length; i++)
                {
                    if (wurdeSchonZeilenumbruchGemacht[i])
                    {
                        zeilenumbrueche ++;
                    }
                }
                writer.WriteStartElement("cellXfs");
                // count is one xf per font index plus one extra for each marked index.
                writer.WriteAttributeString("count", (aktuellerThemeIndex + zeilenumbrueche + 1) + "" );
                // Each font index i gets a plain xf and, when marked, a wrap-text xf right after
                // it, so later xf ids shift by the wrap entries before them. Example: marks at 0
                // and 2 with aktuellerThemeIndex 2 give plain 0, wrap 0, plain 1, plain 2, wrap 2
                // as xf 0 to 4, and count 5.
                for (int i = 0; i <= aktuellerThemeIndex; i++)
                {
                    bool hatZeilenumbruch = false;
                    // A marked index runs this loop twice: the first pass writes the plain xf, and
                    // the second writes the wrap xf and clears the mark so the loop stops.
                    while (true)
                    {
                        writer.WriteStartElement("xf");
                        writer.WriteAttributeString("borderId", "0");
                        writer.WriteAttributeString("fillId", "0");
                        writer.WriteAttributeString("fontId", i + "");
                        writer.WriteAttributeString("numFmtId", "0");
                        writer.WriteAttributeString("xfId", "0");
                        // applyFont is written on every xf except those of font 0.
                        if (i > 0)
                        {
                            writer.WriteAttributeString("applyFont", "1");
                        }
                        if (!hatZeilenumbruch)
                        {
                            hatZeilenumbruch = true;
                        }
                        else
                        {
                            wurdeSchonZeilenumbruchGemacht[i] = false;
                            writer.WriteAttributeString("applyAlignment", "1");

                            writer.WriteStartElement("alignment");
                            writer.WriteAttributeString("wrapText", "1");
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();

                        if (!wurdeSchonZeilenumbruchGemacht[i])
                        {
                            break;
                        }
                    }
                }
                writer.WriteEndElement();
                // Skips the template cellXfs and copies the remaining styleSheet children until
                // its end.
                subreaderFont.Skip();

                while (!subreaderFont.EOF && subreaderFont.LocalName != "styleSheet")
                {
                    if (subreaderFont.LocalName != string.Empty)
                    {
                        writer.WriteNode(subreaderFont, true);
                    }
                    else
                    {
                        subreaderFont.Read();
                    }
                }
                writer.WriteEndElement();
                // Flush on BT_XmlTextWriter first closes every element still open through it.
                writer.Flush();
                writer.Close();
            }
            finally
            {
                if (st != null)
                {
                    st.Dispose();
                }
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (subreaderXf != null)
                {
                    subreaderXf.Dispose();
                }
                if (writer != null)
                {
                    // Disposes the inner XmlWriter directly, since the wrapper itself has no
                    // Dispose.
                    writer.Writer.Dispose();
                }
                if (subreaderFont != null)
                {
                    subreaderFont.Dispose();
                }
            }

            if (InhaltMehrereSheets != null)
            {
                zellInfosFuerMehrereSheetsAnpassen(false);
            }
        }

        /// <summary>
        /// Copies each named node ahead of the element knoten to the writer and reads past nameless
        /// nodes such as whitespace without copying them. It returns a subtree reader placed on
        /// knoten, or null when the input ends without that element.
        /// </summary>
        private XmlReader geheZuKnoten(XmlReader reader, BT_XmlTextWriter writer, string knoten)
        {
            XmlReader returnReader = null;
            while (!reader.EOF)
            {
                if (reader.LocalName == knoten)
                {
                    returnReader = reader.ReadSubtree();
                    returnReader.Read();
                    break;
                }
                else if (reader.LocalName != string.Empty)
                {
                    writer.WriteNode(reader, true);
                }
                else
                {
                    reader.Read();
                }
            }
            return returnReader;
        }

        /// <summary>
        /// Turns a zero-based row x and column y into an A1 reference: (2, 1) gives B3 and (0, 27)
        /// gives AB1.
        /// </summary>
        private string ExcelKoordinate(int x, int y)
        {
            return buchstabenWert(y) + (x + 1);
        }
        
        /// <summary>
        /// Column letters for a zero-based column: above 25 the prefix is the letters of x / 26 -
        /// 1, and the last letter comes from x mod 26. Example: 27 gives prefix A and last letter
        /// B, so AB; 702 gives prefix AA (from 26) and last letter A, so AAA. A negative x matches
        /// no case and gives an empty string.
        /// </summary>
        private string buchstabenWert(int x)
        {
            String buchstabe = string.Empty;
            if (x > 25)
            {
                buchstabe += buchstabenWert(x / 26 - 1);
            }

            switch (modulo(x, 26))
            {
                case 0: buchstabe += "A"; break;
                case 1: buchstabe += "B"; break;
                case 2: buchstabe += "C"; break;
                case 3: buchstabe += "D"; break;
                case 4: buchstabe += "E"; break;
                case 5: buchstabe += "F"; break;
                case 6: buchstabe += "G"; break;
                case 7: buchstabe += "H"; break;
                case 8: buchstabe += "I"; break;
                case 9: buchstabe += "J"; break;
                case 10: buchstabe += "K"; break;
                case 11: buchstabe += "L"; break;
                case 12: buchstabe += "M"; break;
                case 13: buchstabe += "N"; break;
                case 14: buchstabe += "O"; break;
                case 15: buchstabe += "P"; break;
                case 16: buchstabe += "Q"; break;
                case 17: buchstabe += "R"; break;
                case 18: buchstabe += "S"; break;
                case 19: buchstabe += "T"; break;
                case 20: buchstabe += "U"; break;
                case 21: buchstabe += "V"; break;
                case 22: buchstabe += "W"; break;
                case 23: buchstabe += "X"; break;
                case 24: buchstabe += "Y"; break;
                case 25: buchstabe += "Z"; break;
            }
            return buchstabe;
        }

        /// <summary>
        /// Remainder by repeated subtraction for a &gt;= 0 and a positive b; a negative a is
        /// returned unchanged.
        /// </summary>
        private static int modulo(int a, int b)
        {
            while (a >= b)
            {
                a -= b;
            }
            return a; 
        }
        
        /// <summary>
        /// Pads the hex form to two digits: 5 gives 05 and 200 gives C8; values above 255 keep
        /// three or more digits.
        /// </summary>
        private static string hexZweistellig(int wert)
        {
            var s = hexadecimal(wert);
            if (s.Length == 1)
            {
                s = "0" + s;
            }
            return s;
        }
        
        /// <summary>
        /// Uppercase hex by recursion: the digits of wert / 16 come first, then the digit for wert
        /// mod 16, so 200 gives C then 8.
        /// </summary>
        private static string hexadecimal(int wert)
        {
            string s = string.Empty;

            if (wert > 15)
            {
                s += hexadecimal(wert / 16);
                wert = modulo(wert, 16);
            }
            if (wert < 10)
            {
                s += wert;
            }
            else
            {
                switch (wert)
                {
                    case 10: s += "A"; break;
                    case 11: s += "B"; break;
                    case 12: s += "C"; break;
                    case 13: s += "D"; break;
                    case 14: s += "E"; break;
                    case 15: s += "F"; break;
                }
            }
            return s;
        }

        /// <summary>
        /// Writes size, theme colour 1, Arial, family 2 and the minor scheme into the font element
        /// the caller has opened and will close.
        /// </summary>
        private static void StandardFontknotenEinbauen(BT_XmlTextWriter writer, int schriftgroesse)
        {
            writer.WriteStartElement("sz");
            writer.WriteAttributeString("val", schriftgroesse + "");
            writer.WriteEndElement();
            writer.WriteStartElement("color");
            writer.WriteAttributeString("theme", "1");
            writer.WriteEndElement();
            writer.WriteStartElement("name");
            writer.WriteAttributeString("val", ARIAL);
            writer.WriteEndElement();
            writer.WriteStartElement("family");
            writer.WriteAttributeString("val", "2");
            writer.WriteEndElement();
            writer.WriteStartElement("scheme");
            writer.WriteAttributeString("val", "minor");
            writer.WriteEndElement();
        }

        /**
         * Klasse, um die eigentliche xml-Datei zu beschreiben.
         */
        internal class BT_XmlTextWriter
        {
            /// <summary>
            /// The wrapped writer; the string constructor creates it on a file with the given
            /// encoding.
            /// </summary>
            private XmlWriter writer;

            /// <summary>
            /// Names of elements started through this wrapper and not yet ended, innermost last;
            /// elements copied with WriteNode are not tracked.
            /// </summary>
            private List<string> offeneTags = new List<string>();

            /// <summary>
            /// The four constructors either wrap an existing XmlTextWriter or create one on a
            /// TextWriter, a stream or a file.
            /// </summary>
            public BT_XmlTextWriter(XmlTextWriter writer)
            {
                this.writer = writer;
            }

            public BT_XmlTextWriter(TextWriter textwriter)
            {
                this.writer = new XmlTextWriter(textwriter);
            }

            public BT_XmlTextWriter(Stream stream, System.Text.Encoding encoding)
            {
                this.writer = new XmlTextWriter(stream, encoding);
            }

            public BT_XmlTextWriter(string dateiname, System.Text.Encoding encoding)
            {
                this.writer = new XmlTextWriter(dateiname, encoding);
            }

            /// <summary>
            /// Direct access to the inner writer, which StylesErstellen uses to dispose it.
            /// </summary>
            public XmlWriter Writer
            {
                get
                {
                    return writer;
                }
            }

            /// <summary>
            /// Innermost open element as &lt;name&gt;, or an empty string when none is open.
            /// </summary>
            public string UntersterOffenerTag
            {
                get
                {
                    if (offeneTags.Count > 0)
                    {
                        return "<" + offeneTags.Last() + ">";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            /// <summary>
            /// All open elements as &lt;outer&gt;&lt;inner&gt; and so on, outermost first.
            /// </summary>
            public string OffeneTags
            {
                get
                {
                    string offeneTagsString = string.Empty;
                    for (int i = 0; i < offeneTags.Count; i++)
                    {
                        offeneTagsString += "<" + offeneTags[i] + ">";
                    }
                    return offeneTagsString;
                }
            }

            public void WriteStartElement(string tag)
            {
                writer.WriteStartElement(tag);
                offeneTags.Add(tag);
            }

            /// <summary>
            /// Ends the innermost tracked element; with none tracked the call does nothing and
            /// never reaches the inner writer.
            /// </summary>
            public void WriteEndElement()
            {
                if (offeneTags.Count > 0)
                {
                    writer.WriteEndElement();
                    offeneTags.RemoveAt(offeneTags.Count - 1);
                }
            }

            public void WriteAttributeString(string attribut, string wert)
            {
                writer.WriteAttributeString(attribut, wert);
            }

            /// <summary>
            /// Passed straight to the inner writer without tracking.
            /// </summary>
            public void WriteAttributes(XmlReader reader, bool defattr)
            {
                writer.WriteAttributes(reader, defattr);
            }

            public void WriteNode(XmlReader reader, bool defattr)
            {
                writer.WriteNode(reader, defattr);
            }

            /// <summary>
            /// Closes all tracked elements before flushing, so every start written through this
            /// wrapper gets its end tag.
            /// </summary>
            public void Flush()
            {
                offeneTagsSchliessen();
                writer.Flush();
            }
            /// <summary>
            /// Closes tracked elements, then disposes the inner writer.
            /// </summary>
            public void Close()
            {
                offeneTagsSchliessen();
                if (this.writer != null)
                {
                    this.writer.Dispose();
                }
            }

            /// <summary>
            /// Writes one end tag per tracked element, each ending the innermost one still open,
            /// then forgets them all.
            /// </summary>
            private void offeneTagsSchliessen()
            {
                for (int i = 0; i < offeneTags.Count; i++)
                {
                    writer.WriteEndElement();
                }
                offeneTags.Clear();
            }
        }
    }
}
