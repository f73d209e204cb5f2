/*
 * Handles the special cases for Bestandsaktion 302 as one link in a chain of
 * BT_AktionsspezifischeSonderbehandlungen handlers, whose next link is the inherited nachfolger
 * set through SetNachfolger. Each override either acts itself or passes the same arguments on to
 * nachfolger, and at the end of the chain it returns a neutral default. Action 302 is recognised
 * by comparing the Antrag's FachlicheNummer with Aktionsnummer. For such an Antrag, the table of
 * contents is switched off and the Dauerzulagenantrag document selection is handled here without
 * forwarding. Every other step is only forwarded. Errors are logged; only MitInhaltsverzeichnis
 * rethrows them, and the other methods turn them into a message or a fallback value.
 */
#region Using Directives

using System;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Leben;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Logging;
using System.Reflection;




#endregion






namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Aktion 302 spezifische Sonderbehandlung
    /// </summary>
   public class BT_Aktion302spezifischeSonderbehandlungen:BT_AktionsspezifischeSonderbehandlungen
   {

       #region Constante

       /// <summary>
       /// Aktionsnummer
       /// </summary>
       private const string SpezifischeAktionsnummer = "302";


       #endregion

       #region Constructostuff

       /// <summary>
       /// Initializes a new instance of the SYRIVO.Net.BL.BestandsaktionLebenBasis.BT_Aktion302spezifischeSonderbehandlungen class.
       /// </summary>
       internal BT_Aktion302spezifischeSonderbehandlungen()
       {

       }

       #endregion

      #region Properties

       /// <summary>
       /// Liefert die zu dieser Aktion gehörige Aktionsnummer
       /// </summary>
       public override string Aktionsnummer
       {
           // MitInhaltsverzeichnis and the Dauerzulagenantrag handling compare FachlicheNummer
           // with this value using string.Equals, which is ordinal and case-sensitive.
           get { return SpezifischeAktionsnummer; }
       }

       #endregion


       /// <summary>
       /// Inhaltsverzeichnis erstellen
       /// </summary>
       public override bool MitInhaltsverzeichnis(BT_Antrag antrag)
       {
           // A null antrag throws ArgumentNullException before the try block, so that failure is
           // not logged here.
           BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

           try
           {
               // A null or empty FachlicheNummer never matches. A matching Antrag gets no table of
               // contents, and the chain stops at this handler.
               if ((!string.IsNullOrEmpty(antrag.BestandsaktionDaten().FachlicheNummer))&&(antrag.BestandsaktionDaten().FachlicheNummer.Equals(Aktionsnummer)))
               {
                   return false;

               }
               else
               {
                   // At the end of the chain the default is true, so any Antrag that no handler
                   // claims gets a table of contents.
                   if (nachfolger != null)
                       return nachfolger.MitInhaltsverzeichnis(antrag);
                   else
                       return true;
               }
           }
           catch (Exception e)
           {
               // The error is logged and then rethrown, so the caller sees the failure, unlike the
               // void methods below, which only report it.
               Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
               throw e;
           }
        

       }

    /// <summary>
    /// Durchführen von SonderbehandlungsSpezifischeDokumentsortierung.
    /// </summary>
    /// <returns>DokumentanforderungsListe.</returns>
       public override   BT_List<BT_Dokumentanforderung> SonderbehandlungSpezifischeDokumentsortierung(BT_Antrag antrag, BT_List<BT_Dokumentanforderung> dokumentanforderung)
       {
           // Action 302 adds no sorting of its own. The list goes unchanged to the successor, or
           // is returned as it is at the end of the chain.
           try
           {

               if (nachfolger != null)
                   return nachfolger.SonderbehandlungSpezifischeDokumentsortierung(antrag, dokumentanforderung);
               else
                   return dokumentanforderung;

           }
           catch (Exception e)
           {
               // On failure the incoming list is returned untouched, so a sorting error never
               // stops document output.
               Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
               return dokumentanforderung;
           }

       }

       /// <summary>
       /// Durchführen von SonderbehandlungDokuemntenAuswahlVorvertragsstatusAbhaengig.
       /// </summary>
       /// <param name="antrag"> Dokument für das die Produkteinordnung bestimmt werden soll</param>
       /// <param name="modifiziert">indiziert ob SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig durchgeführt wurde.</param>
       /// <param name="meldung">meldung</param>
       public override void SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig(BT_Antrag antrag, out bool modifiziert, out string meldung)
       {
           BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

           // The out values are preset so they are defined when there is no successor or when the
           // successor throws.
           meldung = string.Empty;
           modifiziert = false;

           try
           {



               // No rule specific to 302 applies here. Without a successor, modifiziert stays
               // false and meldung stays empty.
               if (nachfolger != null)
               {
                   nachfolger.SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig(antrag, out modifiziert, out meldung);

               }


           }
           catch (Exception e)
           {
               Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
               // The failure is reported only through meldung; nothing is rethrown.
               meldung = e.Message;
           }

       }

       /// <summary>
       /// Durchführen von SonderbehandlungAnlegerprofil.
       /// </summary>
       /// <param name="antragFuerVerarbeitung">Antrag der verarbeitet werden soll</param>
       public override void SonderBehandlungAnlegerprofil(BT_Antrag antragFuerVerarbeitung)
       {
           BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
           try
           {
               // Only forwarded. Because there is no result to return, the catch below logs the
               // error and swallows it.
               if (nachfolger != null)
                   nachfolger.SonderBehandlungAnlegerprofil(antragFuerVerarbeitung);

           }
           catch (Exception e)
           {
               Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
           }

       }


       /// <summary>
       /// Durchführen von SonderbehandlungDokumentenAuswahlDauerzulagenantrag.
       /// </summary>
       /// <param name="antrag">Antrag</param>
       /// <param name="meldung">Meldung</param>
       public override void SonderbehandlungDokumentenAuswahlDauerzulagenantrag(BT_Antrag antrag, out string meldung)
       {
           BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
           // On every action-302 path meldung stays empty; only the successor or the catch block
           // fill it.
           meldung = string.Empty;

           try
           {

               // This becomes true only if every step of the path below exists and the nullable
               // flag is true. Any null step, or an elementary product that is not a
               // BT_ZulagenRente, leaves it false.
               bool dauerantragLiegtVor = false;

               if (!string.IsNullOrEmpty(antrag.BestandsaktionDaten().FachlicheNummer))
               {

                   // Action 302 is handled fully here and is not forwarded to the successor.
                   if (antrag.BestandsaktionDaten().FachlicheNummer.Equals(Aktionsnummer))
                   {


                       var vorNebenVersicherung = antrag.AusgangsVorNebenVersicherung();

                       if (vorNebenVersicherung != null)
                       {
                           // Only the first Verkaufsprodukt, its first Produkt and that product's
                           // first Elementarprodukt are inspected; later entries are ignored.
                           var verkaufsprodukt = vorNebenVersicherung.Verkaufsprodukt.FirstOrDefault();

                           if (verkaufsprodukt != null && verkaufsprodukt.Produkt != null)
                           {
                               var produkt = verkaufsprodukt.Produkt.FirstOrDefault();

                               if (produkt != null)
                               {
                                   var elementarprodukt = produkt.Elementarprodukt.FirstOrDefault();

                                   if (elementarprodukt != null)
                                   {
                                       // The as cast yields null for other product types, and
                                       // those count as having no Dauerantrag.
                                       var zulagenrente = elementarprodukt as BT_ZulagenRente;

                                       if (zulagenrente != null && zulagenrente.ZulagenDaten != null)
                                       {
                                           if (zulagenrente.ZulagenDaten.DauerantragLiegtVor != null)
                                           {
                                               if (zulagenrente.ZulagenDaten.DauerantragLiegtVor.Value)
                                                   dauerantragLiegtVor = true;
                                           }
                                       }
                                   }
                               }
                           }
                       }

                       // Changes below go through this BT_Leben view of antrag, which edits its
                       // Dokumentanforderung list in place.
                       BT_Leben leben = new BT_Leben(antrag);

                       if (dauerantragLiegtVor)
                       {
                           // When a Dauerantrag exists, the first requirement whose DokumentID
                           // list contains the name of SeitenID.B5 is removed. Only the first
                           // match is removed, and no match leaves the list as it is.
                           var dokument =
                            leben.Daten.Dokumentanforderung.Where(item => item.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.B5.ToString()))).FirstOrDefault();


                           if (dokument != null)
                               leben.Daten.Dokumentanforderung.Remove(dokument);
                       }
                       else
                       {
                           // Without a Dauerantrag, the document requirements are updated for the
                           // Dauerzulagenantrag key, using the product and TAA from BT_Leben and
                           // the flag true.
                           BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(leben.LebenProdukt, leben.TAA, BT_SeitenAuswahlInfo.Dauerzulagenantrag.Schluessel,true);
                       }
                   }
                   else
                   {

                       // For other action numbers the successor decides. Without a successor
                       // nothing changes and meldung stays empty.
                       if (nachfolger != null)
                           nachfolger.SonderbehandlungDokumentenAuswahlDauerzulagenantrag(antrag, out meldung);

                   }

               }
               else
               {

                   // An Antrag with no FachlicheNummer takes the same forwarding path as other
                   // action numbers.
                   if (nachfolger != null)
                       nachfolger.SonderbehandlungDokumentenAuswahlDauerzulagenantrag(antrag, out meldung);
               }

           }
           catch (Exception e)
           {
               Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
               // The error is logged and its message is handed to the caller instead of being
               // rethrown.
               meldung = e.Message;
           }

       }

       /// <summary>
       /// Durchführen von SonderbehandlungDokuemntenAuswahl.
       /// </summary>
       /// <param name="antrag"> Dokument für das die Produkteinordnung bestimmt werden soll</param>
       /// <param name="modifiziert">indiziert ob SonderbehandlungDokumentenAuswahl durchgeführt wurde.</param>
       /// <param name="meldung">meldung</param>
       public override void SonderbehandlungDokumentenAuswahl(BT_Antrag antrag, out bool modifiziert, out string meldung)
       {

           BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

           meldung = string.Empty;
           // Both out values get defaults first, so they stay defined if there is no successor or
           // if the call below fails.
           modifiziert = false;

           try
           {



               if (nachfolger != null)
               {
                   // This forwards to the successor's SonderbehandlungDokumentenAuswahl.
                   nachfolger.SonderbehandlungDokumentenAuswahl(antrag, out modifiziert, out meldung);

               }


           }
           catch (Exception e)
           {
               Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
               meldung = e.Message;
           }

       }

       /// <summary>
       /// Durchführen von ValidiereVorvertragsstatus.
       /// </summary>
       /// <returns>boolean ob Antrag in die Verarbeitung übergeben werden darf oder nicht.</returns>
       public override bool ValidiereVorvertragsstatus(BT_Antrag antrag, out string meldung)
       {
           BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

           meldung = string.Empty;


           try
           {

               // At the end of the chain the Antrag passes validation, so action 302 itself blocks
               // no Vorvertragsstatus.
               if (nachfolger != null)
                   return nachfolger.ValidiereVorvertragsstatus(antrag, out meldung);
               else
                   return true;


           }
           catch (Exception e)
           {
               Log4BT.Fehler(BT_LogBereich.BT_BL_Tarifierung, e, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
               meldung = e.Message;
               // Any failure during validation blocks the Antrag: the result is false and the
               // exception message goes out through meldung.
               return false;
           }

       }


   }
}
