/*
 * Sets up, computes and checks the past-service part of an Auslagerung. Init marks the calculator
 * as an Auslagerung and prepares the BAV product. LegeRaldatorTaaAn adds one extra application for
 * a Fremdrente through an Unterstuetzungskasse. BerechnePastService and
 * SetzeAltersrentenbarwertPastService scale the Zusage amounts and the old-age annuity present
 * value into the PastService. AufrufGutachten writes Gutachten XML files and runs GutBewertung.exe
 * on them in background tasks under a shared one-minute timeout. It then either merges the outputs
 * into a target file or checks the Taldaza results and caps the partial payment through
 * PasseEinloesebetragAn.
 */
namespace SYRIVO.Net.BL.BavOF.Rechner
{
    using SYRIVO.Net.BL.BAV;
    using SYRIVO.Net.BL.BAV.XmlDaten;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.BL.BavOF.Auswahllisten;
    using System.IO;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
    using BT_BAV = SYRIVO.Net.DM.Bipro.Leben.BT_BAV;


    public partial class BT_AuslagerungRechner : BT_PensionszusageBasisOF
    {

        /// <summary>
        /// Builds the extra application only while WeitereTAAs is empty, so repeated calls add it
        /// once. It copies the current application, then replaces the copy's sales products with a
        /// single chain: Verkaufsprodukt, Fremdrente product, and one BT_Rente main insurance.
        /// </summary>
        private void LegeRaldatorTaaAn()
        {
            if (this.TAA.WeitereTAAs.Count == 0)
            {
                BT_Antrag antrag = this.Antrag;
                BT_Produkt produkt = this.BavProdukt();
                BT_Elementarprodukt elementarprodukt = produkt.GetHauptVersicherung();
                // Runs before Clone, so whatever it sets on the main application is already in
                // place when the copy is made.
                this.SetzeArbeitgeberUndVersicherungsnehmer();

                BT_Antrag raldator = antrag.Clone() as BT_Antrag;
                // Adding the copy right away makes WeitereTAAs non-empty, which turns later calls
                // into no-ops even before the copy is filled in.
                this.TAA.WeitereTAAs.Add(raldator);

                // The copy still holds the main application's products; they are removed so only
                // the product built below remains.
                raldator.Verkaufsprodukt.Clear();

                BT_Verkaufsprodukt verkauft0 = new BT_Verkaufsprodukt
                {
                    ID = Guid.NewGuid().ToString()
                };
                BT_Verkaufsprodukt verkauft = verkauft0;

                // Takes its dates, Finanzierungsform and Zusage from the main product, but always
                // uses the Unterstuetzungskasse Durchfuehrungsweg and the current tariff
                // generation.
                BT_Produkt raldatorProdukt = new BT_Produkt()
                {
                    Beginn_DateTime = produkt.Beginn_DateTime,
                    Ablauf_DateTime = produkt.Ablauf_DateTime,
                    ID = Guid.NewGuid().ToString(),
                    Sparte = BT_ST_Sparte.Fremdrente,
                    BAV = new BT_BAV
                    {
                        Finanzierungsform = produkt.BAV.Finanzierungsform,
                        Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse,
                        Zusage = produkt.BAV.Zusage
                    },
                    Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration
                };
                BT_Elementarprodukt elprod = new BT_Rente
                {
                    Beginn_DateTime = elementarprodukt != null ? elementarprodukt.Beginn_DateTime : produkt.Beginn_DateTime,
                    Ablauf_DateTime = elementarprodukt != null ? elementarprodukt.Ablauf_DateTime : produkt.Ablauf_DateTime,
                    ID = Guid.NewGuid().ToString(),
                    IstHauptversicherung = true,
                    Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration,
                };
                // The dates above fall back to the product when there is no main insurance; this
                // null check guards the end age and duration.
                if (elementarprodukt != null)
                {
                    // Endalter is copied only when there is a main insurance. Dauer is set only
                    // when that insurance has one; otherwise it keeps whatever BT_Rente gives it.
                    elprod.Endalter = elementarprodukt.Endalter;
                    if (elementarprodukt.Dauer != null)
                    {
                        elprod.Dauer = elementarprodukt.Dauer.Clone() as BT_Dauer;
                    }
                }

                // Links the tree top-down: application, sales product, product, elementary
                // product.
                raldator.Verkaufsprodukt.Add(verkauft);
                verkauft.Produkt.Add(raldatorProdukt);
                raldatorProdukt.Elementarprodukt.Add(elprod);

                // Called after the new objects are attached, so the new product is part of the
                // structure it works on.
                this.StelleReferenzgleichheitSicher();

                // Fills the company data on the new product with the NLV entry.
                BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.NLV, raldatorProdukt);

                // Jetzt muss die angelegte RALDATOR-TAA gleich behandelt werden
                this.CreateRaldatorOf(raldator).SetzeArbeitgeberUndVersicherungsnehmer();
            }
        }

        /// <summary>
        /// Computes the Gutachten present values for the Auslagerung. Failures are reported as
        /// messages in meldungen, not as exceptions. When zielPfad is given, the XML inputs and the
        /// program output are combined into that file. Otherwise the Taldaza balance results are
        /// checked.
        /// </summary>
        private void AufrufGutachten(List<IBT_Meldung> meldungen, String zielPfad = null)
        {
            BT_Produkt produkt = this.LebenProdukt;
            BT_Zusage zusage = this.GetZusage(false);
            var auslagerung = this.GetAuslagerung(false);
            if (zusage != null)
            {
                // Old results are cleared before validation, so even an early return leaves no
                // stale BarwertErgebnis.
                zusage.BarwertErgebnis.Clear();
            }
            // Product, Zusage, Auslagerung and its PastService are all required; if any is
            // missing, a single error is added.
            if (produkt == null || zusage == null || auslagerung == null || auslagerung.PastService == null)
            {
                meldungen.Add(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        message: "Es sind nicht alle benötigten Daten für die Gutachtenberechnung vorhanden."));
                return;
            }

            // A non-null result is a blocking message about the Taldaza installment payment, and
            // the calculation stops there.
            var meldungTaldazaRaten = this.PruefeTaldazaRatenzahlung();
            if (meldungTaldazaRaten != null)
            {
                meldungen.Add(meldungTaldazaRaten);
                return;
            }

            bool istTaldazaBilanzfoermig = produkt.IstTaldazaBilanzfoermig();
            // The flag is true when a non-empty target path is given.
            bool isZielPathNull = !String.IsNullOrEmpty(zielPfad);
            var istEntwickler = this.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht);
            bool istTransitorisch = auslagerung.PastService.Verfahren == BT_ST_VerfahrenAnwartschaft.Transitorisch;
            var pfadGutachtenXmlBarwert = this.PfadGutachtenXml;
            // For paths longer than 40 characters, the prefix goes 40 characters before the end.
            // For a 50-character path, it is inserted at index 10. For paths of 40 or fewer
            // characters, the offset is 0, so the prefix is appended after the whole path.
            var fileNameExtpos = pfadGutachtenXmlBarwert.Length > 40 ? 40 : 0;
            var xmlBarwertInserted = pfadGutachtenXmlBarwert.Insert(pfadGutachtenXmlBarwert.Length - fileNameExtpos, "Auslagerung_");
            var xmlBilanzInserted = pfadGutachtenXmlBarwert.Insert(pfadGutachtenXmlBarwert.Length - fileNameExtpos, "TaldazaBilanz_");

            var xmlDaten = new BT_XmlDaten(produkt, base.VersichertePerson, base.MitVersichertePerson);
            xmlDaten.ErstelleGutachtenXml(xmlBarwertInserted, true);

            // The write time of the freshly written input file is handed to BerechneBarwerte
            // together with that file.
            var writeTimeBarwert = File.GetLastWriteTime(xmlBarwertInserted);

            string exe = Path.Combine(this.GutachtenPfadAusConfig, "GutBewertung.exe");
            // Produces /c, the quoted XML path, and the PastService AnwartschaftPer_Datum in its
            // default string form.
            string argumentBarwert = String.Format("/c \"{0}\" {1}", xmlBarwertInserted, auslagerung.PastService.AnwartschaftPer_Datum);
            StringBuilder sbOutput = new StringBuilder();
            StringBuilder sbError = new StringBuilder();
            List<IBT_Meldung> fehlerBeimLesen = new List<IBT_Meldung>();
            var reader = new BT_BarwertReader(true);

            DateTime timeStart = DateTime.UtcNow;

            // Starts at once. Its results reach zusage through reader.BelegeBarwert, and its
            // output and errors go to the shared buffers.
            Task task = Task.Factory.StartNew(() => this.BerechneBarwerte(exe, argumentBarwert, sbOutput, sbError, writeTimeBarwert,
                xmlBarwertInserted, fehlerBeimLesen, zusage, reader.BelegeBarwert));

            var gotResult = true;
            // One minute in total for waiting on the tasks.
            TimeSpan span = new TimeSpan(0, 1, 0);

            if (istTaldazaBilanzfoermig)
            {
                // In the transitorisch case, the present-value run must finish before the balance
                // XML is written and its run is started. Otherwise both runs proceed in parallel.
                if (istTransitorisch)
                {
                    gotResult = task.Wait(span);
                }

                if (gotResult)
                {
                    xmlDaten.ErstelleGutachtenXmlTaldaza(xmlBilanzInserted);

                    var writeTime = File.GetLastWriteTime(xmlBilanzInserted);
                    string argumentBilanz = String.Format("/c \"{0}\" {1}", xmlBilanzInserted, auslagerung.PastService.AnwartschaftPer_Datum);
                    // Both tasks share sbOutput, sbError, fehlerBeimLesen and zusage, so the output
                    // of the two runs ends up in the same buffers; each reads with its own reader,
                    // which keeps the loaded document while it fills zusage.
                    Task task1 = Task.Factory.StartNew(() => this.BerechneBarwerte(exe, argumentBilanz, sbOutput, sbError, writeTime, xmlBilanzInserted, fehlerBeimLesen, zusage, new BT_BarwertReader(true).BelegeTaldazaBeitrag));

                    DateTime timestart = DateTime.UtcNow;
                    gotResult = task1.Wait(span);
                    DateTime timeend = DateTime.UtcNow;
                    // Only the time spent on the balance task is subtracted. For example, if task1
                    // needs 20 seconds, the present-value task is then waited on for at most 40
                    // seconds.
                    span -= timeend - timestart;

                    if (!istTransitorisch && gotResult)
                    {
                        // Only reached in the non-transitorisch case, where the present-value task
                        // has not been waited on yet.
                        gotResult = task.Wait(span);
                    }
                }
            }
            else
            {
                gotResult = task.Wait(span);
            }

            // Stops the clock used for the duration that is written into the target file.
            DateTime timeDone = DateTime.UtcNow;

            // On a timeout, users with EntwicklerSicht see the timeout text and all others a
            // generic read error. Nothing is merged or checked.
            if (!gotResult)
            {
                String meldungstext = string.Empty;
                if (istEntwickler)
                {
                    meldungstext = "Einer der Tasks wurde nicht innerhalb des TimeOuts beendet.";
                }
                else
                {
                    meldungstext = "Fehler beim Auslesen der Gutachten-Datei.";
                }

                meldungen.Add(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        message: meldungstext));
                return;
            }

            // Only entries of type Fehler from the reading step are passed on.
            foreach (var meldung in fehlerBeimLesen.Where(x => x.ArtID == BT_ST_Meldungsart.Fehler))
            {
                meldungen.Add(meldung);
            }

            if (isZielPathNull)
            {
                TimeSpan span2 = timeDone - timeStart;
                if (istTaldazaBilanzfoermig)
                {
                    // With a Taldaza balance, both XML inputs are merged together with the
                    // collected program output and the elapsed time. Otherwise only the
                    // present-value XML and the output are used.
                    BT_XmlDaten.Merge(zielPfad, xmlBarwertInserted, xmlBilanzInserted, sbOutput.ToString(), span2, true);
                }
                else
                {
                    BT_XmlDaten.AddProgrammOutput(zielPfad, xmlBarwertInserted, sbOutput.ToString(), span2);
                }
            }
            else
            {
                if (istTaldazaBilanzfoermig)
                {
                    // The Einloesebeitrag is adjusted only when the balance results pass this
                    // check.
                    if (SYRIVO.Net.BL.BAV.BT_BAV.PruefeErgebnisseTaldazaBilanz(meldungen, produkt, this.GetTaldazaBilanzfoermig(false), this.AktuellerBenutzer))
                    {
                        this.PasseEinloesebetragAn(meldungen);
                    }
                }
            }
            // Input files are kept for users with EntwicklerSicht. Any exception from deletion is
            // caught, so a failed delete does not end the method with an error.
            try
            {
                if (!this.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                {
                    File.Delete(xmlBarwertInserted);
                    File.Delete(xmlBilanzInserted);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Caps the partial payment of the Einloesebeitrag at the computed balance value. Missing
        /// amounts count as 0. For example, with an Einloesebeitrag of 1000 and a partial payment
        /// of 1500, it sets GetMaxTeilzahlung(1000) and adds a Hinweis showing the new value
        /// without decimals.
        /// </summary>
        private void PasseEinloesebetragAn(List<IBT_Meldung> meldungen)
        {
            var taldazaBilanzfoermig = this.GetTaldazaBilanzfoermig(false);
            if (taldazaBilanzfoermig != null && taldazaBilanzfoermig.TaldazaErgebnis != null)
            {
                var ebbilanz = taldazaBilanzfoermig.TaldazaErgebnis.Einloesebeitrag ?? 0;
                var teilzahlung = taldazaBilanzfoermig.TeilzahlungEinloesebeitrag ?? 0;
                if (teilzahlung > ebbilanz)
                {
                    var neueTeilzahlung = BT_TeilzahlungEinloesebeitragInfo.GetMaxTeilzahlung(ebbilanz);
                    taldazaBilanzfoermig.TeilzahlungEinloesebeitrag = neueTeilzahlung;
                    meldungen.Add(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Hinweis,
                            message:
                            "Die Höhe der Teilzahlung des Einloesebeitrags wurde auf " + BT_AllgemeineFunktionen.KonvertToString(neueTeilzahlung, 0) + " EUR herabgesetzt."));
                }
            }
        }

        /// <summary>
        /// Derives the past-service amounts from the Zusage amounts times a single factor. The
        /// calculation is skipped for non-retirees with the MitArbeitgeber method and for retirees
        /// with the Contergan variant.
        /// </summary>
        private void BerechnePastService()
        {
            BT_Zusage zusage = this.GetZusage(false);
            if (zusage == null || zusage.Auslagerung == null)
            {
                return;
            }
            BT_PastService pastService = zusage.Auslagerung.PastService;
            if (pastService != null)
            {
                BT_Person versPers = this.VersichertePerson;
                bool istRentner = versPers != null && versPers.HatStatusRentner();

                if ((!istRentner && pastService.Berechnungsmethode == BT_ST_BerechnungsmethodePastService.MitArbeitgeber)
                  || (istRentner && zusage.Auslagerung.Variante == BT_ST_Uebertragungsvariante.Contergan))
                {
                    return;
                }

                // Every existing amount is reset first, so entry types with no matching Zusage
                // benefit stay null.
                foreach (BT_Versorgung versorgung in pastService.Versorgung)
                {
                    versorgung.Betrag = null;
                }

                decimal pastServiceFaktor = BT_BavBasis.BerechnePastServiceFaktor(zusage, this.LebenProdukt, versPers);

                // Only old-age, invalidity and widow benefits get a past-service entry. A missing
                // amount counts as 0. For example, 300 with a factor of 0.4 gives 120.00, rounded
                // to two places.
                foreach (BT_Versorgung zusageVersorgung in zusage.Versorgung)
                {
                    BT_Versorgung versorgung = null;
                    if (zusageVersorgung is BT_AltersVersorgung)
                    {
                        versorgung = pastService.GetVersorgung<BT_AltersVersorgung>(true);
                    }
                    else if (zusageVersorgung is BT_InvalidenVersorgung)
                    {
                        versorgung = pastService.GetVersorgung<BT_InvalidenVersorgung>(true);
                    }
                    else if (zusageVersorgung is BT_WitwenVersorgung)
                    {
                        versorgung = pastService.GetVersorgung<BT_WitwenVersorgung>(true);
                    }

                    decimal? betrag = BT_BavBasis.GetVersorgungsbetrag(zusage, zusageVersorgung);
                    if (versorgung != null)
                    {
                        versorgung.Betrag = Math.Round((betrag ?? 0) * pastServiceFaktor, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Scales the old-age annuity present value by the ratio of past-service to Zusage old-age
        /// pension. For example, 120 / 300 × 50000 gives 20000. If data is missing or the Zusage
        /// pension is 0, the value becomes 0, and that 0 still overwrites
        /// PastService.Altersrentenbarwert.
        /// </summary>
        private void SetzeAltersrentenbarwertPastService(BT_ST_TopArt berechnungsart)
        {
            BT_Zusage zusage = this.GetZusage(false);
            var auslagerung = this.GetAuslagerung(false);
            decimal neuerAltersrentenbarwert = 0;
            if (zusage != null && auslagerung != null && auslagerung.PastService != null)
            {
                decimal barwert = this.GetAltersrentenbarwert(berechnungsart);
                var zusageAv = zusage.GetVersorgung<BT_AltersVersorgung>(false);
                var pastServiceAv = auslagerung.PastService.GetVersorgung<BT_AltersVersorgung>(false);
                if (zusageAv != null && pastServiceAv != null)
                {
                    decimal zusageAltersrente = zusageAv.Betrag ?? 0;
                    decimal pastServiceAltersrente = pastServiceAv.Betrag ?? 0;
                    if (zusageAltersrente != 0)
                    {
                        neuerAltersrentenbarwert = pastServiceAltersrente / zusageAltersrente * barwert;
                    }
                }
            }
            if (auslagerung != null && auslagerung.PastService != null)
            {
                auslagerung.PastService.Altersrentenbarwert = neuerAltersrentenbarwert;
            }
        }

        /// <summary>
        /// Prepares the calculator for an Auslagerung. It creates an empty application if none
        /// exists and ensures BAV and FirmenProdukt are present.
        /// </summary>
        private void Init(BT_ST_Durchfuehrungsweg? dfw)
        {
            this.IstAuslagerung = true;

            if (this.TAA == null)
            {
                this.Daten = new BT_Antrag();
            }

            BT_Produkt product = this.BavProdukt();
            if (product != null)
            {
                if (product.BAV == null)
                {
                    product.BAV = new BT_BAV();
                }

                if (product.FirmenProdukt == null)
                {
                    product.FirmenProdukt = new BT_FirmenProdukt();
                }

                // Replaces any existing attribute list, so Auslagerung becomes the only attribute.
                product.FirmenProdukt.FirmenProduktAttribut = new BT_List<BT_ST_FirmenProduktAttribut>()
                {
                    BT_ST_FirmenProduktAttribut.Auslagerung
                };
                // dfw may be null, which clears the Durchfuehrungsweg.
                product.BAV.Durchfuehrungsweg = dfw;
            }
            this.SetModulname();
            // Always starts with fresh default settings, whatever was set before.
            this.Voreinstellungen = new BT_VoreinstellungenOF();
        }
    }
}
