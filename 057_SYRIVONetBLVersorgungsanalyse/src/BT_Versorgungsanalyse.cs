/*
 * Checks an analysis case, removes empty accident contracts and turns the case data into PDF
 * output through a print controller. Drucke first calls AktionenVorRechnung and then the check
 * chain Pruefe and FehlerAusPruefung, returning error texts if there are any. Otherwise it clears
 * attached files, runs the gap calculation and hands the serialized Daten to the controller built
 * by LiefereDruckausgabeSteuerung. DatevDruck runs the same prelude, then rewrites the first
 * document request's page ID on one shared controller to print several PDFs beside the target, and
 * writes an XML control file with the same base name. All methods work on state inherited from
 * BT_VersorgungBasis, such as Daten, Analyse, AnalyseDaten and Kunde.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.SteuerRechner;
using System.IO;
using System.Xml.Linq;
using SeitenID = SYRIVO.Net.BL.Basis.BT_Enumerationen.SeitenID;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis
    {
        #region Methoden

        /// <summary>
        /// Returns one error only when the analysis flag is set and the customer has a recorded job
        /// position that is neither employee nor civil servant. An empty list means the analysis is
        /// allowed.
        /// </summary>
        public List<IBT_Meldung> AnalyseVersorgungErlaubt()
        {
            // The null-conditional chain skips the check, rather than throwing, when the person,
            // Berufstaetigkeit or StellungImBeruf is missing. Comparing with true treats a null
            // Versorgungsanalyse flag like false.
            if (AnalyseDaten.Versorgungsanalyse == true && KundeAlsPerson?.Berufstaetigkeit?.StellungImBeruf != null
                 && KundeAlsPerson.IstAngestellt() == false && KundeAlsPerson.IstBeamter() == false)
            {
                return new List<IBT_Meldung>() { BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerVersorgung, Resource.FehlerVersorgung) };
            }
            return new List<IBT_Meldung>();
        }

        /// <summary>
        /// Warns when child benefit ends after the child's 25th birthday. The comparison is
        /// strictly greater, so an end exactly 25 years after birth passes and an end one day later
        /// warns. A null child or a missing birth date yields an empty list.
        /// </summary>
        public List<IBT_Meldung> PruefungKindergeld(BT_Person _kind)
        {
            if (_kind != null
                    && _kind.Geburtsdatum_DateTime.HasValue == true )
            {
                DateTime? kidergeldEnde = _kind.GetKindergeldEnde();
                // A child without a computed benefit end produces no warning.
                if (kidergeldEnde.HasValue == true
                    && kidergeldEnde.Value > _kind.Geburtsdatum_DateTime.Value.AddYears(25))
                {
                    return new List<IBT_Meldung>() { BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Warnung, BT_ST_Meldung.TextblockWarnung, Resource.WarnungKindergeldUeber25) };
                }
            }
            return new List<IBT_Meldung>();
        }

        /// <summary>
        /// Warns only when both e-mail and phone are null, empty or whitespace, so either one is
        /// enough to pass. A null Kunde yields an empty list.
        /// </summary>
        public List<IBT_Meldung> PruefungTelEMail()
        {
            BT_Partner hauptPart = Kunde;
            if (hauptPart != null && String.IsNullOrWhiteSpace(hauptPart.EMail())
                && String.IsNullOrWhiteSpace(hauptPart.Telefon()))
            {
                return new List<IBT_Meldung>() { BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Warnung, BT_ST_Meldung.TextblockWarnung, Resource.WarnungKontaktdatenFehlen) };
            }
            return new List<IBT_Meldung>();
        }

        /// <summary>
        /// Concatenates the employment check with one child-benefit check per child linked to the
        /// customer's PartnerID. Errors and warnings are mixed, with the employment result first
        /// and the children in the order GetKinderZuPerson returns them.
        /// </summary>
        public List<IBT_Meldung> Pruefe()
        {
            List<IBT_Meldung> retMeldungen = new List<IBT_Meldung>();

            retMeldungen.AddRange(AnalyseVersorgungErlaubt());
            foreach (BT_Person kind in Daten.GetKinderZuPerson(Kunde.PartnerID))
            {
                retMeldungen.AddRange(PruefungKindergeld(kind));
            }

            return retMeldungen;
        }

        public List<String> FehlerAusPruefung()
        {
            // Keeps only the texts of Fehler-type messages, so warnings from Pruefe never block
            // printing. An empty result means printing may go on.
            return Pruefe().Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler).Select(_meldung => _meldung.Text).ToList();
        }

        /// <summary>
        /// Returns message texts, and an empty list means the print ran without reported problems.
        /// Check errors stop the method before Daten.Datei is cleared or any file is written.
        /// </summary>
        public List<String> Drucke(string zielPdfPfad)
        {
            // Empty accident contracts are removed before the checks, so both the checks and the
            // print see the cleaned contract list.
            AktionenVorRechnung();
            List<String> rueckgabewert = FehlerAusPruefung();
            if (rueckgabewert.Any() == true)
            {
                return (rueckgabewert);
            }
            // Any exception from the gap calculation or from printing is turned into a one-element
            // list holding its message instead of propagating to the caller.
            try
            {
                // für Druck und alternativ Datev: Dateien werden angehängt, bei Druck und Datev aber nicht gebraucht
                this.Daten.Datei.Clear();

                // für die Ermittlung der Versorgungslücken
                VersorgungsLueckenBerechnungAnalyse();
                // The messages returned by VersorgungsLueckenBerechnungAnalyse above are not
                // inspected here.
                BT_Druckausgabesteuerung ds = LiefereDruckausgabeSteuerung();
                // A null controller, meaning there is no Analyse and Daten is not BT_TAA, skips
                // printing and also ends with an empty list, the same result as success.
                if (ds != null)
                {
                    string ohne_ext = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(Modul.Analyse);
                    // The whole data model is serialized with BT_Basis.ToByteArray and passed
                    // together with the module file name. Any messages the controller returns
                    // replace the result list, reduced to their texts.
                    IEnumerable<IBT_Meldung> meldungen  =  ds.Drucke(zielPdfPfad,
                        true, BT_Basis.ToByteArray(Daten), ohne_ext);
                    if (meldungen != null && meldungen.Any() == true)
                    {
                        rueckgabewert = meldungen.Select(x => x.Text).ToList();
                        return rueckgabewert;
                    }
                }
            }
            catch (Exception e)
            {
                rueckgabewert = new List<string> { e.Message };
                return rueckgabewert;
            }
            return new List<String>();
        }

        /// <summary>
        /// Prefers Analyse. Otherwise, when Daten is a BT_TAA, it wraps that data in a temporary
        /// BT_Analyse. In every other case it returns null. Any controller that is created gets
        /// Sparte and Modul set to Analyse.
        /// </summary>
        public BT_Druckausgabesteuerung LiefereDruckausgabeSteuerung()
        {
            // Daten je nach Analyse-Typ
            BT_Druckausgabesteuerung ds = null;
            if (Analyse != null)
            {
                ds = new BT_Druckausgabesteuerung(Analyse);
            }
            else if (this.Daten is BT_TAA)
            {
                BT_TAA tarifDaten = this.Daten as BT_TAA;
                // Only these five members are set on the temporary analysis, so other BT_TAA
                // content is not passed to the controller.
                BT_Analyse analytmp = new BT_Analyse
                {
                    Dokumentanforderung = tarifDaten.Dokumentanforderung,
                    Gegenstand = tarifDaten.Gegenstand,
                    Partner = tarifDaten.Partner,
                    Vermittler = tarifDaten.Vermittler,
                    ZusaetzlicheGeschaeftsvorgangDaten = tarifDaten.ZusaetzlicheGeschaeftsvorgangDaten,
                };
                ds = new BT_Druckausgabesteuerung(analytmp);
            }
            if (ds != null)
            {
                ds.Sparte = Sparten.Analyse;
                ds.Modul = Modul.Analyse;
            }
            return ds;
        }

        /// <summary>
        /// Returns a map from document caption to the path of each PDF that exists after printing.
        /// It returns null when the checks find errors or when the gap calculation throws, and that
        /// exception is logged. It throws when no controller can be built or when the target has no
        /// directory part.
        /// </summary>
        [Obsolete("Es erfolgt kein Datev-Druck mehr, daher wird die Methode nicht mehr benötigt. Wird noch in SL aufgerufen.")] 
        public Dictionary<string, string> DatevDruck(string zielPdfPfad)
        {
            AktionenVorRechnung();
            if (FehlerAusPruefung().Any() == true)
            {
                return null;
            }
            // für den Druck ermitteln. 
            try
            {
                VersorgungsLueckenBerechnungAnalyse();
            }
            catch (Exception e)
            {
                string fehlerText = "Versorgungsanalyse.DatevDruck: " + e.ToString();
                BT_Exception fehlerEx = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.FehlerTextblock, fehlerText));
                Log4BT.Fehler(BT_LogBereich.Allgemein, fehlerEx, fehlerText);
                return null;
            }

            // Dokumente zusätzlich werden in diesem Dict geliefert 
            Dictionary<String, String> retPfade = new Dictionary<String, String>();
            // Dokumentanforderungen zurücksetzen, zuerst nur das Anschreiben
            Daten.Dokumentanforderung.Clear();
            // After the reset, index 0 is the single request whose DokumentID[0] is rewritten for
            // each later document.
            NeueDokAnforderung(SeitenID.Anschreiben);

            BT_Druckausgabesteuerung ds = LiefereDruckausgabeSteuerung();
            if (ds == null)
            {
                throw new NullReferenceException(
                    "interner Fehler in Versorgungsanalyse.DatevDruck: Druckausgabesteuerung konnte nicht erzeugt werden");
            }
            // GetDirectoryName gives an empty string for a bare file name such as "a.pdf", and the
            // check rejects that because every companion file is placed in this directory.
            string zielDir = Path.GetDirectoryName(zielPdfPfad);
            if (String.IsNullOrWhiteSpace(zielDir))
            {
                string ausgabe = @"""" + zielPdfPfad + @""" enthält keinen Pfad.";
                BT_Exception be = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.FehlerTextblock, ausgabe));
                Log4BT.Fehler(BT_LogBereich.Allgemein, be, ausgabe);
                throw be;
            }
            // Example: for a target of C:\out\a.pdf the directory is C:\out and the base name is
            // "a". This gives a_Kunde.pdf, a_Kopie.pdf, a_Status.pdf, a_Spiegel.pdf and, through
            // ChangeExtension, a.xml.
            string basename = Path.GetFileNameWithoutExtension(zielPdfPfad);

            // Anschreiben an Vermittler
            XElement eleSteuerung = new XElement("Steuerung");
            // The footer is switched off only for the cover letter and switched back on for every
            // document after it.
            ds.FußzeileErstellen = false;
            ds.Drucke(zielPdfPfad, true);
            // Success is judged only by whether the file exists. A document that is not written
            // leaves no dictionary entry and no control element.
            if (File.Exists(zielPdfPfad))
            {
                eleSteuerung.Add(new XElement("eco", Path.GetFileName(zielPdfPfad)));
                retPfade.Add("Anschreiben an Vermittler", zielPdfPfad);
            }
            ds.FußzeileErstellen = true;

            // Analyse-PDF an Kunde
            ds.Daten.Dokumentanforderung[0].DateiID = null;
            // Before each further document, DateiID is cleared, the page ID at index 0 is replaced
            // and ds.Daten.Datei is emptied.
            ds.Daten.Dokumentanforderung[0].DokumentID[0] = SeitenID.Vorsorge.ToString();
            ds.Daten.Datei.Clear();
            string zielPdfPfad2 = Path.Combine(zielDir, basename + "_Kunde.pdf");
            ds.Drucke(zielPdfPfad2, true);
            if (File.Exists(zielPdfPfad2))
            {
                eleSteuerung.Add(new XElement("gebundenUmschlag", Path.GetFileName(zielPdfPfad2)));
                retPfade.Add("Versicherungsanalyse", zielPdfPfad2);
            }

            // Analyse-PDF an Vermitter
            ds.Daten.Dokumentanforderung[0].DateiID = null;
            ds.Daten.Dokumentanforderung[0].DokumentID[0] = SeitenID.Nachsorge.ToString();
            ds.Daten.Datei.Clear();
            zielPdfPfad2 = Path.Combine(zielDir, basename + "_Kopie.pdf");
            ds.Drucke(zielPdfPfad2, true);
            if (File.Exists(zielPdfPfad2))
            {
                eleSteuerung.Add(new XElement("gebunden", Path.GetFileName(zielPdfPfad2)));
                retPfade.Add("Versicherungsanalyse (Vermittlerkopie)", zielPdfPfad2);
            }

            // Zusammenfassung
            ds.Daten.Dokumentanforderung[0].DateiID = null;
            ds.Daten.Dokumentanforderung[0].DokumentID[0] = SeitenID.Vorschau.ToString();
            // For the summary, only the request at index 1 is removed, so that index 0 carries the
            // Vorschau page ID.
            if (ds.Daten.Dokumentanforderung.Count > 1)
            {
                ds.Daten.Dokumentanforderung.RemoveAt(1);
            }
            ds.Daten.Datei.Clear();
            zielPdfPfad2 = Path.Combine(zielDir, basename + "_Status.pdf");
            ds.Drucke(zielPdfPfad2, true);
            if (File.Exists(zielPdfPfad2))
            {
                // The status and mirror documents use the element name "eco" like the cover
                // letter, while the customer and copy documents use gebundenUmschlag and gebunden.
                eleSteuerung.Add(new XElement("eco", Path.GetFileName(zielPdfPfad2)));
                retPfade.Add("Zusammenfassung (für Vermittler)", zielPdfPfad2);
            }

            // Vertragsspiegel
            ds.Daten.Dokumentanforderung[0].DateiID = null;
            ds.Daten.Dokumentanforderung[0].DokumentID[0] = SeitenID.Zusammenfassung.ToString(); 
            ds.Daten.Datei.Clear();
            zielPdfPfad2 = Path.Combine(zielDir, basename + "_Spiegel.pdf");
            ds.Drucke(zielPdfPfad2, true);
            if (File.Exists(zielPdfPfad2))
            {
                eleSteuerung.Add(new XElement("eco", Path.GetFileName(zielPdfPfad2)));
                retPfade.Add("Vertragsspiegel (für Vermittler)", zielPdfPfad2);
            }

            //XML für Datev generieren
            XElement eleAdresse2 = new XElement("Adresse");
            BT_Partner partnerVerm = null;
            // Analyse is checked for null here; LiefereDruckausgabeSteuerung can also
            // succeed through the BT_TAA branch while Analyse is null.
            if (Analyse != null && Analyse.VermittlerAnalyse != null && !String.IsNullOrWhiteSpace(Analyse.VermittlerAnalyse.PartnerID))
            {
                partnerVerm = GetPartner(Analyse.VermittlerAnalyse.PartnerID);
            }
            // Without a vermittler partner, an empty Adresse element is still written.
            if (partnerVerm != null)
            {
                if (!String.IsNullOrEmpty(partnerVerm.Name))
                {
                    eleAdresse2.Add(new XElement("Name1", partnerVerm.Name));
                }
                // With both suffixes set, Name2 joins them with a space, so "A" and "B" give "A
                // B". Otherwise it holds whichever suffix is set, and it is left out when neither
                // is set.
                if (!String.IsNullOrEmpty(partnerVerm.Namenszusatz1) && !String.IsNullOrEmpty(partnerVerm.Namenszusatz2))
                {
                    eleAdresse2.Add(new XElement("Name2", partnerVerm.Namenszusatz1 + " " + partnerVerm.Namenszusatz2));
                }
                else if (!String.IsNullOrEmpty(partnerVerm.Namenszusatz1))
                {
                    eleAdresse2.Add(new XElement("Name2", partnerVerm.Namenszusatz1));
                }
                else if (!String.IsNullOrEmpty(partnerVerm.Namenszusatz2))
                {
                    eleAdresse2.Add(new XElement("Name2", partnerVerm.Namenszusatz2));
                }

                // Prefers the private address and falls back to the first address of any kind.
                // Each address field becomes an element only if it is non-empty.
                BT_Adresse anschrift = partnerVerm.Anschrift.Where(_adr => _adr.ArtID == BT_ST_Anschriftart.Privatanschrift).FirstOrDefault();
                if (anschrift == null)
                {
                    anschrift = partnerVerm.Anschrift.FirstOrDefault();
                }
                if (anschrift != null)
                {
                    if (!String.IsNullOrEmpty(anschrift.Strasse)) {
                        eleAdresse2.Add(new XElement("Strasse", anschrift.Strasse));
                    }
                    if (!String.IsNullOrEmpty(anschrift.Hausnummer)) {
                        eleAdresse2.Add(new XElement("Hausnummer", anschrift.Hausnummer));
                    }
                    if (!String.IsNullOrEmpty(anschrift.Postleitzahl)) {
                        eleAdresse2.Add(new XElement("Postleitzahl", anschrift.Postleitzahl));
                    }
                    if (!String.IsNullOrEmpty(anschrift.Ort)) {
                        eleAdresse2.Add(new XElement("Ort", anschrift.Ort));
                    }
                }
            }
            // The root holds Adresse first and then Steuerung. The file is saved beside the target
            // PDF under the same name with the extension replaced by xml.
            XElement ele = new XElement("DruckBeiDatev", eleAdresse2, eleSteuerung);
            XDocument xdoc = new XDocument(ele);
            string xmlpath = Path.ChangeExtension(zielPdfPfad, "xml");
            xdoc.Save(xmlpath);
            
            return retPfade;
        }

        /// <summary>
        /// Stores the release date on AnalyseDaten and throws when there are no analysis data.
        /// GetDatevAnzeige chooses its text based on this value.
        /// </summary>
        [Obsolete("Es erfolgt kein Datev-Druck mehr, daher wird die Methode nicht mehr benötigt. Wird noch in SL aufgerufen.")] 
        public void SetAnalyseFreigegebenAm(DateTime freigabeDatum)
        {
            BT_AnalyseDaten analyseDaten = this.AnalyseDaten;
           if (analyseDaten == null)
            {
                throw new NullReferenceException("interner Fehler: Versorgungsanalyse.SetAnalyseFreigegebenAm benötigt gültige Analyse-Daten");
            }
            analyseDaten.AnalyseFreigegebenAm_DateTime = freigabeDatum;
        }

        /// <summary>
        /// Returns the prompt text while no release date is stored. Once a date is stored, it
        /// returns the confirmation text with that date formatted through String.Format under the
        /// current culture.
        /// </summary>
        [Obsolete("Es erfolgt kein Datev-Druck mehr, daher wird die Methode nicht mehr benötigt. Wird noch in SL aufgerufen.")] 
        public string GetDatevAnzeige()
        {
            BT_AnalyseDaten analyseDaten = this.AnalyseDaten;
            if (analyseDaten == null || analyseDaten.AnalyseFreigegebenAm_DateTime.HasValue == false)
            {
                return "Bitte klicken Sie auf \"Dokumente übermitteln\". Die Druckausgabe wird an die DATEV übermittelt und anschließend archiviert. Erzeugte Dokumente:";
            }
            return String.Format("Analyse wurde am {0} an die DATEV übermittelt. Bitte fügen Sie jetzt gewünschte Dokumente hinzu. Erzeugte Dokumente:", analyseDaten.AnalyseFreigegebenAm_DateTime.Value); 
        }

        /// <summary>
        /// Adds a Printware request of type Risikoanalyse for the page only when no existing
        /// request already lists its enum name. Matching is by ToString, and a null ID throws.
        /// </summary>
        protected void NeueDokAnforderung(SeitenID? dokuID)
        {
            if (dokuID.HasValue == false)
            {
                throw new ArgumentNullException("_dokuID", "NeueDokAnforderung benötigt gültige Seiten-ID");
            }
            if (Daten.Dokumentanforderung.Any(x => x.DokumentID.Contains(dokuID.Value.ToString())) == false)
            {
                BT_Dokumentanforderung da = new BT_Dokumentanforderung
                {
                    ArtID = new BT_List<BT_ST_DokumentartID>() { BT_ST_DokumentartID.Risikoanalyse },
                    DokumentID = new BT_List<String>() { dokuID.Value.ToString() },
                    Dokumentquelle = BT_ST_Dokumentquelle.Printware
                };
                Daten.Dokumentanforderung.Add(da);
            }
        }

        /// <summary>
        /// A true flag adds the request through NeueDokAnforderung, and a false flag removes every
        /// request that lists the page. A null ID or a null flag throws.
        /// </summary>
        protected void DokAnforderungSetzen(SeitenID? dokuID, bool? dokGewuenscht = true)
        {
            if (dokuID.HasValue == false)
            {
                throw new ArgumentNullException("_dokuID", "DokAnforderungSetzen benötigt gültige Seiten-ID");
            }
            if (dokGewuenscht.HasValue == false)
            {
                throw new ArgumentNullException("_dokGewuenscht", "DokAnforderungSetzen benötigt gültige Info, ob Setzen oder Löschen");
            }
            if (dokGewuenscht == true)
            {
                NeueDokAnforderung(dokuID);
            }
            else
            {
                var treffer = Daten.Dokumentanforderung.Where(x => x.DokumentID.Contains(dokuID.Value.ToString()));
                // ToList takes a snapshot of the lazy Where result, so removing items from
                // Daten.Dokumentanforderung does not change the sequence being iterated.
                foreach (BT_Dokumentanforderung ddd in treffer.ToList())
                {
                    Daten.Dokumentanforderung.Remove(ddd);
                }
              }
        }

        #endregion

        #region Private Methoden
        /// <summary>
        /// Removes from the customer's BestehenderVertrag every accident contract in which all the
        /// listed fields are empty. Text must be blank, dates, assistance and payment mode null,
        /// and amounts zero, with nullable amounts counted as zero. A contract holding only a note
        /// or any nonzero amount is kept. Without customer partner data nothing happens.
        /// </summary>
        private void AktionenVorRechnung()
        {
            BT_AnalysePartnerDaten kundenPartner = AnalysePartnerDatenKunde;
            if (kundenPartner == null)
            {
                return;
            }
            // zu vollständig undefinierte Verträge werden erstmal verworfen;
            List<BT_UnfallVertrag> doppelteKunden = new List<BT_UnfallVertrag>();
            foreach (BT_UnfallVertrag bestVertrag in kundenPartner.AbfrageBestehendeUnfallVertraege())
            {
                string versGesell = bestVertrag.Gesellschaft();
                BT_Vertragsnummer vNr = bestVertrag.Vertragsnummer;
                DateTime? dtBegin = bestVertrag.Beginn_DateTime;
                DateTime? dtEnde = bestVertrag.Ablauf_DateTime;
                decimal grundsumme = bestVertrag.GetUnfallGrundsumme();
                decimal hoechstsumme = bestVertrag.GetUnfallHoechstsumme();
                decimal unfallRente = bestVertrag.GetUnfallRente();
                decimal? invaliditaetsgradUnfallrente = bestVertrag.InvaliditaetsgradUnfallRente;
                decimal unfallTod = bestVertrag.GetUnfallTod();
                bool? assistance = bestVertrag.AssistanceLeistung;
                BT_Beitrag edvBeitrag = bestVertrag.GetBruttoNettoBeitrag();
                BT_ST_Zahlungsweise? zahlweise = bestVertrag.GetZahlweise();
                string notiz = bestVertrag.Notiz;

                // Verträge ohne jede Angabe werden entfernt.
                if (String.IsNullOrWhiteSpace(versGesell)
                    && ( vNr == null || String.IsNullOrWhiteSpace(vNr.Versicherungsscheinnummer) )
                    && dtBegin == null
                    && dtEnde == null 
                    && grundsumme == decimal.Zero
                    && hoechstsumme == decimal.Zero
                    && unfallRente == decimal.Zero
                    && invaliditaetsgradUnfallrente.GetValueOrDefault() == decimal.Zero
                    && unfallTod == decimal.Zero
                    && bestVertrag.Krankenhaustagegeld.GetValueOrDefault() == decimal.Zero
                    && bestVertrag.Unfalltagegeld.GetValueOrDefault() == decimal.Zero
                    && assistance == null
                    && ( edvBeitrag == null || edvBeitrag.Betrag.GetValueOrDefault() == decimal.Zero )
                    && zahlweise == null
                    && String.IsNullOrWhiteSpace(notiz))
                {
                    doppelteKunden.Add(bestVertrag);
                }
            }

            // Contracts are removed in a second loop, after the contract query has been fully
            // iterated.
            foreach (BT_UnfallVertrag vertragZuEntfernen in doppelteKunden)
            {
                kundenPartner.BestehenderVertrag.Remove(vertragZuEntfernen);
            }

        }

        /// <summary>
        /// Forwards the optional analysis, null by default, unchanged to
        /// VersorgungsLueckenBerechnungFehlerliste. Drucke and DatevDruck call it without an
        /// argument.
        /// </summary>
        public List<IBT_Meldung> VersorgungsLueckenBerechnungAnalyse(BT_Analyse analyseDaten = null)
        {
            return VersorgungsLueckenBerechnungFehlerliste(analyseDaten);
        }
        #endregion

    }
}
