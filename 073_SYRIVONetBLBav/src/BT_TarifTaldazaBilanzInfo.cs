/*
 * Defines the three balance-sheet tariffs and derives which one applies from a product's payment
 * mode and its further product attributes. Each tariff carries an optional product attribute and a
 * payment mode. Liste builds the user's choice from the product and the user's tariff rights,
 * Create maps back from a key or a product, and FuelleBipro writes the selected tariff's attribute
 * into the product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using vkben = SYRIVO.Net.BL.Benutzerverwaltung.API;

// ReSharper disable once CheckNamespace
namespace SYRIVO.Net.BL.BAV
{
  public class BT_TarifTaldazaBilanzInfo : BT_InfoMitSchluessel
  {
    /// <summary>
    /// The optional attribute is what FuelleBipro writes into the product; a null attribute means
    /// the tariff adds none.
    /// </summary>
    private BT_TarifTaldazaBilanzInfo(string schluessel, string text, BT_ST_WeiteresProduktAttribut? wpa, BT_ST_Zahlungsweise zahlweise)
      : base(text, schluessel)
    {
      this.WeiteresProduktattribut = wpa;
      this.Zahlweise = zahlweise;
    }

    private BT_ST_WeiteresProduktAttribut? WeiteresProduktattribut { get; set; }
    private BT_ST_Zahlungsweise Zahlweise { get; set; }

    /// <summary>
    /// Each property creates a fresh instance on every access.
    /// </summary>
    public static BT_TarifTaldazaBilanzInfo TALDAZARxx01L => new BT_TarifTaldazaBilanzInfo("TALDAZARxx01L", "Einmalbeitragstarif", null, BT_ST_Zahlungsweise.Einmalig_6);
    public static BT_TarifTaldazaBilanzInfo TALDAZARxx02L => new BT_TarifTaldazaBilanzInfo("TALDAZARxx02L", "Ratentarif mit verteilten Abschlusskosten", BT_ST_WeiteresProduktAttribut.VerteilteKosten, BT_ST_Zahlungsweise.Jaehrlich_1);
    public static BT_TarifTaldazaBilanzInfo TALDAZARxx03L => new BT_TarifTaldazaBilanzInfo("TALDAZARxx03L", "Ratentarif", null, BT_ST_Zahlungsweise.Jaehrlich_1);

    public static IEnumerable<BT_TarifTaldazaBilanzInfo> Alle()
    {
      yield return TALDAZARxx01L;
      yield return TALDAZARxx02L;
      yield return TALDAZARxx03L;
    }

    public static BT_TarifTaldazaBilanzInfo Create(string schluessel)
    {
      return Alle().SingleOrDefault(x => x.Schluessel == schluessel);
    }

    /// <summary>
    /// A single payment is checked first and wins even if VerteilteKosten is present. Example:
    /// annual payment with VerteilteKosten gives TALDAZARxx02L; annual payment without it gives
    /// TALDAZARxx03L.
    /// </summary>
    public static BT_TarifTaldazaBilanzInfo Create(BT_Elementarprodukt hv)
    {
      if (hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
        return TALDAZARxx01L;
      if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.VerteilteKosten))
        return TALDAZARxx02L;
      return TALDAZARxx03L;
    }

    /// <summary>
    /// A single premium offers only TALDAZARxx01L. For instalments, TALDAZARxx02L is shown unless the user
    /// holds the prohibiting right, and TALDAZARxx03L only with its explicit right, so the list can
    /// come out empty.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> Liste(BT_Produkt produkt, IBT_Benutzer benutzer)
    {
      var result = new List<BT_AuswahlEintrag<string>>();
      if (produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
      {
        result.Add(TALDAZARxx01L.AuswahlEintrag());
      }
      else
      {
        if (! benutzer.IstTarifVorhanden(vkben.BT_Tarifezugriff.bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenVerboten))
          result.Add(TALDAZARxx02L.AuswahlEintrag());
        if (benutzer.IstTarifVorhanden(vkben.BT_Tarifezugriff.bAV_TaldazaBilanzfoermigRatentarifOhneVerteilteKosten))
          result.Add(TALDAZARxx03L.AuswahlEintrag());
      }

      return result;
    }

    /// <summary>
    /// An unknown key makes Create return null, which the overload below turns into an empty
    /// attribute list.
    /// </summary>
    public static void FuelleBipro(string schluessel, BT_Elementarprodukt hv)
    {
      FuelleBipro(Create(schluessel), hv);
    }

    public static void FuelleBipro(BT_TarifTaldazaBilanzInfo info, BT_Elementarprodukt hv)
    {
      // All existing further attributes are removed, not just VerteilteKosten, so the product ends
      // up holding at most the one attribute of the chosen tariff.
      hv.WeiteresProduktAttribut.Clear();
      if (info != null)
      {
        if (info.WeiteresProduktattribut != null)
          hv.WeiteresProduktAttribut.Add(info.WeiteresProduktattribut.Value);
      }
    }
  }
}
