/*
 * Translates a contract status chosen in the UI into BiPRO calculation-basis values and reads it
 * back. Four entries are defined, each keyed by the ToString of an enum member. Three use
 * BT_ST_Berechnungsgrundlage and the net-tariff entry uses BT_ST_WeitereBerechnungsgrundlage.
 * FindeVertragsstatus resolves a string to a boxed value of one of those enums. FuelleBiPro writes
 * that value into the matching property and sets the other one to null, so after a match exactly
 * one of the two is set.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  public class BT_VertragsstatusInfo
  {
    public static List<BT_AuswahlEintrag<string>> AuswahlListe()
    {
      // Only Einzelversicherung is offered. The other three entries are still recognised by
      // FindeVertragsstatus when a stored value is read.
      List<BT_AuswahlEintrag<string>> list = new List<BT_AuswahlEintrag<string>>() { Einzelversicherung };
      return list;
    }

    public static BT_AuswahlEintrag<string> Einzelversicherung
    {
      get
      {
        return new BT_AuswahlEintrag<string>(BT_ST_Berechnungsgrundlage.Einzel_0.ToString(), "Einzelversicherung");
      }
    }

    public static BT_AuswahlEintrag<string> Gruppenversicherung
    {
      get
      {
        return new BT_AuswahlEintrag<string>(BT_ST_Berechnungsgrundlage.Gruppe_1.ToString(), "Gruppenversicherung");
      }
    }

    public static BT_AuswahlEintrag<string> Mitarbeiterversicherung
    {
      get
      {
        return new BT_AuswahlEintrag<string>(BT_ST_Berechnungsgrundlage.Mitarbeiter_2.ToString(), "Mitarbeiterversicherung");
      }
    }

    public static BT_AuswahlEintrag<string> Nettotarife
    {
      get
      {
        // This entry belongs to the second enum type, so FuelleBiPro routes it into
        // WeitereBerechnungsgrundlage instead of Berechnungsgrundlage.
        return new BT_AuswahlEintrag<string>(BT_ST_WeitereBerechnungsgrundlage.GoPTarife_GruppentarifeohneProvision_0.ToString(), "GoP-Tarife - Gruppentarife ohne Provision");
      }
    }

    public static void FuelleBiPro(string _wert, BT_Tarif _btTarif)
    {
      // An unrecognised string yields null and the method returns without touching the tariff, so
      // existing values stay as they were.
      object vertragsstatus = FindeVertragsstatus(_wert);

      if (vertragsstatus == null)
      {
        return;
      }

      if (_btTarif == null)
      {
        return;
      }

      // Exact runtime type comparison on the boxed enum decides the target property. For example,
      // "Gruppenversicherung" yields Gruppe_1, which sets Berechnungsgrundlage to Gruppe_1 and
      // clears WeitereBerechnungsgrundlage.
      if (vertragsstatus.GetType() == typeof(BT_ST_Berechnungsgrundlage))
      {
        _btTarif.Berechnungsgrundlage = (BT_ST_Berechnungsgrundlage)vertragsstatus;
        _btTarif.WeitereBerechnungsgrundlage = null;
      }

      if (vertragsstatus.GetType() == typeof(BT_ST_WeitereBerechnungsgrundlage))
      {
        _btTarif.WeitereBerechnungsgrundlage = (BT_ST_WeitereBerechnungsgrundlage)vertragsstatus;
        _btTarif.Berechnungsgrundlage = null;
      }

    }

    public static void FuelleBiPro(string _wert, BT_KrankenProdukt _produkt)
    {
      object vertragsstatus = FindeVertragsstatus(_wert);

      if (vertragsstatus == null)
      {
        return;
      }

      if (_produkt == null)
      {
        return;
      }

      if (vertragsstatus.GetType() == typeof(BT_ST_Berechnungsgrundlage))
      {
        _produkt.Berechnungsgrundlage = (BT_ST_Berechnungsgrundlage)vertragsstatus;
        _produkt.WeitereBerechnungsgrundlage = null;
      }

      if (vertragsstatus.GetType() == typeof(BT_ST_WeitereBerechnungsgrundlage))
      {
        _produkt.WeitereBerechnungsgrundlage = (BT_ST_WeitereBerechnungsgrundlage)vertragsstatus;
        _produkt.Berechnungsgrundlage = null;
      }

      // The product's status is also pushed into every element that is a BT_Tarif. OfType skips
      // any other element types, and the string is resolved again for each tariff.
      foreach (BT_Tarif _btTarif in _produkt.Elementarprodukt.OfType<BT_Tarif>())
      {
        FuelleBiPro(_wert, _btTarif);
      }

    }


    /// <summary>
    /// Reads only Berechnungsgrundlage. A tariff that carries just WeitereBerechnungsgrundlage, as
    /// set for net tariffs, yields null here.
    /// </summary>
    public static BT_ST_Berechnungsgrundlage? Create(BT_Tarif _btTarif)
    {
      if (_btTarif == null)
      {
        return null;
      }

      if (_btTarif.Berechnungsgrundlage.HasValue == false)
      {
        return null;
      }

      return _btTarif.Berechnungsgrundlage;
    }

    /// <summary>
    /// Findet den zugehörigen SYRIVO-Vertragsstatus im übergebenen Produkt
    /// </summary>
    public static object Create(BT_KrankenProdukt _produkt)
    {
      if (_produkt == null)
      {
        return null;
      }

      // Berechnungsgrundlage takes precedence when both are set. The result is boxed as object, so
      // callers must check which of the two enum types they received.
      if (_produkt.Berechnungsgrundlage.HasValue == true)
      {
        return _produkt.Berechnungsgrundlage;
      }

      if (_produkt.WeitereBerechnungsgrundlage.HasValue == true)
      {
        return _produkt.WeitereBerechnungsgrundlage;
      }

      return null;
    }

    public static object FindeVertragsstatus(string _wert)
    {
      // The entries are tested in a fixed order and the first match wins. The input may be either
      // the key or the display value of an entry, since both are compared.
      if (_wert == BT_VertragsstatusInfo.Einzelversicherung.Schluessel ||
          _wert == BT_VertragsstatusInfo.Einzelversicherung.Wert)
      {
        return BT_ST_Berechnungsgrundlage.Einzel_0;
      }

      if (_wert == BT_VertragsstatusInfo.Gruppenversicherung.Schluessel ||
          _wert == BT_VertragsstatusInfo.Gruppenversicherung.Wert)
      {
        return BT_ST_Berechnungsgrundlage.Gruppe_1;
      }

      if (_wert == BT_VertragsstatusInfo.Mitarbeiterversicherung.Schluessel ||
          _wert == BT_VertragsstatusInfo.Mitarbeiterversicherung.Wert)
      {
        return BT_ST_Berechnungsgrundlage.Mitarbeiter_2;
      }

      if (_wert == BT_VertragsstatusInfo.Nettotarife.Schluessel ||
          _wert == BT_VertragsstatusInfo.Nettotarife.Wert)
      {
        return BT_ST_WeitereBerechnungsgrundlage.GoPTarife_GruppentarifeohneProvision_0;
      }

      return null;
    }

  }
}
