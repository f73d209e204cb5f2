/*
 * Assembles the text blocks for the cover and premium sections of a life insurance print and
 * appends them, as BT_DruckInfo entries, to m_variantenListe. Each block carries a variant number,
 * a spacing rule and named values formatted as "EUR" strings. BT105_N1 adds a product premium
 * block, has LiefereBaustein_BT105_N_Z2 add an optional accident block, and then adds a total
 * block that includes the accident amount returned through out parameters. BT105_N2 appends
 * exactly one of six cover variants, chosen by the quick-help flag and by which riders are
 * present.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
  /// <summary>
  ///   Klasse für den Druck der Leben BTs
  /// </summary>
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    /// <param name="_prod">Das zugehörige Produkt</param>
    public void LiefereBaustein_BT105_N002(BT_Produkt _prod)
    {
      var _hv = _prod.GetHauptVersicherung();
      var _vp = _prod.GetVersichertePersonHV(PartnerListe);

      // The entries appear in m_variantenListe in the order they are added: this block first, then
      // the BT005 rows, then whatever LiefereBaustein_BT105_N_Z1 adds, and the 105_N002 block
      // last.
      var elmevex = new BT_DruckInfo("5_N2.Ueb") { VariantenNrInReport = 5590, Abstand = BT_BausteinAbstand.NachErsterZeile };
      // BT005
      m_variantenListe.Add(elmevex);

      LiefereBaustein_BT005_N_Z4(_prod, _vp);
      LiefereBaustein_BT005_N_Z5(_prod, _vp);

      //Absicherung
      LiefereBaustein_BT105_N_Z1();

      elmevex = new BT_DruckInfo("105_N002") { VariantenNrInReport = 11005, Abstand = BT_BausteinAbstand.verkuerzter_Abstand };
      // BUZ is the guaranteed pension for the monthly payment mode, and BUZ2 is half of it. For
      // example, 1,000 gives "1,000.00 EUR" and "500.00 EUR", with group separators that depend on
      // the current culture.
      elmevex.VariablenListe.Add(new BT_DruckVarWert("BUZ", _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));
      elmevex.VariablenListe.Add(new BT_DruckVarWert("BUZ2", (_hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8) / 2).ToString("N2") + " EUR"));
      // The cover value uses the "N0" format, so it prints without decimals, unlike the pension
      // values. Absicherung2 halves the value before it is rounded for display.
      elmevex.VariablenListe.Add(new BT_DruckVarWert("Absicherung", WertDerAbsicherungFuerEp(_hv).ToString("N0") + " EUR"));
      elmevex.VariablenListe.Add(new BT_DruckVarWert("Absicherung2", (WertDerAbsicherungFuerEp(_hv) / 2).ToString("N0") + " EUR"));

      //Bonusrente
      if (UeberschussVerwendungVorLeistung(_hv) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
      {
        // The bonus pension value is added only when surplus use before the benefit is
        // Bonusrente_10; in every other case the template gets no BonRente value.
        elmevex.VariablenListe.Add(new BT_DruckVarWert("BonRente", _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));
      }
      m_variantenListe.Add(elmevex);
    }

    /// <summary>
    /// Builds the premium section as two blocks, the product premium and the total including
    /// accident. An optional accident block from LiefereBaustein_BT105_N_Z2 sits between them.
    /// </summary>
    public void LiefereBaustein_BT105_N1(BT_Produkt _prod)
    {
      //Baustein setzt sich zusammen aus Absicherung muss / kann / die in separaten Methoden erstellt und anhängend angelegt werden
      BT_DruckInfo elmevex;
      // Both totals start at 0, so a premium entry that is missing or has no amount adds nothing
      // instead of failing.
      decimal _bruttoTag = 0;
      decimal _nettoTag = 0;
      //BU-BAV
      if (_prod.IstBav())
      {
        // For company pension (BAV) products only the BT000_A29 block is appended, and none of the
        // premium blocks below are produced.
        AnhaengenBausteinBT000_A29(_prod, null, 12);
        return;
      }

      // The premium-deduction flag selects the "3" variants here and again for the total block, so
      // both blocks always come from the same family.
      if (_prod.HatBeitragsabzug())
        elmevex = new BT_DruckInfo("105_N1.3a") { VariantenNrInReport = 11105, Abstand = BT_BausteinAbstand.NachErsterZeile };
      else
        elmevex = new BT_DruckInfo("105_N1.2a") { VariantenNrInReport = 11100, Abstand = BT_BausteinAbstand.NachErsterZeile };
      elmevex.ElmevexName = "Absicherung.elmevex";
      var _dvwList = new List<BT_DruckVarWert>();
      _dvwList.Add(new BT_DruckVarWert("Brutto", BeitragBruttoGemaessZahlweise(_prod) + " EUR"));
      _dvwList.Add(new BT_DruckVarWert("Netto", BeitragNettoGemaessZahlweise(_prod, BT_ST_Szenario.StandardSzenario) + " EUR"));
      _dvwList.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));

      // The entry must match both the product's own payment mode and the total premium type; only
      // the first match is used.
      var _beitr = _prod.Beitrag.FirstOrDefault(_beitr2 => _beitr2.Zahlungsweise == _prod.GetZahlweise() &&
                                                           _beitr2.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
      if (_beitr != null)
        if (_beitr.Betrag.HasValue)
          _bruttoTag = _beitr.Betrag.Value;

      _beitr = _prod.Beitrag.FirstOrDefault(_beitr2 => _beitr2.Zahlungsweise == _prod.GetZahlweise() &&
                                                       _beitr2.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
      if (_beitr != null)
        if (_beitr.Betrag.HasValue)
          _nettoTag = _beitr.Betrag.Value;

      // Replaces the entry's value list as a whole with the three values collected above, instead
      // of adding to it.
      elmevex.VariablenListe = _dvwList;
      m_variantenListe.Add(elmevex);
      decimal? _bruttoBUZ;
      decimal? _nettoBUZ;
      // The accident amounts come back as null when no accident add-on exists or it has no
      // matching premium, and the next two lines treat null as 0. Example: a product total of
      // 50.00 plus an accident amount of 10.00 prints "60.00" in the total block.
      LiefereBaustein_BT105_N_Z2(_hvProd, out _bruttoBUZ, out _nettoBUZ);
      _bruttoTag += _bruttoBUZ ?? 0;
      _nettoTag += _nettoBUZ ?? 0;
      if (_prod.HatBeitragsabzug())
        elmevex = new BT_DruckInfo("105_N1.3b") { VariantenNrInReport = 11106, Abstand = BT_BausteinAbstand.verkuerzter_Abstand };
      else
        elmevex = new BT_DruckInfo("105_N1.2b") { VariantenNrInReport = 11101, Abstand = BT_BausteinAbstand.verkuerzter_Abstand };
      elmevex.VariablenListe.Add(new BT_DruckVarWert("Brutto", _bruttoTag.ToString("N2") + " EUR"));
      elmevex.VariablenListe.Add(new BT_DruckVarWert("Netto", _nettoTag.ToString("N2") + " EUR"));
      m_variantenListe.Add(elmevex);
    }

    /// <summary>
    /// Appends one cover block. The first true condition wins: quick help with _ubuz, quick help
    /// with _unfall, quick help alone, then _unfall, then _ubuz, and otherwise 105_N2.3. If both
    /// riders are given, _ubuz takes precedence.
    /// </summary>
    public void LiefereBaustein_BT105_N2(BT_Produkt _prod, BT_ArbeitskraftAbsicherung _ubuz, SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _unfall, BT_DruckInfo _fuss)
    {
      var _hv = _prod.GetHauptVersicherung();
      // Every branch sets the same template name and attaches _fuss only when it is not null; the
      // branches differ only in key and variant number.
      if (_prod.SchnellHilfeJn(insuredPerson) && _ubuz != null)
      {
        var elmevex = new BT_DruckInfoGruppen("105_N2.1") { VariantenNrInReport = 11150, Abstand = BT_BausteinAbstand.NachErsterZeile };
        elmevex.ElmevexName = "Absicherung.elmevex";
        if (_fuss != null)
          elmevex.FussBaustein = _fuss;
        m_variantenListe.Add(elmevex);
      }
      else if (_prod.SchnellHilfeJn(insuredPerson) && _unfall != null)
      {
        var elmevex = new BT_DruckInfoGruppen("105_N2.2") { VariantenNrInReport = 11151, Abstand = BT_BausteinAbstand.NachErsterZeile };
        elmevex.ElmevexName = "Absicherung.elmevex";
        if (_fuss != null)
          elmevex.FussBaustein = _fuss;
        m_variantenListe.Add(elmevex);
      }
      else if (_prod.SchnellHilfeJn(insuredPerson))
      {
        var elmevex = new BT_DruckInfoGruppen("105_N2.4") { VariantenNrInReport = 11153, Abstand = BT_BausteinAbstand.NachErsterZeile };
        elmevex.ElmevexName = "Absicherung.elmevex";
        if (_fuss != null)
          elmevex.FussBaustein = _fuss;
        m_variantenListe.Add(elmevex);
      }
      else if (_unfall != null)
      {
        var elmevex = new BT_DruckInfoGruppen("105_N2.5") { VariantenNrInReport = 11154, Abstand = BT_BausteinAbstand.NachErsterZeile };
        elmevex.ElmevexName = "Absicherung.elmevex";
        if (_fuss != null)
          elmevex.FussBaustein = _fuss;
        m_variantenListe.Add(elmevex);
      }
      else if (_ubuz != null)
      {
        var elmevex = new BT_DruckInfoGruppen("105_N2.6") { VariantenNrInReport = 11155, Abstand = BT_BausteinAbstand.NachErsterZeile };
        elmevex.ElmevexName = "Absicherung.elmevex";
        if (_fuss != null)
          elmevex.FussBaustein = _fuss;
        m_variantenListe.Add(elmevex);
      }
      else
      {
        var elmevex = new BT_DruckInfoGruppen("105_N2.3") { VariantenNrInReport = 11152, Abstand = BT_BausteinAbstand.NachErsterZeile };
        elmevex.ElmevexName = "Absicherung.elmevex";
        if (_fuss != null)
          elmevex.FussBaustein = _fuss;
        m_variantenListe.Add(elmevex);
      }
    }

    /// <summary>
    ///   zweiter Teil des Beitrags berechnen => Unfall
    /// </summary>
    public void LiefereBaustein_BT105_N_Z2(BT_Produkt _prod, out decimal? _brutto, out decimal? _netto)
    {
      // The outputs are null until a premium amount is found, so the caller can tell that no
      // accident amount exists.
      _brutto = null;
      _netto = null;
      //gibt es ein Unfallprodukt?
      if (TAA.GetUnfallZusatzProdukt() == null)
        return;

      // The accident block uses the main product's premium-deduction flag, not that of the
      // accident add-on.
      BT_DruckInfo elmevex;
      if (_prod.HatBeitragsabzug())
        elmevex = new BT_DruckInfo("105_NZ2.2") { VariantenNrInReport = 11031, Abstand = BT_BausteinAbstand.verkuerzter_Abstand };
      else
        elmevex = new BT_DruckInfo("105_NZ2.1") { VariantenNrInReport = 11030, Abstand = BT_BausteinAbstand.verkuerzter_Abstand };
      elmevex.VariablenListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(TAA.GetUnfallZusatzProdukt().GetZahlweise())));

      // Takes the total premium of the first elementary product of the accident add-on, in the
      // add-on's own payment mode.
      var _beitr = TAA.GetUnfallZusatzProdukt()
                      .Elementarprodukt.FirstOrDefault()
                      .Beitrag.Where(p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                                          p.Zahlungsweise == TAA.GetUnfallZusatzProdukt().GetZahlweise())
                      .FirstOrDefault();
      if (_beitr != null)
        if (_beitr.Betrag.HasValue)
        {
          var _betrag = _beitr.Betrag.Value;
          // The amount is scaled by the main product's payment mode: quarterly by 3, half-yearly
          // by 6, annual by 12, and left unchanged for any other mode. For example, 10.00 with
          // annual payment becomes 120.00.
          if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
            _betrag *= 3;
          else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Halbjaehrlich_2)
            _betrag *= 6;
          else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Jaehrlich_1)
            _betrag *= 12;

          // Brutto and Netto receive the same amount, and both outputs return it.
          elmevex.VariablenListe.Add(new BT_DruckVarWert("Brutto", _betrag.ToString("N2") + " EUR"));
          elmevex.VariablenListe.Add(new BT_DruckVarWert("Netto", _betrag.ToString("N2") + " EUR"));
          _brutto = _betrag;
          _netto = _betrag;
        }
      // The block is appended even when no amount was found; in that case it has only the "zw"
      // value and both outputs stay null.
      m_variantenListe.Add(elmevex);
    }
  }
}
