/*
 * Supplies the selectable entries for the Beihilfe stationary tariffs. Each static property builds
 * an info object that pairs a list of tariff codes with a display text. Alle and
 * AlleFuerAnwartschaft yield fixed sequences of those objects. Liste asks
 * BT_BeihilfeTarife.GetErlaubteStationaereTarife for the codes allowed for a person and product.
 * It then keeps the Alle entries whose tariff set equals that allowed set and turns them into
 * selection entries. The Kein entry, which has no tariffs and IstNulleintrag set, closes every
 * Liste result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  /// <summary>
  /// The generic base parameter is this class itself; Alle yields instances typed as that base, and
  /// the foreach in Liste casts them back to this class.
  /// </summary>
  public class BT_BeihilfeStationaerInfo : BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>
  {
    #region Statische Eigenschaften und Methoden

    #region Info-Element ermitteln

    #region Info-Elemente für Auswahllisten

    /// <summary>
    /// This is the one entry with two tariffs. Liste picks it only when the allowed set is exactly
    /// BS230 and BS221, in any order. An allowed set of just BS230 selects StationaerBS230 instead.
    /// </summary>
    public static BT_BeihilfeStationaerInfo StationaerBS221BS230
    {
      get
      {
        // The getter builds a new object and a new list on each read and caches nothing, as do all
        // the other properties here.
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BS230,
            BT_Tarif.KV_TARIFE.BS221,
          },
          Text = "2-Bett-Zimmer, Privatarzt (BS230/BS221)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBS250
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BS250
          },
          Text = "2-Bett-Zimmer, Privatarzt (BS250)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBS230
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BS230
          },
          Text = "2-Bett-Zimmer, Privatarzt (BS230)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBS235
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BS235
          },
          Text = "2-Bett-Zimmer, Privatarzt (BS235)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBS225
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BS225
          },
          Text = "2-Bett-Zimmer, Privatarzt (BS225)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBS220
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BS220
          },
          Text = "2-Bett-Zimmer, Privatarzt (BS220)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBS215
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BS215
          },
          Text = "2-Bett-Zimmer, Privatarzt (BS215)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBAS250
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BAS250
          },
          Text = "2-Bett-Zimmer, Privatarzt (BAS250)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBAS235
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BAS235
          },
          Text = "2-Bett-Zimmer, Privatarzt (BAS235)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBAS230
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BAS230
          },
          Text = "2-Bett-Zimmer, Privatarzt (BAS230)"
        };
        return result;
      }
    }
    
    public static BT_BeihilfeStationaerInfo StationaerBAS225
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BAS225
          },
          Text = "2-Bett-Zimmer, Privatarzt (BAS225)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBAS220
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BAS220
          },
          Text = "2-Bett-Zimmer, Privatarzt (BAS220)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBAS215
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BAS215
          },
          Text = "2-Bett-Zimmer, Privatarzt (BAS215)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerBAS200
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BAS200
          },
          Text = "2-Bett-Zimmer, Privatarzt (BAS200)"
        };
        return result;
      }
    }

    public static BT_BeihilfeStationaerInfo StationaerS2
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.S2
          },
          Text = "2-Bett-Zimmer, Privatarzt (S2)"
        };
        return result;
      }
    }

    /// <summary>
    /// This is the null entry, with an empty tariff list. Liste only compares entries against a
    /// non-empty allowed list, so the count check never matches this entry. Liste appends it
    /// separately at the end instead.
    /// </summary>
    public static BT_BeihilfeStationaerInfo Kein
    {
      get
      {
        BT_BeihilfeStationaerInfo result = new BT_BeihilfeStationaerInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            
          },
          Text = "<nicht absichern>",
          IstNulleintrag = true,
        };
        return result;
      }
    } 

    #endregion

    #region Liste - alle Info-Elemente

    /// <summary>
    /// Fixed order: the BAS entries first, then the BS entries, then S2, with Kein last. Liste
    /// yields its matches in this order, not in the order of the allowed codes. Each yield reads a
    /// property and so creates a new instance.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>> Alle()
    {
      yield return StationaerBAS200;
      yield return StationaerBAS215;
      yield return StationaerBAS220;
      yield return StationaerBAS225;
      yield return StationaerBAS230;
      yield return StationaerBAS235;
      yield return StationaerBAS250;
      yield return StationaerBS221BS230;
      yield return StationaerBS250;
      yield return StationaerBS220;
      yield return StationaerBS225;
      yield return StationaerBS215;
      yield return StationaerBS230;
      yield return StationaerBS235;
      yield return StationaerS2;
      yield return Kein;
      yield break;
    }

    #endregion

    #region Liste - alle Info-Elemente für Anwartschaft

    /// <summary>
    /// Same as Alle but without the BAS entries; Liste iterates Alle, not this sequence.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>> AlleFuerAnwartschaft()
    {
      yield return StationaerBS221BS230;
      yield return StationaerBS250;
      yield return StationaerBS215;
      yield return StationaerBS220;
      yield return StationaerBS225;
      yield return StationaerBS230;
      yield return StationaerBS235;
      yield return StationaerS2;
      yield return Kein;
      yield break;
    }

    #endregion
    #endregion

    #region Mögliche Eintragsinhalte für das Feld Pruefung.Info

    /// <summary>
    /// Liefert die Auswahleinträge der Tarife zurück, die abgeschlossen werden können.
    /// Der Eintrag "kein" wird immer angehängt.
    /// </summary>
    /// <param name="_beihilfeberechtigtePerson">Die beihilfeberechtigte Person</param>
    /// <param name="_person">Die versicherte Person (Partner oder Kind)</param>
    /// <param name="_einkommensGrenzePartner">Das Einkommen des Partners, welches beim versicherten Partner gilt</param>
    /// <param name="anz_BeruecksichtigungsfaehigenPersonen">Die Anzahl der berücksichtigungsfähigen Personen im Tarif</param>
    /// <param name="_produkt">Das Kranken-Produkt</param>
    public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Person _beihilfeberechtigtePerson,
      BT_Person _person, int _einkommensGrenzePartner, int anz_BeruecksichtigungsfaehigenPersonen,
      BT_KrankenProdukt _produkt)
    {

      // A null or empty result skips the matching step, so the caller then gets only the Kein
      // entry.
      List<BT_Tarif.KV_TARIFE> tarife = BT_BeihilfeTarife.GetErlaubteStationaereTarife(_beihilfeberechtigtePerson, _person,
        _einkommensGrenzePartner, anz_BeruecksichtigungsfaehigenPersonen, _produkt);
      if (tarife != null && tarife.Count > 0)
      {
        // Die Info-Liste wird auf die erlaubten Tarife eingeschränkt
        foreach (BT_BeihilfeStationaerInfo bInfo in BT_BeihilfeStationaerInfo.Alle())
        {
          // Equal counts plus an intersection as large as the allowed list mean the entry holds
          // exactly the allowed codes, ignoring order. Example: allowed [BS221, BS230] against
          // StationaerBS221BS230 gives counts 2 and 2 and an intersection of 2, which matches.
          // Against StationaerBS230 the counts are 1 and 2, so it does not match. Intersect
          // returns distinct codes, so a duplicate in the allowed list leaves the intersection
          // smaller and nothing matches.
          if (bInfo.Tarife.Count == tarife.Count &&
            bInfo.Tarife.Intersect(tarife).Count() == tarife.Count)
          {
            // Each match becomes a selection entry keyed by the entry's Identifizierer, with the
            // display value from its AuswahlEintrag. The loop goes on afterwards, so several
            // matching entries would each be yielded.
            yield return new BT_AuswahlEintrag<string>(bInfo.Identifizierer, bInfo.AuswahlEintrag().Wert);
            continue;
          }
        }
      }
      // "kein" ist immer auswählbar
      yield return new BT_AuswahlEintrag<string>(BT_BeihilfeStationaerInfo.Kein.Identifizierer, BT_BeihilfeStationaerInfo.Kein.AuswahlEintrag().Wert);
      yield break;
    }
    #endregion
    #endregion
  }
}
