/*
 * Captures tariff-type facts about a pension product and the current user for later checks. The
 * constructor reads the product's flags, its implementation path and its main insurance once and
 * keeps them as fixed snapshots. The Benutzer-based methods instead query the user's tariff and
 * right entries on every call. A null product leaves every flag false and Hv and Durchfuehrungsweg
 * null, and a null user makes each user-based check return false.
 */
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.BAV.Datenklassen
{
  public class BT_TarifArtDaten
  {    
    public BT_TarifArtDaten(BT_Produkt  produkt, BT_Person vp, BL.Benutzerverwaltung.Contracts.IBT_Benutzer benutzer )
    {      
      Benutzer = benutzer; 
      Produkt = produkt;
      Vp = vp;
      if (produkt != null)
      {
        IstEinmalbeitrag = produkt.IstEinmalbeitrag();
        IstMitarbeitertarif = produkt.IstMitarbeiterTarif();
        IstNbl = produkt.IstNbl();
        Durchfuehrungsweg = produkt.GetDurchfuehrungsweg();
        Hv = produkt.GetHauptVersicherung();
        // Without a main insurance, the two Hv-derived flags keep their default of false.
        if (Hv != null)
        {
          HatPflegeoption = Hv.HatPflegeoption();
          HatHinterbliebenenrente = Hv.HatHinterbliebenenrente();
        }
      }
    }

    public BT_Produkt Produkt { get; private set; }
    public BT_Elementarprodukt Hv { get; private set; }
    public BT_Person Vp { get; private set; }
    public BT_ST_Durchfuehrungsweg? Durchfuehrungsweg { get; private set; }
    public bool HatPflegeoption { get; private set; }
    public bool IstEinmalbeitrag { get; private set; }
    public bool IstMitarbeitertarif { private set; get; }
    public bool HatHinterbliebenenrente { private set; get; }
    public bool IstNbl { get; private set; }
    private BL.Benutzerverwaltung.Contracts.IBT_Benutzer Benutzer { get; set; }

    public bool RenteNurFondsgebunden
    {
      get { return Benutzer != null && Benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_RenteNurFondsgebunden); }
    }

    /// <summary>
    /// Any one of three tariff entries blocks the DAX pension: an unconditional one, one that
    /// applies only to single premiums, and one that applies only with a care option. For example,
    /// a regular-premium product without a care option is blocked only by L_KeineDaxRente.
    /// </summary>
    public bool IstDaxRenteGesperrt()
    {
      if (Benutzer != null && Benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineDaxRente))
      {
        return true;
      }
      if (IstEinmalbeitrag && Benutzer != null && Benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineDaxRenteEinmalbeitrag))
      {
        return true;
      }
      if (HatPflegeoption && Benutzer != null && Benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineDaxRenteMitPflegeoption))
      {
        return true;
      }
      return false;
    }


    public bool IstKonzeptRenteGesperrt()
    {
      if (Benutzer != null && Benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineKonzeptrente))
      {
        // Produkt is used only in this branch, and a support-fund product whose user holds the
        // override right is exempt from the block.
        if (Produkt.IstUnterstuetzungskasse() && Benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_Konzeptrente_obwohl_L_KeineKonzeptrente))
        {
          return false;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// SGU ist nur im Durchführungsweg <code>Direktversicherung (BT_ST_Durchfuehrungsweg.Direktversicherung)</code> erlaubt.
    /// </summary>
    public bool IstSguErlaubt()
    {
      // A null implementation path compares unequal, so an instance built without a product never
      // allows SGU.
      if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// NBRxx01 Einmalbeitrag ist nur im Durchführungsweg "Direktversicherung" erlaubt.
    /// </summary>
    public bool IstNbrxx01EinmalbeitragInDvErlaubt()
    {
      // The result depends only on the user's tariff entry, not on Durchfuehrungsweg.
      return Benutzer != null && (Benutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_DV_NBRxx01Einmalbeitrag));
    }

    public bool KeineKonventionellenKapitaltarife()
    {
      return Benutzer != null && Benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineKapitaltarifeKonventionell);
    }
       
  }
}
