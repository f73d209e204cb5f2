/*
 * Renders a transaction to a single PDF at a given target path, with an optional companion ".sss"
 * file for electronically signed applications. It sets the report paths, builds a BT_LebenDruck
 * from the transaction, and hands its variant list and Elmevex file name to a GalteRo_Preview.
 * Page settings are chosen only from the first document ID of the first document request. After
 * one or two Go() runs, the first produced PDF is moved from its temporary location to the target.
 * Any exception on the way is wrapped in a BT_Exception that carries the message, the stack trace
 * and the transaction.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using GalteRo;
using RepDllNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace BT_AusgabeLebenNet
{
    public class BT_AusgabeLebenNet
    {

        #region public void StarteDruck(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang _gevo, string _zielPdf, string _pfadElmevex, string _pfadImages, string _pfadPw)

        /// <summary>
        /// Needs a non-null _gevo, because it is dereferenced before anything else; any failure,
        /// including a null reference, reaches the catch block at the end. _barcode and _cloudJn
        /// are only passed on to BT_LebenDruck.
        /// </summary>
        public static void StarteDruck(BT_Geschaeftsvorgang _gevo, string _zielPdf, string _pfadElmevex, string _pfadImages, string _pfadPw, string _barcode = "", bool _cloudJn = false)
        {
            try
            {
                #region Globale Pfadzuweisung
                // The three report paths are set before BT_LebenDruck or GalteRo_Preview is
                // created, so the later steps of this call run with these values.
                RepGlobNet.SetRepLocalPath(_pfadPw);
                RepGlobNet.SetRepElmevexPath(_pfadElmevex);
                RepGlobNet.SetRepImagePath(_pfadImages);
                #endregion Globale Pfadzuweisung

                bool bolElektrischeUnterschrift = false;
                // The comparison is by exact runtime type, so a subclass of BT_Antrag never counts
                // as electronically signed. This flag both selects the signature ending in the
                // page flags and enables the ".sss" move at the end.
                if (_gevo.GetType() == typeof(BT_Antrag) && ((BT_Antrag)_gevo).ElektronischeUnterschriftArt != null && ((BT_Antrag)_gevo).ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.Elektronisch_SSS) bolElektrischeUnterschrift = true;

                #region Allgemeine Preparationen (karteil.)
                btPDFVariableNet pdf = null;

                BT_Dokumentanforderung doc = null;
                if (_gevo.Dokumentanforderung != null)
                {
                    // Only the first document request is used. If the list is empty, doc is null
                    // and every layout branch below is skipped.
                    doc = _gevo.Dokumentanforderung.FirstOrDefault();
                }

                #endregion Allgemeine Preparationen (karteil.)

                BT_LebenDruck btLebenDruck = new BT_LebenDruck(_gevo, false, _barcode, _cloudJn);

                #region btLebDruck-Seitenkonfiguration
                GalteRo_Preview Seitenkonfiguration = null;
                if (btLebenDruck != null)
                {
                    List<BT_DruckInfo> _variantenListe = btLebenDruck.VariantenListe;

                    // The properties are combined with bitwise OR: single pages, no table of
                    // contents, and either the signature ending or the normal ending, never both.
                    Seitenkonfiguration = new GalteRo_Preview(0, (uint)EDruckEigenschaft.SeitenEinzeln | (bolElektrischeUnterschrift ? (uint)EDruckEigenschaft.EndeSignatur : (uint)EDruckEigenschaft.EndeNormal) | (uint)EDruckEigenschaft.OhneInhaltsverzeichnis, _variantenListe, btLebenDruck.ElmevexDateiName);

                    #region allgemeine Konfigurationen der Seitenausgabe
                    if (doc != null && doc.DokumentID.Count > 0)
                    {
                        if (doc.DokumentID[0] == BT_Enumerationen.SeitenID.Tarifierung_TAA.ToString())
                        {
                            #region Produktdaten
                            #region TAA

                            List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt> _Produkt = new List<BT_Produkt>(); ;

                            // The cast assumes that a transaction requesting Tarifierung_TAA is a
                            // BT_TAA; any other type throws InvalidCastException here, which the
                            // outer catch wraps. Null entries in each product list are skipped
                            // while copying.
                            var _iAnzahlVertrag = ((BT_TAA)_gevo).Verkaufsprodukt;
                            for (int iAnzahlVertrag = 0; iAnzahlVertrag < _iAnzahlVertrag.Count; iAnzahlVertrag++)
                            {
                                var _elementVer = _iAnzahlVertrag[iAnzahlVertrag];
                                for (int iAnzahlProdukt = 0; iAnzahlProdukt < _elementVer.Produkt.Count; iAnzahlProdukt++)
                                {
                                    var _elementProdukt = _elementVer.Produkt[iAnzahlProdukt];
                                    if (_elementProdukt != null)
                                    {
                                        _Produkt.Add(_elementProdukt);
                                    }
                                }
                            }

                            #endregion TAA

                            #endregion Produktdaten
                        }
                    }
                    #endregion allgemeine Konfigurationen der Seitenausgabe

                    #region Querformatige-Dokumenten
                    if (doc != null && doc.DokumentID.Count > 0)
                    {
                        if (doc.DokumentID[0] == BT_Enumerationen.SeitenID.TbrDeckblatt.ToString())
                        {
                            #region Querformat-setzen
                            // TbrDeckblatt and LE_TbrAPoolAkzeptanzKompendium are checked
                            // separately, but both lead only to landscape format.
                            Seitenkonfiguration.Set_Querformat();
                            #endregion Querformat-setzen
                        }
                    }
                    if (doc != null && doc.DokumentID.Count > 0)
                    {
                        if (doc.DokumentID[0] == BT_Enumerationen.SeitenID.LE_TbrAPoolAkzeptanzKompendium.ToString())
                        {
                            #region Querformat setzen
                            Seitenkonfiguration.Set_Querformat();
                            #endregion Querformat setzen
                        }
                    }
                    #endregion Querformatige-Dokumente

                    #region Seiten mit eigenem Fusshoehe
                    if (doc != null && doc.DokumentID.Count > 0)
                    {
                        if (doc.DokumentID[0] == BT_Enumerationen.SeitenID.Tarifierung_Gesundheitsmodul.ToString()
                            || doc.DokumentID[0] == BT_Enumerationen.SeitenID.Tarifierung_TAB.ToString()
                            || doc.DokumentID[0] == BT_Enumerationen.SeitenID.Tarifierung_Auszug_BFinV.ToString()
                            || doc.DokumentID[0] == BT_Enumerationen.SeitenID.LE_TbrRisikoPrognoseErklaerung.ToString())
                        {
                            // Tarifierung_Gesundheitsmodul matches both here and in the barcode
                            // block below, so it gets footer height 240 and the barcode footer.
                            Seitenkonfiguration.Set_Fusshoehe(240);
                        }
                    }
                    if (doc != null && doc.DokumentID.Count > 0)
                    {
                        if (doc.DokumentID[0] == BT_Enumerationen.SeitenID.Antrag_Deckblatt.ToString()
                            || doc.DokumentID[0] == BT_Enumerationen.SeitenID.Antrag_Folgeseiten.ToString()
                            || doc.DokumentID[0] == BT_Enumerationen.SeitenID.Antrag_Schluss.ToString()
                            || doc.DokumentID[0] == BT_Enumerationen.SeitenID.Antrag_SchlussGewerbegeschaeft.ToString())
                        {
                            // Antrag_Deckblatt receives footer height 140 in every case; with
                            // Riester or Basis it also gets two-column printing and no margins
                            // from the next two blocks.
                            Seitenkonfiguration.Set_Fusshoehe(140);
                        }
                    }
                    #endregion Seiten mit eigenem Fusshoehe

                    #region Seiten mit Barcode-Footer für das Gesundheitsmodul
                    if (doc != null && doc.DokumentID.Count > 0)
                    {
                        if (doc.DokumentID[0] == BT_Enumerationen.SeitenID.Tarifierung_Gesundheitsmodul.ToString())
                        {
                            Seitenkonfiguration.Set_BarcodeFuerAntragsFuss(true);
                        }
                    }
                    #endregion Seiten mit Barcode-Footer für das Gesundheitsmodul

                    #region Seiten mit 2-spaltigem Druck
                    if (doc != null && doc.DokumentID.Count > 0)
                    {
                        if (doc.DokumentID[0] == BT_Enumerationen.SeitenID.Antrag_Deckblatt.ToString()
                            && _gevo.HatRiesterOderBasis())
                        {
                            Seitenkonfiguration.Set_ZweiSpaltenDruck(true);
                        }
                    }
                    #endregion Seiten mit 2-spaltigem Druck

                    #region Seiten ohne Seitenränder
                    if (doc != null && doc.DokumentID.Count > 0)
                    {
                        if (doc.DokumentID[0] == BT_Enumerationen.SeitenID.Antrag_Deckblatt.ToString()
                            && _gevo.HatRiesterOderBasis())
                        {
                            Seitenkonfiguration.Set_KeineRaender();
                        }
                    }
                    #endregion Seiten ohne Seitenränder
                }
                #endregion btLebDruck-Seitenkonfiguration

                #region Elmevex-Verarbeitung
                if (Seitenkonfiguration != null)
                {
                    // Adding the two mode values gives the same result as a bitwise OR only as
                    // long as those bits are not already set in Mode.
                    Seitenkonfiguration.Mode += (uint)(EDruckModus.DatenZuordner | EDruckModus.KonfigFinish);
                    Seitenkonfiguration.Go();

                    // PDFVariable() is indexed at 0, so an empty result throws and ends up in the
                    // outer catch. If Seitenkonfiguration were null, pdf stays null and the read
                    // of pdf.PDFDatei below throws instead.
                    int pdfCount = Seitenkonfiguration.PDFVariable().Count;

                    pdf = Seitenkonfiguration.PDFVariable()[0];
                }

                // Each part of the condition guards the next access, so missing requests, a null
                // ArtID or an empty ID list skip the second pass.
                if (_gevo.Dokumentanforderung != null
                    && _gevo.Dokumentanforderung.Count > 0
                    && _gevo.Dokumentanforderung[0].ArtID != null
                    && _gevo.Dokumentanforderung[0].DokumentID != null
                    && _gevo.Dokumentanforderung[0].DokumentID.Count > 0)
                {
                    // Second pass for the table of contents: the PDF from the first run becomes
                    // the input document, the variant list is rebuilt with the history values, and
                    // Go() runs again, replacing pdf with the new first result.
                    if (_gevo.Dokumentanforderung[0].DokumentID[0] == BT_Enumerationen.SeitenID.InhaltsverzeichnisAttr.ToString())
                    {
                        Seitenkonfiguration.Set_DokumentDatei(pdf.PDFDatei);
                        btLebenDruck.VariantenListeInhaltsverzeichnisVerlaufswerte();
                        List<BT_DruckInfo> _variantenListe = btLebenDruck.VariantenListe;
                        Seitenkonfiguration.Set_DruckInfoListe(_variantenListe);

                        Seitenkonfiguration.Go();
                        pdf = Seitenkonfiguration.PDFVariable()[0];
                    }
                    else if (_gevo.Dokumentanforderung[0].DokumentID[0] == BT_Enumerationen.SeitenID.ErlaeuterungenUndHinweiseAttr.ToString())
                    {
                        // Same two-pass sequence as above, but the variant list is filled for the
                        // explanations and notes contents.
                        Seitenkonfiguration.Set_DokumentDatei(pdf.PDFDatei);
                        btLebenDruck.VariantenListeInhaltsverzeichnisErlaeuterungenUndHinweiseBelegen();
                        List<BT_DruckInfo> _variantenListe = btLebenDruck.VariantenListe;
                        Seitenkonfiguration.Set_DruckInfoListe(_variantenListe);

                        Seitenkonfiguration.Go();
                        pdf = Seitenkonfiguration.PDFVariable()[0];
                    }
                }


                string _tmpZielDatei = pdf.PDFDatei;
                #endregion Elmevex-Verarbeitung

                #region Target-File-Prep
                // Removing an existing target first keeps File.Move from failing because the
                // destination already exists.
                if (File.Exists(_zielPdf)) File.Delete(_zielPdf);
                #endregion Target-File-Prep

                #region Elmevex-File-Location-Pre-Parse
                // Probes up to five times whether the temporary PDF can be opened exclusively,
                // waiting 200 ms after each failure, so at most about one second in total. If all
                // attempts fail, the loop ends without an error and the move is tried anyway.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        File.Open(_tmpZielDatei, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
                        break;
                    }
                    catch { Thread.Sleep(200); }
                }
                #endregion Elmevex-File-Location-Pre-Parse

                #region File-Move
                File.Move(_tmpZielDatei, _zielPdf);
                #endregion File-Move

                #region SSS-File-Move
                if (bolElektrischeUnterschrift)
                {
                    // The last four characters are replaced by ".sss". For example, "C:\tmp\a.pdf"
                    // becomes "C:\tmp\a" after Remove, and Insert at the old length minus four,
                    // which is the new end, gives "C:\tmp\a.sss". The same is done for the target
                    // path. Paths shorter than four characters throw.
                    string tempSSS = _tmpZielDatei.Remove(_tmpZielDatei.Length - 4).Insert(_tmpZielDatei.Length - 4, ".sss");
                    string tempTargetSSS = _zielPdf.Remove(_zielPdf.Length - 4).Insert(_zielPdf.Length - 4, ".sss");
                    if (File.Exists(tempTargetSSS)) File.Delete(tempTargetSSS);
                    // The signature file is moved only after the PDF, so if this step fails the
                    // PDF is already at its target.
                    File.Move(tempSSS, tempTargetSSS);
                }
                #endregion SSS-File-Move
            }
            catch (Exception _ex)
            {
                // Message and stack trace are joined into one text, and the original exception is
                // kept as the inner exception of the BT_Exception.
                string txt = string.Format("Fehler im Modul BT_AusgabeLebenNet: {0}", _ex.Message + " " + _ex.StackTrace);
                throw new BT_Exception(BT_Basis.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Data, txt, _gevo), _ex);
            }
        }
        #endregion public void StarteDruck(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang _gevo, string _zielPdf, string _pfadElmevex, string _pfadImages, string _pfadPw)

    }
}
