/*
 * Values a pension promise by running the external program GutBewertung.exe twice in parallel. One
 * run produces the present value from the start date, the other produces the balance-sheet
 * provision from a computed earliest balance date over a number of years. The method writes two
 * XML input files derived from PfadGutachtenXml and builds each command line from the balance,
 * start, promise and retirement dates. It then waits for both tasks and turns timeouts, stderr
 * text and read errors into BT_ErfassungsfeldInfo messages. When a target path is given, the
 * results are also merged into one report. Small helpers fetch the tariff optimisation, detect
 * changed input fields recursively and copy a lump-sum payout into the balance view.
 */
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.XmlDaten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using SYRIVO.Net.BL.BavBasis;
using static SYRIVO.Net.BL.BasisOF.BT_BasisOF;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// Berechnung einer Pensionszusage / direkte Pensionsrückstellung
    /// </summary>
    public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
    {
        /// <summary>
        /// Ruft das Gutachten auf.
        /// </summary>
        /// <param name="zielPfad">Zielpfad für die Gutachten-Datei.</param>
        private List<BT_ErfassungsfeldInfo> AufrufGutachten(string zielPfad = null)
        {
            // Collects the messages to return; an empty list means the run reported nothing.
            var fehlerRueckgabe = new List<BT_ErfassungsfeldInfo>();

            KorrigiereBilanztermin();

            BT_Zusage zusage = GetZusage(false);
            // Without a promise, a single error is returned before any file is written.
            if (zusage == null)
            {
                return Meldungen2Efi(new[] { BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Keine Zusage vorhanden.") }).ToList();
            }

            string xmlBarwert = PfadGutachtenXml;
            string xmlRueckstellung = PfadGutachtenXml;
            // If the path is longer than 40 characters, the prefixes go in 40 characters before
            // its end; otherwise they are appended. For a 100-character path, "Barwert_" lands at
            // index 60.
            int pos =
                (xmlBarwert.Length > 40)
                ? 40
                : 0;
            xmlBarwert = xmlBarwert.Insert(xmlBarwert.Length - pos, "Barwert_");
            xmlRueckstellung = xmlRueckstellung.Insert(xmlRueckstellung.Length - pos, "Rückstellung_");

            // A non-empty zielPfad marks a QM run, which additionally merges the outputs into that
            // path.
            bool isQmErzeugung = !string.IsNullOrWhiteSpace(zielPfad);
            var rechteEntwicklersicht = IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht);

            try
            {
                string exe = Path.Combine(GutachtenPfadAusConfig, "GutBewertung.exe");
                var versorgung = BavProdukt();
                var auftrag = new BT_XmlDaten(
                    versorgung,
                    VersichertePerson,
                    EhegatteBzwLebenspartner
                    );
                // The same data is written into both files, differing only in the boolean flag.
                auftrag.ErstelleGutachtenXml(xmlBarwert, true);
                auftrag.ErstelleGutachtenXml(xmlRueckstellung, false);

                // The write times are taken right after writing and handed, together with each
                // file, to BerechneBarwerte.
                DateTime wtBarwert = File.GetLastWriteTime(xmlBarwert);
                DateTime wtRueckstellung = File.GetLastWriteTime(xmlRueckstellung);

                // Gutachten auf die Argumente überprüfen
                if (zusage.BarwertFirma == null || zusage.BarwertFirma.Bilanzstichtag_Datum == null)
                {
                    return Meldungen2Efi(new[] { BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Bilanzstichtag fehlt.") }).ToList();
                }
                if ((zusage.IstTarifoptimierung() ? zusage.TarifOptimierung.Beginn_DateTime : versorgung.Beginn_DateTime) == null)
                {
                    return Meldungen2Efi(new[] { BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Beginntermin fehlt.") }).ToList();
                }
                DateTime firstTime = zusage.BarwertFirma.Bilanzstichtag_DateTime.Value;
                // Despite its name, bilanzDatum holds the start date: the tariff optimisation
                // start if present, otherwise the product start. It is the date passed to the
                // present-value run.
                DateTime bilanzDatum = zusage.IstTarifoptimierung() ? zusage.TarifOptimierung.Beginn_DateTime.Value : versorgung.Beginn_DateTime.Value;
                string argumentBarwert = string.Format("/c \"{0}\" {1} -rb", xmlBarwert, bilanzDatum.ToString("dd.MM.yyyy"));
                DateTime miniTime = firstTime;

                // With tariff optimisation, the product start date is overwritten, so the date
                // loops below and later users of the product see the optimisation start.
                if (zusage.IstTarifoptimierung()) versorgung.Beginn_DateTime = zusage.TarifOptimierung.Beginn_DateTime;

                // Worked example with balance date 31.12.2024, start 01.03.2020 and promise date
                // 15.06.2019. This loop gives 31.12.2020. The promise year is earlier than the
                // start year, so the step below gives 31.12.2019. The forward loop does not move,
                // and the previous year, 31.12.2018, precedes the promise, so 31.12.2019 stays.
                while (miniTime.Year > versorgung.Beginn_DateTime.Value.Year)
                {
                    miniTime = miniTime.AddYears(-1);
                }
                if (versorgung.BAV.Zusagedatum_DateTime != null && versorgung.BAV.Zusagedatum_DateTime.Value.Year < versorgung.Beginn_DateTime.Value.Year)
                {
                    miniTime = miniTime.AddYears(-1);
                }

                // Moves forward whole years until the date is no longer before the promise date.
                if (versorgung.BAV.Zusagedatum_DateTime != null)
                {
                    while (miniTime < versorgung.BAV.Zusagedatum_DateTime.Value) miniTime = miniTime.AddYears(1);
                }

                // Steps back at most one year, and only while staying on or after the promise
                // date.
                var vorjahr = miniTime.AddYears(-1);
                if (versorgung.BAV.Zusagedatum_DateTime != null && vorjahr >= versorgung.BAV.Zusagedatum_DateTime)
                {
                    miniTime = vorjahr;
                }

                // Defaults to 80 years without a retirement date. Otherwise the count is the
                // retirement year minus the start year plus 17; a 2050 retirement with the 2019
                // start gives 48.
                int years = 80;
                if (versorgung != null && versorgung.BAV != null && versorgung.BAV.Zusage!=null && versorgung.BAV.Zusage.AltersleistungsBeginn != null && versorgung.BAV.Zusage.AltersleistungsBeginn.Termin_DateTime != null)
                {
                    years = versorgung.BAV.Zusage.AltersleistungsBeginn.Termin_DateTime.Value.Year - miniTime.Year + 17;
                }

                string argumentRueckstellung = string.Format("/c \"{0}\" {1} -{2} h", xmlRueckstellung, miniTime.ToString("dd.MM.yyyy"), years);

                StringBuilder sbOutput = new StringBuilder();
                StringBuilder sbError = new StringBuilder();

                // Each task gets its own reader, while sbOutput, sbError and fehlerBeimLesen are
                // shared by both tasks.
                var reader1 = new BT_BarwertReader(false);
                var reader2 = new BT_BarwertReader(false);
                List<SYRIVO.Net.Global.Meldung.IBT_Meldung> fehlerBeimLesen = new List<SYRIVO.Net.Global.Meldung.IBT_Meldung>();
                // The start time feeds laufzeit, which is passed to Merge.
                DateTime bga = DateTime.UtcNow;
                var t1 = Task.Factory.StartNew(() =>
                                               BerechneBarwerte(
                                                   exe,
                                                   argumentBarwert,
                                                   sbOutput,
                                                   sbError,
                                                   wtBarwert,
                                                   xmlBarwert,
                                                   fehlerBeimLesen,
                                                   zusage,
                                                   reader1.BelegeBarwert
                                                   )
                                               ); // Aktueller Barwert
                var t2 = Task.Factory.StartNew(() =>
                                               BerechneBarwerte(
                                                   exe,
                                                   argumentRueckstellung,
                                                   sbOutput,
                                                   sbError,
                                                   wtRueckstellung,
                                                   xmlRueckstellung,
                                                   fehlerBeimLesen,
                                                   zusage,
                                                   reader2.BelegeRueckstellung
                                                   )
                                               ); // Bilanzrückstellung

                // Each wait has its own timeout, so the total can reach twice TimeoutGutachten. If
                // t1 times out, t2 is not waited on. A task that has not finished is not
                // cancelled.
                var awaited = t1.Wait(TimeoutGutachten) && t2.Wait(TimeoutGutachten);
                TimeSpan laufzeit = DateTime.UtcNow - bga;
                if (!awaited)
                {
                    string meldung = "";
                    // Users with developer rights get the timeout text; everyone else gets a
                    // generic read error.
                    if (rechteEntwicklersicht)
                    {
                        meldung = "Einer der Tasks wurde nicht innerhalb des TimeOuts beendet.";
                    }
                    else
                    {
                        meldung = "Fehler beim Auslesen der Gutachten-Datei.";
                    }
                    return Meldungen2Efi(new[] { BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung) }).ToList();
                }


                var stderr = sbError.ToString();
                // Any stderr text becomes one error message, but processing continues with the
                // merge and the read errors.
                if (!string.IsNullOrWhiteSpace(stderr))
                {
                    var add = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, stderr);
                    fehlerRueckgabe.AddRange(Meldungen2Efi(new[] { add }));
                }

                if (isQmErzeugung)
                {
                    var mergedGutachten = sbOutput.ToString();
                    // Merge erstellen
                    BT_XmlDaten.Merge(zielPfad, xmlBarwert, xmlRueckstellung, mergedGutachten, laufzeit, false);
                }

                // Read errors are reported only to users with developer rights; otherwise they are
                // dropped.
                if (fehlerBeimLesen.Any() && IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                {
                    fehlerRueckgabe.AddRange(Meldungen2Efi(fehlerBeimLesen));
                }
            }
            catch (Exception ex)
            {
                // The message carries the exception text and the stack trace, and an attached
                // debugger stops here.
                fehlerRueckgabe.Add(Meldung2Efi(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, ex.Message + "\n" + ex.StackTrace)));
                if (Debugger.IsAttached) Debugger.Break();
            }
            finally
            {
                // The cleanup also runs after the early returns inside the try block.
                try
                {
                    // Deletion errors are ignored so cleanup never hides the result. The early
                    // returns above also pass through this step.
                    File.Delete(xmlBarwert);
                    File.Delete(xmlRueckstellung);
                }
                catch { }
            }

            return fehlerRueckgabe;
        }

        /// <summary>
        /// Die Tarifoptimierung aus der Zusage zurückgeben.
        /// </summary>
        /// <returns>Gibt die Tarifoptimierung aus der Zusage zurück.</returns>
        private BT_TarifOptimierung GetTarifOptimierung(bool neuAnlegen = false)
        {
            // A missing promise yields null through the null-conditional call.
            return GetZusage(neuAnlegen)?.GetTarifOptimierung(neuAnlegen);
        }

        private bool MussNeuRechnen(List<BT_ErfassungsfeldInfo> efis)
        {
            foreach (var efi in efis)
            {
                // Button fields are skipped together with all their child fields.
                if (efi.Schluessel == "ButtonGutachten" || efi.Schluessel == "ButtonBerechnen" || efi.Schluessel == "ButtonDrucken") continue;
                // Returns true at the first updated field, checking each field before descending
                // into its children.
                if (efi.IstAktualisiert()) return true;
                if (MussNeuRechnen(efi.KindInfos)) return true;
            }
            return false;
        }

        /// <summary>
        /// Versucht, die Ablaufleistung in der Bilanzbetrachtung zu setzen.
        /// </summary>
        /// <param name="zusage">Die Pensionszusage, in der die Ablaufleistung in der Bilanzbetrachtung gesetzt werden soll.</param>
        private void SetAblaufleistungInBilanzbetrachtung(BT_Zusage zusage)
        {
            // Nothing is changed when there is no promise or no previous reinsurance in the
            // balance view.
            if (zusage == null || !zusage.HatBilanzBisherigeRueckdeckung()) return;
            var kap = zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
            // Only a lump-sum payout (Einmalig_6) copies its amount into Ablaufleistung; any other
            // payout method leaves it unchanged.
            if (kap != null && kap.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                zusage.BilanzBisherigeRueckdeckung.Ablaufleistung = kap.Betrag;
            }
        }
    }
}
