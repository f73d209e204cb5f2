/*
 * Builds the BiPRO XML files for the life-insurance business object and computes the print-piece
 * numbers shown in the document footers. The three Hole… methods prepare the data in different
 * ways (with a calculation, with results cleared, or with a print-specific rebuild of the document
 * requests). Each then serializes into the given temp directory under a GUID-based name and
 * returns only that file name. DatenAlsXMLSpeichern writes a developer copy only when the
 * intermediary has the developer password. SetzeDruckstueckNummern walks Daten.Dokumentanforderung
 * and combines a main number, a sub-number and a version-derived stand into each footer number,
 * with a separate scheme for the application document.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using Properties = SYRIVO.Net.BL.Basis.Properties;
namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        #region IBT_BiproLebenWebservice Members

        /// <summary>
        /// Runs the offer calculation, then serializes the current state. Only the write is
        /// wrapped: a serialization failure becomes a BT_Exception whose text is the resource
        /// message followed by the original message, while errors from RechneAngebot propagate
        /// unchanged.
        /// </summary>
        public string HoleBiPROMitErgebnissen(string _tempPfad)
        {
            RechneAngebot();

            // The GUID keeps parallel requests from overwriting each other. The method returns
            // this bare name, e.g. "BiPRO_Mit_Ergebnissen_<guid>.xml", so the caller must combine
            // it with the same temp path to find the file.
            var namesTMP = string.Format("BiPRO_Mit_Ergebnissen_{0}.xml", Guid.NewGuid());
            var tmpFileName = Path.Combine(_tempPfad, namesTMP);
            try
            {
                XmlSchreiben(tmpFileName);
            }
            catch (Exception _ex)
            {
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BTxml_Exception_TMPAngabe,
                    string.Format("{0} {1}", Properties.Resource.FehlerSerialisierung, _ex.Message)));
            }

            return namesTMP;
        }

        /// <summary>
        /// Produces the XML without calculating. Earlier results are discarded and the
        /// pre-calculation actions run, so the file reflects the input data only. Like the other
        /// Hole… methods, it returns the file name without the directory.
        /// </summary>
        public string HoleBiPROohneErgebnisse(string _tempPfad)
        {
            LoescheErgebnis();
            BT_Basis.LoeschePdf(TAA); // Im Fall von möglicher zufälliger NeuAnlage vorher aufräumen!
            AktionenVorRechnung();
            var names = string.Format("BiPRO_Ohne_Ergebnisse_{0}.xml", Guid.NewGuid());

            try
            {
                var fileName = Path.Combine(_tempPfad, names);
                XmlSchreiben(fileName);
            }
            catch (Exception _ex)
            {
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BTxml_Exception_TMPAngabe,
                    string.Format("{0} {1}", Properties.Resource.FehlerSerialisierung, _ex.Message)));
            }

            return names;
        }

        /// <summary>
        /// Prepares the data for printing and then calculates, so the calculation runs after any
        /// document-request rebuild below. The file name carries its own prefix so it can be told
        /// apart from the other two exports.
        /// </summary>
        public string HoleBiPROFuerDruck(string _tempPfad)
        {
            AktionenVorDruck(); // WICHTIG: Neuaufbau von DrgabenInfo, da für 
            // AngebotDarlehenRechner andere Dargabeseiten benötigt werden.
            // UND auch nur die vorhandenen Seiten gedruckt werden
            // ==> Genauso wie schon im jetzigen online berechnen 
            //     incl. Erstellung der bestätigung XML

            /* Im Fall eines Rechners spezielle Bereinigung */
            if (TAA.Modulname == Modul.LV_AbgeltungssteuerRechner.ToString())
            {
                // Both lists are emptied first so that requests and files from an earlier run do
                // not remain next to the pages added for the tax calculator key.
                TAA.Dokumentanforderung.Clear();
                TAA.Datei.Clear();

                BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(LebenProdukt, TAA, 
                    BT_SeitenAuswahlInfo.AngebotAbgeltungssteuerRechner.Schluessel, true);
            }
            else if (TAA.Modulname == Modul.LV_BeamtenDarlehen.ToString())
            {
                // Same reset as for the tax calculator, but the requests are rebuilt from the loan
                // calculator key.
                TAA.Dokumentanforderung.Clear();
                TAA.Datei.Clear();

                BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(LebenProdukt, TAA,
                    BT_SeitenAuswahlInfo.AngebotDarlehensRechner.Schluessel, true);
            } // else classisch BiPRO bzw. B2B => kein Eingriff in bestehende Abläufe DANS-18-31 DanA-6

            RechneAngebot();
            
            var names = string.Format(
                "BiPRO_Mit_ErgebnissenOhneInhaltsverzeichnis_{0}.xml",
                Guid.NewGuid());
            var tmpFileName = Path.Combine(_tempPfad, names);
            try
            {
                XmlSchreiben(tmpFileName);
            }
            catch (Exception _ex)
            {
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BTxml_Exception_TMPAngabe,
                    string.Format("{0} {1}", Properties.Resource.FehlerSerialisierung, _ex.Message)));
            }

            return names;
        }

        #endregion

        /// <summary>
        /// bReturn starts as false, so the first check depends only on the developer password.
        /// Without that password nothing is written and the method returns silently. Exceptions
        /// from XmlSchreiben are not wrapped here.
        /// </summary>
        public void DatenAlsXMLSpeichern(string _text)
        {
            var bReturn = false;

            var istEntwicklerSicht = string.Empty;
            if (!bReturn && Daten.HatVermittlerBesonderesPasswortFuerEntwickler())
            {
                bReturn = true;
                istEntwicklerSicht = "ENTWICKLERSICHT"; // das XML bekommt in den Dateinamen als Vorsilbe ENTWICKLERSICHT_blabla.XML
            }
            if (bReturn)
            {
                // Example: _text "Test" gives "ENTWICKLERSICHT_Test_<guid>.xml", while a null or
                // blank _text gives "ENTWICKLERSICHT_<guid>.xml". The file goes to the fixed
                // EVRADOR temp directory, not to a caller-supplied path.
                var datei = string.IsNullOrWhiteSpace(_text)
                    ? Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("{0}_{1}.xml", istEntwicklerSicht, Guid.NewGuid()))
                    : Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("{0}_{1}_{2}.xml", istEntwicklerSicht, _text, Guid.NewGuid()));

                // The path is stored before writing, so it is already set even if the write then
                // fails.
                dateiLetzteErzeugteDruckXML = datei;

                XmlSchreiben(datei);
            }
        }

        /// <summary>
        /// Maps a document request to a footer sub-number such as "100_" (always with a trailing
        /// underscore), to an empty string for the application, or to the "not defined" value. The
        /// checks run in a fixed order and the first match wins, so moving a block changes which
        /// number an ID receives.
        /// </summary>
        private string GetDruckstueckUnternummer(BT_Produkt _lebenProdukt, BT_Dokumentanforderung _dokanf)
        {
            // Only the first DokumentID of the request is considered; any further IDs are ignored.
            var dokID = _dokanf.DokumentID.FirstOrDefault();

            if (string.IsNullOrEmpty(dokID))
            {
                return BT_DruckstuecknummerInfo.DruckstueckunternummerNichtDefiniert;
            }

            if (_lebenProdukt == null)
            {
                return BT_DruckstuecknummerInfo.DruckstueckunternummerNichtDefiniert;
            }

            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return BT_DruckstuecknummerInfo.DruckstueckunternummerNichtDefiniert;
            }

            // Undefiniert bedeutet nicht vorhanden nicht nächste Stellen von der Bezeichnung der DruckstueckNummer her prüfen

            if (dokID == BT_Enumerationen.SeitenID.Antrag.ToString())
            {
                // SetzeDruckstueckNummern builds the application's full number through
                // GetDruckstueckNummerAntragFuerDruck and skips this method for it.
                return string.Empty;
            }

            // The preamble is matched by substring, so any ID containing that name qualifies. The
            // three confirmation pages must match exactly.
            if (dokID.Contains(BT_Enumerationen.SeitenID.Antragsdokument_vorspann.ToString()) ||
               (dokID == BT_Enumerationen.SeitenID.BestaetigungZahlungsweise.ToString()) ||
               (dokID == BT_Enumerationen.SeitenID.BestaetigungBeratungsverzicht.ToString()) ||
               (dokID == BT_Enumerationen.SeitenID.BestaetigungUebernahmeBeratung.ToString())
               )
            {
                return "100_";
            }

            // Both conditions are required: the ID must be a hint-page enum name and must also
            // appear in this product's hint-page list for the current Antrag. Otherwise it falls
            // through to the later checks.
            if (Enum.GetNames(typeof(BT_Enumerationen.BT_Hinweisseite)).Contains(dokID))
            {
                var hinweisSeitenListe = GetHinweisseitenListe(_lebenProdukt, Antrag);
                foreach (var i in hinweisSeitenListe)
                {
                    if (i == dokID)
                    {
                        return "200_";
                    }
                }
            }

            // Only these two spellings are recognized; other casings fall through.
            if (dokID.Contains("Beratungsbogen") || dokID.Contains("beratungsbogen"))
            {
                // This group is tested before 301, so a contract with both 202 and 301 receives
                // "399_". A Beratungsbogen with none of the listed actions receives "300_".
                if (TAA.HatBestandsaktion(202) ||
                   TAA.HatBestandsaktion(206) ||
                   TAA.HatBestandsaktion(104) ||
                   TAA.HatBestandsaktion(107) ||
                   TAA.HatBestandsaktion(208) ||
                   TAA.HatBestandsaktion(210))
                {
                    return "399_";
                }
                else if (TAA.HatBestandsaktion(301))
                {
                    return "398_";
                }

                return "300_";
            }

            // The product-specific list is searched before the generic one, so a product entry
            // with the same number takes precedence.
            if (Enum.GetNames(typeof(BT_Kundeninformation)).Contains(dokID))
            {
                // fremdbezogene Kundeninformationen
                foreach (var _info in GetKundenInformationenListe(_lebenProdukt))
                {
                    if (_info != null && _info.DruckstueckNummer == dokID)
                    {
                        return DruckstueckUnternummerExtrahieren(_info);
                    }
                }

                // generische Kundeninformationen
                var kundeninfo = BT_KundeninformationenInfo.Alle()
                    .FirstOrDefault(_ki => _ki.DruckstueckNummer == dokID);
                if (kundeninfo != null)
                {
                    return DruckstueckUnternummerExtrahieren(kundeninfo);
                }
            }

            // For intermediary information, the whole footer value comes from that class rather
            // than from a sub-number built here.
            if (BT_VermittlerinformationenInfo.GetVermittlerinformationenInfo(dokID) != null)
            {
                return BT_VermittlerinformationenInfo.GetDruckstückNummerFuerFusszeile(dokID);
            }

            if (dokID == BT_Enumerationen.SeitenID.NichtProtokollieren.ToString())
            {
                // neue Seite Datenschutz
                return "549_";
            }

            // Tested last, so a signature page whose ID matched an earlier rule keeps that earlier
            // number.
            if (_dokanf.ArtID.Contains(BT_ST_DokumentartID.Unterschriftenblatt))
            {
                // 900 ist evtl. noch mit Unternummer anzugeben (siehe 0115-013-Technische-Standards-Daten-V10.7)
                // jedoch ist noch unklar, nach welchem Schema diese Nummer zu erstellen ist
                return "900_";
            }

            return BT_DruckstuecknummerInfo.DruckstueckunternummerNichtDefiniert;
        }

        /// <summary>
        /// Accepts only 9-character numbers with an underscore after the first position, and
        /// returns the three characters following it plus "_". Example: "12345_678" has the
        /// underscore at index 5, giving "678_". Any other length yields "not defined".
        /// </summary>
        private static string DruckstueckUnternummerExtrahieren(BT_KundeninformationenInfo _info)
        {
            if (!string.IsNullOrWhiteSpace(_info.DruckstueckNummer)
                && _info.DruckstueckNummer.Length == 9)
            {
                var trennungsZeichenIndex = _info.DruckstueckNummer.IndexOf("_", StringComparison.Ordinal);
                if (trennungsZeichenIndex > 0)
                {
                    return _info.DruckstueckNummer.Substring(trennungsZeichenIndex + 1, 3) + "_";
                }
            }
            return BT_DruckstuecknummerInfo.DruckstueckunternummerNichtDefiniert;
        }

        /// <summary>
        /// Requires a configuration object with a non-empty main version. It then takes the module
        /// version, splits it on spaces and dots, and puts the second part before the first, with
        /// an optional third part appended. Example: "12.34 5" becomes "34"+"12"+"5" = "34125".
        /// Non-digits are then removed, so "v1.2" becomes "2v1" and then "21". A version with fewer
        /// than two parts, or a missing configuration, returns the literal text "yyyyMM".
        /// </summary>
        private static string GetDruckstuecknummerStand(Modul _modul)
        {
            var version = BT_Konfiguration.GetKonfiguration("BT_Version") as BT_VersionKonfiguration;
            if (version != null
               && version.BT_Hauptversion.Length > 0)
            {
                var versionString = BT_Version.GetModulVersion(_modul);
                if (!string.IsNullOrWhiteSpace(versionString))
                {
                    var versionsteile = versionString.Split(new[] { ' ', '.' });
                    var anzahlInArray = versionsteile.Count();
                    if (anzahlInArray > 1)
                    {
                        var stand = versionsteile[1] + versionsteile[0];
                        if (anzahlInArray > 2)
                        {
                            stand += versionsteile[2];
                        }
                        if (!string.IsNullOrWhiteSpace(stand))
                        {
                            stand = Regex.Replace(stand, @"[\D]", string.Empty);
                        }
                        return stand;
                    }
                }
            }
            return "yyyyMM";
        }

        /// <summary>
        /// Builds the application number as main number, stand, one channel letter and at most one
        /// registration letter. It returns an empty string when there is no Antrag, no life product
        /// or no main insurance. Example: a PC application with a ConsumerId gives main + stand +
        /// "S" + "R".
        /// </summary>
        public string GetDruckstueckNummerAntragFuerDruck(Modul _modul, Boolean _zentaTor)
        {
            if (Antrag == null)
            {
                return string.Empty;
            }

            var lebenProdukt = Antrag.GetErstesLebenProdukt();
            if (lebenProdukt == null)
            {
                return string.Empty;
            }

            if (lebenProdukt.GetHauptVersicherung() == null)
            {
                return string.Empty;
            }

            // 16 is only the initial capacity; longer numbers still fit.
            var sb = new StringBuilder(16);
            // Zunächst den Stamm, i.A. 4 Zeichen
            var druckstueckHaupt = BT_DruckstuecknummerInfo.GetDruckstuecknummerHaupt(Antrag, lebenProdukt);
            sb.Append(druckstueckHaupt);
            // Dann das Datum, 6 Zeichen
            var druckstuecknummerStand = GetDruckstuecknummerStand(_modul);
            sb.Append(druckstuecknummerStand);
            // Dann eine F-Kennung, 1 Zeichen (erst im Druck klar unterschieden)
            if (Antrag.IstPcAntrag())
            {
                sb.Append('S'); // Antrag ist durch Face-To-Face (Kundengesprächsnummer)-Korrektur als online zu werten
            }
            else if (_zentaTor)
            {
                sb.Append('E'); // eine E-Antrag-Version soll als Antrag aufgebaut werden
            }
            else
            {
                sb.Append('X');
            }
            // Das wichtigste ist RegistrierungsKennung
            if (!String.IsNullOrEmpty(ConsumerId))
            {
                sb.Append('R');
            }
            else
            {
                // Bisher degradierten wir fälschlich NUR den BTeLebenPublishO zu 'N'
                if (!BT_AllgemeineFunktionen.IstCalneDexOnlineVersion)
                {
                    sb.Append('N');
                }
                else if (BT_AllgemeineFunktionen.IstCalneDexOnlineVersion)
                {
                    // Online-Anträge
                    if (_zentaTor)
                    {
                        // E-Antrag an sich (Zeilen Inhaber bzw. Unterschrift 2 nur 'VU bzw. LA' statt 'Inhaber bzw. Unterschrift 2 (WETText.LA)') ==> 'I' wird geschrieben, völlig unabhängig davon, ob später auch unterschrieben wird oder anderweitig als Anfrage endet

                        if (Antrag.ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.PapierMitSignaturbox)
                        {
                            sb.Append('I'); // Steht in Sorgenkind nur recht irreführend für 'E-Unterschrift'
                        }
                        else if (Antrag.ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.SignaturPad)
                        {
                            sb.Append('U'); // Steht in Sorgenkind nur recht irreführend für 'Unterschreiben'
                        }
                    }
                }
            }

            return sb.ToString();
        }
       
        /// <summary>
        /// Returns the stored footer number of the first request whose ArtID contains Antrag, or ""
        /// if there is none. The value is meaningful only after SetzeDruckstueckNummern has run.
        /// </summary>
        public string GetDruckstuecknummerAntragAusDokAnfFuerHostbestueckung
        {
            get
            {

                var druckDokAnf = Daten.Dokumentanforderung.FirstOrDefault(_da =>
                        _da.ArtID.Contains(BT_ST_DokumentartID.Antrag));
                if (druckDokAnf != null)
                {
                    return druckDokAnf.DruckstueckNummerFuerFusszeile;
                }
                return "";
            }
        }
        /// <summary>
        /// Sets the footer number on every request in Daten.Dokumentanforderung, replacing earlier
        /// values. The parts are ordered differently from the application: main + sub + stand, e.g.
        /// "ABCD" + "100_" + "3412" = "ABCD100_3412". The application itself uses main + stand +
        /// letters.
        /// </summary>
        protected void SetzeDruckstueckNummern(Modul _modul, BT_Produkt _lebenProdukt, bool _zentaTor)
        {
            foreach (var dokument in Daten.Dokumentanforderung)
            {
                if (dokument.DokumentID.FirstOrDefault() == BT_Enumerationen.SeitenID.Antrag.ToString())
                {
                    // The application number takes its product from Antrag.GetErstesLebenProdukt,
                    // not from _lebenProdukt.
                    dokument.DruckstueckNummerFuerFusszeile = GetDruckstueckNummerAntragFuerDruck(_modul, _zentaTor);
                    continue;
                }

                var druckstueckHaupt = BT_DruckstuecknummerInfo.GetDruckstuecknummerHaupt(Antrag,_lebenProdukt);
                var druckstueckUnter = GetDruckstueckUnternummer(_lebenProdukt, dokument);
                // The stand is recomputed, and the configuration re-read, for each document.
                var druckstuecknummerStand = GetDruckstuecknummerStand(_modul);

                dokument.DruckstueckNummerFuerFusszeile = druckstueckHaupt + druckstueckUnter + druckstuecknummerStand;

            }
        }

        /// <summary>
        /// Non-correctable errors are checked before correctable ones.
        /// </summary>
        public void PruefeErfassung()
        {
            PruefeErfassungAufNichtkorrigierbareFehler();
            PruefeErfassungAufKorrigierbareFehler();
        }
    }
}
