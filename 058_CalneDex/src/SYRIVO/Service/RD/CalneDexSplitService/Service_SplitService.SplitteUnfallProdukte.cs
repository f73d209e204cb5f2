/*
 * Splits the SUH products of an application into result items and fills in their company and
 * inventory ids. SplitteUnfallProdukte walks the application's sales products and hands each one's
 * SUH products to SchreibeProdukte. That method builds one Composite-category
 * InsuranceApplicationItem per group, collecting product, elementary-product and insured-partner
 * ids, and appends it to the shared SplitResponse. The id helpers look only at the first product
 * of each group. The file also checks a KV application number against a number range through the
 * database lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using System.Collections;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using System.Transactions;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenToHost;
using CalneDex;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using System.Data;
using CalneDex.Specifications.Services.VelteNix.Basis;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt;
using BT_ST_Konzerngesellschaft = SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Konzerngesellschaft;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  public partial class Service_SplitService : IService_SplitService
  {
    #region Eigenschaften

    /// <summary>
    /// Für die Prüfung der KV-Antragsnummer
    /// </summary>
    public enum NummernkreisKV
    {
      /// <summary>
      /// Members are passed to the lookup by name, so renaming one changes the range key it checks.
      /// </summary>
      AR,
      NPV,
      Rest,
      TEST,
      BKV,
      CARE
    }

    /// <summary>
    /// Sparten-Enumeration
    /// </summary>
    private enum Sparte
    {
      KV,
      LV,
      TALNETIX
    }

    private enum TechnischeDatenSchluessel
    {
      ///<summary>Kennzeichen Kombiantrag</summary>
      KennzeichenKombiAntrag,
      ///<summary>Kennzeichen Leben vorhanden</summary>
      HatLeben,
      ///<summary>Kennzeichen Kranken vorhanden</summary>
      HatKranken,
      ///<summary>Kennzeichen Komposit vorhanden</summary>
      HatKomposit
    }

    #endregion

    #region Öffentliche Methoden

    /// <summary>
    /// Prüft, ob die KV-Antragsnummer im angegebenen Nummernkreis gültig ist.
    /// </summary>
    public bool KVAntragsnummerGueltig(NummernkreisKV _nummernkreisKV, string _zuPruefendeNummer)
    {
      // The key is the member name; for example, NummernkreisKV.BKV is looked up as "BKV", and the
      // lookup's answer is returned unchanged.
      return DBNummernkreisZugriff.AntragsnummerGueltig(_nummernkreisKV.ToString(), _zuPruefendeNummer);
    }

    /// <summary>
    /// Builds one split item from a group of SUH products and appends it to the response; a null or
    /// empty group, or a null response, adds nothing.
    /// </summary>
    private static void SchreibeProdukte(IEnumerable<BT_SUHVersicherung> _produktListe, ref SplitResponse _resp)
    {
      // Count() enumerates the sequence, and a non-empty group means FirstOrDefault below returns
      // the group's first element.
      if (_produktListe == null || _produktListe.Count().Equals(0) || _resp == null)
      {
        return;
      }

      // SUH
      var splitElement = new InsuranceApplicationItem
      {
        Category = SYRIVO.Service.RD.CalneDexSplitService.Category.Composite
      };

      // Product ids are appended in input order without any duplicate check.
      foreach (BT_SUHVersicherung suh in _produktListe)
      {
        if (splitElement.RelatedProductIds == null)
        {
          splitElement.RelatedProductIds = new List<string> { suh.ID };
        }
        else
        {
          splitElement.RelatedProductIds.Add(suh.ID);
        }

        // Unterproduktn der Klasse BT_Deckung enthalten versicherte Personen
        if (splitElement.RelatedPartnerId == null)
        {
          // Created even when no coverage names a person, so every item built here carries a
          // non-null partner list, possibly empty.
          splitElement.RelatedPartnerId = new List<string>();
        }

        // The cast requires Elementarprodukt to be a List<BT_Elementarprodukt> at runtime; any
        // other collection type raises InvalidCastException.
        var lSuhUP = (List<BT_Elementarprodukt>)suh.Elementarprodukt;
        foreach (BT_Elementarprodukt up in lSuhUP)
        {
          // Only BT_Deckung entries contribute partners; entries without an insured person or with
          // an empty PartnerID are skipped, and each PartnerID is kept once. Two products both
          // covering P1 give RelatedPartnerId [P1] but two product ids.
          var deck = up as BT_Deckung;
          if (deck != null && deck.VersichertePerson != null
            && !String.IsNullOrEmpty(deck.VersichertePerson.PartnerID)
            && !splitElement.RelatedPartnerId.Contains(deck.VersichertePerson.PartnerID))
          {
            splitElement.RelatedPartnerId.Add(deck.VersichertePerson.PartnerID);
          }

          // Unlike partner ids, elementary-product ids are not deduplicated; if no product has
          // elementary products, this list stays null.
          if (splitElement.RelatedElementaryProductIds == null)
          {
            splitElement.RelatedElementaryProductIds = new List<string>() { up.ID };
          }
          else
          {
            splitElement.RelatedElementaryProductIds.Add(up.ID);
          }
        }
      }

      // TM-8505: CompanyRD ID anhand der gewünschten Konzerngesellschaft ermitteln 
      SchreibeCompanyID(_produktListe.FirstOrDefault(), ref splitElement);
      // Company and inventory ids come from the first product only; the other products in the
      // group do not affect them.
      SchreibeInventoryID(_produktListe.FirstOrDefault(), ref splitElement);

      // Appends to the list that the SplitResponse constructor creates; a response whose list has
      // been set to null would throw here.
      _resp.InsuraceApplicationItems.Add(splitElement);
    }

    /// <summary>
    /// Each sales product for which HatSUHProdukt holds yields at most one item, so two such sales
    /// products give two items. SetzeVNInRelatedPartnerID runs once, after all items are added.
    /// </summary>
    private static void SplitteUnfallProdukte(BT_Antrag _antrag, ref SplitResponse _resp)
    {
      IEnumerable<BT_Verkaufsprodukt> suhVkp = _antrag.Verkaufsprodukt.Where(_vkp => _vkp.HatSUHProdukt());

      foreach (var vkp in suhVkp)
      {
        // OfType drops non-SUH products; if none remain, SchreibeProdukte adds no item for this
        // sales product.
        IEnumerable<BT_SUHVersicherung> suhVers = vkp.Produkt.OfType<BT_SUHVersicherung>();

        SchreibeProdukte(suhVers, ref _resp);
      }

      SetzeVNInRelatedPartnerID(_antrag, _resp);
    }

    /// <summary>
    ///  TM-8505: CompanyRD ID anhand der BUZ -1-Werte der Bipro ermitteln
    /// </summary>
    private static void SchreibeCompanyID(BT_Produktbaustein _produkt, ref InsuranceApplicationItem _resp)
    {
      // A null product or item throws, while a product without a group company leaves CompanyId as
      // it was.
      if (_produkt == null)
      {
        throw new Exception("Fehler in SchreibeCompanyID: _produkt==null");
      }

      if (_resp == null)
      {
        throw new Exception("Fehler in SchreibeCompanyID: _resp==null");
      }

      if (_produkt.GetKonzernGesellschaft() == null)
      {
        return;
      }

      // The mapped cases set CompanyId to 1, 2, 5, 11, 13 or 21, with two cases sharing 13. The
      // first two listed cases and any unlisted value leave CompanyId unchanged.
      switch (_produkt.GetKonzernGesellschaft())
      {
        case BT_ST_Konzerngesellschaft.nichtOeffentlicheOeD:
          break;
        case BT_ST_Konzerngesellschaft.BaM:
          break;
        case BT_ST_Konzerngesellschaft.Basler:
          _resp.CompanyId = 1;
          break;
        case BT_ST_Konzerngesellschaft.Velvavel:
          _resp.CompanyId = 2;
          break;
        case BT_ST_Konzerngesellschaft.BankersLife:
          _resp.CompanyId = 5;
          break;
        case BT_ST_Konzerngesellschaft.BaslerLebenSBK:
          _resp.CompanyId = 11;
          break;
        case BT_ST_Konzerngesellschaft.BaslerSterbegeldkasse:
        case BT_ST_Konzerngesellschaft.BaslerLebenSBK2:
          _resp.CompanyId = 13;
          break;
        case BT_ST_Konzerngesellschaft.VelvavelLife:
          _resp.CompanyId = 21;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// TM-8505: InventoryID ermitteln
    /// </summary>
    private static void SchreibeInventoryID(BT_Produktbaustein _produkt, ref InsuranceApplicationItem _resp)
    {
      if (_produkt == null)
      {
        throw new Exception("Fehler in SchreibeInventoryID: _produkt==null");
      }

      if (_resp == null)
      {
        throw new Exception("Fehler in SchreibeInventoryID: _resp==null");
      }

      // Leben products get 2 and Kranken products get 1; any other product type leaves InventoryId
      // unchanged.
      if (_produkt is SYRIVO.Net.DM.Bipro.Leben.BT_Produkt)
      {
        _resp.InventoryId = 2;
        return;
      }

      if (_produkt is BT_KrankenProdukt)
      {
        _resp.InventoryId = 1;
      }
    }

    #endregion
  }
}
