/*
 * Builds the expandable "Versicherungsschutz" field group in one of two layouts, chosen by
 * TAA.IstAngebotPlus(). Both layouts create the same tariff fields, Schl1 to Schl10, and register
 * each one through AddTo together with produkt and the GetWertProduktObj/SetWertProduktObj pair.
 * The prefix of UebText decides their captions and whether each gets NurAnzeige or Pflichtfeld.
 * The Plus layout first adds preset fields for start date, payment mode, discount level and
 * insurance type, then Schl11. It adds three more header sections only when produkt holds at least
 * one BT_Tarif with a TarifID. In the Plus layout, the insurance-type value chosen from UebText
 * drives the later captions and mandatory flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
   #region Klassendefinition

   /// <summary>
   /// Der Berechner für den Antrag Kranken Vollzusatz
   /// </summary>
   public partial class BT_VollZusatzOF : BT_KrankenOF
   {
      #region Dynamische Erfassungsfelder

      /// <summary>
      /// Returns the filled group. UebText selects captions and flags by its "Vollvers" or
      /// "Zusatzvers" prefix, so it must not be null: StartsWith on a null reference throws
      /// NullReferenceException before any group is returned. A UebText that matches neither prefix
      /// keeps every Vollversicherung caption and leaves Schl8, Schl9 and Schl10 with neither flag.
      /// In the Plus layout it also leaves efiPlus3.Wert unassigned, and ueb2 to ueb4 get no
      /// Pflichtfeld.
      /// </summary>
      protected BT_ErfassungsfeldInfo GetUnvollstaendigEfis( BT_KrankenProdukt produkt, string UebText )
      {
         BT_ErfassungsfeldInfo efiGruppe;

         // The non-Plus branch returns before any Plus field is built. It tags its group with the
         // key "unvollstaendig", while the Plus branch uses "unvollstaendigPlus", so the two
         // layouts can be told apart by group key.
         if ( !TAA.IstAngebotPlus() )
         {

            // The group object comes from the factory property and receives its key, expander flag
            // and caption here. Every field below is added into this object.
            efiGruppe = BT_KrankenEfiFactory.GruppeTarifEfi;
            efiGruppe.Schluessel = "unvollstaendig";
            efiGruppe.AddKennzeichen( BT_Kennzeichen.ExpanderAufklappen );
            efiGruppe.AnzeigeText = "Versicherungsschutz";

            // Schl1 to Schl3 are string fields flagged NurAnzeige. For "Zusatzvers" only their
            // captions change, to the supplementary-module wording; key and Uid stay the same for
            // both prefixes.
            BT_ErfassungsfeldInfo<string> efi1 =
               new BT_ErfassungsfeldInfo<string>
                  {
                     Schluessel = "Schl1",
                     AnzeigeText = "Vollversicherungstarif *",
                     Uid = "Vollversicherungstarif",
                     UpdateNoetig = false
                  };
            if ( UebText.StartsWith( "Zusatzvers" ) )
            {
               efi1.AnzeigeText = "Ambulante Zusatzbausteine *";
            }
            efi1.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
            // AddTo places the field in efiGruppe and passes produkt with the getter/setter pair.
            // The Plus branch's preset fields and headers are instead added with efiGruppe.Add,
            // which gets neither produkt nor the pair.
            efi1.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            BT_ErfassungsfeldInfo<string> efi2 =
               new BT_ErfassungsfeldInfo<string>
                  {
                     Schluessel = "Schl2",
                     AnzeigeText = "Stationäre Ergänzung *",
                     Uid = "StationaereErgaenzung",
                     UpdateNoetig = false
                  };
            if ( UebText.StartsWith( "Zusatzvers" ) )
            {
               efi2.AnzeigeText = "Stationäre Zusatzbausteine *";
            }
            efi2.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
            efi2.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            BT_ErfassungsfeldInfo<string> efi3 =
               new BT_ErfassungsfeldInfo<string>
                  {
                     Schluessel = "Schl3",
                     AnzeigeText = "Zahnersatz und -ergänzung *",
                     Uid = "ZahnersatzUndZahnergaenzung",
                     UpdateNoetig = false
                  };
            if ( UebText.StartsWith( "Zusatzvers" ) )
            {
               efi3.AnzeigeText = "Zahn-Zusatzbausteine *";
            }
            efi3.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
            efi3.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            // Schl4 is a nullable bool, so it can hold null, true or false. It stays NurAnzeige
            // whatever UebText says.
            BT_ErfassungsfeldInfo<bool?> efi4 =
               new BT_ErfassungsfeldInfo<bool?>
                  {
                     Schluessel = "Schl4",
                     AnzeigeText = "Krankentagegeld für Arbeitnehmer (TA) *",
                     Uid = "KrankentagegeldArbeitnehmerTA",
                     UpdateNoetig = false
                  };
            efi4.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
            efi4.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            // Schl5 and Schl6 are flagged Pflichtfeld for every UebText. Schl6 is an int? carrying
            // the unit "EUR".
            BT_ErfassungsfeldInfo<string> efi5 =
               new BT_ErfassungsfeldInfo<string>
                  {
                     Schluessel = "Schl5",
                     AnzeigeText = "Nach ... Wochen",
                     Uid = "KrankentagegeldNachWochen",
                     UpdateNoetig = false
                  };
            efi5.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
            efi5.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            BT_ErfassungsfeldInfo<int?> efi6 =
               new BT_ErfassungsfeldInfo<int?>
                  {
                     AnzeigeText = "Tagessatz",
                     Uid = "Tagessatz",
                     Einheit = "EUR",
                     Schluessel = "Schl6",
                     UpdateNoetig = false
                  };
            efi6.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
            efi6.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            // Schl6a and Schl6b repeat the shape of Schl4 and Schl5 for the TS entry. Unlike
            // Schl4, however, Schl6a is flagged Pflichtfeld.
            BT_ErfassungsfeldInfo<bool?> efi6a =
               new BT_ErfassungsfeldInfo<bool?>
                  {
                     Schluessel = "Schl6a",
                     AnzeigeText = "Krankentagegeld für Selbstständige (TS) *",
                     Uid = "KrankentagegeldSelbststaendigeTS",
                     UpdateNoetig = false
                  };
            efi6a.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
            efi6a.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            BT_ErfassungsfeldInfo<string> efi6b =
               new BT_ErfassungsfeldInfo<string>
                  {
                     Schluessel = "Schl6b",
                     AnzeigeText = "Nach ... Wochen",
                     Uid = "KrankentagegeldNachWochen",
                     UpdateNoetig = false
                  };
            efi6b.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
            efi6b.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            BT_ErfassungsfeldInfo<bool?> efi7 =
               new BT_ErfassungsfeldInfo<bool?>
                  {
                     Schluessel = "Schl7",
                     AnzeigeText = "Krankenhaustagegeld (KHT) *",
                     Uid = "KrankenhaustagegeldKHT",
                     UpdateNoetig = false
                  };
            efi7.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
            efi7.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            BT_ErfassungsfeldInfo<string> efi8 =
               new BT_ErfassungsfeldInfo<string>
                  {
                     Schluessel = "Schl8",
                     AnzeigeText = "Pflegepflichtversicherung (PVN) *",
                     Uid = "PflegepflichtversicherungPVN",
                     UpdateNoetig = false
                  };
            // Schl8 and Schl9 are NurAnzeige for "Vollvers" and Pflichtfeld for "Zusatzvers";
            // Schl10 below uses the opposite mapping. The else-if adds at most one of the two
            // flags to each field.
            if ( UebText.StartsWith( "Vollvers" ) )
            {
               efi8.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
            }
            else if ( UebText.StartsWith( "Zusatzvers" ) )
            {
               efi8.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
            }
            efi8.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            BT_ErfassungsfeldInfo<bool?> efi9 =
               new BT_ErfassungsfeldInfo<bool?>
                  {
                     Schluessel = "Schl9",
                     AnzeigeText = "Beitragsentlastung im Alter (BET) *",
                     Uid = "BeitragsentlastungImAlterBET",
                     UpdateNoetig = false
                  };
            if ( UebText.StartsWith( "Vollvers" ) )
            {
               efi9.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
            }
            else if ( UebText.StartsWith( "Zusatzvers" ) )
            {
               efi9.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
            }
            efi9.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            BT_ErfassungsfeldInfo<bool?> efi10 =
               new BT_ErfassungsfeldInfo<bool?>
                  {
                     Schluessel = "Schl10",
                     AnzeigeText = "Option auf eine Vollversicherung *",
                     Uid = "OptionAufEineVollversicherung",
                     UpdateNoetig = false
                  };
            // Example: UebText "Zusatzversicherung" makes Schl10 NurAnzeige and Schl8 and Schl9
            // Pflichtfeld. "Vollversicherung" swaps all three.
            if ( UebText.StartsWith( "Vollvers" ) )
            {
               efi10.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
            }
            else if ( UebText.StartsWith( "Zusatzvers" ) )
            {
               efi10.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
            }
            efi10.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

            // Returning here leaves out the Plus-only fields Schl00 to Schl03 and Schl11, as well
            // as every ueb header.
            return efiGruppe;
         }
         // The Plus layout starts from the same factory group but uses its own key.
         efiGruppe = BT_KrankenEfiFactory.GruppeTarifEfi;
         efiGruppe.Schluessel = "unvollstaendigPlus";
         efiGruppe.AddKennzeichen( BT_Kennzeichen.ExpanderAufklappen );
         efiGruppe.AnzeigeText = "Versicherungsschutz";

         // Schl00 to Schl03 are flagged NurAnzeige and added with Add. The Wert preset on each of
         // them is what the group carries for that field.
         BT_ErfassungsfeldInfo<DateTime?> efiPlus0 = BT_KrankenEfiFactory.VersicherungsbeginnEfi;
         efiPlus0.Schluessel = "Schl00";
         // The start date is preset to the result of NaechsterMonatsErster, computed each time
         // this method runs. Rebuilding the group at a later time can therefore give a different
         // date.
         efiPlus0.Wert = BT_AllgemeineFunktionen.NaechsterMonatsErster();
         efiPlus0.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         efiGruppe.Add( efiPlus0 );

         BT_ErfassungsfeldInfo<string> efiPlus1 = BT_KrankenEfiFactory.ZahlweiseEfi;
         efiPlus1.Schluessel = "Schl01";
         // The choice list is materialised with ToList. Wert holds the Schluessel of
         // BT_ZahlweiseInfo.Monatlich, a key, not a display text.
         efiPlus1.AuswahlListe = BT_ZahlweiseInfo.AuswahlListe()
            .ToList();
         efiPlus1.Wert = BT_ZahlweiseInfo.Monatlich.Schluessel;
         efiPlus1.UpdateNoetig = false;
         efiPlus1.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         efiGruppe.Add( efiPlus1 );

         // Rabattstufe starts as the enum name of BT_ST_Berechnungsgrundlage.keine, stored as a
         // string. Its choices come from VertragsstatusListeKV.
         BT_ErfassungsfeldInfo<string> efiPlus2 =
            new BT_ErfassungsfeldInfo<string>
               {
                  Schluessel = "Schl02",
                  AnzeigeText = "Rabattstufe",
                  Uid = "Rabattstufe",
                  Wert = BT_ST_Berechnungsgrundlage.keine.ToString(),
                  AuswahlListe = BT_Auswahllisten.VertragsstatusListeKV.ToList(),
                  UpdateNoetig = false
               };
         efiPlus2.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         efiGruppe.Add( efiPlus2 );


         // Each of the two entries pairs a BT_ST_KVVersicherungart enum name with a display text.
         BT_ErfassungsfeldInfo<string> efiPlus3 =
            new BT_ErfassungsfeldInfo<string>
               {
                  Schluessel = "Schl03",
                  AnzeigeText = "Art der Versicherung *",
                  Uid = "ArtDerVersicherung",
                  UpdateNoetig = false,
                  AuswahlListe =
                     new List<BT_AuswahlEintrag<string>>
                        {
                           new BT_AuswahlEintrag<string>(
                              BT_ST_KVVersicherungart.Vollversicherung.ToString(),
                              "Private Krankheitskostenvollversicherung" ),
                           new BT_AuswahlEintrag<string>(
                              BT_ST_KVVersicherungart.ZALRORIX_Zusatzversicherung.ToString(),
                              "ZALRORIX Zusatzversicherung" )
                        }
               };
         // Wert is set to the display text of the entry, not to its enum key. Every later check
         // compares efiPlus3.Wert with "ZALRORIX Zusatzversicherung", so changing this text also
         // changes which labels and mandatory flags are applied below.
         if ( UebText.StartsWith( "Vollvers" ) )
         {
            // For "Vollvers", none of the later comparisons with the Zusatzversicherung text
            // match. Every Plus caption keeps its Vollversicherung wording, and ueb2 to ueb4
            // receive no Pflichtfeld.
            efiPlus3.Wert = "Private Krankheitskostenvollversicherung";
         }
         else if ( UebText.StartsWith( "Zusatzvers" ) )
         {
            efiPlus3.Wert = "ZALRORIX Zusatzversicherung";
         }

         // From here on, efiPlus3.Wert is read as the switch for the following captions and flags.
         efiPlus3.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         efiGruppe.Add( efiPlus3 );


         // InfoOberpunkt receives efiPlus3.Wert as its text, so this call must come after the Wert
         // assignment above. The Uid stays "Vollversicherung" even when the caption is replaced
         // for the supplementary case.
         BT_ErfassungsfeldInfo efiPlus4 = BT_ErfassungsfeldFabrik.InfoOberpunkt( "ueb1", efiPlus3.Wert );
         efiPlus4.Uid = "Vollversicherung";
         efiPlus4.AddKennzeichen( BT_Kennzeichen.ExpanderAufklappen );
         efiPlus4.AddKennzeichen( BT_Kennzeichen.PruefenBeiWeiter );

         // Example: UebText "Zusatzversicherung" puts the Zusatzversicherung display text into
         // efiPlus3.Wert. This comparison then holds, and the ueb1 caption becomes the
         // statutory-supplement text.
         if ( efiPlus3.Wert == "ZALRORIX Zusatzversicherung" )
         {
            efiPlus4.AnzeigeText = "Ergänzungen zur gesetzlichen Krankenversicherung";
         }
         efiGruppe.Add( efiPlus4 );


         // Schl1 to Schl10 reuse the keys of the non-Plus branch. Here the supplementary captions
         // depend on efiPlus3.Wert rather than UebText, which gives the same result for both
         // recognised prefixes. Setting the flag before or after the caption makes no difference.
         BT_ErfassungsfeldInfo<string> efiPlus5 =
            new BT_ErfassungsfeldInfo<string>
               {
                  Schluessel = "Schl1",
                  AnzeigeText = "Vollversicherungstarif *",
                  Uid = "Vollversicherungstarif",
                  UpdateNoetig = false
               };
         efiPlus5.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         if ( efiPlus3.Wert == "ZALRORIX Zusatzversicherung" )
         {
            efiPlus5.AnzeigeText = "Ambulante Zusatzbausteine *";
         }
         efiPlus5.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<string> efiPlus6 =
            new BT_ErfassungsfeldInfo<string>
               {
                  Schluessel = "Schl2",
                  AnzeigeText = "Stationäre Ergänzung *",
                  Uid = "StationaereErgaenzung",
                  UpdateNoetig = false
               };
         if ( efiPlus3.Wert == "ZALRORIX Zusatzversicherung" )
         {
            efiPlus6.AnzeigeText = "Stationäre Zusatzbausteine *";
         }
         efiPlus6.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         efiPlus6.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<string> efiPlus7 =
            new BT_ErfassungsfeldInfo<string>
               {
                  Schluessel = "Schl3",
                  AnzeigeText = "Zahnersatz und -ergänzung *",
                  Uid = "ZahnersatzUndZahnergaenzung",
                  UpdateNoetig = false
               };
         efiPlus7.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         if ( efiPlus3.Wert == "ZALRORIX Zusatzversicherung" )
         {
            efiPlus7.AnzeigeText = "Zahn- Zusatzbausteine *";
         }
         efiPlus7.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<bool?> efiPlus8 =
            new BT_ErfassungsfeldInfo<bool?>
               {
                  Schluessel = "Schl4",
                  AnzeigeText = "Krankentagegeld für Arbeitnehmer (TA) *",
                  UpdateNoetig = false
               };
         efiPlus8.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         efiPlus8.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<string> efiPlus9 =
            new BT_ErfassungsfeldInfo<string>
               {
                  Schluessel = "Schl5",
                  AnzeigeText = "Nach ... Wochen",
                  Uid = "KrankentagegeldNachWochen",
                  UpdateNoetig = false
               };
         efiPlus9.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         efiPlus9.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<int?> efiPlus10 =
            new BT_ErfassungsfeldInfo<int?>
               {
                  AnzeigeText = "Tagessatz",
                  Uid = "Tagessatz",
                  Einheit = "EUR",
                  Schluessel = "Schl6",
                  UpdateNoetig = false
               };
         efiPlus10.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         efiPlus10.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<bool?> efiPlus11 =
            new BT_ErfassungsfeldInfo<bool?>
               {
                  Schluessel = "Schl6a",
                  AnzeigeText = "Krankentagegeld für Selbstständige (TS) *",
                  Uid = "KrankentagegeldSelbststaendigeTS",
                  UpdateNoetig = false
               };
         efiPlus11.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         efiPlus11.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<string> efiPlus12 =
            new BT_ErfassungsfeldInfo<string>
               {
                  Schluessel = "Schl6b",
                  AnzeigeText = "Nach ... Wochen",
                  Uid = "KrankentagegeldNachWochen",
                  UpdateNoetig = false
               };
         efiPlus12.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         efiPlus12.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<bool?> efiPlus13 =
            new BT_ErfassungsfeldInfo<bool?>
               {
                  Schluessel = "Schl7",
                  AnzeigeText = "Krankenhaustagegeld (KHT) *",
                  Uid = "KrankenhaustagegeldKHT",
                  UpdateNoetig = false
               };
         efiPlus13.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         efiPlus13.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<string> efiPlus14 =
            new BT_ErfassungsfeldInfo<string>
               {
                  Schluessel = "Schl8",
                  AnzeigeText = "Pflegepflichtversicherung (PVN) *",
                  Uid = "PflegepflichtversicherungPVN",
                  UpdateNoetig = false
               };
         // Schl8 to Schl10 still branch on UebText directly, not on efiPlus3.Wert. For the two
         // recognised prefixes both tests agree, so the mapping matches the non-Plus branch.
         if ( UebText.StartsWith( "Vollvers" ) )
         {
            efiPlus14.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         }
         else if ( UebText.StartsWith( "Zusatzvers" ) )
         {
            efiPlus14.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         }
         efiPlus14.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<bool?> efiPlus15 =
            new BT_ErfassungsfeldInfo<bool?>
               {
                  Schluessel = "Schl9",
                  AnzeigeText = "Beitragsentlastung im Alter (BET) *",
                  Uid = "BeitragsentlastungImAlterBET",
                  UpdateNoetig = false
               };
         if ( UebText.StartsWith( "Vollvers" ) )
         {
            efiPlus15.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         }
         else if ( UebText.StartsWith( "Zusatzvers" ) )
         {
            efiPlus15.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         }
         efiPlus15.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         BT_ErfassungsfeldInfo<bool?> efiPlus16 =
            new BT_ErfassungsfeldInfo<bool?>
               {
                  Schluessel = "Schl10",
                  AnzeigeText = "Option auf eine Vollversicherung *",
                  Uid = "OptionAufEineVollversicherung",
                  UpdateNoetig = false
               };
         if ( UebText.StartsWith( "Vollvers" ) )
         {
            efiPlus16.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         }
         else if ( UebText.StartsWith( "Zusatzvers" ) )
         {
            efiPlus16.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         }
         efiPlus16.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         // Schl11 exists only in the Plus layout and is always NurAnzeige. It is the last field
         // added before the product checks, so it is present even when produkt is null.
         BT_ErfassungsfeldInfo<bool?> efiPlus17 =
            new BT_ErfassungsfeldInfo<bool?>
               {
                  Schluessel = "Schl11",
                  AnzeigeText = "Absicherung für den Pflegefall *",
                  Uid = "AbsicherungFuerDenPflegefall",
                  UpdateNoetig = false
               };
         efiPlus17.AddKennzeichen( BT_Kennzeichen.NurAnzeige );
         efiPlus17.AddTo( efiGruppe, produkt, GetWertProduktObj, SetWertProduktObj, false );

         // A null produkt or a null Elementarprodukt ends the group here, without ueb2 to ueb4.
         // All earlier AddTo calls have already received this same produkt.
         if ( produkt == null || produkt.Elementarprodukt == null )
         {
            return efiGruppe;
         }
         // The headers also need at least one BT_Tarif element with a non-null TarifID; OfType
         // skips every element of another type. Example: two BT_Tarif with TarifID null make All
         // true, and the method returns. A single BT_Tarif with a TarifID makes both tests false,
         // so execution continues. BT_Tarif here is the Kranken type chosen by the using alias.
         if ( !produkt.Elementarprodukt.OfType<BT_Tarif>()
                .Any() || produkt.Elementarprodukt.OfType<BT_Tarif>()
                                    .All( ep => ep.TarifID == null ) )
         {
            return efiGruppe;
         }

         // ueb2 to ueb4 are section headers built the same way as ueb1, each with
         // ExpanderAufklappen and PruefenBeiWeiter.
         BT_ErfassungsfeldInfo efiPlus18 = BT_ErfassungsfeldFabrik.InfoOberpunkt( "ueb2", "Anwartschaft Krankheitskostenvollvers." );
         efiPlus18.Uid = "GruppeAnwartschaftAufVollversicherung";
         efiPlus18.AddKennzeichen( BT_Kennzeichen.ExpanderAufklappen );
         efiPlus18.AddKennzeichen( BT_Kennzeichen.PruefenBeiWeiter );

         // ueb2 and, below, ueb3 get Pflichtfeld only when efiPlus3.Wert is the Zusatzversicherung
         // display text.
         if ( efiPlus3.Wert == "ZALRORIX Zusatzversicherung" )
         {
            efiPlus18.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         }
         efiGruppe.Add( efiPlus18 );


         BT_ErfassungsfeldInfo efiPlus19 = BT_ErfassungsfeldFabrik.InfoOberpunkt( "ueb3", "Wechsel PKV zu EVRIDEX KV" );
         efiPlus19.Uid = "KrankenkassenWechselJN";
         efiPlus19.AddKennzeichen( BT_Kennzeichen.ExpanderAufklappen );
         efiPlus19.AddKennzeichen( BT_Kennzeichen.PruefenBeiWeiter );

         if ( efiPlus3.Wert == "ZALRORIX Zusatzversicherung" )
         {
            efiPlus19.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         }
         efiGruppe.Add( efiPlus19 );


         BT_ErfassungsfeldInfo efiPlus20 = BT_ErfassungsfeldFabrik.InfoOberpunkt( "ueb4", "Manuelle Risikozuschläge" );
         efiPlus20.Uid = "ManuelleRisikozuschlaege";
         efiPlus20.AddKennzeichen( BT_Kennzeichen.ExpanderAufklappen );
         efiPlus20.AddKennzeichen( BT_Kennzeichen.PruefenBeiWeiter );

         // ueb4 becomes Pflichtfeld only for the Zusatzversicherung value, and only when there is
         // no current user or that user lacks KV_ZuschlagZusatzErlaubt. Because || short-circuits,
         // IstRechtVorhanden is never called on a null user. Example: Zusatzversicherung with a
         // user who holds the right gives no flag. With no user, the flag is added.
         // Vollversicherung never gets it.
         if ( efiPlus3.Wert == "ZALRORIX Zusatzversicherung" && ( AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden( BT_Rechtezugriff.KV_ZuschlagZusatzErlaubt ) ) )
         {
            efiPlus20.AddKennzeichen( BT_Kennzeichen.Pflichtfeld );
         }
         efiGruppe.Add( efiPlus20 );

         // The Plus group holds, in insertion order, Schl00 to Schl03, then ueb1, then Schl1 to
         // Schl11, then ueb2 to ueb4.
         return efiGruppe;
      }

      #endregion //Dynamische Erfassungsfelder
   }
   #endregion //Klassendefinition
}
