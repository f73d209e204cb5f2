/*
 * Applies form input from the pre-inquiry calculator to the model. SetWert is the entry point: it
 * records which buttons were pressed, passes the "Rechner" group to SetWertTabRechner and then
 * passes the whole list to BT_BasisOF. The selection setters read an index sent as text and pick
 * an entry from the lists built by AuswahlArtBearbeitung, ListeFuerAngebotserstellung and
 * AuswahllisteGDAnfrage, so an index only picks the right entry if the list is built the same way
 * as when it was offered. DateiHochladen turns an uploaded Base64 PDF into numbered file entries
 * on the application, using LetzterUploadZaehler to continue the numbering. istProduktVorhanden
 * checks product designations against a fixed marker for each pre-inquiry product.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.AntragLeben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {
        /// <summary>
        /// Liefert true@ wenn das Produkt neben dem Hauptprodukt in im gleichen Antrag beantragt wird
        /// </summary>
        /// <param name="_lebenprodukte"></param>
        /// <param name="_produkt"></param>
        /// <returns></returns>
        private bool istProduktVorhanden(List<BT_Produkt> _lebenprodukte, BT_LebenBasis.BT_EnumProdukteVorabanfrage _produkt)
        {
            // Each case counts a product as present when its designation, or that of any of its
            // elementary products, equals the enum name or contains the case's marker text; e.g. a
            // product named "SBU Plus" counts as Berufsunfähigkeitsversicherung.
            switch (_produkt)
            {
                case BT_LebenBasis.BT_EnumProdukteVorabanfrage.DreadDisease:
                    // Because && binds tighter than ||, the elementary products are searched even
                    // when the product's own designation is null or empty; empty elementary
                    // designations are skipped.
                    return _lebenprodukte.Any(lp => 
                        !String.IsNullOrEmpty(lp.Bezeichnung) && (lp.Bezeichnung == _produkt.ToString() || lp.Bezeichnung.Contains("Dread Disease"))
                        || lp.Elementarprodukt.Any(ep => 
                        !String.IsNullOrEmpty(ep.Bezeichnung) && (ep.Bezeichnung == _produkt.ToString() || ep.Bezeichnung.Contains("Dread Disease") ))
                        );
                case BT_LebenBasis.BT_EnumProdukteVorabanfrage.Berufsunfähigkeitsversicherung:
                    return _lebenprodukte.Any(lp => 
                        !String.IsNullOrEmpty(lp.Bezeichnung) && (lp.Bezeichnung == _produkt.ToString() || lp.Bezeichnung.Contains("SBU"))
                        || lp.Elementarprodukt.Any(ep => 
                        !String.IsNullOrEmpty(ep.Bezeichnung) && (ep.Bezeichnung == _produkt.ToString() || ep.Bezeichnung.Contains("SBU")))
                        );
                case BT_LebenBasis.BT_EnumProdukteVorabanfrage.Grundfähigkeitsversicherung:
                    return _lebenprodukte.Any(lp =>
                        !String.IsNullOrEmpty(lp.Bezeichnung) && (lp.Bezeichnung == _produkt.ToString() || lp.Bezeichnung.Contains("SGU"))
                        || lp.Elementarprodukt.Any(ep =>
                        !String.IsNullOrEmpty(ep.Bezeichnung) && (ep.Bezeichnung == _produkt.ToString() || ep.Bezeichnung.Contains("SGU")))
                    );
                case BT_LebenBasis.BT_EnumProdukteVorabanfrage.Kapitalversicherung:
                    return _lebenprodukte.Any(lp =>
                       !String.IsNullOrEmpty(lp.Bezeichnung) && (lp.Bezeichnung == _produkt.ToString() || lp.Bezeichnung.Contains("N2906"))
                       || lp.Elementarprodukt.Any(ep =>
                       !String.IsNullOrEmpty(ep.Bezeichnung) && (ep.Bezeichnung == _produkt.ToString() || ep.Bezeichnung.Contains("N2906")))
                   );
                // The marker can appear anywhere in the designation, so any name that contains
                // "NF" matches.
                case BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung:
                    return _lebenprodukte.Any(lp =>
                       !String.IsNullOrEmpty(lp.Bezeichnung) && (lp.Bezeichnung == _produkt.ToString() || lp.Bezeichnung.Contains("NF"))
                       || lp.Elementarprodukt.Any(ep =>
                       !String.IsNullOrEmpty(ep.Bezeichnung) && (ep.Bezeichnung == _produkt.ToString() || ep.Bezeichnung.Contains("NF")))
                   );
                case BT_LebenBasis.BT_EnumProdukteVorabanfrage.Pflegeversicherung:
                    return _lebenprodukte.Any(lp =>
                       !String.IsNullOrEmpty(lp.Bezeichnung) && (lp.Bezeichnung == _produkt.ToString() || lp.Bezeichnung.Contains("NP"))
                       || lp.Elementarprodukt.Any(ep =>
                       !String.IsNullOrEmpty(ep.Bezeichnung) && (ep.Bezeichnung == _produkt.ToString() || ep.Bezeichnung.Contains("NP")))
                   );
                case BT_LebenBasis.BT_EnumProdukteVorabanfrage.Risikoversicherung:
                    return _lebenprodukte.Any(lp =>
                       !String.IsNullOrEmpty(lp.Bezeichnung) && (lp.Bezeichnung == _produkt.ToString() || lp.Bezeichnung.Contains("N2901"))
                       || lp.Elementarprodukt.Any(ep =>
                       !String.IsNullOrEmpty(ep.Bezeichnung) && (ep.Bezeichnung == _produkt.ToString() || ep.Bezeichnung.Contains("N2901")))
                   );
                // Enum values without a case are never reported as present.
                default:
                    return false;
            }

        }

        /// <summary>
        /// Der höchste Zähler der hochgeladenen Unterlagen (DateiID "HochgelandeUnterlagen" plus Zähler, als Zahl
        /// verglichen); null ohne Upload, 0 für einen Zähler, der keine Zahl ist.
        /// </summary>
        int? LetzterUploadZaehler()
        {
            // Max over nullable ints gives null for an empty sequence. A failed TryParse leaves
            // nummer at 0, so a suffix such as "A" counts as 0. Suffixes 2 and 7 give 7.
            return TAA.Datei.Where(d => d.DateiID.Contains("HochgelandeUnterlagen"))
                .Select(d => { int nummer; int.TryParse(d.DateiID.Replace("HochgelandeUnterlagen", ""), out nummer); return (int?)nummer; }).Max();
        }

        public override void DateiHochladen(string _base64, string _name, string _id)
        {
            // Reset so that a failure from an earlier call does not carry over; the catch sets it
            // again.
            FehlerBeimHochladen = false;
            try
            {
                // Uploaded files get IDs "HochgelandeUnterlagen" plus a counter. Stays 0 when there
                // is no earlier upload or the suffix is not a number, so the next ID starts at 1.
                int anzahlDateien = LetzterUploadZaehler() ?? 0;

                // The decoded bytes are handed over here, and the loop below reads every file
                // found in PDFDateienVorabanfragen afterwards.
                BT_Druckausgabesteuerung.VerschluesseltHochgeladenePdfDatei(Convert.FromBase64String(_base64), _name);

                foreach(Tuple<byte[], string> pdfdatei in BT_Druckausgabesteuerung.PDFDateienVorabanfragen)
                {
                    // Pre-increment: with the last counter at 3, two files get the suffixes 4 and
                    // 5, and anzahlDateien ends at 5.
                    BT_Datei datei = new BT_Datei
                    {
                        DateiID = "HochgelandeUnterlagen" + ++anzahlDateien,
                        Dateiname = pdfdatei.Item2,
                        Daten = pdfdatei.Item1,
                        //für die notwendigen Unterlagen die Dokumentart „sonstiges - 16“ nutzen
                        DokumentartID = { BT_ST_DokumentartID.SonstigeVdUnterlagen }
                    };
                    //überprüfen einer vergangen hochgeladene Datei im Aufruf (nur die Dateiname prüfen)
                    if (Antrag.Datei.Any(d => d.Dateiname == pdfdatei.Item2))
                    {
                        // A file with the same name is only reported as info; it is still added
                        // below under a new ID.
                        Meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info, BT_ST_Meldung.Keine, "Datei \"" + pdfdatei.Item2 + "\" ist bereits hochgeladen!"));
                    }

                    Antrag.Datei.Add(datei);

                    // The new ID is both key and value, so TechnischeDaten gets one entry per
                    // uploaded file.
                    TechnischeDaten.SetzeWertZuSchluessel(datei.DateiID, datei.DateiID);
                }
                // Emptied after processing so that the next upload does not add these files again.
                BT_Druckausgabesteuerung.PDFDateienVorabanfragen.Clear();
            }
            catch (Exception _ex)
            {
                // Errors are logged and reported only through FehlerBeimHochladen; nothing is
                // rethrown to the caller.
                FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.All, _ex);
                FehlerBeimHochladen = true;
            }

        }


          //==========================================================================================

        public void SetWertAuswahlVoranfrageObj(BT_ErfassungsfeldInfo _erfassungInfo, Object _auswahl)
        {
            // The passed object is not used; the value comes from _erfassungInfo alone.
            SetWertAuswahlVoranfrage(_erfassungInfo);
        }

        public void SetWertAuswahlVoranfrage(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            // Fields marked not to call the setter leave the model unchanged.
            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            if (_erfassungInfo.WertText() != null)
            {
                List<BT_AuswahlEintrag<String>> auswahlListe = AuswahlArtBearbeitung();
                // The text is a zero-based index into the list from AuswahlArtBearbeitung; "1"
                // stores the Wert of its second entry.
                int auswahl = Convert.ToInt32(_erfassungInfo.WertText());
                ArtDerBearbeitung = auswahlListe[auswahl].Wert;
            }
        }

        public void SetWertProduktauswahlObj(BT_ErfassungsfeldInfo _erfassungInfo, Object _produktauswahl)
        {
            SetWertProduktauswahl(_erfassungInfo);
        }

        public void SetWertProduktauswahl(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo.IstSetterNichtAufrufen())
               return;

            // Only the keys "Produktauswahl" and "GDAnfrage" change anything; any other key leaves
            // the model as it is.
            switch (_erfassungInfo.Schluessel)
            {
                case "Produktauswahl":
                    if (_erfassungInfo.WertText() != null)
                    {
                        // The check result of the first BT_Antragspruefung on Antrag decides which
                        // products are offered for selection.
                        BT_Pruefergebnis pr = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault().Pruefergebnis;
                        List<BT_LebenBasis.BT_EnumProdukteVorabanfrage> ListeVoranfragen = ListeFuerAngebotserstellung(pr);
                        int auswahl = Convert.ToInt32(_erfassungInfo.WertText());
                        // Stores the enum name of the chosen entry, e.g. "Risikoversicherung", not
                        // its index.
                        Produktauswahl = ListeVoranfragen[auswahl].ToString();                        
                    }
                    break;
                case "GDAnfrage":
                     if (_erfassungInfo.WertText() != null)
                     {
                         // Works on Daten as a BT_Antrag; if Daten is of another type, the
                         // selection is ignored.
                         BT_Antrag antrag = Daten as BT_Antrag;
                         if (antrag != null)
                         {
                             IEnumerable<BT_Antragspruefung> alleZusaetzlichenAntragsdaten = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>();
                             // Without a check result there is no list to index, so the value is
                             // dropped.
                             if (alleZusaetzlichenAntragsdaten.Count() == 0 || alleZusaetzlichenAntragsdaten.FirstOrDefault().Pruefergebnis == null)
                                 break;
                             BT_Pruefergebnis pr = alleZusaetzlichenAntragsdaten.FirstOrDefault().Pruefergebnis;
                             List<BT_AuswahlEintrag<string>> ListeVoranfragen = AuswahllisteGDAnfrage(pr);
                             int auswahl = Convert.ToInt32(_erfassungInfo.WertText());
                             // Indices outside the list, such as -1 or a value equal to its count,
                             // are ignored and keep the previous ProduktauswahlGDAnfrage.
                             if (auswahl >= 0 && auswahl < ListeVoranfragen.Count)
                             {
                                 var auswahlItem = ListeVoranfragen[auswahl];
                                 ProduktauswahlGDAnfrage = auswahlItem.Wert;
                             }                             
                         }
                     }
                    break;
            }
        }

        #region Set

        /// <summary>
        /// Die von der GUI übergebenen Daten auf das Model anwenden
        /// </summary>
        /// <param name="_erfassungInfos">Die zu übernehmenden Daten</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Reset on every call, including the early returns below.
            ProduktHinzugefuegt = false;
            try
            {
                //ersten Aufruf 
                if (TechnischeDaten.HatEintragMitSchluessel(BT_LebenBasis.BT_TechnBasisSchluessel.ErstAufruf) && TechnischeDaten.GetWertZuSchluessel(BT_LebenBasis.BT_TechnBasisSchluessel.ErstAufruf) == "true")
                {
                    // When the flag is "true", the call only removes the flag and applies no
                    // input, so the next call is processed normally.
                    TechnischeDaten.LoescheEintrag(BT_TechnBasisSchluessel.ErstAufruf);
                    return;
                }
                // Null or empty input leaves the model as it is, apart from ProduktHinzugefuegt.
                if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                    return;

                // Each button flag is true only when an info for that button is found in this
                // call; otherwise it is set back to false, so the flags do not carry over between
                // calls that reach this point.
                BT_ErfassungsfeldInfo erfassungsfeldinfo = _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonModulWechsel", false);
                ModulWechselButtonGedrueckt = false;
                if (erfassungsfeldinfo != null)
                    ModulWechselButtonGedrueckt = true;

                erfassungsfeldinfo = _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonSenden", false);
                SendeButtonGedrueckt = false;
                if (erfassungsfeldinfo != null)
                    SendeButtonGedrueckt = true;

                erfassungsfeldinfo = _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonPruefen", false);
                PruefenButtonGedrueckt = false;
                if (erfassungsfeldinfo != null)
                {
                    PruefenButtonGedrueckt = true;
                }

                // Created before the loop, but its SetWert runs only after the Rechner data has
                // been applied.
                BT_BasisOF basisOF = new BT_BasisOF(Daten);
                // für jedes übergebene Infoobjekt
                foreach (BT_ErfassungsfeldInfo erfassungInfo in _erfassungInfos)
                {
                    // Called for every top-level info, whatever its key, before any of its
                    // children are read.
                    erfassungInfo.SetElternKindBeziehung();

                    switch (erfassungInfo.Schluessel)
                    {
                        //die Daten der Gesundheits- und der Vorabanfrage auf das Model setzen
                        case "Rechner":
                            // Only the "Rechner" group is handled here; "GruppeButtonZeile" and
                            // other keys are left to the button search above and to basisOF.
                            this.SetWertTabRechner(erfassungInfo.KindInfos);
                            break;
                        case "GruppeButtonZeile":
                            break;
                        default:
                            break;
                    }
                }
                // The full list, not just the Rechner group, goes to basisOF together with
                // LebenProdukt.
                basisOF.SetWert(_erfassungInfos, this.LebenProdukt);
            }
            catch (Exception _ex)
            {
                // Unlike DateiHochladen, failures are logged and rethrown as a BT_Exception built
                // from the logging result, with the original exception as the inner exception.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.All, _ex), _ex);
            }
        }
        #endregion  Set
    }

}
