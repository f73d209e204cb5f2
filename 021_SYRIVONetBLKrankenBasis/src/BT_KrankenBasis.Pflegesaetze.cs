/*
 * Builds care-benefit tables from a health product's care tariffs (PTF1 to PTF3, NPV, PTS) as
 * arrays with one slot per level, in monthly or per-day form. The stationary variants start from
 * the matching ambulant result and add the PTS amount on top. Other helpers read a desired care
 * value from a person's analysis data, pick the special-condition amount of a sales product, build
 * a heading string from the sorted tariffs, and check whether a person's profession is insurable.
 * That last check adds a hint message through MeldungHinzufuegen when it fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;

namespace SYRIVO.Net.BL.KrankenBasis
{
  public partial class BT_KrankenBasis : BT_Basis
  {
    #region Pflegekosten

    /// <summary>
    /// ambuliant HZP 57.1 + 58.1 + 59.1 (+ 54 Minus bei Pflegegrad 2)
    /// 
    /// </summary>
    /// <param name="_produkt"></param>
    /// <param name="_monatlicheWerte"></param>
    /// <returns></returns>
    public static int[] HolePflegesaetzeAmbulant(BT_KrankenProdukt _produkt, Boolean _monatlicheWerte = true)
    {
      // Four slots. Slots 1 to 3 build on each other, so each higher slot also holds the lower PTF
      // amounts. Slot 0 is worked out on its own from daily rates.
      var ret = new int[4];

      if (_produkt == null)
      {
        return new int[4];
      }

      if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF1) ||
          _produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF2) ||
          _produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF3))
      {
        // Example: daily rates 10, 20 and 30 give (10 + 20 + 30) * 6 = 360.
        ret[0] = ((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0) + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0) + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0)) * 6;

        // The monthly amounts add up slot by slot: 300, 600 and 900 give 300, 900 and 1800.
        ret[1] = (_produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTF1) ?? 0);
        ret[2] = ret[1] + (_produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTF2) ?? 0);
        ret[3] = ret[2] + (_produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTF3) ?? 0);
      }

      if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.NPV))
      {
        // NPV is added with += after the PTF step, so it works whether or not a PTF tariff exists.
        // Slots 0 to 2 take the daily rate times 3, 6 and 9, and slot 3 takes the monthly amount.
        // A daily rate of 10 adds 30, 60, 90.
        ret[0] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 3;
        ret[1] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 6;
        ret[2] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 9;
        ret[3] += (_produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.NPV) ?? 0);
      }

      // Umrechnung pro Monat in pro Tag
      if (!_monatlicheWerte)
      {
        for (int count = 0; count < ret.Count(); count++)
        {
          // Divides each slot as a decimal and rounds half away from zero before casting back to
          // int: 45 gives 1.5, which becomes 2, and 44 gives 1.47, which becomes 1.
          ret[count] = (int) Decimal.Round(ret[count] / (decimal)30, MidpointRounding.AwayFromZero);
        }
      }

      return ret;
    }

    /// <summary>
    /// ambuliant HZP 57.1 + 58.1 + 59.1 (+ 54 Minus bei Pflegegrad 2)
    /// 
    /// </summary>
    /// <param name="_produkt"></param>
    /// <param name="_monatlicheWerte"></param>
    /// <returns></returns>
    public static decimal[] HolePflegesaetzeAmbulantMitPflegegrad(BT_KrankenProdukt _produkt, Boolean _monatlicheWerte = true)
    {
      var ret = new decimal[5];

      if (_produkt == null)
      {
        return new decimal[]{Convert.ToDecimal(0),Convert.ToDecimal(0),Convert.ToDecimal(0),Convert.ToDecimal(0),Convert.ToDecimal(0)};
      }

      // Umrechnung pro Monat in pro Tag
      if (!_monatlicheWerte)
      {
        if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF1) ||
            _produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF2) ||
            _produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF3))
        {
          // Per day, slot 0 is 35% of PTF1, slot 2 adds 85% of PTF2, slot 3 adds PTF2 in full plus
          // 55% of PTF3, and slot 4 adds all three in full. Rates 10, 20 and 30 give 3.5, 10, 27,
          // 46.5 and 60.
          ret[0] = (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0) * (decimal)0.35;
          ret[1] = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
          ret[2] = ret[1] + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0) * (decimal)0.85;
          ret[3] = ret[1] + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0) + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0) * (decimal)0.55;
          ret[4] = ret[1] + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0) + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0);
        }

        if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.NPV))
        {
          // The cast to decimal comes before the division by 30, so nothing is truncated. A rate
          // of 10 adds 1, 2, 3 and 4, and slot 4 gets the full 10.
          ret[0] += (decimal)((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 3) / 30;
          ret[1] += (decimal)((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 6) / 30;
          ret[2] += (decimal)((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 9) / 30;
          ret[3] += (decimal)((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 12) / 30;
          ret[4] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0);
        }
      }
      else
      {
        if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.NPV))
        {
          // The monthly NPV values are assigned with =, so this block must run before the PTF
          // additions or it would overwrite them. The factors are 3, 6, 9, 12 and 30.
          ret[0] = ((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 3);
          ret[1] = ((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 6);
          ret[2] = ((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 9);
          ret[3] = ((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 12);
          ret[4] = ((_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0) * 30);
        }

        if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF1) ||
            _produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF2) ||
            _produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF3))
        {
          if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF1) ||
              _produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF2) ||
              _produkt.HatTarif(BT_Tarif.KV_TARIFE.PTF3))
          {
            // Monthly PTF values come from the daily rate times 30, not from HoleTagegeldImMonat,
            // and use the same percentages. Rates 10, 20 and 30 give 105, 300, 810, 1395 and 1800.
            ret[0] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0) * 30 * (decimal)0.35;
            ret[1] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0) * 30;
            ret[2] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0) * 30 + ((decimal)(_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0) * 30) * (decimal)0.85;
            ret[3] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0) * 30 + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0) * 30 + ((decimal)(_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0) * 30) * (decimal)0.55;
            ret[4] += (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0) * 30 + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0) * 30 + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0) * 30;
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// ambuliant Demenz HZP 58.1 (+ 54)
    /// </summary>
    /// <param name="_produkt"></param>
    /// <returns></returns>
    public Int32[] HolePflegesaetzeDemenz(BT_KrankenProdukt _produkt)
    {
      var ret = new Int32[4];
      return ret;
    }

    /// <summary>
    /// stationär HZP 54 + 58.2
    /// </summary>
    /// <param name="_produkt"></param>
    /// <param name="_monatlicheWerte"></param>
    /// <returns></returns>
    public static Int32[] HolePflegesaetzeStationaer(BT_KrankenProdukt _produkt, Boolean _monatlicheWerte = true)
    {
      var ret = new Int32[4];

      if (_produkt == null)
      {
        // A null product yields four zeros.
        return ret;
      }

      if (!_monatlicheWerte)
      {
        // The ambulant table, in the requested unit, is the base that gets extended and returned.
        ret = HolePflegesaetzeAmbulant(_produkt, false);
      }
      else
      {
        ret = HolePflegesaetzeAmbulant(_produkt);
      }

      if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.PTS))
      {
        // The PTS amount from HoleTagegeldImMonat goes into slots 1 to 3. Slot 0 keeps only the
        // ambulant value.
        ret[1] += _produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTS) ?? 0;
        ret[2] += _produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTS) ?? 0;
        ret[3] += _produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTS) ?? 0;
      }

      return ret;
    }

    /// <summary>
    /// stationär HZP 58.2 + 54
    /// </summary>
    /// <param name="_produkt"></param>
    /// <param name="_monatlicheWerte"></param>
    /// <returns></returns>
    public static decimal[] HolePflegesaetzeStationaerMitPflegegrad(BT_KrankenProdukt _produkt, Boolean _monatlicheWerte = true)
    {
      // This five-zero array is returned only for a null product. Otherwise it is replaced by the
      // ambulant result.
      var ret = new decimal[]{Convert.ToDecimal(0),Convert.ToDecimal(0),Convert.ToDecimal(0),Convert.ToDecimal(0),Convert.ToDecimal(0)};

      if (_produkt == null)
      {
        return ret;
      }

      // Umrechnung pro Monat in pro Tag
      if (!_monatlicheWerte)
      {
        ret = HolePflegesaetzeAmbulantMitPflegegrad(_produkt, false);

        if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.PTS))
        {
          // Per-day mode adds the PTS daily rate to slots 1 to 4. Slot 0 is left as the ambulant
          // value.
          ret[1] += _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0;
          ret[2] += _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0;
          ret[3] += _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0;
          ret[4] += _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0;
        }
      }
      else
      {
        ret = HolePflegesaetzeAmbulantMitPflegegrad(_produkt);

        if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.PTS))
        {
          // Monthly mode adds the PTS amount from HoleTagegeldImMonat to the same slots.
          ret[1] += _produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTS) ?? 0;
          ret[2] += _produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTS) ?? 0;
          ret[3] += _produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTS) ?? 0;
          ret[4] += _produkt.HoleTagegeldImMonat(BT_Tarif.KV_TARIFE.PTS) ?? 0;
        }
      }

      return ret;
    }

    /// <summary>
    /// Pflegeeinmalleistung
    /// </summary>
    /// <param name="_produkt"></param>
    /// <returns></returns>
    public Int32[] HolePflegeEinmalleistung(BT_KrankenProdukt _produkt)
    {
      // Slot 0 is never set, so it stays 0.
      var ret = new Int32[5];

      if (_produkt == null)
      {
        return ret;
      }
      // Adds 100 times each daily rate slot by slot, and a null rate counts as zero. Rates 10, 20
      // and 30 give 1000, 3000 and 6000.
      ret[1] = (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0) * 100;
      ret[2] = ret[1] + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0) * 100;
      ret[3] = ret[2] + (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0) * 100;

      // Slot 4 repeats the slot 3 total.
      ret[4] = ret[3];

      return ret;
    }

    #endregion

    #region BIPA KOMPAKT

    #region Leistungswerte
    /// <summary>
    /// Each get builds a fresh dictionary with keys 1 to 3, so a caller's changes never reach later
    /// reads.
    /// </summary>
    protected Dictionary<int, decimal> PflegeLeistung
    {
      get
      {
        return new Dictionary<int, decimal>
        {
          { 1, 1064 },
          { 2, Convert.ToDecimal(1330) },
          { 3, Convert.ToDecimal(1612) }
        };
      }
    }

    protected decimal? GetWertPflegekosten(BT_Person _person, int _stufe)
    {
      if (_person == null)
      {
        return null;
      }
      
      // Any missing link from the person to the desired care blocks results in null.
      BT_AnalysePartnerDaten apd = _person.GetAnalysePartnerDaten();

      if (apd == null || apd.GewuenschteVersorgung == null)
      {
        return null;
      }

      // Matches only desired care blocks for the given level. SingleOrDefault returns null when
      // none match and throws InvalidOperationException when more than one does.
      BT_Versorgungsbaustein vbBst = apd.GewuenschteVersorgung.SingleOrDefault(_v => _v is BT_GewuenschterVersorgungsbaustein && _v.ArtID == BT_ST_Versorgungsart.Pflege && _v.Pflegestufe == _stufe);

      if (vbBst == null)
      {
        return null;
      }

      // The block's Wert may itself be null.
      return vbBst.Wert;
    }
    #endregion

    // Hilfs Methoden

    /// <summary>
    /// Sonderkondition im Hauptvertragsprodukt
    /// </summary>
    /// <param name="_verkaufsprodukt"></param>
    /// <returns></returns>
    public decimal GetAbsetzbarenBetrag(BT_Verkaufsprodukt _verkaufsprodukt)
    {
      decimal ret = 0.0M;
      BT_Kondition skon = null;

      if (_verkaufsprodukt == null || _verkaufsprodukt.Kondition == null)
      {
        return ret;
      }

      // A null Wert fails the lifted > 0 test, so only positive values qualify. The first match
      // wins.
      skon = _verkaufsprodukt.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.Sonderkondition && _kon.Wert > 0);

      if (skon == null || skon.Wert == null)
      {
        return ret;
      }

      // Rounds to cents with half away from zero, so 12.345 becomes 12.35.
      ret = Math.Round(skon.Wert.Value, 2, MidpointRounding.AwayFromZero);

      return ret;
    }
    #endregion

    #region Implementation

    #region Util-Methoden

    protected string GetKompassVariantenUeberschrift(BT_KrankenProdukt _produkt)
    {
      // Sorting first fixes the order in which tariffs appear in the heading.
      SortiereTarife(_produkt);
      string ret = string.Empty;

      if (_produkt != null)
      {
        int _count = 1;
        foreach (BT_Tarif tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>())
        {
          ret = ret + tarif.TarifID;

          // The NPV tariff gets its ID only, with no amount.
          if (tarif.TarifID != BT_Tarif.KV_TARIFE.NPV.ToString())
          {
            if (tarif.VersicherungssummeOderLeistung != null && tarif.VersicherungssummeOderLeistung.Count > 0)
            {
              // Takes the first Pflegetagegeld entry of the tariff.
              decimal? ps = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld).Wert;
 
              // A null or non-positive amount is written as " 0". Example: a tariff with 50
              // followed by NPV gives "<ID> 50, NPV".
              ret = ret + (ps > 0 ? " " + ps : " 0");
            }
            else
            {
              ret += " 0";
            }
          }

          // Compares the running position with the tariff count, so the ", " separator is left off
          // after the last tariff.
          if (_count < _produkt.Elementarprodukt.OfType<BT_Tarif>().Count())
          {
            ret += ", ";
          }

          _count++;
        }
      }

      return ret;
    }


    /// <summary>
    /// Die Methode überprüft, ob der Beruf der Person versicherbar ist
    /// </summary>
    /// <param name="_person"></param>
    /// <param name="_ablehnungWegenNeugruendung"></param>
    /// <returns></returns>
    protected bool PersonAllgemeinVersicherbar(BT_Person _person, out bool _ablehnungWegenNeugruendung)
    {
      // The person must not be null, because it is dereferenced at once. An empty profession
      // counts as insurable with no rejection for a new business.
      if (String.IsNullOrEmpty(_person.GetKVBeruf()))
      {
        _ablehnungWegenNeugruendung = false;
        return true;
      }
      // Uses the person's profession criteria when they are available and passes their rejection
      // flag through.
      var berufKriterien = GetBerufkriterien(Daten, _person, true);
      if (berufKriterien != null)
      {
        return berufKriterien.BerufVersicherbar(false, out _ablehnungWegenNeugruendung);
      }
      _ablehnungWegenNeugruendung = false;
      // Without criteria, falls back to the static check on the profession text and always reports
      // no rejection for a new business.
      return BT_Berufkriterien.BerufAllgemeinVersicherbar(_person.GetKVBeruf());
    }

    protected bool PersonVersicherbar(BT_Berufkriterien _berufKriterien)
    {
      var beruf = _berufKriterien.BerufsbezeichnungKranken;
      if (beruf == null)
      {
        // No profession name on the criteria counts as insurable.
        return true;
      }
      bool? wert;
      // && binds tighter than ||, so each limit is paired with its own wert check. A limit passes
      // when GetBegrenzung returns true and wert is not false, so a null wert passes. The second
      // limit is read only if the first fails.
      if (!(_berufKriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.BerufVersicherbar, out wert) && wert != false ||
            _berufKriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.BerufVersicherbarNeugruendung, out wert) && wert != false))
      {
        string sMessage;
        // An unknown profession is also logged as an error with the machine name and module.
        if (!_berufKriterien.BerufGefunden)
        {
          sMessage = string.Format(Resources.FehlerBerufNichtGefunden, beruf);
          Log4BT.Fehler(BT_LogBereich.Fehler_Berufe, "Fehler Berufesuche auf " + Environment.MachineName + " in Modul " + TAA.Modulname + ": " + string.Format(Resources.FehlerBerufNichtGefunden, beruf));
        }
        else
        {
          sMessage = string.Format(Resources.HinweisBerufNurNPV, beruf);
        }
        // A hint-type message is added before returning false, so the caller sees why.
        MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.HinweisBerufsgruppeNichtVersicherbar, sMessage));
        return false;
      }
      return true;
    }
    #endregion
    #endregion
  }
}
