/*
 * Builds the ordered list of print blocks (BT_DruckInfo) that describe one person on a print.
 * ErzeugePersonendaten first sets the person's role by comparing PartnerID with VN_ID and with
 * EhegatteBzwLebenspartner. It then adds a header, the personal data, customer data (policyholder
 * only), contact data and occupation. For Beihilfe cases it adds further blocks on dependants,
 * benefits, income or an uninsured spouse. Each block's values are collected in the instance
 * fields werteListe and varWert, and werteListe gets a fresh list before each block so blocks
 * never share one list. The returned order is the order of the Add calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.KrankenDruck
{
 public partial class BT_KrankenDruck : BT_KrankenBasis
  {
    #region private Methoden

    /// <summary>
    /// Returns the print blocks for one person in report order. vpNrText is appended to every field
    /// name, so repeated calls for several persons give distinct fields, and kundeVp only changes
    /// which header variant the policyholder gets. The method overwrites the instance fields
    /// werteListe and varWert as it goes.
    /// </summary>
    private IEnumerable<BT_DruckInfo> ErzeugePersonendaten(BT_Person person, string vpNrText, BT_KrankenProdukt krankenProdukt, bool kundeVp= false)
    {
        List<BT_DruckInfo> druckInfos = new List<BT_DruckInfo>();
       

        // Role flags: the policyholder is matched by VN_ID. The spouse or partner is checked only
        // for non-policyholders and only when EhegatteBzwLebenspartner is set. Everyone else
        // counts as a further insured person, so exactly one of the three flags is true.
        bool istVP = person.PartnerID == VN_ID;
        bool istEhegattaLpartner = !istVP && EhegatteBzwLebenspartner != null ? person.PartnerID == EhegatteBzwLebenspartner.PartnerID : false;
        bool istWeitereVP = !istVP && !istEhegattaLpartner;
       
        // Marker texts and the TG6 flag stay empty or false when no product is passed, so the
        // "*fw"/"*fwv" variables then print as empty strings.
        string fwText = string.Empty;
        string fwvText = string.Empty;
        bool hatTG6 = false;

        // The header block is assigned in every branch below and reused later as TabellenKopf for
        // the contact, occupation and Beihilfe blocks.
        BT_DruckInfo tabellenKopf;

        if (istVP)
        {

            // The policyholder gets one of two intro/header pairs depending on kundeVp, and every
            // other person gets a third pair. Each intro opens a group that the personal-data
            // block closes.
            if (kundeVp)
            {
                druckInfos.Add(new BT_DruckInfo("BT120T000")
                {
                    VariantenNrInReport = 1200,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true,
                });
                tabellenKopf = new BT_DruckInfo("BT120T003")
                {
                    VariantenNrInReport = 1203
                };
            }
            else
            {
                druckInfos.Add(new BT_DruckInfo("BT120T001")
                {
                    VariantenNrInReport = 1201,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true,
                });
                tabellenKopf = new BT_DruckInfo("BT120T004")
                {
                    VariantenNrInReport = 1204
                };
            }
        }
        else
        {
              druckInfos.Add(new BT_DruckInfo("BT120T002")
              {
                  VariantenNrInReport = 1202,
                  Abstand = BT_BausteinAbstand.KeinAbstand,
                  ErsterBausteinInGruppe = true,
                  AnGruppeAnhaengen = true,
              });
              tabellenKopf = new BT_DruckInfo("BT120T005")
              {
                  VariantenNrInReport = 1205
              };
        }

      
      // "*" for fw is set whenever the product lacks the PVT_Anwartschaftsversicherung tariff. fwv
      // additionally requires that the product is not a Vollversicherung, so fwv is never set
      // without fw.
      if(krankenProdukt != null)
      {
          if(!krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.PVT_Anwartschaftsversicherung))
          {
              fwText = "*";
          }

          if (!krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.PVT_Anwartschaftsversicherung) && !krankenProdukt.IstVollversicherung())
          {
              fwvText = "*";
          }

          if (krankenProdukt.HatTG6())
          {
              hatTG6 = true;
          }
      }
       

        // Personal-data block. Each FeldName is block name plus field plus vpNrText, e.g.
        // "BT121T000" and vpNrText "1" give "BT121T000Nachname_1".
        string bausteinName = "BT121T000";

        this.werteListe = new List<BT_DruckVarWert>();

        varWert = new BT_DruckVarWert("*fw", fwText);
        this.werteListe.Add(varWert);

       
        varWert = new BT_DruckVarWert("*fwv", fwvText);
        this.werteListe.Add(varWert);
       
        
        // Blank or whitespace-only names are passed as null rather than as the blank string.
        varWert = new BT_DruckVarWert("Nachname", !string.IsNullOrWhiteSpace(person.Name) ? person.Name : null)
        {
            FeldName = String.Format("{0}Nachname_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("Titel", !string.IsNullOrWhiteSpace(person.Titel) ? person.Titel : null)
        {
            FeldName = String.Format("{0}Titel_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("Vorname", !string.IsNullOrWhiteSpace(person.Vorname) ? person.Vorname : null)
        {
            FeldName = String.Format("{0}Vorname_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);

        // Gender is printed as two checkboxes sharing one FeldName. A null Geschlecht leaves both
        // null. Maennlich_1 gives mann 1 and frau 0, Weiblich_2 gives mann 0 and frau 1, and any
        // other value gives 0 for both.
        int? testWertGeschlecht = null;

        if(person.Geschlecht != null)
        {
            testWertGeschlecht = person.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 1 : 0;
        }

        varWert = new BT_DruckVarWert("mann", testWertGeschlecht)
       {
           FeldName = String.Format("{0}geschlecht_{1}", bausteinName, vpNrText),
           Checkbox = true
       };
        this.werteListe.Add(varWert);


        // testWertGeschlecht is not reset here. This is harmless because when Geschlecht is null
        // it is still null from the step above.
        if (person.Geschlecht != null)
        {
            testWertGeschlecht = person.Geschlecht == BT_ST_Geschlecht.Weiblich_2 ? 1 : 0;
        }
        varWert = new BT_DruckVarWert("frau", testWertGeschlecht)
        {
            FeldName = String.Format("{0}geschlecht_{1}", bausteinName, vpNrText),
            Checkbox = true
        };
        this.werteListe.Add(varWert);
       
        
        // StrasseMitHausnummer and LKZ_PLZMitOrt are each evaluated twice: once for the whitespace
        // test and once for the value.
        varWert = new BT_DruckVarWert("Strasse", !string.IsNullOrWhiteSpace(person.StrasseMitHausnummer()) ? person.StrasseMitHausnummer() : null)
        {
            FeldName = String.Format("{0}Strasse_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("Ort", !string.IsNullOrWhiteSpace(person.LKZ_PLZMitOrt()) ? person.LKZ_PLZMitOrt() : null)
        {
            FeldName = String.Format("{0}Ort_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("GebDat", person.Geburtsdatum_Datum)
        {
            FeldName = String.Format("{0}GebDat_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("GebName", person.Geburtsname)
        {
            FeldName = String.Format("{0}GebName_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("Geburtsort", person.Geburtsort)
        {
            FeldName = String.Format("{0}Geburtsort_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("Nation", BT_EnumToString.Staatsangehoerigkeit(person.Staatsangehoerigkeit))
        {
            FeldName = String.Format("{0}Nation_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);

        // Closes the group opened by the intro block, with a 13-pixel gap before it.
        druckInfos.Add(new BT_DruckInfo(bausteinName, this.werteListe)
        {
            VariantenNrInReport= 1210,
            Abstand = BT_BausteinAbstand.DreizehnPixel,
            LetzterBausteinInGruppe = true,
            AnGruppeAnhaengen = true
        });


       


        // Customer block, only for the policyholder. Its name and variant number depend on
        // IstAktionTG6(), which is a class-level check separate from the product-based hatTG6
        // above. It opens a new group that the contact block closes.
        if (istVP)
        {
            bausteinName = IstAktionTG6() ? "BT122T001" : "BT122T000";

            this.werteListe = new List<BT_DruckVarWert>();
            testWertGeschlecht = null;

            // BereitsKunde null leaves the checkbox null, true gives 1 and false gives 0.
            if (person.BereitsKunde != null)
            {
                testWertGeschlecht = person.BereitsKunde == true ? 1 : 0;
            }
            
            varWert = new BT_DruckVarWert("kunde", testWertGeschlecht)
            {
                FeldName = String.Format("{0}kunde_{1}", bausteinName, vpNrText),
                Checkbox = true
            };
            this.werteListe.Add(varWert);
            // Only the first contract number is printed. A null or empty list gives null.
            varWert = new BT_DruckVarWert("Vertragsnr", person.Vertragsnummer != null && person.Vertragsnummer.Count > 0 ? person.Vertragsnummer[0] : null)
            {
                FeldName = String.Format("{0}Vertragsnr_{1}", bausteinName, vpNrText)
            };
            this.werteListe.Add(varWert);

            druckInfos.Add(new BT_DruckInfo(bausteinName, this.werteListe)
            {
                VariantenNrInReport = IstAktionTG6() ? 1221 : 1220,
                Abstand = BT_BausteinAbstand.DreizehnPixel,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            });
        }

        
        // Contact and marital-status block. It repeats the fw/fwv markers because it is a separate
        // block with its own value list.
        bausteinName = "BT123T000";
        this.werteListe = new List<BT_DruckVarWert>();

        varWert = new BT_DruckVarWert("*fw", fwText);
        this.werteListe.Add(varWert);

      
        varWert = new BT_DruckVarWert("*fwv", fwvText);
        this.werteListe.Add(varWert);
        testWertGeschlecht = null;

        if (person.Familienstand != null)
        {
            testWertGeschlecht = person.Familienstand == BT_ST_Familienstand.Verheiratet_2 ? 1 : 0;
        }
        varWert = new BT_DruckVarWert("verheiratetJa", testWertGeschlecht)
        {
            FeldName = String.Format("{0}familienstand_{1}", bausteinName, vpNrText),
            Checkbox = true
        };
        this.werteListe.Add(varWert);

        // verheiratetNein is the inverse of verheiratetJa and stays null when Familienstand is
        // null. For example, any non-Verheiratet_2 status gives Ja 0 and Nein 1.
        varWert = new BT_DruckVarWert("verheiratetNein", testWertGeschlecht != null ? testWertGeschlecht == 0 ? 1 : 0 : (int?)null)
        {
            FeldName = String.Format("{0}familienstand_{1}", bausteinName, vpNrText),
            Checkbox = true
        };
        this.werteListe.Add(varWert);


        varWert = new BT_DruckVarWert("Steuerident", Feldinhalt(person.Steueridentifikationsnummer))
        {
            FeldName = String.Format("{0}Steuerident_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("Sozialvers", Feldinhalt(person.Sozialversicherungsnummer))
        {
            FeldName = String.Format("{0}Sozialvers_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("Telefon1", Feldinhalt(person.Telefon1()))
        {
            FeldName = String.Format("{0}Telefon1_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("Telefon2", Feldinhalt(person.Telefon2()))
        {
            FeldName = String.Format("{0}Telefon2_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        varWert = new BT_DruckVarWert("EMail", Feldinhalt(person.EMail()))
        {
            FeldName = String.Format("{0}EMail_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);

        // For the policyholder this block closes the group opened by the customer block. Other
        // persons have no open group, so no group flags are set here.
        if (istVP)
        {
            druckInfos.Add(new BT_DruckInfo(bausteinName, this.werteListe)
            {
                VariantenNrInReport = 1230,
                Abstand = BT_BausteinAbstand.DreizehnPixel,
                AnGruppeAnhaengen = true,
                LetzterBausteinInGruppe = true,
                TabellenKopf = tabellenKopf
            });
        }
        else
        {
            druckInfos.Add(new BT_DruckInfo(bausteinName, this.werteListe)
            {
                VariantenNrInReport = 1230,
                Abstand = BT_BausteinAbstand.DreizehnPixel,
                TabellenKopf = tabellenKopf
            });
        }

        // The federal state is read once and used for the Bundesland field and for the Beihilfe
        // branches below.
        BT_ST_Bundesland? bundesland = this.Bundesland(person);
              
        // Occupation block choice, checked in this order: product TG6 wins, then Beihilfe, then
        // Pflege, otherwise the default. idBerufStatus follows the same order and must stay in
        // step; for example, no TG6 with Beihilfe gives BT124T000 and 1240.
        bausteinName = hatTG6 ? "BT124T002" : this.IstBeihilfeversicherung() ? "BT124T000" : this.IstPflegeversicherung(true) ? "BT124T003" : "BT124T001";
        int idBerufStatus = hatTG6 ? 1242 : this.IstBeihilfeversicherung() ? 1240 : this.IstPflegeversicherung(true) ? 1243 : 1241;

        this.werteListe = new List<BT_DruckVarWert>();

        varWert = new BT_DruckVarWert("Beruf", person.GetKVBeruf())
        {
            FeldName = String.Format("{0}Beruf_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        // Occupation status uses checkboxes that all share the FeldName "ist_". Each is 1 only for
        // its matching StellungImBeruf, 0 for other values, and null when Berufstaetigkeit or
        // StellungImBeruf is missing.
        testWertGeschlecht = null;
        if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
        {
            testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01 ? 1 : 0;
        }

        varWert = new BT_DruckVarWert("Angestellter", testWertGeschlecht)
        {
            FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
            Checkbox = true
        };
        this.werteListe.Add(varWert);
        testWertGeschlecht = null;
        if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
        {
            testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 ? 1 : 0;
        }

        varWert = new BT_DruckVarWert("selbststaendig", testWertGeschlecht)
        {
            FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
            Checkbox = true
        };
        this.werteListe.Add(varWert);
        testWertGeschlecht = null;
        if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
        {
            testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05 ? 1 : 0;
        }

        varWert = new BT_DruckVarWert("Freiberufler", testWertGeschlecht)
        {
            FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
            Checkbox = true
        };
        this.werteListe.Add(varWert);

        // The TG6 variant has no "not employed" checkbox, so the value is left out entirely for
        // it.
        if (!hatTG6)
        {
            testWertGeschlecht = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14 ? 1 : 0;
            }

            this.werteListe.Add(new BT_DruckVarWert("NichtBeruf", testWertGeschlecht)
            {
                FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
                Checkbox = true
            });
        }

        // "Beamter" appears for Beihilfe and Pflege variants. The candidate, police,
        // trainee-police and soldier boxes appear only for Beihilfe.
        if (this.IstBeihilfeversicherung() || this.IstPflegeversicherung(true))
        {
            testWertGeschlecht = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03 ? 1 : 0;
            }

            varWert = new BT_DruckVarWert("Beamter", testWertGeschlecht)
            {
                FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
                Checkbox = true
            };
            this.werteListe.Add(varWert);

            if (this.IstBeihilfeversicherung())
            {
                testWertGeschlecht = null;
                if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                {
                    testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20 ? 1 : 0;
                }

                varWert = new BT_DruckVarWert("Anwärter", testWertGeschlecht)
                {
                    FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
                    Checkbox = true
                };
                this.werteListe.Add(varWert);
                testWertGeschlecht = null;
                if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                {
                    // Police status is split by IstAzubi(): "Polizist" is set when the person is
                    // not a trainee and "PolizistInAusb" when they are, so at most one of the two
                    // is 1.
                    testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 && !person.IstAzubi() ? 1 : 0;
                }

                varWert = new BT_DruckVarWert("Polizist", testWertGeschlecht)
                {
                    FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
                    Checkbox = true
                };
                this.werteListe.Add(varWert);
                testWertGeschlecht = null;
                if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                {
                    testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 && person.IstAzubi() ? 1 : 0;
                }

                varWert = new BT_DruckVarWert("PolizistInAusb", testWertGeschlecht)
                {
                    FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
                    Checkbox = true
                };
                this.werteListe.Add(varWert);
                testWertGeschlecht = null;
                if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                {
                    testWertGeschlecht = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52 ? 1 : 0;
                }

                varWert = new BT_DruckVarWert("Soldat", testWertGeschlecht)
                {
                    FeldName = String.Format("{0}ist_{1}", bausteinName, vpNrText),
                    Checkbox = true
                };
                this.werteListe.Add(varWert);
            }

           
        }
        // Uses the enum text unless Branche is null or Sonstige_9900, in which case the free-text
        // SonstigeBranche is printed. Without Berufstaetigkeit, or when the text is blank, the
        // field is null.
        string branche = null;
        if (person.Berufstaetigkeit != null)
        {
            if (person.Berufstaetigkeit.Branche != null && person.Berufstaetigkeit.Branche != BT_EnumBerufsBrancheBasis.Sonstige_9900)
            {
                branche = BT_EnumToString.Branche(person.Berufstaetigkeit.Branche);
            }
            else
            {
                branche = person.Berufstaetigkeit.SonstigeBranche;
            }
        }
        varWert = new BT_DruckVarWert("Branche", !string.IsNullOrWhiteSpace(branche) ? branche : null)
        {
            FeldName = String.Format("{0}Branche_{1}", bausteinName, vpNrText)
        };
        this.werteListe.Add(varWert);
        // The Bundesland text is printed only in the Beihilfe variant, matching the block chosen
        // above.
        if (this.IstBeihilfeversicherung())
        {
            varWert = new BT_DruckVarWert("Bundesland", GetBundeslandText(bundesland))
            {
                FeldName = String.Format("{0}Bundesland_{1}", bausteinName, vpNrText)
            };
            this.werteListe.Add(varWert);
        }


        druckInfos.Add(new BT_DruckInfo(bausteinName, this.werteListe)
        {
            VariantenNrInReport = idBerufStatus,
            Abstand = BT_BausteinAbstand.DreizehnPixel,
            TabellenKopf = tabellenKopf
        });

        // Beihilfe-only extra blocks. Further insured persons get a text naming who they relate
        // to, while the policyholder and spouse get benefit and income data.
        if (this.IstBeihilfeversicherung())
        {
            if (istWeitereVP)
            {
                bausteinName = "BT125T000";

                this.werteListe = new List<BT_DruckVarWert>();

                // A child of VN_ID is labelled "Versicherungsnehmer" and every other further
                // person "Ehegatte".
                varWert = new BT_DruckVarWert("Person", person.IstKindZu(this.VN_ID) ? "Versicherungsnehmer" : "Ehegatte");
                this.werteListe.Add(varWert);

                druckInfos.Add(new BT_DruckInfo(bausteinName, this.werteListe)
                {
                    VariantenNrInReport = 1250,
                    Abstand = BT_BausteinAbstand.DreizehnPixel,
                    TabellenKopf = tabellenKopf
                });

            }
            else
            {
                // Only the first BT_Partnerdaten among the additional partner data is used. When
                // none exists, the child count becomes "0" and both benefit checkboxes become 0.
                BT_Partnerdaten partnerdaten = person.ZusaetzlichePartnerdaten.
                    OfType<BT_Partnerdaten>().FirstOrDefault();

                if (person.IstBeamter())
                {

                    this.werteListe = new List<BT_DruckVarWert>();

                    varWert = new BT_DruckVarWert("AnzahlKinder", (partnerdaten != null ? partnerdaten.AnzahlBeruecksichtigungsfaehigerKinder ?? 0 : 0).ToString());
                    this.werteListe.Add(varWert);


                    String wert = String.Empty;   

                    // Three listed states select BT126T000 with a fixed amount string. All other
                    // states select BT126T001, leave wert empty and so skip the amount and both
                    // checkboxes.
                    if (bundesland == BT_ST_Bundesland.Bayern_BY || bundesland == BT_ST_Bundesland.Sachsen_SC || bundesland == BT_ST_Bundesland.RheinlandPfalz_RP)
                    {
                        bausteinName = "BT126T000";

                        wert = bundesland == BT_ST_Bundesland.Bayern_BY ? "22" : bundesland == BT_ST_Bundesland.Sachsen_SC ? "26" : "18,90";
                    }
                    else
                    {
                        bausteinName = "BT126T001";
                    }

                    if (!string.IsNullOrWhiteSpace(wert))
                    {
                        varWert = new BT_DruckVarWert("wertEUR", wert);
                        this.werteListe.Add(varWert);

                       


                        // Unlike the earlier checkboxes, a null ErgaenzungWahlleistungen prints
                        // both "nein" and "ja" as 0 instead of null. false gives nein 1 and ja 0,
                        // and true gives the reverse.
                        int? testWert = null;

                        if (partnerdaten != null && partnerdaten.ErgaenzungWahlleistungen != null)
                        {
                            testWert = partnerdaten.ErgaenzungWahlleistungen == false ? 1 : 0;
                        }

                        varWert = new BT_DruckVarWert("nein", testWert != null ? testWert : 0)
                        {
                            Checkbox = true
                        };
                        this.werteListe.Add(varWert);

                        testWert = null;

                        if (partnerdaten != null && partnerdaten.ErgaenzungWahlleistungen != null)
                        {
                            testWert = partnerdaten.ErgaenzungWahlleistungen == true ? 1 : 0;
                        }

                        varWert = new BT_DruckVarWert("ja", testWert != null ? testWert : 0)
                        {
                            Checkbox = true
                        };
                        this.werteListe.Add(varWert);
                    }

                   

                    druckInfos.Add(new BT_DruckInfo(bausteinName, this.werteListe)
                    {
                        VariantenNrInReport = bausteinName.Equals("BT126T000") ? 1260 : 1261,
                        Abstand = BT_BausteinAbstand.DreizehnPixel,
                        TabellenKopf = tabellenKopf
                    });
                    
                    // For Bayern an extra block prints the appointment timing. The later text is
                    // used only when VerbeamtungVorStichtag is explicitly false, so null or true
                    // both print the earlier text.
                    if(bundesland == BT_ST_Bundesland.Bayern_BY)
                    {
                        bausteinName = "BT127T000";

                        this.werteListe = new List<BT_DruckVarWert>();

                        varWert = new BT_DruckVarWert("Zeitpunkt", partnerdaten != null && partnerdaten.VerbeamtungVorStichtag == false ? "nach 2013" : "vor 2013");
                        this.werteListe.Add(varWert);

                        druckInfos.Add(new BT_DruckInfo(bausteinName, this.werteListe)
                        {
                            VariantenNrInReport = 1270,
                            Abstand = BT_BausteinAbstand.DreizehnPixel,
                            TabellenKopf = tabellenKopf
                        });
                    }


                }

                // A spouse who is not a civil servant gets an income block instead.
                // ErzeugePersonEinkommendaten may return null, in which case nothing is added.
                // Otherwise the block receives the shared header here.
                if (istEhegattaLpartner && !person.IstBeamter())
                {
                    BT_DruckInfo druckinfo = ErzeugePersonEinkommendaten(person);

                    if (druckinfo != null)
                    {
                        druckinfo.TabellenKopf = tabellenKopf;
                        druckInfos.Add(druckinfo);

                    }

                }



                
            }

            // For a policyholder in Hamburg or Rheinland-Pfalz whose spouse is not among the
            // insured persons, the spouse's data is appended under the label "Partner". A null
            // result from GetVersichertePersonen is treated as an empty list, so the spouse block
            // is then added.
            if (this.IstBeihilfeversicherung() && istVP)
            {
                if ((bundesland == BT_ST_Bundesland.Hamburg_HBG || bundesland == BT_ST_Bundesland.RheinlandPfalz_RP) && EhegatteBzwLebenspartner != null)
                {
                    if (!Enumerable.Any(this.GetVersichertePersonen() ?? new List<BT_Person>(), p => p.PartnerID == this.EhegatteBzwLebenspartner.PartnerID))
                    {
                        druckInfos.AddRange(ErzeugeEhegatteDaten(this.EhegatteBzwLebenspartner, "Partner"));
                    }
                }
            }
        }

        // The list is returned in insertion order, which is the order the blocks appear in the
        // report.
        return druckInfos;
    }

    #endregion
  }
}
