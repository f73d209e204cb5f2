/*
 * Computes one annual fixed premium with insurance tax for a vehicle product. BerechneProdukt runs
 * four steps in a fixed order inside a using block. It first checks the inputs and builds the
 * premium-table key, with the element id chosen by type class. It then looks up the fixed premium
 * as the net amount and adds insurance tax to get the gross amount. Last, it writes net, gross and
 * tax back for yearly payment. The steps share their results through instance fields, so none of
 * them can run on its own.
 */
using System;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.FHD.TarifVersion201108
{
  internal class Produktrechner : IProduktrechner
  {
    public Produktrechner(BiPROZugriffProdukt produktDaten)
    {
      if (produktDaten == null)
        throw new ArgumentNullException("produktDaten");

      this.Produktdaten = produktDaten;
      // The calculation reads and writes only through this wrapper, which is built once here, so
      // replacing Produktdaten later does not change what BerechneProdukt works on.
      produktDatenKfz = new BiPROZugriffProduktKFZ(produktDaten);
    }

    #region IProduktRechner Members

    public BiPROZugriffProdukt Produktdaten
    {
      get { return produktDaten; }
      set { produktDaten = value; }
    }

    public void BerechneProdukt()
    {
      // The calculation object is disposed when the block ends, so the field copy is only usable
      // during these steps. The order matters: the key must exist before the lookup, and the net
      // premium must exist before the tax step.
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
    private BiPROZugriffProduktKFZ produktDatenKfz;
    private KFZRechenFunktionen rechenFunktionen;
    private decimal nettobeitrag;
    private decimal bruttobeitrag;

    private void BerechneBeitrag()
    {
        // The fixed premium found with the key from InitialisiereProduktBerechnung is used
        // unchanged as the annual net premium.
        Zwischenergebnis z = rechenFunktionen.BerechneFestbeitrag(beitragsTabellenDaten);
        this.nettobeitrag = z.Ergebnis;
    }

    private void BerechneVersicherungssteuer()
    {
      // The tax rate must exist before .Value is read on the next lines; if it is missing, the
      // check reports it with the tax-rate message.
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKfz.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);
      Zwischenergebnis z;
      // Tax is applied to the net premium with commercial rounding to two decimals. The result is
      // then kept as the gross premium without further rounding.
      z = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(nettobeitrag, produktDatenKfz.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);
      bruttobeitrag = StandardRechenmodul.RundeGemäßRundungsart(z.Ergebnis, ERundungsart.NichtRunden);
    }

    private void SchreibeBeiträgeInBiPRO()
    {
      this.produktDatenKfz.SetNettoBeitrag(nettobeitrag, BT_ST_Zahlungsweise.Jaehrlich_1);
      this.produktDatenKfz.SetBruttoBeitrag(bruttobeitrag, BT_ST_Zahlungsweise.Jaehrlich_1);
      // The tax amount is derived as gross minus net, for example 119.00 - 100.00 = 19.00, and is
      // stored with the rate that was used.
      this.produktDatenKfz.SetSteuernFürZahlweise(bruttobeitrag - nettobeitrag, produktDatenKfz.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, BT_ST_Zahlungsweise.Jaehrlich_1, BT_ST_Steuerart.Versicherungsteuer_1);
    }

    private void ErmittleElementId()
    {
      // The two conditions do not overlap, so exactly one offset is added. Type class 20 gives
      // 1000000 + 1001 = 1001001, and type class 21 gives 1000000 + 2001 = 1002001.
      beitragsTabellenDaten.ElementId = 1000000;

      if (produktDatenKfz.GetTypklasse() < 21)
      {
        beitragsTabellenDaten.ElementId += 1001;
      }

      if (produktDatenKfz.GetTypklasse() > 20)
      {
        beitragsTabellenDaten.ElementId += 2001;
      }
    }

    private void InitialisiereProduktBerechnung()
    {
      // These checks come first because the lines below read .Value or cast the nullable getters
      // directly.
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKfz.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKfz.GetTypklasse(), KFZSpezifischeMeldungsTexte.Typklasse);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKfz.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);

      IKonzerngesellschaftFabrik konzerngesellschaftFabrik = new KonzerngesellschaftFabrik(produktDatenKfz);
      beitragsTabellenDaten.Konzerngesellschaft = konzerngesellschaftFabrik.BestimmeKonzerngesellschaft();

      beitragsTabellenDaten.Tarifgeneration = (DateTime)produktDatenKfz.GetTarifgeneration();
      beitragsTabellenDaten.Tarifjahr = produktDatenKfz.GetTarifjahr().Value;
      // Fixed key parts for this tariff: variant 40, premium set 11, and group and subgroup 0.
      beitragsTabellenDaten.Tarifvariante = 40;
      beitragsTabellenDaten.Beitragsset = 11;
      beitragsTabellenDaten.Gruppe = 0;
      beitragsTabellenDaten.Untergruppe = 0;

      this.ErmittleElementId();
    }

    #endregion
  }
}
