/*
 * Builds the closing and consent tabs of the analysis as trees of BT_ErfassungsfeldInfo and writes
 * the values the user entered back into the business data. The Add methods create field nodes and
 * attach getter and setter delegates. The SetTab methods walk a tab's child nodes by Schluessel
 * and pass each one to a SetWert method. Those methods write to AnalyseDaten.Folgetermin,
 * Daten.Dokumentanforderung or the Geschaeftsvorgang free text. Which printout pages can be
 * selected depends on IstDruckenErlaubt, which builds the personal-data, statutory-pension and
 * income/expense trees itself to check their required fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;

namespace SYRIVO.Net.BL.AnalyseOF
{
   public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
   {
      /// <summary>
      /// Fills the output group with page checkboxes and a PDF button row. The "Erfasste Daten"
      /// checkbox is added in every case; the three analysis pages are added only when printing is
      /// allowed. The analysis and data pages get both the getter and the setter. Summary and
      /// contract overview are added with the getter only.
      /// </summary>
      protected void
         AddEfisSeitenAuswahlExpander(BT_ErfassungsfeldInfo gruppeUmfangAngebot)
      {
         BT_ErfassungsfeldInfo efiGruppe;

         //Datenseite
         efiGruppe = new BT_ErfassungsfeldInfo<bool?>(BT_AnalyseEfiSchluessel.SeiteErfassteDaten, "Erfasste Daten", BT_Typ.CheckBoxLabel).AddTo(gruppeUmfangAngebot, GetWertSeitenAuswahl, true, SetWertSeitenAuswahl, true);

         // This check rebuilds several field trees through SindPflichtfelderBefuellt, so creating
         // this group does noticeably more work once a partial analysis has been recorded.
         if (IstDruckenErlaubt())
         {
            //Analyse Seiten
            efiGruppe = new BT_ErfassungsfeldInfo<bool?>(BT_AnalyseEfiSchluessel.SeiteAnalyse, "Versicherungsanalyse", BT_Typ.CheckBoxLabel).AddTo(gruppeUmfangAngebot, GetWertSeitenAuswahl, true, SetWertSeitenAuswahl, true);

            //Zusammenfassung und Vertragsspiegel
            efiGruppe = new BT_ErfassungsfeldInfo<bool?>(BT_AnalyseEfiSchluessel.SeiteZusammenfassung, "Zusammenfassung", BT_Typ.CheckBoxLabel).AddTo(gruppeUmfangAngebot, GetWertSeitenAuswahl);
            efiGruppe = new BT_ErfassungsfeldInfo<bool?>(BT_AnalyseEfiSchluessel.SeiteVertragsspiegel, "Vertragsspiegel", BT_Typ.CheckBoxLabel).AddTo(gruppeUmfangAngebot, GetWertSeitenAuswahl);
         }
         else
         {
            // When printing is not allowed, an info text takes the place of the three analysis
            // checkboxes.
            BT_AnalyseEfiFactory.InfotextDruckausgabe.AddTo(gruppeUmfangAngebot);
         }

         //Button PDF-Ausgabe
         BT_ErfassungsfeldInfo efiButtonZeile = BT_AnalyseEfiFactory.ButtonZeile;

         BT_AnalyseEfiFactory.AddButtonPdfAnzeigen(efiButtonZeile);

         // The button row is attached after the checkboxes, so it is the group's last child.
         efiButtonZeile.AddTo(gruppeUmfangAngebot);
      }

      /// <summary>
      /// Decides whether the analysis pages may be printed. Example: if neither partial analysis is
      /// recorded, the result is true. If provision needs is recorded for an employed customer, the
      /// result is true only when every required field is filled. For a self-employed or
      /// non-employed customer with a recorded partial analysis, the result is false.
      /// </summary>
      private bool IstDruckenErlaubt()
      {
         // "== true" turns a null result from GetTeilanalyseErfassung into "not recorded".
         bool istTeilanalyseErfasstVorsorgebedarf = AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.VORSORGEBEDARF) == true;
         bool istTeilanalyseErfasstEinnahmenAusgaben = AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.EINNAHMEN_AUSGABEN_KALKULATION) == true;

         if (!istTeilanalyseErfasstVorsorgebedarf && !istTeilanalyseErfasstEinnahmenAusgaben)
         {
            //Wenn weder Vorsorgebedarf noch EA erfasst wurde, darf eine Analyse erstellt werden
            return true;
         }

         //Bei Selbstständigen oder Personen ohne Einkommen muss immer ein manuelles Ausdrucken möglich sein
         //Bei Personen nicht belegten notwendigen Felder kann der Ausdruck ebenfalls nicht erstellt werden
         if ((istTeilanalyseErfasstVorsorgebedarf || istTeilanalyseErfasstEinnahmenAusgaben)
             && !KundeAlsPerson.IstSelbststaendig()
             && !KundeAlsPerson.IstNichtErwerbstaetig()
             && SindPflichtfelderBefuellt())
         {
            // All three conditions must hold together: an employed person (neither self-employed
            // nor non-employed) whose visible required fields all have values.
            return true;
         }

         return false;
      }

      /// <summary>
      /// Maps an appointment field key to the matching property of the passed BT_Folgetermin. A
      /// missing or wrongly typed object gives null for date, time and topic.
      /// </summary>
      private object GetWertFolgetermin(BT_ErfassungsfeldInfo efi, object folgeterminObj)
      {
         var termin = folgeterminObj as BT_Folgetermin;

         switch (efi.Schluessel)
         {
            case BT_AnalyseEfiSchluessel.FolgeterminDatum:
               if (termin == null)
               {
                  return null;
               }
               return termin.Datum_DateTime;
            case BT_AnalyseEfiSchluessel.GespraechUhrzeit:
               if (termin == null)
               {
                  return null;
               }
               return termin.Uhrzeit_DateTime;
            case BT_AnalyseEfiSchluessel.FolgeterminThema:
               if (termin == null)
               {
                  return null;
               }
               return termin.Thema;
            case BT_AnalyseEfiSchluessel.Wiedervorlage:
               // The reminder checkbox never returns null: it is ticked only when an appointment
               // exists and a reminder is requested.
               return termin != null && termin.TerminErinnerung == BT_ST_TerminErinnerung.Gewuenscht ? true : false;
            case BT_AnalyseEfiSchluessel.WeitereEingabe:
               return false; //Diese Checkbox ist nur ein Event und kein Datenelement
            default:
               return null;
         }
      }

      /// <summary>
      /// A page counts as selected when any document request's DokumentID contains the page ID
      /// text. The match is a substring test, so it also hits IDs that only contain that text. Null
      /// field or null Daten gives null instead of a bool.
      /// </summary>
      private object GetWertSeitenAuswahl(BT_ErfassungsfeldInfo efi)
      {
         if (efi == null)
         {
            return null;
         }

         if (Daten == null)
         {
            return null;
         }

         switch (efi.Schluessel)
         {
            case BT_AnalyseEfiSchluessel.SeiteErfassteDaten:
               return Daten.Dokumentanforderung.Any(x => x.DokumentID.Contains(SeitenID.ERFASSTE_DATEN.ToString()));
            case BT_AnalyseEfiSchluessel.SeiteAnalyse:
               return Daten.Dokumentanforderung.Any(x => x.DokumentID.Contains(SeitenID.Analyse.ToString()));
            case BT_AnalyseEfiSchluessel.SeiteZusammenfassung:
               return Daten.Dokumentanforderung.Any(x => x.DokumentID.Contains(SeitenID.AnalyseZusammenfassung.ToString()));
            case BT_AnalyseEfiSchluessel.SeiteVertragsspiegel:
               return Daten.Dokumentanforderung.Any(x => x.DokumentID.Contains(SeitenID.AnalyseVersorgungsspiegel.ToString()));
            default:
               return null;
         }
      }

      /// <summary>
      /// Reads the note from the Geschaeftsvorgang that BT_Basis resolves from Daten. Every other
      /// key gives null.
      /// </summary>
      internal object GetWertNotiz(BT_ErfassungsfeldInfo efi)
      {
         if (efi.Schluessel == BT_AnalyseEfiSchluessel.Notiz)
         {
            BT_Geschaeftsvorgang geschaeftsvorgang = BT_Basis.GetGeschaeftsvorgang(Daten, Meldungen);
            return geschaeftsvorgang.Freitext;
         }
         return null;
      }

      /// <summary>
      /// Entry point for saving the closing tab. Each child group is dispatched by its key, and
      /// unknown groups are skipped.
      /// </summary>
      public void SetTabAbschluss(BT_ErfassungsfeldInfo expander)
      {
         foreach (var infogruppe in expander.KindInfos)
         {
            switch (infogruppe.Schluessel)
            {
               case BT_AnalyseEfiSchluessel.GruppeFolgetermin:
                  SetWertFolgetermin(infogruppe);
                  break;
               case BT_AnalyseEfiSchluessel.GruppeKalender:
                  SetWertKalendereintraege(infogruppe);
                  break;
               case BT_AnalyseEfiSchluessel.GruppeNotiz:
                  SetWertNotiz(infogruppe);
                  break;
               case BT_AnalyseEfiSchluessel.GruppeAusgabe:
                  SetWertAusgabe(infogruppe);
                  break;
               default:
                  break;
            }
         }
      }

      /// <summary>
      /// Sending is triggered by the presence of the email button node in the "GruppeButtonZeile"
      /// row. The appointments are sent first, then the follow-up appointments.
      /// </summary>
      private void SetWertKalendereintraege(BT_ErfassungsfeldInfo efiAbschluss)
      {
         foreach (var gruppeKalender in efiAbschluss.KindInfos)
         {
            if (gruppeKalender.Schluessel == "GruppeButtonZeile")
            {
               foreach (var efiButton in gruppeKalender.KindInfos)
               {
                  if (efiButton.Schluessel == BT_AnalyseEfiSchluessel.ButtonEmailVersand)
                  {
                     SendeTerminePerEmail();
                     SendeFolgeterminPerEmail();
                  }
               }
            }
         }
      }

      /// <summary>
      /// Writes each appointment group back to AnalyseDaten.Folgetermin. A group whose key suffix
      /// after UeberschriftFolgetermin is not a number is ignored.
      /// </summary>
      private void SetWertFolgetermin(BT_ErfassungsfeldInfo efiFolgeterminGruppen)
      {
         // Counts removals made so far in this pass, for the index shift below. Example: groups 1
         // to 3, group 1 deleted, so group 2 then uses index 1.
         int geloescht = 0;
         foreach (var folgeterminGruppe in efiFolgeterminGruppen.KindInfos)
         {
            string indexString = folgeterminGruppe.Schluessel.Substring(BT_AnalyseEfiSchluessel.UeberschriftFolgetermin.Length);

            int index = 0;
            if (int.TryParse(indexString, out index))
            {
               // Index is 1-based, taken from the digits after the FOLGETERMIN prefix in the
               // group key, so "Folgetermin3" maps to list position 2. Each removal in this pass
               // shifts the later appointments down by one, so the later groups are moved with
               // them.
               index -= geloescht;
               // den Inhalt im BL Speicher löschen
               if(folgeterminGruppe.IstDatenLoeschen())
               { 
                  // Removal happens before any field is read, and the following continue skips
                  // that group's fields.
                  AnalyseDaten.Folgetermin.RemoveAt(index - 1);
                  geloescht++;
                  continue;
               }            
            
               BT_Folgetermin termin = null;
               // When the list is shorter than the index, termin stays null. Its date, topic and
               // time fields are then skipped, but the reminder and "add another" fields are still
               // evaluated.
               if (AnalyseDaten.Folgetermin.Count >= index)
               {
                  termin = AnalyseDaten.Folgetermin.ElementAt(index - 1);
               }

               foreach (var efiFolge in folgeterminGruppe.KindInfos)
               {
                  switch (efiFolge.Schluessel)
                  {
                     case BT_AnalyseEfiSchluessel.FolgeterminDatum:
                        // Inside the switch, continue moves on to the next field of this group,
                        // which here has the same effect as break.
                        if(termin == null) continue;
                        termin.Datum_DateTime = efiFolge.WertDatum();
                        break;
                     case BT_AnalyseEfiSchluessel.FolgeterminThema:
                        if (termin == null) continue;
                        termin.Thema = efiFolge.WertText();
                        break;
                     case BT_AnalyseEfiSchluessel.GespraechUhrzeit:
                        if (termin == null) continue;
                        termin.Uhrzeit_DateTime = efiFolge.WertDatum();
                        break;
                     case BT_AnalyseEfiSchluessel.Wiedervorlage:
                        // Ticked sets a requested reminder, unticked sets no reminder, and null
                        // leaves the stored value unchanged.
                        bool? istWiedervorlage = efiFolge.WertBool();
                        if (istWiedervorlage == true && termin != null)
                        {
                           termin.TerminErinnerung = BT_ST_TerminErinnerung.Gewuenscht;
                           break;
                        }
                        istWiedervorlage = efiFolge.WertBool();
                        if (istWiedervorlage == false && termin != null)
                        {
                           termin.TerminErinnerung = BT_ST_TerminErinnerung.KeineErinnerung;
                           break;
                        }
                        break;
                     case BT_AnalyseEfiSchluessel.WeitereEingabe:
                        // The checkbox only acts as a trigger: ticked, it appends one empty
                        // appointment, independent of termin.
                        if (efiFolge.WertBool() == true)
                           AnalyseDaten.Folgetermin.Add(new BT_Folgetermin());
                        break;
                     default: break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Copies the note text into the Geschaeftsvorgang's Freitext. Only children with the Notiz
      /// key are written.
      /// </summary>
      private void SetWertNotiz(BT_ErfassungsfeldInfo efiNotizGruppe)
      {
         foreach (var efiNotiz in efiNotizGruppe.KindInfos)
         {
            if (efiNotiz.Schluessel == BT_AnalyseEfiSchluessel.Notiz)
            {
               BT_Geschaeftsvorgang geschaeftsvorgang = BT_Basis.GetGeschaeftsvorgang(Daten, Meldungen);
               geschaeftsvorgang.Freitext = efiNotiz.WertText();
            }
         }

      }

      /// <summary>
      /// Each child of the output group goes through the page-selection setter, which itself
      /// ignores keys it does not know.
      /// </summary>
      private void SetWertAusgabe(BT_ErfassungsfeldInfo efiUebertragenGruppe)
      {
         foreach (var efiUebertragen in efiUebertragenGruppe.KindInfos)
         {
            SetWertSeitenAuswahl(efiUebertragen);
         }
      }

      //SYRIVO-Seite Seitenauswahl ihren Werten zuordnen
      internal void SetWertSeitenAuswahl(BT_ErfassungsfeldInfo efi)
      {
         // Nodes marked not to call their setter leave the document requests untouched.
         if (efi == null || efi.IstSetterNichtAufrufen())
         {
            return;
         }

         // UVIFC-2158 Alle Versorgungsübersicht, gesmtl. Rente Seiten herausschmeißen.
         // Es reicht nicht die beiden Komponenten auf nicht herzustellen
         // die Dokumentanforderung muss auch herausgeworfen werden
         // Grund ist dass die Analyse alle die Array Komponenten (auch leere) auswertet.
         // Beim der R000 Generierung ist es dagegen ganz anderes
         Daten.Dokumentanforderung.RemoveAll(x => x.DokumentID.Contains(SeitenID.RENTENPLUS.ToString()));
         // Both removals run on every call, even for keys the switch below does not handle.
         Daten.Dokumentanforderung.RemoveAll(x => x.DokumentID.Contains(SeitenID.GESETZLICHE_RENTE.ToString()));

         // DokAnforderungSetzen receives the checkbox value, which may be null.
         switch (efi.Schluessel)
         {
            case BT_AnalyseEfiSchluessel.SeiteErfassteDaten:
               DokAnforderungSetzen(SeitenID.ERFASSTE_DATEN, efi.WertBool());
               break;
            case BT_AnalyseEfiSchluessel.SeiteAnalyse:
               DokAnforderungSetzen(SeitenID.Analyse, efi.WertBool());
               break;
            case BT_AnalyseEfiSchluessel.SeiteZusammenfassung:
               DokAnforderungSetzen(SeitenID.AnalyseZusammenfassung, efi.WertBool());
               break;
            case BT_AnalyseEfiSchluessel.SeiteVertragsspiegel:
               DokAnforderungSetzen(SeitenID.AnalyseVersorgungsspiegel, efi.WertBool());
               break;
            default: break;
         }
      }

      /// <summary>
      /// Builds three field trees with checking switched on: personal data, statutory pensions, and
      /// income and expenses. The checks stop at the first tree that has an unfilled required
      /// field. Building the personal-data tree may also attach a hint message as a side effect.
      /// </summary>
      private bool SindPflichtfelderBefuellt()
      {
         List<BT_ErfassungsfeldInfo> errInfos = new List<BT_ErfassungsfeldInfo>();
         errInfos.Add(AddEfisPersoenlicheDaten(true));
         errInfos.Add(AddEfisGesetzlicheRenten());
         errInfos.Add(AddEfisEinnahmenAusgaben(true));

         bool sindAllePflichteFelderVorhanden = true;
         foreach (var efiPruefung in errInfos)
         {
            if (!SindPflichtfelderBefuellt(efiPruefung))
            {
               sindAllePflichteFelderVorhanden = false;
               break;
            }
         }

         return sindAllePflichteFelderVorhanden;
      }

      /// <summary>
      /// Checks depth-first, node before children, and stops at the first failure. A null tree
      /// counts as filled.
      /// </summary>
      private static bool SindPflichtfelderBefuellt(BT_ErfassungsfeldInfo efis)
      {
         if (efis == null)
         {
            return true;
         }
         if (!IstPflichtfeldBefuellt(efis))
         {
            return false;
         }

         //Rekursiv alle Sub-Felder prüfen
         foreach (BT_ErfassungsfeldInfo efi in efis.KindInfos)
         {
            if (!SindPflichtfelderBefuellt(efi))
            {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Only visible required fields without a value fail. Invisible or optional fields always
      /// pass.
      /// </summary>
      private static bool IstPflichtfeldBefuellt(BT_ErfassungsfeldInfo efi)
      {
         if (efi.PflichtFeld && !efi.IstUnsichtbar() && !efi.HatWert())
         {
            return false;
         }
         return true;
      }

      //Einwilligungen
      public BT_ErfassungsfeldInfo AddEfisEinwilligungen()
      {
         BT_ErfassungsfeldInfo expanderFormularKunden = new BT_ErfassungsfeldInfo();
         expanderFormularKunden.Schluessel = "Einwilligungen";
         AddKundedatenAnalysevertragWerbeeinwilligung(expanderFormularKunden);
         AddGruppeAnalyseVertrag(expanderFormularKunden);
         AddGruppeWerbung(expanderFormularKunden);
         return expanderFormularKunden;
      }

      /// <summary>
      /// Saves the consent tab. The two groups and the contract number get their own handling, and
      /// every other node is treated as a customer person field.
      /// </summary>
      public void SetTabEinwilligungen(BT_ErfassungsfeldInfo expander)
      {
         if (expander == null)
         {
            return;
         }
         foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
         {
            switch (efi.Schluessel)
            {
               case "GruppeAnalyseAuftrag":
                  SetWertAnalyseAuftrag(efi);
                  break;
               case "GruppeWerbung":
                  SetWertEfiWerbeeinwilligung(efi);
                  break;
               case "VtrgVsnr":
                  SetEfiVertragsNr(efi.WertText());
                  break;
               default:
                  SetWertPerson(efi, KundeAlsPerson);
                  break;
            }
         }
      }

      //Persönliche Daten

      public BT_ErfassungsfeldInfo AddEfisPersoenlicheDaten(bool pruefen)
      {
         BT_ErfassungsfeldInfo expanderUeberschrift = new BT_ErfassungsfeldInfo("PersoenlicheDaten");

         GetBeratungseinstellungen(expanderUeberschrift, pruefen);

         //Personen erfassen, Kunde + LP
         expanderUeberschrift.Add(GetExpanderPersonen(pruefen));

         //Kinder
         expanderUeberschrift.Add(GetExpanderKinder());

         BT_ErfassungsfeldInfo efiButtonZeileBiPro = GetBiproButtonZeile();
         if (efiButtonZeileBiPro != null)
            efiButtonZeileBiPro.AddTo(expanderUeberschrift);

         return expanderUeberschrift;
      }

      /// <summary>
      /// Adds four topic checkboxes, each created with true as its last argument, plus a text field
      /// that is added with the getter only. A topic is flagged NICHT_STANDARD when the customer
      /// already has a matching contract.
      /// </summary>
      private void GetBeratungseinstellungen(BT_ErfassungsfeldInfo expanderUeberschrift, bool pruefen)
      {
         BT_ErfassungsfeldInfo efiGruppeSituation = new BT_ErfassungsfeldInfo("GruppeVersorgungssituation", "Der Kunde wünscht eine Beratung zu folgenden Themenbereichen:");
         expanderUeberschrift.Add(efiGruppeSituation);

         BT_ErfassungsfeldInfo<bool?> efiSituationRundumSchutzMobil =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(BT_AnalyseEfiSchluessel.BeratungRundumSchutzMobil, "RundumSchutz mobil", true);
         if (HatVertragRundumSchutzMobil())
         {
            efiSituationRundumSchutzMobil.AddKennzeichen(BT_Kennzeichen.NICHT_STANDARD);
         }
         efiSituationRundumSchutzMobil.AddTo(expanderUeberschrift, GetWertBeratungseinstellung, SetBeratungseinstellung, true);

         BT_ErfassungsfeldInfo<bool?> efiSituationExistenzsicherheit =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(BT_AnalyseEfiSchluessel.BeratungExistenzsicherheit, "Existenzsicherheit", true);
         if (HatVertragExistenz())
         {
            efiSituationExistenzsicherheit.AddKennzeichen(BT_Kennzeichen.NICHT_STANDARD);
         }

         efiSituationExistenzsicherheit.AddTo(expanderUeberschrift, GetWertBeratungseinstellung, SetBeratungseinstellung, true);

         BT_ErfassungsfeldInfo<bool?> efiSituationSchutzHabUndGut =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(BT_AnalyseEfiSchluessel.BeratungSchutzHabUndGut, "Schutz für Hab und Gut", true);
         if (HatVertragHabUndGut())
         {
            efiSituationSchutzHabUndGut.AddKennzeichen(BT_Kennzeichen.NICHT_STANDARD);
         }
         efiSituationSchutzHabUndGut.AddTo(expanderUeberschrift, GetWertBeratungseinstellung, SetBeratungseinstellung, true);

         BT_ErfassungsfeldInfo<bool?> efiSituationZukunftssicherheit =
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(BT_AnalyseEfiSchluessel.BeratungZukunftssicherheit, "Zukunftssicherheit", true);
         if (HatVertragZukunft())
         {
            efiSituationZukunftssicherheit.AddKennzeichen(BT_Kennzeichen.NICHT_STANDARD);
         }
         efiSituationZukunftssicherheit.AddTo(expanderUeberschrift, GetWertBeratungseinstellung, SetBeratungseinstellung, true);

         BT_ErfassungsfeldFabrik.
            InfoString(BT_AnalyseEfiSchluessel.BeratungEinzelanalyse, "Der Kunde wünscht, die Beratung auf folgendes Thema zu beschränken:").AddTo(expanderUeberschrift, GetWertBeratungseinstellung);

         //Es muss mindestens ein Thema angehakt werden
         if (pruefen)
         {
            // An empty Teilanalyse list also triggers the hint. The message is attached to the
            // first checkbox only.
            if (!AnalyseDaten.Teilanalyse.Any(x => x.Erfassung == true))
            {
               var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info, null, "Bitte mindestens ein Beratungsthema auswählen.");
               efiSituationRundumSchutzMobil.AddMeldung(meldung);
            }
         }
      }

      /// <summary>
      /// True when the customer has any motor, accident or legal-protection contract. The accident
      /// check runs even when AnalysePartnerDatenKunde is null.
      /// </summary>
      private bool HatVertragRundumSchutzMobil()
      {
         //Bei KFZ, Unfall oder Rechtsschutz einen Vertrag vorhanden
         if (AnalysePartnerDatenKunde != null &&
             AnalysePartnerDatenKunde.GetKfzVertraege().Any())
         {
            return true;
         }
         if (GetUnfallvertraege().Any())
         {
            return true;
         }
         if (AnalysePartnerDatenKunde != null &&
             AnalysePartnerDatenKunde.GetRechtsschutzVertraege().Any())
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// True when the customer has a contract of any of these kinds: composite contract in the
      /// care risk group, daily sickness benefit, occupational disability, care, or risk contract.
      /// The checks run in that order and stop at the first hit. The later checks do not depend on
      /// AnalysePartnerDatenKunde.
      /// </summary>
      private bool HatVertragExistenz()
      {
         //Bei BU, Risiko, Krankentagegeld oder Pflege einen Vertrag vorhanden
         if (AnalysePartnerDatenKunde != null &&
             GetKompositVertraege(AnalysePartnerDatenKunde, BT_GruppeRisikoSparte.RISIKO_GRUPPE_PFLEGE).Any())
         {
            return true;
         }
         if (GetKrankentagegeldVersicherung().Any())
         {
            return true;
         }
         if (GetBuVertraegeNvc().Any())
         {
            return true;
         }
         if (GetAllePflegeVertraege().Any())
         {
            return true;
         }
         if (GetAlleRisikovertraege().Any())
         {
            return true;
         }
         return false;
      }
   }
}
