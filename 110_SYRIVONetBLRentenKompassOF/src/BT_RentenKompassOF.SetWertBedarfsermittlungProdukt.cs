/*
 * Copies values from the form's entry-field info objects (BT_ErfassungsfeldInfo) into the
 * customer's person data, analysis partner data and the private, basis and subsidy (Zulagen)
 * products. SetWertBedarfsermittlung and SetWertTabProdukt switch on each field's Schluessel.
 * Group keys walk their KindInfos and pass each child to SetWertVersorgungswunsch,
 * SetWertVersicherungsschutz, SetWertUeberschuss or SetWertProduktauswahl. Product-specific values
 * go through PrivatRechner, ZulagenRechner or BasisRechner.setWertInVersicherungsschutz, with the
 * product passed by ref. Cases that affect income, retirement start or insurance start set
 * VersorgungNeuBerechnen to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.RentenKompass;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.RentenKompassOF
{
  /// <summary>
  /// Diese Klasse ist die einzige Programmierschnittstelle für den Zentator-Rentenkompass.
  /// </summary>
  public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
  {
    #region protected Set-Methoden für Erfassungsfelder

    /// <summary>
    /// Überschriebene Methode, um Wert im BiPRO-Object zu setzen.
    /// Diese Methode ist in der BL bekannt, anders als die Routine aus dem
    /// Super-Konstruktur, dem die DM noch unbekannt ist.
    /// </summary>
    /// <param name="_efi"></param>
    private void SetWertBedarfsermittlung(BT_ErfassungsfeldInfo _efi)
    {
      if (_efi == null)
      {
        throw new ArgumentNullException("_efi", "SetWertBedarfsermittlung benötigt EFI");
      }

      // A key that matches no case falls through the switch and changes nothing.
      switch (_efi.Schluessel)
      {
        case "EinkommenBruttoMonat":
          // 2012-07-23 Steuerrechner
          decimal anzahlGehaelterProJahr = KundeAlsPerson.GetAnzahlGehaelterProJahr() ?? 12;

          KundeAlsPerson.SetEinkommenBruttoMonat(_efi.WertDezimal());
          KundeAlsPerson.SetEinkommenBruttoJahr(_efi.WertDezimal()*anzahlGehaelterProJahr, null);
          VersorgungNeuBerechnen = true;
          break;

        case "NettoeinkommenVorgabeArt":
          // 2011-11-08 Nettoeinkommen
          // (Nettoeinkommenvorgabeart)
          BT_NaeherungErfassungInfo.FuelleBiproNettoVorgabeArt(KundeAlsPerson, _efi.WertText());
          // The selected text key is handed on unchanged; the helper maps it onto the person's
          // net-income setting.
          break;

        case "EinkommenNettoMonat":
          // 2011-12-21 Steuerrechner
          // (GewünschtesNettoeinkommen)
          KundeAlsPerson.SetNettoMtl(_efi.WertDezimal());
          break;

        case "EndAlter":
          // 2011-12-07 Gewünschter Rentenbeginn eingeführt.
          BT_Person person = KundeAlsPerson;
          BT_AnalysePartnerDaten analysePartner = AnalysePartnerDatenKunde;
          // The desired retirement age from the field; it may be null.
          int? rentenAlter = _efi.WertZahl();

          BT_Produkt ppp = GetPrivatProdukt();
          BT_Produkt zzz = GetZulagenProdukt();
          BT_Produkt bbb = GetBasisProdukt();

          // 2013-12-07 Höchstalter für Privat, Basis und Zulagen getrennt fortschreiben.
          PrivatRechner.setWertInVersicherungsschutz(_efi, ref ppp);
          ZulagenRechner.setWertInVersicherungsschutz(_efi, ref zzz);
          BasisRechner.setWertInVersicherungsschutz(_efi, ref bbb);

          // setze Welchen Rentenbeginn gewünscht
          int rentenMonate;
          int gesetzlichesRentenAlter;
          // Returns the statutory retirement age in whole years plus extra months for the birth
          // date. Value is read without a check, so a person without a birth date throws here.
          BT_SozVers.GesetzlichesRentenAlter(person.Geburtsdatum_DateTime.Value, out gesetzlichesRentenAlter, out rentenMonate);
          // Regular-age retirement is recorded only when the statutory age has no extra months and
          // the input equals it. With a statutory age of 67 and 0 months, an input of 67 becomes
          // GrvRegelalter. With 65 years and 9 months, even an input of 65 becomes Individuell.
          if (rentenMonate == 0 && rentenAlter == gesetzlichesRentenAlter)
          {
            analysePartner.GewuenschterRentenbeginnVorgabe = BT_ST_RentenBeginn.GrvRegelalter;
            // The age is cleared because the regular-age setting already implies it.
            analysePartner.GewuenschtesRentenbeginnAlter = null;
          }
          else
          {
            analysePartner.GewuenschterRentenbeginnVorgabe = BT_ST_RentenBeginn.Individuell;
            analysePartner.GewuenschtesRentenbeginnAlter = rentenAlter;

            DateTime rentenbeginn = BT_SozVers.GesetzlicherRentenBeginn(person.Geburtsdatum_DateTime.Value);

            // Age the person reaches at the statutory start date. It is used to move that date by
            // whole years.
            int lebensalter = person.Geburtsdatum_DateTime.Value.Lebensalter(rentenbeginn);
            // Example: the statutory start falls at age 67 and the input is 63. The offset is 4,
            // so the desired start is the statutory date minus four years, keeping the same day
            // and month. A null input counts as 0 here.
            int offset = lebensalter - (rentenAlter ?? 0);
            analysePartner.GewuenschterRentenbeginn_DateTime = rentenbeginn.AddYears(-offset);
          }

          // BrainForce
          //2013-05-13 Aufruf von Brainforce, wenn der Kunde Bea4Bea ist.
          if (person.IstBeamter())
          {
            // The extra calculator runs only for customers who are civil servants. It works from
            // the shared Daten and the temp directory.
            BT_BrainForceRechner bf = new BT_BrainForceRechner(Daten);
            bf.RufeBrainForceAuf(person, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
          }
          VersorgungNeuBerechnen = true;
          break;

        case "VersorgungswunschGesamt":
          {
            // The list is created on first use, so the lookup below never runs on null.
            if (AnalysePartnerDatenKunde.GewuenschteVersorgung == null)
            {
              AnalysePartnerDatenKunde.GewuenschteVersorgung = new BT_List<BT_Versorgungsbaustein>();
            }
            // Versorgungsbausteine? vorhanden?
            BT_Versorgungsbaustein baustein = AnalysePartnerDatenKunde.GewuenschteVersorgung.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Alter);
            if (baustein == null) // 2021-06-03
            {
              // A missing old-age block is created with monthly payout in euros before the value
              // is written.
              baustein = new BT_Versorgungsbaustein() { ArtID = BT_ST_Versorgungsart.Alter, Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR };
              AnalysePartnerDatenKunde.GewuenschteVersorgung.Add(baustein);
            }
            baustein.Wert = _efi.WertDezimal();
            break;
          }

        case "VorgabeArtGrv":
          {
            string schluessel = _efi.WertText();
            // The chosen key sets how the statutory old-age provision is determined in the
            // customer's analysis data.
            BT_NaeherungErfassungInfo.FuelleBiproGesetzlicheVersorgung(AnalysePartnerDatenKunde, BT_ST_Versorgungsart.Alter, schluessel);

            // Only the approximation-calculation key also triggers the extra calculator, for the
            // current customer.
            if (schluessel == BT_NaeherungErfassungInfo.NaehrungsrechnungCytaVio.Schluessel)
            {
              BT_BrainForceRechner bf = new BT_BrainForceRechner(Daten);
              bf.RufeBrainForceAuf(KundeAlsPerson, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }
          }
          break;

        case "GesetzlicheRenteInEur":
          BT_GesetzlicherVersorgungsbaustein grv = AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
          // Without a statutory old-age block the input is dropped. An entry mode other than
          // customer input or approximation also ignores it.
          if (grv != null)
          {
            // setze Renten-Wert als eingegeben.
            if (grv.VorgabeArt == BT_ST_NaeherungErfassung.Kundeneingabe)
            {
              decimal? wert = _efi.WertDezimal();
              AnalysePartnerDatenKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.Alter, wert);
            }
            // setze Wert anhand Vorgabe
            if (grv.VorgabeArt == BT_ST_NaeherungErfassung.Naeherungsrechnung)
            {
              // 2012-09-19 Eingabe von GrV soll hochgerechnet werden gemäß Versorgungsniveau
              decimal? wert = _efi.WertDezimal();
              AnalysePartnerDatenKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.Alter, wert);
              // The block is fetched again after the rent is written, and its mode is set back to
              // approximation so it stays marked as such.
              AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter).VorgabeArt = BT_ST_NaeherungErfassung.Naeherungsrechnung;
            }
          }
          break;

        case "GruppeVorhandeneVersorgung":

          BT_AnalysePartnerDaten analysepartnerKunde = AnalysePartnerDatenKunde;

          foreach (BT_ErfassungsfeldInfo efi in _efi.KindInfos)
          {
            // Each child field is written into the customer's existing-provision data by the
            // shared BT_LebenOF helper.
            blLebenOF.SetWertVorhandeneVersorgung(efi, analysepartnerKunde);
          }

          // The existing-provision total is recalculated only when the group reports an update,
          // not on every call.
          if (BT_LebenOF.HatAktualisierung(_efi))
          {
            (new BT_Versorgungsanalyse(Daten)).SetVorhandeneVersorgungSumme(KundeAlsPerson, null, false);
          }

          break;


      }
    }

    /// <summary>
    /// Überschriebene Methode, um Wert im BiPRO-Object zu setzen.
    /// Diese Methode ist in der BL bekannt, anders als die Routine aus dem
    /// Super-Konstruktur, dem die DM noch unbekannt ist.
    /// </summary>
    /// <param name="_expanderInfos"></param>
    private void SetWertTabProdukt(List<BT_ErfassungsfeldInfo> _expanderInfos)
    {
      // Checks the list before the loop; a null item inside the list would fail at the call below.
      if (_expanderInfos == null)
      {
        throw new ArgumentNullException("_expanderInfos", "SetWertTabProdukt benötigt EFI-Liste");
      }
      foreach (BT_ErfassungsfeldInfo efi in _expanderInfos)
      {
        // Parent and child links are set before the switch, so the children in KindInfos can be
        // processed with their group relation in place.
        efi.SetElternKindBeziehung();
        switch (efi.Schluessel)
        {
          case "GruppeVersorgungswunsch":
            // Each group key passes its children to its own handler; other top-level keys are
            // skipped.
            foreach (BT_ErfassungsfeldInfo subEfi in efi.KindInfos)
            {
              SetWertVersorgungswunsch(subEfi);
            }
            break;

          case "GruppeVersicherungsschutz":
            foreach (BT_ErfassungsfeldInfo subEfi in efi.KindInfos)
            {
              SetWertVersicherungsschutz(subEfi);
            }
            break;


          case "GruppeUeberschussbeteiligungInvestmentanlage":
            foreach (BT_ErfassungsfeldInfo subEfi in efi.KindInfos)
            {
              SetWertUeberschuss(subEfi);
            }
            break;


        }
      }
    }

    /// <summary>
    /// Handles the fields of the provision-wish group: the risk profile chooses product lines, and
    /// the target type and value are spread over all three products.
    /// </summary>
    private void SetWertVersorgungswunsch(BT_ErfassungsfeldInfo _efi)
    {
      if (_efi == null)
      {
        throw new ArgumentNullException("_efi", "SetWertVersorgungswunsch benötigt EFI");
      }

      switch (_efi.Schluessel)
      {
        // Anlegerprofil Sicherheit, Bilanz, Chance
        case "Risikoprofil":
          string schluessel = _efi.WertText();
          // 2011-12-08: Die Werte in Auswahlliste für Risikoprofil sind geändert. Sind direkt der Schlüssel.
          BT_ST_Risikoprofil? risikoprofil = BT_AnlegerprofilInfo.FuelleBipro(schluessel, AnalysePartnerDatenKunde);

          PrivatRechner.AnalysePartnerDatenKunde.Risikoprofil = risikoprofil;
          BasisRechner.AnalysePartnerDatenKunde.Risikoprofil = risikoprofil;
          ZulagenRechner.AnalysePartnerDatenKunde.Risikoprofil = risikoprofil;

          // The care option is read from the private main insurance before the product lines are
          // rewritten, then set again on all three main insurances afterwards.
          bool hatPflegeOption = HvPrivat.HatPflegeoption();

          // Each profile fixes the private and basis product lines and the death benefit of the
          // first basis sales product. A key outside the three profiles leaves them unchanged.
          if (schluessel == BT_AnlegerprofilInfo.Sicherheitsorientiert.Schluessel)
          {
            BT_ProduktlinieInfo.FuelleBipro(BT_ProduktlinieInfo.KonventionellPrivatRente.Schluessel, GetPrivatProdukt());
            BT_ProduktlinieInfo.FuelleBipro(BT_ProduktlinieInfo.KonventionelleBasisRente.Schluessel, GetBasisProdukt());
            BT_TodesfallschutzBasisRente.FuelleBipro(BT_TodesfallschutzBasisRente.BeitragsRueckgewaehrUndRentengarantiezeit.Schluessel, GetBasisVerkaufsprodukt().FirstOrDefault());
          }
          else if (schluessel == BT_AnlegerprofilInfo.Renditeorientiert.Schluessel)
          {
            BT_ProduktlinieInfo.FuelleBipro(BT_ProduktlinieInfo.InvestGarantPrivatRente.Schluessel, GetPrivatProdukt());
            BT_ProduktlinieInfo.FuelleBipro(BT_ProduktlinieInfo.KonzeptBasisRente.Schluessel, GetBasisProdukt());
            BT_TodesfallschutzBasisRente.FuelleBipro(BT_TodesfallschutzBasisRente.VertragswertUndRentengarantiezeit.Schluessel, GetBasisVerkaufsprodukt().FirstOrDefault());
          }
          else if (schluessel == BT_AnlegerprofilInfo.Chancenorientiert.Schluessel)
          {
            BT_ProduktlinieInfo.FuelleBipro(BT_ProduktlinieInfo.FondsgebundenPrivatRente.Schluessel, GetPrivatProdukt());
            BT_ProduktlinieInfo.FuelleBipro(BT_ProduktlinieInfo.FondsgebundeneBasisRente.Schluessel, GetBasisProdukt());
            BT_TodesfallschutzBasisRente.FuelleBipro(BT_TodesfallschutzBasisRente.VertragswertUndRentengarantiezeit.Schluessel, GetBasisVerkaufsprodukt().FirstOrDefault());
          }

          // 3013-11-28 Libero-Pflegeoption in Abhängigkeit vom Anlegerprofil setzen
          if (hatPflegeOption)
          {
            blLebenOF.SetPflegeOption(HvPrivat, true);
            blLebenOF.SetPflegeOption(HvBasis, true);
            blLebenOF.SetPflegeOption(HvZulage, true);
          }
          BT_Rente hauptVersicherungBasis;
          // 2015-02-13 GRZ für BasisRente anpassen wg. Vermittlermaske der Erfassung.
          if ((hauptVersicherungBasis = HvBasis as BT_Rente) != null)
          {
            if (hauptVersicherungBasis.HatRentengarantiezeit())
            {
              // The basis guarantee period is taken from the subsidy main insurance, not from this
              // field. If that gives null, the basis value stays as it was.
              int? renteBasisAnz = HvZulage.GetRentengarantiezeitInJahren();
              if (renteBasisAnz != null)
              {
                hauptVersicherungBasis.SetRentengarantiezeit(renteBasisAnz);
              }
            }
            else
            {
              // A basis product without a guarantee period gets it cleared.
              hauptVersicherungBasis.SetRentengarantiezeit(null);
            }
          }
          break;

        case "VorgabeArt":
          // One target type, built from the selected text, is written into all three products.
          BT_VorgabeArtInfo vorgabeArt = BT_VorgabeArtInfo.Create(null, _efi.WertText());
          BT_VorgabeArtInfo.FuelleBipro(vorgabeArt, GetPrivatProdukt());
          BT_VorgabeArtInfo.FuelleBipro(vorgabeArt, GetZulagenProdukt());
          BT_VorgabeArtInfo.FuelleBipro(vorgabeArt, GetBasisProdukt());
          break;

        case "VorgabeWert":
          // 2012-02-05 beide Input-Felder VorgabeArt und VorgabeWert haben den Wert der Auswahlbox des Feldes VorgabeArt
          decimal? wert = _efi.WertDezimal();

          BT_Produkt privatProdukt = GetPrivatProdukt();
          BT_Produkt basisProdukt = GetBasisProdukt();
          BT_Produkt zulagenProdukt = GetZulagenProdukt();

          // 2012-02-06 Vorgabeart im Erfassungsfeld BruttoSumme gesetzt.
          // 2012-04-03 Rufe Rentenwert wg Vorgabeart im Konstruktor des Rechners.
          BT_VorgabeArtInfo privatVorgabe = BT_VorgabeArtInfo.Create(privatProdukt);
          // For every target type except total monthly rent, the same value is written into all
          // three products.
          if (privatVorgabe.VorgabeArt != BT_VorgabeArtInfo.RenteMonatlichGesamt.VorgabeArt)
          {
            BT_Vorgabewert.SetVorgabeWert(wert, privatProdukt);
            BT_Vorgabewert.SetVorgabeWert(wert, basisProdukt);
            BT_Vorgabewert.SetVorgabeWert(wert, zulagenProdukt);
          }

          // 2012-04-06 Bei BruttoBetrag muss in alle Verträge des Kunden der Beitrag geschrieben werden.

          if (privatVorgabe.VorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.VorgabeArt)
          {
            foreach (BT_GewuenschterVertrag gw in AnalysePartnerDatenKunde.GewuenschterVertrag)
            {
              gw.VorgabeArt = BT_ST_VorgabeAnalyse.Eigene;
              BT_Beitrag beitrag = gw.Beitrag.FirstOrDefault();
              if (beitrag == null)
              {
                beitrag = new BT_Beitrag();
                gw.Beitrag.Add(beitrag);
              }

              beitrag.Betrag = _efi.WertDezimal();
            }
          }

          break;

        case "GruppeProduktauswahl":

          foreach (BT_ErfassungsfeldInfo efi in _efi.KindInfos)
          {
            SetWertProduktauswahl(efi);
          }
          break;
      }
    }

    /// <summary>
    /// Each selection checkbox that is true makes that product the chosen one, prepares the
    /// application and stores the matching sales product in it. False or null does nothing, so when
    /// several are true the last one processed wins.
    /// </summary>
    private void SetWertProduktauswahl(BT_ErfassungsfeldInfo _efi)
    {
      switch (_efi.Schluessel)
      {
        case "AuswahlPrivat":
          if (_efi.WertBool() == true)
          {
            Produktauswahl = "AuswahlPrivat";
            BereiteAntragVor(); // Neu erstellt, Permanenz-Element wird auf Nummer 1 gestellt
            // 2015-04-08 setze Verkaufsprodukt im Antrag
            Antrag.Verkaufsprodukt = GetPrivatVerkaufsprodukt();
          }
          break; // AuswahlPrivat

        case "AuswahlBasis":
          if (_efi.WertBool() == true)
          {
            Produktauswahl = "AuswahlBasis";
            BereiteAntragVor(); // Neu erstellt, Permanenz-Element wird auf Nummer 1 gestellt
            // 2015-04-08 setze Verkaufsprodukt im Antrag
            Antrag.Verkaufsprodukt = GetBasisVerkaufsprodukt();
          }
          break; // AuswahlBasis

        case "AuswahlZulage":
          if (_efi.WertBool() == true)
          {
            Produktauswahl = "AuswahlZulage";
            BereiteAntragVor(); // Neu erstellt, Permanenz-Element wird auf Nummer 1 gestellt
            // 2015-04-08 setze Verkaufsprodukt im Antrag
            Antrag.Verkaufsprodukt = GetZulagenVerkaufsprodukt();
          }
          break; // AuswahlZulage
      }
    }

    /// <summary>
    /// Passes each insurance-cover field to the calculator or calculators it concerns. Before the
    /// switch, the basis end age is synced from the private product.
    /// </summary>
    private void SetWertVersicherungsschutz(BT_ErfassungsfeldInfo _efi)
    {
      if (_efi == null)
      {
        throw new ArgumentNullException("_efi", "SetWertTarifauswahl benötigt EFI");
      }

      BT_Produkt privatProdukt = GetPrivatProdukt();
      BT_Produkt zulagenProdukt = GetZulagenProdukt();
      BT_Produkt basisProdukt = GetBasisProdukt();

      // If the private main insurance has an end age and the basis one has none, basis takes the
      // private value. This runs for every key, even before the switch picks a case.
      if (privatProdukt.GetEndalterHV() != null)
      {
        if (basisProdukt.GetEndalterHV() == null)
        {
          basisProdukt.GetHauptVersicherung().Endalter = privatProdukt.GetEndalterHV();
        }
      }

      switch (_efi.Schluessel)
      {
        case "Versicherungsbeginn":
          // The insurance start goes to private and basis only; the subsidy product has its own
          // key below.
          PrivatRechner.setWertInVersicherungsschutz(_efi, ref privatProdukt);
          BasisRechner.setWertInVersicherungsschutz(_efi, ref basisProdukt);
          VersorgungNeuBerechnen = true;
          break;

        case "VersicherungsbeginnRentenkompassZulagenRente":
          ZulagenRechner.setWertInVersicherungsschutz(_efi, ref zulagenProdukt);
          VersorgungNeuBerechnen = true;
          break;

        // These keys concern only the private product.
        case "ProduktliniePrivat":
        case "TodesfallschutzPrivat":
        case "Todesfallleistung":
        case "TodesfallLeistungProzent":
        case "StufeTodesfallSumme":
        case "DynamikEndalterKompassPrivat":
          PrivatRechner.setWertInVersicherungsschutz(_efi, ref privatProdukt);
          break;


        case "ProduktlinieZulage":
        case "DynamikEndalterKompassZulagen":
          ZulagenRechner.setWertInVersicherungsschutz(_efi, ref zulagenProdukt);
          break;

        case "ProduktlinieBasis":
        case "TodesfallschutzBasis":
        case "TodesfallschutzBasisRente":
        case "DynamikEndalterKompassBasis":
          BasisRechner.setWertInVersicherungsschutz(_efi, ref basisProdukt);
          break;

        case "Rentengarantiezeit":
          BT_Rente hauptVersicherungPrivat, hauptVersicherungZulage, hauptVersicherungBasis;
          // For each product, the guarantee-period field goes to its calculator only if the main
          // insurance has a guarantee period. Otherwise the period is cleared, which happens only
          // when the main insurance is a BT_Rente.
          if (HvPrivat.HatRentengarantiezeit())
          {
            PrivatRechner.setWertInVersicherungsschutz(_efi, ref privatProdukt);
          }
          else
          {
            if ((hauptVersicherungPrivat = HvPrivat as BT_Rente) != null)
            {
              hauptVersicherungPrivat.SetRentengarantiezeit(null);
            }
          }

          if (HvZulage.HatRentengarantiezeit())
          {
            ZulagenRechner.setWertInVersicherungsschutz(_efi, ref zulagenProdukt);
          }
          else
          {
            if ((hauptVersicherungZulage = HvZulage as BT_Rente) != null)
            {
              hauptVersicherungZulage.SetRentengarantiezeit(null);
            }
          }

          if (HvBasis.HatRentengarantiezeit())
          {
            BasisRechner.setWertInVersicherungsschutz(_efi, ref basisProdukt);
          }
          else
          {
            if ((hauptVersicherungBasis = HvBasis as BT_Rente) != null)
            {
              hauptVersicherungBasis.SetRentengarantiezeit(null);
            }
          }
          break;

        default:
          // Any other key goes to all three calculators, each applying it to its own product.
          PrivatRechner.setWertInVersicherungsschutz(_efi, ref privatProdukt);
          ZulagenRechner.setWertInVersicherungsschutz(_efi, ref zulagenProdukt);
          BasisRechner.setWertInVersicherungsschutz(_efi, ref basisProdukt);
          break;
      }
    }
    #endregion protected Set-Methoden für Erfassungsfelder
  }
}
