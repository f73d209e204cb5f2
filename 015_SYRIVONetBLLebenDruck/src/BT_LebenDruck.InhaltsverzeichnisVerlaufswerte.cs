/*
 * Builds a life-insurance print document by appending building-block entries to the shared output
 * list m_variantenListe and adding matching table-of-contents records. The two page builders,
 * angebotSeiteErlauterungenInhalt and angebotSeiteVerlaufswerteInhalt, first add a cover block and
 * then pass the collected table-of-contents records to one of the two
 * ErstelleInhaltsverzeichnisVerlaufswerte overloads. Only records already in the list at that
 * moment become listing lines. The individual appenders pick a block variant from product and
 * tariff flags, attach named print variables, and link each entry to a hidden
 * BT_Inhaltsverzeichnis record. Blocks print in the order they are added, so the order of the
 * appender calls sets the order of the printed document.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.LebenDruck
{
  /// <summary>
  /// Baustein-Logik für VAPZ-Produktdruck
  /// </summary>
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    /// <summary>
    /// Fügt den Baustein BT000_B2a der Ausgabeliste m_variantenListe und dem Inhaltsverzeichnis m_inhaltsverzeichnis hinzu
    /// </summary>
    private void AnhaengenBausteinBT000_B2a(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
    {
      //Risikoversicherung ohne BV für den ersten Monat bei Darstellung einer Lebensversicherung (NES) solle der Baustein entfallen.
      if (_prod.IstNES()) return;

      // The variant choice below depends on the main insurance and on whether any rider offsets
      // surplus against contributions.
      BT_Elementarprodukt elementarprodukt = _prod.GetHauptVersicherung();
      bool hatzusatzversicherungBeitragsverrechnung = false;
      // The flag is set if at least one rider uses Beitragsverrechnung_08. It stays false when
      // there are no riders.
      foreach (var zg in _prod.GetZusatzVersicherungen())
      {
        if (zg.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
        {
          hatzusatzversicherungBeitragsverrechnung = true;
        }
      }

      BT_DruckInfo eintragInhaltsverzeichnis;

      // Because & binds tighter than ||, this reads as (A) || (B & rider flag). A is: the main
      // insurance offsets contributions, is a risk, SBU, SGU or NES tariff, and projects dynamics.
      // B is: the main insurance does not offset contributions but projects dynamics. So a rider
      // with contribution offsetting only matters in the second case.
      if ((elementarprodukt.HatBeitragsverrechnung() &&
           (elementarprodukt.IstRisikoversicherung() || elementarprodukt.IstSbu() || elementarprodukt.IstSgu() || elementarprodukt.IstNES()) && elementarprodukt.DynamikHochrechung()) ||
           (!elementarprodukt.HatBeitragsverrechnung() && elementarprodukt.DynamikHochrechung()) & hatzusatzversicherungBeitragsverrechnung)
      {
        // Variant 0_B2a.3 (report variant 5002) is used for the offsetting cases described above.
        eintragInhaltsverzeichnis = new BT_DruckInfo("0_B2a.3") { VariantenNrInReport = 5002, Abstand = BT_BausteinAbstand.Auszug_Seitenabstand_5 };
      }
      else
      {
        // Every other case falls back to variant 0_B2a.2 (report variant 5001).
        eintragInhaltsverzeichnis = new BT_DruckInfo("0_B2a.2") { VariantenNrInReport = 5001, Abstand = BT_BausteinAbstand.Auszug_Seitenabstand_5 };
      }

      // Takes the first course of the "sum of net contributions" type in the
      // guaranteed-plus-surplus scenario. It is null if there is no such course.
      var verlauf = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerNettobeitraege_195 && p.UeberschussSatzTyp == BT_ST_Szenario.GarantieMitUeberschuss);

      // The total interest rate is computed from the product held in _hvProd, not from the _prod
      // parameter.
      eintragInhaltsverzeichnis.VariablenListe.Add(new BT_DruckVarWert("GesZins", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GarantieMitUeberschuss)));
      // SumBtrg is always added, so the template always receives the variable. It is the formatted
      // last course amount, or an empty string when there is no course or no entries.
      if ((verlauf != null) && (verlauf.Verlaufseintrag.Count > 0))
      {
        // A null amount prints as 0. N2 gives two decimals with culture-specific grouping.
        eintragInhaltsverzeichnis.VariablenListe.Add(new BT_DruckVarWert("SumBtrg", (verlauf.Verlaufseintrag.LastOrDefault().Betrag ?? 0).ToString("N2")));
      }
      else
      {
        eintragInhaltsverzeichnis.VariablenListe.Add(new BT_DruckVarWert("SumBtrg", ""));
      }

      // The assignment expression links the new record to the entry and adds that same record to
      // the list in one step. EintragAnzeigen = false means the listing methods count the record
      // but create no line for it.
      _mInhaltsverzeichnis.Add(eintragInhaltsverzeichnis.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });

      m_variantenListe.Add(eintragInhaltsverzeichnis);
    }

    /// <summary>
    /// Anhängen des Bausteins BT000_D11
    /// (Ast) Wert, der Tabelle der Seiten 12 f.
    /// </summary>
    public void AnhaengenBausteinBT000_D11(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
    {
      // The D11 blocks apply only to pension commitments. For other products nothing is appended.
      if (!_prod.IstPensionszusage())
      {
        return;
      }

      BT_DruckInfo DruckAbhaengig = null;
      BT_Inhaltsverzeichnis InhaltVz;
      // Company products with the kSemiInvestStaGa attribute get only the single block 0_D11.2 and
      // skip the value table.
      if (_prod.FirmenProdukt != null && _prod.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.kSemiInvestStaGa))
      {
        DruckAbhaengig = new BT_DruckInfo("0_D11.2") { VariantenNrInReport = 7000, Abstand = BT_BausteinAbstand.Anlage_Seitenabstand_2 };
        _mInhaltsverzeichnis.Add(InhaltVz = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
        DruckAbhaengig.Inhaltsverzeichnis = InhaltVz;
        m_variantenListe.Add(DruckAbhaengig);
        return;
      }

      // All other pension commitments always get the introductory block 0_D11.3a, even when there
      // are no surrender values to tabulate.
      DruckAbhaengig = new BT_DruckInfo("0_D11.3a") { VariantenNrInReport = 7001, Abstand = BT_BausteinAbstand.Anlage_Seitenabstand_2 };
      _mInhaltsverzeichnis.Add(InhaltVz = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
      DruckAbhaengig.Inhaltsverzeichnis = InhaltVz;
      m_variantenListe.Add(DruckAbhaengig);

      BT_Verlauf rueckkauf = _prod.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8));
      // Without a total-surrender-value course, or with an empty one, the method stops after
      // 0_D11.3a, and neither 0_D11.3b nor 0_D11.3c is added.
      if (rueckkauf == null) { return; }
      if (rueckkauf.Verlaufseintrag.Count() == 0) { return; }

      // The group druckNeu becomes the table header of 0_D11.3b. Its one element, BlockOben, is
      // marked KeineAusgabe_5 and DeleteObj.
      BT_DruckInfoGruppen druckNeu = new BT_DruckInfoGruppen("0_D11.3a") { VariantenNrInReport = 7001, Abstand = BT_BausteinAbstand.Anlage_Seitenabstand_2 };
      BT_DruckInfoErweitert einfuegen = new BT_DruckInfoErweitert("BlockOben") { ZusatzInfo = BT_BausteinZusatzInfo.KeineAusgabe_5, DeleteObj = true };
      druckNeu.AddGruppeelemente(einfuegen);     // Ueberschrift
      // The header's record goes into the field m_inhaltsverzeichnis, whereas the other records in
      // this method go into the _mInhaltsverzeichnis parameter.
      m_inhaltsverzeichnis.Add(InhaltVz = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
      druckNeu.Inhaltsverzeichnis = InhaltVz;

      // SeitenUmbrechenBeiAnzahlAusgabeelementen_3 is set on this table block. A fresh
      // VariablenListe is assigned before the row variables are added.
      DruckAbhaengig = new BT_DruckInfo("0_D11.3b")
        {
          VariantenNrInReport = 7002,
          Abstand = BT_BausteinAbstand.Auszug_Seitenabstand_5,
          ZusatzInfo = BT_BausteinZusatzInfo.SeitenUmbrechenBeiAnzahlAusgabeelementen_3,
          VariablenListe = new List<BT_DruckVarWert>()
        };

      // The loop starts at index 1, so the first course entry is never printed. For example, four
      // entries produce rows Zeile1 to Zeile3.
      for (Int32 i = 1; i < rueckkauf.Verlaufseintrag.Count(); i++)
      {
        BT_VerlaufsEintrag ve = rueckkauf.Verlaufseintrag[i];
        List<BT_DruckVarWert> l = new List<BT_DruckVarWert>();
        // An entry without a date prints an empty date cell. Otherwise the date is formatted as
        // dd.MM.yyyy.
        l.Add(new BT_DruckVarWert("BT000_Z35", (ve.Termin_DateTime == null) ? string.Empty : ((DateTime)ve.Termin_DateTime).ToString("dd.MM.yyyy")));

        // Each of the six amount columns gets the entry's surrender amount, with null shown as 0
        // and two decimals.
        l.Add(new BT_DruckVarWert("Passiv", (ve.Betrag.GetValueOrDefault()).ToString("N2")));
        l.Add(new BT_DruckVarWert("BeitragRueck", (ve.Betrag.GetValueOrDefault()).ToString("N2")));
        l.Add(new BT_DruckVarWert("Aktiv", (ve.Betrag.GetValueOrDefault()).ToString("N2")));
        l.Add(new BT_DruckVarWert("GewinnMind", (ve.Betrag.GetValueOrDefault()).ToString("N2")));
        l.Add(new BT_DruckVarWert("SteuerSpar", (ve.Betrag.GetValueOrDefault()).ToString("N2")));
        l.Add(new BT_DruckVarWert("Nettoaufwand", (ve.Betrag.GetValueOrDefault()).ToString("N2")));

        // Each row is one print variable named Zeile plus the row index, and its value is the list
        // of column variables.
        DruckAbhaengig.VariablenListe.Add(new BT_DruckVarWert(("Zeile" + i), (l)));
      }

      DruckAbhaengig.TabellenKopf = druckNeu;

      m_inhaltsverzeichnis.Add(InhaltVz = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
      DruckAbhaengig.Inhaltsverzeichnis = InhaltVz;

      m_variantenListe.Add(DruckAbhaengig);

      // 0_D11.3c closes the sequence. It is added only when a table was built.
      DruckAbhaengig = new BT_DruckInfo("0_D11.3c") { VariantenNrInReport = 7003, Abstand = BT_BausteinAbstand.Anlage_Seitenabstand_2 };
      _mInhaltsverzeichnis.Add(InhaltVz = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
      DruckAbhaengig.Inhaltsverzeichnis = InhaltVz;

      m_variantenListe.Add(DruckAbhaengig);
    }

    #region Methoden

    #region Deckblatt und Inhaltsverezeichnis

    /// <summary>
    /// Anhängen der BT000_C001, BT000_C004, BT000_C005 mit dem Inhaltsverzeichnis der Werte.
    /// </summary>
    public void angebotSeiteErlauterungenInhalt()
    {
      BT_DruckInfo eintrag;

      // The cover block starts on a new page and gets the BT000_Z48 text computed from _hvProd and
      // TAA.
      eintrag = new BT_DruckInfo("BT000C001") { VariantenNrInReport = 1, BausteinAufNeuerSeite = true };
      eintrag.VariablenListe.Add(new BT_DruckVarWert("BT000_Z48", BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(_hvProd, TAA)));
      m_variantenListe.Add(eintrag);

      // The four-argument overload turns the collected records into lines, using BT000C004 for
      // entries with Nummer1 > 0 and BT000C005 for the rest.
      ErstelleInhaltsverzeichnisVerlaufswerte("BT000C004", "BT000C005", ref m_inhaltsverzeichnis, ref m_variantenListe);

      if (TAA.Dokumentenauswahl != null)
      {
        if (TAA.Dokumentenauswahl == BT_Enumerationen.BT_UmfangAusgabe.Aktueller_Berater.ToString() && !(string.IsNullOrWhiteSpace(LiefereTextBT000_Z69(_hvProd))))
        {
          eintrag = new BT_DruckInfo("0_CopyR") { VariantenNrInReport = 9 };
          eintrag.VariablenListe.Add(new BT_DruckVarWert("BT000_Z69", LiefereTextBT000_Z69(_hvProd)));
          m_variantenListe.Add(eintrag);
        }
      }
    }

    /// <summary>
    /// Erstellt das Inhaltsverzeichnis Verlaufswerte
    /// </summary>
    public void ErstelleInhaltsverzeichnisVerlaufswerte(string _bausteinName1, string _bausteinName2, ref List<BT_Inhaltsverzeichnis> _inhaltverzeichnis, ref List<BT_DruckInfo> _ausgabeliste)
    {
      //Naechste Seite ab letztem Eintrag
      Int32 naechst = 2;
      // The counter starts at 2 plus the first page number from the first document request. For
      // example, ErsteSeitenNummer 3 gives 5.
      if (Daten.Dokumentanforderung[0].ErsteSeitenNummer.HasValue)
      {
        naechst += Daten.Dokumentanforderung[0].ErsteSeitenNummer.Value;
      }

      foreach (BT_Inhaltsverzeichnis ihv in _inhaltverzeichnis)
      {
        // Null records are skipped and do not change the counter.
        if (ihv == null) { continue; }

        Int32 plus = 0;
        // A record with a page count of 1 or more raises the counter by one and then by its
        // remaining pages. For example, the counter goes from 5 to 6, and with Seitenzahl 3 it
        // ends at 8. A count of 0 leaves the counter unchanged.
        if (ihv.Seitenzahl >= 1)
        {
          naechst++;
          plus = ihv.Seitenzahl - 1;
        }

        if (ihv.EintragAnzeigen == true)
        {
          // Records with Nummer1 > 0 print as a section line that carries only Text. All other
          // visible records print as a detail line with an empty "von" and Text.
          if (ihv.Nummer1 > 0)
          {
            BT_DruckInfo eintrag = new BT_DruckInfo(_bausteinName1) { VariantenNrInReport = 4, Abstand = BT_BausteinAbstand.Abschnitt_Titelseite_Seitenabstand_3 };
            List<BT_DruckVarWert> w = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", ihv.Inhalt) };
            eintrag.VariablenListe = w;
            _ausgabeliste.Add(eintrag);
          }
          else
          {
            BT_DruckInfo eintrag = new BT_DruckInfo(_bausteinName2) { VariantenNrInReport = 5, Abstand = BT_BausteinAbstand.Auszug_Seitenabstand_5 };
            List<BT_DruckVarWert> w = new List<BT_DruckVarWert> { new BT_DruckVarWert("von", ""), new BT_DruckVarWert("Text", ihv.Inhalt) };
            eintrag.VariablenListe = w;
            _ausgabeliste.Add(eintrag);
          }
        }

        naechst = naechst + plus;
      }
    }


    #endregion

    #region vom Angebot zum Produktdruck

    /// <summary>
    /// Erstellt die Inhaltsverzeichnisdaten und die Ausgabestruktur; Angebot und Verlaufswerte
    /// </summary>
    public void angebotSeiteVerlaufswerteInhalt()
    {
      BT_DruckInfo eintrag;

      eintrag = new BT_DruckInfo("BT000B001") { VariantenNrInReport = 1, BausteinAufNeuerSeite = true };
      eintrag.VariablenListe.Add(new BT_DruckVarWert("BT000_Z48", BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(_hvProd, TAA)));
      m_variantenListe.Add(eintrag);

      // The three-argument overload lists every visible record with the single block B000B001a.
      ErstelleInhaltsverzeichnisVerlaufswerte("B000B001a", ref m_inhaltsverzeichnis, ref m_variantenListe);

      // Anhängen des Bausteins B
      bool standardAusgabe =
        (_elProdHv.IstVorteilsRente() &&
         !_elProdHv.IstZulagenRente() &&
         !((TarifEndung(_elProdHv, 2) == 70 && _elProdHv.IstNFRP() && _hvProd.IstTarifVerteilteKosten()) ||
           (TarifEndung(_elProdHv, 2) == 1 && _elProdHv.IstNRP() && _hvProd.IstTarifVerteilteKosten()))) // Keine Verteilten Kosten in der Nutzniesserrente
        || (_elProdHv.IstRententarif() && !_elProdHv.IstZulagenRente() && !_elProdHv.IstBasisRente());

      if (!standardAusgabe)
      {
        AnhaengenBausteinB002Variante();
        return;
      }

      //BT000_B0a
      eintrag = new BT_DruckInfo("0_B0a.3") { VariantenNrInReport = 52 };
      m_variantenListe.Add(eintrag);

      BT_DruckInfoErweitert variante1 = new BT_DruckInfoErweitert("BT000B002") { VariantenNrInReport = 3, ZusatzInfo = BT_BausteinZusatzInfo.KeineAusgabe_5, };
      variante1.AddDeleteZeile(1, 4);

      m_variantenListe.Add(variante1);

      // Anhängen des Bausteins BT000_B0a
      AnhaengenBaustein_BT000_B0a(_hvProd);

      AnhaengenBaustein_BT000_B0(_hvProd);

      // B BT000_B0c
      AnhaengenBaustein_BT000_B0c(_hvProd);

      //BT000_B3
      AnhaengenBaustein_BT000_B3(_hvProd);

      // BT000_B0d.1
      eintrag = new BT_DruckInfo("0_B0d.1") { VariantenNrInReport = 80, Abstand = BT_BausteinAbstand.Auszug_Seitenabstand_1 };
      // BT003_Z31 names the kind of rates, and BT003_Z44 is an optional suffix that is empty when
      // it does not apply.
      eintrag.VariablenListe.Add(new BT_DruckVarWert("BT003_Z31", LiefereText_BT003_Z31(_hvProd)));
      eintrag.VariablenListe.Add(new BT_DruckVarWert("BT003_Z44", LiefereText_BT003_Z44(_hvProd)));
      m_variantenListe.Add(eintrag);

      // BT000_B0e
      AnhaengenBaustein_BT000_B0e(_hvProd);

      // BT000_B2b
      eintrag = new BT_DruckInfo("0_B002b") { VariantenNrInReport = 9, Abstand = BT_BausteinAbstand.Auszug_Seitenabstand_1 };
      m_variantenListe.Add(eintrag);

      if (TAA.Dokumentenauswahl != null)
      {
        if (TAA.Dokumentenauswahl == BT_Enumerationen.BT_UmfangAusgabe.Aktueller_Berater.ToString() && !(string.IsNullOrWhiteSpace(LiefereTextBT000_Z69(_hvProd))))
        {
          eintrag = new BT_DruckInfo("0_CopyR") { VariantenNrInReport = 10 };
          eintrag.VariablenListe.Add(new BT_DruckVarWert("BT000_Z69", LiefereTextBT000_Z69(_hvProd)));
          m_variantenListe.Add(eintrag);
        }
      }
    }

    /// <summary>
    /// Anhängen des Bausteins B002 in der zum Tarif passenden Variante
    /// </summary>
    private void AnhaengenBausteinB002Variante()
    {
      var variantenListe = new BT_DruckInfo("0_B0a.3") { VariantenNrInReport = 52 };
      m_variantenListe.Add(variantenListe);

      BT_DruckInfoErweitert variante2 = null;

      // The tariff checks pick one of three B002 forms: 10_B100 (3010) for capitalisation tariffs,
      // 0_B002_BU (11) for IBU, SBU, SGU or SbuP, and 0_B002 (3) otherwise.
      if (_hvProd.IstKapitalisierungsTarif()) // EmHPSteueV
      {
        variante2 = new BT_DruckInfoErweitert("10_B100") { VariantenNrInReport = 3010, ZusatzInfo = BT_BausteinZusatzInfo.KeineAusgabe_5 };
      }
      else if (_hvProd.IstIbu() || _hvProd.IstSbu() || _hvProd.IstSgu() || _hvProd.IstSbuP())
      {
        variante2 = new BT_DruckInfoErweitert("0_B002_BU") { VariantenNrInReport = 11, ZusatzInfo = BT_BausteinZusatzInfo.KeineAusgabe_5 };
      }
      else
      {
        variante2 = new BT_DruckInfoErweitert("0_B002") { VariantenNrInReport = 3, ZusatzInfo = BT_BausteinZusatzInfo.KeineAusgabe_5 };
      }

      // The valuation-reserve condition and the top-up condition each add their own delete
      // instruction to the chosen variant.
      if (!AnspruchAufBewertungsreservenJn(_hvProd))
      {
        variante2.AddDeleteZeile(3, 1);
      }

      if (!_hvProd.HatZuzahlungen())
      {
        variante2.AddDeleteZeile(2, 1);
      }

      m_variantenListe.Add(variante2);

      // The BT304_B11 block always follows the B002 variant on this path.
      LiefereBausteinBT304_B11(_hvProd);
    }

    /// <summary>
    /// Erstellt die Inhaltsverzeichnisdaten und die Ausgabestruktur
    /// </summary>
    public void ErstelleInhaltsverzeichnisVerlaufswerte(string _bausteinName, ref List<BT_Inhaltsverzeichnis> _inhaltverzeichnis, ref List<BT_DruckInfo> _ausgabeliste)
    {
      // Unlike the four-argument overload, this one rejects a null list.
      if (_inhaltverzeichnis == null) { throw new ArgumentNullException("_inhaltverzeichnis"); }

      //Naechste Seite ab letztem Eintrag
      Int32 naechst = 2;
      if (Daten.Dokumentanforderung[0].ErsteSeitenNummer.HasValue)
      {
        naechst += (Daten.Dokumentanforderung[0].ErsteSeitenNummer.Value);
      }

      // Inhaltsverzeichnis mit den Daten versehen
      BT_DruckInfo eintrag;

      foreach (BT_Inhaltsverzeichnis ihv in _inhaltverzeichnis)
      {
        if (ihv == null) { continue; }

        Int32 plus = 0;
        // The first record of the list adds its full page count without the extra increment. Later
        // records follow the same rule as in the other overload. For example, a start of 2 with a
        // first Seitenzahl of 2 gives 4.
        if (ihv == _inhaltverzeichnis.First()) { plus = ihv.Seitenzahl; }
        else if (ihv.Seitenzahl >= 1) { naechst++; plus = ihv.Seitenzahl - 1; }


        // Every visible record produces the same detail block (report variant 2) with an empty
        // "von" and its Inhalt as Text.
        if (ihv.EintragAnzeigen == true)
        {
          eintrag = new BT_DruckInfo(_bausteinName) { VariantenNrInReport = 2, Abstand = BT_BausteinAbstand.Auszug_Seitenabstand_5 };
          List<BT_DruckVarWert> w = new List<BT_DruckVarWert> { new BT_DruckVarWert("von", ""), new BT_DruckVarWert("Text", ihv.Inhalt) };
          eintrag.VariablenListe = w; _ausgabeliste.Add(eintrag);
        }


        naechst = naechst + plus;
      }

    }

    /// <summary>
    /// Anhängen des Bausteins BT000_B0a
    /// (Ast) Überschuss wird angenommen mit x% pro Jahr
    /// </summary>
    private void AnhaengenBaustein_BT000_B0a(BT_Produkt _prod)
    {
      // Anhängen des Bausteins BT000_B0a
      BT_Elementarprodukt elementarprodukt = _prod.GetHauptVersicherung();

      // Tariffs ending in 1 or 70 with distributed costs get no block unless they are bAV.
      if (TarifEndung(elementarprodukt, 2) == 1 || TarifEndung(elementarprodukt, 2) == 70)
      {
        if (_prod.IstTarifVerteilteKosten() && !_prod.IstBav()) return;  // kein Baustein bei Abschlussgebühr und Standmittelung
      }
      // In Zulagerenten soll der Baustein  BT000_B0a nicht ausgegeben werden
      if (elementarprodukt.IstZulagenRente())
      {
        return;
      }
      // don't do it without bav (VSTEU707_GA-USBU-Schutz-2011-04-07-3-V5)
      if (!_prod.IstBav() && !elementarprodukt.IstVorteilsRente())
      {
        return;
      }

      BT_DruckInfo eintrag = null;
      // Dynamics tied to the contribution assessment ceiling with projection take precedence and
      // give 0_B0a.4.
      if (elementarprodukt.HatDynamikBbg() && elementarprodukt.DynamikHochrechung())
      {
        // 4 : bbg Dynamik: * Beitragsbemessungsgrenze
        eintrag = new BT_DruckInfo("0_B0a.4") { VariantenNrInReport = 53 };
      }
      else
      {
        // 2 : proz Dynamik: Rentensätze oder Beiträge, z. B. um fest vereinbarten Prozentsatz jährlich ansteigend
        if (((elementarprodukt.HatDynamikAngestelltenversicherung()) && (elementarprodukt.Dynamik.FirstOrDefault().Hochrechnung == true)))
        {
          eintrag = new BT_DruckInfo("0_B0a.1") { VariantenNrInReport = 50 };
        }
        else if (((elementarprodukt.HatDynamikProzent()) || (elementarprodukt.HatDynamikBbg())) && (elementarprodukt.Dynamik.FirstOrDefault().Hochrechnung == true))
        {
          eintrag = new BT_DruckInfo("0_B0a.2") { VariantenNrInReport = 51 };
        }
      }

      if (eintrag != null)
      {
        // Proz is the dynamic percentage with one decimal place, or 0 when none is set.
        eintrag.VariablenListe.Add(new BT_DruckVarWert("Proz", (elementarprodukt.DynamikProzentWert() ?? 0).ToString("N1")));
        // Stand is the four-digit year of the bAV commitment date when there is one. Otherwise it
        // is the stored surplus reference value _mStandUeberschuss.
        if (_prod.BAV != null && _prod.BAV.Zusagedatum_DateTime.HasValue)
        {
          eintrag.VariablenListe.Add(new BT_DruckVarWert("Stand", ((DateTime)(_prod.BAV.Zusagedatum_DateTime)).ToString("yyyy")));
        }
        else
        {
          eintrag.VariablenListe.Add(new BT_DruckVarWert("Stand", _mStandUeberschuss));
        }

        m_variantenListe.Add(eintrag);
      }
    }

    #endregion

    #region Bausteinfamilie BT003
    /// <summary>
    /// Liefert den Text "Überschusssätze" oder "Wertsteigerungssätze" oder "Wertsteigerungs-und Überschusssätze".
    /// </summary>
    public String LiefereText_BT003_Z31(BT_Produkt _prod)
    {
      BT_Elementarprodukt elementarprodukt = _prod.GetHauptVersicherung();
      // The pure-fund wording needs all of these: a fund-linked tariff, no safety concept, no G
      // tariff, a dynamic surplus pension of type H, and no riders. This check runs before the
      // conventional check.
      if (((elementarprodukt.IstFondsgebunden() && !(elementarprodukt.HatSicherungskonzept() || elementarprodukt.IstGTarif())) &&
           (elementarprodukt.IstDynamischeUeberschussrente_H() && (_prod.GetZusatzVersicherungen().Count == 0))))
      {
        return "Wertsteigerungssätze";
      }
      // Conventional tariffs without an invest bonus get the surplus-only wording. Every remaining
      // case gets the combined wording.
      if (elementarprodukt.IstKonventionell() && !elementarprodukt.HatInvestBonus())
      {
        return "Überschusssätze";
      }      

      return "Wertsteigerungs- und Überschusssätze";
    }
    /// <summary>
    /// Gibt einen Zusatz für die Darstellung der Überschußentwicklung bei bestimmten Tarifvarianten aus.
    /// </summary>
    public String LiefereText_BT003_Z44(BT_Produkt _prod)
    {
      BT_Elementarprodukt elementarprodukt = _prod.GetHauptVersicherung();
      // The suffix names the reinsurer for insurance-form TALDAZA or support funds with a benefit
      // commitment. Otherwise it is empty, so the caller can always append it.
      if ((_prod.IstTaldazaVersicherungsfoermig()) ||
           (_prod.IstUnterstuetzungskasse() && _prod.HatLeistungszusage()))
           
      {
        return " des Rückdeckungsversicherers";
      }
      else
      {
        return "";
      }
    }

    #endregion
    #endregion //Methoden
  }
}
