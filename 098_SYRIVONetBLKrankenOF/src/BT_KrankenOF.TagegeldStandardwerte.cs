/*
 * Supplies preset and derived values for the tariff fields of a health product in the form layer:
 * selection texts, flags for whether certain tariff groups are present, and daily amounts for the
 * PTF1 to PTF3, PTS and PT tariffs. Most amount getters read the stored amount through
 * HoleTagegeld. When it is missing, they fall back to 0 or to lower-level totals if the insured
 * person was already on the product or the tariff is set. GetStandardwertPflegetagegeld picks the
 * first match among the stored amount, a country suggestion, a configured or built-in fixed
 * amount, and 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BasisOF;
using Bipro = SYRIVO.Net.DM.Bipro;


namespace SYRIVO.Net.BL.KrankenOF
{
   public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
   {
      protected string GetPflegePflichtVersicherungAuswahl(BT_Person _person, BT_KrankenProdukt _produkt)
      {
          // The third argument tells the selection whether the person was already on the product;
          // the method returns the selection's Text, or null when Create yields no object.
          var auswahl = SYRIVO.Net.BL.Kranken.Auswahllisten.BT_PflegePflichtInfo.Create(_person,_produkt,this.WarSchonAufProduktFuerPerson(_person.PartnerID));
          return auswahl==null?null:auswahl.Text;
      }

      protected string GetBeihilfePflegePflichtVersicherungAuswahl(BT_Person _person, BT_KrankenProdukt _produkt)
      {
          var auswahl = SYRIVO.Net.BL.Kranken.Auswahllisten.BT_BeihilfePflegePflichtInfo.Create(_person, _produkt, this.WarSchonAufProduktFuerPerson(_person.PartnerID));
          return auswahl == null ? null : auswahl.Text;
      }

      /// <summary>
      /// True as soon as the product holds any one of the six tariffs KTK, KTKA, KTKP, KTP, KTPA or
      /// KTPP; a null product or none of them gives false.
      /// </summary>
      protected bool GetVoreinstellungenKrankenTagegeldSelbststaendigeJN(BT_KrankenProdukt _produkt)
      {
         if (_produkt != null)
         {   // 2015_12 Vorbereitung fuer Farbgebung in DM_Detaildaten.GetTarifliste
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.KTK.ToString()))
               return true;
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.KTKA.ToString()))
               return true;
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.KTKP.ToString()))
               return true;
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.KTP.ToString()))
               return true;
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.KTPA.ToString()))
               return true;
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.KTPP.ToString()))
               return true;

         }
         return false;
      }
      /// <summary>
      /// Same pattern for the four tariffs TAM, TAA, TAP and TAD: any one present gives true, and a
      /// null product gives false.
      /// </summary>
      protected bool GetVoreinstellungenTagegeldTAAktiv(BT_KrankenProdukt _produkt)
      {
         if (_produkt != null)
         {
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.TAM.ToString()))
               return true;

            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.TAA.ToString()))
               return true;

            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.TAP.ToString()))
               return true;

            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.TAD.ToString()))
               return true;

         }
         return false;
      }
      #region Objekte

      protected string GetAuslandsreiseversicherungVonKind(BT_Person _person)
      {
          if (_person != null)
          {
              // Create returns a nullable value, which is turned into text only when it has a
              // value; a null person or an empty value gives null.
              var wert = BT_AuslandsreiseversicherungInfo.Create(this.KrankenProdukt(_person));
              if (wert.HasValue)
              {
                  return wert.ToString();
              }
          }
          
          return null;
      }
      #endregion

      /// <summary>
      /// Sucht die Gruppenvertragsnummer für Gruppenvereinbarung. 
      /// </summary>
      /// <param name="_person"></param>
      /// <returns>Gruppenvertragsnummer als Zahl oder null</returns>
      protected int? GetGruppenvertragspartnerID(BT_Person _person)
      {
          int? getID = null;
          if (_person != null && _person.Gruppenvertragspartner!=null && _person.Gruppenvertragspartner.Gruppenvertragsnummer!=null)
          {
              // Int32.Parse throws on text that is not a whole number or is out of range, so only
              // numeric group contract numbers get through; for example "123" gives 123, while
              // "-5" parses but is rejected below and the result stays null.
              int gruppenvertragspartnerID = Int32.Parse(_person.Gruppenvertragspartner.Gruppenvertragsnummer);
              if (gruppenvertragspartnerID >= 0)
              {
                  getID = gruppenvertragspartnerID;
              }
          }
          return getID;
      }

      private bool? GetPtfJN(BT_Partner _person)
      {
         // A missing key and text that Boolean.TryParse cannot read (it accepts "true" or "false"
         // in any letter case) both give null rather than false.
         if (!base.TechnischeDaten.HatEintragMitSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht("PTF", _person.PartnerID)))
            return null;

         bool boResult;
         if (!Boolean.TryParse(base.TechnischeDaten.GetWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht("PTF", _person.PartnerID)), out boResult))
            return null;
         return boResult;
      }
      protected int? GetWertPTF1(BT_KrankenProdukt _produkt)
      {
         int? i = (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1));
         BT_Person person = _produkt.GetVersichertePerson(this.PartnerListe);

         // A missing PTF1 amount becomes 0 only when the insured person was already on the
         // product; for a new person it stays null, so the field remains empty.
         if ((!i.HasValue) && (person != null))
         {
            if (this.WarSchonAufProduktFuerPerson(person.PartnerID))
            {
               return 0;
            }
         }
         return i;
      }

      protected int? GetWertPTF2(BT_KrankenProdukt _produkt)
      {
         //Optionsstufe 1 ist verpflichtend
         var ptf1 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1);
         // PTF1 counts as 0 when missing, so the level 2 total can still be formed.
         var ptf1wert = ptf1.HasValue ? ptf1.GetValueOrDefault() : 0;

         var ptf2 = (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2));
         var person = _produkt.GetVersichertePerson(this.PartnerListe);

         if ((!ptf2.HasValue) && (person != null))
         {
            if (this.WarSchonAufProduktFuerPerson(person.PartnerID))
            {
               return ptf1wert;
            }
         }

         // The result is cumulative: with PTF1 25 and PTF2 10 this gives 35. A missing PTF2 for an
         // earlier person gives just the PTF1 amount, here 25; for a new person, the lifted
         // addition with null PTF2 gives null.
         return (ptf2 + ptf1wert);

      }

      protected int? GetWertPTF3(BT_KrankenProdukt _produkt)
      {
         //Optionsstufe 1 und 2 ist verpflichtend
         var ptf1 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1);
         var ptf1wert = ptf1.HasValue ? ptf1.GetValueOrDefault() : 0;
         
         var ptf2 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2);
         var ptf2wert = ptf2.HasValue ? ptf2.GetValueOrDefault() : 0;
         
         var ptf3 = (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3));
         var person = _produkt.GetVersichertePerson(this.PartnerListe);

         if ((!ptf3.HasValue) && (person != null))
         {
            if (this.WarSchonAufProduktFuerPerson(person.PartnerID))
            {
               // For a person already on the product with PTF1 25, PTF2 10 and no PTF3, the level
               // 3 total is 35.
               return (ptf1wert + ptf2wert);
            }
         }

         // When PTF3 is missing and the person was never on the product before, the nullable sum
         // stays null; otherwise the result is the running total of levels 1 to 3.
         return (ptf3 + ptf1wert + ptf2wert);

      }

      protected int? GetWertPTS(BT_KrankenProdukt _produkt)
      {
         var pts = (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS));
         var person = _produkt.GetVersichertePerson(this.PartnerListe);

         if ((!pts.HasValue) && (person != null))
         {
            // Unlike the PTF levels, a missing PTS turns into 0 when the PflegeKompass mode is
            // active or the tariff is set for the person, not when the person was on the product
            // before.
            if (IstPflegeKompass() || this.GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PTS, person))
            {
               return 0;
            }
         }
         return pts;

      }

      protected int? GetWertPT(BT_KrankenProdukt _produkt)
      {

         var pt = (_produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PT));
         var person = _produkt.GetVersichertePerson(this.PartnerListe);

         if ((!pt.HasValue) && (person != null))
         {
            // Same fallback rule as for PTS, applied to the PT tariff.
            if (IstPflegeKompass() || this.GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PT, person))
            {
               return 0;
            }
         }
         return pt;

      }



      private static string GetTechnischeDatenSchluesselTarifGewuenscht(string _tarif, string _partnerID)
      {
         // The enum value is concatenated by its name, so tariff "PTF" and partner ID "P1" give
         // the key "PTF_PTF_P1".
         return BT_KrankenBasis.BT_TechnischeDatenEnum.PTF + "_" + _tarif + "_" + _partnerID; // 2014_10_Pflegeaenderungen 2.1
      }

      protected int? GetTagegeldFesteinstellung(BT_Person _person, BT_Tarif.KV_TARIFE _tar, bool _fest)
      {
          bool kind = false;

          // A person without a birth date counts as an adult and gets the adult amounts.
          if (_person.Geburtsdatum_DateTime != null)
          {
              // The child limit comes from the care data and defaults to 16; a person whose age at
              // product start is at or below the limit counts as a child.
              int Hoechstalter = this.PflegeDaten.UebergangsalterKind ?? 16;
              // This assumes HoleKrankenProdukt finds a product for the person's partner ID.
              kind = BerechneAlter(_person.Geburtsdatum_DateTime, this.HoleKrankenProdukt(_person.PartnerID).Beginn_DateTime, _tar.ToString()) <= Hoechstalter;
          }
            
         //Festeinstellung eines Ländercodes aus CFG
         if (_fest)
         {
            // With _fest set, the amounts come from configured child or adult daily rates; tariffs
            // other than PTF1 to PTF3 and PTS give null.
            switch (_tar)
            {
               case BT_Tarif.KV_TARIFE.PTF1:
                  return Convert.ToInt32(kind ? this.PflegeDaten.TagessatzPTF1FestKind : this.PflegeDaten.TagessatzPTF1Fest); 
               case BT_Tarif.KV_TARIFE.PTF2:
                  return Convert.ToInt32(kind ? this.PflegeDaten.TagessatzPTF2FestKind : this.PflegeDaten.TagessatzPTF2Fest);
               case BT_Tarif.KV_TARIFE.PTF3:
                  return Convert.ToInt32(kind ? this.PflegeDaten.TagessatzPTF3FestKind : this.PflegeDaten.TagessatzPTF3Fest);
               case BT_Tarif.KV_TARIFE.PTS:
                  return Convert.ToInt32(kind ? this.PflegeDaten.TagessatzPTSFestKind : this.PflegeDaten.TagessatzPTSFest);
               default:
                  return null;
            }
         }
         else
         {
            switch (_tar)
            {
               case BT_Tarif.KV_TARIFE.PTF1:
                  // Built-in amounts when fixed configuration is off: a child gets 50 for PTF1 and
                  // 0 for the other levels, and an adult gets 25, 10, 15 and 15.
                  return kind ? 50 : 25;
               case BT_Tarif.KV_TARIFE.PTF2:
                  return kind ? 0 : 10;
               case BT_Tarif.KV_TARIFE.PTF3:
                  return kind ? 0 : 15;
               case BT_Tarif.KV_TARIFE.PTS:
                  return kind ? 0 : 15;
               default:
                  return null;
            }
         }
      }


      //2014_09 nach Versand ARC - und PC - Templates hier verschoben
      // Zu verwenden, wenn Templates ein Vorschlag bereitgestellt werden soll, in OF abgelegt
      // Wird fuer TAs, KTs, Pflege gemeinsam verwendet
      protected int GetEvradorStandard(BT_Tarif.KV_TARIFE _tarif, int _alter = 50)
      {
         // Fixed suggestions per tariff. Only the TA tariffs use _alter; because it defaults to
         // 50, a call without an age gives 110 for them.
         switch (_tarif)
         {
            // Pflegestufen X zu Y (Y = ueber 0 )
           


            case BT_Tarif.KV_TARIFE.PTF1:
               return 18;

            case BT_Tarif.KV_TARIFE.PTF2:
               return 24;

            case BT_Tarif.KV_TARIFE.PTF3:
               return 18;

            case BT_Tarif.KV_TARIFE.PTS:
               return 0;

            // KT
            case BT_Tarif.KV_TARIFE.KT:
               return 50;

            // TA
            case BT_Tarif.KV_TARIFE.TAM:
            case BT_Tarif.KV_TARIFE.TAA:
            case BT_Tarif.KV_TARIFE.TAP:
            case BT_Tarif.KV_TARIFE.TAD:
               // An age of 17 gets 110, while 16 or below gets the minimum TA daily rate.
               if (_alter > 16)
               {
                  return 110;
               }
               else
               {
                  return BT_KrankenBegrenzungen.MinTagessatzTA;
               }



            default:
               // An unexpected tariff stops in an attached debugger and otherwise returns 0
               // quietly.
               if (Debugger.IsAttached)
               {
                  Debugger.Break();
               }
               return 0;
         }
      }



      /// <summary>
      /// Gibt den Standardwert für ein Produkt und ein Tarif zurück - verwendet im Detaildaten, KKrankenVorbelegen bzw. Produktänderungsantrag
      /// </summary>
      /// <param name="_produkt"></param>
      /// <param name="_tarifID"></param>
      /// <returns></returns>
      protected int? GetStandardwertPflegetagegeld(BT_KrankenProdukt _produkt, BT_Tarif.KV_TARIFE _tarifID)
      {
         // A null product or any tariff other than PTF1 to PTF3 and PTS gives 0, after stopping in
         // an attached debugger.
         if (! (_produkt != null
                && (_tarifID == BT_Tarif.KV_TARIFE.PTF1
                    || _tarifID == BT_Tarif.KV_TARIFE.PTF2
                    || _tarifID == BT_Tarif.KV_TARIFE.PTF3
                    || _tarifID == BT_Tarif.KV_TARIFE.PTS)
               ))
         {
            if (Debugger.IsAttached)
            {
               Debugger.Break();
            }
            return 0;
         }

         // The product is expected to have an insured person in the partner list, since its birth
         // date is read without a check.
         var versicherteperson = _produkt.GetVersichertePerson(this.PartnerListe);
         // The age is always computed with the PTF1 tariff ID, so all four levels share one age
         // whatever _tarifID is.
         var alter = BT_Kranken.BerechneAlter(versicherteperson.Geburtsdatum_DateTime, _produkt.Beginn_DateTime,
                                              BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF1));
         // The suggestion dictionary is built even when a stored amount is then returned
         // unchanged.
         var standardwerte = this.GetVorschlag(versicherteperson, this.getPflegerechnerDaten(alter));

         var _tagegeld = _produkt.HoleTagegeld(_tarifID);

         // Precedence: a stored amount wins, then a country suggestion when FestesLand is set and
         // the dictionary has the tariff, then the fixed setting, and otherwise 0.
         if (_tagegeld != null)
         {
            // wenn schon ein Tagegeld belegt ist dieses anzeigen
            return _tagegeld;
         }
         else if (FestesLand && standardwerte.ContainsKey(_tarifID))
         {
            // 2014_10_Pflegeaenderungen	1.3	Wert für Festeswert übernehmen
            return standardwerte[_tarifID];
         }
         else if (FesteWerte)
         {
            // A null TagessaetzeFestJN counts as false, so the built-in amounts are used; for an
            // adult and PTF2 this returns 10.
            return this.GetTagegeldFesteinstellung(versicherteperson,_tarifID,PflegeDaten.TagessaetzeFestJN ?? false);
         }
         else
         {// Länder ohne Defaultwert
            return 0;
         }
      }

      public void SetWertProduktObj(BT_ErfassungsfeldInfo _erfassungInfo, object _krankenProdukt)
      {
          // The as cast gives null for any object that is not a BT_KrankenProdukt, and that null
          // is passed on to SetWertProdukt unchanged.
          var prod = _krankenProdukt as BT_KrankenProdukt;
          this.SetWertProdukt(_erfassungInfo,prod);
      }
   }
}
