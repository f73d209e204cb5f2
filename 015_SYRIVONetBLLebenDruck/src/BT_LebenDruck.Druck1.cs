/*
 * Builds two print blocks for a life insurance print output and appends each to the shared
 * m_variantenListe. Each block is filled with named print variables taken from the policyholder
 * partner. The first, "0_100A4.5", collects company name, contact person, founding date,
 * department, function, email, two phones with type labels, existing-customer checkboxes with
 * contract numbers, and the first address split into its parts. The second, "0_100A4.6", holds
 * only name, street with house number and the combined postal line. Both methods add the same set
 * of variable names on every path, filling empty values with FormularfeldBleiben set to true, so
 * missing partner data changes values but not which names appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;


namespace SYRIVO.Net.BL.LebenDruck
{
  public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
  {
    #region Private Protected Methoden

    #region Gruppe 0

    /// <summary>
    /// Fills block "0_100A4.5" from _versicherungsNehmer, the application data in TAA and the
    /// additional business data in Daten. Text variables get a field width of 1330 for wide fields
    /// or 480 for narrow ones. A non-empty value mostly takes FormularfeldBleiben from
    /// _antragCloud, while an empty one always sets it to true.
    /// </summary>
    private void AusgebenBausteinBT000_100_A4_5
      (BT_Partner _versicherungsNehmer, bool _erstesElementInGruppe, BT_DruckInfo _fuss, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt)
    {
      BT_DruckInfo baustein = new BT_DruckInfo("0_100A4.5")
      {
        VariantenNrInReport = 137,
        Abstand = BT_BausteinAbstand.Standard
      };

      // Without a footer the block keeps whatever FussBaustein its constructor set.
      if (_fuss != null)
      {
        baustein.FussBaustein = _fuss;
      }

      // Both flags are set, so the block is both attached to the current group and marked as that
      // group's last block.
      baustein.AnGruppeAnhaengen = true;
      baustein.LetzterBausteinInGruppe = true;

      // The list is attached before it is filled; because it is the same reference, every Add
      // below ends up in the block.
      List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
      baustein.VariablenListe = variablenListe;

      // These defaults stay empty when the partner is null or has no address, and the address
      // variables at the end of the method then become empty form fields.
      string anschriftStrasse = "";
      string anschriftHausnummer = "";
      string anschriftLand = "";
      string anschriftPLZ = "";
      string anschriftOrt = "";



      if (_versicherungsNehmer != null)
      {
        // Only the first address is used. The Count check comes before indexing, so an empty list
        // does not throw, though Anschrift itself must not be null.
        if (_versicherungsNehmer.Anschrift.Count > 0 && _versicherungsNehmer.Anschrift[0] != null)
        {
          if (!string.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Strasse))
            anschriftStrasse = _versicherungsNehmer.Anschrift[0].Strasse;

          if (!string.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Hausnummer))
            anschriftHausnummer = _versicherungsNehmer.Anschrift[0].Hausnummer;

          // The country is converted twice: once to test the result and once to store it.
          if (!string.IsNullOrEmpty(BT_EnumToString.Land(_versicherungsNehmer.Anschrift[0].Land)))
            anschriftLand = BT_EnumToString.Land(_versicherungsNehmer.Anschrift[0].Land);

          if (!string.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Postleitzahl))
            anschriftPLZ = _versicherungsNehmer.Anschrift[0].Postleitzahl;

          if (!string.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Ort))
            anschriftOrt = _versicherungsNehmer.Anschrift[0].Ort;
        }


        // A whitespace-only name counts as missing, and an empty field with FormularfeldBleiben
        // set to true is added instead.
        if (string.IsNullOrWhiteSpace(_versicherungsNehmer.GetNameLang()))
          variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        else
          variablenListe.Add(new BT_DruckVarWert("Firmenname", _versicherungsNehmer.GetNameLang()) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });


        // Only the first contact person returned for the partner's ID is used for the name and
        // function. The returned list must not be null, because Count is read directly.
        List<BT_Person> ansprechpartner = TAA.GetAnsprechpartner(_versicherungsNehmer.PartnerID);

        if (ansprechpartner.Count > 0)
        {
          if (string.IsNullOrWhiteSpace(ansprechpartner.FirstOrDefault().NamensString(true)))
            variablenListe.Add(new BT_DruckVarWert("Ansprechpartner", "") { FeldBreite = 1330, FormularfeldBleiben = true });
          else
            variablenListe.Add(new BT_DruckVarWert("Ansprechpartner", ansprechpartner.FirstOrDefault().NamensString(true)) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });

          // Founding date and department are only filled for a legal person that also has a
          // contact person. Every other case gets empty form fields for both.
          if (_versicherungsNehmer is BT_JuristischePerson)
          {
            BT_JuristischePerson juristischePerson = _versicherungsNehmer as BT_JuristischePerson;


            // The date is written as a two-digit day, a two-digit month and a four-digit year,
            // separated by dots.
            if (juristischePerson.Gruendungsdatum_DateTime != null)
              variablenListe.Add(new BT_DruckVarWert("Gruendung", juristischePerson.Gruendungsdatum_DateTime.Value.ToString("dd.MM.yyyy")) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });
            else
              variablenListe.Add(new BT_DruckVarWert("Gruendung", "") { FeldBreite = 1330, FormularfeldBleiben = true });


            // A filled department carries no FeldBreite or FormularfeldBleiben, so it keeps the
            // defaults of BT_DruckVarWert.
            if (juristischePerson.Abteilung != null && !string.IsNullOrWhiteSpace(juristischePerson.Abteilung))
              variablenListe.Add(new BT_DruckVarWert("Abteilung", juristischePerson.Abteilung));
            else
              variablenListe.Add(new BT_DruckVarWert("Abteilung", "") { FeldBreite = 1330, FormularfeldBleiben = true });
          }
          else
          {
            variablenListe.Add(new BT_DruckVarWert("Gruendung", "") { FeldBreite = 1330, FormularfeldBleiben = true });
            variablenListe.Add(new BT_DruckVarWert("Abteilung", "") { FeldBreite = 1330, FormularfeldBleiben = true });
          }
        }
        else
        {
          variablenListe.Add(new BT_DruckVarWert("Ansprechpartner", "") { FeldBreite = 1330, FormularfeldBleiben = true });
          variablenListe.Add(new BT_DruckVarWert("Gruendung", "") { FeldBreite = 1330, FormularfeldBleiben = true });
          variablenListe.Add(new BT_DruckVarWert("Abteilung", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        }

        BT_Beratung beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().LastOrDefault();

        if (ansprechpartner.Count > 0)
        {
          // If the first contact's Erweiterung is not a BT_PersonErweiterung, the as-cast gives
          // null and Funktion falls back to an empty form field.
          BT_PersonErweiterung personErweiterung = ansprechpartner.FirstOrDefault().Erweiterung as BT_PersonErweiterung;

          if (personErweiterung == null || String.IsNullOrWhiteSpace(personErweiterung.Funktion))
            variablenListe.Add(new BT_DruckVarWert("Funktion", "") { FeldBreite = 1330, FormularfeldBleiben = true });
          else
            variablenListe.Add(new BT_DruckVarWert("Funktion", personErweiterung.Funktion));
        }
        else
          variablenListe.Add(new BT_DruckVarWert("Funktion", "") { FeldBreite = 1330, FormularfeldBleiben = true });



        if (string.IsNullOrWhiteSpace(_versicherungsNehmer.EMail()))
          variablenListe.Add(new BT_DruckVarWert("Firmen-EMail", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        else
          variablenListe.Add(new BT_DruckVarWert("Firmen-EMail", _versicherungsNehmer.EMail()) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });


        // The phone entries that Telefon1() and Telefon2() read supply the type labels GPM_tel1
        // and GPM_tel2 by position.
        BT_Kommunikationsverbindung[] telefonNummer = _versicherungsNehmer.GetTelefonverbindungen().ToArray();


        // Each phone adds two variables: the number itself and its type label. An empty number
        // leaves both blank.
        if (string.IsNullOrWhiteSpace(_versicherungsNehmer.Telefon1()))
        {
          variablenListe.Add(new BT_DruckVarWert("FirmenTelefon1", "") { FeldBreite = 480, FormularfeldBleiben = true });
          variablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
        }
        else
        {
          variablenListe.Add(new BT_DruckVarWert("FirmenTelefon1", _versicherungsNehmer.Telefon1()) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
          // telefonNummer[0] is the entry behind Telefon1().
          variablenListe.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(telefonNummer[0].ArtID)));
        }

        if (string.IsNullOrWhiteSpace(_versicherungsNehmer.Telefon2()))
        {
          variablenListe.Add(new BT_DruckVarWert("FirmenTelefon2", "") { FeldBreite = 480, FormularfeldBleiben = true });
          variablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));

        }
        else
        {
          variablenListe.Add(new BT_DruckVarWert("FirmenTelefon2", _versicherungsNehmer.Telefon2()) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
          // telefonNummer[1] is the entry behind Telefon2().
          variablenListe.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(telefonNummer[1].ArtID)));

        }

        // BereitsKunde is a nullable flag. Null leaves both checkboxes unticked, true ticks only
        // "ja" and fills the contract numbers, and false ticks only "nein".
        if (_versicherungsNehmer.BereitsKunde != null)
        {
          if (_versicherungsNehmer.BereitsKunde == true)
          {
            variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundeja", true) { Checkbox = true, FormularfeldBleiben = _antragCloud });
            variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundenein", false) { Checkbox = true, FormularfeldBleiben = _antragCloud });

            String kundenNummern = "";

            // The source of the contract numbers depends on the data. If any
            // BT_BestandsaktionDaten is present, only the first contract number of the
            // application's first VorNebenVersicherung is used. Otherwise the partner's own
            // Vertragsnummer entries are all joined.
            if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault() != null)
            {
              if (((BT_Antrag)TAA).VorNebenVersicherung != null && ((BT_Antrag)TAA).VorNebenVersicherung.FirstOrDefault() != null)
              {
                BT_VorNebenVersicherung nebenVersicherung = ((BT_Antrag)TAA).VorNebenVersicherung.FirstOrDefault();

                if (nebenVersicherung != null && nebenVersicherung.Vertragsnummer != null)
                {
                  BT_Vertragsnummer vorVNummer = nebenVersicherung.Vertragsnummer.FirstOrDefault();

                  if (vorVNummer != null)
                    kundenNummern = vorVNummer.Versicherungsscheinnummer;


                  // The separator is appended even when no number was found. The string ", " then
                  // passes the whitespace check below, and trimming it leaves an empty value.
                  kundenNummern += ", ";
                }
              }
            }
            else if (_versicherungsNehmer.Vertragsnummer != null)
            {
              // Example: entries "A1" and "B2" build "A1, B2, ", and the trailing separator is
              // removed below to give "A1, B2".
              foreach (string nummer in _versicherungsNehmer.Vertragsnummer)
              {
                kundenNummern += nummer.ToString();
                kundenNummern += ", ";
              }
            }

            if (!string.IsNullOrWhiteSpace(kundenNummern))
            {
              // Every non-blank result ends with ", ", so its length is at least 2. Removing the
              // last two characters drops exactly that trailing separator.
              string kundenNummernZusammen = kundenNummern.Remove(kundenNummern.Length - 2, 2);

              variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", kundenNummernZusammen) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            }

            else
              variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", "") { FeldBreite = 480, FormularfeldBleiben = true });
          }
          else
          {
            // For a non-customer the empty contract number field takes FormularfeldBleiben from
            // _antragCloud rather than forcing it to true.
            variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundeja", false) { Checkbox = true, FormularfeldBleiben = _antragCloud });
            variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundenein", true) { Checkbox = true, FormularfeldBleiben = _antragCloud });
            variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", "") { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
          }
        }
        else
        {
          variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", "") { FeldBreite = 480, FormularfeldBleiben = true });
          variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundeja", false) { Checkbox = true, FormularfeldBleiben = true });
          variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundenein", false) { Checkbox = true, FormularfeldBleiben = true });
        }
      }
      else
      {
        // With no partner, each partner-derived variable is added empty as a form field. The
        // address variables below still follow, built from their empty defaults.
        variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("Ansprechpartner", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("Abteilung", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("Gruendung", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("Funktion", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("Firmen-EMail", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("FirmenTelefon1", "") { FeldBreite = 480, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
        variablenListe.Add(new BT_DruckVarWert("FirmenTelefon2", "") { FeldBreite = 480, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
        variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundeja", false) { Checkbox = true, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundenein", false) { Checkbox = true, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", "") { FeldBreite = 480, FormularfeldBleiben = true });
      }


      // The address variables are appended after all partner branches, using the values captured
      // from the first address, or empty strings.
      if (string.IsNullOrWhiteSpace(anschriftStrasse))
        variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FeldBreite = 480, FormularfeldBleiben = true });
      else
        variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", anschriftStrasse) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });

      if (string.IsNullOrWhiteSpace(anschriftHausnummer))
        variablenListe.Add(new BT_DruckVarWert("Firmenhausnummer", "") { FeldBreite = 480, FormularfeldBleiben = true });
      else
        variablenListe.Add(new BT_DruckVarWert("Firmenhausnummer", anschriftHausnummer) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });

      if (string.IsNullOrWhiteSpace(anschriftLand))
        variablenListe.Add(new BT_DruckVarWert("Firmenland", "") { FeldBreite = 480, FormularfeldBleiben = true });
      else
        variablenListe.Add(new BT_DruckVarWert("Firmenland", anschriftLand) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });

      if (string.IsNullOrWhiteSpace(anschriftPLZ))
        variablenListe.Add(new BT_DruckVarWert("Firmenplz", "") { FeldBreite = 480, FormularfeldBleiben = true });
      else
        variablenListe.Add(new BT_DruckVarWert("Firmenplz", anschriftPLZ) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });

      if (string.IsNullOrWhiteSpace(anschriftOrt))
        variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FeldBreite = 1330, FormularfeldBleiben = true });
      else
        variablenListe.Add(new BT_DruckVarWert("Firmenort", anschriftOrt) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });



      // The finished block is handed to the shared m_variantenListe, which both methods append to.
      m_variantenListe.Add(baustein);
    }

    /// <summary>
    /// Fills block "0_100A4.6" with only the policyholder's name, street line and place line. All
    /// three use a width of 1330, and it takes the same optional footer and group flags as the
    /// first block.
    /// </summary>
    private void AusgebenBausteinBT000_100_A4_6
      (BT_Partner _versicherungsNehmer, BT_DruckInfo _fuss)
    {
      BT_DruckInfo baustein = new BT_DruckInfo("0_100A4.6")
      {
        VariantenNrInReport = 138,
        Abstand = BT_BausteinAbstand.Standard
      };

      if (_fuss != null)
      {
        baustein.FussBaustein = _fuss;
      }

      baustein.AnGruppeAnhaengen = true;
      baustein.LetzterBausteinInGruppe = true;
      List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
      baustein.VariablenListe = variablenListe;

      if (_versicherungsNehmer != null)
      {
        // Unlike the first block, filled values here set neither FeldBreite nor
        // FormularfeldBleiben and keep the defaults of BT_DruckVarWert. Only empty values get a
        // width and a forced form field.
        if (string.IsNullOrWhiteSpace(_versicherungsNehmer.GetNameLang()))
          variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        else
          variablenListe.Add(new BT_DruckVarWert("Firmenname", _versicherungsNehmer.GetNameLang()));

        // Street and house number come pre-combined from the partner, and so does the postal line
        // from LKZ_PLZMitOrt, instead of being read from the first address part by part.
        if (string.IsNullOrWhiteSpace(_versicherungsNehmer.StrasseMitHausnummer()))
          variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        else
          variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", _versicherungsNehmer.StrasseMitHausnummer()));

        if (string.IsNullOrWhiteSpace(_versicherungsNehmer.LKZ_PLZMitOrt()))
          variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        else
          variablenListe.Add(new BT_DruckVarWert("Firmenort", _versicherungsNehmer.LKZ_PLZMitOrt()));
      }
      else
      {
        // A null partner yields the same three names as empty form fields.
        variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FeldBreite = 1330, FormularfeldBleiben = true });
        variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FeldBreite = 1330, FormularfeldBleiben = true });
      }

      m_variantenListe.Add(baustein);
    }
    #endregion

    #endregion
  }

}
