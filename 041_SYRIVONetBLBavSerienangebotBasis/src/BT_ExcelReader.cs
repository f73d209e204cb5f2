/*
 * Reads an xlsx workbook from bytes into a grid of strings or into semicolon-separated text. Both
 * public methods open the package, pick the numbered worksheet parts minus very hidden ones, load
 * the shared strings, then walk every cell of every sheet collecting coordinate, value and type,
 * and finally place the values into tabelle. Sheets are laid side by side: each later sheet is
 * shifted right past the rightmost column used so far. Numbers come out rounded to two decimals
 * with a comma, date-styled cells as dd.MM.yyyy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
  public class BT_ExcelReader
  {
    /// <summary>
    /// Result grid indexed by Excel row and by shifted column; every row has the same length.
    /// </summary>
    private string[][] tabelle;
    private byte[] dateiInhalt;

    /// <summary>
    /// Shared strings in file order, followed by strings found directly in cells, so every
    /// String-typed cell value is an index into this list.
    /// </summary>
    private List<string> stringTabelle = new List<string>();
    private bool konvertierungGescheitert;

    private enum DatenTyp { String, Zahl, Datum };

    public BT_ExcelReader(byte[] dateiInhalt)
    {
      this.dateiInhalt = dateiInhalt;
    }

    /// <summary>
    /// Öffnet eine Excel-Datei und gibt deren Inhalt als eine lange String-
    /// Variable zurück.
    /// </summary>
    public string zuCSVkonvertieren()
    {
      // Missing content yields null rather than an empty string.
      if (dateiInhalt == null)
      {
        return null;
      }

      string csvDatei = string.Empty;

      MemoryStream dateiStream = null;
      Package paket = null;

      try
      {
        dateiStream = new MemoryStream(dateiInhalt);
        paket = Package.Open(dateiStream);

        // Array mit allen Teilen vom Paket
        PackagePartCollection alleTeile = paket.GetParts();
        // Parts are found by their fixed names inside the package; a workbook without a shared
        // strings part still converts, its shared-string cells then stay empty.
        PackagePart sharedStrings = alleTeile.FirstOrDefault(x => x.Uri.OriginalString == "/xl/sharedStrings.xml");
        PackagePart workbook = alleTeile.FirstOrDefault(x => x.Uri.OriginalString == "/xl/workbook.xml");
        List<PackagePart> sheets = SheetsRausziehen(alleTeile, workbook);
        PackagePart styles = alleTeile.FirstOrDefault(x => x.Uri.OriginalString == "/xl/styles.xml");

        // Shared strings must be loaded before the sheets, since string cells are resolved by
        // index into that list and inline strings are appended after them.
        stringTabelleErstellen(sharedStrings);

        if (konvertierungGescheitert)
        {
          return null;
        }

        tabelleErstellen(sheets, styles);

        if (konvertierungGescheitert)
        {
          return null;
        }

        // Umwandeln in einen String, wobei ";" alle Zellen einer Zeile voneinander
        // trennt und "\n" zwischen den Zeilen erstellt wird
        for (int i = 0; i < tabelle.Length; i++)
        {
          // Cells of a row are joined with ';' and no separator follows the last one: the row
          // ["a", "b", ""] becomes "a;b;".
          for (int k = 0; k < tabelle[i].Length - 1; k++)
          {
            csvDatei = csvDatei + tabelle[i][k] + ";";
          }
          csvDatei = csvDatei + tabelle[i][tabelle[i].Length - 1];

          // Rows are separated by CRLF, and the text ends without a line break.
          if (i < tabelle.Length - 1)
            csvDatei = csvDatei + "\r\n";
        }
      }
      finally
      {
        // Runs on the early null returns and on exceptions alike, so stream and package are
        // released on every way out.
        if (dateiStream != null)
          dateiStream.Dispose();
        if (paket != null)
          paket.Close();
      }

      return csvDatei;
    }

    /// <summary>
    /// Collects sheet1.xml, sheet2.xml and so on until the first missing number, so sheets after a
    /// gap in the numbering are not read; plain hidden sheets stay in the list, only veryHidden
    /// ones are dropped.
    /// </summary>
    private static List<PackagePart> SheetsRausziehen(PackagePartCollection teile, PackagePart workbook)
    {
      List<PackagePart> sheets = new List<PackagePart>();
      int index = 1; // Sheets sind fortlaufend durchnummeriert durch "index" im Dateinamen

      // alle parts die sheets sind rausziehen ausserdem die dazugehörigen namen um mögliche verborgene sheets abzufangen
      while (true)
      {
        PackagePart sheet = teile.FirstOrDefault(x => x.Uri.OriginalString == "/xl/worksheets/sheet" + index + ".xml");
        if (sheet == null)
        {
          break;
        }
        else
        {
          sheets.Add(sheet);
          index++;
        }
      }

      string[] zustände = statusSheetsRausziehen(sheets, workbook);
      // von hinten alle "verythidden sheets" entfernen
      for (int i = sheets.Count - 1; i >= 0; i--)
      {
        // Walking backwards keeps the indices of sheets still to be checked unchanged by RemoveAt;
        // zustände shares its indices with sheets.
        if (zustände[i] == "veryHidden")
        {
          sheets.RemoveAt(i);
        }
      }

      return sheets;
    }

    /// <summary>
    /// Returns one state per entry of sheets, in the same order; sheets the workbook does not list,
    /// or lists without a state attribute, stay null.
    /// </summary>
    private static string[] statusSheetsRausziehen(List<PackagePart> sheets, PackagePart workbook)
    {
      string[] states = new string[sheets.Count];

      using (XmlTextReader workreader = new System.Xml.XmlTextReader(workbook.GetStream()))
      {
        workreader.ReadToFollowing("sheets");

        while (workreader.ReadToFollowing("sheet"))
        {
          // A sheet entry without a relationship ID, or with one the workbook part does not know,
          // is skipped.
          string relId = workreader.GetAttribute("r:id");
          if (relId == null || !workbook.RelationshipExists(relId))
          {
            continue;
          }
          // The relationship target is relative to the workbook part; resolving turns
          // worksheets/sheet2.xml into /xl/worksheets/sheet2.xml for comparison with the part
          // URIs.
          Uri ziel = PackUriHelper.ResolvePartUri(workbook.Uri, workbook.GetRelationship(relId).TargetUri);
          int i = sheets.FindIndex(x => x.Uri.OriginalString == ziel.OriginalString);
          if (i >= 0)
          {
            states[i] = workreader.GetAttribute("state");
          }
        }
      }

      return states;
    }

    /// <summary>
    /// Gibt eine Excel-Datei als ein zweidimensionales Array zurück
    /// </summary>
    public string[][] zuFeldkonvertieren()
    {
      // Same pipeline as zuCSVkonvertieren without the text step; the instance's tabelle itself is
      // returned, and a later call assigns a new array instead of changing this one.
      if (dateiInhalt == null)
      {
        return null;
      }

      MemoryStream dateiStream = null;
      Package paket = null;

      try
      {
        dateiStream = new MemoryStream(dateiInhalt);
        paket = Package.Open(dateiStream);

        // Array mit allen Teilen vom Paket
        PackagePartCollection alleTeile = paket.GetParts();
        PackagePart sharedStrings = alleTeile.FirstOrDefault(x => x.Uri.OriginalString == "/xl/sharedStrings.xml");
        PackagePart workbook = alleTeile.FirstOrDefault(x => x.Uri.OriginalString == "/xl/workbook.xml");
        List<PackagePart> sheets = SheetsRausziehen(alleTeile, workbook);
        PackagePart styles = alleTeile.FirstOrDefault(x => x.Uri.OriginalString == "/xl/styles.xml");

        stringTabelleErstellen(sharedStrings);

        if (konvertierungGescheitert)
        {
          return null;
        }

        tabelleErstellen(sheets, styles);

        if (konvertierungGescheitert)
        {
          return null;
        }
      }
      finally
      {
        if (dateiStream != null)
          dateiStream.Dispose();
        if (paket != null)
          paket.Close();
      }

      return tabelle;
    }

    // einmalige stringTabelle erstellen (merkt sich alle strings einmal)
    private void stringTabelleErstellen(PackagePart sharedStrings)
    {
      // Adds one entry per si element, concatenating the text of all its t elements, so a string
      // split into formatted runs comes out whole; with no shared strings part nothing is added.
      if (sharedStrings == null)
      {
        return;
      }

      using (XmlTextReader sharedStringreader = new System.Xml.XmlTextReader(sharedStrings.GetStream()))
      {
        bool nexttvalue = false;

        while (!sharedStringreader.EOF)
        {
          // Lautschrift ("rPh") gehört nicht zum Text
          if (sharedStringreader.LocalName == "rPh" && sharedStringreader.NodeType == XmlNodeType.Element)
          {
            // Skip leaves the reader on the node after the whole rPh element, including its t
            // children, so the loop continues without a further Read.
            sharedStringreader.Skip();
            continue;
          }
          // jeder String steht in einem Knoten "si"
          if (sharedStringreader.LocalName == "si" && sharedStringreader.NodeType == XmlNodeType.Element)
          {
            // The entry is added at the start tag, so even an si without text keeps its index
            // position.
            stringTabelle.Add(string.Empty);
          }
          if (sharedStringreader.LocalName == "t") // im XML-File steht jeder Textteil eines Strings in einem Knoten mit tag "t"
          {
            // jeder t-Knoten wird als Start- und End-Tag gefunden, daher wird nur jeder zweite gelesen
            if (!nexttvalue)
            {
              // Moves onto the text node inside t and appends it to the current si entry.
              sharedStringreader.Read();
              stringTabelle[stringTabelle.Count - 1] += sharedStringreader.Value;
            }

            // The name test also matches the end tag, which only flips the flag back, so the next
            // t start tag is read again.
            nexttvalue = !nexttvalue;
          }

          sharedStringreader.Read();
        }
      }
    }

    // erstellt basierend auf sheets und deren styles, informationen die tabelle mit werten fülllen
    private void tabelleErstellen(List<PackagePart> sheets, PackagePart styles)
    {
      // Collects three parallel lists with one entry per recorded cell: the shifted coordinate,
      // the value and its type.
      List<string> koordinaten = new List<string>();
      List<string> werte = new List<string>();
      List<DatenTyp> datenTypen = new List<DatenTyp>();

      string zelle = string.Empty;

      // Per-cell type flags; at most one is set for a cell and all are reset after it.
      bool datum = false;
      bool zahl = false;
      bool stringzeiger = false;
      bool str = false;

      // currentspalte is the column offset of the current sheet, nachrechts the rightmost
      // unshifted coordinate seen in it; both are empty for the first sheet.
      string currentspalte = string.Empty;
      string nachrechts = string.Empty;

      // One entry per xf in cellXfs, indexed like a cell's s attribute; true means the style is
      // read as a number, false as a date.
      List<bool> formate = new List<bool>();

      // alle cellXfs reihenfolgen (style-indexe) einlesen und markieren "fehlt" da manchmal die info nicht da ist
      using (XmlTextReader styleReader = new System.Xml.XmlTextReader(styles.GetStream()))
      {
        if (styleReader.ReadToDescendant("cellXfs") && styleReader.ReadToDescendant("xf"))
        {
          // im Kind-Node xf loslegen und alle "xf"-Geschwister durchlaufen
          // cellXfs contains n xf-Children
          do
          {
            bool fehlt = true;
            int test;

            // manche Formate (14-22) sind bereits als Datum erkannt 
            if (!string.IsNullOrEmpty(styleReader.GetAttribute("applyNumberFormat")) && int.TryParse(styleReader.GetAttribute("numFmtId"), out test) && test >= 14 && test <= 22)
            {
              // Only built-in number formats 14 to 22 with any non-empty applyNumberFormat mark a
              // date style; custom date formats stay numbers.
              fehlt = false;
            }

            formate.Add(fehlt);
          }
          while (styleReader.ReadToNextSibling("xf"));
        }
      }

      // jedes sheet durchgehen, Koordinaten von <c>-Elementen sammeln und deren Wert-Index aus <v>-ELementen, auf danthandelt sichum Datum oder Zahl
      for (int sheetz = 0; sheetz < sheets.Count; sheetz++)
      {
        XmlTextReader sheetreader = new System.Xml.XmlTextReader(sheets[sheetz].GetStream());

        while (!sheetreader.EOF)
        {
          if (sheetreader.LocalName == "c" && sheetreader.NodeType == XmlNodeType.Element)
          {
            if (sheetreader.AttributeCount > 0)
            {
              zelle = sheetreader.GetAttribute("r");                      // Position der Zelle
            }
            string tstyleText = sheetreader.GetAttribute("t");          // Anderer Datentyp wenn diese Zelle
            string sTypAttributText = sheetreader.GetAttribute("s");    // Style-Datentyp, erst t auslesen!
            
            // Without t the style decides: no s means number, otherwise the formate entry for that
            // style index picks number or date; an s that is not an integer sets no flag and the
            // cell is dropped.
            if (string.IsNullOrWhiteSpace(tstyleText)) 
            {
              if (string.IsNullOrWhiteSpace(sTypAttributText))
              {
                zahl = true;
              }
              else
              {
                int style;
                if (int.TryParse(sTypAttributText, out style))
                {
                  if (formate[style])
                  {
                    zahl = true;
                  }
                  else
                  {
                    datum = true;
                  }
                }
              }
            }
            else if (tstyleText == "s")
            {
              // The value is an index into the shared strings.
              stringzeiger = true;
            }
            else if (tstyleText == "str" || tstyleText == "inlineStr")
            {
              // Formula results and inline strings carry their text in the cell itself.
              str = true;
            }
            else if (tstyleText == "b")
            {
              // Booleans keep their 0 or 1 as a number; any other t value, such as e, sets no
              // flag, so such a cell records nothing.
              zahl = true;
            }

            // Inline strings hold their text in a t element, all other kinds in v; a cell without
            // such a child adds nothing.
            if (sheetreader.ReadToDescendant(tstyleText == "inlineStr" ? "t" : "v"))
            {
              // Read steps from the start tag to its text node, whose Value is the content.
              sheetreader.Read();
              if (stringzeiger)
              {
                werte.Add(sheetreader.Value);
                datenTypen.Add(DatenTyp.String);
                // Coordinate shifted by the sheet offset: B3 on the first sheet stays B3 (1 + -1 +
                // 1 = 1), on a sheet with offset C it becomes E3 (1 + 2 + 1 = 4).
                koordinaten.Add(spaltenAddieren(zelle, currentspalte) + zweiteKoordinateAlsZahl(zelle));

                // Tracks the rightmost column used in this sheet for the next sheet's offset.
                nachrechts = weiterRechts(zelle, nachrechts);
              }
              else if (zahl)
              {
                werte.Add(ZahlenInFormatBringen(sheetreader.Value));
                datenTypen.Add(DatenTyp.Zahl);
                koordinaten.Add(spaltenAddieren(zelle, currentspalte) + zweiteKoordinateAlsZahl(zelle));

                nachrechts = weiterRechts(zelle, nachrechts);
              }
              else if (datum)
              {
                if (!string.IsNullOrWhiteSpace(sheetreader.Value))
                {
                  // The serial is read with invariant culture and cut to whole days, dropping any
                  // time part; an empty value records nothing.
                  werte.Add(DatumAusWertErzeugen((int)Convert.ToDouble(sheetreader.Value, CultureInfo.InvariantCulture)));
                  datenTypen.Add(DatenTyp.Datum);
                  koordinaten.Add(spaltenAddieren(zelle, currentspalte) + zweiteKoordinateAlsZahl(zelle));

                  nachrechts = weiterRechts(zelle, nachrechts);
                }
              }
              else if (str)
              {
                // The text is appended to stringTabelle and its new index stored, so
                // tabellenwerteSetzen treats it like a shared string.
                werte.Add(stringTabelle.Count.ToString());
                stringTabelle.Add(sheetreader.Value);
                datenTypen.Add(DatenTyp.String);
                koordinaten.Add(spaltenAddieren(zelle, currentspalte) + zweiteKoordinateAlsZahl(zelle));

                nachrechts = weiterRechts(zelle, nachrechts);
              }
            }

            // Resetting here keeps one cell's type from carrying over to the next.
            stringzeiger = false;
            zahl = false;
            datum = false;
            str = false;
          }
          sheetreader.Read();
        }

        sheetreader.Close();
        // The next sheet starts right after the rightmost column used so far: a first sheet ending
        // in column C gives offset C, so the next sheet's A1 lands in D1; a sheet with no cells
        // leaves the offset unchanged.
        currentspalte = spaltenAddieren(currentspalte, nachrechts);
        nachrechts = string.Empty;
      }

      if (konvertierungGescheitert)
      {
        return;
      }
      
      tabellenwerteSetzen(koordinaten, werte, datenTypen);
    }

    private void tabellenwerteSetzen(List<string> listeKoord, List<string> listeWerte, List<DatenTyp> listeTypen)
    {
      // Turns the coordinates into zero-based row and column indices, sizes tabelle to the largest
      // of each plus one, fills it with empty strings, then writes the values; a later entry at
      // the same position overwrites an earlier one, and with no cells the grid is a single empty
      // cell.
      char[] zeichen;
      string koord2;
      string koord1;
      List<int> zeilenIndex = new List<int>();
      List<int> spaltenIndex = new List<int>();
      int zeilenMax = 0;
      int spaltenMax = 0;
      int temp;

      for (int i = 0; i < listeKoord.Count; i++)
      {
        // char für char durchgehen und erstmals falls eine Zahl kommt, String aufteilen
        // spalte zu zahl, zahl als Index ziehen -1 da es bei 0 los geht, Koordinate kennt aber 1 als erste Position
        zeichen = listeKoord[i].ToCharArray();
        for (int j = 0; j < zeichen.Length; j++)
        {
          if (istZahl(zeichen[j]))
          {
            // The coordinate splits at its first digit: AB12 gives column AB = 27 and row 12 - 1 =
            // 11.
            koord1 = listeKoord[i].Substring(0, j);
            koord2 = listeKoord[i].Substring(j);

            zeilenIndex.Add(Convert.ToInt32(koord2) - 1);
            spaltenIndex.Add(buchstabenAlsZahl(koord1));
            break;
          }
        }
      }

      // längstes element finden um das Array ausreichend groß für alle Elemente zu halten
      for (int i = 0; i < zeilenIndex.Count; i++)
      {
        if (zeilenIndex[i] > zeilenMax)
        {
          zeilenMax = zeilenIndex[i];
        }
      }

      for (int i = 0; i < spaltenIndex.Count; i++)
      {
        if (spaltenIndex[i] > spaltenMax)
        {
          spaltenMax = spaltenIndex[i];
        }
      }

      // Array mit korrekten Grenzen füllen mit leerstrings
      tabelle = new string[zeilenMax + 1][];
      for (int i = 0; i <= zeilenMax; i++)
      {
        tabelle[i] = new string[spaltenMax + 1];
        for (int j = 0; j <= spaltenMax; j++)
        {
          tabelle[i][j] = string.Empty;
        }
      }

      // mit listen inhalten Array füllen
      for (int i = 0; i < listeKoord.Count; i++)
      {
        if (listeTypen[i] == DatenTyp.String)
        {
          // String cells hold an index; one that does not parse or lies beyond stringTabelle
          // leaves the cell empty.
          if (int.TryParse(listeWerte[i], out temp) && temp < stringTabelle.Count)
          {
            tabelle[zeilenIndex[i]][spaltenIndex[i]] = stringTabelle[temp];
          }
        }
        else if (listeTypen[i] == DatenTyp.Zahl)
        {
          tabelle[zeilenIndex[i]][spaltenIndex[i]] = listeWerte[i];
        }
        else if(listeTypen[i] == DatenTyp.Datum)
        {
          tabelle[zeilenIndex[i]][spaltenIndex[i]] = listeWerte[i];
        }
      }
      return;
    }

    /// <summary>
    /// Of two coordinates returns the one with the larger column, the second on a tie; an empty one
    /// yields the other.
    /// </summary>
    private string weiterRechts(string koordinate1, string koordinate2)
    {
      if (string.IsNullOrWhiteSpace(koordinate1))
      {
        if (string.IsNullOrWhiteSpace(koordinate2))
        {
          return string.Empty;
        }
        return koordinate2;
      }

      if (string.IsNullOrWhiteSpace(koordinate2))
      {
        return koordinate1;
      }

      int zahl1 = ersteKoordinateAlsZahl(koordinate1);
      int zahl2 = ersteKoordinateAlsZahl(koordinate2);

      if (zahl1 <= zahl2)
      {
        return koordinate2;
      }
      return koordinate1;
    }

    /// <summary>
    /// Adds two column indices plus one, counting an empty coordinate as -1: with one side empty
    /// the other's letters come back unchanged (C gives 2 + -1 + 1 = 2), and both empty give an
    /// empty string.
    /// </summary>
    private static string spaltenAddieren(string koordinate1, string koordinate2)
    {
      int zahl1;
      int zahl2;

      if (string.IsNullOrWhiteSpace(koordinate1))
      {
        zahl1 = -1;
      }
      else
      {
        zahl1 = ersteKoordinateAlsZahl(koordinate1);
      }

      if (string.IsNullOrWhiteSpace(koordinate2))
      {
        zahl2 = -1;
      }
      else
      {
        zahl2 = ersteKoordinateAlsZahl(koordinate2);
      }

      return buchstabenWert(zahl1 + zahl2 + 1);
    }

    // nimmt den Buchstaben-Teil der Koordinate und gibt dessen Zahl zurück
    private static int ersteKoordinateAlsZahl(string koordinate)
    {
      char[] koordchar = koordinate.ToCharArray();
      int spaltenZeichenzahl = 0;

      for (int i = 0; i < koordchar.Length; i++)
      {
        if (!istZahl(koordchar[i]))
        {
          spaltenZeichenzahl++;
        }
      }

      // Takes as many leading characters as the coordinate has non-digits, so letters must come
      // first: B3 gives B = 1.
      return buchstabenAlsZahl(koordinate.Substring(0, spaltenZeichenzahl));
    }

    // nimmt Zahlen-Teil der Koordinate und gibt sie als Zahl zurück
    private static int zweiteKoordinateAlsZahl(string koordinate)
    {
      char[] koordchar = koordinate.ToCharArray();
      int spaltenZeichenzahl = 0;

      for (int i = 0; i < koordchar.Length; i++)
      {
        if (!istZahl(koordchar[i]))
        {
          spaltenZeichenzahl++;
        }
      }

      int zahl;
      // The part after the letters is the row; a coordinate without digits returns -1.
      if (int.TryParse(koordinate.Substring(spaltenZeichenzahl, koordinate.Length - spaltenZeichenzahl), out zahl))
      {
        return zahl;
      }
      return -1;
    }

    private static bool istZahl(char c)
    {
      return c == '0' || c == '1' || c == '2' || c == '3' || c == '4' || c == '5' || c == '6' || c == '7' || c == '8' || c == '9';
    }

    private static int buchstabenAlsZahl(string buchstaben)
    {
      int zahl = 0;

      if (buchstaben.Length > 1)
      {
        // Letters map to zero-based column numbers in bijective base 26: A = 0, Z = 25, AA = (0 +
        // 1) * 26 + 0 = 26, BA = (1 + 1) * 26 + 0 = 52.
        zahl = zahl + (buchstabenAlsZahl(buchstaben.Substring(0, buchstaben.Length - 1)) + 1) * 26;
        buchstaben = buchstaben.Substring(buchstaben.Length - 1);
      }

      // Characters other than upper-case A to Z add nothing.
      switch (buchstaben)
      {
        case "A":
          zahl = zahl + 0;
          break;
        case "B":
          zahl = zahl + 1;
          break;
        case "C":
          zahl = zahl + 2;
          break;
        case "D":
          zahl = zahl + 3;
          break;
        case "E":
          zahl = zahl + 4;
          break;
        case "F":
          zahl = zahl + 5;
          break;
        case "G":
          zahl = zahl + 6;
          break;
        case "H":
          zahl = zahl + 7;
          break;
        case "I":
          zahl = zahl + 8;
          break;
        case "J":
          zahl = zahl + 9;
          break;
        case "K":
          zahl = zahl + 10;
          break;
        case "L":
          zahl = zahl + 11;
          break;
        case "M":
          zahl = zahl + 12;
          break;
        case "N":
          zahl = zahl + 13;
          break;
        case "O":
          zahl = zahl + 14;
          break;
        case "P":
          zahl = zahl + 15;
          break;
        case "Q":
          zahl = zahl + 16;
          break;
        case "R":
          zahl = zahl + 17;
          break;
        case "S":
          zahl = zahl + 18;
          break;
        case "T":
          zahl = zahl + 19;
          break;
        case "U":
          zahl = zahl + 20;
          break;
        case "V":
          zahl = zahl + 21;
          break;
        case "W":
          zahl = zahl + 22;
          break;
        case "X":
          zahl = zahl + 23;
          break;
        case "Y":
          zahl = zahl + 24;
          break;
        case "Z":
          zahl = zahl + 25;
          break;
        default:
          break;
      }

      return zahl;
    }

    private static string buchstabenWert(int x)
    {
      string w = string.Empty;

      if (x > 25)
      {
        // Inverse of buchstabenAlsZahl: 26 gives 26 / 26 - 1 = 0, which is A, then 26 % 26 = 0,
        // another A, so AA; a negative number yields an empty string.
        w += buchstabenWert(x / 26 - 1);
      }

      switch (x % 26)
      {
        case 0:
          w += "A";
          break;
        case 1:
          w += "B";
          break;
        case 2:
          w += "C";
          break;
        case 3:
          w += "D";
          break;
        case 4:
          w += "E";
          break;
        case 5:
          w += "F";
          break;
        case 6:
          w += "G";
          break;
        case 7:
          w += "H";
          break;
        case 8:
          w += "I";
          break;
        case 9:
          w += "J";
          break;
        case 10:
          w += "K";
          break;
        case 11:
          w += "L";
          break;
        case 12:
          w += "M";
          break;
        case 13:
          w += "N";
          break;
        case 14:
          w += "O";
          break;
        case 15:
          w += "P";
          break;
        case 16:
          w += "Q";
          break;
        case 17:
          w += "R";
          break;
        case 18:
          w += "S";
          break;
        case 19:
          w += "T";
          break;
        case 20:
          w += "U";
          break;
        case 21:
          w += "V";
          break;
        case 22:
          w += "W";
          break;
        case 23:
          w += "X";
          break;
        case 24:
          w += "Y";
          break;
        case 25:
          w += "Z";
          break;
        default:
          break;
      }

      return w;
    }

    // Wert in sheets welche für Datum sind wird basierend auf 1900 berechnet
    private string DatumAusWertErzeugen(int wert)
    {
      // The -2 offset follows Excel's 1900 date system, where serial 1 is 1 January 1900 and a
      // non-existent 29 February 1900 is counted: serial 61 gives 1 January 1900 plus 59 days,
      // which is 01.03.1900.
      string datum = string.Empty;

      // Tage seit dem 1.1.1900
      DateTime Origin = new DateTime(1900, 1, 1).AddDays((wert - 2));

      if (Origin.Day < 10)
      {
        datum = datum + "0";
      }
      datum = datum + Origin.Day + ".";

      if (Origin.Month < 10)
      {
        datum = datum + "0";
      }
      datum = datum + Origin.Month + ".";

      datum = datum + Origin.Year;

      return datum;
    }

    private static string ZahlenInFormatBringen(string zahl)
    {
      decimal gerundet;
      // Parsed invariantly, also in exponent form, and rounded half away from zero to at most two
      // places: 1234.5678 becomes 1234.57, 2.345 becomes 2.35.
      if (decimal.TryParse(zahl, NumberStyles.Float, CultureInfo.InvariantCulture, out gerundet))
      {
        zahl = Math.Round(gerundet, 2, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
      }
      // The invariant dot becomes a comma and at most two characters follow it, so 1234.57 turns
      // into 1234,57 and 3 stays 3; text that does not parse goes through the same dot-to-comma
      // step as it is.
      List<char> zahlListe = zahl.ToList();
      string formatierterWert = string.Empty;

      for (int i = 0; i < zahlListe.Count; i++)
      {
        if (zahlListe[i] == '.')
        {
          formatierterWert = formatierterWert + ",";

          for (int k = i + 1; k <= i + 2; k++)
          {
            if (k >= zahlListe.Count)
            {
              break;
            }

            formatierterWert = formatierterWert + zahlListe[k];
          }

          break;
        }
        formatierterWert = formatierterWert + zahlListe[i];
      }

      return formatierterWert;
    }
  }
}
