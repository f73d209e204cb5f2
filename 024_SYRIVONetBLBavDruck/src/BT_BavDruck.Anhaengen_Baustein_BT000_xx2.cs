/*
 * Builds print groups of label/value pairs for a report block that sets existing pension coverage
 * (old age, invalidity, survivors) against reinsurance figures, and appends them to
 * m_variantenListe. A BT_PzuDruckHelper built from TAA supplies the old coverages and all derived
 * amounts, while the product's Zusage supplies the existing reinsurance list. When no proposal is
 * requested and that list is non-empty, a first group "xx2.2a" (report variant 71) is built from
 * the reinsurance entries. A second group is then appended on every run: "xx2.1" (variant 70) for
 * a null or empty list, otherwise "xx2.2b" (variant 72). Within each group, each variable name
 * gets a value in both branches of its block, with "-" standing in for missing data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SST = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise;

using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BavDruck
{
  public partial class BT_BavDruck : BT_BavBasis
  {
    /// <summary>
    /// _absicherungsvorschlag suppresses the first group and, when the reinsurance list is
    /// non-empty, inserts a BlockText element into the second. _schriftgroesse, when set, adds a
    /// sized table element. _anhaengen is copied into AnGruppeAnhaengen of both groups. Nothing is
    /// returned; the effect is one or two additions to m_variantenListe, with variant 71 stored
    /// before 72.
    /// </summary>
    void Anhaengen_Baustein_BT000_xx2(BT_Produkt _prod, bool _absicherungsvorschlag, int? _schriftgroesse, bool _anhaengen = false)
    {
      // The helper is created once and its three old coverages are read up front. They, and not
      // the Zusage lookups below, pick the branches of the second group.
      var pzuDruckHelper = new BT_PzuDruckHelper(TAA);
      BT_AltersVersorgung alteAlterVsg = pzuDruckHelper.Altersversorgung;
      BT_InvalidenVersorgung alteInvVsg = pzuDruckHelper.InvalidenVersorgung;
      BT_WitwenVersorgung alteTodVsg = pzuDruckHelper.WitwenVersorgung;

      // Reused for both groups and assigned anew before each is filled. The first group's
      // reference is already stored in m_variantenListe before it is overwritten.
      BT_DruckInfoGruppen bausteinGruppe;

      if (_absicherungsvorschlag == false)
      {
        // Together with the null check on the next line, this lets only a non-null, non-empty
        // reinsurance list through. A null list passes this test but is stopped at the inner
        // check.
        if (_prod.BAV.Zusage.BisherigeRueckdeckung == null || _prod.BAV.Zusage.BisherigeRueckdeckung.Count != 0)
        {
          if (_prod.BAV.Zusage.BisherigeRueckdeckung != null)
          {
            bausteinGruppe = new BT_DruckInfoGruppen("xx2.2a") {VariantenNrInReport = 71};
            bausteinGruppe.AnGruppeAnhaengen = _anhaengen;

            // Each of the three benefit kinds is fetched separately by type. A null result means
            // no reinsurance of that kind and leads to "-" for both of its variables.
            BT_AltersVersorgung AltersVersorgung =
              _prod.BAV.Zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
            if (AltersVersorgung != null)
            {
              // A one-off payout (Einmalig_6) is labelled as expiry capital and any other payout
              // mode as expiry pension. N2 uses the current culture: a null Betrag prints as 0
              // with two decimals, and 1234.5 prints as 1.234,50 under German culture.
              if (AltersVersorgung.Auszahlungsweise == SST.Einmalig_6)
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter",
                                                 "voraussichtliches Ablaufkapital:\n" +
                                                 (AltersVersorgung.Betrag ?? 0).ToString("N2") +
                                                 " EUR"));
              else
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter",
                                                 "voraussichtliche Ablaufrente:\n" +
                                                 (AltersVersorgung.Betrag ?? 0).ToString("N2") +
                                                 " EUR"));

              // If a pension converted from capital exists, the amount of its first entry is shown
              // with a note that the conversion is estimated from current tariffs. Otherwise the
              // text falls back to the helper's old benefit, prefixed by LiefereVariableBT000_Z34
              // for the helper's earlier old-age coverage.
              if (AltersVersorgung.RenteAusKapital.Count() > 0)
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z34_Alter",
                                                 "monatliche Rente:\n" +
                                                 (AltersVersorgung.RenteAusKapital.FirstOrDefault().Betrag ?? 0).
                                                   ToString("N2") +
                                                 " EUR" +
                                                 "\nBitte beachten Sie: Die Umrechnung wurde mittels aktueller Tarife geschätzt."));
              else
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z34_Alter",
                                                                      LiefereVariableBT000_Z34(
                                                                        pzuDruckHelper.
                                                                          BisherigeAltersversorgung) +
                                                                      pzuDruckHelper.AlteLeistungAlter.ToString("N2") +
                                                                      " EUR"));
            }
            else
            {
              // The placeholders keep both variable names defined in this group even without
              // old-age reinsurance.
              bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z34_Alter", "-"));
              bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter", "-"));
            }

            BT_InvalidenVersorgung InvalidenVersorgung =
              _prod.BAV.Zusage.GetBisherigeRueckdeckung<BT_InvalidenVersorgung>(false);
            if (InvalidenVersorgung != null)
            {
              // Invalidity is labelled only as a monthly pension, with no one-off wording as for
              // old age and survivors.
              bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_BU",
                                             "monatliche Berufsunfähigkeitsrente:\n" +
                                             (InvalidenVersorgung.Betrag ?? 0).ToString("N2") +
                                             " EUR"));

              // Without a converted pension, the invalidity amount itself is repeated, so both
              // variables then show the same figure. Unlike old age and survivors, no tariff note
              // is added.
              if (InvalidenVersorgung.RenteAusKapital.Count() > 0)
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z35_BU",
                                               "monatliche Rente:\n" +
                                               (InvalidenVersorgung.RenteAusKapital.FirstOrDefault().Betrag ?? 0).
                                                 ToString("N2") +
                                               " EUR"));
              else
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z35_BU",
                                               "monatliche Rente:\n" +
                                               (InvalidenVersorgung.Betrag ?? 0).ToString("N2") + " EUR"));
            }
            else
            {
              // Dashes again keep the pair of invalidity variables complete.
              bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z35_BU", "-"));
              bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_BU", "-"));
            }

            BT_WitwenVersorgung WitwenVersorgung =
              _prod.BAV.Zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>(false);
            if (WitwenVersorgung != null)
            {
              // Same capital-versus-pension wording choice as for old age, here labelled as
              // current survivors' capital or pension.
              if (WitwenVersorgung.Auszahlungsweise == SST.Einmalig_6)
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod",
                                                 "aktuelles Hinterbliebenenkapital:\n" +
                                                 (WitwenVersorgung.Betrag ?? 0).ToString("N2") +
                                                 " EUR"));
              else
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod",
                                                 "aktuelle Hinterbliebenenrente:\n" +
                                                 (WitwenVersorgung.Betrag ?? 0).ToString("N2") +
                                                 " EUR"));

              // The fallback passes the survivors' entry itself to LiefereVariableBT000_Z34 and
              // uses its own Betrag, not helper values as in the old-age case.
              if (WitwenVersorgung.RenteAusKapital.Count() > 0)
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z36_Tod",
                                               "monatliche Rente:\n" +
                                               (WitwenVersorgung.RenteAusKapital.FirstOrDefault().Betrag ?? 0).
                                                 ToString("N2") +
                                               " EUR" +
                                               "\nBitte beachten Sie: Die Umrechnung wurde mittels aktueller Tarife geschätzt."));
              else
                bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z36_Tod",
                                               LiefereVariableBT000_Z34(WitwenVersorgung) +
                                               (WitwenVersorgung.Betrag ?? 0).ToString("N2") + " EUR"));
            }
            else
            {
              bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z36_Tod", "-"));
              bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod", "-"));
            }

            // The first group is stored before the second is built, which fixes their order in the
            // list.
            m_variantenListe.Add(bausteinGruppe);
          }
        }
      }

      // Exact complement of the earlier test: a null or empty list gives xx2.1 (variant 70),
      // anything else gives xx2.2b (variant 72) with large one-line spacing.
      if (_prod.BAV.Zusage.BisherigeRueckdeckung != null && _prod.BAV.Zusage.BisherigeRueckdeckung.Count == 0 ||
          _prod.BAV.Zusage.BisherigeRueckdeckung == null)
      {
        bausteinGruppe = new BT_DruckInfoGruppen("xx2.1") {VariantenNrInReport = 70};
      }
      else
      {
        bausteinGruppe = new BT_DruckInfoGruppen("xx2.2b")
                             {VariantenNrInReport = 72, Abstand = BT_BausteinAbstand.Gross1Zeile};
        // A BlockText element flagged BlockEinschieben and DeleteObj is added only for a proposal
        // with existing reinsurance; xx2.1 never gets it.
        if (_absicherungsvorschlag)
        {
          var BlockText = new BT_DruckInfoErweitert("BlockText")
                            {ZusatzInfo = BT_BausteinZusatzInfo.BlockEinschieben, DeleteObj = true};
          bausteinGruppe.AddGruppeelemente(BlockText);
        }
      }
      // With a font size, a table element "Tab1" carrying that size is added. The two Ruecktext
      // values differ only in hyphen positions, and the unsized one has an extra break inside the
      // first word.
      if (_schriftgroesse != null)
      {
        var tabZahlungsweise = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, SchriftsetzenJa = true, Schriftgroesse = (int)_schriftgroesse };
        bausteinGruppe.AddGruppeelemente(tabZahlungsweise);
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Ruecktext", "Rückdeckungs-versicherung"));
      }
      else
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Ruecktext", "Rückde-ckungs-versicherung"));

      // Set for whichever of the two groups was chosen, matching the setting on the first group.
      bausteinGruppe.AnGruppeAnhaengen = _anhaengen;

      // Each benefit block below adds the same six names in both of its branches, so the report
      // receives all of them. A "-" marks a missing old coverage.
      if (alteAlterVsg != null)
      {
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z31_Alter", LiefereVariableBT000_Z31(alteAlterVsg)));
        // The funding degree prints as a percentage with two decimals; 87.5 becomes 87,50 % under
        // German culture, and null becomes 0.
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungAlter", (alteAlterVsg.Ausfinanzierungsgrad ?? 0).ToString("N2") +
                                                                              " %"));
        // Z32 and Z34 receive identical text here. RzdLeistungAlter is concatenated in its default
        // string form rather than with N2 formatting.
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32_Alter", LiefereVariableBT000_Z34(alteAlterVsg) + pzuDruckHelper.RzdLeistungAlter +
                                                                 " EUR"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z34_Alter", LiefereVariableBT000_Z34(alteAlterVsg) + pzuDruckHelper.RzdLeistungAlter +
                                                                 " EUR"));
        // Leistung_Alter and Luecke_Alter share the same prefix but take the old benefit and the
        // gap, respectively, from the helper.
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter", LiefereVariableBT000_Z34(alteAlterVsg) + pzuDruckHelper.AlteLeistungAlter.ToString("N2") +
                                                                 " EUR"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Luecke_Alter", LiefereVariableBT000_Z34(alteAlterVsg) + pzuDruckHelper.LueckeLeistungAlter.ToString("N2") +
                                                                 " EUR"));
      }
      else
      {
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z31_Alter", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungAlter", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32_Alter", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z34_Alter", "-"));
        // Even without an old coverage, the old benefit is still printed when the helper holds an
        // earlier old-age coverage to build the prefix from.
        if (pzuDruckHelper.BisherigeAltersversorgung != null)
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter",
                                           LiefereVariableBT000_Z34(
                                             pzuDruckHelper.BisherigeAltersversorgung) +
                                           pzuDruckHelper.AlteLeistungAlter.ToString("N2") + " EUR"));
        else
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter", "-"));

        // The gap needs an old coverage, so only a dash is shown here.
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Luecke_Alter", "-"));
      }

      if (alteInvVsg != null)
      {
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z31_BU", LiefereVariableBT000_Z31(alteInvVsg)));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungBU", (alteInvVsg.Ausfinanzierungsgrad ?? 0).ToString("N2") +
                                                                           " %"));
        // For a one-off invalidity payout, both reinsurance fields show a fixed text saying
        // reinsurance is not possible instead of an amount.
        if (alteInvVsg.Auszahlungsweise == SST.Einmalig_6)
        {
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32a_BU",
                                                               "Rückdeckung nicht möglich"));
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z35_BU",
                                                               "Rückdeckung nicht möglich"));
        }
        else
        {
          // Otherwise Z32a and Z35 get identical text built from RzdLeistungInvalide, again
          // without N2 formatting.
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32a_BU",
                                                               LiefereVariableBT000_Z34(alteInvVsg) +
                                                               pzuDruckHelper.RzdLeistungInvalide + " EUR"));
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z35_BU",
                                                               LiefereVariableBT000_Z34(alteInvVsg) +
                                                               pzuDruckHelper.RzdLeistungInvalide + " EUR"));
        }

        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_BU", LiefereVariableBT000_Z34(alteInvVsg) + pzuDruckHelper.AlteLeistungInvalide.ToString("N2") +
                                                 " EUR"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Luecke_BU", LiefereVariableBT000_Z34(alteInvVsg) + pzuDruckHelper.LueckeLeistungInvalide.ToString("N2") +
                                                 " EUR"));
      }
      else
      {
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z31_BU", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungBU", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32a_BU", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z35_BU", "-"));

        // Mirrors the old-age fallback, using the helper's earlier invalidity coverage.
        if (pzuDruckHelper.BisherigeInvalidenversorgung != null)
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_BU",
                                           LiefereVariableBT000_Z34(
                                             pzuDruckHelper.BisherigeInvalidenversorgung) +
                                           pzuDruckHelper.AlteLeistungInvalide.ToString("N2") + " EUR"));
        else
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_BU", "-"));

        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Luecke_BU", "-"));
      }

      if (alteTodVsg != null)
      {
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z31_Tod", LiefereVariableBT000_Z31(alteTodVsg)));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungTod", (alteTodVsg.Ausfinanzierungsgrad ?? 0).ToString("N2") +
                                                                                " %"));
        // The split text needs three things: a set Prozentsatz, different invalidity and old-age
        // reinsurance amounts, and a prefix containing "Rente". For example, with 300 against 500
        // and a pension prefix, Z33 lists both the first-year and the post-start monthly amounts.
        // Otherwise Z33 shows only the post-start amount with the usual prefix.
        if (alteTodVsg.Prozentsatz != null &&
            pzuDruckHelper.RzdLeistungInvalide != pzuDruckHelper.RzdLeistungAlter &&
            LiefereVariableBT000_Z34(alteTodVsg).Contains("Rente"))
        {
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z33_Tod", "mtl. Rente bis Altersleistungsbeginn " + pzuDruckHelper.RzdLeistungTodErstesJahr.ToString("N2") +
                                                 " EUR / mtl. Rente ab Altersleistungsbeginn " +
                                                 pzuDruckHelper.RzdLeistungTodNachRentenbeginn.ToString("N2") + " EUR"));
        }
        else
        {
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z33_Tod",
                                                               LiefereVariableBT000_Z34(alteTodVsg) +
                                                               pzuDruckHelper.RzdLeistungTodNachRentenbeginn.ToString("N2") + " EUR"));
        }
        // Z36 shows the post-start amount even when Z33 was split.
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z36_Tod",
                                                             LiefereVariableBT000_Z34(alteTodVsg) + pzuDruckHelper.RzdLeistungTodNachRentenbeginn.ToString("N2") +
                                                             " EUR"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod", LiefereVariableBT000_Z34(alteTodVsg) + pzuDruckHelper.AlteLeistungTod.ToString("N2") +
                                                 " EUR"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Luecke_Tod", LiefereVariableBT000_Z34(alteTodVsg) + pzuDruckHelper.LueckeLeistungTod.ToString("N2") +
                                                 " EUR"));
      }
      else
      {
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z31_Tod", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungTod", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z33_Tod", "-"));
        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z36_Tod", "-"));

        // Survivors' fallback, built like those of the other two benefits.
        if (pzuDruckHelper.BisherigeWitwenversorgung != null)
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod",
                                           LiefereVariableBT000_Z34(pzuDruckHelper.BisherigeWitwenversorgung) +
                                           pzuDruckHelper.AlteLeistungTod.ToString("N2") + " EUR"));
        else
          bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod", "-"));

        bausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Luecke_Tod", "-"));
      }
      // The second group is appended unconditionally, after the first if that one was built.
      m_variantenListe.Add(bausteinGruppe);
    }
  }
}
