/*
 * Builds the input fields for analysing a new company pension and ties each field to a getter and
 * setter on the wished-for contract. AddAnalyseNeueBavErfassungsfelder adds the path and preset
 * fields, then adds either one set of value, payment, VWL/AVWL and employer-share fields or, in
 * the variant model, three numbered groups of them. Each field key is its setter's method name,
 * with "_Idx_n" appended for variant n. StufeAusSchluessel reads n back, so getters and setters
 * reach that stage's contract through GetGewuenschterBavVertrag. SetWertAnalyseNeueBav walks a
 * field tree and uses reflection to call the setter named by each key.
 */
using System;
using System.Linq;
using System.Reflection;

using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.BL.BavOF
{
  public partial class BT_BavOF
    : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
  {
    #region Oberflaechensteuerung

    /// <summary>
    /// Fills the given group. Later fields depend on what earlier fields hold, so the order of the
    /// AddTo calls matters.
    /// </summary>
    private void AddAnalyseNeueBavErfassungsfelder(BT_ErfassungsfeldInfo gruppe)
    {
      var kunde = KundeAlsPerson;
      new BT_ErfassungsfeldInfo<string>
      {
        // The key is the setter's method name, so SetWertAnalyseNeueBav can later find this setter
        // again by reflection.
        Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseNeuDurchfuehrungsweg).Method.Name,
        AnzeigeText = "Durchführungsweg",
        AuswahlListe = BT_DurchfuehrungswegInfo.ListeNeueBav(AktuellerBenutzer, kunde),
        PflichtFeld = true,
        UpdateNoetig = true,
      }.AddTo(gruppe, GetWertAnalyseNeuDurchfuehrungsweg, null, SetWertAnalyseNeuDurchfuehrungsweg, true);

      var vorgabenListe = BT_VorgabeNeueBavInfo.Liste(kunde, GetGewuenschterBavVertrag());
      // The first preset in the list is the fallback start value; First throws if the list is
      // empty.
      var initialerWert = vorgabenListe.First().Schluessel;

      // A preset for salary conversion replaces the fallback only when presets exist and the value
      // is not blank.
      if (Voreinstellungen != null)
      {
        if (!string.IsNullOrWhiteSpace(VorgabeEntgeltumwandlung))
        {
          initialerWert = VorgabeEntgeltumwandlung;
        }
      }

      var vorgabeEfi = new BT_ErfassungsfeldInfo<string>
      {
        Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseNeuVorgabeArt).Method.Name,
        AnzeigeText = "Vorgabe Entgeltumwandlung",
        AuswahlListe = vorgabenListe,
        PflichtFeld = true,
        UpdateNoetig = true,
      };
      vorgabeEfi.AddTo(gruppe, GetWertAnalyseNeuVorgabeArt, initialerWert, SetWertAnalyseNeuVorgabeArt, true);

      // The value the field holds after AddTo decides the layout, so choosing the variant model
      // adds three sub-groups instead of one flat set.
      if (vorgabeEfi.Wert == BT_VorgabeNeueBavInfo.VariantenModell.Schluessel)
      {
        new BT_ErfassungsfeldInfo<string>
        {
          Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertGewuenschteVariante).Method.Name,
          AnzeigeText = "Gewünschte Variante",
          AuswahlListe = BT_GewuenschteVarianteNeueBav.Liste,
          PflichtFeld = true,
        }.AddTo(gruppe, GetWertGewuenschteVariante, BT_GewuenschteVarianteNeueBav.Liste[0].Schluessel, SetWertGewuenschteVariante, true);

        // Stages 1 to 3 match the only suffixes StufeAusSchluessel recognises; a fourth stage
        // would read back as null.
        for (int analyseIdx = 1; analyseIdx <= 3; analyseIdx++)
        {
          var varianteNGruppe = new BT_ErfassungsfeldInfo
          {
            Schluessel = "AnalyseVarianteGruppe" + analyseIdx,
            AnzeigeText = "Variante " + analyseIdx,
          };
          varianteNGruppe.AddTo(gruppe);

          AddVorgabeAnalyseWertEfi(varianteNGruppe, analyseIdx);
          AddVorgabeAnalyseZahlweiseEfi(varianteNGruppe, kunde, analyseIdx);
          AddAnlayseVwlAvwlEfis(varianteNGruppe, kunde, analyseIdx);
          AddAnalyseAgAnteilEifis(varianteNGruppe, analyseIdx);
        }
      }
      else
      {
        // A null stage leaves keys unsuffixed, so the getters and setters work on the contract
        // returned for stage null.
        AddVorgabeAnalyseWertEfi(gruppe, null);
        AddVorgabeAnalyseZahlweiseEfi(gruppe, kunde, null);
        AddAnlayseVwlAvwlEfis(gruppe, kunde, null);
        AddAnalyseAgAnteilEifis(gruppe, null);
      }
    }

    private void AddVorgabeAnalyseWertEfi(BT_ErfassungsfeldInfo gruppe, int? stufe)
    {
      var efi = new BT_ErfassungsfeldInfo<decimal?>
      {
        Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseVorgabeWert).Method.Name,
        AnzeigeText = stufe.HasValue ? "Bruttoumwandlung" : "Vorgabewert",
        Einheit = "EUR",
        PflichtFeld = true,
        UpdateNoetig = true,
      };
      AddStufeAnSchluessel(efi, stufe);
      efi.AddTo(gruppe, GetWertAnalyseVorgabeWert);
    }
    private void AddVorgabeAnalyseZahlweiseEfi(BT_ErfassungsfeldInfo gruppe, BT_Person kunde, int? stufe)
    {
      // Customers whose tax view is Einmalig_6 may choose any non-single payment mode. Everyone
      // else, including a null customer, gets monthly only.
      var zahlweisenListe = kunde?.GetSteuerBetrachtungsweise() == BT_ST_Zahlungsweise.Einmalig_6
        ? BT_Auswahllisten.ZahlungsweisenNichtEinmalig
        : BT_Auswahllisten.ZahlungsweisenNurMtl;

      var efi = new BT_ErfassungsfeldInfo<string>
      {
        Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseZahlweise).Method.Name,
        AnzeigeText = "Zahlweise",
        AuswahlListe = zahlweisenListe,
        PflichtFeld = true,
      };
      AddStufeAnSchluessel(efi, stufe);
      // The setter is the reflection dispatcher. It strips any stage suffix from the key and ends
      // in SetWertAnalyseZahlweise. The default is Monatlich_8 as text, the same form the getter
      // returns.
      efi.AddTo(gruppe, GetWertAnalyseZahlweise, BT_ST_Zahlungsweise.Monatlich_8.ToString(), SetWertAnalyseNeueBav, true);
    }
    private void AddAnlayseVwlAvwlEfis(BT_ErfassungsfeldInfo gruppe, BT_Person kunde, int? stufe)
    {
      var vorsorgeaufwendungenNetto = false;
      // The flag is compared with true, so both false and null keep the gross list variant.
      if (AnalyseDaten.SteuerlicheAnalyseErfassungDetailliert == true)
      {
        vorsorgeaufwendungenNetto = true;
      }

      var vwlVerwendungListe = BT_VwlUmwandlungInfo.Liste(kunde, vorsorgeaufwendungenNetto);
      var vwlVerwendungEfi = new BT_ErfassungsfeldInfo<string>
      {
        Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseVwlVerwendung).Method.Name,
        AnzeigeText = "Verwendung der VWL",
        AuswahlListe = vwlVerwendungListe,
        PflichtFeld = true,
        UpdateNoetig = true,
      };
      AddStufeAnSchluessel(vwlVerwendungEfi, stufe);
      vwlVerwendungEfi.AddTo(gruppe, GetWertAnalyseVwlVerwendung, vwlVerwendungListe[0].Schluessel, SetWertAnalyseVwlVerwendung, true);

      var analyse = GetGewuenschterBavVertrag(stufe);
      // Only the three AVWL-bearing VWL uses keep an AVWL amount. For any other choice, stored
      // AVWL entries are removed so they no longer count in the contract.
      if (vwlVerwendungEfi.Wert != BT_VwlUmwandlungInfo.BruttoInklAvwl.Schluessel
        && vwlVerwendungEfi.Wert != BT_VwlUmwandlungInfo.BruttoZzglAvwl.Schluessel
        && vwlVerwendungEfi.Wert != BT_VwlUmwandlungInfo.NettoZzglAvwl.Schluessel)
      {
        if (analyse != null && analyse.Beitrag != null)
        {
          // Removes every AVWL entry, not only the first one found.
          analyse.Beitrag.RemoveAll(x => x.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);
        }
      }
      else
      {
        var avwlEfi = BT_BavEFIs.AvwlBeitrag();
        avwlEfi.UpdateNoetig = true;
        avwlEfi.Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseAvwl).Method.Name;
        AddStufeAnSchluessel(avwlEfi, stufe);

        // For "gross including AVWL" the AVWL field is capped at the employee contribution plus
        // the current AVWL amount, with missing parts counted as 0. For example, 100 plus 40 gives
        // a maximum of 140.
        if (vwlVerwendungEfi.Wert == BT_VwlUmwandlungInfo.BruttoInklAvwl.Schluessel)
        {
          var agAnteil = analyse.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
          decimal? avwlAnteil = analyse.GetAvwlBeitrag();
          decimal? avwlMitAgAnteil = (agAnteil ?? 0) + (avwlAnteil ?? 0);

          avwlEfi.Max = avwlMitAgAnteil ?? 0;
        }

        avwlEfi.AddTo(gruppe, GetWertAnalyseAvwl);
      }
    }
    private void AddAnalyseAgAnteilEifis(BT_ErfassungsfeldInfo gruppe, int? stufe)
    {
      var analyse = GetGewuenschterBavVertrag(stufe);
      // Without a contract for this stage, no fields are added and nothing is reset.
      if (analyse != null)
      {
        // Employer-share fields appear only when the contract's path allows mixed funding and the
        // preset is gross contribution or contribution after tax and social security.
        if (BT_FinanzierungInfo.IstMischfinanzierungErlaubt(analyse.GetDurchfuehrungsweg())
          && (analyse.VorgabeArt == BT_ST_VorgabeAnalyse.BruttoBeitrag
          || analyse.VorgabeArt == BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV))
        {
          var agBeitragEfi = BT_BavEFIs.AgBeitragEur();
          agBeitragEfi.Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseAgBeitrag).Method.Name;
          AddStufeAnSchluessel(agBeitragEfi, stufe);
          agBeitragEfi.AddTo(gruppe, GetWertAnalyseAgBeitrag, agBeitragEfi.StandardWert, SetWertAnalyseAgBeitrag, true);

          var agProzentEfi = BT_BavEFIs.AgBeitragProzent();
          agProzentEfi.Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseAgProzent).Method.Name;
          AddStufeAnSchluessel(agProzentEfi, stufe);
          agProzentEfi.AddTo(gruppe, GetWertAnalyseAgProzent, agProzentEfi.StandardWert, SetWertAnalyseAgProzent, true);

          var agSvErsparnisEfi = new BT_ErfassungsfeldInfo<bool?> { Schluessel = new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseAgSvErsparnis).Method.Name, AnzeigeText = "Arbeitgeberbeitrag in Höhe der Arbeitgeber-SV-Ersparnis" };
          AddStufeAnSchluessel(agSvErsparnisEfi, stufe);
          agSvErsparnisEfi.AddTo(gruppe, GetWertAnalyseAgSvErsparnis, false, SetWertAnalyseAgSvErsparnis, true);
        }
        else
        {
          // Otherwise the employer share is cleared, so a value entered under an earlier path or
          // preset cannot stay in the contract while hidden.
          analyse.SetBeitrag(0, BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
          analyse.SetAGBeitragProzent(0);
          analyse.AgSvErsparnisErhoehtBeitrag = null;
        }
      }
    }

    /// <summary>
    /// Applies a field's value by calling the setter named in its key. A group key, which does not
    /// start with "SetWert", is walked recursively so all of its child fields are applied.
    /// </summary>
    void SetWertAnalyseNeueBav(BT_ErfassungsfeldInfo efi)
    {
      if (efi == null)
        return;

      if (efi.Schluessel.StartsWith("SetWert"))
      {
        var funktionsName = efi.Schluessel;
        // Only a suffix of exactly six characters is removed. "SetWertAnalyseZahlweise_Idx_2"
        // becomes "SetWertAnalyseZahlweise"; a two-digit stage would stay in the name and the
        // lookup would fail.
        var sepIdx = funktionsName.LastIndexOf("_Idx_");
        if (sepIdx > -1
          && sepIdx == funktionsName.Length - 6)
        {
          funktionsName = funktionsName.Substring(0, funktionsName.Length - 6);
        }

        // Private and internal setters are found as well, since non-public instance members are
        // included in the search.
        var methode = GetType().GetMethod(funktionsName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (methode == null)
        {
          // A key that names no method fails loudly here, so a renamed setter shows up at once
          // instead of being skipped without notice.
          throw new MissingMethodException(GetType().Name, funktionsName);
        }
        methode.Invoke(this, new[] { efi });
      }
      else
      {
        foreach (BT_ErfassungsfeldInfo kindEfi in efi.KindInfos)
        {
          SetWertAnalyseNeueBav(kindEfi);
        }
      }
    }

    /// <summary>
    /// Returns the stage 1 to 3 from the key's suffix. Null, blank or unsuffixed keys, and any
    /// other number, give null, which means the single-contract layout.
    /// </summary>
    private static int? StufeAusSchluessel(BT_ErfassungsfeldInfo efi)
    {
      if (efi == null || string.IsNullOrWhiteSpace(efi.Schluessel))
      {
        return null;
      }

      if (efi.Schluessel.EndsWith("_Idx_1"))
      {
        return 1;
      }
      if (efi.Schluessel.EndsWith("_Idx_2"))
      {
        return 2;
      }
      if (efi.Schluessel.EndsWith("_Idx_3"))
      {
        return 3;
      }

      return null;
    }

    /// <summary>
    /// Appends "_Idx_n" to the key after it has been built from the setter name; a null stage
    /// leaves the key unchanged.
    /// </summary>
    private static void AddStufeAnSchluessel(BT_ErfassungsfeldInfo efi, int? stufe)
    {
      if (efi != null && stufe.HasValue)
      {
        efi.Schluessel += "_Idx_" + stufe.Value;
      }
    }

    private object GetWertAnalyseNeuDurchfuehrungsweg(BT_ErfassungsfeldInfo efi)
    {
      // Path and preset are always read from and written to the contract returned without a stage.
      var durchfuehrungsweg = BT_DurchfuehrungswegInfo.Create(GetGewuenschterBavVertrag());
      return durchfuehrungsweg?.Schluessel;
    }
    internal void SetWertAnalyseNeuDurchfuehrungsweg(BT_ErfassungsfeldInfo efi)
    {
      var wert = efi.WertText();

      var gewuenschterBavVertrag = GetGewuenschterBavVertrag();
      // A contract is created only when a non-blank path is chosen, so clearing the field never
      // creates an empty contract.
      if (gewuenschterBavVertrag == null && !string.IsNullOrWhiteSpace(wert))
      {
        gewuenschterBavVertrag = NeuerGewuenschterBavVertrag();
      }

      var lohnsteuerTermin = KundeAlsPerson.Einkommenssteuer.SteuerTermin();
      // The transfer date is the first day of the tax date's month at 12:00, so a tax date on day
      // 17 becomes day 1 of that month, midday.
      var bUeTermin = new DateTime(lohnsteuerTermin.Year, lohnsteuerTermin.Month, 1).AddHours(12);
      BT_DurchfuehrungswegInfo.FuelleBipro(wert, gewuenschterBavVertrag, bUeTermin);

      // A staged contract passes the same path on to every wished-for contract of the next stage,
      // so follow-up stages stay on the same path.
      if (gewuenschterBavVertrag != null && gewuenschterBavVertrag.Stufe.HasValue)
      {
        foreach (var stufe2Vertrag in AnalysePartnerDatenKunde.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().Where(x => x.Stufe == gewuenschterBavVertrag.Stufe + 1))
        {
          BT_DurchfuehrungswegInfo.FuelleBipro(wert, stufe2Vertrag, bUeTermin);
        }
      }
    }

    private object GetWertAnalyseNeuVorgabeArt(BT_ErfassungsfeldInfo efi)
    {
      var vorgabeInfo = BT_VorgabeNeueBavInfo.Create(GetGewuenschterBavVertrag());
      return vorgabeInfo?.Schluessel;
    }
    internal void SetWertAnalyseNeuVorgabeArt(BT_ErfassungsfeldInfo efi)
    {
      var wert = efi.WertText();
      // Works on the customer's partner data as a whole rather than on one contract, since the
      // preset affects all stages.
      BT_VorgabeNeueBavInfo.FuelleBipro(wert, AnalysePartnerDatenKunde, AnalyseDaten);
    }

    private object GetWertGewuenschteVariante(BT_ErfassungsfeldInfo efi)
    {
      var gewuenschteVariante = BT_GewuenschteVarianteNeueBav.Create(AnalysePartnerDatenKunde);
      return gewuenschteVariante?.Schluessel;
    }
    internal void SetWertGewuenschteVariante(BT_ErfassungsfeldInfo efi)
    {
      var wert = efi.WertText();
      BT_GewuenschteVarianteNeueBav.FuelleBipro(wert, AnalysePartnerDatenKunde);
    }

    private object GetWertAnalyseVorgabeWert(BT_ErfassungsfeldInfo efi)
    {
      // The stage comes from this field's key, so each variant group edits its own contract.
      var stufe = StufeAusSchluessel(efi);

      var gewuenschterBavVertrag = GetGewuenschterBavVertrag(stufe);
      decimal? wert = null;
      if (gewuenschterBavVertrag != null)
      {
        wert = gewuenschterBavVertrag.GetBeitragBavAnalyse(KundeAlsPerson);
      }
      return wert;
    }
    internal void SetWertAnalyseVorgabeWert(BT_ErfassungsfeldInfo efi)
    {
      var stufe = StufeAusSchluessel(efi);

      var gewuenschterBavVertrag = GetGewuenschterBavVertrag(stufe);
      var wert = efi.WertDezimal();
      // Getters and setters share one pattern. A missing contract is created only when a value is
      // entered, and a null value on a missing contract does nothing.
      if (gewuenschterBavVertrag == null && wert.HasValue)
      {
        gewuenschterBavVertrag = NeuerGewuenschterBavVertrag(stufe);
      }

      if (gewuenschterBavVertrag != null)
      {
        gewuenschterBavVertrag.SetBeitragBavAnalyse(wert, KundeAlsPerson);
      }
    }

    private object GetWertAnalyseZahlweise(BT_ErfassungsfeldInfo efi)
    {
      var stufe = StufeAusSchluessel(efi);
      var gewuenschterBavVertrag = GetGewuenschterBavVertrag(stufe);
      var wert = gewuenschterBavVertrag?.GetZahlweise();
      if (wert == null)
      {
        return null;
      }
      // Returned as the enum name, the same form used for the default value and the list keys.
      return wert.Value.ToString();
    }
    internal void SetWertAnalyseZahlweise(BT_ErfassungsfeldInfo efi)
    {
      var stufe = StufeAusSchluessel(efi);
      var gewuenschterBavVertrag = GetGewuenschterBavVertrag(stufe);
      var wert = efi.WertText();
      if (gewuenschterBavVertrag == null && !string.IsNullOrWhiteSpace(wert))
      {
        gewuenschterBavVertrag = NeuerGewuenschterBavVertrag(stufe);
      }
      if (gewuenschterBavVertrag != null)
      {
        gewuenschterBavVertrag.SetZahlweise(wert);
      }
    }

    private object GetWertAnalyseVwlVerwendung(BT_ErfassungsfeldInfo efi)
    {
      var stufe = StufeAusSchluessel(efi);
      // Create also reports whether it exchanged the AVWL amount. If so, the setter of the sibling
      // value field runs again so the contribution is stored to match the new VWL use.
      var vwlVerwendungsart = BT_VwlUmwandlungInfo.Create(AnalysePartnerDatenKunde, stufe, out var avwlGetauscht);
      if (avwlGetauscht)
      {
        // The sibling is looked up by the setter name without a stage suffix.
        var vorgabeWertEfi = efi.SucheEindeutigeGeschwisterInfo(new Action<BT_ErfassungsfeldInfo>(SetWertAnalyseVorgabeWert).Method.Name);
        if (vorgabeWertEfi != null)
        {
          SetWertAnalyseVorgabeWert(vorgabeWertEfi);
        }
      }
      return vwlVerwendungsart?.Schluessel;
    }
    private object GetWertAnalyseAvwl(BT_ErfassungsfeldInfo efi)
    {
      var stufe = StufeAusSchluessel(efi);

      var gewuenschterBavVertrag = GetGewuenschterBavVertrag(stufe);
      return gewuenschterBavVertrag?.GetAvwlBeitrag();
    }

    internal void SetWertAnalyseVwlVerwendung(BT_ErfassungsfeldInfo efi)
    {
      var stufe = StufeAusSchluessel(efi);
      // Writes through the customer and the stage read from the key, not through a contract
      // fetched here.
      BT_VwlUmwandlungInfo.FuelleBipro(efi.WertText(), KundeAlsPerson, stufe);
    }
    #endregion Oberflaechensteuerung
  }
}
