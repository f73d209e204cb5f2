/*
 * Gathers the product, insured-person and user facts that decide which tariff variants of a
 * pension offer are available. The constructor stores the user, the preset name and the GAN flag,
 * and then Init derives the product flags. The Erlaubt and Vorhanden methods combine those flags
 * with the user's rights and tariff entries at call time. Init leaves everything at its default
 * and InitOk false when the product or its main insurance is missing, so callers should check
 * InitOk before relying on the flags.
 */
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.BAV.Datenklassen
{
  public class BT_TarifAuspraegungDaten
  {
    public BT_TarifAuspraegungDaten(BT_Produkt produkt, BT_Person vp, BL.Benutzerverwaltung.Contracts.IBT_Benutzer benutzer, bool istGan, string voreinstellung)
    {      
      Benutzer = benutzer;
      Voreinstellung = voreinstellung;
      IstGan = istGan;
      Init(produkt, vp);     
    }

    public BT_Elementarprodukt Hv { set; get; }
    public BT_Person Vp { set; get; }
    public bool IstNbl { set; get; }
    public bool HatPflegeoption { set; get; }
    public bool IstLeistungszusageOderOrgan { set; get; }
    public bool IstMitarbeitertarif { set; get; }
    public bool HatHinterbliebenenrente { set; get; }
    public bool IstLiqui { set; get; }
    public bool IstVervielfaeltigung { set; get; }
    public bool HatProgressiveDynamik { set; get; }
    public bool IstDirektversicherung { set; get; }
    public bool IstPensionszusage { set; get; }
    public bool IstPensionskasse { set; get; }
    public bool NurEinmalbeitrag { set; get; }
    public bool IstComfortRente { set; get; }

    public bool HatBzml { set; get; }

    public bool HatBolz { set; get; }


    private BL.Benutzerverwaltung.Contracts.IBT_Benutzer Benutzer { get; set; }
    private string Voreinstellung { get; set; }
    public bool InitOk {private set; get; }
    public bool IstGan { private set; get; }

    public bool IstRechtVorhanden(string recht)
    {
      return Benutzer != null && Benutzer.IstRechtVorhanden(recht);
    }

    public bool IstTarifVorhanden(string tarif)
    {
      return Benutzer != null && Benutzer.IstTarifVorhanden(tarif);
    }

    /// <summary>
    /// The variant is allowed with no preset or with exactly "OptimumGarant" (case-sensitive), and
    /// any other preset excludes it.
    /// </summary>
    public bool IstNFRxx70SErlaubt()
    {
      return Voreinstellung == null || Voreinstellung == "OptimumGarant";
    }


    public bool IstNFRxx10Erlaubt()
    {
      // The check needs both no preset and the user right, and a null user fails the right check.
      return Voreinstellung == null && IstRechtVorhanden(BT_Rechtezugriff.L_NFR2510EinmalBtrgFuerDirektversicherung);
    }

    public bool IstNxx94Erlaubt()
    {
      return IstTarifVorhanden(BT_Tarifezugriff.bAV_Nxx94K3);
    }
       
    private void Init(BT_Produkt produkt, BT_Person vp)
    {
      var hv = produkt == null ? null : produkt.GetHauptVersicherung();
      if (produkt == null || hv == null)
      {
        // Vp is not stored in this case either, even when a person was passed.
        InitOk = false;
        return;
      }
      Hv = hv;
      Vp = vp;
      IstNbl = produkt.IstNbl();
      HatPflegeoption = hv.HatPflegeoption();
      IstLeistungszusageOderOrgan = BT_TarifAuspraegungInfo.IstLeistungszusageOderOrgan(produkt, vp);
      IstMitarbeitertarif = produkt.IstMitarbeiterTarif();
      HatHinterbliebenenrente = hv.HatHinterbliebenenrente();
      IstLiqui = produkt.IstLiquidationsversicherung();
      IstVervielfaeltigung = produkt.IstVervielfaeltigung();
      // The flag is true when any sum or benefit entry has any guaranteed increase of type
      // ProgressiveDynamik_01, and an empty list gives false.
      HatProgressiveDynamik = hv.VersicherungssummeOderLeistung.Any(
       x => x.GarantierteErhoehung.Any(y => y.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01));
      IstDirektversicherung = produkt.IstDirektversicherung();
      IstPensionszusage = produkt.IstPensionszusage();
      IstPensionskasse = produkt.IstPensionskasse();
      var zahlweise = produkt.GetZahlweise();
      // A single payment counts as a pure single premium unless the product is a pension promise
      // with a benefit promise. For example, Einmalig_6 on a direct insurance gives true, while
      // Einmalig_6 on a pension promise with Leistungszusage gives false.
      NurEinmalbeitrag = zahlweise == BT_ST_Zahlungsweise.Einmalig_6 && (!produkt.IstPensionszusage() || !produkt.HatLeistungszusage());
      IstComfortRente = hv.HatLeistungsartGemischt();
      HatBzml = produkt.HatBzml();
      HatBolz = produkt.HatBolz();
      InitOk = true;
    }
  }
}
