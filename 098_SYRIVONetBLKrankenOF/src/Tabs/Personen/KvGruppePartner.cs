using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenOF.Rechner.Auslandsreise;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF.Tabs.Personen
{
   internal class KvGruppePartner : KvGruppePerson
   {
      /// <summary>
      /// Initialisiert die Klasse <see cref="KvGruppePartner"/>.
      /// </summary>
      /// <param name="_of"> Referenz auf die Vermittlerfunktion. </param>
      public KvGruppePartner(BT_KrankenOF _of) : base(_of)
      {}

      /// <summary>
      /// Liefert noch abschließend einige Attributdetails.
      /// </summary>
      /// <returns> </returns>
      public override BT_ErfassungsfeldInfo GetGruppeEfis()
      {
         BT_ErfassungsfeldInfo efi = BT_KrankenEfiFactory.GruppePartnerEfi;
         // Für Beihilfe gilt nur die Personenart Ehegatte
         if (istBeihilfe)
         {
            efi.AnzeigeText = "Ehegatte";
         }

         BT_Person person = of.getPartner();

         SetGeschlecht(efi, person);
         SetGeburtsDatum(efi, person);

         // The travel abroad module needs only sex and birth date, so job, state, children and
         // income are never built there.
         if (of is BT_AuslandsreiseOF)
         {
            return efi; // in der Auslandsreise sind die folgenden Werte nicht nötig
         }

         SetBeruf(efi, person);
         SetBundesland(efi, person);
         // fertig is set inside SetBundesland, so this check must stay after SetBundesland.
         // Otherwise children and income would still be built for a person who cannot get an
         // Anwärter tariff.
         if (fertig)
         {
            return efi;
         }

         SetBerueckKinder(efi, person);
         SetEinkommen(efi, person);

         return efi;
      }

      /// <summary>
      /// Setzt die Details Bundesland.
      /// </summary>
      /// <param name="efi">Attributdetails</param>
      /// <param name="person"> Kunden oder Partnerdaten in Abhängigkeit der gerufenen Methode.
      /// (gesetzt in Abhängigkeit der Methode) </param>
      protected override void SetBundesland(BT_ErfassungsfeldInfo efi, BT_Person person)
      {
         BT_Person kunde = of.getKunde();
         base.SetBundesland(efi,person);
         if (istBeihilfe)
         {
            // Bundesländer für Einkommensliste Beihilfe in Abhängigkeit Beruf
            if (person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString()
                || person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString()
                || person.GetBerufsstand() == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())
            {
               BT_ST_Bundesland? bl = kunde.GetBundesland();
               BT_ErfassungsfeldInfo<string> efiEinkommenBeihilfe = BT_KrankenEfiFactory.EinkommenBeihilfeEfi;
               // The income list depends on the customer's state, not the partner's, and on
               // whether the person was a civil servant before the reference date.
               efiEinkommenBeihilfe.AuswahlListe = BT_EinkommenInfo.Liste(bl, of.GetVerbeamtungVorStichtagFuerBeihilfe(person)).ToList();
               //Entscheidung letzter Meeting: Wenn AP , dann kein Tarif möglich
               if (person.IstAnwaerter() || (person.IstPolizist() && person.IstAzubi() && person.Geburtsdatum_DateTime.HasValue))
               {
                  // Abfrage ob Person älter 33 Jahre.
                  if (person.Geburtsdatum_DateTime.HasValue && person.Geburtsdatum_DateTime.Value.Lebensalter() > 33)
                  {
                     // Persons over 33 get only a hint, no Anwärter tariff. The income field is
                     // still added with its standard value, and fertig stops GetGruppeEfis before
                     // children and income are built.
                     efiEinkommenBeihilfe.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
                     efiEinkommenBeihilfe.AddTo(efi, person, of.GetWertPersonObj, efiEinkommenBeihilfe.StandardWert, of.SetWertPersonObj, false);
                     fertig = true;
                     return;
                  }
               }

               efiEinkommenBeihilfe.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj, false);
            }
            
         }


         // In module G the state fields below are skipped. The Beihilfe income list above is still
         // added in that module.
         if (of.Daten.Modulname == Modul.G.ToString()) return; // VG-010 --> Pauschalen aus Medportal

         // This is the complement of the branch above. It runs only when a job position is set and
         // is not employee, self-employed or not employed, so a person gets either the income list
         // or the state field, never both. A null job position gets neither.
         if (istBeihilfe && (person.GetBerufsstand() != null && (person.GetBerufsstand() != BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString()
             && person.GetBerufsstand() != BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString()
             && person.GetBerufsstand() != BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString()
             )))
         {
            BT_ErfassungsfeldInfo<string> efiBundeslandPflegeBeihilfe = BT_KrankenEfiFactory.BundeslandPflegeEfi(of.IstVoreinstellungBl ? null : of.VoreinstellungenEfiListe);

            // istBeihilfe is always true inside this branch, so this line never runs here.
            if (!istBeihilfe)
            {
               efiBundeslandPflegeBeihilfe.UpdateNoetig = false;
            }
            if (efiBundeslandPflegeBeihilfe.StandardWert == null)
            {
               // When the factory gives no preset, the customer's state is taken as default. If
               // the customer has no Berufstaetigkeit, ToString on the null enum gives an empty
               // string rather than null.
               efiBundeslandPflegeBeihilfe.StandardWert = (kunde.Berufstaetigkeit == null ? null : kunde.Berufstaetigkeit.Bundesland).ToString();
               // The state is optional when pflegeDaten exist and the fixed daily rates are unset
               // or true.
               if (pflegeDaten != null && (pflegeDaten.TagessaetzeFestJN == null || pflegeDaten.TagessaetzeFestJN == true))
                  efiBundeslandPflegeBeihilfe.PflichtFeld = false;
            }
            
            if (istBeihilfe)
            {
               if (person.GetBerufsstand() == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())
               {
                  // Soldiers and federal police are served by the federation only, so the list is
                  // reduced to the single entry Bund.
                  efiBundeslandPflegeBeihilfe.AuswahlListe.Clear();
                  efiBundeslandPflegeBeihilfe.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bund_BUN.ToString(),"Bund"));
               }
               else if (person.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString())
               {
                  // State police never belong to Bund, so that entry is removed. Other entries
                  // stay.
                  efiBundeslandPflegeBeihilfe.AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel == BT_ST_Bundesland.Bund_BUN.ToString());
                  if (person.IstAzubi())
                  {
                     CheckAnwaerter(efi, efiBundeslandPflegeBeihilfe, person);
                  }
               }

               efiBundeslandPflegeBeihilfe.AnzeigeText = "Bundesland";
            }


            // This must run after the list and the text are adjusted, because AddTo takes over the
            // field in its current state.
            efiBundeslandPflegeBeihilfe.AddTo(efi, person, of.GetWertPersonObj, efiBundeslandPflegeBeihilfe.StandardWert, of.SetWertPersonObj, false);
            //Def. 255 AddBundesland Besonderheiten überprüfung der Bundesländer
            if (istPflege) // gemäß Def-61 gilt nur Pflege
            {
               AddBundeslandBesonderheiten(efi, person);
            }
         }
      }

      /// <summary>
      /// Setzt den Detailwert 'BeruecksichtigungsfaehigeKinder'.
      /// </summary>
      /// <param name="efi">Attributdetails</param>
      /// <param name="person"> Kunden oder Partnerdaten in Abhängigkeit der gerufenen Methode. </param>
      protected override void SetBerueckKinder(BT_ErfassungsfeldInfo efi, BT_Person person)
      {
         // Non-civil servants fall through to the Pflege and reset paths below, even in Beihilfe.
         if (istBeihilfe && person.IstBeamter()) // Beihilfe-Tarife Person muss Beamter sein, da sonst PKV-Tarif gesetzt wird
         {
            //Falls keine Kinder eingegeben, aber nach Beihilfe-Rechner mögliche Kinder vorhanden, Meldung USER
            BT_ErfassungsfeldInfo<int?> efiBeruecksKinder = BT_KrankenEfiFactory.BeruecksichtigungsfaehigeKinderEfi;
            // The hint appears only when no children are entered at all, but the Beihilfe
            // calculation finds eligible children. It does not block input.
            if (of.AnzahlKinder == 0 && BeruecksichtigungsfaehigeKinder(person) > 0)
               efiBeruecksKinder.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.M_125, "Um das Kind auch zu versichern bitte das Feld \"zu versichernde Kinder\" beim Kunden ergänzen!"));

            efiBeruecksKinder.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj, false);
            return;
         }

         if (istPflege)
         {
            return;
         }
         //Beide auf null (BL und Kinder), da sonst Tarife angeboten werden, 
         //obwohl Person im Pflege-Rechner neu eingegeben wird und kein BL existiert
         person.SetBundesland(null);
         of.SetWertBedarfBundesland(person, null);
         BT_KrankenOF.SetBeruecksichtigungsfaehigeKinder(person, null); 
      }

      /// <summary>
      /// Setzt Details Einkommen.
      /// </summary>
      /// <param name="efi">Attributdetails</param>
      /// <param name="person"> Kunden oder Partnerdaten in Abhängigkeit der gerufenen Methode. </param>
      protected override void SetEinkommen(BT_ErfassungsfeldInfo efi, BT_Person person)
      {

         if (!istBeihilfe && !istPflege)
         {
            BT_ErfassungsfeldInfo<bool?> angabenEinkommenEfi = BT_KrankenEfiFactory.AngabenEinkommenEfi(person);
            // In module G, unless the offer is AngebotPlus, the income field is entered but not
            // printed.
            if (of.Daten.Modulname == Modul.G.ToString() && !of.TAA.IstAngebotPlus())
            {
               
               angabenEinkommenEfi.AddKennzeichen(BT_Kennzeichen.NurKopierbar);
            }

            angabenEinkommenEfi.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj, false);

         }
       
         // Both conditions must hold. Freiberufler count here but not in the Beihilfe income
         // branch of SetBundesland.
         if (mitEinkommensdaten)
            if (of.BedarfsgerechteAngaben(person.PartnerID))
            {
               // Selbständige und Freiberufler werden auch in einer Liste (statische Tabelle Medportal) hinterlegt
               if (person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString()
                   || person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString()
                   || person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString())
               {
                  efi.KindInfos.AddRange(of.GruppeEinkommensdaten(person));
               }
            }

      }
   }
}
