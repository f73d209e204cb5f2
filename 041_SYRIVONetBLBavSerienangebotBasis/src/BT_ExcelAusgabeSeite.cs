/*
 * Builds one output sheet as a jagged string grid made of head rows, one column-title row, the
 * caller's data rows and foot rows, and produces the matching cell format list. The constructor
 * takes the BAV product of the first sales product, its main insurance and both insured persons
 * from the application for derived classes to read. Derived classes supply columns, titles,
 * values, head and foot rows and format lists. ZellenErstellen must run before FormatInfos, which
 * applies the registered column widths to the built grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BavBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
  public abstract class BT_ExcelAusgabeSeite
  {
    
    protected BT_Antrag Antrag { get; set; }

    /// <summary>
    /// Set only when the first sales product has products; StringWertVSOL reads it without a null
    /// check, so it needs a product to have been found.
    /// </summary>
    protected BT_Produkt produkt;
    protected BT_Elementarprodukt hv;
    protected BT_Person vp;  // versicherte Person
    protected BT_Person mvp; // mitversicherte Person

    const string WERT_NICHT_GEFUNDEN = "nicht gefunden";

    private bool ueberschriftenGesetzt;
    protected string[] ueberschriften;
    private bool ergebnisseGesetzt;
    protected string[] ergebnisse;
    private bool datenZeilenGesetzt;

    protected string[][] daten;
    private string[][] zellen;

    private List<Tuple<int, int>> maxBreite = new List<Tuple<int,int>>();

    protected BT_ExcelAusgabeSeite(BT_Antrag antrag)
    {
      Antrag = antrag;

      if (Antrag.Verkaufsprodukt != null && Antrag.Verkaufsprodukt.Count > 0)
      {
        BT_Verkaufsprodukt verk = Antrag.Verkaufsprodukt.First();
        if (verk.Produkt != null && verk.Produkt.Count > 0)
        {
          // First throws InvalidOperationException when no BT_Produkt in the list has a BAV part.
          produkt = verk.Produkt.OfType<BT_Produkt>().First(x => x.BAV != null);

          if (produkt.Elementarprodukt != null && produkt.Elementarprodukt.Count > 0)
            hv = produkt.GetHauptVersicherung();
      
          if (hv != null) 
          {
            // Null when no partner has the insured person's ID or that partner is not a BT_Person.
            vp = Antrag.Partner.FirstOrDefault(x => x.PartnerID == hv.VersichertePerson.PartnerID) as BT_Person;

            if (null != hv.MitversichertePerson)
              mvp = Antrag.Partner.FirstOrDefault(x => x.PartnerID == hv.MitversichertePerson.PartnerID) as BT_Person;
          }
        }
      }
      
      // One slot per column; AnzahlSpalten is read here in the base constructor, before any
      // derived constructor body runs, so its override must not depend on fields set there.
      ueberschriften = new string[AnzahlSpalten];
      ergebnisse = new string[AnzahlSpalten];
    }

    /// <summary>
    /// Stores the data rows, marks them set and returns the full grid, which holds the row arrays
    /// themselves rather than copies.
    /// </summary>
    public string[][] ZellenErstellen(string[][] daten)
    {
      this.daten = daten;
      datenZeilenGesetzt = true;

      string[][] kopf = ExcelKopf;
      string[][] fuss = ExcelFuss;
      // One extra row for the titles: with 3 head rows, 10 data rows and 2 foot rows the grid has
      // 16 rows and the titles sit at index 3.
      string[][] gesamt = new string[kopf.Length + 1 + daten.Length + fuss.Length][];

      //Kopf
      int i = 0;
      for (int a = 0; a < kopf.Length; a++)
      {
        gesamt[i++] = kopf[a];
      }
      //Überschrift
      gesamt[i++] = Ueberschriften;
      //Eigentliche Daten
      for (int a = 0; a < daten.Length; a++)
      {
        gesamt[i++] = daten[a];
      }
      //Fuss
      for (int a = 0; a < fuss.Length; a++)
      {
        gesamt[i++] = fuss[a];
      }

      zellen = gesamt;
      return gesamt;
    }

    /// <summary>
    /// Called by derived classes; FormatInfos later gives each non-empty cell of that column this
    /// width.
    /// </summary>
    protected void maxBreiteSpalteFestlegen(int spalte, int breite)
    {
      maxBreite.Add(new Tuple<int, int>(spalte, breite));
    }

    public List<BT_ZellInfo> FormatInfos()
    {
      if (!datenZeilenGesetzt)
      {
        throw new Exception("Es wurden noch keine Zellen erstellt");
      }

      List<BT_ZellInfo> liste = new List<BT_ZellInfo>();

      liste.AddRange(FormatInfosKopf());
      liste.AddRange(FormatInfosUeberschriften());
      liste.AddRange(FormatInfosErgebnisse());

      List<BT_ZellInfo> fuss = FormatInfosFuss();
      // Foot positions come relative to the foot's first row: with 3 head rows and 10 data rows
      // each one is moved down by 3 + 1 + 10 = 14.
      fuss.ForEach(x => x.runterSchieben(ExcelKopf.Length + 1 + daten.Length));
      liste.AddRange(fuss);

      for (int spalteNummer = 0; spalteNummer < maxBreite.Count; spalteNummer++)
      {
        for (int zeilenNummer = 0; zeilenNummer < zellen.Length; zeilenNummer++)
        {
          //bei manchen Datensissätzen wird eine ganze Zeile auf null gesetzt
          if (string.IsNullOrWhiteSpace(zellen[zeilenNummer][maxBreite[spalteNummer].Item1]))
            continue;

          // Matches on row as PositionX and column as PositionY; a cell without format info gets a
          // new entry carrying only the width.
          BT_ZellInfo zelle = liste.FirstOrDefault(x => x.PositionX == zeilenNummer && x.PositionY == maxBreite[spalteNummer].Item1);
          if (zelle == null)
          {
            zelle = new BT_ZellInfo(zeilenNummer, maxBreite[spalteNummer].Item1);
            zelle.AusreichendeBreite = maxBreite[spalteNummer].Item2;
            liste.Add(zelle);
          }
          else
          {
            // Only narrows: when one column was registered several times, the smallest width wins.
            if (zelle.AusreichendeBreite == null || zelle.AusreichendeBreite.Value > maxBreite[spalteNummer].Item2)
              zelle.AusreichendeBreite = maxBreite[spalteNummer].Item2;
          }
        }
      }

      return liste;
    }
    
    public string[] Ueberschriften
    {
      get
      {
        if (!ueberschriftenGesetzt)
        {
          ueberschriftenSetzen();
          ueberschriftenGesetzt = true;
        }
        return (ueberschriften);
      }
    }

    public string[] Ergebnisse
    {
      get
      {
        // Each result is looked up by its column title, so reading Ergebnisse also fills the
        // titles if they are not yet set.
        if (!ergebnisseGesetzt)
        {
          ergebnisseBestuecken();
          ergebnisseGesetzt = true;
        }
        return (ergebnisse);
      }
    }

    #region "abstracts"
    protected abstract int AnzahlSpalten { get; }
    protected abstract string[][] ExcelKopf { get; }
    protected abstract string[][] ExcelFuss { get; }
    protected abstract List<BT_ZellInfo> FormatInfosKopf();
    protected abstract List<BT_ZellInfo> FormatInfosUeberschriften();
    protected abstract List<BT_ZellInfo> FormatInfosErgebnisse();
    protected abstract List<BT_ZellInfo> FormatInfosFuss();
    protected abstract string Ueberschrift(int index);
    protected abstract string GetWert(string spaltenname);
    #endregion
    
    #region "Befüllen"
    private void ueberschriftenSetzen()
    {
      for (int i = 0; i < AnzahlSpalten; i++)
      {
        ueberschriften[i] = Ueberschrift(i);
      }
    }

    private void ergebnisseBestuecken()
    {
      for (int i = 0; i < AnzahlSpalten; i++)
      {
        ergebnisse[i] = GetWert(Ueberschriften[i]);
      }
    }
    #endregion

    #region "Hilfs-Methoden"

    protected string StringWertVSOL(BT_EnumVersicherungssummeOderLeistungBasis typ, BT_ST_Zahlungsweise? zahlweise = null)
    {
      // Takes the first entry of the requested kind; without zahlweise any payout mode matches,
      // otherwise it must equal Auszahlungsweise. Zero, negative and missing values all end in the
      // not-found text.
      var vsol = produkt.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == typ && (zahlweise == null || zahlweise == x.Auszahlungsweise));
      if (vsol != null)
      {
        if (vsol.Wert != null)
        {
          if (vsol.Wert > 0)
            return vsol.Wert.ToString();
        }
      }
      return (WERT_NICHT_GEFUNDEN);
    }

    #endregion
  }
}
