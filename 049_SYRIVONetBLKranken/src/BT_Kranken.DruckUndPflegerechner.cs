/*
 * Part of the health-insurance business class: it builds print output as PDF files, sets tariff
 * and care data on the business case, and proposes care daily-rate tariffs. NurDruckAusgabeAlsPdf
 * adjusts the document requests, recalculates and passes the business data to a print-control
 * object that writes the target PDF. ErzeugeVvgDruckausgabeMitMeldungen checks password and e-mail
 * delivery first, rebuilds the document requests, renders a temporary PDF and then copies it or
 * protects it with a password. Messages collect in the shared this.Meldungen collection, and the
 * VVG method clears it at the end. The care members keep their data inside
 * Daten.ZusaetzlicheGeschaeftsvorgangDaten or in the person's analysis data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using Properties = SYRIVO.Net.BL.Basis.Properties;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// Returns the same this.Meldungen collection it appends to, so earlier messages are
        /// returned as well. A null mitInhaltsverzeichnis neither adds nor removes a table of
        /// contents. Only true adds one and only false removes one.
        /// </summary>
        public IEnumerable<IBT_Meldung> NurDruckAusgabeAlsPdf(string zielPdfPfad, bool? mitInhaltsverzeichnis = true, bool mitFußzeile = true, bool zentaTor = false, string barcodeId = null, bool cloudAntragJn = false)
        {
            AktionenVorDruck();
            // The count is taken after AktionenVorDruck has run, so it reflects the requests as
            // that step left them. With no request at all, nothing is printed and one error
            // message is added.
            if (this.Daten.Dokumentanforderung.Count < 1)
            {
                IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.KeineDokumentanforderung, SYRIVO.Net.BL.Basis.Properties.Resource.FehlerKeineDokAnfImGeVo);
                this.Meldungen.Add(meldung);
                return this.Meldungen;
            }

            // Any existing error message skips the whole print path, and the messages are returned
            // unchanged.
            if (!this.FehlerMeldungen.Any())
            {
                // A table of contents is added only when none is requested yet and the flag is
                // exactly true, so running this again does not add a second one.
                if (!this.Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString()) &&
                    mitInhaltsverzeichnis == true)
                {
                    // For glasses insurance, a calculation runs before the table-of-contents
                    // requests are created from the product.
                    if (this.TAA.IstBrilleVersicherung())
                    {
                        this.AktionenVorRechnung(false, false);
                        this.Berechne(false, false);
                    }

                    BT_SeitenAuswahlInfo seitenAuswahl = BT_SeitenAuswahlInfo.Inhaltsverzeichnis;
                    // When KrankenProdukt finds no health product for the customer, the first
                    // product of the first sales product is used instead.
                    BT_Produkt produktAlsKranken = KrankenProdukt(this.KundeAlsPerson) ?? this.TAA.Verkaufsprodukt[0].Produkt[0];

                    List<BT_Dokumentanforderung> lstDokA = seitenAuswahl.ErstelleDokumentAnforderungen(produktAlsKranken);

                    // With a health-questions request present, the table-of-contents requests go
                    // in at index 1, after the first request. Otherwise they go at the front.
                    // Example: [A, B] with health questions present becomes [A, TOC…, B].
                    int posDokAInhaltsVZNach = this.Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.Gesundheitsfragen.ToString()) ? 1 : 0;
                    this.Daten.Dokumentanforderung.InsertRange(posDokAInhaltsVZNach, lstDokA);
                }
                else if (mitInhaltsverzeichnis == false &&
                    this.Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString()))
                {
                    // Matching uses Contains, so every request whose DokumentID includes the
                    // table-of-contents ID as a substring is removed.
                    this.Daten.Dokumentanforderung.RemoveAll(x => x.DokumentID.Contains(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString()));
                }

                try
                {
                    // The temporary directory is created up front because the print path works
                    // with files there.
                    if (!System.IO.Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
                    {
                        System.IO.Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
                    }
                    Modul activeModul = BT_Basis.GetModul(this.Daten);

                    Log4BT.Info(BT_LogBereich.MethodeStart, "Vor dem Aufruf der Druckausgabesteuerung.");

                    // The print control receives the business data and the current user. The line
                    // of business is fixed to KV, and the module comes from the business data.
                    var druckSteuerung = new Druckausgabesteuerung.BT_Druckausgabesteuerung(this.Daten, this.AktuellerBenutzer)
                    {
                        Sparte = Sparten.KV,
                        Modul = activeModul,
                        BarcodeID = barcodeId,
                        CloudAntragJN = cloudAntragJn
                    };
                    string kurzesModulname = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(activeModul);
                    // The calculation runs again right before printing, so the PDF shows figures
                    // computed from the current data, including any change to the requests above.
                    this.Berechne(false, false);
                    // Messages from printing are added to this.Meldungen. A failure inside Drucke
                    // falls to the catch below.
                    var lstMeldungen =
                        druckSteuerung.Drucke(zielPdfPfad, true, null, kurzesModulname).ToList();
                    if (lstMeldungen.Any())
                    {
                        this.Meldungen.AddRange(lstMeldungen);
                    }
                }
                catch (Exception ex)
                {
                    // Every exception becomes one generic error message with the
                    // KeineDokumentanforderung code. The exception is passed to the logging helper
                    // and is not rethrown, so callers only see the message.
                    IBT_Meldung meldung =
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.KeineDokumentanforderung,
                        string.Format("{0}", Properties.Resource.FehlerDruckausgabeSteuerung));
                    this.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.MethodeStart, ex);
                    this.Meldungen.Add(meldung);
                }
            }
            return this.Meldungen;
        }

        /// <summary>
        /// Serialises a business case to XML bytes by wrapping it in a new BT_KrankenBasis and
        /// writing into a memory stream. Errors are logged with the method name and rethrown
        /// unchanged.
        /// </summary>
        public static byte[] ToByteArray(BT_Geschaeftsvorgang daten)
        {
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    var krankenBasis = new BT_KrankenBasis(daten);
                    krankenBasis.XmlSchreiben(ms);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.MethodeStart, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Returns its own message list, not this.Meldungen. That collection is cleared before
        /// returning. A non-empty result from the password and e-mail check is returned at once,
        /// before any file or request is touched.
        /// </summary>
        public IEnumerable<IBT_Meldung> ErzeugeVvgDruckausgabeMitMeldungen(string zielPdfPfad, bool isAntrag, string button = null)
        {
            var lstMeldungen = new BT_List<IBT_Meldung>();

            BT_FormDerAushaendigung formDerAushaendigung = BT_FormDerAushaendigung.Create(this.Antrag);

            string kennwort = Daten.PdfSchluessel1;
            // The password and e-mail check is skipped only for glasses insurance when the button
            // is exactly "VVGPrint". In every other case it runs.
            if (!(this.TAA.IstBrilleVersicherung() && !string.IsNullOrEmpty(button) && button == "VVGPrint"))
            {
                IEnumerable<IBT_Meldung> meldPrüfKW = PruefeKennwortEmail(
                    this.Antrag, formDerAushaendigung, kennwort, VersicherungsNehmer, lstMeldungen);
                if (meldPrüfKW != null && meldPrüfKW.Any())
                {
                    return meldPrüfKW;
                }
            }

            // The requests are copied before deletion so they can be restored.
            var lst = new BT_List<BT_Dokumentanforderung>();
            lst.AddRange(this.Antrag.Dokumentanforderung);
            LoescheDateienUndDokAnforderungen(this.Antrag);
            // The copy becomes Daten.Dokumentanforderung after LoescheDateienUndDokAnforderungen
            // has cleared the application, so later printing still sees the original requests.
            this.Daten.Dokumentanforderung = lst;

            // A random file name in the temporary directory keeps concurrent runs from overwriting
            // one another's source PDF.
            string quellPdfPfad = Druckausgabesteuerung.BT_Druckausgabesteuerung.GetZufaelligenPDFDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "_tmp_quellPdf_");
            // The PDF is produced only for applications or the "SEND" button; otherwise only the
            // files are cleared.
            if (isAntrag || button == "SEND")
            {
                // Messages from rendering are kept in the returned list. Whether a PDF exists is
                // checked by file presence, not by those messages.
                var lstMeldungenErstellung = this.ErzeugeDruckAusgabeAlsPdf(quellPdfPfad).ToList();
                if (lstMeldungenErstellung.Any())
                {
                    lstMeldungen.AddRange(lstMeldungenErstellung);
                }
                // If rendering produced no file, the target path is not written, and only the
                // collected messages are returned.
                if (System.IO.File.Exists(quellPdfPfad))
                {
                    try
                    {
                        // The PDF is password-protected only when delivery is by e-mail and
                        // AngebotVerschluesseln is true. A missing delivery form or any other case
                        // gives a plain copy. File.Copy without overwrite throws when the target
                        // file already exists.
                        if (formDerAushaendigung == null ||
                            BT_FormDerAushaendigung.Email.Schluessel != formDerAushaendigung.Schluessel ||
                            this.Daten.AngebotVerschluesseln != true)
                        {
                            System.IO.File.Copy(quellPdfPfad, zielPdfPfad);
                        }
                        else
                        {
                            SYRIVO.Net.BL.Basis.Druck.PdfHelfer.SetzePasswort(quellPdfPfad, zielPdfPfad, kennwort);
                        }
                    }
                    finally
                    {
                        // The temporary source PDF is deleted even when copying or setting the
                        // password throws.
                        System.IO.File.Delete(quellPdfPfad);
                    }
                }
            }
            this.Meldungen.Clear();
            return lstMeldungen;
        }

        /// <summary>
        /// Empty hook in this class. Derived classes can override it.
        /// </summary>
        protected virtual void SetzeVollständigeSeitenauswahl()
        {
        }

        /// <summary>
        /// Resolves a file name against the executing assembly's directory plus the configured
        /// table subpath. It throws FileNotFoundException when the combined file does not exist.
        /// </summary>
        public static string HoleDateiPfad(string dateiname)
        {
            string start = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;

            System.Text.RegularExpressions.Match unc = UNCFind.Match(start);
            if (unc.Success)
            {
                // CodeBase is a URI string, so as many leading characters as the UNC match is long
                // are cut off before FileInfo can parse it.
                start = start.Substring(unc.Length);
            }

            var fi = new System.IO.FileInfo(start);
            // The configured subpath is appended by plain string concatenation, with no separator
            // added. It must therefore bring its own leading separator.
            string path = fi.DirectoryName + KvTabPfadAusConfig;

            if (string.IsNullOrEmpty(path))
            {
                throw new System.IO.FileNotFoundException("Der angegebene Pfad existiert nicht!");
            }
            string fullPath = System.IO.Path.Combine(path, dateiname);
            if (!System.IO.File.Exists(fullPath))
            {
                throw new System.IO.FileNotFoundException("Die Datei " + fullPath + " existiert nicht!");
            }
            return fullPath;
        }

        /// <summary>
        /// Applies the status to every BT_KrankenProdukt of every sales product. Products of other
        /// types are skipped.
        /// </summary>
        public virtual void SetVertragsstatusAllerTarife(string vertragsstatus)
        {
            foreach (var krankenProdukt in this.Verkaufsproduktlist.SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>()))
            {
                BT_VertragsstatusInfo.FuelleBiPro(vertragsstatus, krankenProdukt);
            }
        }

        /// <summary>
        /// Returns null when the person or the person's employment data is missing. Otherwise it
        /// returns the employment Bundesland, which may itself be null.
        /// </summary>
        protected BT_ST_Bundesland? GetBedarfBundesland(BT_Person person)
        {
            if (person == null || person.Berufstaetigkeit is null)
            {
                return null;
            }
            else
            {
                return person.Berufstaetigkeit.Bundesland;
            }
        }
        /// <summary>
        /// Keeps at most one care block per care level in practice. If a pflege block for this
        /// level exists, only the first one found has its value replaced. Otherwise a new block is
        /// added in euros with monthly payout. A null wert is stored as given.
        /// </summary>
        public void SetWertPflegekosten(BT_Person person, int stufe, decimal? wert)
        {
            if (person is null)
            {
                return;
            }
            if (person.GetAnalysePartnerDaten() is null)
            {
                person.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }
            BT_AnalysePartnerDaten analysepartnerdaten = person.GetAnalysePartnerDaten();
            // Re-reads the analysis data after setting it, and gives up quietly if it is still not
            // available.
            if (analysepartnerdaten is null)
            {
                return;
            }
            if (analysepartnerdaten.GewuenschteVersorgung is null)
            {
                analysepartnerdaten.GewuenschteVersorgung = new BT_List<BT_Versorgungsbaustein>();
            }
            var pflgBstInList = person
                .GetAnalysePartnerDaten().GewuenschteVersorgung
                .FirstOrDefault(v => v is BT_GewuenschterVersorgungsbaustein
                            && v.ArtID == BT_ST_Versorgungsart.Pflege
                            && v.Pflegestufe == stufe);
            if (pflgBstInList is null)
            {
                var pflgBst = new BT_GewuenschterVersorgungsbaustein()
                {
                    ArtID = BT_ST_Versorgungsart.Pflege,
                    Wert = wert,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                    Pflegestufe = stufe,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                } as BT_Versorgungsbaustein;

                person.GetAnalysePartnerDaten().GewuenschteVersorgung.Add(pflgBst);
            }
            else
            {
                pflgBstInList.Wert = wert;
            }
        }

        /// <summary>
        /// Sets the ambulant and stationary reimbursement percentages for Beihilfe products only.
        /// Tariffs without a TarifID, and tariffs not named below, keep their current values. Cast
        /// throws if an element product is not a BT_Tarif.
        /// </summary>
        public void SetzeBeihilfesaetze(BT_KrankenProdukt prod)
        {
            if (prod == null || !prod.IstBeihilfe())
            {
                return;
            }
            foreach (var tarif in prod.Elementarprodukt.Cast<BT_Tarif>().Where(tarif => tarif.TarifID != null))
            {
                switch (BT_KrankenBasis.KV_TarifID(tarif.TarifID))
                {
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50:
                    case BT_Tarif.KV_TARIFE.PI_ZE_BEIHILFE_50:
                        tarif.ErstattungsprozentsatzAmbulant = 15;
                        tarif.ErstattungsprozentsatzStationaer = 15;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VTL75:
                    case BT_Tarif.KV_TARIFE.PI_VTL75_BEIHILFE_50:
                    case BT_Tarif.KV_TARIFE.PI_ZE_BEIHILFE_50_VTL75:
                        tarif.ErstattungsprozentsatzAmbulant = 20;
                        tarif.ErstattungsprozentsatzStationaer = 20;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_TL80:
                        tarif.ErstattungsprozentsatzAmbulant = 25;
                        tarif.ErstattungsprozentsatzStationaer = 25;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VRA100_N:
                    case BT_Tarif.KV_TARIFE.PI_ZE_BEIHILFE_50_VRA100_N:
                        tarif.ErstattungsprozentsatzAmbulant = 30;
                        tarif.ErstattungsprozentsatzStationaer = 30;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VTP9_EK1:
                        tarif.ErstattungsprozentsatzAmbulant = 30;
                        tarif.ErstattungsprozentsatzStationaer = 30;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VTL75_VRA100_N:
                    case BT_Tarif.KV_TARIFE.PI_VTL75_BEIHILFE_50_VRA100_N:
                        tarif.ErstattungsprozentsatzAmbulant = 35;
                        tarif.ErstattungsprozentsatzStationaer = 35;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VTP12_EK3:
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VTP11_EK3:
                        tarif.ErstattungsprozentsatzAmbulant = 50;
                        tarif.ErstattungsprozentsatzStationaer = 50;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_R150:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_R100:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_R150:
                        tarif.ErstattungsprozentsatzAmbulant = 20;
                        tarif.ErstattungsprozentsatzStationaer = 20;
                        break;
                    // The PV, PV_ZA and PV_TL75 variants are the only ones with different ambulant
                    // and stationary rates. Example: BEIHILFE_50_PV gives 30 ambulant and 15
                    // stationary.
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_PV:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_PV:
                        tarif.ErstattungsprozentsatzAmbulant = 30;
                        tarif.ErstattungsprozentsatzStationaer = 15;
                        break;
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_VTP9_EK1:
                        tarif.ErstattungsprozentsatzAmbulant = 30;
                        tarif.ErstattungsprozentsatzStationaer = 30;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_PV_TL75:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_PV_TL75:
                        tarif.ErstattungsprozentsatzAmbulant = 35;
                        tarif.ErstattungsprozentsatzStationaer = 20;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_BAS_V:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_BAS_V:
                        tarif.ErstattungsprozentsatzAmbulant = 35;
                        tarif.ErstattungsprozentsatzStationaer = 35;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_PV_ZA:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_PV_ZA:
                        tarif.ErstattungsprozentsatzAmbulant = 40;
                        tarif.ErstattungsprozentsatzStationaer = 25;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_BAS_S:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_BAS_S:
                        tarif.ErstattungsprozentsatzAmbulant = 40;
                        tarif.ErstattungsprozentsatzStationaer = 40;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VTL75_PV_ZA:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_VTL75_PV_ZA:
                        tarif.ErstattungsprozentsatzAmbulant = 45;
                        tarif.ErstattungsprozentsatzStationaer = 30;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_BAS_SpVE:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_BAS_SpVE:
                        tarif.ErstattungsprozentsatzAmbulant = 45;
                        tarif.ErstattungsprozentsatzStationaer = 45;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VTP11_EK1_PV_ZA:
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_VTP10_EK1:
                        tarif.ErstattungsprozentsatzAmbulant = 50;
                        tarif.ErstattungsprozentsatzStationaer = 35;
                        break;
                    case BT_Tarif.KV_TARIFE.BEIHILFE_50_BAS_SpEZ:
                    case BT_Tarif.KV_TARIFE.PI_BEIHILFE_50_BAS_SpEZ:
                        tarif.ErstattungsprozentsatzAmbulant = 50;
                        tarif.ErstattungsprozentsatzStationaer = 50;
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Reading this property is not side-effect free. If no care-calculator data exists, an
        /// empty entry is added to the business case first. After any read, IstPflegerechner
        /// returns true.
        /// </summary>
        public BT_PflegerechnerDaten PflegeDaten
        {
            get
            {
                if (!this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_PflegerechnerDaten>().Any())
                {
                    this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
                }

                return this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_PflegerechnerDaten>().FirstOrDefault();
            }
        }

        /// <summary>
        /// True as soon as any BT_PflegerechnerDaten entry exists, including one created only by
        /// reading PflegeDaten.
        /// </summary>
        public bool IstPflegerechner()
        {
            if (this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_PflegerechnerDaten>().Any())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns three monthly gaps into proposed daily rates per tariff by dividing by 30 days and
        /// rounding up. PTS covers 40 % of gap 3. PTF1 to PTF3 then each cover what the earlier
        /// tariffs leave open, under shared caps of 80 for the PTF tariffs and 130 overall.
        /// </summary>
        protected Dictionary<BT_Tarif.KV_TARIFE, int> berechnePflegeVorschlag(decimal _luecke1 = 0m, decimal _luecke2 = 0m, decimal _luecke3 = 0m)
        {
            var kVerz = new Dictionary<BT_Tarif.KV_TARIFE, int>();

            // Example: gap3 = 3000 gives ceil(0.4 × 3000 / 30) = 40 before the minimum and maximum
            // limits from BT_KrankenBegrenzungen are applied.
            int fakt = Convert.ToInt32(Math.Ceiling(0.4m * _luecke3 / 30));
            if (fakt > 0)
            {
                if (fakt < BT_KrankenBegrenzungen.MinTagessatzPTS)
                {
                    fakt = BT_KrankenBegrenzungen.MinTagessatzPTS;
                }
                if (fakt > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
                {
                    fakt = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                }
                kVerz.Add(BT_Tarif.KV_TARIFE.PTS, fakt);
            }
            // Gap 1 less what PTS already pays. Together with PTS the total is capped at 130, and
            // PTF1 alone at 80. Example: gap1 = 3000, fakt = 40 gives 100 - 40 = 60.
            int tblTsA = Convert.ToInt32(Math.Ceiling(_luecke1 / 30)) - fakt;
            // The 130 cap is applied before the 80 cap, so with a small PTS the 80 cap is the one
            // that binds.
            if (tblTsA > 0)
            {
                if (tblTsA + fakt > 130)
                {
                    tblTsA = 130 - fakt;
                }

                if (tblTsA > 80)
                {
                    tblTsA = 80;
                }
                kVerz.Add(BT_Tarif.KV_TARIFE.PTF1, tblTsA);
            }
            else
            {
                // A negative remainder is reset to 0 so it does not enlarge the amounts computed
                // for gaps 2 and 3.
                tblTsA = 0;
            }
            // Gap 2 less everything already proposed. PTF1 and PTF2 together may not exceed 80, and
            // all tariffs together may not exceed 130.
            int tblTsB = Convert.ToInt32(Math.Ceiling(_luecke2 / 30)) - fakt - tblTsA;
            // Example continuing above with fakt 40 and PTF1 60: gap2 = 4500 gives 150 − 40 − 60 =
            // 50. The 130 cap cuts it to 30, and the 80 cap cuts it to 20.
            if (tblTsB > 0)
            {
                if (tblTsB + fakt + tblTsA > 130)
                {
                    tblTsB = 130 - fakt - tblTsA;
                }
                if (tblTsB + tblTsA > 80)
                {
                    tblTsB = 80 - tblTsA;
                }
                // Capping can bring the amount to zero, in which case no PTF2 entry is added.
                if (tblTsB > 0)
                {
                    kVerz.Add(BT_Tarif.KV_TARIFE.PTF2, tblTsB);
                }
            }
            else
            {
                // Reset to 0 for the same reason as PTF1, so gap 3 is not calculated against a
                // negative amount.
                tblTsB = 0;
            }
            // Same cascade for gap 3. PTF1 to PTF3 share the 80 cap, and all four share the 130 cap.
            int tblTsC = Convert.ToInt32(Math.Ceiling(_luecke3 / 30)) - fakt - tblTsB - tblTsA;
            if (tblTsC > 0)
            {
                if (tblTsC + fakt + tblTsA + tblTsB > 130)
                {
                    tblTsC = 130 - fakt - tblTsA - tblTsB;
                }
                if (tblTsC + tblTsA + tblTsB > 80)
                {
                    tblTsC = 80 - tblTsA - tblTsB;
                }
                // As with PTF2, an amount capped to zero adds no entry.
                if (tblTsC > 0)
                {
                    kVerz.Add(BT_Tarif.KV_TARIFE.PTF3, tblTsC);
                }
            }
            // Contains only tariffs with a positive amount. It is empty when all three gaps are
            // zero.
            return kVerz;
        }
    }
}
