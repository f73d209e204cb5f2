/*
 * Reads contribution tables stored as whitespace-separated text in byte[] resources of a
 * ResourceManager, and returns single values by tariff, gender, age, rebate variant and column
 * key. Parsed tables are cached in a static map from ResourceManager to an array of four
 * dictionaries, one per Rabatt value, so all instances using the same resource set share them.
 * That map is guarded by a ReaderWriterLock, and each dictionary by a monitor lock. Beitrag builds
 * the resource name, loads the table on first use and picks a row from the age;
 * MaxKalkuliertesAlter reads the row count of a table that Beitrag has already cached.
 * BeitragsHistorieLesen and Prognose parse their resources again on every call.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Threading;

using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Basis;
using KV_Tarife = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

namespace SYRIVO.Net.BL.Kranken {
  public class BT_BTRG {
    /// <summary>
    /// These keys select a column in Beitrag's switch, and any key not listed there, TarifBeitrag
    /// included, falls through to column 0; Prognose accepts only Nettopraemie, Rentenbarwert and
    /// Sicherheitszuschlag.
    /// </summary>
    public const string
      TarifBeitrag = "TarifBeitrag",
      Anwartschaft = "Anwartschaft",
      AmbulantBeitrag = "AmbulantBeitrag",
      StationaerBeitrag = "StationaerBeitrag",
      ZahnBeitrag = "ZahnBeitrag",
      AmbulantAnteil = "AmbulantAnteil",
      StationaerAnteil = "StationaerAnteil",
      ZahnAnteil = "ZahnAnteil",
      GrundBeitragPlus = "GrundBeitragPlus",
      BeitragBeihilfe21 = "BeitragBeihilfe21",
      BeitragBeihilfe30 = "BeitragBeihilfe30",
      Kostensatzfaktor = "Kostensatzfaktor",
      RentenbarwertGesamt = "RentenbarwertGesamt",
      RentenbarwertZALRORIX = "RentenbarwertZALRORIX",
      Plusfaktor = "Plusfaktor",
      /// <summary>Prämienschätzwerte</summary>
      Nettopraemie = "Nettopraemie",
      Rentenbarwert = "Rentenbarwert",
      Sicherheitszuschlag = "Sicherheitszuschlag",

      ZillmerungUndCo = "ZillmerungUndCo",
      ZillmerungUndCoBeihilfe21 = "ZillmerungUndCoBeihilfe21",
      ZillmerungUndCoBeihilfe30 = "ZillmerungUndCoBeihilfe30",
      Stueckkosten = "Stueckkosten",
      SummeAbschlusskosten = "SummeAbschlusskosten",
      SummeAbschlusskostenPlus = "SummeAbschlusskostenPlus",
      AnteileTarifwert = "AnteilTarifwert",
      Umlage = "Umlage",
      FaktorC = "FaktorC",
      StueckkostenPflege = "StueckkostenPflege",
      Verwaltungskosten = "Verwaltungskosten",
      VerwaltungskostenPlus = "VerwaltungskostenPlus",
      VerwaltungStueckkosten = "VerwaltungStueckkosten";
    public static int Tagegeldbasis { get { return m_tagegeldbasis; } }

    private static int m_tagegeldbasis = 10;

    /// <summary>Liste aller Dictionaries (=reg. Beitragsversions)</summary>
    private static Dictionary<ResourceManager, Dictionary<string, double[][]>[]>
      btrgeliste = new Dictionary<ResourceManager, Dictionary<string, double[][]>[]>();

    /// <summary>
    /// Guards only btrgeliste itself; the per-rabatt dictionaries inside the cached arrays are
    /// protected separately by lock statements in Beitrag.
    /// </summary>
    private static ReaderWriterLock rwl_btrgeliste = new ReaderWriterLock();
    /// <summary>
    /// One entry of a premium history as built by BeitragsHistorieLesen: EntBeitrag maps each
    /// effective date to the amount valid from then, and its first date equals EinfuehrungsDatum.
    /// Geschlecht is 1 for F and 0 otherwise, and the constructor always sets Tagegeld to 0.
    /// </summary>
    public struct Beitragsentwicklung {
      public string TarifID;
      public int Geschlecht;
      public Rabatt TarifRabatt;
      public DateTime EinfuehrungsDatum;
      public string ReferenzTarif;
      public Dictionary<DateTime, decimal> EntBeitrag;
      public decimal Tagegeld;
      public Beitragsentwicklung(string _tarifID, int _geschlecht, Rabatt _rabatt, DateTime _einfuehrungsDatum,
      string _referenzTarif, Dictionary<DateTime, decimal> _beitrag) {
        TarifID = _tarifID;
        Geschlecht = _geschlecht;
        TarifRabatt = _rabatt;
        EinfuehrungsDatum = _einfuehrungsDatum;
        ReferenzTarif = _referenzTarif;
        EntBeitrag = _beitrag;
        Tagegeld = 0;
      }
    }

    /// <summary>
    /// The numeric values 0 to 3 index the four-element cache array created in CacheHolen, so their
    /// order matters and a further value needs a larger array there.
    /// </summary>
    public enum Rabatt { Einzel, Gruppen, Mitarbeiter, Nettotarife }
    private ResourceManager pfad;
    /// <summary>
    /// Shared cache array for pfad taken from btrgeliste; its slots stay null until Beitrag first
    /// needs that rabatt.
    /// </summary>
    private Dictionary<string, double[][]>[] btrge;
    /// <summary>
    /// Without an argument the built-in Beitragstabellen resource set is used. The cache array is
    /// looked up under the reader lock and, if absent, created by CacheHolen under the writer lock,
    /// which checks again because another thread may have added it between the two locks.
    /// AcquireReaderLock throws if the lock is not obtained within 1000 ms.
    /// </summary>
    public BT_BTRG(ResourceManager _pfad = null) {
      // Reader kurz locken, entweder halten oder schnell wieder lösen
      if ( _pfad == null)
        Init_pfad();
      else pfad = _pfad;
      rwl_btrgeliste.AcquireReaderLock(1000);
      try {
      btrgeliste.TryGetValue(pfad, out btrge);
      } finally {
        rwl_btrgeliste.ReleaseReaderLock();
      }
      if (btrge == null) {
        btrge = CacheHolen(pfad);
      }
    }
    /// <summary>
    /// Points pfad at the built-in Beitragstabellen resource manager.
    /// </summary>
    private void Init_pfad() {
      string vzStr = Assembly.GetExecutingAssembly().CodeBase;
      Match murl = UNCFind.Match(vzStr);  // URL-Präfix entfernen
      if (murl.Success) vzStr = vzStr.Substring(murl.Length);
      FileInfo fiverz = new FileInfo(vzStr);
      pfad = Beitragstabellen.ResourceManager;
    }
    /// <summary>Shared cache array for _rm, created under the writer lock on first use.</summary>
    private static Dictionary<string, double[][]>[] CacheHolen(ResourceManager _rm) {
      Dictionary<string, double[][]>[] erg;
      rwl_btrgeliste.AcquireWriterLock(3000);
      try {
        if (!btrgeliste.TryGetValue(_rm, out erg)) {
          erg = new Dictionary<string, double[][]>[4];
          btrgeliste.Add(_rm, erg);
        }
      } finally {
        rwl_btrgeliste.ReleaseWriterLock();
      }
      return erg;
    }
    /// <summary>ResourceManager mit den BTRG-Daten.
    /// Auf null setzen, damit die eingebauten Beitragstabellen benutzt werden.</summary>
    public ResourceManager Pfad {
      get { return pfad; }
      // Null resets to the built-in set and its cache; a different manager switches btrge to that
      // manager's shared array before pfad is stored, so both refer to the same resource set, and
      // assigning the current manager changes nothing.
      set {
        if (value == null) {
          Init_pfad();
          // Uses the shared cache array of the built-in resource set.
          btrge = CacheHolen(pfad);
          return;
        } else if (pfad != value)
          btrge = CacheHolen(value);
        pfad = value;
      }
    }
    /// <summary>Lädt aus der Beitragshistorie alle Einzelvarianten eines Tarifs.
    /// Es werden alle Einzelvarianten gelesen (Einzel, Gruppen, Mitarbeiter u.a.)</summary>
    /// <param name="_datei">EIN-, GRU-, MIT- oder GOP-Version der Historie</param>
    public Dictionary<string, Beitragsentwicklung> BeitragsHistorieLesen(string _datei, int _maxTarifStart) {
      Dictionary<string, Beitragsentwicklung> tarifHistorie = new Dictionary<string, Beitragsentwicklung>();
      string zeile, tarifID;
      object erg = pfad.GetObject(_datei);
      Rabatt rabatt = Rabatt.Einzel;
      Dictionary<DateTime, decimal> beitrag = new Dictionary<DateTime, decimal>();
      if (erg != null && erg is byte[]) { // nicht vorhanden -> Ende
        using (MemoryStream strm = new MemoryStream(erg as byte[]))
        using (TextReader tr = new StreamReader(strm)) {
          while ((zeile = tr.ReadLine()) != null) {
            List<string> teil = new List<string>(zeile.Split((string[])null
                                                            , StringSplitOptions.RemoveEmptyEntries));
            // Lines whose third token is not GRU, MIT or GOP carry no variant token, so inserting
            // "EIN" shifts their fields until the reference tariff is at index 3 and the first
            // date at index 6, as on the other lines.
            if (!(teil[2] == "GRU" || teil[2] == "MIT" || teil[2] == "GOP")) {
              teil.Insert(2, "EIN");
            }
            if (!tarifHistorie.ContainsKey(teil[0] + teil[1] + teil[2])) {
              int geschl = (teil[1] == "F") ? 1 : 0;  // Int nach schicken
              if (teil[2] == "EIN") rabatt = Rabatt.Einzel;
              else if (teil[2] == "GRU") rabatt = Rabatt.Gruppen;
              else if (teil[2] == "MIT") rabatt = Rabatt.Mitarbeiter;
              else if (teil[2] == "GOP") rabatt = Rabatt.Nettotarife;
              string refTarif = teil[3];
              // wg. sonst ungeklärtem Fehler (weil . nicht als Dezimaltrennzeichen gesetzt ist) explizit reingeschrieben
              DateTime einfDat
                  = DateTime.Parse(teil[6].Substring((0), (2)) + "/" +
                                     teil[6].Substring((2), (2)) + "/20" +
                                     teil[6].Substring((4), (2)));

              // Pairs of six-digit date and amount start at index 6. Each date is cut into
              // two-digit groups joined by slashes, with "20" before the last, and parsed with the
              // current culture, so "010119" becomes "01/01/2019". Stopping at Count-1 ignores an
              // unpaired trailing token; a date repeated within one line makes Add throw.
              for (int i = 6; i < teil.Count - 1; i += 2) {  // Startwert setzen
                // Parsed with InvariantInfo like elsewhere in this class.
                decimal bt = Convert.ToDecimal(teil[i + 1], System.Globalization.NumberFormatInfo.InvariantInfo);
                // The first pair's date was already parsed as einfDat, so it is reused as the key.
                if (i == 6) {
                  beitrag.Add(einfDat, bt);
                } else {
                  DateTime statt
                  = DateTime.Parse(teil[i].Substring((0), (2)) + "/" +
                                     teil[i].Substring((2), (2)) + "/20" +
                                     teil[i].Substring((4), (2)));
                  beitrag.Add(statt, bt);
                }
              }
              string dbKey = teil[0] + teil[1] + teil[2];
              if (_maxTarifStart == 0 || einfDat.Year == _maxTarifStart) {
                tarifHistorie.Add(dbKey, new Beitragsentwicklung(teil[0], geschl, rabatt, einfDat, refTarif, beitrag));
              }
              // A new dictionary is needed even when the entry was filtered out, because an added
              // entry keeps a reference to the previous one.
              beitrag = new Dictionary<DateTime, decimal>();
            }
          }
        }
      }
      return tarifHistorie;
    }
    /// <summary>
    /// Returns three two-slot arrays keyed by Nettopraemie, Rentenbarwert and Sicherheitszuschlag,
    /// where only the slot for _geschlecht is filled, with 60 entries. Of each line's up to four
    /// numbers the first is not stored, and the second to fourth go to row zeil, so line n becomes
    /// row n-1. More than 60 lines or more than four tokens throw IndexOutOfRangeException; a
    /// missing resource leaves the dictionary empty.
    /// </summary>
    private Dictionary<string, double[][]> SchaetzwerteLesen(string _datei, int _geschlecht) {
      Dictionary<string, double[][]> erg = new Dictionary<string, double[][]>();
      string zeile;
      object ergobj = pfad.GetObject(_datei);
      if (ergobj != null && ergobj is byte[]) { // nicht vorhanden -> Ende
        using (MemoryStream strm = new MemoryStream(ergobj as byte[]))
        using (TextReader tr = new StreamReader(strm)) {
          erg.Add(Nettopraemie, new double[2][]);
          erg.Add(Rentenbarwert, new double[2][]);
          erg.Add(Sicherheitszuschlag, new double[2][]);
          if (erg[Nettopraemie][_geschlecht] == null) erg[Nettopraemie][_geschlecht] = new double[60];
          if (erg[Rentenbarwert][_geschlecht] == null) erg[Rentenbarwert][_geschlecht] = new double[60];
          if (erg[Sicherheitszuschlag][_geschlecht] == null) erg[Sicherheitszuschlag][_geschlecht] = new double[60];

          int zeil = 0;
          while ((zeile = tr.ReadLine()) != null) {
            string[] werte = zeile.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);

            double[] beitr = new double[4];
            for (int i = 0; i < werte.Length; i++)
              beitr[i] = Convert.ToDouble(Convert.ToDouble(werte[i], System.Globalization.NumberFormatInfo.InvariantInfo));
            erg[Nettopraemie][_geschlecht][zeil] = beitr[1];
            erg[Rentenbarwert][_geschlecht][zeil] = beitr[2];
            erg[Sicherheitszuschlag][_geschlecht][zeil] = beitr[3];
            zeil++;
          }
        }
      }
      return erg;
    }
    private void BeitragLesen(string _bdat, ref double[][] _btrge) {
      List<double[]> liste = new List<double[]>();
      Regex zResink = new Regex(@"\S+\s+(?<btrg>\S+)", RegexOptions.ExplicitCapture);
      string zeile;
      object erg = pfad.GetObject(_bdat);
      if (erg != null && erg is byte[]) { // nicht vorhanden -> Ende
        using (MemoryStream strm = new MemoryStream(erg as byte[]))
        using (TextReader tr = new StreamReader(strm)) {
          // Vorhandensein stationärer Zeilen prüfen
          zeile = tr.ReadLine();
          if (zResink.Match(zeile).Success) {
            string[] werte = zeile.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
            double[] beitr = new double[werte.Length - 1];
            for (int i = 0; i < werte.Length - 1; i++)
              beitr[i] = Convert.ToDouble(Convert.ToDouble(werte[i + 1], System.Globalization.NumberFormatInfo.InvariantInfo));
            liste.Add(beitr);
          }

          // Vorhandensein ambulanter Zeilen prüfen
          zeile = tr.ReadLine();
          if (zResink.Match(zeile).Success) {
            string[] werte = zeile.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
            double[] beitr = new double[werte.Length - 1];
            for (int i = 0; i < werte.Length - 1; i++)
              beitr[i] = Convert.ToDouble(Convert.ToDouble(werte[i + 1], System.Globalization.NumberFormatInfo.InvariantInfo));
            liste.Add(beitr);
          }

          // Vorhandensein Zeilen für Tabelle C prüfen
          zeile = tr.ReadLine();
          while ((zeile = tr.ReadLine()) != null) {
            if (zResink.Match(zeile).Success) {
              string[] werte = zeile.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
              double[] beitr = new double[werte.Length - 1];
              for (int i = 0; i < werte.Length - 1; i++)
                beitr[i] = Convert.ToDouble(Convert.ToDouble(werte[i + 1], System.Globalization.NumberFormatInfo.InvariantInfo));
              liste.Add(beitr);
            }
          }
        }
      }
      _btrge = new double[liste.Count][];
      liste.CopyTo(_btrge);
    }
    private void KopfschadenLesen(string _bdat, ref double[] _btrge) {
      List<double> liste = new List<double>();
      Regex zResink = new Regex(@"\S+\s+(?<btrg>\S+)", RegexOptions.ExplicitCapture);
      Match m;
      object erg = pfad.GetObject(_bdat);
      if (erg != null && erg is byte[]) { // nicht vorhanden -> Ende
        using (MemoryStream strm = new MemoryStream(erg as byte[]))
        using (TextReader tr = new StreamReader(strm)) {
          string lin = tr.ReadLine();
          for (int zeilenNummer = 0; zeilenNummer < 2; zeilenNummer++) {
            if ((m = zResink.Match(lin)).Success) {
              liste.Add(Convert.ToDouble(m.Groups["btrg"].Value, System.Globalization.NumberFormatInfo.InvariantInfo));
            } else liste.Add(0.0d);
            lin = tr.ReadLine();
          }
          while ((lin = tr.ReadLine()) != null) {
            if ((m = zResink.Match(lin)).Success) {
              liste.Add(Convert.ToDouble(m.Groups["btrg"].Value, System.Globalization.NumberFormatInfo.InvariantInfo));
            } else liste.Add(0.0d);
          }
        }
      }
      _btrge = new double[liste.Count];
      liste.CopyTo(_btrge);
    }
    /// <summary>Schätzwerte der Prognosetarife</summary>
    /// <param name="_tar">Tarif</param>
    /// <param name="_geschl">Geschlecht 0 männlich, 1 weiblich</param>
    /// <param name="_alter">Tarifalter</param>
    /// <param name="_schluessel">Nettopraemie, Rentenbarwert oder Sicherheitszuschlag</param>
    /// <returns>Schätzwert, sonst -1</returns>
    public double Prognose(string _tar, int _geschl, int _alter, string _schluessel) {
      KV_Tarife tarifId = (_tar == KV_Tarife.XFBTN + "1") ? KV_Tarife.XFBTN : BT_KrankenBasis.KV_TarifID(_tar);

      // Only _tar "BTN0" with an undefined tariff ID produces estimates, and every other input
      // returns -1; XFBTN+"1" is mapped to XFBTN before this check.
      if (tarifId == KV_Tarife.UNDEFINED && _tar != "BTN0") { return -1; }
      // Behandlung der Prognosetarife. Hier Schätzwerte
      if (tarifId == KV_Tarife.UNDEFINED && _tar == "BTN0") {
        string gestzbuchIdA = _tar + ((_geschl == 0) ? "_M" : "_F") + "_dat";
        Dictionary<string, double[][]> prognose = SchaetzwerteLesen(gestzbuchIdA, _geschl);
        // Reads "BTN0_M_dat" or "BTN0_F_dat" again on each call. Row z = _alter - 21, so age 21 is
        // row 0 and the 60 rows cover ages 21 to 80; other ages throw IndexOutOfRangeException.
        int z = _alter - 21;
        switch (_schluessel) {
          case Nettopraemie: return prognose[Nettopraemie][_geschl][z];
          case Rentenbarwert: return prognose[Rentenbarwert][_geschl][z];
          case Sicherheitszuschlag: return prognose[Sicherheitszuschlag][_geschl][z];
        }
      }
      return -1;
    }

    /// <summary>
    /// Returns -1 for an unknown tariff, otherwise the value in the row for the age and the column
    /// chosen by _schluessel. Without _versbeginn the first of next month is used; the date only
    /// decides whether the unisex table is chosen.
    /// </summary>
    public double Beitrag(string _tar, int _geschl, int _alter, Rabatt _rabatt, bool _vollvers, DateTime? _versbeginn = null, string _schluessel = null) {
      if (_versbeginn == null) _versbeginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();
      // Four IDs ending in "1" are mapped explicitly before the general lookup.
      KV_Tarife tarifId = (_tar == KV_Tarife.XFBTN + "1") ? KV_Tarife.XFBTN
        : (_tar == KV_Tarife.XFBTENPLUS + "1") ? KV_Tarife.XFBTENPLUS : (_tar == KV_Tarife.PVN + "1") ? KV_Tarife.PVN
        : (_tar == KV_Tarife.PVB + "1") ? KV_Tarife.PVB : BT_KrankenBasis.KV_TarifID(_tar);

      if (tarifId == KV_Tarife.UNDEFINED) return -1;
      string bdat;
      if (tarifId == KV_Tarife.XFBTN_k) bdat = _tar + "_kx"; // Kopfschaden
      else {
        string tarif = _tar.Replace("+", "plus");
        string tarifUnisex = (BT_Kranken.IstUnisex(tarifId, _versbeginn)) ? "U" : "";
        string geschlechtBenutzt = (_geschl == 0) ? "M" : "F";
        string rabattBenutzt;
        // The name is the tariff with "+" replaced by "plus", then "U" when unisex at _versbeginn,
        // then M or F, then "_bx" for Einzel, any XFBTN, or Nettotarife on a non-net tariff,
        // otherwise "_vx", "_gx" or "_mx". Example: tariff "X+", female, Gruppen, not unisex gives
        // "XplusF_gx". XFBTN_k uses _tar + "_kx" without gender.
        if (_rabatt == Rabatt.Einzel || tarifId == KV_Tarife.XFBTN
            || (_rabatt == Rabatt.Nettotarife && !BT_Kranken.IstNettotarif(tarifId))
            || _rabatt == Rabatt.Einzel) {
          rabattBenutzt = "_bx";
        } else rabattBenutzt = (_rabatt == Rabatt.Nettotarife) ? "_vx" :
            (_rabatt == Rabatt.Gruppen) ? "_gx" : "_mx";

        bdat = tarif + tarifUnisex + geschlechtBenutzt + rabattBenutzt;
      }
      // The outer null test avoids locking on every call, and the second test inside SyncRoot
      // keeps two threads from each creating a dictionary, one of which would be lost. The slot is
      // chosen by _rabatt itself, not by the suffix, so a request remapped to "_bx" is still
      // stored under its own rabatt.
      if (btrge[(int)_rabatt] == null) {  // Beitragsfelder einmal anlegen
        lock (btrge.SyncRoot)             // keine parallele Anlage erlauben
          if (btrge[(int)_rabatt] == null) btrge[(int)_rabatt] = new Dictionary<string, double[][]>(BT_Kranken.ANZ_KV_TARIFE);
      }

      // Holding the lock across lookup, load and read keeps another thread from reading or
      // replacing an entry while it is being filled.
      lock (btrge[(int)_rabatt]) {  // keine parallele Anlage erlauben
      if (!btrge[(int)_rabatt].ContainsKey(bdat)) { //Beitrag als Dictionary anlegen
        // New entries start as 36 null slots; for "_kx" tables each gender's slot later holds a
        // flat array indexed by age.
        btrge[(int)_rabatt].Add(bdat, new double[36][]);
      }

      // For ordinary tables this check triggers only the first load: BeitragLesen replaces the 36
      // slots with parsed rows, so slot _geschl holds a data row and later calls skip loading,
      // provided the table has more than _geschl rows.
      if (btrge[(int)_rabatt][bdat][_geschl] == null) {  // nur wenn noch nicht vorhanden lesen...
        if (bdat == _tar + "_kx")
          KopfschadenLesen(bdat, ref btrge[(int)_rabatt][bdat][_geschl]);
        else {
          double[][] pfarr = btrge[(int)_rabatt][bdat];
          BeitragLesen(bdat, ref pfarr);
          btrge[(int)_rabatt][bdat] = pfarr;
        }
      }
      int iA;
      // XFBTN and XFBTENPLUS use row 0 under 15, row 1 for 15 to 18 and age-17 from 19. XFZP uses
      // 0 under 16, 1 for 16 to 17 and age-16 from 18. XFBTN_k uses the age itself. All others use
      // 0 under 16, 1 for 16 to 20 and age-19 from 21, so age 40 reads row 21.
      if (tarifId == KV_Tarife.XFBTN || tarifId == KV_Tarife.XFBTENPLUS) iA = _alter < 15 ? 0 : _alter < 19 ? 1 : _alter - 17;
      else if (tarifId == KV_Tarife.XFBTN_k) { iA = _alter; }
      else if (tarifId == KV_Tarife.XFZP) iA = _alter < 16 ? 0 : _alter < 18 ? 1 : _alter - 16;
      else iA = _alter < 16 ? 0 : _alter < 21 ? 1 : _alter - 19;

      // Kopfschadensfall
      if (bdat == _tar + "_kx") { return btrge[(int)_rabatt][bdat][_geschl][iA]; }

      // Column numbers count from the line's second token; an empty or unknown key returns column
      // 0.
      if (!String.IsNullOrEmpty(_schluessel)) {
        switch (_schluessel) {
          case Anwartschaft: return btrge[(int)_rabatt][bdat][iA][11];
          case AmbulantBeitrag: return btrge[(int)_rabatt][bdat][iA][15];
          case StationaerBeitrag: return btrge[(int)_rabatt][bdat][iA][16];
          case ZahnBeitrag: return btrge[(int)_rabatt][bdat][iA][17];
          case AmbulantAnteil: return btrge[(int)_rabatt][bdat][iA][18];
          case StationaerAnteil: return btrge[(int)_rabatt][bdat][iA][19];
          case ZahnAnteil: return btrge[(int)_rabatt][bdat][iA][20];
          case GrundBeitragPlus: return btrge[(int)_rabatt][bdat][iA][6];
          case Kostensatzfaktor: return btrge[(int)_rabatt][bdat][iA][12];
          case RentenbarwertGesamt: return btrge[(int)_rabatt][bdat][iA][13];
          case RentenbarwertZALRORIX: return btrge[(int)_rabatt][bdat][iA][14];
          case Plusfaktor: return btrge[(int)_rabatt][bdat][iA][5];
          case ZillmerungUndCo: return btrge[(int)_rabatt][bdat][iA][1];
          case Stueckkosten: return btrge[(int)_rabatt][bdat][iA][2];
          case Umlage: return btrge[(int)_rabatt][bdat][iA][23];
          case FaktorC: return btrge[(int)_rabatt][bdat][iA][21];
          case StueckkostenPflege: return btrge[(int)_rabatt][bdat][iA][24];
          case SummeAbschlusskosten: return btrge[(int)_rabatt][bdat][iA][3];
          case SummeAbschlusskostenPlus: return btrge[(int)_rabatt][bdat][iA][4];
          case ZillmerungUndCoBeihilfe21: return btrge[(int)_rabatt][bdat][iA][8];
          case ZillmerungUndCoBeihilfe30: return btrge[(int)_rabatt][bdat][iA][10];
          case BeitragBeihilfe21: return btrge[(int)_rabatt][bdat][iA][7];
          case BeitragBeihilfe30: return btrge[(int)_rabatt][bdat][iA][9];
          case AnteileTarifwert: return btrge[(int)_rabatt][bdat][iA][26];
          case VerwaltungStueckkosten: return btrge[(int)_rabatt][bdat][iA][27];
          case Verwaltungskosten: return btrge[(int)_rabatt][bdat][iA][28];
          case VerwaltungskostenPlus: return btrge[(int)_rabatt][bdat][iA][29];
        }
      }

      return btrge[(int)_rabatt][bdat][iA][0];
      }
    }
    /// <summary>
    /// Row i stands for age startAlter - subtrAlter + i, so the last row gives startAlter + rows -
    /// subtrAlter - 1, capped at 100; for example a default tariff with 62 rows gives 21 + 62 - 2 -
    /// 1 = 80. The table must already be cached under the same rabatt and name by an earlier
    /// Beitrag call, otherwise the lookup throws.
    /// </summary>
    public int MaxKalkuliertesAlter(string tarif, int geschlecht, Rabatt rabatt) {
      KV_Tarife tarifId;
      int startAlter = 21;
      int subtrAlter = 2;
      if (tarif == KV_Tarife.XFBTN + "1") { tarifId = KV_Tarife.XFBTN; }
      else if (tarif == KV_Tarife.XFBTENPLUS + "1") { tarifId = KV_Tarife.XFBTENPLUS; }
      else tarifId = BT_KrankenBasis.KV_TarifID(tarif);

      switch (tarifId) {
        case KV_Tarife.XFBTN:
        case KV_Tarife.XFBTENPLUS: startAlter = 19; break;
        case KV_Tarife.XFZP: startAlter = 18; break;
        case KV_Tarife.XFBTN_k: startAlter = 0; subtrAlter = 0; break;
      }
      string bdat;
      if (tarifId == KV_Tarife.XFBTN_k) bdat = tarif + "_kx"; // Kopfschaden
      else {
        string tarifBenutzt = tarif.Replace("+", "plus");
        string geschlechtBenutzt = (geschlecht == 0) ? "M" : "F";
        string rabattBenutzt;
        if (tarifId == KV_Tarife.XFBTN || rabatt == Rabatt.Einzel
            || (rabatt == Rabatt.Nettotarife && !BT_Kranken.IstNettotarif(tarifId))
            || rabatt == Rabatt.Einzel) {
          rabattBenutzt = "_bx";
        } else rabattBenutzt = (rabatt == Rabatt.Nettotarife) ? "_vx" :
                    (rabatt == Rabatt.Gruppen) ? "_gx" : "_mx";

        bdat = tarifBenutzt + geschlechtBenutzt + rabattBenutzt;
      }
      int anzb = btrge[(int)rabatt][bdat].Length; int letztesAlter = ((startAlter + anzb - subtrAlter) - 1);
      return (letztesAlter <= 100) ? letztesAlter : 100;
    }
    private static Regex UNCFind = new Regex(@"^[^/]+:/+");
  }
}
