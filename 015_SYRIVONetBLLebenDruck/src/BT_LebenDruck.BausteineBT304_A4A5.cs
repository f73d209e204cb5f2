using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenDruck
{
  /// <summary>
  /// Berater- bzw. Produktinformation für Lebensversicherung (früher: Netto-Beratungsblatt)
  /// </summary>
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    /// <summary>
    ///  A3 Lebensversicherung
    /// </summary>
    /// <param name="_prod"></param>
    /// <param name="_anhaengen"></param>
    public void AnhaengenBausteinBT304_A4(BT_Produkt _prod, bool _anhaengen = false)
    {
      // Builds the life-insurance blocks in print order: introduction, optional call-off phase
      // text, guaranteed death benefit, death benefit text, guaranteed lump sum, surplus
      // participation, then scenario figures and history values depending on surplus use. The
      // _anhaengen parameter is not read.
      BT_DruckInfo _druckBaustein = null;
      BT_Elementarprodukt _f0_elementar = _prod.GetHauptVersicherung();


      //Text 3.4.2 Lebensversicherung (A4):Textbaustein abhängig von _f0_elementar abholen !!

      // 304_A4a.1 (BT_Leben_A)
      // Einleitung
      _druckBaustein = new BT_DruckInfo("304_A4a.1");
      _druckBaustein.VariantenNrInReport = 17030;
      _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
      _druckBaustein.AnGruppeAnhaengen = true;
      m_variantenListe.Add(_druckBaustein);



      //TextBaustein 3.4.3 Lebensversicherung (A4a):

      // Ist eine Vertragserweiterung vorhanden?
      if ((_f0_elementar.GetAbrufphaseJahre() ?? 0) > 0)
      {
        this.BeginnAbrufphaseText(_f0_elementar);
      }

      //Textbaustein 
      //3.4.4 Beitragsfreiheit bei Pflegebedürftigkeit (optional, lt. Vertrag):
      //Bei aktiviertem NBB abrufen, falls in der Tarifoption (Kundenbrief-Details) ein entsprechender Eintrag hinterlegt wird.


      // 304_A4b.1a (BT_Leben_A)
      _druckBaustein = new BT_DruckInfo("304A4b.1a");
      _druckBaustein.VariantenNrInReport = 17035;
      _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
      _druckBaustein.AnGruppeAnhaengen = true;

      // The guaranteed death benefit is printed with no decimals ("N0") and the suffix " EUR",
      // using the formatting culture of the current thread.
      _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_GarTod", _f0_elementar.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung, BT_ST_Zahlungsweise.Einmalig_6).ToString("N0") + " EUR"));
      m_variantenListe.Add(_druckBaustein);


      //3.4.5 Textbaustein Todesfallleistung 
      //(3.4.5.1 - 3.4.5.2) Nummern .1 - .3 gehören zum Textbaustein .0
      //Text auf Basis BT003_B5e 



      //Text TBB 3.4.5.3 ist hierdrin enthalten. (Vorher. 3.4.5.3 Garantierte Kapitalabfindung)

      BT_Person _f0_hvperson = _prod.GetVersichertePersonHV(PartnerListe);
      AnhaengenBaustein_BT003_B5e(_prod, _f0_hvperson);
      // The block added by AnhaengenBaustein_BT003_B5e is the last list entry, so it is joined to
      // the group here. This relies on that method adding at least one entry; an empty list would
      // make Last() throw.
      m_variantenListe.Last().AnGruppeAnhaengen = true;


      //4. Garantierte Kapitalabfindung (kann mehrere Absätze möglicherweise als Ausnahme enthalten)
      _druckBaustein = new BT_DruckInfo("304A4b.1b");
      _druckBaustein.VariantenNrInReport = 17036;
      _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
      _druckBaustein.AnGruppeAnhaengen = true;
      // This block closes the group opened by the introduction, so blocks appended later are not
      // joined to it.
      _druckBaustein.LetzterBausteinInGruppe = true;
      _druckBaustein.ElmevexName = "BT_Leben_A.elmevex";
      _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_GarKap", base.GarantierteKapitalabfindung(_prod, 1) + " EUR"));
      m_variantenListe.Add(_druckBaustein);



      //5. Überschussbeteiligung (TBB 3.4.5 , 3.4.6 , 3.4.7)
      AnhaengenBausteinBT304_A5(_prod);

      //6. Information zu anderen Fondsoptionen
      if (_f0_elementar.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
      {
        // 304A4b.1c (BT_Leben_A)
        _druckBaustein = new BT_DruckInfo("304A4b.1c");
        _druckBaustein.VariantenNrInReport = 17037;
        _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
      }
      else if (_f0_elementar.HatInvestBonus())
      {
        // 304A4b.2c (BT_Leben_A)
        _druckBaustein = new BT_DruckInfo("304A4b.2c");
        _druckBaustein.VariantenNrInReport = 17038;
        _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
      }
      else
      {
        // Neither surplus use applies, so no scenario block is added.
        _druckBaustein = null;
      }

      if (_druckBaustein != null)
      {
        List<BT_DruckVarWert> _varListe = new List<BT_DruckVarWert>();

        // A missing maturity date prints the placeholder text instead of failing on Value.
        _varListe.Add(_f0_elementar.Ablauf_DateTime == null ? new BT_DruckVarWert("A3_Z0", "<nicht vorhanden>") : new BT_DruckVarWert("A3_Z0", _f0_elementar.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
        _varListe.Add(new BT_DruckVarWert("A3_Z1", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)));
        _varListe.Add(new BT_DruckVarWert("A3_Z2", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Mittel)));
        _varListe.Add(new BT_DruckVarWert("A3_Z3", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)));
        // A missing term is passed as year 0 to all three capital values.
        _varListe.Add(new BT_DruckVarWert("A3_GesKapital1", this.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, _f0_elementar.DauerInJahren() ?? 0)));
        _varListe.Add(new BT_DruckVarWert("A3_GesKapital2", this.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Mittel, _f0_elementar.DauerInJahren() ?? 0)));
        _varListe.Add(new BT_DruckVarWert("A3_GesKapital3", this.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, _f0_elementar.DauerInJahren() ?? 0)));

        //Text: Die Schätzung der künftigen Leistungen aus Überschussanteilen erfolgt auf Basis einer Überschussdeklaration, die das jeweilige ökonomische Szenario  der nachfolgenden Berechnungen im Hinblick auf die Beteiligung an den Bewertungsreserven widerspiegelt. Die künftige Überschussdeklaration kann aber deutlich von der in unserem Musterbeispiel dargestellten Überschussdeklaration abweichen und damit zu abweichenden Leistungen aus Überschussanteilen und Gesamtleistungen führen. Dies gilt insbesondere für die angenommene Höhe des Zinssatzes, die aktuell und in den nächsten Jahren für die Anlage im Deckungsstock abweichen kann.
        _varListe.Add(new BT_DruckVarWert("A3_Z14", _mStandUeberschuss));

        // Fund share percentages are only filled for the invest bonus. Otherwise the template gets
        // no A3_Z11 to A3_Z13.
        if (_f0_elementar.HatInvestBonus())
        {
          _varListe.Add(new BT_DruckVarWert("A3_Z11", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)));
          _varListe.Add(new BT_DruckVarWert("A3_Z12", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Mittel)));
          _varListe.Add(new BT_DruckVarWert("A3_Z13", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)));
        }

        // This replaces the block's variable list with the one built here.
        _druckBaustein.VariablenListe = _varListe;
        m_variantenListe.Add(_druckBaustein);
      }


      //7. Wenn Kapitalabfindung, dann Werte aus Verlauf anhängen
      if (_f0_elementar.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
      {
        // Accumulation adds history values, the Y2 text with table-of-contents entries, and A3.
        // Invest bonus adds only Y2, and no other surplus use adds any of these.
        AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120);
        AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);
        AnhaengenBausteinBT000_A3(_prod);
      }
      //Investbonus => Für bestimmt Verlaufswerte => Text dazu anhängen
      else if (_f0_elementar.HatInvestBonus())
      {
        AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);
      }

      //Absatz mit Hinweis auf kostenlosen Steuerrechner anhängen ?
      if (_f0_elementar.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00 || _f0_elementar.HatInvestBonus())
      {
        // 304_A4b.c (BT_Leben_A)
        _druckBaustein = new BT_DruckInfo("304_A4b.c");
        _druckBaustein.VariantenNrInReport = 17040;
        // This block uses the smaller spacing Bekannt_1 and is not joined to a group.
        _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_1;
        m_variantenListe.Add(_druckBaustein);
      }




    }


    /// <summary>
    /// Text 3.5 Art und Höhe der Überschussbeteiligung
    /// </summary>
    /// <param name="_prod"></param>
    public void AnhaengenBausteinBT304_A5(BT_Produkt _prod)
    {
      BT_DruckInfo _druckBaustein = null;
      BT_Elementarprodukt _f0_elementar = _prod.GetHauptVersicherung();

      // Four exclusive variants are chosen from IstNESK and IstNESPremium, and exactly one surplus
      // block is always added.
      if (_f0_elementar.IstNESK())
      {
        if (_f0_elementar.IstNESPremium())
        {
          // 304_A5.4 (BT_Leben_A)
          _druckBaustein = new BT_DruckInfo("304_A5.4");
          _druckBaustein.VariantenNrInReport = 17053;
          _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
        }
        else
        {
          // 304_A5.3 (BT_Leben_A)
          _druckBaustein = new BT_DruckInfo("304_A5.3");
          _druckBaustein.VariantenNrInReport = 17052;
          _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
        }
        m_variantenListe.Add(_druckBaustein);
      }
      else
      {
        if (_f0_elementar.IstNESPremium())
        {
          // 304_A5.2 (BT_Leben_A)
          _druckBaustein = new BT_DruckInfo("304_A5.2");
          _druckBaustein.VariantenNrInReport = 17051;
          _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
        }
        else
        {
          // 304_A5.1 (BT_Leben_A)
          _druckBaustein = new BT_DruckInfo("304_A5.1");
          _druckBaustein.VariantenNrInReport = 17050;
          _druckBaustein.Abstand = BT_BausteinAbstand.Bekannt_2;
        }
        m_variantenListe.Add(_druckBaustein);
      }
    }


    /// <summary>
    /// Gibt Überschussverwendungsverlauf in der Tabelle A0 in Kapitel 10 oder 11 aus.
    /// </summary>
    /// <param name="_prod"></param>
    /// <param name="_anhaengen"></param>
    /// <param name="_artid"></param>
    /// <param name="_zuzahlung"></param>    
    /// <param name="_einstieg">Einstiegsjahr des ersten Verlaufsdatensatz (normal 0). Wenn >0 Einstiegsjahr aus Funktion direkt übernommen</param>  
    public void AnhaengenBausteinBT003_Z41(BT_Produkt _prod, bool _anhaengen, BT_EnumLeistungsArtVerlaufEintragErweitert _artid, bool _zuzahlung, int _einstieg = 0)
    {
      BT_Elementarprodukt _f1_bestand_produkt = _prod.GetHauptVersicherung();

      if (_einstieg == 0)
      {
        // Entry year is the contract term minus the call-off phase, clamped at 0; e.g. term 30 and
        // call-off phase 5 give 25, and a missing term with a 5-year phase gives 0 rather than -5.
        // Null term or phase count as 0.
        int _f0_endalterDesVersicherten = Math.Max((_f1_bestand_produkt.DauerInJahren() ?? 0) - (_f1_bestand_produkt.GetAbrufphaseJahre() ?? 0), 0);
        _einstieg = _f0_endalterDesVersicherten;
      }

      bool _f0_hatWerteInVerlauf = false;

      //Überprüft als erstes, ob überhaupt der Verlaufseintrag in den unterschiedlichen Szenarien vorhanden ist
      //Wäre die Abfrage in der Methode AnhaengenUeberschussAusZuzahlungsverlauf() integriert, 
      //dann würde die Worterstellung für "Kapital wird in die Zukunft verschoben" nicht erfolgen und auch die zusätzliche Tabelle im weiteren Verlauf nicht erscheinen.
      for (int i = 0; i < 4; i++)
      {
        BT_ST_Szenario _f0_enumSzenario;
        switch (i)
        {
          case 0: { _f0_enumSzenario = BT_ST_Szenario.Szenario1_1; break; }
          case 1: { _f0_enumSzenario = BT_ST_Szenario.Mittel; break; }
          case 2: { _f0_enumSzenario = BT_ST_Szenario.Szenario3_3; break; }
          default: { _f0_enumSzenario = BT_ST_Szenario.Tatsaechliche_Ueberschuesse; break; }
        }


        //Hole die Summe aus dem berechneten Verlauf
        decimal? _f0_betrag2 = null;
        // Only artids 143 and 186 are looked up. Any other value leaves the amount null for every
        // scenario, so the method returns without adding anything.
        if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_143)
        {
          if (_zuzahlung)
          {
            _f0_betrag2 = base.GetWertAusZuzahlungsverlauf(_prod, BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_143, _f0_enumSzenario);
          }
          else
          {
            // Without a top-up, 143 is read from the calculated history at the entry year; with a
            // top-up it comes from the top-up history, which takes no year.
            _f0_betrag2 = base.SucheBetragDecimal(_prod, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_143, _f0_enumSzenario);
          }
        }
        else if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_186)
        {
          _f0_betrag2 = base.GetWertAusZuzahlungsverlauf(_prod, BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_186, _f0_enumSzenario);
        }

        // Zero and negative amounts count as no value, the same as null.
        if (_f0_betrag2.HasValue && _f0_betrag2 > 0)
        {
          _f0_hatWerteInVerlauf = true;
        }
      }

      // Checked before any text is built so the block and its variables are added only when at
      // least one scenario holds a value.
      if (!_f0_hatWerteInVerlauf) return;


      // 3_Z41.2 (BT_Leben)
      BT_DruckInfo _druckBaustein = new BT_DruckInfo("3_Z41.2");
      _druckBaustein.VariantenNrInReport = 9050;
      _druckBaustein.Abstand = BT_BausteinAbstand.Ganz_ganz_wenig_5;

      // The variables here must follow the same branch split as the check above, so the printed
      // amounts come from the source that passed the test.
      if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_143)
      {
        if (_zuzahlung)
        {
          _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", this.KapitalabfindungAusUeberschuessenZvsAusZuzahlung(_prod, BT_ST_Szenario.Szenario1_1)));
          _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", this.KapitalabfindungAusUeberschuessenZvsAusZuzahlung(_prod, BT_ST_Szenario.Mittel)));
          _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", this.KapitalabfindungAusUeberschuessenZvsAusZuzahlung(_prod, BT_ST_Szenario.Szenario3_3)));
          _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", this.KapitalabfindungAusUeberschuessenZvsAusZuzahlung(_prod, BT_ST_Szenario.Tatsaechliche_Ueberschuesse)));
        }
        else
        {
          _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", this.KapitalabfindungAusUeberschuessenZvs(_prod, _einstieg, BT_ST_Szenario.Szenario1_1)));
          _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", this.KapitalabfindungAusUeberschuessenZvs(_prod, _einstieg, BT_ST_Szenario.Mittel)));
          _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", this.KapitalabfindungAusUeberschuessenZvs(_prod, _einstieg, BT_ST_Szenario.Szenario3_3)));
          _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", this.KapitalabfindungAusUeberschuessenZvs(_prod, _einstieg, BT_ST_Szenario.Tatsaechliche_Ueberschuesse)));
        }
      }
      else
      {
        // This branch is reached only for artid 186, since any other non-143 value already
        // returned above.
        _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", this.KapitalabfindungAusUeberschuessenZvsInklZuzahlung(_prod, BT_ST_Szenario.Szenario1_1)));
        _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", this.KapitalabfindungAusUeberschuessenZvsInklZuzahlung(_prod, BT_ST_Szenario.Mittel)));
        _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", this.KapitalabfindungAusUeberschuessenZvsInklZuzahlung(_prod, BT_ST_Szenario.Szenario3_3)));
        _druckBaustein.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", this.KapitalabfindungAusUeberschuessenZvsInklZuzahlung(_prod, BT_ST_Szenario.Tatsaechliche_Ueberschuesse)));

      }

      // Grouping with the preceding block is left to the caller here; the other blocks in this
      // file set it themselves.
      _druckBaustein.AnGruppeAnhaengen = _anhaengen;
      m_variantenListe.Add(_druckBaustein);
    }


  }
}
