/*
 * Runs a calculator for the daily care allowance of existing customers. It creates one care health
 * product per insured person, builds input fields for the NPV, PTF1 to PTF3, PTS and PT daily
 * rates, writes entered values back into that product and renders result tables for each person.
 * Entered values go through SetWert, SetProduktErfassungsfelder and SetPersonErfassungsfelder into
 * the product that HoleKrankenProdukt returns, and every builder and output method reads it from
 * there. Four birth-date flags are set while person fields are read and are cleared once
 * AddPTFErfassungsfelder builds fields for the matching person, so values must be set before
 * fields are rebuilt. The normal screen output first drops products of people who no longer want
 * care cover. It then runs Berechne for each person, and a blocking message replaces that person's
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Bestandsrechner;
using SYRIVO.Net.BL.KrankenOF.Tabs;
using SYRIVO.Net.BL.KrankenOF.Tabs.Personen;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Bestandsrechner
{
  public class BT_PflegeBestandsrechnerOF : BT_KrankenOF
  {

    #region attrib

    /// <summary>
    /// Set by SetPersonErfassungsfelder when the policyholder's birth-date field reports an update.
    /// GetKompaktAngebotErfassungsfelder reads it to call HoleKrankenProdukt again.
    /// AddPTFErfassungsfelder clears this flag and the three below together once it has built the
    /// PTF fields of the person whose date changed.
    /// </summary>
    private bool gebDatVNGeaendert = false;
    /// <summary>
    /// Same flag for the first child in Daten.GetKinderZuPerson order; the next field is for the
    /// second child, and later children have no flag.
    /// </summary>
    private bool gebDatK1Geaendert = false;
    private bool gebDatK2Geaendert = false;
    private bool gebDatPartnerGeaendert = false;

    /// <summary>
    /// Backing field for RechnerFuerVoreinstellungen; it stays null until the getter first creates
    /// the preset calculator.
    /// </summary>
    private BT_PflegeRechnerOF m_rechnerFuerVoreinstellungen;

    #endregion attrib

    #region true/false-Methoden

    #region privat

    /// <summary>
    /// True only when the person is non-null, wants care cover (PFL_019) and already has a care
    /// product. ErzeugeBildschirmausgabeRechner uses it to return an empty list for everyone else.
    /// </summary>
    private bool PruefeDaten(BT_Person _person)
    {
      if (_person == null)
        return false;
      if (!_person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PFL_019))
        return false;
      var kp = HoleKrankenProdukt(_person);
      if (kp == null)
        return false;

      return true;
    }

    #endregion privat

    #endregion true/false-Methoden

    #region ErzeugeBildschirmausgabe() Kompakt und Normal

    /// <summary>
    /// Compact output starts with three blank lines. If more than one person fully qualifies, a
    /// bold total premium line follows, then each person's expander blocks. The blocks are built
    /// before the total is summed, so the summing loop runs after BausteinProduktTabelle has called
    /// Berechne for each person, but the total still appears first in the list. Without a valid
    /// input state, only the first message is shown as a heading.
    /// </summary>
    public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeKompakt()
    {
      List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>();
      if (PruefeErfassung())
      {
        ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

        List<BT_AusgabeObjekt> expanderAusgaben = new List<BT_AusgabeObjekt>();
        foreach (BT_Person person in PartnerListe.OfType<BT_Person>())
        {
          expanderAusgaben.AddRange(ErzeugeBildschirmausgabeRechner(person));
        }

        // Zusätzliche Ausgabe bei Mehrpersonenkombination
        if (PartnerListe.OfType<BT_Person>().Count(_p => _p.Geburtsdatum_DateTime.HasValue && _p.Geschlecht.HasValue && HoleKrankenProdukt(_p) != null && _p.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PFL_019)) > 1)
        {
          // To be counted, a person needs a birth date, a gender, a product and the care wish. The
          // summing loop below filters only on the care wish and a birth date, so a person without
          // a product adds nothing. Example: two qualifying persons paying 12.40 and 8.60 give a
          // total of 21.00.
          decimal beitrag = 0;
          foreach (var person in PartnerListe.OfType<BT_Person>().Where(_p => _p.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PFL_019) && _p.Geburtsdatum_DateTime.HasValue))
          {
            foreach (BT_KrankenProdukt produkt in HoleKrankenProduktListe(person))
            {
              // Only a premium entry that has an amount, matches the product's chosen payment mode
              // and is of the total-including type is counted. A quarterly-paid product therefore
              // contributes its quarterly amount. When no entry matches, the product adds nothing,
              // and every product from HoleKrankenProduktListe is summed.
              var beitragObj = produkt.Beitrag.FirstOrDefault(_beitrag => _beitrag.Betrag.HasValue && _beitrag.Zahlungsweise == produkt.GewuenschteZahlungsweise && _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
              if (beitragObj != null)
              {
                if (beitragObj.Betrag.HasValue)
                  beitrag += beitragObj.Betrag.Value;
              }
            }
          }

          ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1FettBreit("Beitrag für alle versicherten Personen:", beitrag));
          ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
          ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        // The per-person expanders are appended after the total line, so the total heads the list.
        ausgabe.AddRange(expanderAusgaben);
      }
      else if (Meldungen != null && Meldungen.Count > 0)
      {
        // When PruefeErfassung fails but messages exist, the same three blank lines are followed
        // by the first message's text as a heading.
        ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

        var meldung = Meldungen.FirstOrDefault();
        if (meldung != null)
          ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
      }
      return ausgabe;
    }

    /// <summary>
    /// Gibt eine Liste der Ergebnisse pro Person aus.
    /// </summary>
    /// <returns></returns>
    private IEnumerable<BT_AusgabeObjekt> ErzeugeBildschirmausgabeRechner(BT_Person _person)
    {
      // Persons failing PruefeDaten yield an empty list; for all others BausteinProduktTabelle
      // appends this person's expander or error block.
      List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
      if (!PruefeDaten(_person))
        return liste;

      var kp = HoleKrankenProdukt(_person);

      BausteinProduktTabelle(liste, _person);

      return liste;
    }

    /// <summary>
    /// Unlike the compact view, this runs AktionenVorRechnung first, so products of persons who
    /// dropped the care wish are deleted before the input check. It also sorts products and tariffs
    /// before the per-person blocks are built, and it adds no blank lines and no total.
    /// </summary>
    public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
    {
      List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
      AktionenVorRechnung();
      if (PruefeErfassung())
      {
        SortiereProdukte();
        SortiereTarife();

        foreach (BT_Person person in PartnerListe.OfType<BT_Person>())
        {
          liste.AddRange(ErzeugeBildschirmausgabeRechner(person));
        }
      }
      else if (Meldungen != null && Meldungen.Count > 0)
      {
        var meldung = Meldungen.FirstOrDefault();
        if (meldung != null)
          liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
      }

      return liste;
    }

    #endregion ErzeugeBildschirmausgabe() Kompakt und Normal

    #region Bildschirmausgabe Bausteine

    /// <summary>
    /// Builds one person's result block and returns early if there is no product or no birth date.
    /// With FestesLand or FesteWerte set, it works out maximum daily rates and seeds four
    /// day-allowance tariffs when the product has none. It then runs Berechne, and any KO_000
    /// message turns the block into an error listing. Otherwise it adds an expander with the tariff
    /// and premium section, the home and nursing-home benefit tables by care grade, a footnote and,
    /// if applicable, a payment-mode line.
    /// </summary>
    protected void BausteinProduktTabelle(List<BT_AusgabeObjekt> _kurzAusgabe, BT_Person person)
    {
      BT_KrankenProdukt krankenProdukt = HoleKrankenProdukt(person);
      if (krankenProdukt == null || person.Geburtsdatum_DateTime == null)
      {
        return;
      }

      // These rates stay 0 when neither mode applies or a value is missing; they are only used
      // when a seeding mode is active.
      int PTF1Max = 0;
      int PTF2Max = 0;
      int PTF3Max = 0;
      int PTSMax = 0;
      // FestesLand mode passes the care gap for stages 1 to 3 (null counted as 0) to
      // berechnePflegeVorschlag. Keys missing from its dictionary leave the matching rate at 0.
      if (FestesLand)
      {
        decimal? pflegeLuecke1 = BerechnePflegeLuecke(person, 1);
        decimal? pflegeLuecke2 = BerechnePflegeLuecke(person, 2);
        decimal? pflegeLuecke3 = BerechnePflegeLuecke(person, 3);
        Dictionary<BT_Tarif.KV_TARIFE, int> dictTagesgelder = berechnePflegeVorschlag(pflegeLuecke1 ?? 0, pflegeLuecke2 ?? 0, pflegeLuecke3 ?? 0);
        if (dictTagesgelder.ContainsKey(BT_Tarif.KV_TARIFE.PTF1))
        {
          PTF1Max = dictTagesgelder[BT_Tarif.KV_TARIFE.PTF1];
        }

        if (dictTagesgelder.ContainsKey(BT_Tarif.KV_TARIFE.PTF2))
        {
          PTF2Max = dictTagesgelder[BT_Tarif.KV_TARIFE.PTF2];
        }

        if (dictTagesgelder.ContainsKey(BT_Tarif.KV_TARIFE.PTF3))
        {
          PTF3Max = dictTagesgelder[BT_Tarif.KV_TARIFE.PTF3];
        }

        if (dictTagesgelder.ContainsKey(BT_Tarif.KV_TARIFE.PTS))
        {
          PTSMax = dictTagesgelder[BT_Tarif.KV_TARIFE.PTS];
        }
      }
      else if (FesteWerte)
      {
        // FesteWerte mode takes fixed rates from PflegeDaten. Decimal.ToInt32 truncates toward
        // zero, so 12.9 becomes 12, and it throws OverflowException for values outside the int
        // range.
        if (PflegeDaten.TagessatzPTF1Fest != null)
        {
          PTF1Max = Decimal.ToInt32(PflegeDaten.TagessatzPTF1Fest ?? 0);
        }

        if (PflegeDaten.TagessatzPTF2Fest != null)
        {
          PTF2Max = Decimal.ToInt32(PflegeDaten.TagessatzPTF2Fest ?? 0);
        }

        if (PflegeDaten.TagessatzPTF3Fest != null)
        {
          PTF3Max = Decimal.ToInt32(PflegeDaten.TagessatzPTF3Fest ?? 0);
        }

        if (PflegeDaten.TagessatzPTSFest != null)
        {
          PTSMax = Decimal.ToInt32(PflegeDaten.TagessatzPTSFest ?? 0);
        }
      }

      if (FesteWerte || FestesLand)
      {
        // Tariffs are seeded only when none of the product's BT_Tarif entries is a day allowance,
        // so rendering again does not add a second set and day-allowance tariffs already present
        // are kept. Neuer_Tarif is called even when the rate is 0, and each new tariff gets the
        // product's start date.
        if (krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(_ep => _ep.IstTagegeld()).Any() == false)
        {
          var tarifMaxS = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PTS, PTSMax);
          tarifMaxS.Beginn_DateTime = krankenProdukt.Beginn_DateTime;
          krankenProdukt.Elementarprodukt.Add(tarifMaxS);
          var tarifMax1 = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PTF1, PTF1Max);
          tarifMax1.Beginn_DateTime = krankenProdukt.Beginn_DateTime;
          krankenProdukt.Elementarprodukt.Add(tarifMax1);
          var tarifMax2 = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PTF2, PTF2Max);
          tarifMax2.Beginn_DateTime = krankenProdukt.Beginn_DateTime;
          krankenProdukt.Elementarprodukt.Add(tarifMax2);
          var tarifMax3 = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PTF3, PTF3Max);
          tarifMax3.Beginn_DateTime = krankenProdukt.Beginn_DateTime;
          krankenProdukt.Elementarprodukt.Add(tarifMax3);
        }
      }

      // Meldungen
      List<IBT_Meldung> meldungen = Berechne().Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.KO_000).ToList();
      // Any KO_000 message ends the block: only the error lines from BausteinFehlerBerechnung are
      // appended, with no expander and no tables. Berechne is evaluated here and again for the
      // KO_001 hints below.
      if (meldungen.Any())
      {
        _kurzAusgabe.AddRange(BT_KrankenOF.BausteinFehlerBerechnung(meldungen));
        return;
      }

      // nur Hinweise

      List<IBT_Meldung> hinweise = Berechne().Where(_hinw => _hinw.ArtID == BT_ST_Meldungsart.KO_001).ToList();

      // Two blank lines separate this person's expander from the output added before it.
      _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
      _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

      // The expander title names the person via GetKundenbezeichnung. All rows after this go into
      // the expander's KindAusgabeObjekte, not into _kurzAusgabe.
      BT_ExpanderObjekt expanderPP = new BT_ExpanderObjekt() { AnzeigeText = "Pflegeabsicherung für " + GetKundenbezeichnung(person, true, 0, false) };



      _kurzAusgabe.Add(expanderPP);


      // The tariff and premium section comes first inside the expander, ahead of the benefit
      // heading and tables.
      BausteinAbsicherungUndBeitrag(expanderPP, person);

      // Leistungszeilen, Summen, Beiträge
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Absicherung im Pflegefall in EUR", null));
      // This colours the heading line just added inside the expander.
      expanderPP.KindAusgabeObjekte.Last().FarbigHinterlegen = BT_Hintergrundfarbe.Gruen_Hell;


      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

      // Daily and monthly (true flag) home-care rates for care grades 1 to 5 come from
      // BT_KrankenBasis. Anything other than exactly five entries throws, because the rows below
      // read indexes 0 to 4 directly.
      decimal[] satzambulant = BT_KrankenBasis.HolePflegesaetzeAmbulantMitPflegegrad(krankenProdukt, false);
      decimal[] satzambulantMonat = BT_KrankenBasis.HolePflegesaetzeAmbulantMitPflegegrad(krankenProdukt, true);

      if (satzambulant == null || satzambulant.Count() != 5 || satzambulantMonat == null || satzambulantMonat.Count() != 5)
      {
        throw new Exception("Fehler in GetPflegeAbsicherungAmbulant: Es wurden nicht die erwarteten 5 Einträge zurückgeliefert.");
      }

      // The PT daily allowance (0 if absent) is added on top of grades 3 to 5: 0.55 of it at index
      // 2, 0.8 at index 3 and all of it at index 4, and each monthly cell gets thirty times its
      // daily addition. Example: a PT of 20 adds 11 per day and 330 per month to PG3, 16 and 480
      // to PG4, and 20 and 600 to PG5; PG1 and PG2 stay unchanged.
      var pt = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PT) ?? 0;
      satzambulant[2] += (pt * new decimal(0.55));
      satzambulantMonat[2] += (pt * 30 * new decimal(0.55));
      satzambulant[3] += (pt * new decimal(0.8));
      satzambulantMonat[3] += (pt * 30 * new decimal(0.8));
      satzambulant[4] += pt;
      satzambulantMonat[4] += (pt * 30);

      // Header row for the home table; the asterisk on PG1 links to the footnote added further
      // down.
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("Zu Hause", "PG1*", "PG2", "PG3", "PG4", "PG5", false, true, false));
      expanderPP.KindAusgabeObjekte.Last().HorizontalTrenner = true;
      // Each cell is formatted with two decimals by KonvertToString, in PG1 to PG5 order.
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("pro Tag", BT_AllgemeineFunktionen.KonvertToString(satzambulant[0], 2), BT_AllgemeineFunktionen.KonvertToString(satzambulant[1], 2), BT_AllgemeineFunktionen.KonvertToString(satzambulant[2], 2), BT_AllgemeineFunktionen.KonvertToString(satzambulant[3], 2), BT_AllgemeineFunktionen.KonvertToString(satzambulant[4], 2), false, false, false));
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("pro Monat", BT_AllgemeineFunktionen.KonvertToString(satzambulantMonat[0], 2), BT_AllgemeineFunktionen.KonvertToString(satzambulantMonat[1], 2), BT_AllgemeineFunktionen.KonvertToString(satzambulantMonat[2], 2), BT_AllgemeineFunktionen.KonvertToString(satzambulantMonat[3], 2), BT_AllgemeineFunktionen.KonvertToString(satzambulantMonat[4], 2), false, false, false));

      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

      // Nursing-home rates follow the same five-entry rule and get the same PT additions as the
      // home rates.
      decimal[] satzstationaer = BT_KrankenBasis.HolePflegesaetzeStationaerMitPflegegrad(krankenProdukt, false);
      decimal[] satzstationaerMonat = BT_KrankenBasis.HolePflegesaetzeStationaerMitPflegegrad(krankenProdukt, true);

      if (satzstationaer == null || satzstationaer.Count() != 5 || satzstationaerMonat == null || satzstationaerMonat.Count() != 5)
      {
        throw new Exception("Fehler in GetPflegeAbsicherungStationaer: Es wurden nicht die erwarteten 5 Einträge zurückgeliefert.");
      }

      satzstationaer[2] += (pt * new decimal(0.55));
      satzstationaerMonat[2] += (pt * 30 * new decimal(0.55));
      satzstationaer[3] += (pt * new decimal(0.8));
      satzstationaerMonat[3] += (pt * 30 * new decimal(0.8));
      satzstationaer[4] += pt;
      satzstationaerMonat[4] += (pt * 30);

      // The nursing-home header passes only empty column texts, so the grade labels appear once,
      // above the home table.
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("Im Heim", "", "", "", "", false, true, false));
      expanderPP.KindAusgabeObjekte.Last().HorizontalTrenner = true;
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("pro Tag", BT_AllgemeineFunktionen.KonvertToString(satzstationaer[0], 2), BT_AllgemeineFunktionen.KonvertToString(satzstationaer[1], 2), BT_AllgemeineFunktionen.KonvertToString(satzstationaer[2], 2), BT_AllgemeineFunktionen.KonvertToString(satzstationaer[3], 2), BT_AllgemeineFunktionen.KonvertToString(satzstationaer[4], 2), false, false, false));
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("pro Monat", BT_AllgemeineFunktionen.KonvertToString(satzstationaerMonat[0], 2), BT_AllgemeineFunktionen.KonvertToString(satzstationaerMonat[1], 2), BT_AllgemeineFunktionen.KonvertToString(satzstationaerMonat[2], 2), BT_AllgemeineFunktionen.KonvertToString(satzstationaerMonat[3], 2), BT_AllgemeineFunktionen.KonvertToString(satzstationaerMonat[4], 2), false, false, false));

      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

      // The footnote explains the PG abbreviation marked by the asterisk in the home header.
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch("*", "PG=Pflegegrad"));
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
      expanderPP.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

      // The payment-mode line uses the first care product found in any sale product, not
      // necessarily this person's product. It is added only when that product's chosen mode is set
      // and is not monthly.
      var verkauf = Verkaufsproduktlist.FirstOrDefault(_v => _v.Produkt.FirstOrDefault(_prod => _prod is BT_KrankenProdukt) != null);
      if (verkauf != null)
      {
        var kp = verkauf.Produkt.FirstOrDefault(_prod => _prod is BT_KrankenProdukt) as BT_KrankenProdukt;
        if (kp != null)
        {
          if (kp.GewuenschteZahlungsweise != null && kp.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
          {
            expanderPP.KindAusgabeObjekte.Add(ZahlweisenZeile(kp));
          }
        }
      }
    }

    /// <summary>
    /// Appends ZahlweisenZeile when the product has a chosen payment mode other than monthly; it
    /// does nothing for a null product, an unset mode or monthly payment. It applies the same rule
    /// as the end of BausteinProduktTabelle to a caller-supplied list.
    /// </summary>
    public void AnzeigeGesamtBeitragNachZahlweise(List<BT_AusgabeObjekt> _ausgabe, BT_KrankenProdukt kprodukt)
    {
      if (kprodukt == null)
        return;

      if (kprodukt.GewuenschteZahlungsweise != null && kprodukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
      {
        _ausgabe.Add(ZahlweisenZeile(kprodukt));
      }
    }

    /// <summary>
    /// Adds the section with its "Tarif / Tagessatz / Beitrag" header, then the NPV, PTF and PTS
    /// rows from the inherited builders, then the premium lines. It returns without adding anything
    /// when the expander, the person or the product is null.
    /// </summary>
    private void BausteinAbsicherungUndBeitrag(BT_ExpanderObjekt _expander, BT_Person _person)
    {
      if (_expander == null || _person == null)
        return;

      BT_KrankenProdukt krankenProdukt = HoleKrankenProdukt(_person);
      if (krankenProdukt == null)
        return;

      _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
      _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Absicherung und Beitrag in EUR", null));
      _expander.KindAusgabeObjekte.Last().FarbigHinterlegen = BT_Hintergrundfarbe.Gruen_Hell;
      _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TagegeldUeberschrift("Tarif", "Tagessatz", "Beitrag"));
      _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;

      // The order of the three builders sets the row order under the column header: NPV, then PTF,
      // then PTS.
      BausteinNPV(_expander, krankenProdukt);
      BausteinPTF(_expander, krankenProdukt);
      BausteinPTS(_expander, krankenProdukt);

      // Puts a separator under whichever row was added last; if the builders added no rows, it
      // falls on the column header.
      _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;

      // Gesamtbeitrag
      if (krankenProdukt.Beitrag != null && krankenProdukt.Beitrag.Count > 0)
      {
        // With a non-monthly mode, the monthly total is shown plainly and the chosen-mode amount
        // follows in bold. With monthly or unset mode, the monthly total itself is bold. Example:
        // quarterly payment shows "Gesamt pro Monat" in normal style, then the quarterly amount in
        // bold.
        if (krankenProdukt.GewuenschteZahlungsweise != null && krankenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
        {
          _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Gesamt pro Monat", krankenProdukt.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault()));
        }
        else
        {
          _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Gesamt pro Monat", krankenProdukt.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault(), true));
        }
        _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;
      }

      // Unlike the monthly total, this chosen-mode row does not depend on the product having
      // premium entries.
      if (krankenProdukt.GewuenschteZahlungsweise != null && krankenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
      {
        var zahlweise = krankenProdukt.GewuenschteZahlungsweise.Value;
        var preis = krankenProdukt.GetBeitrag(zahlweise, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
        // The row text is the display name from BT_EnumToString.Zahlweise followed by a fixed
        // suffix.
        var zahlwText = BT_EnumToString.Zahlweise(zahlweise) + " zu zahlender Beitrag";
        _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(zahlwText, preis, 2, true));
      }
    }


    #endregion Bildschirmausgabe Bausteine

    #region GetAngebotErfassungsfelder()

    /// <summary>
    /// If a partner or at least one child exists, the calculation mode is set to PFL_01 before the
    /// fields are built. The method always returns the compact field list.
    /// </summary>
    public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen)
    {
      if (this.getPartner() != null || this.AnzahlKinder > 0)
      {
        TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.PFL_01;
      }
      return GetKompaktAngebotErfassungsfelder();
    }

    /// <summary>
    /// Only the title heading and the start group are top-level entries. Inside the start group go
    /// the "Personendaten" heading, the customer group (with the total-contract fields added into
    /// it) and any debug buttons. A final pass rewrites Uids below the start group so customer
    /// fields carry a "_Kunde" suffix and hint fields get running numbers.
    /// </summary>
    private List<BT_ErfassungsfeldInfo> GetKompaktAngebotErfassungsfelder()
    {
      var result = new List<BT_ErfassungsfeldInfo>();

      var gruppeStart = BT_BasisOF.GetStartModulGruppe();
      var ueberschrift = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("Ueberschr", "Leistungsrechner Pflegetagegeld für Bestandskunden");
      result.Add(ueberschrift);
      result.Add(gruppeStart);

      // The customer group is built with income data, a person-present check and health and care
      // options; pflegeDaten is passed as null.
      var gruppeVs = new KvGruppeKunde(this)
      {
        mitEinkommensdaten = true,
        pruefePersonVorhanden = true,
        mitKV = true,
        pflegeDaten = null,
        istPflege = true
      }.GetGruppeEfis();
      if (gruppeVs != null)
      {
        // The key "GruppeVNA" matches the "GruppeVN" prefix that SetKundeErfassungsfelder searches
        // for when reading values back. The flag makes every "next" action recalculate.
        gruppeVs.Schluessel = "GruppeVNA";
        gruppeVs.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
        // Every child except the birth date becomes display-only, so the birth date is the only
        // editable field taken from KvGruppeKunde. The total-contract fields are added after this
        // loop and are not affected.
        foreach (var kind in gruppeVs.KindInfos)
        {
          if (kind.Schluessel != "Geburtsdatum")
          {
            kind.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
          }
          else // Geburtsdatum
          {
            // The return value of HoleKrankenProdukt is discarded here; only the call's effect
            // matters.
            if (gebDatVNGeaendert)
            {
              // So wird der Vorbelegungszeitpunkt für den Versicherungsbeginn korrigiert
              HoleKrankenProdukt(KundeAlsPerson.PartnerID);
            }
          }
        }

        // alle außer Geburtsdaten sind gesperrt

        gruppeVs.AnzeigeText = "";


        // Adds start date, payment mode, discount fields, the policyholder's tariff fields and the
        // calculate button into the customer group itself.
        GetGesamtvertragErfassungsfelder(gruppeVs);
      }

      BT_ErfassungsfeldInfo ueberschriftPersonendaten = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("Ueb", "Personendaten");
      // This heading does not trigger recalculation on "next" and is shown in bold with a fixed
      // Uid.
      ueberschriftPersonendaten.RemoveKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
      ueberschriftPersonendaten.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
      ueberschriftPersonendaten.Uid = "TextUeberschrift";

      gruppeStart.Add(ueberschriftPersonendaten);
      gruppeStart.Add(gruppeVs);

      // Debug buttons are added only when GetDebugButtonsFuerRechnerseite returns a group.
      var buttonsRechner = GetDebugButtonsFuerRechnerseite();
      if (buttonsRechner != null)
      {
        gruppeStart.Add(buttonsRechner);
      }

      // ID's angleichen
      int count = 1;
      // For each group under the start group, kundenZusatz starts empty. It becomes "_Kunde" at
      // any child Uid starting with "kunde" or "Kunde", becomes "TextNPVUeberschrift" at that Uid,
      // and resets to empty at "Versicherungsbeginn" and "GruppeButtonZeile". Later siblings keep
      // the current value until it changes, and each child passes its value down two more levels.
      // Example: child "KundeX" becomes "KundeX_Kunde" and its children also get "_Kunde".
      if (gruppeStart != null)
      {
        foreach (var ueberschrGruppe in gruppeStart.KindInfos)
        {
          // Any group whose Uid starts with "GruppeVN" gets the single Uid
          // "GruppePersonendaten_Kunde".
          if (ueberschrGruppe.Uid.StartsWith("GruppeVN"))
            ueberschrGruppe.Uid = "GruppePersonendaten_Kunde";

          string kundenZusatz = String.Empty;
          foreach (var kindEfi in ueberschrGruppe.KindInfos)
          {
            if (kindEfi.Uid == "Versicherungsbeginn")
            {
              kundenZusatz = String.Empty;
            }

            if (kindEfi.Uid.StartsWith("kunde") || kindEfi.Uid.StartsWith("Kunde"))
            {
              kundenZusatz = "_Kunde";
            }

            if (kindEfi.Uid == "TextNPVUeberschrift")
            {
              kundenZusatz = "TextNPVUeberschrift";
            }

            if (kindEfi.Uid == "GruppeButtonZeile")
            {
              kundenZusatz = String.Empty;
            }

            kindEfi.Uid = kindEfi.Uid + kundenZusatz;

            foreach (var enkelEfi in kindEfi.KindInfos)
            {
              enkelEfi.Uid = enkelEfi.Uid + kundenZusatz;

              foreach (var urenkelEfi in enkelEfi.KindInfos)
              {
                // Great-grandchildren whose Uid contains "Hinweis" get a running number, shared
                // across the whole page and starting at 1, before the suffix. Example: "Hinweis"
                // becomes "Hinweis_1_Kunde" and the next such field "Hinweis_2_Kunde".
                if (urenkelEfi.Uid.Contains("Hinweis"))
                {
                  urenkelEfi.Uid += ("_" + count);
                  count++;
                }
                urenkelEfi.Uid = urenkelEfi.Uid + kundenZusatz;
              }
            }
          }
        }
      }

      return result;
    }
    #endregion GetAngebotErfassungsfelder()

    #region GetTarifErfassungsfelder überschreiben
    #region private

    /// <summary>
    /// Builds one person's tariff fields. A person without the care wish has the product deleted
    /// and gets no fields. Otherwise a missing product is created, and the NPV, PTF, PTS and PT
    /// fields are added in that order.
    /// </summary>
    protected override void AddTarifErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, BT_Berufkriterien berufkriterien = null)
    {
      if (gruppe == null || person == null)
        return;

      var ID = person.PartnerID;

      // Geburtsdatum-Check.
      // Ohne Geburtsdatum wird die Gruppe entfernt
      if (!person.Geburtsdatum_DateTime.HasValue)
      {
        // Without a birth date the group is detached from its parent's child list, if it has one;
        // the method then carries on with the same group.
        if ((gruppe.ElternInfo != null) && gruppe.ElternInfo.KindInfos != null)
          gruppe.ElternInfo.KindInfos.Remove(gruppe);
        
      }

      // The rate-change dictionary is created here if it is still null.
      if (m_satzGeaendert == null)
      {
        m_satzGeaendert = new Dictionary<string, bool>();
      }

      if (!person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PFL_019))
      {
        LoescheKrankenProduktFuerPerson(person);
        return;
      }
      var versicherungGewuenscht = person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PFL_019);
      // The second HoleKrankenProdukt call after creation discards its result.
      if (HoleKrankenProdukt(ID) == null)
      {
        ErzeugeKrankenProduktFuerPerson(person);
        HoleKrankenProdukt(ID);
      }
      // versicherungGewuenscht is always true at this point because the false case returned above,
      // so the builders' hidden-field branches are not taken from this path.
      AddNPVErfassung(gruppe, person, true);
      AddPTFErfassungsfelder(gruppe, person, versicherungGewuenscht);
      AddPTSErfassungsfelder(gruppe, person, versicherungGewuenscht);
      AddPTErfassungsfelder(gruppe, person, versicherungGewuenscht);
    }

    /// <summary>
    /// Gesamtvertrag für Bestandskunden
    /// </summary>
    /// <param name="gruppe"></param>
    /// <returns></returns>
    public BT_ErfassungsfeldInfo GetGesamtvertragErfassungsfelder(BT_ErfassungsfeldInfo gruppe = null)
    {
      // Fills either a new "Versicherungsschutz" tariff group or the given group. It adds start
      // date, payment mode and discount fields for the policyholder's care product, falling back
      // to the first care product of the sale product. It then adds the policyholder's tariff
      // fields, marks the product page as visited for the policyholder and partner, and appends
      // the calculate button.
      var ID = VN_ID;
      BT_ErfassungsfeldInfo efi;
      if (gruppe == null)
      {
        efi = BT_KrankenEfiFactory.GruppeTarifEfi;
        efi.AnzeigeText = "Versicherungsschutz";
      }
      else
        efi = gruppe;

      // Without any care product the start-date, payment and discount fields are skipped, but the
      // tariff fields and button are still added.
      var krankenProdukt = HoleKrankenProdukt(VN_ID) ?? Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();

      if (krankenProdukt != null)
      {

        //Versicherungsbeginn
        var versicherungsbeginnEfi = GetVersicherungsbeginnEfi(krankenProdukt);
        versicherungsbeginnEfi.UpdateNoetig = true;

        versicherungsbeginnEfi.AddTo(efi, krankenProdukt, GetWertProduktObj, versicherungsbeginnEfi.StandardWert, SetWertProduktObj);

        // A start date before the fixed minimum date gets an error message on the field, but the
        // value is left unchanged. ErzeugeKrankenProduktFuerPerson raises it to the minimum
        // instead.
        var wertDatum = versicherungsbeginnEfi.WertDatum();
        if ((wertDatum) < DateTime.Parse("01.01.2017"))
        {
          versicherungsbeginnEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.VB_000, "Versicherungsbeginn darf nicht vor dem 01.01.2017 liegen. Bitte ändern Sie die Eingabe."));
        }

        // Outside AngebotPlus the start date is display-only, and so is the payment mode below.
        if (!TAA.IstAngebotPlus())
        {
          versicherungsbeginnEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
        }
        //Zahlweise
        var efiZahlweise = BT_KrankenEfiFactory.ZahlweiseEfi;
        // The payment-mode choices come from BT_ZahlweiseInfo, with monthly as the default.
        efiZahlweise.AuswahlListe = BT_ZahlweiseInfo.AuswahlListe().ToList();
        efiZahlweise.StandardWert = BT_ZahlweiseInfo.Monatlich.Schluessel;
        efiZahlweise.UpdateNoetig = true;

        //Bei Angebotplus muss Zahlweise wählbar sein
        if (!TAA.IstAngebotPlus())
        {
          efiZahlweise.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
        }

        efiZahlweise.AddTo(efi, krankenProdukt, GetWertProduktObj, SetWertProduktObj);

        //Tarifoptionen
        AddRabattstufeEfis(efi, krankenProdukt, VoreinstellungenEfiListe);
      }

      var partner = getPartner();

      // Kind1
      var kind1 = Daten.GetKinderZuPerson(ID).ToList();

      // Kunde / VersicherungsnehmerKunde
      var person = HolePartner(VN_ID) as BT_Person;
      // Only the policyholder's tariff fields are added here; the partner and children get none
      // from this method.
      if (person != null)
        AddTarifErfassungsfelder(efi, person);

      // Marks that the product page was shown, both globally and for the policyholder and partner
      // where they exist.
      WarSchonAufProdukt = true;

      if (person != null)
        WarSchonAufProduktFuerPerson(person.PartnerID, false);

      if (partner != null)
        WarSchonAufProduktFuerPerson(partner.PartnerID, false);


      //Berechnungsbutton
      var efiButtonZeile = GetButtonZeileBerechnen("Berechnen");
      if (efiButtonZeile != null)
        efi.Add(efiButtonZeile);

      return efi;
    }

    /// <summary>
    /// PTF1 + PTF2 + PTF3
    /// Kunde
    /// </summary>
    /// <param name="gruppe"></param>
    /// <param name="person"></param>
    /// <param name="versicherungGewuenscht"></param>
    protected void AddPTFErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, bool versicherungGewuenscht = true)
    {
      // Adds the PTF heading, a display-only checkbox and, while it reads true, the PTF1 to PTF3
      // rate fields, followed by the flag reset and the default rates. If it reads false, all
      // three PTF tariffs are removed.
      if (gruppe == null || person == null)
        return;

      var kp = HoleKrankenProdukt(person);
      if (kp == null)
        return;

      // Gives the product a BT_KrankenProduktErweiterung before fields bind to it; an extension of
      // any other type is replaced.
      if (!(kp.Erweiterung is BT_KrankenProduktErweiterung))
      {
        kp.Erweiterung = new BT_KrankenProduktErweiterung();
      }

      // Ueberschrift PTF

      var ueberschriftPTF = BT_KrankenEfiFactory.UeberschriftPTFEfi;
      gruppe.Add(ueberschriftPTF);
      if (!versicherungGewuenscht)
        BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(ueberschriftPTF);

      // JN PTF
      var ptf = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("PtfJNCheckBox", "Pflegetagegeld ambulant / stationär (PTF)", false);
      // The checkbox defaults to true and is display-only, so WertBool normally yields true and
      // the rate fields are built.
      ptf.UpdateNoetig = true;
      ptf.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
      ptf.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      ptf.StandardWert = true;
      ptf.DatenPaare = new List<BT_AuswahlEintrag<string>>()
          {
              new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
          };
      ptf.AddTo(gruppe, kp, GetWertProduktObj, ptf.StandardWert, SetWertProduktObj);

      // This branch builds the three rate fields; the false branch below clears their tariffs.
      if (ptf.WertBool() == true)
      {
        // PT Stufe 1

        var herbst1 = BT_KrankenEfiFactory.PflegestufeIEfi;
        // PTF1 rate field with a default of 0. When cover is not wanted it is hidden without a
        // setter and its value is cleared.
        herbst1.AnzeigeText = "Tarif PTF1, Tagessatz";
        herbst1.Einheit = "EUR";
        herbst1.StandardWert = 0;
        herbst1.UpdateNoetig = true;
        if (!versicherungGewuenscht)
        {
          BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(herbst1);
          herbst1.Wert = null;
        }

        // The same "RechneMich" data pair is attached to every rate field and to the PTF checkbox
        // in this file.
        herbst1.DatenPaare = new List<BT_AuswahlEintrag<string>>()
          {
              new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
          };
        herbst1.AddTo(gruppe, kp, GetWertProduktObj, herbst1.StandardWert, SetWertProduktObj);

        // PT Stufe 2

        var herbst2 = BT_KrankenEfiFactory.PflegestufeIIEfi;
        herbst2.AnzeigeText = "Tarif PTF2, Tagessatz";
        herbst2.Einheit = "EUR";
        herbst2.StandardWert = 0;
        herbst2.UpdateNoetig = true;
        if (ptf.WertBool() != true)
        {
          BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(herbst2);
        }
        if (!versicherungGewuenscht)
        {
          BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(herbst2);
          herbst2.Wert = null;
        }
        herbst2.DatenPaare = new List<BT_AuswahlEintrag<string>>()
          {
              new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
          };
        herbst2.AddTo(gruppe, kp, GetWertProduktObj, herbst2.StandardWert, SetWertProduktObj);

        //  PT Stufe 3

        var herbst3 = BT_KrankenEfiFactory.PflegestufeIIIEfi;
        herbst3.AnzeigeText = "Tarif PTF3, Tagessatz";
        herbst3.Einheit = "EUR";
        herbst3.StandardWert = 0;
        herbst3.UpdateNoetig = true;
        if (ptf.WertBool() != true)
        {
          BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(herbst3);
        }
        if (!versicherungGewuenscht)
        {
          BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(herbst3);
          herbst3.Wert = null;
        }
        herbst3.DatenPaare = new List<BT_AuswahlEintrag<string>>()
        {
            new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
        };
        herbst3.AddTo(gruppe, kp, GetWertProduktObj, herbst3.StandardWert, SetWertProduktObj);

        // Once the PTF fields are built for the person whose birth date changed, all four flags
        // are cleared together. The || and && operators short-circuit, so getPartner and GetKind
        // are only consulted when their flag is set.
        if (((gebDatVNGeaendert && person.PartnerID == KundeAlsPerson.PartnerID) || (gebDatPartnerGeaendert && person.PartnerID == getPartner().PartnerID) || (gebDatK1Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 0).PartnerID) || (gebDatK2Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 1).PartnerID)))
        {
          gebDatVNGeaendert = gebDatK1Geaendert = gebDatK2Geaendert = gebDatPartnerGeaendert = false;
        }

        if (versicherungGewuenscht)
        {
          // Default day allowances are applied through SetPflegeTagegeldVoreinstellung only when
          // cover is wanted.
          SetPflegeTagegeldVoreinstellung(person, null);
        }
      }
      else if (ptf.WertBool() == false)
      {
        // Unchecked PTF: the benefit list is reset and the PTF1 to PTF3 day allowances and tariffs
        // are removed.
        kp.VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();

        kp.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF1, 0);
        kp.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF1), false);

        kp.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF2, 0);
        kp.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF2), false);

        kp.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTF3, 0);
        kp.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF3), false);
      }
    }

    /// <summary>
    /// PTS
    /// Kunde
    /// </summary>
    /// <param name="gruppe"></param>
    /// <param name="person"></param>
    /// <param name="versicherungGewuenscht"></param>
    protected void AddPTSErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, bool versicherungGewuenscht = true)
    {
      if (gruppe == null || person == null)
        return;

      var kp = HoleKrankenProdukt(person);
      if (kp == null)
        return;

      if (!(kp.Erweiterung is BT_KrankenProduktErweiterung))
      {
        kp.Erweiterung = new BT_KrankenProduktErweiterung();
      }

      // PTS

      var ueberschriftPTS = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("TextPTSUeberschrift", "Stationäre Pflegebedürftigkeit");
      if (!versicherungGewuenscht)
        BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(ueberschriftPTS);
      gruppe.Add(ueberschriftPTS);

      // The PTS field's limits depend on the person's age at the product start; if that gives no
      // age, the age at the first of next month is used.
      var pts = BT_KrankenEfiFactory.PflegestufePTSEfi(person.Lebensalter(kp.Beginn_DateTime) ?? person.Lebensalter(BT_AllgemeineFunktionen.NaechsterMonatsErster()));
      pts.AnzeigeText = "Tarif PTS, Tagessatz";
      pts.Einheit = "EUR";
      // The default rate comes from GetStandardwertPflegetagegeld for the PTS tariff.
      pts.StandardWert = GetStandardwertPflegetagegeld(kp, BT_Tarif.KV_TARIFE.PTS);
      pts.UpdateNoetig = true;
      if (!versicherungGewuenscht)
      {
        BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(pts);
        pts.Wert = null;
      }

      // PTS may only use what MaxTagessatzPTFplusPTS leaves after PTF1 to PTF3. Example with a cap
      // of 100: PTF rates of 20, 30 and 40 leave 10, so a higher PTS maximum drops to 10. PTF
      // rates of 50, 40 and 20 leave -10, so PTS and its tariff are cleared.
      int pflege1Max = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
      int pflege2Max = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
      int pflege3Max = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

      var summe = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - pflege1Max - pflege2Max - pflege3Max;
      // Only an existing, larger maximum is lowered; a field without Max stays unbounded.
      if ((summe < pts.Max) && pts.Max.HasValue)
      {
        pts.Max = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - pflege1Max - pflege2Max - pflege3Max;

        // A negative remainder shows only the combined-cap text; a non-negative one shows the
        // "rate too high" resource text as well.
        if (pts.Max < 0)
        {
          pts.MaxFehlerText = String.Format("In einer Kombination aus den Tarifen PTF und PTS darf die Summe der Tagessätze max. {0} EUR betragen.", BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS);
          pts.Wert = null;
          kp.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTS, 0);
          kp.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTS), false);
        }
        else
          pts.MaxFehlerText = String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTagessatzZuGross, BT_Tarif.KV_TARIFE.PTS, pts.Max) + "\n" + String.Format("In einer Kombination aus den Tarifen PTF und PTS darf die Summe der Tagessätze max. {0} EUR betragen.", BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS);
      }

      pts.DatenPaare = new List<BT_AuswahlEintrag<string>>()
        {
            new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
        };
      pts.AddTo(gruppe, kp, GetWertProduktObj, pts.StandardWert, SetWertProduktObj);
    }

    /// <summary>
    /// PTP
    /// Kunde
    /// </summary>
    /// <param name="gruppe"></param>
    /// <param name="person"></param>
    /// <param name="versicherungGewuenscht"></param>
    protected void AddPTErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, bool versicherungGewuenscht = true)
    {
      // Überschrift PT

      var ueberschriftPT = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("PTueberschr", "Pflegetagegeld für Pflegestufe II und III");
      gruppe.Add(ueberschriftPT);

      // The PT field is created directly rather than through the factory and is not mandatory; its
      // error text names a maximum of 80 EUR.
      var efiPT = new BT_ErfassungsfeldInfo<int?>() { Schluessel = "PflegeTagegeldPTWert", AnzeigeText = "Tarif PT, Tagessatz in EUR", Uid = "PflegeTagegeldPTWert", PflichtFeld = false };
      efiPT.AnzeigeText = "Tarif PT, Tagessatz";
      efiPT.Einheit = "EUR";
      efiPT.StandardWert = 0;
      efiPT.UpdateNoetig = true;
      efiPT.MaxFehlerText = String.Format("Der Tagessatz beim Tarif PT darf max. {0} EUR betragen.", 80);

      // The field binds to the policyholder's product, or to the first care product of the sale
      // product, whichever person is passed in.
      var kp = HoleKrankenProdukt(VN_ID) ?? Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();

      efiPT.DatenPaare = new List<BT_AuswahlEintrag<string>>()
        {
            new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
        };
      efiPT.AddTo(gruppe, kp, GetWertProduktObj, efiPT.StandardWert, SetWertProduktObj);
    }

    /// <summary>
    /// NPV
    /// Kunde-Version
    /// </summary>
    /// <param name="gruppe"></param>
    /// <param name="person"></param>
    /// <param name="versicherungGewuenscht"></param>
    protected void AddNPVErfassung(BT_ErfassungsfeldInfo gruppe, BT_Person person, bool versicherungGewuenscht = true)
    {
      // Adds the NPV heading with a thin top line and the NPV rate field with a default of 0. It
      // returns without fields when the group, the person or the product is missing.
      if (gruppe == null || person == null)
        return;

      // Auswahl NPV:

      var kp = HoleKrankenProdukt(person);
      if (kp == null)
        return;

      if (!(kp.Erweiterung is BT_KrankenProduktErweiterung))
      {
        kp.Erweiterung = new BT_KrankenProduktErweiterung();
      }

      //Überschrift 
      var ueberschriftNPV = BT_KrankenEfiFactory.UeberschriftNPVEfi;
      // The thin top line separates the NPV block from the fields above it.
      ueberschriftNPV.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
      gruppe.Add(ueberschriftNPV);

      //Tagessatz NPV
      var erfNPV = BT_KrankenEfiFactory.NPVTagessatzEfi();
      // The display text set here replaces the one the factory supplied.
      erfNPV.AnzeigeText = "Tarif NPV, Tagessatz";
      erfNPV.Einheit = "EUR";
      erfNPV.StandardWert = 0;
      erfNPV.UpdateNoetig = true;

      erfNPV.DatenPaare = new List<BT_AuswahlEintrag<string>>()
        {
            new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
        };

      erfNPV.AddTo(gruppe, kp, GetWertProduktObj, erfNPV.StandardWert, SetWertProduktObj);
    }

    #endregion private
    #endregion

    public TimeSpan DatumKorrekturBeimLaden { get; set; }

    #region oeffnen oder neu

    /// <summary>
    /// Once the base has loaded the stream, the module name is forced to PFLR and used as the
    /// logging application. A failed base load returns false without changing either.
    /// </summary>
    public override bool AngebotOeffnen(System.IO.Stream _fs)
    {
      if (!base.AngebotOeffnen(_fs))
      {
        return false;
      }

      this.Daten.Modulname = Modul.PFLR.ToString();
      SYRIVO.Net.Global.Logging.Log4BT.Applikation = this.Daten.Modulname;

      return true;
    }


    /// <summary>
    /// Lazily creates a separate care calculator that shares the current user. Because the getter
    /// assigns through the setter, IstVoreinstellungBl is set to false on lazy creation too; the
    /// setter needs a non-null value because it sets a property on it.
    /// </summary>
    public BT_PflegeRechnerOF RechnerFuerVoreinstellungen
    {
      get
      {
        if (m_rechnerFuerVoreinstellungen == null)
        {
          // The user is copied after the setter has run, so the backing field is already filled.
          RechnerFuerVoreinstellungen = new BT_PflegeRechnerOF();
          m_rechnerFuerVoreinstellungen.AktuellerBenutzer = this.AktuellerBenutzer;
        }
        return m_rechnerFuerVoreinstellungen;
      }
      set
      {
        m_rechnerFuerVoreinstellungen = value;
        m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = false;
      }
    }
    #region Konstruktoren


    /// <summary>
    /// Starts with fresh data: module PFLR and one sale product with a new Guid id. It resets the
    /// error and print flags and the rate-change dictionary, then sets the module version and
    /// logging name.
    /// </summary>
    public BT_PflegeBestandsrechnerOF()
    {
      Daten = new BT_Antrag()
      {
        Modulname = Modul.PFLR.ToString(),
        Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>()
          {
             new BT_Verkaufsprodukt()
             {
                ID = Guid.NewGuid().ToString()
             }
          }
      };

      SetzeInfoVersionKundenrechner(false);
      m_indivAnschr = false;
      m_wert2ZuNiedrig = false;
      m_druckFehler = false;
      m_fehler = null;
      m_satzGeaendert = new Dictionary<string, bool>();

      // Version
      this.Erfassungsversion = BT_Version.GetModulVersion(Modul.PFLR);
      SYRIVO.Net.Global.Logging.Log4BT.Applikation = Modul.PFLR.ToString();
    }

    /// <summary>
    /// Keeps the data of the given TAA and only renames its module to PFLR. It resets the same
    /// flags as the default constructor, apart from the rate-change dictionary and the address
    /// flag.
    /// </summary>
    public BT_PflegeBestandsrechnerOF(BT_TAA _taa)
      : base(_taa)
    {
      m_wert2ZuNiedrig = false;
      m_druckFehler = false;
      m_fehler = null;

      _taa.Modulname = Modul.PFLR.ToString();
      this.Erfassungsversion = BT_Version.GetModulVersion(Modul.PFLR);
      SYRIVO.Net.Global.Logging.Log4BT.Applikation = Modul.PFLR.ToString();
      SetzeInfoVersionKundenrechner(false);
    }

    #endregion Konstruktoren

    /// <summary>
    /// Returns at once when the person already has a care product in TAA. Otherwise it builds a
    /// monthly-paid care supplement product with one NNV tariff for this person and attaches it to
    /// the first sale product, creating that sale product if none exists. The product's start is
    /// taken from the sale product after that start has been adjusted.
    /// </summary>
    public override void ErzeugeKrankenProduktFuerPerson(BT_Person _person)
    {
      if (_person.HatKrankenProdukt(TAA))
        return;

      BT_KrankenProdukt kp = new BT_KrankenProdukt()
      {
        VersichertePerson = { new BT_VersichertePerson() { PartnerID = _person.PartnerID } },
        Elementarprodukt =
              { new BT_Tarif
                { 
                    TarifID = BT_Tarif.KV_TARIFE.NNV.ToString(),
                    ID = Guid.NewGuid().ToString(),
                }
              },
        VollProduktattribut = { BT_ST_KVVollProduktattribut.OhneLeistungsmerkmale_06 },
        Versicherungsart = BT_ST_KVVersicherungart.ERGAENZUNGSVERSICHERUNGPFLEGEPFL_05,
        Sparte = BT_ST_Sparte.KVV_42,
        ID = Guid.NewGuid().ToString(),
        GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
        Versicherungsunternehmen = new BT_Versicherungsunternehmen()
        {
          Konzerngesellschaft = BT_ST_Konzerngesellschaft.BRARODOR_Standard_08,
        }
      };

      // When there is no sale product, one is created starting on the first of next month and
      // added to TAA.
      BT_Verkaufsprodukt verkauf = TAA.Verkaufsprodukt.FirstOrDefault();
      if (verkauf == null)
      {
        verkauf = new BT_Verkaufsprodukt() { ID = Guid.NewGuid().ToString(), Beginn_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster() };
        TAA.Verkaufsprodukt.Add(verkauf);
      }
      // A sale product without a start gets the first of next month.
      if (verkauf.Beginn_DateTime == null)
      {
        verkauf.Beginn_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster();
      }

      // Beginn mind. 01.01.2017

      if (verkauf.Beginn_DateTime < DateTime.Parse("01.01.2017"))
      {
        // Starts before the fixed minimum date are raised to it on the sale product itself.
        verkauf.Beginn_DateTime = DateTime.Parse("01.01.2017");
      }

      // The product start is copied only after the adjustments, so it always matches the adjusted
      // sale-product start.
      kp.SetBeginn(verkauf.Beginn_DateTime);
      verkauf.Produkt.Add(kp);
    }

    #region Get Werte

    /// <summary>
    /// The workflow has a single step, labelled "AngebotPlus" or "Angebot" depending on the TAA.
    /// </summary>
    public override List<WorkFlowSchrittDaten> GetWorkFlow()
    {
      return new List<WorkFlowSchrittDaten>()
      { 
        new WorkFlowSchrittDaten() 
        { 
           DisplayName = TAA.IstAngebotPlus() ? "AngebotPlus" : "Angebot"
         , EfiName = "AngebotAngebotPlus"
         , IstVoreinstellungsSeite = false
         , WorkFlowSchritt = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_WorkFlowSchritt.Angebot
        }
      };
    }

    /// <summary>
    /// gibt für bestimmte Schlüssel (Pflegetagegelder) die Werte des Produktes zurück,
    /// sonst die Werte der Basisklasse.
    /// </summary>
    /// <param name="_erfassungInfo"></param>
    /// <param name="_produkt"></param>
    /// <returns></returns>
    public override object GetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _produkt)
    {
      // For the PTF1 to PTF3 keys, with or without "A", a missing day allowance reads as 0 instead
      // of null when IstPflegeKompass holds or the tariff is marked as set for the insured person.
      // PT uses only the tariff-set check. A null product gives null, a product without an insured
      // person keeps null, and every other key goes to the base.
      var vpProdukt = _produkt != null ? _produkt.GetVersichertePerson(PartnerListe) : null;

      switch (_erfassungInfo.Schluessel)
      {
        // PTF1 cases: HoleTagegeld returns null when the product has no such day allowance.
        case "PflegeTagegeldPTFWert1":
        case "PflegeTagegeldPTFWert1A":
          // PTF1
          if (_produkt == null)
            return null;

          var pflegeTagegeldW1 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1);
          if (pflegeTagegeldW1 == null && vpProdukt != null)
          {
            if (IstPflegeKompass() || GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PTF1, vpProdukt))
              return 0;
          }

          return pflegeTagegeldW1;

        case "PflegeTagegeldPTFWert2":
        case "PflegeTagegeldPTFWert2A":
          // PTF2
          if (_produkt == null)
            return null;

          var pflegeTagegeldW2 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2);
          if (pflegeTagegeldW2 == null && vpProdukt != null)
          {
            if (IstPflegeKompass() || GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PTF2, vpProdukt))
              return 0;
          }
          return pflegeTagegeldW2;

        case "PflegeTagegeldPTFWert3":
        case "PflegeTagegeldPTFWert3A":
          // PTF3
          if (_produkt == null)
            return null;

          var pflegeTagegeldW3 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3);
          if (pflegeTagegeldW3 == null && vpProdukt != null)
          {
            if (IstPflegeKompass() || GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PTF3, vpProdukt))
              return 0;
          }
          return pflegeTagegeldW3;

        // PT does not take the IstPflegeKompass shortcut.
        case "PflegeTagegeldPTWert":
          // PT
          if (_produkt == null)
            return null;

          var pflegeTagegeldWPT = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PT);
          if (pflegeTagegeldWPT == null && vpProdukt != null)
          {
            if (GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PT, vpProdukt))
              return 0;
          }
          return pflegeTagegeldWPT;

        default:
          return base.GetWertProdukt(_erfassungInfo, _produkt);
      }
    }

    /// <summary>
    /// The "BeratungPflege" checkbox is pre-checked exactly when the person's product holds a PTF1,
    /// PTF2, PTF3 or PTS tariff. A person without a product gets the group without the checkbox.
    /// </summary>
    protected override BT_ErfassungsfeldInfo GetProduktmerkmaleErfassungsfelder(string _persid)
    {
      var result = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeProduktmerkmale", "Produktmerkmale (unsere Empfehlung)");

      var kp = HoleKrankenProdukt(_persid);
      if (kp == null)
        return result;

      // A PT tariff alone does not pre-check the box.
      if (kp.HoleTarif(BT_Tarif.KV_TARIFE.PTF1)!=null || kp.HoleTarif(BT_Tarif.KV_TARIFE.PTF2) != null || kp.HoleTarif(BT_Tarif.KV_TARIFE.PTS) != null || kp.HoleTarif(BT_Tarif.KV_TARIFE.PTF3) != null)
        result.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungPflege", "• das Risiko Pflege abzusichern", true));
      else
        result.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungPflege", "• das Risiko Pflege abzusichern", false));

      return result;
    }

    #endregion Get Werte

    #region Gui-Erfassungsfelder holen - ueberschrieben vom Pflegerechner

    /// <summary>
    /// Aufraeumen removes care products without tariffs or without the care wish before the base
    /// builds the application fields.
    /// </summary>
    public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool pruefen = false)
    {
      Aufraeumen();
      return base.GetAntragErfassungsfelder(pruefen);
    }

    #endregion

    #region SetWerte() Angebotsteil und Eingabewerte in den Rechner

    /// <summary>
    /// Deletes the product of every person who has one but no longer wants care cover, then runs
    /// the base preparation, so the base never sees those products.
    /// </summary>
    public override void AktionenVorRechnung(bool _zuschlaegeImmerUebernehmen = false, bool _aufrufAusBerechnung = false)
    {
      foreach (var person in PartnerListe.OfType<BT_Person>())
      {
        // Produkt entfernen, wenn Versicherung nicht gewünscht wird aber noch ein Krankenprodukt hinterlegt ist
        if (HoleKrankenProdukt(person) != null && (person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PFL_019) == false))
        {
          LoescheKrankenProduktFuerPerson(person);
        }
      }
      base.AktionenVorRechnung(_zuschlaegeImmerUebernehmen, _aufrufAusBerechnung);
    }

    #region Gui-Erfassungsfelder

    /// <summary>
    /// Zuerst SetWertPTF wegen Pflichtfelder PT1, PT2 und PT3 und dann allgemein.
    /// </summary>
    /// <param name="_produkt"></param>

    protected void SetzeWertePTFVorab(BT_KrankenProdukt _produkt, BT_ErfassungsfeldInfo _efi)
    {
      // Starts from the product's PTF1 to PTF3 rates and replaces each one with the value of a
      // matching "FesteinstellungPTF1..3" child field, writing it to the product. A null product
      // or field list does nothing.
      if (_produkt == null || _efi == null)
        return;

      int PTF1 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
      int PTF2 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
      int PTF3 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

      // Only direct children of _efi are scanned; a missing key keeps the product's rate.
      foreach (BT_ErfassungsfeldInfo efi in _efi.KindInfos)
      {
        if (efi.Schluessel == "FesteinstellungPTF1")
        {
          PTF1 = BT_DMSchnittstelleErweiterungen.WertZahl(efi) ?? 0;
          _produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efi), BT_Tarif.KV_TARIFE.PTF1.ToString());
        }
        if (efi.Schluessel == "FesteinstellungPTF2")
        {
          PTF2 = BT_DMSchnittstelleErweiterungen.WertZahl(efi) ?? 0;
          _produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efi), BT_Tarif.KV_TARIFE.PTF2.ToString());
        }
        if (efi.Schluessel == "FesteinstellungPTF3")
        {
          PTF3 = BT_DMSchnittstelleErweiterungen.WertZahl(efi) ?? 0;
          _produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efi), BT_Tarif.KV_TARIFE.PTF3.ToString());
        }
      }
      // falls Gesamt unter der Mindestabsicherung liegt, muss auf die Mindestversicherungssumme gehoben werden
      if (PTF1 + PTF2 + PTF3 < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 && PTF1 + PTF2 + PTF3 != 0)
      {
        // If the sum is positive but below MinAbsicherungPTFStufe3, PTF3 is set so the sum meets
        // it. Example with a minimum of 50: rates of 10, 15 and 5 sum to 30, so PTF3 becomes 50 -
        // 25 = 25. A sum of 0 is left unchanged.
        SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF3, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 - (PTF1 + PTF2), 1, true);
      }

    }

    #endregion

    /// <summary>
    /// Walks the top-level settings fields, recursing into "ExpanderModulUeberschrift" children,
    /// and then passes the whole list to the base. Each recursive call also calls the base with its
    /// child list. Any exception is logged and rethrown.
    /// </summary>
    public override void SetEinstellungErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
    {
      {
        try
        {
          foreach (var efi in _erfassungsfeldInfo)
          {
            switch (efi.Schluessel)
            {
              case "GruppeTarifKopf":
                // Adds a BT_PflegerechnerDaten to the document if none exists. It then sets the
                // preset calculator's first care product to group insurance when the discount text
                // is "Gruppenversicherung", and to full insurance for any other text.
                if (!Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_PflegerechnerDaten>().Any())
                  Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());

                // A missing sale product or product ends this case after the data entry has been
                // ensured.
                var rabstufe = BT_DMSchnittstelleErweiterungen.WertText(efi["Rabattstufe"]);
                var verkauf = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault();
                if (verkauf == null)
                  break;
                var produkt = verkauf.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                if (produkt == null)
                  break;
                produkt.Berechnungsgrundlage = rabstufe == "Gruppenversicherung" ? BT_ST_Berechnungsgrundlage.Gruppenversicherung : BT_ST_Berechnungsgrundlage.Vollversicherung;
                break;

              case "ExpanderModulUeberschrift":
                SetEinstellungErfassungsfelder(efi.KindInfos);
                break;

              // The "nld_varx1" group applies each child of its "GruppeProgrammeinstellungen"
              // subgroup through SetWertProgrammeinstellungen.
              case "nld_varx1":
                // Programmeinstellungen setzen
                var programmeinstellungen = efi.KindInfos.FirstOrDefault(_kind => _kind.Schluessel == "GruppeProgrammeinstellungen");
                if (programmeinstellungen == null)
                  break;

                foreach (var ki in programmeinstellungen.KindInfos)
                  SetWertProgrammeinstellungen(ki);
                break;


              case "GruppeVoreinstellungen":
                // Presets are written into PflegeDaten.
                SetWertVoreinstellungen(efi, PflegeDaten);
                break;
            }
          }

          // The base sees the unchanged list after the cases above have run.
          base.SetEinstellungErfassungsfelder(_erfassungsfeldInfo);
        }
        catch (Exception ex)
        {
          SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.Applikation, ex);
          throw;
        }
      }
    }


    /// <summary>
    /// First copies the customer fields, then finds "GruppeTarif" under "ExpanderModulUeberschrift"
    /// and returns if it is absent. Customer tariff groups go through
    /// SetProduktErfassungsfelderTarifKundePTF, and other groups write to the policyholder's
    /// product. Exceptions become an error message instead of propagating.
    /// </summary>
    public override void SetProduktErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
    {
      try
      {
        SetKundeErfassungsfelder(_erfassungsfeldInfo);

        // Bereich "Anbieter"
        var gruppeAnbieter = new List<string>()
        {
          "ExpanderModulUeberschrift",
        };

        // GetEfi goes down into the first "ExpanderModulUeberschrift" and searches its children.
        var gruppeTarif = GetEfi(_erfassungsfeldInfo, gruppeAnbieter, _ef => _ef.Schluessel == "GruppeTarif");

        if (gruppeTarif == null)
          return;

        BT_Person _person = getKunde();
        BT_Person _partner = getPartner();

        int anzahlKindEfis = 0;

        foreach (var kind in gruppeTarif.KindInfos)
        {
          // Expander mit Kind-N


          BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(kind);

          // Groups whose key contains "kind" or "Kind" are matched to the customer's children in
          // order: the n-th such group goes to GetKind(kunde, n). Example: the first child group
          // maps to index 0 and the second to index 1.
          if (kind.Schluessel.Contains("kind") || kind.Schluessel.Contains("Kind"))
          {
            var _kindVP = GetKind(getKunde(), anzahlKindEfis);

            if (_kindVP != null)
            {
              //Produkt für Kinder auf Produktseite holen

              var kp = HoleKrankenProdukt(_kindVP.PartnerID);

              foreach (var efi in kind.KindInfos)   //fängt bei Kind an
                SetWertProdukt(efi, kp);

              // The counter advances only when a child exists, so a group without a child leaves
              // the next group mapped to the same index.
              anzahlKindEfis++;
            }
          }
          else
          {
            // Customer tariff groups also go through the PTF second pass; any other group writes
            // straight to the policyholder's product.
            switch (kind.Schluessel)
            {
              case "GruppeTarifKunde":
              case "GruppeTarifKundeA":
                // PT-Daten Kunde setzen
                SetProduktErfassungsfelderTarifKundePTF(_person, kind);
                break;
              default:
                var kpVN = HoleKrankenProdukt(VN_ID);
                SetWertProdukt(kind, kpVN);
                break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.L_0, "Fehler in SetProduktErfassungsfelder: " + ex.Message));
      }
    }

    /// <summary>
    /// Goes down through _parentKeys in order, taking the first field with each key, and returns
    /// the first child matching condition. Example: keys ["ExpanderModulUeberschrift"] search that
    /// field's children. A null list or a missing parent gives null, and null keys search the top
    /// level.
    /// </summary>
    private static BT_ErfassungsfeldInfo GetEfi(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo, IEnumerable<String> _parentKeys, Func<BT_ErfassungsfeldInfo, Boolean> condition)
    {
      if (_erfassungsfeldInfo == null)
      {
        return null;
      }

      if (_parentKeys == null)
      {
        return _erfassungsfeldInfo.FirstOrDefault(condition);
      }

      var result = _erfassungsfeldInfo;

      // Each level keeps only the first field with the key; sibling fields with the same key are
      // not searched.
      foreach (var key in _parentKeys)
      {
        var parent = result.FirstOrDefault(_x => _x.Schluessel == key);
        if (parent == null)
          return null;
        result = parent.KindInfos;
      }

      return result.FirstOrDefault(condition);
    }

    /// <summary>
    /// holt die Kundendaten aus der Erfassung
    /// und überträgt sie auf den Kunden
    /// </summary>
    /// <param name="_erfassungsfeldInfo"></param>
    public void SetKundeErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
    {
      // The customer group is found by a key starting with "GruppeVN", and its children are
      // applied to the customer.
      List<string> gruppeAnbieter = new List<string>()
      {
        "ExpanderModulUeberschrift",
      };

      // In AngebotPlus the customer group lies one level deeper, under "GruppeAllePersonen".
      if (TAA.IstAngebotPlus())
      {
        gruppeAnbieter.Add("GruppeAllePersonen");
      }

      var gruppeVN = GetEfi(_erfassungsfeldInfo, gruppeAnbieter, _ef => _ef.Schluessel.StartsWith("GruppeVN"));

      if (gruppeVN == null)
        return;

      BT_Person _person = getKunde();
      SetPersonErfassungsfelder(_person, gruppeVN.KindInfos);
    }

    /// <summary>
    /// Zuordnung ERfassung und Werten für Personen
    /// </summary>
    /// <param name="_person"></param>
    /// <param name="_erfassungsfeldInfo"></param>
    private void SetPersonErfassungsfelder(BT_Person _person, IEnumerable<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
    {
      // Applies each field to the person or the products, by key prefix for birth date, gender and
      // state and by exact key otherwise. An exception stops the loop and becomes an error
      // message, so fields after the failing one are not applied.
      try
      {
        foreach (var efi in _erfassungsfeldInfo)
        {
          BT_Person kunde = getKunde();
          BT_Person partner = getPartner();

          if (efi.Schluessel.StartsWith("Geburtsdatum"))
          {
            // The date is passed on as text through SetGeburtsdatum.
            var geburtsdatum = efi.WertDatum();
            _person.SetGeburtsdatum(geburtsdatum.ToString());

            // Each person id is added once to m_vorgabeGeaendert with true, and only once a birth
            // date is present.
            if (m_vorgabeGeaendert == null)
            {
              m_vorgabeGeaendert = new Dictionary<string, bool>();
            }
            // für die Korrektur des VUH
            if (m_vorgabeGeaendert.All(_vorgabe => _vorgabe.Key != _person.PartnerID))
            {
              if (_person.Geburtsdatum_DateTime != null)
                m_vorgabeGeaendert.Add(_person.PartnerID, true);
            }

            // An updated birth date sets the flag for the customer, the partner, or the first or
            // second child by position in GetKinderZuPerson(VN_ID), counting from 1.
            if (efi.IstAktualisiert())
            {
              if (_person.PartnerID == kunde.PartnerID)
              {
                gebDatVNGeaendert = true;
              }
              else if (_person.PartnerID == partner.PartnerID)
              {
                gebDatPartnerGeaendert = true;
              }
              else
              {
                var kinderListe = Daten.GetKinderZuPerson(VN_ID).ToList();
                if (kinderListe.Any())
                {
                  int personenCount = 1;
                  foreach (var kind in kinderListe)
                  {
                    if (kind.PartnerID == _person.PartnerID)
                    {
                      if (personenCount == 1)
                      {
                        gebDatK1Geaendert = true;
                      }
                      if (personenCount == 2)
                      {
                        gebDatK2Geaendert = true;
                      }
                    }
                    personenCount++;
                  }
                }
              }
            }

            // A customer under 18 on the first of next month is taken out of cover: the mode
            // becomes PFL_01, the product is deleted and the customer is marked as not insured.
            if (_person.PartnerID == kunde.PartnerID)
            {
              if (_person.Geburtsdatum_DateTime != null)
              {
                var naMonat = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                // Age is measured on the first of next month, not today.
                if (BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, naMonat) < 18)
                {
                  // Kunde ist minderjährig -> komplett aussortieren
                  TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.PFL_01;
                  LoescheKrankenProduktFuerPerson(_person);
                  SetPersonVersichernJN(false, _person);
                  if (AnzahlKinder == 0)
                  {
                    SetAnzahlKinder(1);
                    var kinder = new List<BT_Partner>();
                    if (PartnerListe != null)
                    {
                      // If there were no children, one child is added. Every person with a child,
                      // foster-child or step-child relation to the policyholder then gets the
                      // customer's birth date and gender.
                      kinder.AddRange(PartnerListe.Where(_x => _x.Partnerbeziehung.Any(_y => _y.PartnerID.Equals(VN_ID) && _y.Art != null && (

                        _y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 ||
                        _y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 ||
                        _y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04))));
                    }

                    if (kinder != null && kinder.Count > 0)
                    {
                      foreach (var kind in kinder.Select(_kind => _kind as BT_Person))
                      {
                        kind.SetGeburtsdatum(_person.Geburtsdatum_Datum);
                        kind.Geschlecht = _person.Geschlecht;
                      }
                    }
                  }
                }
              }
            }
          }
          else if (efi.Schluessel.StartsWith("Geschlecht"))
          {
            _person.SetGeschlecht(BT_DMSchnittstelleErweiterungen.WertText(efi));
          }
          else if (efi.Schluessel.StartsWith("BedarfBundesland"))
          {
            SetWertBedarfBundesland(efi, _person);
          }
          else
          {
            switch (efi.Schluessel)
            {
              // Sets whether the customer is insured and updates PartnerVersichernOffenlassen.
              case "KundeVersichern":
                // Kunde versichern
                var besser = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                SetPersonVersichernJN(besser, _person);

                if (efi.IstAktualisiert())
                {
                  // The "leave partner open" flag is set only when this field was just changed to
                  // no and there is neither a partner nor a child; a yes or any child clears it
                  // below.
                  if (besser == false && getPartner() == null && AnzahlKinder == 0)
                  {
                    PartnerVersichernOffenlassen = true;
                  }
                }
                if (besser == true || AnzahlKinder > 0)
                  PartnerVersichernOffenlassen = false;

                break;
              // The profession text is stored, then its key is derived from it.
              case "BerufVNA":
              case "BerufVN":
                // Beruf

                var berufswert = BT_DMSchnittstelleErweiterungen.WertText(efi);
                _person.SetKVBeruf(berufswert);
                SetKVBerufsschluessel(_person);
                break;
              // The start date goes to the first sale product and then only to the first care
              // product of TAA.
              case "VersBeginn":
                // Versicherungsbeginn

                var vb = BT_DMSchnittstelleErweiterungen.WertDatum(efi);
                var vert = TAA.Verkaufsprodukt.FirstOrDefault();
                if (vert != null)
                  vert.SetBeginn(vb);

                var pv = TAA.GetKrankenProdukte().FirstOrDefault();

                if (pv == null)
                  break;
                pv.SetBeginn(vb);
                break;
              // The payment mode is applied to all care products at once.
              case "Zahlweise":
                // Zahlweise

                var zahlweise = BT_DMSchnittstelleErweiterungen.WertText(efi);
                SetZahlweiseAlleKrankenProdukte(zahlweise);

                break;
              // The income is stored together with the aid income limit for the person's federal
              // state.
              case "EinkommenBeihilfe":
                // Einkommen

                var bl = _person.GetBundesland();
                BT_EinkommenInfo.FuelleBipro(_person, BT_DMSchnittstelleErweiterungen.WertText(efi), BT_KrankenBasis.GetEinkommensgrenzeBundeslandBeihilfe(bl, GetVerbeamtungVorStichtagFuerBeihilfe(_person), false, false, false));
                break;
              // Applied only for a non-null value and existing employment data; Besoldungsdaten is
              // created when missing.
              case "Restdienstzeit":

                var restdienstzeit = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                //Restdienstzeit kleiner als zweieinhalb Jahre
                if (restdienstzeit != null && _person.Berufstaetigkeit != null)
                {
                  if (_person.Berufstaetigkeit.Besoldungsdaten == null)
                  {
                    _person.Berufstaetigkeit.Besoldungsdaten = new BT_Besoldungsdaten()
                      {
                        RestdienstzeitKleinerZweiEinhalbJahre = BT_DMSchnittstelleErweiterungen.WertBool(efi)
                      };
                  }
                  else
                  {
                    _person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                  }
                }
                break;

              case "GruppeTarifKunde":
              case "GruppeTarifKundeA":
                SetProduktErfassungsfelderTarifKundePTF(_person, efi);
                break;
              case "GruppePartner":
                SetProduktErfassungsfelderTarifKundePTF(_person, efi);
                break;
              // The PT rate is written to this person's product. If there is no product, the call
              // throws and the catch ends the loop.
              case "PflegeTagegeldPTWert":
                HoleKrankenProdukt(_person).SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efi), BT_Tarif.KV_TARIFE.PT.ToString());
                break;
              // Any other key writes to the policyholder's product.
              default:
                var kp = HoleKrankenProdukt(VN_ID);
                SetWertProdukt(efi, kp);
                break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.L_0, "Fehler in SetProduktErfassungsfelder: " + ex.Message));
      }
    }

    /// <summary>
    /// wird von den Setter-Funktionen aufgerufen, wenn man Produktdaten von der Erfassung ändert
    /// </summary>
    /// <param name="person"></param>
    /// <param name="tabGruppeEfi"></param>
    private void SetProduktErfassungsfelderTarifKundePTF(BT_Person person, BT_ErfassungsfeldInfo tabGruppeEfi)
    {
      // Two passes: every child is first applied to the product and the person, then the PTF1 to
      // PTF3 rate fields are written to the product again. The second pass is skipped for a null
      // product.
      var kp = HoleKrankenProdukt(person);

      foreach (var efi in tabGruppeEfi.KindInfos)
      {
        SetWertProdukt(efi, kp);
        SetWertPerson(efi, person);
      }
      if (kp != null)
      {
        var pflege1 = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
        var pflege2 = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
        var pflege3 = kp.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

        // Each rate is rewritten only while its blocking message is absent:
        // GesamtSummeFaelschlicherweiseGesetzt for PTF1, PTF2_Keine_PTF1 for PTF2 and
        // PTF3_Keine_PTF1 for PTF3.
        foreach (var efi in tabGruppeEfi.KindInfos)
        {
          if (efi.Schluessel == "PflegeTagegeldPTFWert1")
          {
            if (Meldungen.All(meldung => meldung.Identifikationsnummer != BT_Kranken.BT_MeldungsID.GesamtSummeFaelschlicherweiseGesetzt.ToString()))
            {
              pflege1 = BT_DMSchnittstelleErweiterungen.WertZahl(efi) ?? 0;
              kp.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efi), BT_Tarif.KV_TARIFE.PTF1.ToString());
            }

          }
          if (efi.Schluessel == "PflegeTagegeldPTFWert2")
          {
            if (Meldungen.All(meldung => meldung.Identifikationsnummer != BT_Kranken.BT_MeldungsID.PTF2_Keine_PTF1.ToString()))
            {
              pflege2 = BT_DMSchnittstelleErweiterungen.WertZahl(efi) ?? 0;
              kp.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efi), BT_Tarif.KV_TARIFE.PTF2.ToString());
            }
          }
          if (efi.Schluessel == "PflegeTagegeldPTFWert3")
          {
            if (Meldungen.All(meldung => meldung.Identifikationsnummer != BT_Kranken.BT_MeldungsID.PTF3_Keine_PTF1.ToString()))
            {
              pflege3 = BT_DMSchnittstelleErweiterungen.WertZahl(efi) ?? 0;
              kp.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efi), BT_Tarif.KV_TARIFE.PTF3.ToString());
            }
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Falls back to the customer when VN_ID is empty, then runs the base before this class's own
    /// cases.
    /// </summary>
    public override void SetWert(List<BT_ErfassungsfeldInfo> _liste)
    {
      if (String.IsNullOrWhiteSpace(VN_ID))
        VN_ID = getKunde().PartnerID;

      // Vererbung aufrufen.
      base.SetWert(_liste);

      // Application groups are passed to SetWertAntrag; the offer groups only possibly switch the
      // mode.
      foreach (var efi in _liste)
      {
        switch (efi.Schluessel)
        {
          case "Antrag":
          case "Gesundheit":
          case "Abschluss":
            SetWertAntrag(efi.KindInfos);
            break;
          case "Produkt":
          case "AngebotAngebotPlus":
            // Outside AngebotPlus, an updated "ButtonWeitereEingaben" sets the mode to PFL_01.
            if (!TAA.IstAngebotPlus() )
            {
              // Antrag starten ohne Berechnung
              if (_liste.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben") != null)
              {
                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.PFL_01;
              }
            }
            break;
        }
      }
      // A BT_BasisOF built over the same data then applies the whole list again.
      var basisOF = new BT_BasisOF(Daten);
      basisOF.SetWert(_liste);
    }

    /// <summary>
    /// With _antrag true, marks an offer switch and selects all documents before applying the
    /// values.
    /// </summary>
    public void SetWert(List<BT_ErfassungsfeldInfo> _liste, bool _antrag)
    {
      if (_antrag)
      {
        m_wechselAngebot = true;
        Daten.Dokumentenauswahl = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_UmfangAusgabe.ALLE.ToString();
      }

      SetWert(_liste);

      // After a switch, a first sale product without products leaves a correction field in
      // m_fehler.
      if ((m_wechselAngebot == true) && (Verkaufsproduktlist[0].Produkt.Count == 0))
      {
        var fehler = BT_ErfassungsfeldFabrik.InfoKorrektur("Keine zu versichernde Person angegeben");
        m_fehler = fehler;
      }
    }

    /// <summary>
    /// Adds a BT_Partnerdaten with the count when the person has none, otherwise updates the first
    /// one; a null person does nothing.
    /// </summary>
    private void SetBeruecksichtigungsfaehigeKinder(BT_Person _person, int? _anzahl)
    {
      if (_person == null)
        return;
      if (!_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
      {
        _person.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten() { AnzahlBeruecksichtigungsfaehigerKinder = _anzahl });
        return;
      }

      var partner = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();

      if (partner != null)
        partner.AnzahlBeruecksichtigungsfaehigerKinder = _anzahl;
    }

    #endregion SetWerte() Angebotsteil und Eingabewerte in den Rechner

    #region Xml-Schreib-Methode

    /// <summary>
    /// Runs Aufraeumen first only when asked to, then writes through the base.
    /// </summary>
    public bool XmlSchreiben(String _dateiname, bool _aufraeumen)
    {
      if (_aufraeumen)
      {
        Aufraeumen();
      }

      return base.XmlSchreiben(_dateiname);
    }

    /// <summary>
    /// Ziel ist es, im XML keine Merkmale zu hinterlassen, die im realen Antrag nicht auftauchen,
    /// die also irgendwie zur Inkonsistenz mit dem Produkt oder Programmaufbau führen.
    /// </summary>
    protected void Aufraeumen()
    {

      // alles raus, wenn nichts gesetzt ist
      var produktZeugs = Verkaufsproduktlist.OfType<BT_Verkaufsprodukt>();
      // Removes each care product that has no tariff or whose first insured person lacks the care
      // wish. ToList takes a copy, so removing from pz.Produkt does not disturb the loop.
      foreach (var pz in produktZeugs)
      {
        foreach (var prod in pz.Produkt.OfType<BT_KrankenProdukt>().ToList().Where(p => !p.Elementarprodukt.OfType<BT_Tarif>().Any() || GetAbsicherungGewuenscht(p.VersichertePerson.FirstOrDefault(), BT_ST_Versorgungsart.PFL_019) == false))
        {
          pz.Produkt.Remove(prod);
        }
      }
    }
    #endregion Xml-Schreib-Methode

    #region Beratungsergebniserfassung

    /// <summary>
    /// Returns the label for a person id: policyholder, partner, or a child by name. A child
    /// without a name gets "n. Kind" with the birth date, or just "n. Kind", where n counts from 1
    /// in GetKinderZuPerson order. An unknown id gives an empty string.
    /// </summary>
    private string ErzeugeTextExpanderBeratungsergebnis(string _persid)
    {
      BT_Person partner = getPartner();

      if (_persid == VN_ID)
        return "Versicherungsnehmer";
      if (partner != null && _persid == partner.PartnerID)
        return "Partner";
      var kindListe = Daten.GetKinderZuPerson(VN_ID);
      var kindZaehler = 1;
      foreach (var kind in kindListe)
      {
        if (kind.PartnerID == _persid)
        {
          if (!String.IsNullOrEmpty(kind.Name) || !string.IsNullOrEmpty(kind.Vorname))
          {
            return "Kind: " + kind.NamensString(false);
          }
          if (kind.Geburtsdatum_DateTime != null)
          {
            return kindZaehler + ". Kind         " + "Geb.: " + kind.Geburtsdatum_DateTime.Value.ToShortDateString();
          }
          return kindZaehler + ". Kind";
        }
        kindZaehler++;
      }
      return string.Empty;
    }

    #region GetBeratungsergebnisErfassungsfelder

    /// <summary>
    /// An empty label breaks into the debugger only when one is attached.
    /// </summary>
    protected override BT_ErfassungsfeldInfo GetBeratungsergebnisErfassungsfelder(string _persid)
    {
      var s = ErzeugeTextExpanderBeratungsergebnis(_persid);

      if (string.IsNullOrEmpty(s) && Debugger.IsAttached)
      {
        Debugger.Break();
      }

      // The group key is "GruppeBeratungsergebnis" plus the id without hyphens, so "a-b-c" becomes
      // "GruppeBeratungsergebnisabc". The label follows "Beratungsergebnis" with no separator.
      var result = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBeratungsergebnis" + _persid.Replace("-", string.Empty), "Beratungsergebnis" + s);
      result.AddDatenPaar("Person", _persid);


      // Fields follow in this order: the display-only chosen cover from EmpfehlungsText, the
      // justification, the care advice fields and the against-recommendation field.
      result.Add(new BT_ErfassungsfeldInfo<string>()
      {
        Schluessel = "BeratungEmpfohleneAbsicherung",
        AnzeigeText = "Gewählte Absicherung",
        Uid = "BeratungEmpfohleneAbsicherung",
        Kennzeichen = BT_Kennzeichen.NurAnzeige | BT_Kennzeichen.AnzeigeFett,
        Wert = EmpfehlungsText(_persid, true)
      });

      var person = PersonenListe.FirstOrDefault(_person => _person.PartnerID == _persid);

      var begruendung = BT_KrankenEfiFactory.BegruendungDerAbsicherungEfi;
      begruendung.AddTo(result, person, GetWertBeratungObj, begruendung.StandardWert, SetWertBeratungObj);

      AddPflegeBeratungEfis(result, person);

      var entgegen = BT_KrankenEfiFactory.EntgegenEmpfehlungEfi;
      entgegen.AddTo(result, person, GetWertBeratungObj, entgegen.StandardWert, SetWertBeratungObj);
      return result;
    }
    #endregion GetBeratungsergebnisErfassungsfelder
    #endregion
  }

}
