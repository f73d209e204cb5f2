/*
 * Describes the risk tariff steps of a product's main insurance: one entry with step 100 and ten
 * falling entries with steps 0 to 9, each tied to a product attribute. Every property call creates
 * a new instance, so matching goes by Schluessel, Stufe and the base-class comparison rather than
 * by reference. Create resolves a key, or reads a product's main insurance back to an entry.
 * FuelleBipro writes a chosen entry's step and attribute into the main insurance, or clears them
 * for an empty key. Auswahlliste offers only the falling steps.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
  public class BT_RisikotarifeStufeInfo : BT_ProduktAttributInfo
  {
    /// <summary>
    /// Holds the step number for each entry; Stufe exposes it as nullable so it compares directly
    /// with the nullable Tarifstufe of an elementary product.
    /// </summary>
    private readonly int m_stufe;

    private BT_RisikotarifeStufeInfo(string _text, IEnumerable<BT_ST_Produktattribut> _attribute, int _stufe) : base(_text, _attribute, null)
    {
      m_stufe = _stufe;
    }

    public int? Stufe => m_stufe;

    /// <summary>
    /// Step 100 with the TodesfallleistungSteigend_02 attribute; it is part of Alle, so Create and
    /// FuelleBipro accept it, but Auswahlliste leaves it out.
    /// </summary>
    public static BT_RisikotarifeStufeInfo RisikotarifeGleichbleibend
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("100 - Todesfallleistung gleichbleibend 100%", new[] { BT_ST_Produktattribut.TodesfallleistungSteigend_02 }, 100);
      }
    }

    /// <summary>
    /// Step 0 and steps 1 to 9 below share the TodesfallleistungFallend_03 attribute and differ
    /// only in text and Stufe, so Stufe is what tells them apart when a product is read back.
    /// </summary>
    public static BT_RisikotarifeStufeInfo RisikotarifeFallend0
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("monatlich gleichmäßig fallend", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 0);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend1
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("1% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 1);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend2
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("2% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 2);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend3
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("3% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 3);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend4
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("4% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 4);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend5
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("5% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 5);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend6
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("6% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 6);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend7
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("7% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 7);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend8
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("8% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 8);
      }
    }

    public static BT_RisikotarifeStufeInfo RisikotarifeFallend9
    {
      get
      {
        return new BT_RisikotarifeStufeInfo("9% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", new[] { BT_ST_Produktattribut.TodesfallleistungFallend_03 }, 9);
      }
    }

    /// <summary>
    /// Order matters for the FirstOrDefault lookups below: the first matching entry wins.
    /// </summary>
    public static IEnumerable<BT_RisikotarifeStufeInfo> Alle()
    {
      yield return RisikotarifeGleichbleibend;
      yield return RisikotarifeFallend0;
      yield return RisikotarifeFallend1;
      yield return RisikotarifeFallend2;
      yield return RisikotarifeFallend3;
      yield return RisikotarifeFallend4;
      yield return RisikotarifeFallend5;
      yield return RisikotarifeFallend6;
      yield return RisikotarifeFallend7;
      yield return RisikotarifeFallend8;
      yield return RisikotarifeFallend9;
    }

    public static BT_RisikotarifeStufeInfo Create(string _text)
    {
      // Blank or whitespace text yields null before any comparison.
      if (string.IsNullOrWhiteSpace(_text)) return null;

      return Alle().FirstOrDefault(_info => _info.Schluessel == _text);
    }

    /// <summary>
    /// Looks up the entry whose Schluessel equals the chosen entry's key and returns its step, or
    /// null if none matches; the elementary product is checked for null but otherwise not read.
    /// </summary>
    public static int? CreateStufe(BT_Elementarprodukt _elementarProdukt, BT_AuswahlEintrag<string> _auswahlEintrag)
    {
      if (_elementarProdukt == null) throw new System.NullReferenceException("CreateStufe benötigt ein gültiges Elementarprodukt");

      var info = Alle().FirstOrDefault(_alle => _alle.Schluessel == _auswahlEintrag.Schluessel);
      if (info == null)
        return null;

      return info.Stufe;
    }

    /// <summary>
    /// An entry matches when its step equals the main insurance's Tarifstufe and the base-class
    /// Equals, given all entries and the insurance, also holds. With Tarifstufe 3, only
    /// RisikotarifeFallend3 can match; a null Tarifstufe matches nothing, since every Stufe has a
    /// value.
    /// </summary>
    public static BT_RisikotarifeStufeInfo Create(BT_Produkt _produkt)
    {
      var result = _produkt.GetHauptVersicherung();
      return Alle()
        .ToList()
        .FirstOrDefault(_info => _info.Stufe == result.Tarifstufe && _info.Equals(Alle(), result));
    }

    public static void FuelleBipro(string _text, BT_Produkt _produkt)
    {
      // A null product leaves nothing to change.
      if (_produkt == null)
        return;

      BT_Elementarprodukt hauptProdukt = _produkt.GetHauptVersicherung();
      if (!string.IsNullOrWhiteSpace(_text))
      {
        BT_RisikotarifeStufeInfo info = Create(_text);
        // A non-blank key that matches no entry returns without touching the insurance.
        if (info == null)
          return;

        hauptProdukt.Tarifstufe = info.Stufe;
        // The base class writes the attribute, receiving the full entry set together with the
        // insurance.
        info.FuelleBiproProduktAttribut(Alle(), hauptProdukt);
      }
      else
      {
        // An empty key clears the step. A steigend attribute is removed only when the insurance
        // has no fixed maturity, while a fallend attribute is always removed when present.
        hauptProdukt.Tarifstufe = null;
        if (hauptProdukt.HatTodesfallleistungSteigend() && !hauptProdukt.HatFestenAblauftermin())
          hauptProdukt.Produktattribut.Remove(BT_ST_Produktattribut.TodesfallleistungSteigend_02);
        if (hauptProdukt.HatTodesfallleistungFallend())
          hauptProdukt.Produktattribut.Remove(BT_ST_Produktattribut.TodesfallleistungFallend_03);
      }
    }

    /// <summary>
    /// Lists the selectable steps 0 to 9 for the falling tariffs; step 100 is only reached through
    /// its key or a product that already carries it.
    /// </summary>
    public static IEnumerable<BT_AuswahlEintrag<string>> Auswahlliste()
    {
      yield return RisikotarifeFallend0.AuswahlEintrag();
      yield return RisikotarifeFallend1.AuswahlEintrag();
      yield return RisikotarifeFallend2.AuswahlEintrag();
      yield return RisikotarifeFallend3.AuswahlEintrag();
      yield return RisikotarifeFallend4.AuswahlEintrag();
      yield return RisikotarifeFallend5.AuswahlEintrag();
      yield return RisikotarifeFallend6.AuswahlEintrag();
      yield return RisikotarifeFallend7.AuswahlEintrag();
      yield return RisikotarifeFallend8.AuswahlEintrag();
      yield return RisikotarifeFallend9.AuswahlEintrag();
    }
  }
}
