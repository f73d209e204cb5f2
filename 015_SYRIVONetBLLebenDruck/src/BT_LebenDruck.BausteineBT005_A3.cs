/*
 * Collects print blocks for the disability-cover section of a life product and appends them, in
 * call order, to the shared list m_variantenListe. AnhaengenBausteinBT005A3 first calls
 * AnhaengenBausteinBT005_A3a, which picks a header block by the main insurance's product type,
 * fills its variables and may add follow-up blocks. It then picks a second block from the product
 * type, the waiting period, the surplus use and any pupil or student cover, and fills it with
 * amounts. For D-tariffs it can add a guaranteed-increase block. It ends with three further append
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Collections;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
  public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
  {
    /// <summary>
    /// Picks exactly one header block, and the first matching test wins. A product for which both
    /// IstIbuS and IstIbu are true gets "5_A3a.3", because IstIbuS is tested first. A product
    /// matching no test gets "5_A3a.4". The block is added before the Z15, Z16 and "6b" blocks, so
    /// it leads the group in m_variantenListe.
    /// </summary>
    public void AnhaengenBausteinBT005_A3a(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, bool _anhaengen, int? _schriftgroesse = null)
    {
      BT_DruckInfo druckInfo = null;
      SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptVersicherung = _prod.GetHauptVersicherung();
      BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung = hauptVersicherung as BT_ArbeitskraftAbsicherung;

      if (hauptVersicherung.IstPremiumBU())
        druckInfo = new BT_DruckInfo("5_A3a.10") { VariantenNrInReport = 1569, Abstand = BT_BausteinAbstand.Einfach };
      else if (hauptVersicherung.IstIbuS())
        druckInfo = new BT_DruckInfo("5_A3a.3") { VariantenNrInReport = 1562, Abstand = BT_BausteinAbstand.Einfach };
      else if (hauptVersicherung.IstIbu())
        druckInfo = new BT_DruckInfo("5_A3a.1") { VariantenNrInReport = 1560, Abstand = BT_BausteinAbstand.Einfach };
      else if (hauptVersicherung.IstSbuS())
        druckInfo = new BT_DruckInfo("5_A3a.5") { VariantenNrInReport = 1564, Abstand = BT_BausteinAbstand.Einfach };
      else if (hauptVersicherung.IstSgu())
        druckInfo = new BT_DruckInfo("5_A3a.7") { VariantenNrInReport = 1566, Abstand = BT_BausteinAbstand.Einfach };
      else if (_prod.IstBSBU() && hauptVersicherung.IstComfortBU())
        druckInfo = new BT_DruckInfo("5_A3a.6a") { VariantenNrInReport = 1565, Abstand = BT_BausteinAbstand.Einfach };
      else
        druckInfo = new BT_DruckInfo("5_A3a.4") { VariantenNrInReport = 1563, Abstand = BT_BausteinAbstand.Einfach };

      druckInfo.ElmevexName = "BT_Leben_A.elmevex";
      // Ablauf_DateTime must have a value, or .Value throws. The date is followed by a closing
      // parenthesis, so an expiry of 31 Dec 2050 prints as "31.12.2050)".
      druckInfo.VariablenListe.Add(new BT_DruckVarWert("EndeVertrag", hauptVersicherung.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + ")"));
      // arbeitskraftAbsicherung is null when the main insurance is not a
      // BT_ArbeitskraftAbsicherung, and it is passed on as it is.
      druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT005_Z14", LiefereTextVariableBt005_Z14(arbeitskraftAbsicherung, true)));

      // Marks the header as attached to the preceding group and as that group's last block.
      if (_anhaengen)
      {
        druckInfo.AnGruppeAnhaengen = true;
        druckInfo.LetzterBausteinInGruppe = true;
      }

      // Font settings are written only when a size is passed. Without one the block keeps its
      // default font, and ZusatzInfo stays unset.
      if (_schriftgroesse.HasValue)
      {
        druckInfo.SchriftsetzenJa = true;
        druckInfo.Schriftgroesse = _schriftgroesse ?? 8;
        druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.SchriftgroesseGesetzt;
      }
      m_variantenListe.Add(druckInfo);

      // The "5_Z15.1" block is added for Comfort or Premium BU only when PersonenListe yields
      // neither pupil nor student BU cover. It gets the same font handling as the header.
      if (_prod.IstComfortBU() || hauptVersicherung.IstPremiumBU())
      {
        if (!_prod.HatSchuelerBU(PersonenListe) && !_prod.HatStudentBU(PersonenListe))
        {
          druckInfo = new BT_DruckInfo("5_Z15.1") { VariantenNrInReport = 1510, Abstand = BT_BausteinAbstand.Einfach };
          if (_schriftgroesse.HasValue)
          {
            druckInfo.SchriftsetzenJa = true;
            druckInfo.Schriftgroesse = _schriftgroesse ?? 8;
            druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.SchriftgroesseGesetzt;
          }
          m_variantenListe.Add(druckInfo);
        }
      }

      // Uses the class-level _hvProd and insuredPerson rather than the _prod parameter. It
      // receives the table of contents by reference, with section letter 'A' and the same font
      // size.
      LiefereBausteinZuVariable_BT000_Z16(_hvProd, insuredPerson, ref m_inhaltsverzeichnis, 'A', _schriftgroesse);

      // Added after the Z16 call whenever the product is BSBU and the main insurance is Comfort
      // BU. For that case it pairs with the "5_A3a.6a" header, unless an earlier header test
      // already matched.
      if (_prod.IstBSBU() && hauptVersicherung.IstComfortBU())
      {
        druckInfo = new BT_DruckInfo("5_A3a.6b") { VariantenNrInReport = 1567, Abstand = BT_BausteinAbstand.Einfach };
        if (_schriftgroesse.HasValue)
        {
          druckInfo.SchriftsetzenJa = true;
          druckInfo.Schriftgroesse = _schriftgroesse ?? 8;
          druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.SchriftgroesseGesetzt;
        }
        m_variantenListe.Add(druckInfo);
      }
    }

    /// <summary>
    /// Passes a null font size to AnhaengenBausteinBT005_A3a, so every block from that call uses
    /// default fonts. It then adds at most one block from the cascade below and at most one
    /// D-tariff increase block, and finishes with three fixed calls.
    /// </summary>
    public void AnhaengenBausteinBT005A3(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, bool _anhaengen = false)
    {
      SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptVersicherung = _prod.GetHauptVersicherung();
      BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung = hauptVersicherung as BT_ArbeitskraftAbsicherung;

      AnhaengenBausteinBT005_A3a(_prod, _anhaengen, null);

      BT_DruckInfo druckInfo = null;
      // Missing year or month counts as 0. For example, 0 years and 6 months gives true, and both
      // null gives false. The value is also false when the main insurance is not a
      // BT_ArbeitskraftAbsicherung or has no Karenzzeit.
      bool hatKarenzzeit = arbeitskraftAbsicherung != null && arbeitskraftAbsicherung.Karenzzeit != null
        && ((arbeitskraftAbsicherung.Karenzzeit.LaufzeitJahre ?? 0) > 0 || (arbeitskraftAbsicherung.Karenzzeit.LaufzeitMonate ?? 0) > 0);
      bool beitragsverrechnung = UeberschussVerwendungVorLeistung(hauptVersicherung) == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
      bool schuelerOderStudent = _prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe);

      // Again the first matching product test wins, and within it pupil or student cover and then
      // waiting period decide before surplus use. For IBU, pupil or student cover yields
      // "B005A3b.4" whatever the surplus use, while SBU splits that case on premium offsetting.
      if (hauptVersicherung.IstPremiumBU())
      {
        if (hatKarenzzeit)
          druckInfo = new BT_DruckInfo("5_A3b.20") { VariantenNrInReport = 1595, Abstand = BT_BausteinAbstand.Doppelt };
        else
          druckInfo = new BT_DruckInfo("5_A3b.15") { VariantenNrInReport = 1590, Abstand = BT_BausteinAbstand.Doppelt };
      }
      else if (hauptVersicherung.IstIbu())
      {
        if (schuelerOderStudent)
          druckInfo = new BT_DruckInfo("B005A3b.4") { VariantenNrInReport = 1544, Abstand = BT_BausteinAbstand.Doppelt };
        else if (hatKarenzzeit)
          druckInfo = new BT_DruckInfo("5_A3b.16") { VariantenNrInReport = 1591, Abstand = BT_BausteinAbstand.Doppelt };
        else
          druckInfo = new BT_DruckInfo("B005A3b.1") { VariantenNrInReport = 1541, Abstand = BT_BausteinAbstand.Doppelt };
      }
      else if (hauptVersicherung.IstEinsteigerBU())
      {
        if (beitragsverrechnung)
          druckInfo = new BT_DruckInfo("005A3b.11") { VariantenNrInReport = 1551, Abstand = BT_BausteinAbstand.Doppelt };
        else
          druckInfo = new BT_DruckInfo("005A3b.12") { VariantenNrInReport = 1552, Abstand = BT_BausteinAbstand.Doppelt };
      }
      else if (_prod.IstBSBU() && _prod.IstComfortBU())
      {
        if (hatKarenzzeit)
        {
          if (beitragsverrechnung)
            druckInfo = new BT_DruckInfo("5_A3b.18") { VariantenNrInReport = 1593, Abstand = BT_BausteinAbstand.Doppelt };
          else
            druckInfo = new BT_DruckInfo("5_A3b.19") { VariantenNrInReport = 1594, Abstand = BT_BausteinAbstand.Doppelt };
        }
        else
        {
          if (beitragsverrechnung)
            druckInfo = new BT_DruckInfo("B005A3b.6") { VariantenNrInReport = 1546, Abstand = BT_BausteinAbstand.Doppelt };
          else
            druckInfo = new BT_DruckInfo("B005A3b.7") { VariantenNrInReport = 1547, Abstand = BT_BausteinAbstand.Doppelt };
        }
      }
      else if (hauptVersicherung.IstSbu())
      {
        if (schuelerOderStudent)
        {
          if (beitragsverrechnung)
            druckInfo = new BT_DruckInfo("B005A3b.4") { VariantenNrInReport = 1544, Abstand = BT_BausteinAbstand.Doppelt };
          else
            druckInfo = new BT_DruckInfo("B005A3b.5") { VariantenNrInReport = 1545, Abstand = BT_BausteinAbstand.Doppelt };
        }
        else if (hatKarenzzeit)
        {
          if (beitragsverrechnung)
            druckInfo = new BT_DruckInfo("5_A3b.16") { VariantenNrInReport = 1591, Abstand = BT_BausteinAbstand.Doppelt };
          else
            druckInfo = new BT_DruckInfo("5_A3b.17") { VariantenNrInReport = 1592, Abstand = BT_BausteinAbstand.Doppelt };
        }
        else
        {
          if (beitragsverrechnung)
            druckInfo = new BT_DruckInfo("B005A3b.1") { VariantenNrInReport = 1541, Abstand = BT_BausteinAbstand.Doppelt };
          else
            druckInfo = new BT_DruckInfo("B005A3b.2") { VariantenNrInReport = 1542, Abstand = BT_BausteinAbstand.Doppelt };
        }
      }
      else if (hauptVersicherung.IstSgu())
      {
        // For SGU, premium offsetting is checked before bonus pension, and any other surplus use
        // falls through to "B005A3b.8".
        if (beitragsverrechnung)
          druckInfo = new BT_DruckInfo("B005A3b.9") { VariantenNrInReport = 1549, Abstand = BT_BausteinAbstand.Doppelt };
        else if (UeberschussVerwendungVorLeistung(hauptVersicherung) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
          druckInfo = new BT_DruckInfo("005A3b.10") { VariantenNrInReport = 1550, Abstand = BT_BausteinAbstand.Doppelt };
        else
          druckInfo = new BT_DruckInfo("B005A3b.8") { VariantenNrInReport = 1548, Abstand = BT_BausteinAbstand.Doppelt };
      }

      // druckInfo stays null when no branch above matched. Then no second block and no amount
      // variables are added, but the D-tariff step and the trailing calls still run.
      if (druckInfo != null)
      {
        List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert>();
        // Monthly guaranteed pension formatted with "N2", whose separators follow the current
        // culture. Under German culture, 1234.5 prints as "1.234,50".
        variablen.Add(new BT_DruckVarWert("GarRente", hauptVersicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));
        variablen.Add(new BT_DruckVarWert("WertAbsicherung", WertDerAbsicherungFuerEp(hauptVersicherung).ToString("N2")));

        // Premium BU prints the same guaranteed monthly pension a second time under the name
        // GarRentePflege.
        if (hauptVersicherung.IstPremiumBU())
          variablen.Add(new BT_DruckVarWert("GarRentePflege", hauptVersicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));

        if (hauptVersicherung.IstEinsteigerBU())
        {
          // Variable suffixes and indices do not line up one to one. GarRente1 reads index 4,
          // while GarRente5 to GarRente9 read indices 5 to 9. Brutto and Netto n read index n−1,
          // so Brutto10 reads index 9. GetSzenario() is called again for each Netto value.
          variablen.Add(new BT_DruckVarWert("GarRente1", GarantierteRenteMtl(_prod, 4)));
          variablen.Add(new BT_DruckVarWert("GarRente5", GarantierteRenteMtl(_prod, 5)));
          variablen.Add(new BT_DruckVarWert("GarRente6", GarantierteRenteMtl(_prod, 6)));
          variablen.Add(new BT_DruckVarWert("GarRente7", GarantierteRenteMtl(_prod, 7)));
          variablen.Add(new BT_DruckVarWert("GarRente8", GarantierteRenteMtl(_prod, 8)));
          variablen.Add(new BT_DruckVarWert("GarRente9", GarantierteRenteMtl(_prod, 9)));
          variablen.Add(new BT_DruckVarWert("Brutto5", BeitragBruttoGemaessZahlweise(_prod, 4)));
          variablen.Add(new BT_DruckVarWert("Brutto6", BeitragBruttoGemaessZahlweise(_prod, 5)));
          variablen.Add(new BT_DruckVarWert("Brutto7", BeitragBruttoGemaessZahlweise(_prod, 6)));
          variablen.Add(new BT_DruckVarWert("Brutto8", BeitragBruttoGemaessZahlweise(_prod, 7)));
          variablen.Add(new BT_DruckVarWert("Brutto9", BeitragBruttoGemaessZahlweise(_prod, 8)));
          variablen.Add(new BT_DruckVarWert("Brutto10", BeitragBruttoGemaessZahlweise(_prod, 9)));
          variablen.Add(new BT_DruckVarWert("Netto5", BeitragNettoGemaessZahlweise(_prod, GetSzenario(), 4)));
          variablen.Add(new BT_DruckVarWert("Netto6", BeitragNettoGemaessZahlweise(_prod, GetSzenario(), 5)));
          variablen.Add(new BT_DruckVarWert("Netto7", BeitragNettoGemaessZahlweise(_prod, GetSzenario(), 6)));
          variablen.Add(new BT_DruckVarWert("Netto8", BeitragNettoGemaessZahlweise(_prod, GetSzenario(), 7)));
          variablen.Add(new BT_DruckVarWert("Netto9", BeitragNettoGemaessZahlweise(_prod, GetSzenario(), 8)));
          variablen.Add(new BT_DruckVarWert("Netto10", BeitragNettoGemaessZahlweise(_prod, GetSzenario(), 9)));
          variablen.Add(new BT_DruckVarWert("BT000_Z9", Beitragstext(hauptVersicherung, false)));
          variablen.Add(new BT_DruckVarWert("BT005_Z3", LiefereTextVariableBt005_Z3(hauptVersicherung)));
        }

        // BonRente is added only when the surplus use before benefit is bonus pension. The
        // percentage below is looked up whatever the surplus use.
        if (UeberschussVerwendungVorLeistung(hauptVersicherung) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
          variablen.Add(new BT_DruckVarWert("BonRente", hauptVersicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));

        // Lazy query over the benefit entries. Only bonus-pension entries with a value and a
        // percent unit count, and the first such entry supplies BonRenProz.
        IEnumerable<BT_VersicherungssummeOderLeistung> bonusrenteProzent = hauptVersicherung.VersicherungssummeOderLeistung
          .Where(p => p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente
                   && p.Wert.HasValue
                   && p.Werteinheit == BT_ST_Werteinheit.Prozent_10);

        // With no matching entry, the error text is printed into the document instead of a value,
        // and no exception is raised.
        if (bonusrenteProzent.Count() > 0)
          variablen.Add(new BT_DruckVarWert("BonRenProz", bonusrenteProzent.FirstOrDefault().Wert.Value.ToString("N2")));
        else
          variablen.Add(new BT_DruckVarWert("BonRenProz", "<Fehler: Bonusrente Porzentsatz>"));

        variablen.Add(new BT_DruckVarWert("GesRente", hauptVersicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));

        // Replaces the block's variable list as a whole with the list built here.
        druckInfo.VariablenListe = variablen;
        m_variantenListe.Add(druckInfo);
      }

      // Only the first guaranteed-pension entry and its first guaranteed increase are inspected. A
      // block is produced only for IBU or SBU, so other types add nothing here even when an
      // increase exists.
      if (_prod.IstDTarif())
      {
        // Reset needed: otherwise the A3b block already added above would be added a second time
        // at the null check below, carrying an extra "Proz" variable.
        druckInfo = null;
        List<BT_VersicherungssummeOderLeistung> garantierteRenten = hauptVersicherung.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
        if (garantierteRenten != null && garantierteRenten.Count > 0 && garantierteRenten[0].GarantierteErhoehung.Count > 0)
        {
          if (garantierteRenten[0].GarantierteErhoehung[0].Wert.HasValue)
          {
            if (hauptVersicherung.IstIbu())
            {
              druckInfo = new BT_DruckInfo("B005A3c.1") { VariantenNrInReport = 1555, Abstand = BT_BausteinAbstand.Einfach };
            }
            else if (hauptVersicherung.IstSbu())
            {
              if (beitragsverrechnung)
                druckInfo = new BT_DruckInfo("B005A3c.2") { VariantenNrInReport = 1556, Abstand = BT_BausteinAbstand.Einfach };
              else
                druckInfo = new BT_DruckInfo("B005A3c.3") { VariantenNrInReport = 1557, Abstand = BT_BausteinAbstand.Einfach };
            }

            if (druckInfo != null)
            {
              // Increase rate with one decimal, so a value of 3 prints as "3.0".
              druckInfo.VariablenListe.Add(new BT_DruckVarWert("Proz", garantierteRenten[0].GarantierteErhoehung[0].Wert.Value.ToString("N1")));
              m_variantenListe.Add(druckInfo);
            }
          }
        }
      }

      // These three calls run on every path through this method and add their blocks after
      // everything above. They take the class-level insuredPerson and _hvProd.
      AnhaengenBaustein_ABu6(_prod, insuredPerson, null, false);
      AnhaengenBaustein_ABu7(_prod, insuredPerson, null);
      AnhaengenBaustein_ANESZ3(_hvProd);
    }
  }
}
