/*
 * Computes net and gross premiums for 30 contract durations, numbered 1 to 30 days, for a driver
 * add-on product. Produktrechner first checks the inputs and builds a shared premium-table key. It
 * takes the premium set from BeitragsSetFabrik, based on the line of business. For each duration,
 * BeitragFahrerPlusElementIdFabrik derives the element id from the youngest user's age, the day
 * count and the multi-contract cap id. The id is written into the key, and the fixed premium is
 * looked up. Tax is then added per duration. Every intermediate result is recorded in a Rechenweg,
 * which is attached to the product data together with the per-duration amounts.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;

using System.Collections.Generic;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.FahrerPlus.TarifVersion201304
{
  internal class BeitragFahrerPlusElementIdFabrik : IElementIdFabrik
  {
    public BeitragFahrerPlusElementIdFabrik(BiPROZugriffProduktKFZ produktdaten, int anzahlTage)
    {
      if (produktdaten == null)
        throw new ArgumentNullException("produktdaten");

      // Both values are checked before .Value is read below. The line of business is not checked
      // here, because the calculator has already checked it.
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetMehrVertragsNachlassDeckelId(), KFZSpezifischeMeldungsTexte.MehrVertragsNachlassDeckelId);

      this.alterJüngsterNutzer = produktdaten.GetAlterJüngsterNutzer().Value;
      this.mvnDeckelId = (int)produktdaten.GetMehrVertragsNachlassDeckelId().Value;
      this.tage = anzahlTage;
      this.sparte = produktdaten.GetSparte().Value;
    }

    #region IElementIdFabrik Members

    /// <summary>
    /// Starts from 1000000 and adds 1000 for age 25 and over, another 1000 for age over 70, then
    /// the day count. For PKW only, it adds 1000000 for cap id 6 or 2000000 for cap id 7. For
    /// example, age 30, 5 days, PKW with cap id 6 gives 1000000 + 1000 + 5 + 1000000 = 2001005.
    /// </summary>
    public int BestimmeElementId()
    {
      int elementId = 1000000;

      if (this.alterJüngsterNutzer >= 25)
        elementId += 1000;

      if (this.alterJüngsterNutzer > 70)
        elementId += 1000;

      elementId += this.tage;

      if ((this.sparte == BT_ST_Sparte.KFZPKW) && (this.mvnDeckelId == 6))
        elementId += 1000000;

      if ((this.sparte == BT_ST_Sparte.KFZPKW) && (this.mvnDeckelId == 7))
        elementId += 2000000;

      return elementId;
    }

    #endregion

    #region Variablen
    private int alterJüngsterNutzer;
    private int tage;
    private int mvnDeckelId;
    private BT_ST_Sparte sparte;
    #endregion

  }

  internal class BeitragsSetFabrik : IBeitragssetFabrik
  {
    public BeitragsSetFabrik(BiPROZugriffProdukt produktDaten)
    {
      if (produktDaten == null)
        throw new ArgumentNullException("produktDaten");

      this.sparte = produktDaten.GetSparte().Value;
    }

    #region IBeitragssetFabrik Members

    /// <summary>
    /// PKW maps to set 51, and the two other supported lines map to 54 and 55. Any other line of
    /// business raises the error built by ErstelleFehlermeldung instead of returning a value.
    /// </summary>
    public byte BestimmeBeitragsSet()
    {
      switch (this.sparte)
      {
        case BT_ST_Sparte.KFZPKW:
          {
            return 51;
          }
        case BT_ST_Sparte.KFZKraefteMitglAssDienste:
          {
            return 54;
          }
        case BT_ST_Sparte.KFZKraefteGenerell:
          {
            return 55;
          }
        default:
          {
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinBeitragssetFürSparteGefunden, this.sparte);
          }
      }
    }

    #endregion

    private BT_ST_Sparte sparte;
  }


  internal class Produktrechner : IProduktrechner
  {
    public Produktrechner(BiPROZugriffProdukt produktDaten)
    {
      if (produktDaten == null)
        throw new ArgumentNullException("produktDaten");


      this.Produktdaten = produktDaten;
      this.produktDatenFahrerPlus = new BiPROZugriffProduktKFZ(produktDaten);
      // Number of durations calculated; all per-duration lists and loops run over indexes 0 to 29.
      this.indexMax = 30;
    }

    #region IProduktrechner Members

    public BiPROZugriffProdukt Produktdaten
    {
      get { return this.produktDaten; }
      set { this.produktDaten = value; }
    }

    public void BerechneProdukt()
    {
      using (KFZRechenFunktionen rechenFunktionen = new KFZRechenFunktionen())
      {
        this.rechenFunktionen = rechenFunktionen;
        this.InitialisiereProduktBerechnung();
        this.BerechneBeitrag();
        this.BerechneVersicherungssteuer();
        this.SchreibeBeiträgeInBiPRO();
      }
    }
    #endregion

    #region Private Members

    protected BiPROZugriffProdukt produktDaten;
    private DatenFürBeitragstabellenzugriff beitragsTabellenDaten;
    /// <summary>
    /// Both lists hold one entry per duration at index indexDauer, which is the day count minus 1.
    /// </summary>
    private List<decimal> bruttobeiträge;
    private Zwischenergebnis letztesZwischenergebnis;
    private List<decimal> nettobeiträge;
    private BiPROZugriffProduktKFZ produktDatenFahrerPlus;
    private KFZRechenFunktionen rechenFunktionen;
    private Rechenweg rechenweg;
    private int indexMax;
    /// <summary>
    /// A single loop counter shared by all three loops; each loop resets it to 0.
    /// </summary>
    private int indexDauer;

    private void BerechneBeitrag()
    {
      // Runs once per duration and passes the day count indexDauer + 1, so the ids cover days 1 to
      // 30. The key's other parts stay as set during initialisation.
      for (indexDauer = 0; indexDauer < indexMax; indexDauer++)
      {
        IElementIdFabrik elementIdFabrik = new BeitragFahrerPlusElementIdFabrik(this.produktDatenFahrerPlus, (this.indexDauer + 1));
        this.beitragsTabellenDaten.ElementId = elementIdFabrik.BestimmeElementId();

        this.letztesZwischenergebnis = this.rechenFunktionen.BerechneFestbeitrag(beitragsTabellenDaten);
        // Each lookup is recorded in the calculation path before its net result is appended, which
        // keeps list positions matched to durations.
        this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
        this.nettobeiträge.Add(this.letztesZwischenergebnis.Ergebnis);
      }
    }

    private void BerechneVersicherungssteuer()
    {
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenFahrerPlus.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);

      // Reads nettobeiträge by index, so BerechneBeitrag must have filled all indexMax entries
      // first.
      for (indexDauer = 0; indexDauer < indexMax; indexDauer++)
      {
        this.letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(this.nettobeiträge[indexDauer],
                                                              this.produktDatenFahrerPlus.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
                                                              ERundungsart.KaufmännischAufZweiStellenRunden);

        this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
        // The tax result is rounded commercially to two decimals inside the tax function and is
        // appended here without further rounding as the gross premium.
        this.bruttobeiträge.Add(StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenergebnis.Ergebnis, ERundungsart.NichtRunden));
      }
    }

    private void InitialisiereProduktBerechnung()
    {
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenFahrerPlus.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenFahrerPlus.GetKonzerngesellschaft(), AllgemeineMeldungstexte.Konzerngesellschaft);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenFahrerPlus.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenFahrerPlus.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);

      // The lists are recreated on each calculation, so results from an earlier run are not mixed
      // in.
      this.nettobeiträge = new List<decimal>();
      this.bruttobeiträge = new List<decimal>();

      IKonzerngesellschaftFabrik konzerngesellschaftFabrik = new KonzerngesellschaftFabrik(this.produktDatenFahrerPlus);
      this.beitragsTabellenDaten.Konzerngesellschaft = konzerngesellschaftFabrik.BestimmeKonzerngesellschaft();

      this.beitragsTabellenDaten.Tarifgeneration = (DateTime)produktDatenFahrerPlus.GetTarifgeneration();
      this.beitragsTabellenDaten.Tarifjahr = produktDatenFahrerPlus.GetTarifjahr().Value;

      IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(this.produktDatenFahrerPlus);
      this.beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();

      this.beitragsTabellenDaten.Tarifvariante = 0; // nur Variante 0 bereitstellen
      this.beitragsTabellenDaten.Gruppe = 0;
      // The key uses group 0 and subgroup 112, with the premium set chosen by line of business.
      this.beitragsTabellenDaten.Untergruppe = 112;

      // The calculation path is created here, so the later steps depend on this method having run
      // first.
      this.rechenweg = new Rechenweg();
    }

    private void SchreibeBeiträgeInBiPRO()
    {
      for (indexDauer = 0; indexDauer < indexMax; indexDauer++)
      {
        // Amounts are stored per duration using the day count (indexDauer + 1) as the position,
        // matching the day count used for the element id.
        this.produktDatenFahrerPlus.SetNettoBeitrag(nettobeiträge[indexDauer], BT_ST_Zahlungsweise.Jaehrlich_1, indexDauer + 1);
        this.produktDatenFahrerPlus.SetBruttoBeitrag(bruttobeiträge[indexDauer], BT_ST_Zahlungsweise.Jaehrlich_1, indexDauer + 1);
        // The tax amount is gross minus net for the same duration. The day count is passed as
        // text, formatted with the check module's culture.
        this.produktDatenFahrerPlus.SetSteuernFürZahlweise(bruttobeiträge[indexDauer] - nettobeiträge[indexDauer],
                                                           produktDatenFahrerPlus.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
                                                           BT_ST_Zahlungsweise.Jaehrlich_1,
                                                           BT_ST_Steuerart.Versicherungsteuer_1,
                                                           (indexDauer + 1).ToString(AllgemeinesPrüfungsModul.Kultur)); 
      
      
        // Attaches the recorded calculation path, with all lookup and tax steps, to the product
        // data.
        this.Produktdaten.DetaillierteErgebnisse = this.rechenweg;
      }
    }

    #endregion
  }
}
