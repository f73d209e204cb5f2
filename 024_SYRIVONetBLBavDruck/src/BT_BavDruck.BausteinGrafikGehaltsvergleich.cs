/*
 * Builds print-block descriptions for a bAV analysis report and appends them to the shared
 * m_variantenListe, so the report order is the order in which blocks are added.
 * LiefereBausteinGrafikGehaltsvergleich takes net-income calculations from BT_BavAnalyseHelper and
 * derives the employee's tax and social-security savings. It turns each component into a labelled
 * value and a bar size, scaled against the new bAV amount. SeiteAnalyseInhaltsverzeichnis emits
 * the opening, address, contents and broker-contact blocks, with one contents entry and page range
 * per stored print document. Small predicates filter course entries, contributions and cover
 * records by kind, scenario, payment mode or insured person.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_DMErweiterungen = SYRIVO.Net.BL.SteuerRechner.BT_DMErweiterungen;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavDruck
{
  public partial class BT_BavDruck : BT_BavBasis
  {
    /// <summary>Grafische Aufbereitung des Gehaltsvergleiches.</summary>
    public void LiefereBausteinGrafikGehaltsvergleich (bool _absicherungsvorschlag = false)
    {
      BT_Nettoeinkommen alt = null, neu_plus = null, neu_null = null, neu;
      BT_BavAnalyseHelper _bavAnalyseHelper = new BT_BavAnalyseHelper(Daten);
      alt = _bavAnalyseHelper.NettoIst;
      neu_null = _bavAnalyseHelper.NettoNeueBav;
      neu_plus = _bavAnalyseHelper.NettoGehaltPlus;

      // When NettoGehaltPlus is null, the current net income stands in as the comparison side.
      // Every later difference is then taken between alt and neu_null.
      if (neu_plus != null)
        neu = neu_plus;
      else
        neu = alt;

      BT_GewuenschterBavVertrag bavNeu = _bavAnalyseHelper.NeueBav;
      // Without a net calculation for the new bAV, the method returns before adding any block, so
      // no salary-comparison graphic is printed.
      if (neu_null == null)
        return;
      BT_Person _ap = VP1 (BavElementarProdukt ());
      decimal _bestBavPlusGes, _bestBavMinusGes;

      _ap.GetAnalysePartnerDaten().GetBestehendeBavBeitragGes(BT_ST_Zahlungsweise.Monatlich_8, out _bestBavPlusGes, out _bestBavMinusGes);

      // Every bar size below is _maxGraphSize times a component divided by _maxBetrag. A component
      // equal to the bAV amount gets the full 800, or 300 in the protection proposal.
      int _maxGraphSize = 800;          // Breite des Hauptbalkens
      if (_absicherungsvorschlag)
        _maxGraphSize = 300;            // kleinere Breite des Balkens im Absicherungsvorschlag, um den Platz für die zusätzlichen Graphen des Vorschlags zu reservieren

      BT_DruckInfo _di;
      // This header block opens the group (ErsterBausteinInGruppe) that the 002VT001h block below
      // closes with LetzterBausteinInGruppe.
      _di = new BT_DruckInfo ("002VT001g");
      _di.VariantenNrInReport = 57;
      _di.ElmevexName = "BT_BavAnalyse.elmevex";
      _di.ErsterBausteinInGruppe = true;
      _di.AnGruppeAnhaengen = true;
      List<BT_DruckVarWert> _varListe = new List<BT_DruckVarWert> ();
      _varListe.Add (new BT_DruckVarWert ("AN_VB0001", _bavAnalyseHelper.GetDurchfuehrungswegTxt ()));
      _di.VariablenListe = _varListe;
      m_variantenListe.Add (_di);


      BT_DruckInfoGruppen _dg;
      // The group block collects sub-elements, bar sizes and variables over the rest of the method
      // and is only appended to m_variantenListe at the very end.
      _dg = new BT_DruckInfoGruppen ("002VT001h");
      _dg.VariantenNrInReport = 58;
      _dg.Abstand = BT_BausteinAbstand.Abstand2;
      _dg.ZusatzInfo = BT_BausteinZusatzInfo.SchalterInText;
      _dg.AnGruppeAnhaengen = true;
      _dg.LetzterBausteinInGruppe = true;

      _varListe = new List<BT_DruckVarWert> ();
      BT_BavAnalyseHelper.BT_BavAnNettoBeitrag anAnteil = _bavAnalyseHelper.GetAnAnteil();
      // A positive value means the employee's social-security share falls with the new bAV. For
      // example, 400 without and 360 with the conversion gives 40.
      decimal _sozAn = neu.SozialVersicherungAN() - neu_null.SozialVersicherungAN();

      // Wage tax, solidarity surcharge and church tax differences are summed, and each is added
      // only when both sides have a value. For example, tax 300 vs 250 plus surcharge 16.50 vs
      // 13.75 gives 52.75.
      decimal lstSparung = 0;
      decimal? d;
      if ((d = neu.Steuer) != null && (d = neu_null.Steuer) != null)
        lstSparung += ((d = neu.Steuer) != null ? d.Value : 0) - ((d = neu_null.Steuer) != null ? d.Value : 0);
      if ((d = neu.Solidaritaetszuschlag) != null && (d = neu_null.Solidaritaetszuschlag) != null)
        lstSparung += ((d = neu.Solidaritaetszuschlag) != null ? d.Value : 0) - ((d = neu_null.Solidaritaetszuschlag) != null ? d.Value : 0);
      // Church tax is counted only when IstKiSt returns true for the person. The null check reads
      // neu.Kirchensteuer and neu_null.Kirchensteuer, the same values the difference is taken from.
      if (BT_DMErweiterungen.IstKiSt(_ap) == true)
        if ((d = neu.Kirchensteuer) != null && (d = neu_null.Kirchensteuer) != null)
          lstSparung += ((d = neu.Kirchensteuer) != null ? d.Value : 0) - ((d = neu_null.Kirchensteuer) != null ? d.Value : 0);

      // _maxBetrag is the scale for all bars, so it must be non-zero. A zero bAV amount makes the
      // first size division throw DivideByZeroException.
      decimal _bavNeu = _bavAnalyseHelper.GetBavNeu(BT_BavAnalyseHelper.BT_VorNach.Bav);
      decimal _maxBetrag = _bavNeu;
      _varListe.Add (new BT_DruckVarWert ("BAVnE", _bavNeu.ToString ("N2") + " EUR"));
      // The employer total combines converted VWL, AVWL and the employer bAV share without
      // existing bAV. The same sum decides at the TabBtrgBav row deletion further down.
      _varListe.Add (new BT_DruckVarWert ("AGBtrgGes", (_bavAnalyseHelper.GetVwlAgUmgewandelt () + _bavAnalyseHelper.GetAvwl () + _bavAnalyseHelper.GetBavAgOhneVwl (BT_BavAnalyseHelper.BT_BestehendeBav.OhneBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav)).ToString ("N2") + " EUR"));
      // The printed saving is the social-security difference plus the summed tax differences,
      // which can be negative.
      _varListe.Add (new BT_DruckVarWert ("Ersparnis", ((_sozAn + lstSparung).ToString ("N2") + " EUR")));
      _varListe.Add (new BT_DruckVarWert ("ANBtrg", (anAnteil.EuroUndVwlAn.ToString ("N2") + " EUR")));
      _varListe.Add (new BT_DruckVarWert ("ANProz", (anAnteil.Prozent.ToString ("N0"))));

      // A negative employee share means the employee is paid out more net. A TabBtrgBav
      // sub-element with row-deletion entry (0, 5) is then attached to the group.
      if (anAnteil.Euro < 0)
      {
        BT_DruckInfoErweitert _diGruppenSub = new BT_DruckInfoErweitert ("TabBtrgBav");
        _diGruppenSub.ZusatzInfo = BT_BausteinZusatzInfo.GrafikInTabelle;
        _diGruppenSub.AddDeleteZeile (0, 5);

        _dg.AddGruppeelemente (_diGruppenSub);
      }

      // With no employer contribution at all, a second TabBtrgBav sub-element with row-deletion
      // entry (2, 1) is attached. Both sub-elements can be attached in the same run.
      if ((_bavAnalyseHelper.GetVwlAgUmgewandelt () + _bavAnalyseHelper.GetAvwl () + _bavAnalyseHelper.GetBavAgOhneVwl (BT_BavAnalyseHelper.BT_BestehendeBav.OhneBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav)) == 0)
      {
        BT_DruckInfoErweitert _diGruppenSub = new BT_DruckInfoErweitert ("TabBtrgBav");
        _diGruppenSub.ZusatzInfo = BT_BausteinZusatzInfo.GrafikInTabelle;
        _diGruppenSub.AddDeleteZeile (2, 1);

        _dg.AddGruppeelemente (_diGruppenSub);
      }

      int _hoehe;
      _hoehe = 0;
      // Non-negative share: the bar is the net wage cost. With 800 width, share 120 and bAV 200,
      // GrafDiff gets 480. The int cast drops fractions, and "Diff" uses default decimal
      // formatting, not N2.
      if (anAnteil.Euro >= 0)
      {
        _varListe.Add (new BT_DruckVarWert ("Diff", (anAnteil.Euro + " EUR")));
        _varListe.Add (new BT_DruckVarWert ("NettoText", "Nettolohnaufwand"));

        _hoehe = (int) (_maxGraphSize * anAnteil.Euro / _maxBetrag);
        _dg.AddGruppenObjektHoehe ("GrafDiff", _hoehe);
        _dg.AddGruppenObjektHoehe ("GrafDiff2", 0);
        _dg.AddGruppenObjektHoehe ("GrafBtrg", _maxGraphSize);
      }       // aus Sicht Kunde Auszahlung
      else
      {
        // Negative share: the sign is flipped for display and the bar moves to GrafDiff2. GrafBtrg
        // still comes out at full width, because _maxBetrag equals _bavNeu.
        decimal _diff = anAnteil.Euro * -1;
        _varListe.Add (new BT_DruckVarWert ("Diff", (_diff + " EUR")));
        _varListe.Add (new BT_DruckVarWert ("NettoText", "Nettolohn-Mehr-Auszahlung"));

        _dg.AddGruppenObjektHoehe ("GrafDiff", 0);

        _hoehe = (int) (_maxGraphSize * _diff / _maxBetrag);
        _dg.AddGruppenObjektHoehe ("GrafDiff2", _hoehe);

        _hoehe = (int) (_maxGraphSize * _bavNeu / _maxBetrag);
        _dg.AddGruppenObjektHoehe ("GrafBtrg", _hoehe);
      }

      // Each component below follows one pattern. A positive amount sets text and a scaled bar,
      // otherwise an empty text and a zero-size bar, so every template variable is always defined.
      if (anAnteil.Vwl > 0)
      {
        _varListe.Add (new BT_DruckVarWert ("VWL_AN", (anAnteil.Vwl.ToString ("N2") + " EUR")));
        _hoehe = (int) (_maxGraphSize * anAnteil.Vwl / _maxBetrag);
        _dg.AddGruppenObjektHoehe ("GrafVWL_AN", _hoehe);
      }
      else
      {
        _varListe.Add (new BT_DruckVarWert ("VWL_AN", ""));
        _dg.AddGruppenObjektHoehe ("GrafVWL_AN", 0);
      }


      if (lstSparung > 0)
      {
        _varListe.Add (new BT_DruckVarWert ("LstSpar", (lstSparung.ToString ("N2") + " EUR")));
        _varListe.Add (new BT_DruckVarWert ("LstText", "Lohnsteuer-Ersparnis"));

        _hoehe = (int) (_maxGraphSize * lstSparung / _maxBetrag);
        _dg.AddGruppenObjektHoehe ("GrafLst", _hoehe);
      }
      else
      {
        _varListe.Add (new BT_DruckVarWert ("LstSpar", ""));
        _dg.AddGruppenObjektHoehe ("GrafLst", 0);
      }

      if (_sozAn > 0)
      {
        _varListe.Add (new BT_DruckVarWert ("SozSpar", (_sozAn.ToString ("N2") + " EUR")));
        _hoehe = (int) (_maxGraphSize * _sozAn / _maxBetrag);
        _dg.AddGruppenObjektHoehe ("GrafSoz", _hoehe);
      }
      else
      {
        _varListe.Add (new BT_DruckVarWert ("SozSpar", ""));
        _dg.AddGruppenObjektHoehe ("GrafSoz", 0);
      }

      decimal _vwlAgTemp;
      _vwlAgTemp = _bavAnalyseHelper.GetVwlAgUmgewandelt () + _bavAnalyseHelper.GetAvwl ();
      if (_vwlAgTemp > 0)
      {
        _varListe.Add (new BT_DruckVarWert ("VWL_AG", (_vwlAgTemp.ToString ("N2") + " EUR")));
        // The AVWL label wins whenever AVWL is positive, even if converted VWL is part of the same
        // sum.
        if (_bavAnalyseHelper.GetAvwl () > 0)
          _varListe.Add (new BT_DruckVarWert ("vwl_ag_text", ("AVWL-Umwandlung (AG)")));
        else
          _varListe.Add (new BT_DruckVarWert ("vwl_ag_text", ("VWL-Umwandlung (AG)")));

        _hoehe = (int) (_maxGraphSize * _vwlAgTemp / _maxBetrag);
        _dg.AddGruppenObjektHoehe ("GrafVWL_AG", _hoehe);
      }
      else
      {
        _varListe.Add (new BT_DruckVarWert ("VWL_AG", ""));
        _varListe.Add (new BT_DruckVarWert ("vwl_ag_text", ""));

        _dg.AddGruppenObjektHoehe ("GrafVWL_AG", 0);
      }

      decimal _agAnteil;
      _agAnteil = _bavAnalyseHelper.GetBavAgOhneVwl (BT_BavAnalyseHelper.BT_BestehendeBav.OhneBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav);
      if (_agAnteil > 0)
      {
        _varListe.Add (new BT_DruckVarWert ("AGBtrg", "" + (_agAnteil.ToString ("N2") + " EUR")));
        _hoehe = (int) (_maxGraphSize * _agAnteil / _maxBetrag);
        _dg.AddGruppenObjektHoehe ("GrafAGBtrg", _hoehe);
      }
      else
      {
        _varListe.Add (new BT_DruckVarWert ("AGBtrg", ""));
        _dg.AddGruppenObjektHoehe ("GrafAGBtrg", 0);
      }

      // Entries are added from row 9 down to row 1 in TabelleRechts, one per component whose bar
      // was set to zero above, using the same "<= 0" tests.
      BT_DruckInfoErweitert _diGruppenSub2 = new BT_DruckInfoErweitert ("TabelleRechts");
      _diGruppenSub2.ZusatzInfo = BT_BausteinZusatzInfo.GrafikInTabelle;
      if (_agAnteil <= 0)
      {
        _diGruppenSub2.AddDeleteZeile (9, 2);
      }
      if (_vwlAgTemp <= 0)
      {
        _diGruppenSub2.AddDeleteZeile (7, 2);
      }
      if (_sozAn <= 0)
      {
        _diGruppenSub2.AddDeleteZeile (5, 2);
      }
      if (lstSparung <= 0)
      {
        _diGruppenSub2.AddDeleteZeile (3, 2);
      }
      if (anAnteil.Vwl <= 0)
      {
        _diGruppenSub2.AddDeleteZeile (1, 2);
      }
      _dg.AddGruppeelemente (_diGruppenSub2);


      BT_DruckInfoErweitert _diGruppenSub3 = new BT_DruckInfoErweitert ("TabelleLinks");
      _diGruppenSub3.ZusatzInfo = BT_BausteinZusatzInfo.GrafikInTabelle;

      // In the protection proposal TabBtrgBav is removed, otherwise TabelleLinks, so exactly one
      // of the two tables stays.
      BT_DruckInfoErweitert _diGruppenSub4 = new BT_DruckInfoErweitert ("TabBtrgBav");
      _diGruppenSub4.ZusatzInfo = BT_BausteinZusatzInfo.GrafikInTabelle;
      if (_absicherungsvorschlag)
        _diGruppenSub4.DeleteObj = true;
      else
        _diGruppenSub3.DeleteObj = true;
      _dg.AddGruppeelemente (_diGruppenSub4);
      _dg.AddGruppeelemente (_diGruppenSub3);
      // The variable list is attached only after all additions, and then the finished group
      // follows the header block in m_variantenListe.
      _dg.VariablenListe = _varListe;
      m_variantenListe.Add (_dg);
    }

    /// <summary>
    /// Liefert den Text, der in Baustein BS0006 die Variable AN_BS0006 einfügt.
    /// </summary>
    public string LiefereTextVariableBS0006()
    {
      //  zu der gewünschten Variante x
      if (_variante > 0)
        return "zu der gewünschten Variante " + _variante.ToString();

      // A _variante of zero or less gives an empty string, so the variable prints nothing.
      return "";
    }

    /// <summary>Inhaltsverzeichnis</summary>
    private void SeiteAnalyseInhaltsverzeichnis ()
    {
      List<BT_DruckVarWert> _varliste = null;
      BT_DruckInfo _di;
      BT_List<BT_Druckstueck> _druckstuecke;
      BT_Elementarprodukt _evp = BavElementarProdukt ();
      BT_Person _ap = VP1 (_evp);
      BT_Geschaeftsvorgang _gjo = Daten;
      BT_BavAnalyseHelper _bavAnalyseHelper = new BT_BavAnalyseHelper (_gjo);
      BT_GewuenschterBavVertrag _neueBav = _bavAnalyseHelper.NeueBav;
      // The first block forces a new page. The following blocks use spacing only and follow on the
      // same flow.
      _di = new BT_DruckInfo ("BAV_A001");
      _di.VariantenNrInReport = 1;
      _di.BausteinAufNeuerSeite = true;

      _varliste = new List<BT_DruckVarWert> ();
      _varliste.Add (new BT_DruckVarWert ("AN_BS0001", LiefereVariableVb0001 ()));
      _di.VariablenListe = _varliste;
      m_variantenListe.Add (_di);


      _di = new BT_DruckInfo ("BAV_A002");
      _di.VariantenNrInReport = 2;
      _di.Abstand = BT_BausteinAbstand.Abstand_3;

      _varliste = new List<BT_DruckVarWert> ();
      _varliste.Add (new BT_DruckVarWert ("NameAN", _ap.NamensString (true)));
      _varliste.Add (new BT_DruckVarWert ("StrasseAN", _ap.StrasseMitHausnummer ()));
      _varliste.Add (new BT_DruckVarWert ("OrtAN", _ap.LKZ_PLZMitOrt ()));

      // A missing salutation prints as an empty string instead of being passed to
      // BT_EnumToString.Anrede.
      if (_ap.Anrede != null)
        _varliste.Add (new BT_DruckVarWert ("AnredeAN", BT_EnumToString.Anrede (_ap.Anrede)));
      else
        _varliste.Add (new BT_DruckVarWert ("AnredeAN", ""));

      // Employer address variables are always defined but always empty here.
      _varliste.Add (new BT_DruckVarWert ("AnredeAG", ""));
      _varliste.Add (new BT_DruckVarWert ("NameAG", ""));
      _varliste.Add (new BT_DruckVarWert ("StrasseAG", ""));
      _varliste.Add (new BT_DruckVarWert ("OrtAG", ""));

      _di.VariablenListe = _varliste;
      m_variantenListe.Add (_di);


      _di = new BT_DruckInfo ("BAV_A003");
      _di.VariantenNrInReport = 3;
      _di.Abstand = BT_BausteinAbstand.Abstand_3;

      _varliste = new List<BT_DruckVarWert> ();
      _varliste.Add (new BT_DruckVarWert ("AN_BS0001", LiefereVariableVb0001 ()));

      _di.VariablenListe = _varliste;
      m_variantenListe.Add (_di);

      _di = new BT_DruckInfo ("BAV_A004a");
      _di.VariantenNrInReport = 4;
      _di.Abstand = BT_BausteinAbstand.Abstand_3;

      m_variantenListe.Add (_di);


      // Beratungsdokumente
      _druckstuecke = Daten.GetDruckstuecke ();
      // Page ranges run consecutively across documents: with 3 and 2 pages the entries read 1–3
      // and 4–5. A null SeitenAnzahl keeps the previous end, so a leading null gives 1–0 and the
      // next document starts at 1 again.
      int beratungsdocStart = 1, beratungsdocEnde = 0;
      // wenn es ein Beratungsdok. gibt, wird dies mit dem AnalyseCounter hochgezählt
      if (_druckstuecke != null && _druckstuecke.Count > 0)
      {
        foreach (BT_Druckstueck _druckstueck in _druckstuecke)
        {
          if (_druckstueck.SeitenAnzahl != null)
            beratungsdocEnde = beratungsdocStart + (int) _druckstueck.SeitenAnzahl - 1;

          List<BT_DruckVarWert> _varliste_drck = new List<BT_DruckVarWert> ();
          _varliste_drck.Add(new BT_DruckVarWert ("BT000_ZA3a", _druckstueck.LangBezeichnung));
          _varliste_drck.Add(new BT_DruckVarWert ("BT000_ZA3b", beratungsdocStart.ToString ()));
          _varliste_drck.Add(new BT_DruckVarWert ("BT000_ZA3c", beratungsdocEnde.ToString ()));

          beratungsdocStart = beratungsdocEnde + 1;

          // Every contents entry uses the same block and variant number 5 and differs only in its
          // variables.
          _di = new BT_DruckInfo ("BAV_A004b", _varliste_drck);
          _di.Abstand = BT_BausteinAbstand.Abstand_5;
          _di.VariantenNrInReport = 5;
          m_variantenListe.Add (_di);
        }
      }

      _di = new BT_DruckInfo ("BAVA005");
      _di.VariantenNrInReport = 6;
      _di.Abstand = BT_BausteinAbstand.Abstand_4;

      _varliste = new List<BT_DruckVarWert> ();
      // The list is attached before it is filled; because the block holds the list reference, the
      // later additions still reach it.
      _di.VariablenListe = _varliste;

      // Einen Makler bzw. Vermittler aussuchen
      List<BT_Partner> _vermittlerListe;
      // Only the first intermediary is used. An empty list leads to the branch that defines all
      // contact variables as empty strings.
      _vermittlerListe = Daten.GetVermittler ();
      BT_Partner _partner = null;
      if (_vermittlerListe.Count > 0)
        _partner = _vermittlerListe[0];

      if (_partner != null)
      {
        _varliste.Add (new BT_DruckVarWert ("NLDAdr1", BT_EnumToString.Anrede (_partner.Anrede)));
        // The exact type test sends subclasses of BT_Person to the else branch. Only a plain
        // BT_Person gets Namenszusatz1 as the third address line.
        if (_partner.GetType () == typeof (BT_Person))
        {
          _varliste.Add (new BT_DruckVarWert ("NLDAdr2", _partner.NamensString (true)));
          _varliste.Add (new BT_DruckVarWert ("NLDAdr3", _partner.Namenszusatz1));
        }
        else
        {
          _varliste.Add (new BT_DruckVarWert ("NLDAdr2", _partner.NamensString (true)));
          _varliste.Add (new BT_DruckVarWert ("NLDAdr3", ""));
        }

        _varliste.Add (new BT_DruckVarWert ("NLDStrasse", _partner.StrasseMitHausnummer ()));
        _varliste.Add (new BT_DruckVarWert ("NLDOrt", _partner.PLZMitOrt()));

        // Phone and fax are combined into one variable with fixed labels, and the e-mail likewise
        // below.
        StringBuilder varText = new StringBuilder ();
        varText.Append ("Telefon: ");
        varText.Append (_partner.Telefon_geschaeftlich ());
        varText.Append (" / Fax: ");
        varText.Append (_partner.Fax_geschaeftlich ());

        _varliste.Add (new BT_DruckVarWert ("NLDTelefon/Fax", varText.ToString ()));

        varText = new StringBuilder ();
        varText.Append ("EMail: ");
        varText.Append (_partner.EMail_geschaeftlich ());

        _varliste.Add (new BT_DruckVarWert ("NLDEMail", varText.ToString ()));
      }
      else
      {
        _varliste.Add (new BT_DruckVarWert ("NLDAdr1", ""));
        _varliste.Add (new BT_DruckVarWert ("NLDAdr2", ""));
        _varliste.Add (new BT_DruckVarWert ("NLDAdr3", ""));
        _varliste.Add (new BT_DruckVarWert ("NLDStrasse", ""));
        _varliste.Add (new BT_DruckVarWert ("NLDOrt", ""));
        _varliste.Add (new BT_DruckVarWert ("NLDTelefon/Fax", ""));
        _varliste.Add (new BT_DruckVarWert ("NLDEMail", ""));
      }
      m_variantenListe.Add (_di);
    }

    // fuer Todesfallkapital; wenn nicht Var, hier ggf. erweitern
    private bool IstTodesfallkapital (BT_Verlauf p)
    {
      // Matches only total capital payment entries whose surplus-rate type equals the scenario
      // returned by GetSzenario().
      if (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlung_163)
      {
        if (p.UeberschussSatzTyp == GetSzenario ())
          return true;
      }

      return false;
    }

    // fuer Rückkaufswert; wenn nicht Var, hier ggf. erweitern
    private bool IstRueckkaufswert (BT_Verlauf p)
    {
      // Matches total surrender value entries of the current scenario. Entries of other scenarios
      // return false even when the kind fits.
      if (p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8)
      {
        if (p.UeberschussSatzTyp == GetSzenario ())
          return true;
      }

      return false;
    }

    // fuer Grundgesamtleistung bei Ablauf; wenn nicht Var, hier ggf. erweitern
    private bool IstGrundgesamtleistungBeiAblauf (BT_Verlauf p)
    {
      // Uses the same kind and scenario test as IstRueckkaufswert, so both return the same result
      // for any entry.
      if (p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8)
      {
        if (p.UeberschussSatzTyp == GetSzenario ())
          return true;
      }

      return false;
    }

    // fuer Grundrente bei Ablauf; wenn nicht Var, hier ggf. erweitern
    private bool IstGrundrenteBeiAblauf (BT_Verlauf p)
    {
      // Matches entries of kind GesamteKapitalzahlungBei_6 whose surplus-rate type equals the
      // current scenario.
      if (p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6)
      {
        if (p.UeberschussSatzTyp == GetSzenario ())
          return true;
      }

      return false;
    }

    // fuer Laufzeit; wenn nicht Var, hier ggf. erweitern
    private bool IstLaufzeitBeitrag (BT_Beitrag beitr)
    {
      // A contribution counts only when its payment mode equals the main product's mode from
      // _hvProd and it is the inclusive total contribution.
      if (beitr.Zahlungsweise == _hvProd.GetZahlweise () && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)
        return true;

      return false;
    }

    // fuer Arbeitsunfähigkeitsversicherung; wenn nicht Var, hier ggf. erweitern
    private bool IstAbsicherungDerVp (BT_ArbeitskraftAbsicherung _ep)
    {
      // A record without insured person is never treated as covering the insured person. Otherwise
      // partner IDs are compared with _vp.
      if (_ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _vp.PartnerID)
        return true;

      return false;
    }

    /// <summary>
    /// Nested holder pairing a DNR value with a description; it carries no logic of its own.
    /// </summary>
    public class BT_Merkblaetter
    {
      public string DNR { get; set; }
      public string Beschreibung { get; set; }
    }
  }
}
