/*
 * Builds the notes and explanation sections of a life-insurance print document for the BieneMaja
 * product cases. Each section is a sequence of print blocks (BT_DruckInfo) appended to
 * m_variantenListe, and every block added directly here is paired with one entry in
 * m_inhaltsverzeichnis, hidden entries included, so both lists grow in step. The order of calls is
 * the order of blocks in the printout. Which blocks appear depends on the product's type, its
 * tariff ending, its payment mode and the entry age of the insured or co-insured person. Besides
 * the product argument, the methods read the instance fields _hvProd, _elProdHv, _todProd,
 * insuredPerson and mitversicherterPerson.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    /// <summary>
    /// The C3 block comes from the product argument, while C6 is taken from the field _hvProd, so
    /// the output mixes the argument with the instance's main product.
    /// </summary>
    private void erlaeuterungSeiteBieneMajaRisiko(BT_Produkt _prod)
    {
      AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_prod, ref m_inhaltsverzeichnis);
      _prod.GetHauptVersicherung();
      AnhaengenBausteineC3(_prod, ref m_inhaltsverzeichnis);
      AnhaengenBausteinC6(_hvProd, ref m_inhaltsverzeichnis);
    }

    /// <summary>
    /// Builds the notes section for the asset-building case from the fields _hvProd and _elProdHv,
    /// ending with the tax notes and the trailing D blocks.
    /// </summary>
    private void hinweisSeiteBieneMajaVermoegensaufbau()
    {
      TarifEndung(_elProdHv, 2);

      // The opening block starts a new page, and Nummer1 = 1 numbers the section heading. The same
      // BT_Inhaltsverzeichnis object is attached to the block and added to the list.
      var druckInfo = new BT_DruckInfo("BT000D001")
      {
        VariantenNrInReport = 1,
        BausteinAufNeuerSeite = true,
        Inhaltsverzeichnis =
          new BT_Inhaltsverzeichnis
          {Inhalt = "Wichtige Hinweise", Nummer1 = 1, EintragAnzeigen = true},
        ElmevexName = "BT_Leben_D.elmevex"
      };
      m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
      m_variantenListe.Add(druckInfo);

      AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);
      AnhaengenBausteinD1(_hvProd, ref m_inhaltsverzeichnis);
      if (_elProdHv.IstJuniorSchutzBriefEinVersorger() || _elProdHv.IstJuniorSchutzBriefOhneVersorger())
      {
        // D3 is skipped only when the tariff ending is 1 and payment is monthly. For example,
        // ending 1 with any other payment mode still gets D3.
        if (TarifEndung(_elProdHv, 2) != 1 ||
            _elProdHv.GetZahlweise() != BT_ST_Zahlungsweise.Monatlich_8)
          LiefereBausteinBT003_D3(_hvProd, ref m_inhaltsverzeichnis);
      }
      LiefereBausteinBT003_D1(_hvProd, ref m_inhaltsverzeichnis);
      // The flexible call-off block stays on the current page with small spacing.
      if (AbrufphaseJn(_elProdHv))
      {
        druckInfo = new BT_DruckInfo("BT003D2.1")
        {
          VariantenNrInReport = 303,
          BausteinAufNeuerSeite = false,
          Abstand = BT_BausteinAbstand.Klein,
          Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
          {Inhalt = "Flexible Abrufphase", EintragAnzeigen = true}
        };
        m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);


        m_variantenListe.Add(druckInfo);
      }

      AnhaengenBausteinDBuz2(_hvProd, ref m_inhaltsverzeichnis);
      AnhaengenBausteinDBuz1(_hvProd, ref m_inhaltsverzeichnis);

      if (_elProdHv.IstJuniorSchutzBriefEinVersorger() || _elProdHv.IstJuniorSchutzBriefOhneVersorger())
      {
        // Opens a block group. Its TOC entry is a separate object, so druckInfo.Inhaltsverzeichnis
        // stays unset for this block.
        druckInfo = new BT_DruckInfo("B007D3.1a")
        {
          VariantenNrInReport = 700,
          ErsterBausteinInGruppe = true,
          AnGruppeAnhaengen = true
        };

        m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis
        {
          Inhalt = "Ergänzung des Versicherungsschutzes ohne erneute Gesundheitsprüfung",
          EintragAnzeigen = true
        });

        m_variantenListe.Add(druckInfo);

        // ek is the entry age of the person chosen below. erwerbsminderung becomes true when no
        // work-capacity cover on the main product is a pupil or student BU for that person.
        int? ek;
        var erwerbsminderung = false;
        // A tariff ending of 6 switches the relevant person from the insured person to the
        // co-insured person.
        if (TarifEndung(_elProdHv, 1) == 6)
        {
          ek = BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson);
          // Count() == 0 also holds when the product has no BT_ArbeitskraftAbsicherung at all, so
          // erwerbsminderung is then true.
          if (_hvProd.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_p => _p.IstSchuelerOderStudentBU(mitversicherterPerson)).Count() == 0)
          {
            erwerbsminderung = true;
          }
        }
        else
        {
          ek = BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson);
          if (_hvProd.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_p => _p.IstSchuelerOderStudentBU(insuredPerson)).Count() == 0)
          {
            erwerbsminderung = true;
          }
        }

        // ek is nullable: with no entry age the comparison is false, so B007D3a.1 is skipped, and
        // below !(ek < 8 && erwerbsminderung) is true, so B007D3.1b closes the group itself.
        if (ek < 8 && erwerbsminderung)
        {
          druckInfo = new BT_DruckInfo("B007D3a.1")
          {
            VariantenNrInReport = 705,
            AnGruppeAnhaengen = true,
            LetzterBausteinInGruppe = true,
            Abstand = BT_BausteinAbstand.Mittel
          };
          m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis
          {EintragAnzeigen = false});
          m_variantenListe.Add(druckInfo);
        }

        // Exactly one block closes the group opened by B007D3.1a: B007D3a.1 when it was added,
        // otherwise B007D3.1b.
        druckInfo = new BT_DruckInfo("B007D3.1b")
        {
          VariantenNrInReport = 701,
          Abstand = BT_BausteinAbstand.Mittel
        };
        if (!(ek < 8 && erwerbsminderung))
        {
          druckInfo.AnGruppeAnhaengen = true;
          druckInfo.LetzterBausteinInGruppe = true;
        }
        // The hidden entry keeps one TOC item per block without showing a heading.
        m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis {EintragAnzeigen = false});
        m_variantenListe.Add(druckInfo);

        // The .1c and .1d blocks follow after the group is closed and are not attached to it.
        druckInfo = new BT_DruckInfo("B007D3.1c")
        {
          VariantenNrInReport = 702,
          Abstand = BT_BausteinAbstand.Mittel
        };

        m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis {EintragAnzeigen = false});

        m_variantenListe.Add(druckInfo);

        druckInfo = new BT_DruckInfo("B007D3.1d")
        {
          VariantenNrInReport = 703,
          Abstand = BT_BausteinAbstand.Mittel
        };

        m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis {EintragAnzeigen = false});

        m_variantenListe.Add(druckInfo);
      }

      // Applies only to IbuS or SbuS products that carry at least one work-capacity cover.
      if (_elProdHv.IstIbuS() || _elProdHv.IstSbuS())
      {
        if (_hvProd.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any())
        {
          foreach (var x in new[] { 'a', 'b', 'c' })
          {
            // String plus char concatenates, so the loop yields B005D2.1a, B005D2.1b and
            // B005D2.1c, all with report variant 500.
            druckInfo = new BT_DruckInfo("B005D2.1" + x)
            {
              VariantenNrInReport = 500,
              Inhaltsverzeichnis =
                new BT_Inhaltsverzeichnis
                { Inhalt = "Umstellungs- und Erhöhungsoption zur Berufsunfähigkeitsabsicherung" }
            };
            // Only the "a" block shows the TOC heading. The "b" and "c" blocks repeat the same
            // text as hidden entries with medium spacing.
            if (x == 'a')
              druckInfo.Inhaltsverzeichnis.EintragAnzeigen = true;
            else
            {
              druckInfo.Abstand = BT_BausteinAbstand.Mittel;
              druckInfo.Inhaltsverzeichnis.EintragAnzeigen = false;
            }
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(druckInfo);

          }
        }
      }

      if (_elProdHv.IstJuniorSchutzBriefEinVersorger() || _elProdHv.IstJuniorSchutzBriefOhneVersorger())
      {
        // The lump-sum block for care need or serious illness is added for both junior protection
        // letter variants.
        druckInfo = new BT_DruckInfo("BT007D5.1")
        {
          VariantenNrInReport = 710,
          Inhaltsverzeichnis =
            new BT_Inhaltsverzeichnis
            {
              Inhalt =
                "Kapitalauszahlung bei Pflegebedürftigkeit oder schwerer Krankheit",
              EintragAnzeigen = true
            }
        };
        m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
        m_variantenListe.Add(druckInfo);
      }

      // Steuerrechtliche Hinweise
      druckInfo = new BT_DruckInfo("BT000D002")
      {
        VariantenNrInReport = 5,
        Inhaltsverzeichnis =
          new BT_Inhaltsverzeichnis { Inhalt = "Steuerrechtliche Hinweise", EintragAnzeigen = true }
      };
      m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
      m_variantenListe.Add(druckInfo);

      // The trailing blocks D4 to D10 are built from the elementary product _elProdHv, and D7 from
      // the main product _hvProd.
      AnhaengenBausteinD4(_elProdHv, ref m_inhaltsverzeichnis);
      AnhaengenBausteinD9(_elProdHv, ref m_inhaltsverzeichnis);
      AnhaengenBausteinD5(_elProdHv, ref m_inhaltsverzeichnis);
      AnhaengenBausteinD6(_elProdHv, ref m_inhaltsverzeichnis);
      AnhaengenBausteinD10(_elProdHv, ref m_inhaltsverzeichnis);
      AnhaengenBausteinD7(_hvProd, ref m_inhaltsverzeichnis);

    }

    /// <summary>
    /// Builds the notes section for the risk case of the providers, driven entirely by the main
    /// insurance of the argument except for the final D7 block.
    /// </summary>
    private void hinweisSeiteBieneMajaRisiko(BT_Produkt _prod)
    {
      var elFHV = _prod.GetHauptVersicherung();
      // ep selects the death-cover option blocks below.
      var ep = TarifEndung(elFHV, 2);
      // Baustein B7D1 einfuegen (immer) 

      var druckInfo = new BT_DruckInfo("BT007D001")
      {
        VariantenNrInReport = 2,
        BausteinAufNeuerSeite = true,
        Inhaltsverzeichnis =
          new BT_Inhaltsverzeichnis
          {
            Inhalt = "Wichtige Hinweise zur Absicherung der Versorger",
            Nummer1 = 1,
            EintragAnzeigen = true
          },
        ElmevexName = "BT_Leben_D.elmevex"
      };
      m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
      m_variantenListe.Add(druckInfo);

      AnhaengenBausteinD2(_prod, ref m_inhaltsverzeichnis);
      AnhaengenBausteinD1(_prod, ref m_inhaltsverzeichnis);
      if (elFHV is BT_TodesfallAbsicherung)
      {
        // ep 31 adds only the conversion option.
        if (ep == 31 || ep == 41)
        {
          // B004D1
          // erste Ausnahme Eintrag ins Inhaltsverzeichnis
          druckInfo = new BT_DruckInfo("BT004D1.1")
          {
            VariantenNrInReport = 400,
            BausteinAufNeuerSeite = false,
            Abstand = BT_BausteinAbstand.Klein,
            Inhaltsverzeichnis =
              new BT_Inhaltsverzeichnis
              { Inhalt = "Umwandlungsoption", EintragAnzeigen = true }
          };
          m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
          m_variantenListe.Add(druckInfo);
        }
      }
      // B004D2
      // zweite Ausnahme Eintrag ins Inhaltsverzeichnis
      if (elFHV is BT_TodesfallAbsicherung && ep == 41)
      {
        druckInfo = new BT_DruckInfo("BT004D2.1")
        {
          VariantenNrInReport = 401,
          BausteinAufNeuerSeite = false,
          Abstand = BT_BausteinAbstand.Klein,
          Inhaltsverzeichnis =
            new BT_Inhaltsverzeichnis
            { Inhalt = "Weiterführungsoption", EintragAnzeigen = true }
        };
        m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
        m_variantenListe.Add(druckInfo);
      }
      // B004D3
      // dritte Ausnahme Eintrag ins Inhaltsverzeichnis
      if (elFHV is BT_TodesfallAbsicherung && (ep == 1 || ep == 2 || ep == 11 || ep == 12))
      {
        druckInfo = new BT_DruckInfo("BT004D3.1")
        {
          VariantenNrInReport = 402,
          BausteinAufNeuerSeite = false,
          Abstand = BT_BausteinAbstand.Klein,
          Inhaltsverzeichnis =
            new BT_Inhaltsverzeichnis
            { Inhalt = "Wer ist Nichtraucher/Raucher?", EintragAnzeigen = true }
        };
        m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
        m_variantenListe.Add(druckInfo);
      }

      AnhaengenBausteinDBuz2(_prod, ref m_inhaltsverzeichnis);
      AnhaengenBausteinDBuz1(_prod, ref m_inhaltsverzeichnis);
      // DZvs1 is appended only in the risk section and does not appear in the asset-building
      // section.
      AnhaengenBausteinDZvs1(_prod, ref m_inhaltsverzeichnis);

      // Steuerrechtliche Hinweise
      druckInfo = new BT_DruckInfo("BT000D002")
      {
        VariantenNrInReport = 5,
        Inhaltsverzeichnis =
          new BT_Inhaltsverzeichnis { Inhalt = "Steuerrechtliche Hinweise", EintragAnzeigen = true }
      };
      m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
      m_variantenListe.Add(druckInfo);

      AnhaengenBausteinD4(elFHV, ref m_inhaltsverzeichnis);
      // D7 uses the field _todProd rather than the product argument, unlike D4, which uses its
      // main insurance.
      AnhaengenBausteinD7(_todProd, ref m_inhaltsverzeichnis);
    }
  }
}
