/*
 * Lets a user upload a partly signed application, either as a gzip-packed CalneDex file or as a
 * PDF with such a file embedded, and then continue the signing. SetWert takes the uploaded file
 * name and content from the form, picks the file type by extension and passes the unpacked bytes
 * to CalneDexLaden. CalneDexLaden parses the case into Daten and sets either an error text or
 * FallGeladen. GetTabErfassungsfeld enables the continue button from FallGeladen, and
 * ErzeugeBildschirmausgabe shows the error, nothing, or the output of BT_BavOF for the loaded
 * case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;
using System.Runtime.CompilerServices;
using SYRIVO.Net.BL.Basis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

[assembly: InternalsVisibleTo("SYRIVO.Net.BL.Test.ZentatorFortsetzen")]

namespace SYRIVO.Net.BL.ZentatorFortsetzen
{
    public class BT_ZentatorFortsetzen : BasisOF.BT_BasisOF
    {
        /// <summary>
        /// Null means no error; set by SetWert and CalneDexLaden, and while set it replaces all
        /// screen output in ErzeugeBildschirmausgabe.
        /// </summary>
        string fehlermeldung;

        /// <summary>
        /// Base64 text of the uploaded file as received from the form; it is decoded only when the
        /// case is loaded.
        /// </summary>
        private string GeladeneEingabeDateiInhalt { get; set; }
        private string GeladeneEingabeDateiName { get; set; }
        /// <summary>
        /// Stays null until a file name ends in calnedex or pdf; while null, SetWert loads nothing.
        /// </summary>
        private DateiTyp? GeladeneEingabeDateiTyp { get; set; }

        /// <summary>
        /// Becomes true only after a case passes all checks in CalneDexLaden, and nothing in this
        /// class sets it back to false.
        /// </summary>
        private Boolean FallGeladen { get; set; }

        public BT_ZentatorFortsetzen()
        {
            // Starts with an empty application so Daten is never null before an upload.
            Daten = new BT_Antrag();
        }

        /// <summary>
        /// Daten is left to the base constructor here.
        /// </summary>
        public BT_ZentatorFortsetzen(BT_TAA _taa)
            : base(_taa)
        {
        }

        #region BT_OnlineFabrik Members

        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, Boolean _pruefen)
        {
            BT_ErfassungsfeldInfo tabInfo = new BT_ErfassungsfeldInfo { Schluessel = "Angebot", AnzeigeText = "Angebot" };

            // Unterschriften nacherfassen Gruppe
            var groupUnterschriftenNacherfassen = new BT_ErfassungsfeldInfo { Schluessel = "UnterschriftenNacherfassen", AnzeigeText = string.Empty };
            // The group key set just above is the same as the EfiName of the single workflow step
            // in GetWorkFlow.
            groupUnterschriftenNacherfassen.Add(new BT_ErfassungsfeldInfo("text1", "Für die Wiederaufnahme Ihres teilunterschriebenen Antrages laden Sie hier die .CalneDex- bzw. .pdf-Datei hoch."));
            BT_ErfassungsfeldInfo groupButtonZeile1 = GetButtonZeile();
            BT_ZentatorEfiFactory.ButtonDateiLaden.AddTo(groupButtonZeile1);
            groupButtonZeile1.AddTo(groupUnterschriftenNacherfassen);
            
            groupUnterschriftenNacherfassen.Add(new BT_ErfassungsfeldInfo("text2", "Sie haben nun die Möglichkeit die fehlenden Unterschriften zu erfassen."));
            BT_ErfassungsfeldInfo groupButtonZeile2 = GetButtonZeile();
            // Appending 1 gives the key "GruppeButtonZeile1" for the second button row.
            groupButtonZeile2.Schluessel = "GruppeButtonZeile" + 1;

            // The factory getter builds a new button on each access, so enabling or disabling it
            // here affects only this tab.
            var buttonZentatorFortsetzen = BT_ZentatorEfiFactory.ButtonZentatorFortsetzen;
            // The continue button is clickable only once a case has been loaded and checked.
            if (!FallGeladen)
            {
                buttonZentatorFortsetzen.RemoveKennzeichen(BT_Kennzeichen.Enabled);
            }
            else
            {
                buttonZentatorFortsetzen.AddKennzeichen(BT_Kennzeichen.Enabled);
            }
            
            buttonZentatorFortsetzen.AddTo(groupButtonZeile2);
            groupButtonZeile2.AddTo(groupUnterschriftenNacherfassen);
            
            tabInfo.KindInfos.Add(groupUnterschriftenNacherfassen);

            return tabInfo;
        }

        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            foreach (var efiGruppe in _erfassungInfos)
            {
                string schluessel = efiGruppe.Schluessel;
                // Only the group with the upload button key is treated as an upload; any other
                // group is searched recursively, so the button is found at any depth.
                if (schluessel == BT_ZentatorEfiFactory.SCHLUESSEL_LADE_BUTTON)
                {
                    
                    // "tec_Datei" carries the file content as Base64 and "tec_Dateiname" the file
                    // name, also Base64.
                    BT_AuswahlEintrag<string> dateiPaar = efiGruppe.DatenPaare.FirstOrDefault(x => x.Schluessel == "tec_Datei");
                    BT_AuswahlEintrag<string> dateinamePaar = efiGruppe.DatenPaare.FirstOrDefault(x => x.Schluessel == "tec_Dateiname");
                    if (dateiPaar != null)
                    {
                        GeladeneEingabeDateiInhalt = dateiPaar.Wert;
                    }

                    if (dateinamePaar != null && dateinamePaar.Wert != null)
                    {
                        // The name is decoded with the platform default encoding. For
                        // "antrag.teil.pdf" the last part after splitting on dots is "pdf"; a name
                        // without a dot yields the whole name, which matches neither type.
                        GeladeneEingabeDateiName = Encoding.Default.GetString(Convert.FromBase64String(dateinamePaar.Wert));

                        // The extension is the text after the last dot, compared
                        // case-insensitively. An extension other than calnedex or pdf leaves the type
                        // from an earlier upload in place.
                        var dateiendung = GeladeneEingabeDateiName.Split('.').LastOrDefault();
                        if (string.Equals(dateiendung, "calnedex", StringComparison.CurrentCultureIgnoreCase))
                        {
                            GeladeneEingabeDateiTyp = DateiTyp.CALNEDEX;
                        }
                        else if (string.Equals(dateiendung, "pdf", StringComparison.CurrentCultureIgnoreCase))
                        {
                            GeladeneEingabeDateiTyp = DateiTyp.PDF;
                        }
                    }

                    // If decoding, unpacking or parsing throws, an error message is set and the
                    // rest of the state from before the upload stays as it was.
                    try
                    {
                        // The CalneDex content is Base64-decoded here, while for a PDF the
                        // embedded file is extracted first; both give gzip bytes to CalneDexLaden.
                        if (GeladeneEingabeDateiTyp == DateiTyp.CALNEDEX)
                        {
                            var fallAlsStream = Convert.FromBase64String(GeladeneEingabeDateiInhalt);
                            CalneDexLaden(fallAlsStream);
                        }
                        else if (GeladeneEingabeDateiTyp == DateiTyp.PDF)
                        {
                            var fallAlsStream = CalneDexAusPDFRausziehen();
                            CalneDexLaden(fallAlsStream);
                        }
                    }
                    catch (Exception)
                    {
                        // The loop moves on to the next group, and the message stays until a later
                        // load succeeds.
                        fehlermeldung = "Die Datei konnte nicht geladen werden";
                        continue;
                    }
                }
                else
                {
                    SetWert(efiGruppe.KindInfos);
                }
            }
        }

        /// <summary>
        /// Returns whatever bytes the extraction wrote to resultData; the file name and length
        /// flags are not used.
        /// </summary>
        private byte[] CalneDexAusPDFRausziehen()
        {
            BT_PdfFunktionen pdfFumktionen = new BT_PdfFunktionen();
            byte[] GeladeneEingabeDateiDaten = Convert.FromBase64String(GeladeneEingabeDateiInhalt);

            byte[] resultData;
            string dateiName = string.Empty;
            bool laengeVorhanden;

            // The embedded file is looked up by its "calnedex" extension, and the PDF's own bytes are
            // not used any further.
            pdfFumktionen.TryExtrahiereDateiAusPdf(GeladeneEingabeDateiDaten, "calnedex", null, out resultData, out dateiName, out laengeVorhanden);
            return resultData;
        }

        /// <summary>
        /// Unpacks the gzip bytes, reads the XML, pulls the case XML out of a node whose text
        /// begins with "dataObject", deserialises it into Daten, and then checks it.
        /// </summary>
        private void CalneDexLaden(byte[] calnedexFall)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            byte[] calnedexFallByte = Convert.FromBase64String(GeladeneEingabeDateiInhalt);
            // The unpacked text is turned back into bytes with the default encoding and decoded as
            // UTF-8 before parsing.
            var gezippt = BT_AllgemeineFunktionen.EntpackenGzip(calnedexFall);
            gezippt = Encoding.UTF8.GetString(Encoding.Default.GetBytes(gezippt));
            xmlDoc.LoadXml(gezippt);

            XmlNode dataObjectNode = null;
            // Scans the children of the document's first node; with no break, the last child whose
            // text starts with "dataObject" is used.
            for (int i = 0; i < xmlDoc.ChildNodes[0].ChildNodes.Count; i++)
            {
                if (xmlDoc.ChildNodes[0].ChildNodes[i].InnerText.StartsWith("dataObject"))
                {
                    dataObjectNode = xmlDoc.ChildNodes[0].ChildNodes[i];
                }
            }

            var xml = string.Empty;
            if (dataObjectNode != null)
            {
                // Drops the 10 characters of the "dataObject" prefix, so the text
                // "dataObject<Antrag…>" becomes "<Antrag…>".
                xml = dataObjectNode.InnerText.Substring(10);
            }

            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                // Daten is replaced before the checks below run, so a case that fails a check is
                // still held in Daten.
                Daten = BT_AllgemeineFunktionen.XmlLesen(stream);
            }

            var antrag = Daten as BT_Antrag;
            if (antrag == null)
            {
                fehlermeldung = "Der geladene Fall enthält keinen Antrag";
                return;
            }

            // At least one sales product must contain a life product with BAV data; other product
            // types are skipped by OfType.
            if (!antrag.Verkaufsprodukt.Any(x => x.Produkt.OfType<BT_Produkt>().Any(y => y.BAV != null)))
            {
                fehlermeldung = "Der geladene Fall enthält kein BAV-Produkt";
                return;
            }

            if (antrag.SeltenoSessionId == null)
            {
                fehlermeldung = "Der geladene Fall enthält keine Sessiondaten";
                return;
            }

            // Reached only when all three checks pass; it clears an earlier error and marks the
            // case as loaded.
            fehlermeldung = null;
            FallGeladen = true;
        }

        public override Boolean KundenDatenUebernahmeDialogAnzeigen()
        {
            // Always returns false, so no customer data takeover dialog is offered.
            return false;
        }

        public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel)
        {
            // A pending error takes priority; it is shown both as a text line and as an error
            // message entry.
            if (fehlermeldung != null)
            {
                List<BT_AusgabeObjekt> ausgabeObjekte = new List<BT_AusgabeObjekt>();
                ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Fehler beim Laden", fehlermeldung, false, false));
                var efiMitFehler = new List<BT_ErfassungsfeldInfo> { BT_BasisOF.Meldung2Efi(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, fehlermeldung)) };
                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeObjekte, efiMitFehler);
            }

            // Before a case has been loaded, both lists are returned empty.
            if (!FallGeladen)
            {
                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(), new List<BT_ErfassungsfeldInfo>());

            }

            // Rendering is handed to the BAV factory, built over the loaded case with the same tab
            // key.
            BavOF.BT_BavOF of = new BavOF.BT_BavOF(this.Daten);
            return of.ErzeugeBildschirmausgabe(_tabSchluessel);
        }

        #endregion

        #region BT_BasisOnlineFabrik Members

        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // Returns exactly one step, the signature dialog, whose EfiName matches the group key
            // built in GetTabErfassungsfeld.
            List<WorkFlowSchrittDaten> wfs = new List<WorkFlowSchrittDaten>();

            WorkFlowSchrittDaten wfsd = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.UnterschriftenDialog,
                DisplayName = "Unterschriften nacherfassen",
                IstVoreinstellungsSeite = false,
                EfiName = "UnterschriftenNacherfassen"
            };

            wfs.Add(wfsd);

            return wfs;
        }

        #endregion

        #region Zusatzklassen

        /// <summary>
        /// Set from the file extension in SetWert; it has no value for other extensions.
        /// </summary>
        private enum DateiTyp
        {
            CALNEDEX,
            PDF
        }

        #endregion

        /// <summary>
        /// Each property builds a new field on every access, so a caller can change the returned
        /// instance without affecting later calls.
        /// </summary>
        internal static class BT_ZentatorEfiFactory
        {

            #region members

            /// <summary>
            /// SetWert recognises the upload group by this key.
            /// </summary>
            internal const string SCHLUESSEL_LADE_BUTTON = "ButtonDateiLadenSchluessel";
            internal const string SCHLUESSEL_BUTTON_ZENTATOR_FORTSETZEN = "ButtonZentatorFortsetzen";

            internal static BT_ErfassungsfeldInfo<Boolean?> ButtonDateiLaden
            {
                get
                {
                    // The "Filter" pair limits the file dialog to .calnedex and .pdf files.
                    return new BT_ErfassungsfeldInfo<Boolean?>
                    {
                        Schluessel = SCHLUESSEL_LADE_BUTTON,
                        AnzeigeText = "CalneDex/PDF Laden",
                        DatenPaare = new List<BT_AuswahlEintrag<string>>
                        {
                            new BT_AuswahlEintrag<string>("Filter", "CalneDex-/PDF-Dateien (*.calnedex;*.pdf)|*.calnedex;*.pdf"),
                            new BT_AuswahlEintrag<string>("RechneMich", "RechneMich")
                        },
                        Typ = BT_Typ.ButtonDateiLaden,
                        Wert = false
                    };
                }
            }

            internal static BT_ErfassungsfeldInfo<Boolean?> ButtonZentatorFortsetzen
            {
                get
                {
                    // UpdateNoetig is set so that pressing the button needs an update.
                    return new BT_ErfassungsfeldInfo<Boolean?>
                    {
                        Schluessel = SCHLUESSEL_BUTTON_ZENTATOR_FORTSETZEN,
                        AnzeigeText = "Unterschreiben fortsetzen",
                        UpdateNoetig = true,
                        Typ = BT_Typ.Button,
                        Wert = false
                    };
                }
            }
            #endregion members
        }
    }
}
