/*
 * Describes the two ways a survivor pension can be stated, a monthly euro amount or a percentage
 * of the guaranteed old-age pension, and writes the chosen way onto a BT_Rente. Each static
 * property builds a new instance, so lookups compare by Schluessel or VorgabeArt. Alle yields both
 * kinds, and the Create overloads search it by key, by enum or through an element product.
 * FuelleBipro resolves a key through Create, sets VorgabeArt and converts VorgabeWert when the
 * kind changes.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
  /// <summary>
  /// Information zur Vorgabeart der Hinterbliebenenversorgung sammeln (Schlüssel, Text, Vorgabe-Enum)
  /// </summary>
  public class BT_HinterbliebenenVorgabeInfo : BT_InfoMitSchluessel
  {
    /// <summary>
    /// Vorgabe
    /// </summary>
    public BT_ST_VorgabeArt VorgabeArt { get; set; }

    /// <summary>
    /// The base constructor takes the text first and the key second.
    /// </summary>
    private BT_HinterbliebenenVorgabeInfo(string _schluessel, string _text, BT_ST_VorgabeArt _vorgabeArt)
      : base(_text, _schluessel)
    {
      VorgabeArt = _vorgabeArt;
    }

    /// <summary>
    /// Euro
    /// </summary>
    public static BT_HinterbliebenenVorgabeInfo Euro => new BT_HinterbliebenenVorgabeInfo(BT_ST_VorgabeArt.Euro.ToString(), "in EUR mtl. garantiert", BT_ST_VorgabeArt.Euro);

    /// <summary>
    /// Prozent
    /// </summary>
    public static BT_HinterbliebenenVorgabeInfo Prozent => new BT_HinterbliebenenVorgabeInfo(BT_ST_VorgabeArt.Prozentsatz.ToString(), "in Prozent der garantierten Altersrente", BT_ST_VorgabeArt.Prozentsatz);

    /// <summary>
    /// Alle Informationen
    /// </summary>
    /// <returns></returns>
    public static IEnumerable<BT_HinterbliebenenVorgabeInfo> Alle()
    {
      yield return Euro;
      yield return Prozent;
    }

    /// <summary>
    /// Liste an Auswahleinträgen
    /// </summary>
    /// <returns></returns>
    public static List<BT_AuswahlEintrag<string>> Liste(BT_Produkt _produkt)
    {
      var hauptVersicherung = _produkt.GetHauptVersicherung();
      List<BT_AuswahlEintrag<string>> ret = new List<BT_AuswahlEintrag<string>>();
      // The list stays empty when there is no main insurance or when it lacks the Werteverifiziert
      // attribute.
      if (hauptVersicherung != null && hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Werteverifiziert))
      {
        ret.Add(Euro.AuswahlEintrag());
        ret.Add(Prozent.AuswahlEintrag());
      }
      return ret;
    }

    /// <summary>
    /// Erzeugt Unterklasse aus String
    /// </summary>
    /// <param name="_text"></param>
    /// <returns></returns>
    public static BT_HinterbliebenenVorgabeInfo Create(string _text)
    {
      // An unknown or null key matches neither entry, so the result is null.
      return Alle().FirstOrDefault(_info => _info.Schluessel == _text);
    }

    /// <summary>
    /// Erzeugt Unterklasse aus Vorgabeart
    /// </summary>
    /// <param name="_vorgabeArt"></param>
    /// <returns></returns>
    public static BT_HinterbliebenenVorgabeInfo Create(BT_ST_VorgabeArt? _vorgabeArt)
    {
      // A null VorgabeArt matches neither entry and gives null.
      return Alle().FirstOrDefault(_info => _info.VorgabeArt == _vorgabeArt);
    }

    /// <summary>
    /// Erzeuge Info aus Produkt
    /// </summary>
    /// <param name="_elProdukt"></param>
    /// <returns></returns>
    public static BT_HinterbliebenenVorgabeInfo Create(BT_Elementarprodukt _elProdukt)
    {
      // Any element product that is not a BT_Rente, or a BT_Rente without
      // Hinterbliebenenversorgung, gives null.
      if (_elProdukt is BT_Rente && ((BT_Rente)_elProdukt).Hinterbliebenenversorgung != null)
      {
        return Create(((BT_Rente)_elProdukt).Hinterbliebenenversorgung.VorgabeArt);
      }
      return null;
    }

    /// <summary>
    /// Abfüllen aller Werte aus String
    /// </summary>
    /// <param name="_wert"></param>
    /// <param name="_rente"></param>
    public static void FuelleBipro(string _wert, BT_Rente _rente)
    {
      const int monate = 12;
      if (_rente == null)
        return;
      var hinterbliebenenvorgabeInfo = Create(_wert);
      // A Hinterbliebenenversorgung is created only for a known key, so an unknown key on an empty
      // rente changes nothing.
      if (_rente.Hinterbliebenenversorgung == null && hinterbliebenenvorgabeInfo != null)
        _rente.Hinterbliebenenversorgung = new BT_Hinterbliebenenversorgung();
      if (_rente.Hinterbliebenenversorgung != null)
      {
        // An unknown key clears VorgabeArt but leaves VorgabeWert as it was.
        if (hinterbliebenenvorgabeInfo == null)
        {
          _rente.Hinterbliebenenversorgung.VorgabeArt = null;
          return;
        }

        // The old kind is kept before it is overwritten, so the conversion below runs only on a
        // real switch.
        BT_ST_VorgabeArt? altevorgabe = _rente.Hinterbliebenenversorgung.VorgabeArt;
        _rente.Hinterbliebenenversorgung.VorgabeArt = hinterbliebenenvorgabeInfo.VorgabeArt;

        // Switching to Euro from any other kind, null included, multiplies the value by 12, for
        // example 50 becomes 600. A null value stays null.
        if (hinterbliebenenvorgabeInfo.VorgabeArt == BT_ST_VorgabeArt.Euro && altevorgabe != BT_ST_VorgabeArt.Euro)
          _rente.Hinterbliebenenversorgung.VorgabeWert = _rente.Hinterbliebenenversorgung.VorgabeWert * monate;
        else if (hinterbliebenenvorgabeInfo.VorgabeArt == BT_ST_VorgabeArt.Prozentsatz && altevorgabe == BT_ST_VorgabeArt.Euro)
        {
          // Switching from Euro to Prozentsatz divides by 12 and rounds to two decimals, for
          // example 100 becomes 8.33. A null value is skipped because the cast to decimal would
          // throw. Every other switch keeps the value.
          if (_rente.Hinterbliebenenversorgung.VorgabeWert != null)
            _rente.Hinterbliebenenversorgung.VorgabeWert = Math.Round((decimal)(_rente.Hinterbliebenenversorgung.VorgabeWert / monate), 2);
        }
      }
    }
  }
}
