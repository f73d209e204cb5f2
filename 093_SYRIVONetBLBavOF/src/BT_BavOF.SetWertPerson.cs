/*
 * Writes values from one entry field into a person and keeps the dependent BAV product and
 * commitment data consistent. SetWertPerson picks a branch by the field's key and updates the
 * person. Some branches then recompute duration, expiry or pension start, prune beneficiary
 * entries or remove a co-insured person. After a change of occupational status, SetzeVersorgungen
 * removes provisions the insured person may no longer have and hands outsourcing cases to
 * SetzeVersorgungenAuslagerung. LoescheWitwenversorgung removes widow provisions together with the
 * spouse, the children and any partner relations that point to them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using BTB = SYRIVO.Net.BL.BasisOF.BT_DMSchnittstelleErweiterungen;
using BTD = SYRIVO.Net.DM;
using BTN = SYRIVO.Net.Global;

using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

using System.Xml.Serialization;
using System.IO;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;

using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;

namespace SYRIVO.Net.BL.BavOF
{
  public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
  {
    /// <summary>
    /// Takes one entry field and the person it belongs to. Only efi must be non-null. With a null
    /// person most branches change nothing, but some product-level branches still run.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Der CyclomaticComplexity ist durch die verzweigte Abfrage bedingt")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Tiefe Klassenhierarchie wird benötigt.")]
    protected void SetWertPerson(BT_ErfassungsfeldInfo efi, BT_Person person)
    {
      if (efi == null)
        throw new ArgumentNullException("efi");
      // The as-casts give typed views of the field. At most one is non-null, matching the field's
      // value type, and branches that need a typed value check the matching view.
      BT_ErfassungsfeldInfo<DateTime?> infoDT = efi as BT_ErfassungsfeldInfo<DateTime?>;
      BT_ErfassungsfeldInfo<string> info = efi as BT_ErfassungsfeldInfo<string>;
      BT_ErfassungsfeldInfo<bool?> infoBool = efi as BT_ErfassungsfeldInfo<bool?>;

      // Any key that is not listed reaches default and changes nothing.
      switch (efi.Schluessel)
      {
        case "Vorname":
          if (person != null)
            person.Vorname = BTB.WertText(efi);
          break;
        case "Nachname":
          if (person != null)
            person.Name = BTB.WertText(efi);
          break;
        // Product recalculation runs only when the field is marked as updated, holds a date, and
        // belongs to the insured person of the BAV elementary product. A date for the co-insured
        // person is only stored on the person.
        case "GebDatVp":
        case "GebDatMvp":
          if (person != null)
          {
            person.Geburtsdatum_DateTime = BTB.WertDatum(efi);
            if (BTB.IstAktualisiert(efi) && person.Geburtsdatum_DateTime != null)
            {
              BT_Elementarprodukt vs = BavElementarProdukt();
              if (vs != null
                  && vs.VersichertePerson != null
                  && vs.VersichertePerson.PartnerID == person.PartnerID)
              {
                // Duration is set from the end age before the expiry is derived, so both follow
                // the new birth date.
                DauerAusEndalterSetzen(BavProdukt());
                BT_LebenBasis.AblaufAusDauerSetzen(BavProdukt(), PartnerListe);
                if (IstPensionszusage || IstAuslagerung)
                {
                  int? i = null;
                  AktualisiereAltersleistungsbeginn(i);
                }
                // Only the completed-age and statutory presets for pension start are set again
                // here; any other preset keeps its stored start.
                string rbSchluessel = BT_RentenbeginnInfo.GetSchluessel(vs.VorgabeRentenbeginn);
                if ((rbSchluessel == BT_RentenbeginnInfo.VollendetesLebensjahr.Schluessel)
                  || (rbSchluessel == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel))
                {
                  SetzeRentenbeginn(rbSchluessel, BavProdukt(), VersichertePerson);
                }
              }
            }
            // Clears the technical-data entry for the partner ID plus "Geburtsdatum", for example
            // "P1Geburtsdatum" for partner "P1". This runs for every non-null person, even when
            // nothing was recalculated.
            TechnischeDaten.SetzeWertZuSchluessel(person.PartnerID + "Geburtsdatum", "");
          }
          break;

        case "GeschlechtVp":
        case "GeschlechtMvp":
          // Gender is only taken over when the field carries a string value.
          if (info != null && person != null)
          {
            person.SetGeschlecht(info.Wert);
            TechnischeDaten.SetzeWertZuSchluessel(person.PartnerID + "Geschlecht", "");
          }

          // The salutation always follows the gender, and it is cleared for any other gender
          // value. Without a person there is nothing to set.
          if (person == null)
            break;
          if (person.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
            person.Anrede = BT_ST_Anredeschluessel.Herr_1;
          else if (person.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
            person.Anrede = BT_ST_Anredeschluessel.Frau_2;
          else
            person.Anrede = null;
          break;

        // Acts on the first insured person of the BAV elementary product, whatever person was
        // passed in.
        case "AngebotMitBerufseingabeVp":
          BLLebenOF.SetAngebotMitBerufseingabe(BTB.WertBool(efi), VP1(BavElementarProdukt()), BavElementarProdukt());
          break;

        case "Beruf":
          // Blank input is ignored, and the stored occupation and criteria stay unchanged.
          if (info != null && !string.IsNullOrWhiteSpace(info.Wert) && person != null)
          {
            // Reads the criteria of the occupation being replaced, so the comparison below can see
            // its maximum end age.
            if (aktBerufskriterien == null && person.Berufstaetigkeit != null && person.Berufstaetigkeit.Beruf != null)
              aktBerufskriterien = BT_LebenBerufe.GetBerufkriterien(person.Berufstaetigkeit.Beruf);

            // Only names from the occupation list are accepted. Unknown text clears the criteria
            // and leaves the person's occupation as it was.
            if (BT_LebenBerufe.LebenBerufsbezeichnungenAlsArray().Contains(info.Wert))
            {
              person.SetBeruf(info.Wert);
              TechnischeDaten.SetzeWertZuSchluessel(person.PartnerID + "Beruf", "");

              BT_Berufkriterien bk = BT_LebenBerufe.GetBerufkriterien(info.Wert);
              if (bk != null)
              {
                // Sets the flag to preassign the BUZ end age only when the old and new maximum end
                // ages differ. A first occupation with no earlier criteria does not set it.
                if (aktBerufskriterien != null)
                  if (bk.BuzcMaxEndalter != aktBerufskriterien.BuzcMaxEndalter)
                    buzEndalterVorbelegen = true;
                aktBerufskriterien = bk;
              }
              else
                aktBerufskriterien = null;
            }
            else
              aktBerufskriterien = null;
          }
          break;

        case "BerufSeit":
          if (person != null && infoDT != null)
          {
            // The occupation record is created only when a date is entered. Clearing the date on a
            // person without a record creates nothing.
            if (infoDT.Wert != null && person.Berufstaetigkeit == null)
              person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            if (person.Berufstaetigkeit != null)
              person.Berufstaetigkeit.BerufSeit_DateTime = infoDT.Wert;
          }
          break;

        case "Berufsstatus":
          if (person != null)
          {
            // Status snapshots are taken before and after FuelleBipro writes the new status, so
            // transitions such as leaving widow pensioner can be detected. hatteStatusRentner is
            // read after the write.
            BT_BerufsstatusInfo berufFrueher = BT_BerufsstatusInfo.Create(person);
            BT_BerufsstatusInfo.FuelleBipro(BTB.WertText(efi), person);
            BT_BerufsstatusInfo berufJetzt = BT_BerufsstatusInfo.Create(person);
            bool hatteStatusRentner = person.HatStatusRentner();
            // For a pension commitment, a retiree status clears the retirement start, and any
            // status other than im_Beruf clears the reduction on leaving.
            if (IstPensionszusage)
            {
              BT_Zusage zusage = GetZusage(false);
              if (zusage != null)
              {
                if (hatteStatusRentner)
                  zusage.AltersleistungsBeginn = null;
                if (berufJetzt != null && berufJetzt.Berufsstatus != BT_ST_Berufsstatus.im_Beruf)
                  zusage.KuerzungBeiAusscheiden = null;
              }
            }
            else if (IstAuslagerung)
            {
              // A departed employee under outsourcing gets the same transfer value for all three
              // future-service parts: age, invalidity and widows.
              if (person.IstAusgeschiedener())
              {
                BT_Zusage z = GetZusage(false);
                if (z != null && z.Auslagerung != null && z.Auslagerung.UebertragungFutureService != null)
                {
                  z.Auslagerung.UebertragungFutureService.Alter = BT_ST_Uebertragung.Uebertragung_1_zur_PWV;
                  z.Auslagerung.UebertragungFutureService.Invaliden = BT_ST_Uebertragung.Uebertragung_1_zur_PWV;
                  z.Auslagerung.UebertragungFutureService.Witwen = BT_ST_Uebertragung.Uebertragung_1_zur_PWV;
                }
              }
              else if (hatteStatusRentner)
              {
                BT_Zusage z = GetZusage(false);
                if (z != null)
                {
                  // For a retiree, the reduction on leaving is cleared, ongoing funding becomes a
                  // one-time payment, and the past-service method and procedure are reset.
                  z.KuerzungBeiAusscheiden = null;
                  if (z.Auslagerung != null)
                  {
                    if (z.Auslagerung.FinanzierungRaldator != null)
                      z.Auslagerung.FinanzierungRaldator.LaufendeZuwendung = BT_ST_UmfangLaufendeZuwendung.Einmalzahlung;

                    if (z.Auslagerung.PastService != null)
                    {
                      z.Auslagerung.PastService.Berechnungsmethode = null;
                      z.Auslagerung.PastService.Verfahren = null;
                    }

                  }
                }
              }
              // A new status of widow pensioner removes the co-insured person from TAA and from
              // the main elementary product, then hides the gender and birth-date fields for that
              // person.
              if (berufJetzt != null && berufJetzt.Berufsstatus == BT_ST_Berufsstatus.Witwenrentner)
              {
                BT_Elementarprodukt ep = LebenElementarProduktHV;
                if (TAA != null && ep != null && ep.MitversichertePerson != null)
                {
                  TAA.LoeschePartner(ep.MitversichertePerson.PartnerID);
                  ep.MitversichertePerson = null;
                  
                  BT_ErfassungsfeldInfo infogeschlechtMVP = BTB.SucheEindeutigeGeschwisterInfo(efi, "GeschlechtMvp");
                  if (infogeschlechtMVP != null)
                  {
                    infogeschlechtMVP.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                  }
                  BT_ErfassungsfeldInfo infogeburtsdatumMVP = BTB.SucheEindeutigeGeschwisterInfo(efi, "GebDatMvp");
                  if (infogeburtsdatumMVP != null)
                  {
                    infogeburtsdatumMVP.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                  }
                }
              }
              // Only a change away from widow pensioner deletes the widow provision.
              if (berufFrueher != null && berufFrueher.Berufsstatus == BT_ST_Berufsstatus.Witwenrentner
                  && berufJetzt != null && berufJetzt.Berufsstatus != BT_ST_Berufsstatus.Witwenrentner)
              {
                LoescheWitwenversorgung();
              }
            }
          }
          // Runs for every status edit, even with a null person, and returns at once if the
          // product, commitment or insured person is missing.
          SetzeVersorgungen();
          break;

        case "Status":
          BT_StellungImBetriebInfo.FuelleBipro(BTB.WertText(efi), person, (IstAuslagerung || IstPensionszusage));

          // For an employer-financed pension fund with an employee position, beneficiary entries
          // are dropped unless they are employer share or cover the leaving case.
          if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds && LebenProdukt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
          {
            if (person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Arbeitnehmer)
            {
              VerkaufsProdukt.Bezugsrecht.RemoveAll(x => x.AGAnteil == false && x.Leistungsfall != BT_ST_Leistungsfall._2_Ausscheiden);
            }
          }
          break;

        case "StatusSeit":
          if (person != null && infoDT != null)
          {
            if (infoDT.Wert != null && person.Berufstaetigkeit == null)
              person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            if (person.Berufstaetigkeit != null)
              person.Berufstaetigkeit.StellungImBetriebSeit_DateTime = infoDT.Wert;
          }
          break;

        case "BetriebsEintritt":
          if (person != null && infoDT != null)
          {
            if (infoDT.Wert != null && person.Berufstaetigkeit == null)
              person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            if (person.Berufstaetigkeit != null)
              person.Berufstaetigkeit.Betriebseintritt_DateTime = infoDT.Wert;
          }
          break;

        // The exit date is stored on the person itself, so no occupation record is needed.
        case "BetriebsAustritt":
          if (person != null && infoDT != null)
            person.Betriebsaustritt = infoDT.Wert;
          break;

        case "Hinterbliebenenschutz":
          if (infoBool != null)
          {
            // Only true adds the survivor-pension attribute and turns the care option off. False
            // or null removes the attribute and clears the co-insured person.
            if (infoBool.Wert == true)
            {
              var ep = BavElementarProdukt();
              ep.Produktattribut.Add(BT_ST_Produktattribut.Hinterbliebenenrente_43);
              BLLebenOF.SetPflegeOption(ep, false);
            }
            else
            {
              BavElementarProdukt().Produktattribut.Remove(BT_ST_Produktattribut.Hinterbliebenenrente_43);
              MitVersichertePerson = null;
            }
          }
          break;
        case "Nikotinkonsum":
          // Nicotine use is handed over whole to BLLebenOF.
          BLLebenOF.setWertPersonObj(efi, person);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Brings the commitment's provisions into line with what the insured person's status and
    /// permissions allow.
    /// </summary>
    private void SetzeVersorgungen()
    {
      BT_Produkt produkt = BavProdukt();
      BT_Zusage bav = GetZusage(false);
      BT_Person v = VersichertePerson;
      // The status is read before the null guard, so it is computed only when an insured person
      // exists.
      BT_ST_Berufsstatus? berufstatusPerson = v != null ? v.GetBerufsstatus() : null;

      if (produkt == null || bav == null || v == null)
        return;

      bool invalidenversorgungErlaubt = v.IstInvalidenversorgungErlaubt();
      bool witwenversorgungErlaubt = v.IstWitwenversorgungErlaubt();

      // Altersrentner and Witwenrentner lose their retirement provisions.
      if (berufstatusPerson == BT_ST_Berufsstatus.Altersrentner || berufstatusPerson == BT_ST_Berufsstatus.Witwenrentner)
      {
        bav.Versorgung.RemoveAll(x => x is SYRIVO.Net.DM.Zendelio.Leben.BT_AltersVersorgung);
      }
      if (!invalidenversorgungErlaubt)
      {
        bav.Versorgung.RemoveAll(x => x is SYRIVO.Net.DM.Zendelio.Leben.BT_InvalidenVersorgung);
        // The HV's insured person is saved before the removal, so a main insurance recreated below
        // still gets the same person.
        BT_VersichertePerson plv = LebenElementarProduktHV.VersichertePerson;
        produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung);
        // Removing work-capacity products can leave no main insurance. In that case a new one is
        // built and given the saved person.
        if (produkt.GetHauptVersicherung() == null)
          ErstelleHauptversicherung().VersichertePerson = plv;
      }

      // Under outsourcing, widow provisions are handled in SetzeVersorgungenAuslagerung, and the
      // deletion below is skipped.
      if (IstAuslagerung)
      {
        SetzeVersorgungenAuslagerung();
      }

      if (!IstAuslagerung)
      {
        if (!witwenversorgungErlaubt)
          LoescheWitwenversorgung();
      }

      // For retirees, occupation, occupation key and non-smoker status are cleared, since these
      // fields no longer apply.
      if (v.HatStatusRentner())
      {
        v.SetBeruf(null);
        v.SetBerufsschluessel(null);
        v.SetNichtraucher(null);
      }

    }

    /// <summary>
    /// Handles outsourcing. A widow pensioner gets a widow provision, created if it is missing.
    /// </summary>
    private void SetzeVersorgungenAuslagerung()
    {
      BT_Produkt produkt = BavProdukt();
      BT_Zusage bav = GetZusage(false);
      BT_Auslagerung az;

      BT_ST_Berufsstatus? berufstatus = VersichertePerson.GetBerufsstatus();
      if (berufstatus == BT_ST_Berufsstatus.Witwenrentner)
      {
        bav.GetVersorgung<BT_WitwenVersorgung>(true); //create
      }
      az = produkt.GetAuslagerung();
      if (VersichertePerson.HatStatusRentner())
      {
        // A null AuslagerungTaldaza also passes this check. The four outsourcing fields are reset
        // only when AuslagerungRaldator is true.
        if (az != null && az.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.Keine)
        {
          if (az.AuslagerungRaldator != null && az.AuslagerungRaldator == true)
          {
            az.AuslagerungTaldaza = null;
            az.FinanzierungTaldaza = null;
            az.AuslagerungRaldator = null;
            az.FinanzierungRaldator = null;
          }
        }
      }
    }

    /// <summary>
    /// Removes the widow provisions, then removes the spouse or life partner and the insured
    /// person's children from the partner list.
    /// </summary>
    public void LoescheWitwenversorgung()
    {
      BT_Produkt produkt = BavProdukt();
      BT_Person ehegatte = EhegatteBzwLebenspartner;
      // The removed IDs are collected because relations refer to partners by PartnerID and not by
      // object.
      List<string> idsGeloeschterPersonen = new List<string>();

      BT_Zusage zusage = produkt.BAV.Zusage;
      if (zusage != null)
      {
        zusage.Versorgung.RemoveAll(x => x is BT_WitwenVersorgung);
      }

      if (ehegatte != null)
      {
        PartnerListe.Remove(ehegatte);
        idsGeloeschterPersonen.Add(ehegatte.PartnerID);
      }

      foreach (BT_Person p in Daten.GetKinderZuPerson(VersichertePerson.PartnerID))
      {
        PartnerListe.Remove(p);
        idsGeloeschterPersonen.Add(p.PartnerID);
      }

      // Runs after the removals, so only the remaining partners are scanned. For example, with
      // "P2" and "P3" removed, a relation to "P3" on the insured person is dropped.
      foreach (BT_Partner p in PartnerListe)
        p.Partnerbeziehung.RemoveAll(x => idsGeloeschterPersonen.Contains(x.PartnerID));

    }
  }
}
