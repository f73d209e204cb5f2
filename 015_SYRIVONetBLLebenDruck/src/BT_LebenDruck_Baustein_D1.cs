/*
 * Fills the shared m_variantenListe with the print blocks of section D1 of a life-insurance
 * application, as BT_DruckInfoErweitert entries whose order in the list is the order they are
 * added. One path, taken when NESEEjn() or _aktion210 holds and NurNsee is false, emits blocks 70
 * to 81 with text variables and consent checkboxes read from TAA as BT_Antrag. Otherwise it emits
 * either the capitalisation-tariff blocks 7580 to 7584 or the standard blocks 50 to 54. Unless
 * NurNsee is set, it then hands off to AusgebenBausteinBT000_100_D1aD1b and appends trailing
 * blocks chosen by product type and _aktion210. Every block added here takes _druckInfFuss as its
 * footer when that is not null.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
  using SYRIVO.Net.BL.LebenBasis;
  using SYRIVO.Net.BL.SteuerRechner;
  using SYRIVO.Net.DM;
  using SYRIVO.Net.DM.Bipro.Kranken;
  using SYRIVO.Net.DM.Bipro.Leben;
  using SYRIVO.Net.DM.Bipro.Partner;
  using SYRIVO.Net.DM.Bipro.Tarifierung;
  using SYRIVO.Net.DM.Druck;
  using SYRIVO.Net.DM.Zendelio.Kranken;
  using SYRIVO.Net.DM.Zendelio.Leben;
  using SYRIVO.Net.DM.Zendelio.Tarifierung;
  using System.Collections.Generic;
  using System.Linq;
  using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

  public partial class BT_LebenDruck
  {
    /// <summary>
    /// _prod drives every product check, and _prodZwei is passed only to the Z8 and Z29 text
    /// helpers. With NurNsee true, only one set of opening blocks is added and nothing else: the
    /// 7580–7584 set for a capitalisation tariff, or the 50–54 set printed at font size 6.
    /// </summary>
    public void LiefereBausteinBT000_100_D1(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, BT_Produkt _prodZwei, bool NurNsee = false)
    {
      BT_DruckInfoErweitert _aktVariant = null;
      List<BT_DruckVarWert> _tmpVarListe = new List<BT_DruckVarWert>();

      // D1.1a=50, D1.2a=70
      _prod.GetVersichertePersonHV(base.PartnerListe);
      _prod.GetMitVersichertePersonHV(base.PartnerListe);

      // NurNsee overrides the other two flags. For example, with NESEEjn() true and NurNsee true,
      // control still goes to the else branch, so the 70–81 blocks are never produced.
      if ((base.NESEEjn() || _aktion210) && NurNsee == false)
      {
        #region Hauptprodukt, FZB als Hauptversicherung

        // This opening block is the only one on this path that starts a new page and names the
        // elmevex template. The blocks that follow use neueZeile and continue on the same layout.
        _aktVariant = new BT_DruckInfoErweitert("_100D1.2a");
        _aktVariant.VariantenNrInReport = 70;
        _aktVariant.Abstand = BT_BausteinAbstand.neueSeite;
        _aktVariant.ElmevexName = "BT_Leben_G.elmevex";

        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }

        // Z21 is always added, holding either the extra text or an empty string, so the
        // placeholder in the block is filled either way.
        if (_prod.IstZulagenRente() || _prod.IstBasisRente())
        {
          _tmpVarListe.Add(new BT_DruckVarWert("BT000_100_Z21", " und 6."));
        }
        else
        {
          _tmpVarListe.Add(new BT_DruckVarWert("BT000_100_Z21", ""));
        }

        _tmpVarListe.Add(new BT_DruckVarWert("BT000_100_Z8", LiefereTextVariableBt000_100_Z8(_prod, _prodZwei)));
        _tmpVarListe.Add(new BT_DruckVarWert("BT000_100_Z9", this.LiefereTextVariableBt000_100_Z9(_prod)));

        // Only this block gets a freshly built list assigned. The later blocks add directly to the
        // VariablenListe they already carry.
        _aktVariant.VariablenListe = _tmpVarListe;
        m_variantenListe.Add(_aktVariant);
        #endregion

        #region Lebensprodukt


        // Blocks 71, 72 and 73 to 81 use neueZeile, so the whole 70–81 run stays in one flow after
        // the page break at 70.
        _aktVariant = new BT_DruckInfoErweitert("_100D1.2b");
        _aktVariant.VariantenNrInReport = 71;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);

        _aktVariant = new BT_DruckInfoErweitert("_100D1.2c");
        _aktVariant.VariantenNrInReport = 72;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);
        
        _aktVariant = new BT_DruckInfoErweitert("_100D1.2d");
        _aktVariant.VariantenNrInReport = 73;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        // K_NESEE1 is ticked (1) only when the data-protection consent is Einwilligung. For
        // keineAngabe, or when no value is set, it is 0 with FormularfeldBleiben true. Any other
        // value gives 0, with FormularfeldBleiben set to _antragCloud. Example: a Widerspruch
        // choice yields K_NESEE1=0, and the form field stays only if _antragCloud is true.
        if ((TAA as BT_Antrag).EinwilligungDatenschutz.HasValue)
        {
          if ((TAA as BT_Antrag).EinwilligungDatenschutz.Value == BT_ST_Widerspruchsmoeglichkeit.Einwilligung)
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_NESEE1", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
          }
          else if ((TAA as BT_Antrag).EinwilligungDatenschutz.Value == BT_ST_Widerspruchsmoeglichkeit.keineAngabe)
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_NESEE1", 0) { Checkbox = true, FormularfeldBleiben = true });
          }
          else
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_NESEE1", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
          }
        }
        else
        {
          _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_NESEE1", 0) { Checkbox = true, FormularfeldBleiben = true });
        }
        m_variantenListe.Add(_aktVariant);

        _aktVariant = new BT_DruckInfoErweitert("_100D1.2e");
        _aktVariant.VariantenNrInReport = 74;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        // Z20 carries the extra waiting-period wording only when TAA has a health product, and is
        // empty otherwise.
        if (TAA.GetKrankenProdukt() != null)
        {
          _aktVariant.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z20", "bzw. bei der Krankenversicherung von 3 Jahren "));
        }
        else
        {
          _aktVariant.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z20", ""));
        }
        // This is the counterpart of K_NESEE1 and reads the same answer. K_NESEE2 is ticked only
        // for Widerspruch, so Einwilligung and Widerspruch each tick exactly one of the two boxes.
        // When the answer is missing or keineAngabe, both boxes are 0 with FormularfeldBleiben
        // true.
        if ((TAA as BT_Antrag).EinwilligungDatenschutz.HasValue)
        {
          if ((TAA as BT_Antrag).EinwilligungDatenschutz == BT_ST_Widerspruchsmoeglichkeit.Widerspruch)
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_NESEE2", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
          }
          else if ((TAA as BT_Antrag).EinwilligungDatenschutz.Value == BT_ST_Widerspruchsmoeglichkeit.keineAngabe)
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_NESEE2", 0) { Checkbox = true, FormularfeldBleiben = true });
          }
          else
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_NESEE2", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
          }
        }
        else
        {
          _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_NESEE2", 0) { Checkbox = true, FormularfeldBleiben = true });
        }
        m_variantenListe.Add(_aktVariant);

        _aktVariant = new BT_DruckInfoErweitert("_100D1.2f");
        _aktVariant.VariantenNrInReport = 75;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        // Same three-way rule as K_NESEE1, but it reads ErklaerungTodesfall. K_Nesee_22 is ticked
        // only on Einwilligung, and it keeps its form field when the answer is missing or
        // keineAngabe.
        if ((TAA as BT_Antrag).ErklaerungTodesfall.HasValue)
        {
          if ((TAA as BT_Antrag).ErklaerungTodesfall == BT_ST_Widerspruchsmoeglichkeit.Einwilligung)
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_Nesee_22", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
          }
          else if ((TAA as BT_Antrag).ErklaerungTodesfall.Value == BT_ST_Widerspruchsmoeglichkeit.keineAngabe)
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_Nesee_22", 0) { Checkbox = true, FormularfeldBleiben = true });
          }
          else
          {
            _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_Nesee_22", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
          }
        }
        else
        {
          _aktVariant.VariablenListe.Add(new BT_DruckVarWert("K_Nesee_22", 0) { Checkbox = true, FormularfeldBleiben = true });
        }
        m_variantenListe.Add(_aktVariant);

        // Block 95 is inserted between 75 and 76 only when the health product has a BT_Tarif with
        // TarifID "TG6". FirstOrDefault returns null when there is none, and then nothing is
        // added.
        if (TAA.GetKrankenProdukt() != null)
        {
          BT_Tarif kvTag = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault();
          if (kvTag != null)
          {
            _aktVariant = new BT_DruckInfoErweitert("0_D1e.1");
            _aktVariant.VariantenNrInReport = 95;
            _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
            if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
            m_variantenListe.Add(_aktVariant);
          }
        }

        _aktVariant = new BT_DruckInfoErweitert("_100D1.2g");
        _aktVariant.VariantenNrInReport = 76;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);

        _aktVariant = new BT_DruckInfoErweitert("_100D1.2h");
        _aktVariant.VariantenNrInReport = 77;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);

        _aktVariant = new BT_DruckInfoErweitert("_100D1.2i");
        _aktVariant.VariantenNrInReport = 78;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);

        // This group is opened by exactly one block: 92 when an accident add-on exists, else 90.
        // Both have ErsterBausteinInGruppe and AnGruppeAnhaengen set. Block 91 comes before 92
        // without group flags. The group is closed by block 79 further down, so the list order
        // (for example 90 then 79) does not follow the report numbers.
        if (TAA.GetUnfallZusatzProdukt() != null)
        {
          _aktVariant = new BT_DruckInfoErweitert("100D1d.2a");
          _aktVariant.VariantenNrInReport = 91;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("100D1d.2b");
          _aktVariant.VariantenNrInReport = 92;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          _aktVariant.ErsterBausteinInGruppe = true;
          _aktVariant.AnGruppeAnhaengen = true;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);
        }
        else
        {
          _aktVariant = new BT_DruckInfoErweitert("_100D1d.1");
          _aktVariant.VariantenNrInReport = 90;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          _aktVariant.ErsterBausteinInGruppe = true;
          _aktVariant.AnGruppeAnhaengen = true;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);
        }



        // Block 79 sets LetzterBausteinInGruppe and so closes the group opened just above. Moving
        // it, or adding a block between them, changes what is grouped.
        _aktVariant = new BT_DruckInfoErweitert("_100D1.2j");
        _aktVariant.VariantenNrInReport = 79;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        _aktVariant.AnGruppeAnhaengen = true;
        _aktVariant.LetzterBausteinInGruppe = true;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);

        // Blocks 80 and 81 come after the group is closed and end this path's run of D1 blocks.
        _aktVariant = new BT_DruckInfoErweitert("_100D1.2k");
        _aktVariant.VariantenNrInReport = 80;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);

        _aktVariant = new BT_DruckInfoErweitert("_100D1.2l");
        _aktVariant.VariantenNrInReport = 81;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);

        #endregion
      }
      else
      {
        // The capitalisation-tariff set opens a new page with the elmevex template and carries no
        // variables. NurNsee does not change its font here.
        if (_prod.IstKapitalisierungsTarif() == true)
        {
          _aktVariant = new BT_DruckInfoErweitert("10_1D1.1a");
          _aktVariant.VariantenNrInReport = 7580;
          _aktVariant.Abstand = BT_BausteinAbstand.neueSeite;
          _aktVariant.ElmevexName = "BT_Leben_G.elmevex";
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("10_1D1.1b");
          _aktVariant.VariantenNrInReport = 7581;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("10_1D1.1c");
          _aktVariant.VariantenNrInReport = 7582;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("10_1D1.1d");
          _aktVariant.VariantenNrInReport = 7583;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("10_1D1.1e");
          _aktVariant.VariantenNrInReport = 7584;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);
        }
        else
        {
          // The standard set is tagged tmpWHG in ZusatzInfo on all five blocks. When NurNsee is
          // set, each of them is forced to font size 6.
          _aktVariant = new BT_DruckInfoErweitert("_100D1.1a");
          _aktVariant.VariantenNrInReport = 50;
          _aktVariant.Abstand = BT_BausteinAbstand.neueSeite;
          _aktVariant.ElmevexName = "BT_Leben_G.elmevex";
          _aktVariant.ZusatzInfo = BT_BausteinZusatzInfo.tmpWHG;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          if (NurNsee) { _aktVariant.SchriftsetzenJa = true; _aktVariant.Schriftgroesse = 6; }
          // Z29 is the only variable in the standard set. Its text comes from the helper using
          // both products.
          _aktVariant.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z29", LiefereTextVariableBt000_100_Z29(_prod, _prodZwei)));
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("_100D1.1b");
          _aktVariant.VariantenNrInReport = 51;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          _aktVariant.ZusatzInfo = BT_BausteinZusatzInfo.tmpWHG;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          if (NurNsee) { _aktVariant.SchriftsetzenJa = true; _aktVariant.Schriftgroesse = 6; }
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("_100D1.1c");
          _aktVariant.VariantenNrInReport = 52;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          _aktVariant.ZusatzInfo = BT_BausteinZusatzInfo.tmpWHG;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          if (NurNsee) { _aktVariant.SchriftsetzenJa = true; _aktVariant.Schriftgroesse = 6; }
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("_100D1.1d");
          _aktVariant.VariantenNrInReport = 53;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          _aktVariant.ZusatzInfo = BT_BausteinZusatzInfo.tmpWHG;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          if (NurNsee) { _aktVariant.SchriftsetzenJa = true; _aktVariant.Schriftgroesse = 6; }
          m_variantenListe.Add(_aktVariant);

          _aktVariant = new BT_DruckInfoErweitert("_100D1.1e");
          _aktVariant.VariantenNrInReport = 54;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          _aktVariant.ZusatzInfo = BT_BausteinZusatzInfo.tmpWHG;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          if (NurNsee) { _aktVariant.SchriftsetzenJa = true; _aktVariant.Schriftgroesse = 6; }
          m_variantenListe.Add(_aktVariant);
        }

      }

      // The blocks produced by AusgebenBausteinBT000_100_D1aD1b are appended after whichever
      // opening set was chosen above. That call and all blocks below are skipped when NurNsee is
      // set.
      if (NurNsee == false)
      {
        AusgebenBausteinBT000_100_D1aD1b(_prod, _druckInfFuss);
      }

      // A support-fund product gets block 36 on a new page. It can follow either opening path as
      // long as NurNsee is false.
      if (_prod.IstUnterstuetzungskasse() && NurNsee == false)
      {
        _aktVariant = new BT_DruckInfoErweitert("0_D002.b");
        _aktVariant.VariantenNrInReport = 36;
        _aktVariant.Abstand = BT_BausteinAbstand.neueSeite;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);
      }

      // The closing run is added for every product except capitalisation tariffs, and only when
      // NurNsee is false. Example: a capitalisation tariff on the else branch ends with 7584, plus
      // whatever D1a/D1b and block 36 add.
      if (_prod.IstKapitalisierungsTarif() == false && NurNsee == false)
      {
        // _aktion210 picks between two alternative new-page blocks: 86 when set, 85 otherwise.
        // Exactly one of them is added.
        if (_aktion210)
        {
          _aktVariant = new BT_DruckInfoErweitert("0_D1c.2");
          _aktVariant.VariantenNrInReport = 86;
          _aktVariant.Abstand = BT_BausteinAbstand.neueSeite;
        }
        else
        {
          _aktVariant = new BT_DruckInfoErweitert("0_D1c.1");
          _aktVariant.VariantenNrInReport = 85;
          _aktVariant.Abstand = BT_BausteinAbstand.neueSeite;
        }

        // The footer is set after the branch so that both alternatives get it.
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);

        // Block 98 is added only for products for which IstNES() is false, and it comes before 97.
        if (_prod.IstNES() == false)
        {
          _aktVariant = new BT_DruckInfoErweitert("0_D1g.2");
          _aktVariant.VariantenNrInReport = 98;
          _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
          if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
          m_variantenListe.Add(_aktVariant);
        }

        // Block 97 is always the last block added in the closing run, whatever IstNES() returns.
        _aktVariant = new BT_DruckInfoErweitert("0_D1f.2");
        _aktVariant.VariantenNrInReport = 97;
        _aktVariant.Abstand = BT_BausteinAbstand.neueZeile;
        if (_druckInfFuss != null) { _aktVariant.FussBaustein = _druckInfFuss; }
        m_variantenListe.Add(_aktVariant);
      }

    }
  }
}
