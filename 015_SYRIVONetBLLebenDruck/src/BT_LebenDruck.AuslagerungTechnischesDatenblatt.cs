/*
 * Builds the technical data sheet for an outsourced pension commitment by appending print blocks
 * (BT_DruckInfo and BT_DruckInfoErweitert) to m_variantenListe, each with named variables filled
 * as formatted strings. The path splits throughout on whether the product is a balance-sheet fund
 * (IstTaldazaBilanzfoermig): that case prints its own tariff, instalment and closing-signature
 * blocks, while the other cases call the shared helper methods for standard,
 * supplementary-insurance and contribution blocks. The blocks are grouped: a block with
 * ErsterBausteinInGruppe opens a group, and LetzterBausteinInGruppe is later set on whatever entry
 * is last in the list at that moment. Because of this, the order of the Add calls and helper calls
 * must be kept. The footer block info, built once, is passed to most helpers and attached as
 * FussBaustein to the Fachbaustein and the closing block.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
  using System.Collections.Generic;
  using System.Linq;
  using SYRIVO.Net.BL.BasisDruck;
  using SYRIVO.Net.BL.LebenBasis;
  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Bipro.Tarifierung;
  using SYRIVO.Net.DM.Druck;
  using SYRIVO.Net.DM.Zendelio.Leben;

  /// <summary>
  /// Klasse für die technische Datenblätter
  /// </summary>
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    /// <summary>
    /// Zusammenbauen des technischen Datenblattes
    /// </summary>
    public void AuslagerungTechnischesDatenblatt()
    {
      // antrag is null when TAA is not a BT_Antrag; it is read only for the balance-sheet closing
      // block, which then prints empty place and date fields.
      var antrag = TAA as BT_Antrag;

      var batAblieferung = new List<BT_DruckVarWert>();

      var _zusage = _hvProd.BAV.Zusage;
      // FirstOrDefault yields null when no employer is found for the insured person's partner ID;
      // the value is passed unchanged to AusgebenBausteinBT000_100_A4_6.
      var arbeitgeber = TAA.GetArbeitgeber(insuredPerson.PartnerID).FirstOrDefault();
      // The balance-sheet fund is resolved only for balance-sheet funds and is null otherwise. It
      // is dereferenced only inside branches guarded by IstTaldazaBilanzfoermig.
      var fonds = _hvProd.IstTaldazaBilanzfoermig() ? _hvProd.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig : null;
      // The footer block is built once here and reused by every later helper call and block that
      // takes a footer, so all of them share the same instance.
      var info = LiefereBaustein_BT000_100_A001(_hvProd);

      // Logos are appended before any other block, so they come first in m_variantenListe.
      AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler);

      // 100 als Anhang des Vordrucks ganz nach oben
      LiefereBaustein_BT000_100_A002(_hvProd);
      // The cover attachment block; only its BT000_100_Z78 title depends on the product type.
      BT_DruckInfoErweitert anvk = new BT_DruckInfoErweitert("0_100ANVK")
      {
        VariantenNrInReport = 31,
        ElmevexName = "BT_Leben_G.elmevex",
        ZusatzInfo = BT_BausteinZusatzInfo.Anhang,
      };

      // The else branch covers every product that is not insurance-form, balance-sheet funds
      // included.
      if (_hvProd.IstTaldazaVersicherungsfoermig())
      {
        anvk.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z78", "Antrag Rückdeckungsversicherung\nTechnische Datenerfassung"));
      }
      else 
      {
        anvk.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z78", "Anmeldung der Versorgungsberechtigten"));
      }

      // "Wo" gets the same fixed text in both branches.
      anvk.VariablenListe.Add(new BT_DruckVarWert("Wo", "bei der Beispiel Versorgungskasse, Musterweg 1, 12345 Musterstadt"));

      m_variantenListe.Add(anvk);

      // A heading block built from template 0_100A003 that opens a group; the same template is
      // reused further down with other UebPersDat texts.
      BT_DruckInfo dif = new BT_DruckInfo("0_100A003")
      {
        VariantenNrInReport = 3,
        Abstand = BT_BausteinAbstand.Klein,
        AnGruppeAnhaengen = true,
        ErsterBausteinInGruppe = true
      };

      dif.VariablenListe.Add(new BT_DruckVarWert("UebPersDat", "Vetragspartner"));
      m_variantenListe.Add(dif);

      AusgebenBausteinBT000_100_A4_6(arbeitgeber, info);
      AnhaengenBausteinBT000_100_A20(_hvProd, info, false);
      LiefereBausteinBT000_100_A003a(_hvProd, info);

      // Baustein 5 -------------------------------------------------------------------

      dif = new BT_DruckInfo("0_A19.1")
      {
        VariantenNrInReport = 280,
        Abstand = BT_BausteinAbstand.Klein
      };

      // The date comes from the outsourcing's transfer date for balance-sheet funds and from the
      // main product's start date otherwise; it is reused later as Stichtag in the 3_100A3.x
      // block.
      var uebertragung = _hvProd.IstTaldazaBilanzfoermig() ? _zusage.Auslagerung.GetUebertragungstermin() : _elProdHv.Beginn_DateTime;

      // A missing date is written under the separate variable name BeginnF, so Beginn itself stays
      // unset in that case.
      if (uebertragung.HasValue)
      {
        dif.VariablenListe.Add(new BT_DruckVarWert("Beginn", uebertragung.Value.ToString("dd.MM.yyyy")));
      }
      else
      {
        dif.VariablenListe.Add(new BT_DruckVarWert("BeginnF", "<nicht vorhanden>"));
      }

      // Der kalkulatorische Zins:
      // Bei der Auslagerung-fondsfinanziert kommt er als Fondsanteile.
      string kalkulatorischerZins = "";

      // Bei der Auslagerung-rückgedeckt-versicherungsfinanziert kommt er aus dem Rechnungszins
      // Das kommt aus der HV (1. Rechnungszins)
      if (_zusage != null && _zusage.Auslagerung != null && _zusage.Auslagerung.FinanzierungTaldaza != null)
      {
        // The fund-financed reinsured case is decided by AuslagerungTaldaza before the investment
        // strategy is looked at. Its rate always comes from the balance-sheet fund's
        // Kalkulationszins, even if Kapitalanlagestrategie names another strategy.
        if(_zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.rueckgedeckt_fondsfinanziert)
        {
          // anrop-kalkulatorischer-zins ist ein sehr eigenes fremdsystem beinhaltendes Feld.
          // Daher wird in diesem Fall der Zins aus dem TaldazaBilanzFormig angeliefert.
          kalkulatorischerZins = string.Concat((_zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Kalkulationszins ?? 0m).ToString("N2"), " %");
        }
        else
        {
          // Strategies not listed here leave kalkulatorischerZins as an empty string. It also
          // stays empty when Zusage, Auslagerung or FinanzierungTaldaza is null. N2 follows the
          // current culture, so a rate of 0.9 prints as "0,90 %" under German settings.
          switch (_zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie)
          {
            case BT_ST_Anlagestrategie.versicherungsfinanziert:
              // A null total rate from Gesamtzins is printed as 0.
              var zins = this.Gesamtzins();
              kalkulatorischerZins = string.Concat((zins ?? 0m).ToString("N2"), " %");
              break;

            case BT_ST_Anlagestrategie.rueckgedeckt_versicherungsfinanziert:
            case BT_ST_Anlagestrategie.rueckgedeckt_verrenten:
              // The rate is the Rechnungszins of the main insurance; a null rate prints as "0,00
              // %" under German settings.
              var rechnungszins = _hvProd.GetHauptVersicherung().Rechnungszins;
              kalkulatorischerZins = string.Concat((rechnungszins ?? 0m).ToString("N2"), " %");
              break;

            case BT_ST_Anlagestrategie.fondsfinanziert:
            case BT_ST_Anlagestrategie.rueckgedeckt_fondsfinanziert:
            case BT_ST_Anlagestrategie.anrop_chance:
            case BT_ST_Anlagestrategie.anrop_wertsicherer:
              // ProzentsatzFondsanteile already returns the formatted text, so no " %" is appended
              // here.
              kalkulatorischerZins = ProzentsatzFondsanteile(_hvProd, _elProdHv.GetSzenario());
              break;
          }
        }
      }

      // Zurückgedeckt (bzinVu+zuordnung=Aktv+@bzinANn@)
      dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z75", this.LiefereVariableBT000_100_Z75(_hvProd)));

      // Beitragszusage (bzinZusage+@bzinANn@)
      dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z76", this.LiefereVariableBT000_100_Z76(_hvProd)));

      // KalkZins is added even when the rate is empty, so the variable is always present on this
      // block.
      dif.VariablenListe.Add(new BT_DruckVarWert("KalkZins", kalkulatorischerZins));

      // dif is reassigned several times below, so each block has to be added to the list before
      // the variable is reused.
      m_variantenListe.Add(dif);

      //  Nummer und Name des Durchführungsweges [A18]

      AnhaengenBausteinBT000_100_A18(_hvProd, info, true);



      // Anhang 3a
      dif = new BT_DruckInfo("0_100A003")
      {
        VariantenNrInReport = 3,
        Abstand = BT_BausteinAbstand.Klein,
        AnGruppeAnhaengen = true,
        ErsterBausteinInGruppe = true
      };
      // Opens group 3a, closed after the insured and co-insured person blocks by marking the last
      // list entry.
      dif.VariablenListe.Add(new BT_DruckVarWert("UebPersDat", "Aufstellung der anzumeldenden Versorgungsberechtigten"));
      m_variantenListe.Add(dif);

      // Baustein [A4]
      AusgebenBausteinBT000_100_A4_7(insuredPerson, false, info, _hvProd, 1);

      // Baustein [A4f]
      this.AusgebenBausteinBT000_100_A4f(mitversicherterPerson, info, 2);
      
      // Ende Gruppe 3a
      m_variantenListe.Last().LetzterBausteinInGruppe = true;

     
      // Baustein A6          4. FackBaustein

      var fb = new BT_DruckInfoErweitert("0_100A004")
      {
        VariantenNrInReport = 4,
        ErsterBausteinInGruppe = true,
        AnGruppeAnhaengen = true,
        FussBaustein = info,
        ZusatzInfo = BT_BausteinZusatzInfo.Fachbaustein
      };

      fb.AddDeleteZeile(1, 1);
      // Opens group 4 with the Fachbaustein that carries the footer block.
      m_variantenListe.Add(fb);

      // For balance-sheet funds the block variant depends on whether a reinsurance policy exists:
      // 3_100A3.4 (4003) with one, 3_100A3.5 (4004) without.
      if (_hvProd.IstTaldazaBilanzfoermig())
      {
        if (_hvProd.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung is not null)
        {
          dif = new BT_DruckInfo("3_100A3.4")
          {
            VariantenNrInReport = 4003,
            AnGruppeAnhaengen = true,
            Abstand = BT_BausteinAbstand.KeinAbstand,
          };
        }
        else
        {
          dif = new BT_DruckInfo("3_100A3.5")
          {
            VariantenNrInReport = 4004,
            AnGruppeAnhaengen = true,
            Abstand = BT_BausteinAbstand.KeinAbstand,
          };
        }

        // Only Tarif, Stichtag and Beitrag carry data; the other variables of this block are added
        // with empty strings.
        dif.VariablenListe.Add(new BT_DruckVarWert("Tarif", base.HVTarifBez(_hvProd)));
        dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z68", ""));
        dif.VariablenListe.Add(new BT_DruckVarWert("Rueck", ""));
        dif.VariablenListe.Add(new BT_DruckVarWert("Status", ""));
        dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z67", ""));

        if (uebertragung.HasValue)
        {
          dif.VariablenListe.Add(new BT_DruckVarWert("Stichtag", uebertragung.Value.ToString("dd.MM.yyyy")));
        }
        else
        {
          dif.VariablenListe.Add(new BT_DruckVarWert("Stichtag", "<nicht vorhanden>"));
        }

        // Beitrag is filled only when a reinsurance policy exists. It then reads AnrechenbarerWert
        // followed by the amount, for example "… 150,00 EUR" for a Betrag of 150 under German
        // settings. Without a VerlaufsEintrag it stays empty.
        if (_hvProd.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung is null)
        {
          dif.VariablenListe.Add(new BT_DruckVarWert("Beitrag", ""));
        }
        else 
        {
          BT_Rueckdeckungsversicherung npfrv = _hvProd.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung;
          string rueckdeckungsbeitrag = "";

          if (npfrv != null && npfrv.VerlaufsEintrag != null)
          {
            rueckdeckungsbeitrag = npfrv.AnrechenbarerWert + " " + (npfrv.VerlaufsEintrag.Betrag ?? 0m).ToString("N2") + " EUR";
          }

          dif.VariablenListe.Add(new BT_DruckVarWert("Beitrag", rueckdeckungsbeitrag));
        }
        
        dif.VariablenListe.Add(new BT_DruckVarWert("Wert", ""));
        dif.VariablenListe.Add(new BT_DruckVarWert("Ablauf", ""));
        
        dif.VariablenListe.Add(new BT_DruckVarWert("Termin1", ""));
        dif.VariablenListe.Add(new BT_DruckVarWert("Termin2", ""));
        
        m_variantenListe.Add(dif);
      }
      else
      {
        // Outside balance-sheet funds, the standard A3 block is produced by the shared helper.
        LiefereBausteinBT003_100_A3(_hvProd, info, true, true);
      }

      // Ende Gruppe 4
      m_variantenListe.Last().LetzterBausteinInGruppe = true;

      // Supplementary insurances and the A9 block are produced only outside balance-sheet funds.
      if (!_hvProd.IstTaldazaBilanzfoermig())
      {
        // Baustein [A9]
        AnhaengenBausteinBT000_100_AZVS1(_hvProd, info, true);      // 5. Zusatzversicherungen
        AnhaengenZusatzversicherungen(_hvProd, info);               // 5b. Zusatzversicherungen
        AnhaengenBausteinBT000_100_A9(TAA, _hvProd, info, _todProd, true);
      }
      
      // - Produktbausteine von Haupt- und evtl. Zusatzversicherungen
      
      // Baustein A10
      AnhaengenBausteinBT000_100_A005(TAA, _hvProd, info, true);
      // A005 is appended for all products, while A10 is skipped for balance-sheet funds.
      if (!_hvProd.IstTaldazaBilanzfoermig())
      { 
        AnhaengenBausteinBT000_100_A10(_hvProd, info, true);
      }
      

      // Anhang 6a
      dif = new BT_DruckInfo("0_100A003")
      {
        VariantenNrInReport = 3,
        Abstand = BT_BausteinAbstand.Klein,
        AnGruppeAnhaengen = true,
        ErsterBausteinInGruppe = true
      };
      // Opens group 5 (contribution payment), which is closed after the payment rows below.
      dif.VariablenListe.Add(new BT_DruckVarWert("UebPersDat", "Beitragszahlung"));
      m_variantenListe.Add(dif);

      // Baustein A15  Zahlungsweise der Beiträge
      if (_hvProd.IstTaldazaBilanzfoermig())
      {
        // A missing Ratenzahlung or a null Anzahl counts as 0, which means a single payment.
        int raten = 0;
        if (fonds.Ratenzahlung != null)
        {
          raten = fonds.Ratenzahlung.Anzahl ?? 0;
        }

        // raten chooses three things: the header variant (0_B6.5a/922 for 0, 0_B6.4a/920
        // otherwise), the Z72 text and the Z73 yes/no. For example, 3 gives 0_B6.4a, "3 Raten",
        // "ja" and then three instalment rows.
        if (raten == 0)
        {
          dif = new BT_DruckInfo("0_B6.5a")
          {
            VariantenNrInReport = 922,
            Abstand = BT_BausteinAbstand.Klein,
            AnGruppeAnhaengen = true,
          };
        }
        else
        {
          dif = new BT_DruckInfo("0_B6.4a")
          {
            VariantenNrInReport = 920,
            Abstand = BT_BausteinAbstand.Klein,
            AnGruppeAnhaengen = true,
          };
        }

        if (raten == 0)
        {
          dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z72", "einmalig"));
        }
        else
        {
          dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z72", raten + " Raten"));
        }

        if (raten == 0)
        {
          dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z73", "nein"));
        }
        else
        {
          dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z73", "ja"));
        }

        m_variantenListe.Add(dif);

        if (raten > 0)
        {
          // One grey row per instalment. Row i is dated i years after the product start, so the
          // first row carries the start date itself and the second the date one year later.
          for (int i = 0; i < raten; i++)
          {
            dif = new BT_DruckInfo("0_B6.4b")
            {
              VariantenNrInReport = 921,
              Abstand = BT_BausteinAbstand.Grau,
              AnGruppeAnhaengen = true,
            };
            dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z74", "Beitrag pro Rate"));

            if (_elProdHv.Beginn_DateTime.HasValue)
            {
              dif.VariablenListe.Add(new BT_DruckVarWert("Datum", _elProdHv.Beginn_DateTime.Value.AddYears(i).ToString("dd.MM.yyyy")));
            }
            else
            {
              dif.VariablenListe.Add(new BT_DruckVarWert("Datum", ""));
            }

            // Row i takes the i-th gross contribution. If Bruttobeitrag has fewer entries than
            // raten, the remaining rows print "0,00".
            if (fonds.TaldazaErgebnis != null && fonds.TaldazaErgebnis.Bruttobeitrag != null && fonds.TaldazaErgebnis.Bruttobeitrag.Count > i)
            {
              dif.VariablenListe.Add(new BT_DruckVarWert("Rate", (fonds.TaldazaErgebnis.Bruttobeitrag.ElementAt(i) ?? 0m).ToString("N2")));
            }
            else
            {
              dif.VariablenListe.Add(new BT_DruckVarWert("Rate", "0,00"));
            }

            // Instalment rows get only the percent sign, without a number.
            dif.VariablenListe.Add(new BT_DruckVarWert("Proz", " %"));

            m_variantenListe.Add(dif);
          }
        }
        else
        {
          // In the single-payment case there is one grey row for the initial contribution, dated
          // at the product start.
          dif = new BT_DruckInfo("0_B6.5b")
          {
            VariantenNrInReport = 923,
            Abstand = BT_BausteinAbstand.Grau,
            AnGruppeAnhaengen = true,
          };

          dif.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z74", "Einlösebeitrag"));

          if (_elProdHv.Beginn_DateTime.HasValue)
          {
            dif.VariablenListe.Add(new BT_DruckVarWert("Datum", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
          }
          else
          {
            dif.VariablenListe.Add(new BT_DruckVarWert("Datum", ""));
          }

          decimal? betrag = null;

          if (_hvProd.IstTaldazaBilanzfoermig())
          {
            // The property pattern matches only when the outsourcing, its financing and the
            // balance-sheet fund are all present and TaldazaErgebnis is not null; it binds the
            // fund to npfund.
            if(_hvProd.GetAuslagerung() is { FinanzierungTaldaza: { TaldazaBilanzfoermig: { TaldazaErgebnis: not null } npfund } })
            {   
              var npfer = npfund.TaldazaErgebnis;
              if(npfer != null)
              {
                // The first gross contribution is used; a null or empty Bruttobeitrag leaves
                // betrag null, which prints as "0,00".
                betrag = npfer.Bruttobeitrag?.FirstOrDefault();
              }
            }
          }
          else if(_hvProd.IstTaldazaVersicherungsfoermig())
          {
            var beitrag = _hvProd.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
            
            if (beitrag != null)
            {
              betrag = beitrag.Betrag;
            }
          }

          // Proz is " 100 %" here, because the one payment covers the whole contribution.
          dif.VariablenListe.Add(new BT_DruckVarWert("Rate", (betrag ?? 0m).ToString("N2")));
          dif.VariablenListe.Add(new BT_DruckVarWert("Proz", " 100 %"));
          m_variantenListe.Add(dif);
        }
      }
      else
      {
        // Outside balance-sheet funds, a single grey block shows the employer's reinsurance
        // contribution.
        dif = new BT_DruckInfo("0_100B6.3")
        {
          VariantenNrInReport = 372,
          Abstand = BT_BausteinAbstand.Grau,
          AnGruppeAnhaengen = true,
        };

        batAblieferung = new List<BT_DruckVarWert>();
        // Only a positive contribution is printed, with " EUR" appended; zero or a negative value
        // gives an empty btrgAG.
        if (GetRdvBeitrag(_hvProd.GetAgBeitrag()) > 0)
        {
          batAblieferung.Add(new BT_DruckVarWert("btrgAG", GetRdvBeitrag(_hvProd.GetAgBeitrag()).ToString("N2") + " EUR"));
        }
        else
        {
          batAblieferung.Add(new BT_DruckVarWert("btrgAG", ""));
        }

        // Assigning the list replaces the block's VariablenListe as a whole instead of adding to
        // it.
        dif.VariablenListe = batAblieferung;

        m_variantenListe.Add(dif);
      }

      // Ende Gruppe 5
      m_variantenListe.Last().LetzterBausteinInGruppe = true;


      // The 346 block without variables is added only outside balance-sheet funds.
      if (!_hvProd.IstTaldazaBilanzfoermig())
      {
        dif = new BT_DruckInfo("_100B2.a3")
        {
          VariantenNrInReport = 346,
          Abstand = BT_BausteinAbstand.Klein,
        };

        m_variantenListe.Add(dif);
      }
      

      // Baustein[B4]
      if (!_hvProd.IstTaldazaBilanzfoermig())
      {
        // B4 is produced only outside balance-sheet funds.
        AusgebenBausteinBT000_100_B4(_hvProd, info);
      }

      // Only balance-sheet funds end with this Schluss block for the place and date of the
      // application.
      if (_hvProd.IstTaldazaBilanzfoermig())
      {
        dif = new BT_DruckInfo("0_D2.14")
        {
          VariantenNrInReport = 463,
          Abstand = BT_BausteinAbstand.Klein,
          ZusatzInfo = BT_BausteinZusatzInfo.Schluss
        };
        // FussBaustein is assigned only when a footer exists, otherwise the block keeps its
        // default.
        if (info != null)
        {
          dif.FussBaustein = info;
        }

        if (antrag != null)
        {
          // A blank place gives an empty value with FormularfeldBleiben set and FeldBreite 530.
          if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
          {
            dif.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", antrag.Antragsort));
          }
          else
          {
            dif.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", "")
            {
              FeldBreite = 530,
              FormularfeldBleiben = true,
            });
          }

          // A missing application date gives an empty value with FeldName
          // CA_Antrags_DatumUnterschrift, FormularfeldBleiben and FeldBreite 530.
          if (antrag.Antragsdatum_DateTime.HasValue)
          {
            dif.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
          }
          else
          {
            dif.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", "")
            {
              FormularfeldBleiben = true,
              FeldBreite = 530,
              FeldName = "CA_Antrags_DatumUnterschrift",
            });
          }
        }
        else
        {
          // Without an application, both place and date use the same empty-field settings as the
          // blank cases above.
          dif.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", "")
          {
            FeldBreite = 530,
            FormularfeldBleiben = true,
          });
          dif.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", "")
          {
            FormularfeldBleiben = true,
            FeldBreite = 530,
            FeldName = "CA_Antrags_DatumUnterschrift",
          });
        }

        // The closing block is the last entry added by this method.
        m_variantenListe.Add(dif);
      }
    }
  }
}
