/*
 * Requests print documents from the MELTENEX service for a business transaction and attaches the
 * returned PDFs and print-piece data to it as files. getMELTENEX groups the Creatoraufruf requests
 * by ProduktID. For each group it serializes the whole transaction to source XML and builds the
 * sink XML from it. It wraps that in an init class, sends it through a cached or plain
 * communicator chosen by configuration, and hands the result to ergaenzeDruckstuecke. That step
 * adds files to the transaction and writes their DateiID into the requests, so later groups
 * serialize a transaction that already holds earlier files. Processing stops at the first failing
 * group.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.MELTENEX;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Konfiguration;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Serialisierung;
    using BT_EnumMELTENEXAnforderungsArt = SYRIVO.MELTENEX.Enumerationen.AnsteuerungsArt;

    public class BT_Proxy
    {
        /// <summary>
        /// Both arguments are required: a null one is logged as fatal and raises
        /// ArgumentNullException before any service call. Each matching request needs at least one
        /// DokumentID, because its first entry is sent as the page and also decides how the result
        /// is attached.
        /// </summary>
        public static void getMELTENEX(
            BT_Geschaeftsvorgang _geschaeftsVorgang,
            BT_MELTENEXKommuinikatorDatenBasis _komDaten)
        {
            if (_geschaeftsVorgang == null)
            {
                Log4BT.FatalerFehler(BT_LogBereich.MELTENEX, "Geschäftsvorgang null");
                throw new ArgumentNullException("_geschaeftsVorgang");
            }

            if (_komDaten == null)
            {
                Log4BT.FatalerFehler(BT_LogBereich.MELTENEX, "BT_MELTENEXKommuinikatorDaten null");
                throw new ArgumentNullException("_komDaten");
            }

            try
            {
                // Only requests whose source is the MELTENEX call (Creatoraufruf, as the print steering
                // 134 and the portfolio action 115 mark them) and which carry a ProduktID are handled; all
                // others are left untouched.
                foreach (var groupedAnforderungen in from BT_Dokumentanforderung dokAnforderung in
                                                         _geschaeftsVorgang.Dokumentanforderung
                                                     where
                                                         dokAnforderung.Dokumentquelle
                                                         == SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Dokumentquelle.Creatoraufruf
                                                         && dokAnforderung.ProduktID != null
                                                     group dokAnforderung by dokAnforderung.ProduktID)
                {
                    // The whole transaction is serialized for every group, so from the second
                    // group on, the XML also contains the files and DateiIDs attached for the
                    // groups before it.
                    string xmlQuelle = buildQuelleXml(_geschaeftsVorgang, groupedAnforderungen.Key);
                    Log4BT.Info(BT_LogBereich.MELTENEX, string.Format("xmlQuelle: {0}", xmlQuelle));

                    // GetAnsteuerungsArt returns flags. Masking with EinzelAnforderung and
                    // comparing tests that one bit, so other flags set alongside it do not change
                    // the outcome.
                    bool isEinzelAnforderung = (BT_AnforderungsEntscheider.GetAnsteuerungsArt(
                        groupedAnforderungen,
                        xmlQuelle) & BT_EnumMELTENEXAnforderungsArt.EinzelAnforderung)
                                               == BT_EnumMELTENEXAnforderungsArt.EinzelAnforderung;
                    // One page ID per request is passed, the first DokumentID of each, in the
                    // order the requests appear in the group.
                    string xmlSenke = buildSenkeXml(
                        xmlQuelle,
                        (from BT_Dokumentanforderung anforderung in groupedAnforderungen
                         select anforderung.DokumentID.First()).ToArray(),
                        groupedAnforderungen.Key,
                        isEinzelAnforderung);
                    Log4BT.Info(BT_LogBereich.MELTENEX, string.Format("xmlSenke: {0}", xmlSenke));

                    // The object initializer runs before GeneriereInitClass, so AnsteuerungsArt
                    // and MitPDF are already set when the init class is built. Here the full flag
                    // value is passed, not only the single-request bit tested above.
                    var initClass = new BT_MELTENEXInitClassGenerator(xmlSenke)
                    {
                        AnsteuerungsArt = BT_AnforderungsEntscheider.GetAnsteuerungsArt(groupedAnforderungen, xmlQuelle),
                        MitPDF = BT_AnforderungsEntscheider.GetPdfNotwendig(_geschaeftsVorgang)
                    }.GeneriereInitClass();
                    Log4BT.Info(BT_LogBereich.MELTENEX, string.Format("initClass generiert"));

                    // The configuration is fetched anew for each product group. Its Cached flag
                    // picks the communicator type, and both types receive the same communicator
                    // data built from _komDaten and this configuration.
                    var proxyKonfiguration = BT_Konfiguration.GetKonfiguration<BT_MeltenexProxyKonfiguration>("MeltenexProxyKonfiguration");
                    BT_MELTENEXKommunikator meltenexMitPdfKom = null;
                    if (proxyKonfiguration.Cached)
                    {
                        meltenexMitPdfKom =
                            new BT_MELTENEXCachedKommunikator(
                                MELTENEXKommunikatorDatenServiceWithAuthenticationFactory.CreateKommunikatorDaten(
                                    _komDaten,
                                    proxyKonfiguration));
                    }
                    else
                    {
                        meltenexMitPdfKom =
                            new BT_MELTENEXKommunikator(
                                MELTENEXKommunikatorDatenServiceWithAuthenticationFactory.CreateKommunikatorDaten(
                                    _komDaten,
                                    proxyKonfiguration));
                    }
                    Log4BT.Info(BT_LogBereich.MELTENEX, string.Format("Sprich mit Meltenex Start"));
                    Init_Ergebnis ergebnis = meltenexMitPdfKom.SprichMitMELTENEX(initClass);
                    Log4BT.Info(BT_LogBereich.MELTENEX, string.Format("Sprich mit Meltenex Ende"));

                    // A missing result and a set ERROR both abort the whole call. The sink XML is
                    // logged for diagnosis, and the service message, or the generic unknown-error
                    // text when there is no result, becomes the exception message.
                    if (ergebnis == null || ergebnis.ERROR != null)
                    {
                        string error = ergebnis == null ? Strings.Exception_UnbekannterFehler : ergebnis.ERROR;
                        Log4BT.Fehler(BT_LogBereich.MELTENEX, xmlSenke);
                        throw new BT_ProxyException(error);
                    }

                    // Any failure while attaching the result is wrapped with the processing-error
                    // text and keeps the original as inner exception. Files already added to the
                    // transaction before the failure stay on it.
                    try
                    {
                        Log4BT.Info(BT_LogBereich.MELTENEX, "MELTENEX erfolgreich");
                        ergaenzeDruckstuecke(_geschaeftsVorgang, ergebnis, groupedAnforderungen);
                        Log4BT.Info(BT_LogBereich.MELTENEX, "MELTENEX BiPRO erfolgreich ergänzt");
                    }
                    catch (Exception x)
                    {
                        Log4BT.Fehler(BT_LogBereich.MELTENEX, x, Strings.Exception_FehlerBeimVerarbeitenErgebnis);
                        throw new BT_ProxyException(Strings.Exception_FehlerBeimVerarbeitenErgebnis, x);
                    }
                }
            }
            catch (Exception x)
            {
                // Every exception from the loop passes through here, including a BT_ProxyException
                // already logged above, so such errors are logged twice before they propagate.
                Log4BT.Fehler(BT_LogBereich.MELTENEX, x, Strings.Exception_FehlerBeimVerarbeitenErgebnis);
                // Rethrowing with "throw" keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Prepares the lookup table used by XPathMap; it is meant to run before getMELTENEX.
        /// </summary>
        public static void Init()
        {
            XPathMap.Init_UebersTab();
        }

        /// <summary>
        /// Turns the service result into files on the transaction and links each matching request
        /// of this product (its Creatoraufruf group) to its file through DateiID.
        /// </summary>
        private static void ergaenzeDruckstuecke(BT_Geschaeftsvorgang _geschaeftsVorgang, Init_Ergebnis _ergebnis, IEnumerable<BT_Dokumentanforderung> _anforderungen)
        {
            // These queries are deferred: each Count() and First() below reruns the filter over
            // _anforderungen. Each query selects requests by their first DokumentID.
            var antragsDV = from anf in _anforderungen
                            where anf.DokumentID[0] == BT_Enumerationen.SeitenID.AntragsTeilDatenVs.ToString()
                            select anf;
            var antragsNV = from anf in _anforderungen
                            where anf.DokumentID[0] == BT_Enumerationen.SeitenID.AntragsAllgemein.ToString()
                            select anf;
            var beratungNV = from anf in _anforderungen
                             where anf.DokumentID[0] == BT_Enumerationen.SeitenID.BeratungsTeil.ToString()
                             select anf;
            var zusatzNV = from anf in _anforderungen
                           where anf.DokumentID[0] == BT_Enumerationen.SeitenID.ZusatzAllgemein.ToString()
                           select anf;

            // Only the first AntragsTeilDatenVs request is linked. Its file carries no PDF data,
            // only an extension listing the print pieces of the result's first print-piece list.
            if (antragsDV.Count() > 0)
            {
                BT_Dokumentanforderung anforderung = antragsDV.First();
                BT_DateiErweiterung dateiErweiterung = erzeugeDateiErweiterung(_ergebnis.DruckstueckeListe[0]);
                BT_Datei datei = erzeugeDatei(null);
                _geschaeftsVorgang.Datei.Add(datei);
                anforderung.DateiID = datei.DateiID;
                datei.Erweiterung = dateiErweiterung;
            }

            // The first AntragsObjektbezogen request gets the result's first PDF as a file of its
            // own, so PdfListe must then hold at least one entry.
            var zusatz = from anf in _anforderungen
                         where anf.DokumentID[0] == BT_Enumerationen.SeitenID.AntragsObjektbezogen.ToString()
                         select anf;
            if (zusatz.Count() > 0)
            {
                BT_Datei datei = erzeugeDatei(_ergebnis.PdfListe[0]);
                zusatz.First().DateiID = datei.DateiID;
                _geschaeftsVorgang.Datei.Add(datei);
            }

            // Creatoraufruf requests of this product for other pages (e.g. the health terms: VVG table of contents,
            // general information, contract conditions) share that file as well.
            var seitenMitEigenerZuordnung = new[] { BT_Enumerationen.SeitenID.AntragsTeilDatenVs, BT_Enumerationen.SeitenID.AntragsAllgemein, BT_Enumerationen.SeitenID.BeratungsTeil, BT_Enumerationen.SeitenID.ZusatzAllgemein, BT_Enumerationen.SeitenID.AntragsObjektbezogen }.Select(_seite => _seite.ToString());
            // Evaluated right away with ToList, after the two links above. It collects requests
            // that still have no DateiID and whose page is none of the five handled by name,
            // including requests that were already linked before this call.
            var uebrige = (from anf in _anforderungen
                           where anf.DateiID == null && !seitenMitEigenerZuordnung.Contains(anf.DokumentID[0])
                           select anf).ToList();

            // All remaining requests share one file, which is created only when at least one of
            // them exists.
            if (antragsNV.Count() + beratungNV.Count() + zusatzNV.Count() + uebrige.Count > 0)
            {
                string pdf = string.Empty;
                // The first zusatz.Count() PDFs are skipped. If more than one PDF is left, the
                // rest are merged; otherwise the last PDF is used. Example: 3 PDFs and one
                // AntragsObjektbezogen request give 3 - 1 = 2, so entries 1 and 2 are merged. 2
                // PDFs and one such request give 1, so entry 1 is taken alone.
                if (_ergebnis.PdfListe.Count - zusatz.Count() > 1)
                {
                    pdf = getMergedPdf(_ergebnis.PdfListe, zusatz.Count());
                }
                else
                {
                    pdf = _ergebnis.PdfListe[_ergebnis.PdfListe.Count - 1];
                }
                
                BT_Datei datei = erzeugeDatei(pdf);
                _geschaeftsVorgang.Datei.Add(datei);

                // Only the first request of each of these pages is linked. Further requests of the
                // same page were left out of uebrige and keep no file.
                if (antragsNV.Count() > 0)
                {
                    antragsNV.First().DateiID = datei.DateiID;
                }

                if (beratungNV.Count() > 0)
                {
                    beratungNV.First().DateiID = datei.DateiID;
                }

                if (zusatzNV.Count() > 0)
                {
                    zusatzNV.First().DateiID = datei.DateiID;
                }

                uebrige.ForEach(_anf => _anf.DateiID = datei.DateiID);
            }
        }

        /// <summary>
        /// Merges the Base64 PDFs from index startRange to the end of the list into one. GetRange
        /// throws when startRange is negative or larger than the list count.
        /// </summary>
        private static string getMergedPdf(List<string> pdfsAsBase64, int startRange)
        {
            return SYRIVO.Net.BL.Basis.Druck.PdfHelfer.Base64basierendesZusammenführenVonPdfDateien(pdfsAsBase64.GetRange(startRange, pdfsAsBase64.Count - startRange).ToArray());
        }

        /// <summary>
        /// Copies number, long text and version of each print piece into a new document info,
        /// keeping their order. The loop is bounded by the Druckstuecke array, while the entries
        /// are read through the list's indexer.
        /// </summary>
        private static BT_DateiErweiterung erzeugeDateiErweiterung(DruckstueckListe _druckStueckListe)
        {
            BT_DateiErweiterung dateiErweiterung = new BT_DateiErweiterung();

            DruckstueckListe druckstueckeMeltenex = _druckStueckListe;
            BT_DokumentInfo dokumentInfo = new BT_DokumentInfo();
            for (int i = 0; i < druckstueckeMeltenex.Druckstuecke.Length; i++)
            {
                SYRIVO.MELTENEX.Druckstueck druckstueckMeltenex = druckstueckeMeltenex[i];
                BT_Druckstueck druckstueck = new BT_Druckstueck();
                druckstueck.DruckstueckNummer = druckstueckMeltenex.DrstNr;
                druckstueck.LangBezeichnung = druckstueckMeltenex.Text_Lang;
                druckstueck.Version = druckstueckMeltenex.Version;
                dokumentInfo.Druckstueck.Add(druckstueck);
            }

            dateiErweiterung.DokumentInfo = dokumentInfo;

            return dateiErweiterung;
        }

        /// <summary>
        /// A null argument yields a file without data, as used for the print-piece file. Any other
        /// value must be valid Base64, or Convert.FromBase64String throws FormatException. Each
        /// call creates a new GUID as DateiID, which the requests then reference.
        /// </summary>
        private static BT_Datei erzeugeDatei(string _pdf)
        {
            byte[] pdfData = null;
            if (_pdf != null)
            {
                pdfData = Convert.FromBase64String(_pdf);
            }

            return new BT_Datei
                       {
                           Dateityp = DM.Bipro.Datentypen.BT_ST_Dateityp.pdf,
                           Komprimierungstyp = DM.Bipro.Datentypen.BT_ST_Komprimierungstyp.STRING,
                           Daten = pdfData,
                           DateiID = Guid.NewGuid().ToString()
                       };
        }

        /// <summary>
        /// After serializing, the stream position is at the end, so it is rewound before reading.
        /// Without the Seek, ReadToEnd would return an empty string.
        /// </summary>
        private static string buildQuelleXml(BT_Geschaeftsvorgang _geschaeftsVorgang, string _produktId)
        {
            var ser_Quelle = new BT_Serialisierer(typeof(BT_Geschaeftsvorgang));
            ser_Quelle.BenutzeStandardPraefixe = true;

            using (var ms = new System.IO.MemoryStream())
            {
                ser_Quelle.Serialisiere(ms, _geschaeftsVorgang);
                var sr = new System.IO.StreamReader(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// The sink is produced by Bestuecke from the serialized transaction, the product, the page
        /// IDs and the single-request choice, and is then returned as an XML string.
        /// </summary>
        private static string buildSenkeXml(string _biproXML, string[] _dokumentID, string produktId, bool isEinzelAnforderung)
        {
            var proxyBuilder = new BT_MELTENEXBestueckerProxy(_biproXML, produktId);
            return proxyBuilder.Bestuecke(_dokumentID, isEinzelAnforderung).ToXMLString();
        }
    }

    /// <summary>
    /// Raised by getMELTENEX when the service returns no result, reports an error, or its result
    /// cannot be attached to the transaction.
    /// </summary>
    [Serializable]
    public class BT_ProxyException : ApplicationException
    {
        public BT_ProxyException(string _message)
            : base(_message)
        {
        }

        public BT_ProxyException(string _message, Exception _innerException)
            : base(_message, _innerException)
        {
        }
    }
}
