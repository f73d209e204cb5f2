/*
 * Builds two groups of input fields: Freitext fields 1 to 5, and the Vorvertragsdaten carry-over
 * options. Each field is bound to a getter and a setter that read and write the Geschaeftsvorgang
 * held in Daten. Both builders return null in the EntfernungBestehenderAktion context. They also
 * return null when a reference-based context finds AktuelleBestandsaktionDaten with an empty
 * Referenzaktion. The BiPRO setters look up the first BT_BestandsaktionDaten in
 * ZusaetzlicheGeschaeftsvorgangDaten and create and append one when none exists, so later reads
 * find the same object. Freitext values are matched to positions 1 to 5 by the field's Schluessel
 * string, and the 3 percent option is stored as a Prozentsatz of 3 or null.
 */
using System;
using System.Linq;
using System.Reflection;

using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;

#pragma warning disable 1591

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
   public partial class BT_BestandsaktionenLebenOF : BT_BestandsaktionLeben, IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
   {
      #region Private Methoden
      /// <summary>
      /// Returns the Freitext group, or null when the editing context or a missing Referenzaktion
      /// rules it out; any exception is logged and rethrown.
      /// </summary>
      private BT_ErfassungsfeldInfo FreiTexte()
      {
         try
         {
            // In the three contexts that work from an existing or referenced action, a present
            // AktuelleBestandsaktionDaten without Referenzaktion hides the group. For example,
            // NeuerstellungAusReferenzAktion with Referenzaktion "" returns null. When
            // AktuelleBestandsaktionDaten itself is null, this check is skipped and the group can
            // still be built.
            if (BearbeitungsKontextAusBiPRO == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion
                || BearbeitungsKontextAusBiPRO == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion
                || BearbeitungsKontextAusBiPRO == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
            {
               if (AktuelleBestandsaktionDaten != null)
               {
                  if (string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                     return null;
               }
            }

            // EntfernungBestehenderAktion never gets the group, even with a Referenzaktion set; it
            // falls through to the null at the end.
            if (BearbeitungsKontextAusBiPRO != SYRIVO.Net.DM.Zendelio.Leben.BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
            {
               BT_ErfassungsfeldInfo oberpunkt = BT_BestandsaktionLebenEFIFactory.FreitexteOberpunkt();
               // All five fields share one getter and one setter. Those tell the fields apart only
               // by the Schluessel each factory method assigns, so a new field needs a matching
               // case in both switch statements.
               BT_BestandsaktionLebenEFIFactory.Freitext1().AddTo(oberpunkt, GetFreitextWert, SetFreitexte, true);
               BT_BestandsaktionLebenEFIFactory.Freitext2().AddTo(oberpunkt, GetFreitextWert, SetFreitexte, true);
               BT_BestandsaktionLebenEFIFactory.Freitext3().AddTo(oberpunkt, GetFreitextWert, SetFreitexte, true);
               BT_BestandsaktionLebenEFIFactory.Freitext4().AddTo(oberpunkt, GetFreitextWert, SetFreitexte, true);
               BT_BestandsaktionLebenEFIFactory.Freitext5().AddTo(oberpunkt, GetFreitextWert, SetFreitexte, true);
               return oberpunkt;
            }

            return null;
         }
         catch (Exception ex)
         {
            // The error is logged under DataLayer and then rethrown, so the caller still sees the
            // failure; the other methods follow the same pattern.
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex);
            throw ex;
         }
      }

      /// <summary>
      /// Returns string.Empty when the field or Daten is null. An unknown Schluessel or a missing
      /// entry at the position passes null through from GetFreitextAusBiPro instead.
      /// </summary>
      private string GetFreitextWert(BT_ErfassungsfeldInfo erfassungsfeldInfo)
      {
         try
         {
            if (erfassungsfeldInfo != null)
            {
               // Daten is read once into a local, so the null check and the call work on the same
               // instance.
               var daten = Daten;
               if (daten != null)
               {
                  return GetFreitextAusBiPro(erfassungsfeldInfo, daten);
               }
            }
            return string.Empty;
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
            throw ex;
         }
      }

      /// <summary>
      /// Maps the Schluessel to a position and returns that entry's Text; for example
      /// "FreitextErfassungsfeld3Schluessel" reads position 3. daten is only null-checked here,
      /// because the text itself comes through GetFreiText from AktuelleBestandsaktionDaten.
      /// </summary>
      private string GetFreitextAusBiPro(BT_ErfassungsfeldInfo erfassungsfeldInfo, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
      {
         try
         {
            string ausgabe = null;
            SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionFreitext freitext;

            if (erfassungsfeldInfo != null && daten != null)
            {
               // A key that matches no case leaves ausgabe null, so the method returns null.
               switch (erfassungsfeldInfo.Schluessel)
               {
                  case "FreitextErfassungsfeld1Schluessel":
                     freitext = GetFreiText(1);
                     if (freitext != null)
                        ausgabe = freitext.Text;
                     break;
                  case "FreitextErfassungsfeld2Schluessel":
                     freitext = GetFreiText(2);
                     if (freitext != null)
                        ausgabe = freitext.Text;
                     break;
                  case "FreitextErfassungsfeld3Schluessel":
                     freitext = GetFreiText(3);
                     if (freitext != null)
                        ausgabe = freitext.Text;
                     break;
                  case "FreitextErfassungsfeld4Schluessel":
                     freitext = GetFreiText(4);
                     if (freitext != null)
                        ausgabe = freitext.Text;
                     break;
                  case "FreitextErfassungsfeld5Schluessel":
                     freitext = GetFreiText(5);
                     if (freitext != null)
                        ausgabe = freitext.Text;
                     break;
               }
            }
            return ausgabe;
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
            throw ex;
         }
      }

      /// <summary>
      /// Returns the first entry whose Position equals position. The result is null when
      /// AktuelleBestandsaktionDaten, its list or a matching entry is missing. With duplicate
      /// positions only the first is ever read or updated.
      /// </summary>
      private SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionFreitext GetFreiText(int position)
      {
         if (AktuelleBestandsaktionDaten != null)
            if (AktuelleBestandsaktionDaten.BestandsaktionFreitext != null)
               return AktuelleBestandsaktionDaten.BestandsaktionFreitext.Where(element => element.Position == position).FirstOrDefault();

         return null;
      }

      /// <summary>
      /// Forwards the current Daten even when it is null; SetFreitexteBiPro then does nothing.
      /// </summary>
      private void SetFreitexte(BT_ErfassungsfeldInfo erfassungsfeldInfo)
      {
         try
         {
            if (erfassungsfeldInfo != null)
            {
               SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten = Daten;
               SetFreitexteBiPro(erfassungsfeldInfo, daten);
            }
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
            throw ex;
         }
      }

      private void SetFreitexteBiPro(BT_ErfassungsfeldInfo erfassungsfeldInfo, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
      {
         try
         {
            if (erfassungsfeldInfo != null && daten != null)
            {
               // Each known key writes the field's WertText to its position, from 1 to 5; unknown
               // keys are ignored without error.
               switch (erfassungsfeldInfo.Schluessel)
               {
                  case "FreitextErfassungsfeld1Schluessel":
                     SetFreiText(1, daten, erfassungsfeldInfo.WertText());
                     break;
                  case "FreitextErfassungsfeld2Schluessel":
                     SetFreiText(2, daten, erfassungsfeldInfo.WertText());
                     break;
                  case "FreitextErfassungsfeld3Schluessel":
                     SetFreiText(3, daten, erfassungsfeldInfo.WertText());
                     break;
                  case "FreitextErfassungsfeld4Schluessel":
                     SetFreiText(4, daten, erfassungsfeldInfo.WertText());
                     break;
                  case "FreitextErfassungsfeld5Schluessel":
                     SetFreiText(5, daten, erfassungsfeldInfo.WertText());
                     break;
               }
            }
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
            throw ex;
         }
      }

      /// <summary>
      /// Writes text at a position in the first BT_BestandsaktionDaten of daten, creating the
      /// container, the list or the entry as needed.
      /// </summary>
      private void SetFreiText(int position, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten, string text)
      {
         try
         {
            if (daten != null)
            {
               // Only the first BT_BestandsaktionDaten in ZusaetzlicheGeschaeftsvorgangDaten is
               // used. The same lookup appears in every BiPRO getter and setter below, so they all
               // share that one object.
               SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten zusaetzlichesDaten = (daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten).FirstOrDefault()) as SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten;
               // With no entry yet, a new one is created holding a list with only this position.
               // It is appended to daten so the next lookup finds it instead of creating a second
               // one.
               if (zusaetzlichesDaten == null)
               {
                  zusaetzlichesDaten = new SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten();

                  zusaetzlichesDaten.BestandsaktionFreitext = new DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionFreitext>();
                  var freiText = new SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionFreitext();
                  freiText.Position = position;

                  freiText.Text = text;
                  zusaetzlichesDaten.BestandsaktionFreitext.Add(freiText);

                  daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlichesDaten);
               }
               else
               {
                  // An existing entry can carry a null list, so the list is created before
                  // anything is added to it.
                  if (zusaetzlichesDaten.BestandsaktionFreitext == null)
                     zusaetzlichesDaten.BestandsaktionFreitext = new DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionFreitext>();

                  // The existing text is found through GetFreiText, which searches
                  // AktuelleBestandsaktionDaten. A match is updated in place: position 2 holding
                  // "a" and set to "b" just changes Text to "b" without adding an entry. A miss
                  // appends a new entry to zusaetzlichesDaten's list.
                  var freiText = GetFreiText(position);
                  if (freiText == null)
                  {
                     freiText = new SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionFreitext();
                     freiText.Position = position;

                     freiText.Text = text;
                     zusaetzlichesDaten.BestandsaktionFreitext.Add(freiText);
                  }
                  else
                  {
                     freiText.Text = text;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex);
            throw ex;
         }
      }

      /// <summary>
      /// Returns the Vorvertragsdaten carry-over group, with the same context gate as FreiTexte.
      /// GetWertEvradorBestandsaktionAusBiPRO(Daten) must also be true; otherwise the result is
      /// null.
      /// </summary>
      private BT_ErfassungsfeldInfo Vorvertragsdaten()
      {
         try
         {
            if (BearbeitungsKontextAusBiPRO == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion
                || BearbeitungsKontextAusBiPRO == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion
                || BearbeitungsKontextAusBiPRO == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
            {
               if (AktuelleBestandsaktionDaten != null)
               {
                  if (string.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                     return null;
               }
            }
            // Outside EntfernungBestehenderAktion, the group is built only when
            // GetWertEvradorBestandsaktionAusBiPRO is true; every other path reaches the null at
            // the end.
            if (BearbeitungsKontextAusBiPRO != SYRIVO.Net.DM.Zendelio.Leben.BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
               if (GetWertEvradorBestandsaktionAusBiPRO(Daten))
               {
                  BT_ErfassungsfeldInfo oberpunkt = BT_BestandsaktionLebenEFIFactory.VertragsdatenUebernahmeOberpunkt();

                  // A null oberpunkt is returned as it is. Each field is added only when its
                  // factory method returns one.
                  if (oberpunkt != null)
                  {
                     // Every option is read through a Get method that returns bool? from the
                     // shared BT_BestandsaktionDaten, and written through a matching Set method
                     // that forwards the field's WertBool.
                     var uebernahmeBUAuspraegung = BT_BestandsaktionLebenEFIFactory.UebernahmeBUAuspraegungEFI();
                     if (uebernahmeBUAuspraegung != null)
                        uebernahmeBUAuspraegung.AddTo(oberpunkt, GetUebernahmeBUAuspraegung, false, SetUebernahmeBUAuspraegung, true);
                     var uebernahmeBUEndalter = BT_BestandsaktionLebenEFIFactory.UebernahmeBUEndalterEFI();
                     if (uebernahmeBUEndalter != null)
                        uebernahmeBUEndalter.AddTo(oberpunkt, GetUebernahmeBUEndalter, false, SetUebernahmeBUEndalter, true);
                     var uebernahmeBUSumme = BT_BestandsaktionLebenEFIFactory.UebernahmeBUSummeEFI();
                     if (uebernahmeBUSumme != null)
                        uebernahmeBUSumme.AddTo(oberpunkt, GetUebernahmeBUSumme, false, SetUebernahmeBUSumme, true);
                     var uebernahmeDynamikSatz = BT_BestandsaktionLebenEFIFactory.UebernahmeDynamikEFI();
                     if (uebernahmeDynamikSatz != null)
                        uebernahmeDynamikSatz.AddTo(oberpunkt, GetUebernahmeDynamikSatz, false, SetUebernahmeDynamikSatz, true);
                     var uebernahmeDynamik3Prozent = BT_BestandsaktionLebenEFIFactory.UebernahmeDynamik3ProzentEFI();
                     if (uebernahmeDynamik3Prozent != null)
                        uebernahmeDynamik3Prozent.AddTo(oberpunkt, GetUebernahmeDynamik3Prozent, false, SetUebernahmeDynamik3Prozent, true);

                     // When AktuelleBestandsaktionDaten is not set yet, the dynamic carry-over
                     // counts as not set.
                     var erfassungsfeld = AktuelleBestandsaktionDaten != null ? AktuelleBestandsaktionDaten.VorvertragsDatenuebernahmeDynamik : null;
                     // When VorvertragsDatenuebernahmeDynamik is null or false, the 3 percent
                     // field is made invisible and not required. Its stored Prozentsatz is also
                     // cleared by passing null to SetUebernahmeDynamik3ProzentBiPRO. For example,
                     // Dynamik false with a stored 3 ends with Prozentsatz null.
                     if (erfassungsfeld == null || erfassungsfeld != true)
                     {
                        var daten = Daten;
                        uebernahmeDynamik3Prozent.AddUnsichtbarUndKeinPflichtfeld();
                        erfassungsfeld = null;
                        SetUebernahmeDynamik3ProzentBiPRO(erfassungsfeld, daten);
                     }

                     // Adds a condition to the group that ties the 3 percent field to the Dynamik
                     // field. The condition compares the Dynamik field with true using
                     // BT_Vergleich.Gleich.
                     oberpunkt.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld(uebernahmeDynamikSatz.Schluessel, BT_Vergleich.Gleich, true, uebernahmeDynamik3Prozent.Schluessel));
                  }
                  return oberpunkt;
               }

            return null;
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex);
            throw ex;
         }
      }

      /// <summary>
      /// Ignores the field argument and returns the stored Dynamik flag, boxed as object; the value
      /// is null when Daten or the entry is missing.
      /// </summary>
      private object GetUebernahmeDynamikSatz(BT_ErfassungsfeldInfo erfassungsfeldInfo)
      {
         var daten = Daten;
         return GetUebernahmeDynamikSatzrBiPRO(daten);
      }

      private bool? GetUebernahmeDynamikSatzrBiPRO(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
      {
         try
         {
            if (daten != null)
            {
               SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten zusaetzlichesDaten = (daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten).FirstOrDefault()) as SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten;
               if (zusaetzlichesDaten != null)
               {
                  return zusaetzlichesDaten.VorvertragsDatenuebernahmeDynamik;
               }
            }
            return null;
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex);
            throw ex;
         }
      }

      private void SetUebernahmeDynamikSatz(BT_ErfassungsfeldInfo erfassungsfeldInfo)
      {
         if (erfassungsfeldInfo != null)
         {
            var daten = Daten;
            SetUebernahmeDynamikSatzBiPRO(erfassungsfeldInfo.WertBool(), daten);
         }
      }

      /// <summary>
      /// Stores wert as it is, including null. It creates and appends the BT_BestandsaktionDaten
      /// entry when none exists yet.
      /// </summary>
      private void SetUebernahmeDynamikSatzBiPRO(bool? wert, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
      {
         try
         {
            if (daten != null)
            {
               SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten zusaetzlichesDaten = (daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten).FirstOrDefault()) as SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten;
               if (zusaetzlichesDaten == null)
               {
                  zusaetzlichesDaten = new SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten();
                  zusaetzlichesDaten.VorvertragsDatenuebernahmeDynamik = wert;
                  daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlichesDaten);
               }
               else
                  zusaetzlichesDaten.VorvertragsDatenuebernahmeDynamik = wert;
            }
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex);
            throw ex;
         }
      }

      /// <summary>
      /// Ignores the field argument and reads the 3 percent state from the current Daten.
      /// </summary>
      private object GetUebernahmeDynamik3Prozent(BT_ErfassungsfeldInfo erfassungsfeldInfo)
      {
         var daten = Daten;
         return GetUebernahmeDynamik3ProzentBiPRO(daten);
      }

      /// <summary>
      /// Returns true only when the stored Prozentsatz equals 3, and false for any other value
      /// including null; for example, a Prozentsatz of 5 gives false. The result is null only when
      /// daten or the entry is missing.
      /// </summary>
      private bool? GetUebernahmeDynamik3ProzentBiPRO(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
      {
         int wert = 3;
         try
         {
            if (daten != null)
            {
               SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten zusaetzlichesDaten = (daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten).FirstOrDefault()) as SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten;
               if (zusaetzlichesDaten != null)
               {
                  var erfassungsfeld = zusaetzlichesDaten.VorvertragsDatenuebernahmeProzentsatz;
                  if (erfassungsfeld == wert)
                     return true;
                  return false;
               }
            }
            return null;
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex);
            throw ex;
         }
      }

      /// <summary>
      /// A null field is ignored; otherwise the field's WertBool goes to
      /// SetUebernahmeDynamik3ProzentBiPRO.
      /// </summary>
      private void SetUebernahmeDynamik3Prozent(BT_ErfassungsfeldInfo erfassungsfeldInfo)
      {
         if (erfassungsfeldInfo != null)
         {
            var daten = Daten;
            SetUebernahmeDynamik3ProzentBiPRO(erfassungsfeldInfo.WertBool(), daten);
         }
      }

      /// <summary>
      /// Encodes the checkbox as a number: true stores 3, while false and null both store null. The
      /// entry is created and appended before the branch, so both cases have a target.
      /// </summary>
      private void SetUebernahmeDynamik3ProzentBiPRO(bool? wert, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
      {
         int drei = 3;
         try
         {
            if (daten != null)
            {
               SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten zusaetzlichesDaten = (daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten).FirstOrDefault()) as SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten;
               if (zusaetzlichesDaten == null)
               {
                  zusaetzlichesDaten = new SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten();
                  daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlichesDaten);
               }

               if (wert == true)
                  zusaetzlichesDaten.VorvertragsDatenuebernahmeProzentsatz = drei;
               else
                  zusaetzlichesDaten.VorvertragsDatenuebernahmeProzentsatz = null;
            }
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex);
            throw ex;
         }
      }

      /// <summary>
      /// Ignores the field argument and reads the BU end-age flag from the current Daten.
      /// </summary>
      private object GetUebernahmeBUEndalter(BT_ErfassungsfeldInfo erfassungsfeldInfo)
      {
         var daten = Daten;
         return GetUebernahmeBUEndalterBiPRO(daten);
      }

      /// <summary>
      /// Returns the stored VorvertragsDatenuebernahmeBUEndalter. The result is null when daten is
      /// null or holds no BT_BestandsaktionDaten.
      /// </summary>
      private bool? GetUebernahmeBUEndalterBiPRO(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
      {
         try
         {
            if (daten != null)
            {
               SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten zusaetzlichesDaten = (daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten).FirstOrDefault()) as SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten;
               if (zusaetzlichesDaten != null)
               {
                  return zusaetzlichesDaten.VorvertragsDatenuebernahmeBUEndalter;
               }
            }
            return null;
         }
         catch (Exception ex)
         {
            Log4BT.Fehler(BT_LogBereich.DataLayer, ex);
            throw ex;
         }
      }

      /// <summary>
      /// A null field is ignored; otherwise the field's WertBool and the current Daten go to
      /// SetUebernahmeBUEndalterBiPRO.
      /// </summary>
      private void SetUebernahmeBUEndalter(BT_ErfassungsfeldInfo erfassungsfeldInfo)
      {
         if (erfassungsfeldInfo != null)
         {
            var daten = Daten;
            SetUebernahmeBUEndalterBiPRO(erfassungsfeldInfo.WertBool(), daten);
         }
      }
      #endregion
   }
}
