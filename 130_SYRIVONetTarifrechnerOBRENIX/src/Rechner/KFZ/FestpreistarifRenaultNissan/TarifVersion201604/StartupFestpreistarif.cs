/*
 * Computes a fixed-price vehicle premium for every payment frequency. The element id comes from a
 * collective number and a frame number. BerechneProdukt first checks the standard inputs with
 * KFZFestpreistarifPrüfungsmodul. It then takes the basic key data from the base class and fills
 * premium set, group and subgroup through factories of the earlier tariff version. Next it looks
 * up one fixed premium with the element id from FestpreisElementIdFabrik. That amount is treated
 * as the monthly gross premium: it is spread over the payment frequencies, and the net and tax
 * amounts are derived from it.
 */
using System;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.FestpreistarifRenaultNissan.TarifVersion201604
{
  internal class FestpreisElementIdFabrik : IElementIdFabrik
  {
    /// <summary>
    /// Both numbers must exist and lie in their ranges: collective number 19880 to 19885 and frame
    /// number 1 to 16. Otherwise the checks fail here, before any lookup.
    /// </summary>
    public FestpreisElementIdFabrik(BiPROZugriffProduktKFZ produktdatenKFZ)
    {
      if (produktdatenKFZ == null)
        throw new ArgumentNullException("produktdatenKFZ");

      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetSammelnummer(), KFZSpezifischeMeldungsTexte.Sammelnummer);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetRahmennummer(), KFZSpezifischeMeldungsTexte.Rahmennummer);

      this.sammelnummer = produktdatenKFZ.GetSammelnummer().Value;
      this.rahmennummer = produktdatenKFZ.GetRahmennummer().Value;

      AllgemeinesPrüfungsModul.PrüfeObElementInIntervall(this.sammelnummer, 19880, 19885, KFZSpezifischeMeldungsTexte.Sammelnummer);
      AllgemeinesPrüfungsModul.PrüfeObElementInIntervall(this.rahmennummer, 1, 16, KFZSpezifischeMeldungsTexte.Rahmennummer);
    }

    #region IElementIdFabrik

    public int BestimmeElementId()
    {
      // Places the frame number in the last two digits. For example, 19882 and 7 give 1988200 + 7
      // = 1988207. The frame-number range keeps the two parts from overlapping.
      return (this.sammelnummer * 100 + this.rahmennummer);
    }

    #endregion

    private int sammelnummer;
    private int rahmennummer;
  }

  static class KFZFestpreistarifPrüfungsmodul
  {
    /// <summary>
    /// Checks only that each standard input exists; it sets and returns nothing.
    /// </summary>
    public static void PrüfeKFZFestpreistarifSpezifischeStandardEingangsgrößen(BiPROZugriffProduktKFZ produktdaten)
    {
      if (produktdaten == null)
        throw new ArgumentNullException("produktdaten");

      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetKonzerngesellschaft(), AllgemeineMeldungstexte.Konzerngesellschaft);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetZahlweise(), AllgemeineMeldungstexte.Zahlweise);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifvariante(), AllgemeineMeldungstexte.Tarifvariante);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetWagniskennziffer(), KFZSpezifischeMeldungsTexte.Wagniskennziffer);
    }
  }

  internal class Produktrechner : AllgemeinerProduktrechner
  {
    public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
    {
      this.produktDatenKFZ = new BiPROZugriffProduktKFZ(produktDaten);
    }

    #region Override Members

    public override void BerechneProdukt()
    {
      using (KFZRechenFunktionen rechenFunktionen = new KFZRechenFunktionen())
      {
        this.rechenFunktionen = rechenFunktionen;
        this.InitialisiereProduktBerechnung();
        this.EmittleFestbeitrag();
        // The looked-up fixed premium is passed on as the monthly gross amount, not as a net
        // premium.
        this.SchreibeBeiträgeNachBiPRO(this.letztesZwischenErgebnis.Ergebnis);
      }
    }

    #endregion

    #region Private Members

    private DatenFürBeitragstabellenzugriff beitragsTabellenDaten;
    private Zwischenergebnis letztesZwischenErgebnis;
    private BiPROZugriffProduktKFZ produktDatenKFZ;
    private KFZRechenFunktionen rechenFunktionen;

    private void EmittleFestbeitrag()
    {
      IElementIdFabrik elementIdFabrik = new FestpreisElementIdFabrik(this.produktDatenKFZ);

      this.beitragsTabellenDaten.ElementId = elementIdFabrik.BestimmeElementId();
      // The element id replaces the one in the key taken from the base class, and the result is
      // kept for BerechneProdukt.
      this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneFestbeitrag(this.beitragsTabellenDaten);
    }

    private void SchreibeBeiträgeNachBiPRO(decimal monatlicherBruttoBeitrag)
    {
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);

      System.Collections.Generic.Dictionary<BT_ST_Zahlungsweise, decimal> bruttobeiträge;
      // Builds gross amounts for each payment frequency from the monthly amount without rounding.
      // The net amounts are then derived from them with the tax rate, rounded commercially to two
      // decimals.
      bruttobeiträge = AllgemeineRechenfunktionen.BerechneBeiträgeNachZahlweiseAufBasisMonatsbeitrag(monatlicherBruttoBeitrag, ERundungsart.NichtRunden);
      System.Collections.Generic.Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;
      nettobeiträge = AllgemeineRechenfunktionen.BerechneNettobeiträgeAusBruttobeiträgen(bruttobeiträge, this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);

      // The keys are copied to an array first, and the loop then reads both dictionaries by key.
      // The net dictionary must therefore contain every frequency that the gross dictionary has.
      BT_ST_Zahlungsweise[] zahlweisen = new BT_ST_Zahlungsweise[bruttobeiträge.Keys.Count];
      bruttobeiträge.Keys.CopyTo(zahlweisen, 0);

      foreach (BT_ST_Zahlungsweise aZahlweise in zahlweisen)
      {
        this.Produktdaten.SetBruttoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(bruttobeiträge[aZahlweise], ERundungsart.NichtRunden), aZahlweise);
        this.Produktdaten.SetNettoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(nettobeiträge[aZahlweise], ERundungsart.NichtRunden), aZahlweise);

        // Tax per frequency is gross minus net for that frequency. For example, gross 119.00 and
        // net 100.00 give 19.00. The rate object is passed as read, without .Value.
        this.Produktdaten.SetSteuernFürZahlweise(StandardRechenmodul.RundeGemäßRundungsart(bruttobeiträge[aZahlweise] - nettobeiträge[aZahlweise], ERundungsart.NichtRunden),
                                     this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1),
                                     aZahlweise, 
                                     BT_ST_Steuerart.Versicherungsteuer_1);
      }
    }

    private void InitialisiereProduktBerechnung()
    {
      // The checks must run before the base key data is built and before the factories read the
      // wrapper.
      KFZFestpreistarifPrüfungsmodul.PrüfeKFZFestpreistarifSpezifischeStandardEingangsgrößen(this.produktDatenKFZ);
      this.letztesZwischenErgebnis = new Zwischenergebnis();
      // The remaining key fields come from the base class. The lines below overwrite only premium
      // set, group and subgroup.
      this.beitragsTabellenDaten = this.StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();

      // Bestimme BeitragsSet
      IBeitragssetFabrik beitragssetFabrik = new TarifVersion201504.BeitragsSetFabrik(Produktdaten);
      this.beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();

      //  Bestimme Gruppe
      IGruppeFabrik gruppeFabrik = new TarifVersion201504.GruppeFabrik(this.produktDatenKFZ);
      this.beitragsTabellenDaten.Gruppe = gruppeFabrik.BestimmeGruppe();

      // Bestimme Untergruppe
      IUntergruppeFabrik untergruppeFabrik = new TarifVersion201504.UntergruppeFabrik(this.produktDatenKFZ);
      this.beitragsTabellenDaten.Untergruppe = untergruppeFabrik.BestimmeUntergruppe();
    }
    #endregion
  }
}
