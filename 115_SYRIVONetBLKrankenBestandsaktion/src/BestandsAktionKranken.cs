/*
 * Runs a batch recalculation for health-insurance customers. Records come from the request's input
 * bytes. Optionally a general-terms PDF is first built from the template application. Each record
 * is then calculated, and optionally printed, in parallel on its own clone of the template,
 * followed by a sequential SG2A pass over all records. The updated records are written back to a
 * result CSV. Start and StartfürStapel follow the same order, but only Start zips the files and
 * deletes them afterwards. Both depend on LadeKundendaten having filled the shared record list and
 * counters first. Progress goes out through DruckFortschritt, and per-customer output through
 * KundenErgebnis.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBestandsaktion.Builder;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.KrankenBestandsaktion.Stapelverarbeitung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Parallelism;
using SYRIVO.Net.BL.KrankenBestandsaktion.Native;
using SYRIVO.Net.BL.KrankenBestandsaktion.Objecter;
using SYRIVO.Net.DM.Bipro.Tarifierung;

using Ionic.Zip;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    public abstract class BestandsAktionKranken<TDatenBestandsAktion> : IBestandsAktionKranken, IStapelverarbeitungKranken
        where TDatenBestandsAktion : class, IDatenBestandsAktion, new()
    {
        /// <summary>
        /// Set from the loaded list's Count, so null entries that OfType later drops are still
        /// counted here.
        /// </summary>
        private int _anzahlKunden;
        /// <summary>
        /// Incremented with Interlocked from the worker threads. Reset to 0 on each load, so one
        /// instance can run several times.
        /// </summary>
        private int _anzahlVerarbeiteterKunden;
        /// <summary>
        /// Only assigned when the parallel step runs. Otherwise it keeps its previous value, which
        /// is 0 on a fresh instance.
        /// </summary>
        private int _anzahlThreads;
        /// <summary>
        /// Each parallel worker and the Meltenex step build on their own Clone() of this template.
        /// The SG2A step wraps the template itself.
        /// </summary>
        private readonly BT_Antrag _musterAntrag;
        private readonly IBT_Benutzer _benutzer;
        /// <summary>
        /// SetInfo writes error text into these same objects during processing.
        /// ErzeugeCsvAusKundenDaten serializes this list afterwards, so per-record failures appear
        /// in the result CSV.
        /// </summary>
        private IList<TDatenBestandsAktion> _kundenDaten;

        private event System.EventHandler<DruckFortschrittEventArgs> DruckFortschrittEvent;
        /// <summary>
        /// The public accessors forward to a private event so this class can test for subscribers
        /// and call BeginInvoke on the delegate. Progress messages raised through BeginInvoke are
        /// therefore not awaited.
        /// </summary>
        public event System.EventHandler<DruckFortschrittEventArgs> DruckFortschritt
        {
            add { DruckFortschrittEvent += value; }
            remove { DruckFortschrittEvent -= value; }
        }

        private event System.EventHandler<KundenErgebnisEventArgs> KundenergebnisEvent;
        /// <summary>
        /// Raised synchronously inside the parallel loop, and only when printing is on. Handlers
        /// therefore run on worker threads, possibly at the same time.
        /// </summary>
        public event System.EventHandler<KundenErgebnisEventArgs> KundenErgebnis
        {
            add { KundenergebnisEvent += value; }
            remove { KundenergebnisEvent -= value; }
        }


        /// <summary>
        /// Checked at the start of each loop iteration. Setting it makes that iteration call Break,
        /// which stops iterations beyond it from starting; the iteration that calls Break still
        /// processes its own record.
        /// </summary>
        public bool Abbruch
        {
            get;
            set;
        }

        public BestandsAktionKranken(BT_Antrag musterAntrag, IBT_Benutzer benutzer)
        {
            // The benutzer argument is not checked and may be null. It is only passed on as
            // AktuellerBenutzer.
            if (musterAntrag == null)
            {
                throw new ArgumentNullException("musterAntrag");
            }
            if (!musterAntrag.HatKranken())
            {
                throw new ArgumentException("Keine Krankenprodukte im BT_Antrag enthalten.", "musterAntrag");
            }
            _musterAntrag = musterAntrag;
            _benutzer = benutzer;
        }

        #region Methoden

        /// <summary>
        /// Startpunkte der Bestandsaktion.
        /// </summary>
        /// <param name="anfrage">Die zu rechnenden Anträge, sowie Angaben ob gedruckt werden soll.</param>
        /// <returns></returns>
        public BestandsAktionAntwort Start(BestandsAktionAnfrage anfrage)
        {
            if (anfrage == null)
            {
                throw new ArgumentNullException("anfrage");
            }

            var antwort = new BestandsAktionAntwort();
            // Must come first: it fills the record list and sets both counters, and the steps
            // below read them.
            this.LadeKundendaten(anfrage);
            var zuPackendeDateien = new List<string>();

            // The flag test reduces to (Aktionen & Meltenex) == Meltenex: OR-ing with ~Aktionen and then
            // XOR-ing ~Aktionen back out leaves only the Meltenex bit that is set in Aktionen. The same
            // pattern is used for every flag below.
            if ((BestandsAktionAnfrage.Aktionstyp.Meltenex == ((BestandsAktionAnfrage.Aktionstyp.Meltenex | ~anfrage.Aktionen) ^ (~anfrage.Aktionen))))
            {
                if (this.DruckFortschrittEvent != null)
                {
                    this.DruckFortschrittEvent.BeginInvoke(this, EventArgsBauer.MeltenexFortschritt(_anzahlVerarbeiteterKunden, _anzahlKunden), null, null);
                }
                string meltenexZielPfad = this.ErzeugeMeltenexPdf();
                zuPackendeDateien.Add(meltenexZielPfad);
            }

            // Either flag triggers processing, and the worker always calculates. Example: for
            // Aktionen = Drucken (2), ~Aktionen already has bit 1 set, so the Rechnen test yields
            // 0 and fails. The Drucken test yields 2 and passes.
            if ((BestandsAktionAnfrage.Aktionstyp.Drucken == ((BestandsAktionAnfrage.Aktionstyp.Drucken | ~anfrage.Aktionen) ^ (~anfrage.Aktionen))) ||
                (BestandsAktionAnfrage.Aktionstyp.Rechnen == ((BestandsAktionAnfrage.Aktionstyp.Rechnen | ~anfrage.Aktionen) ^ (~anfrage.Aktionen))))
            {
                // With no records, both the parallel step and the SG2A step are skipped, but a
                // result CSV is still written.
                if (this._anzahlKunden > 0)
                {
                    // ZentaTor only takes effect together with Drucken, because the ZentaTor file is
                    // derived from the printed PDF.
                    zuPackendeDateien.AddRange(this.KundenDatenListeAbarbeitung(BestandsAktionAnfrage.Aktionstyp.Drucken == ((BestandsAktionAnfrage.Aktionstyp.Drucken | ~anfrage.Aktionen) ^ (~anfrage.Aktionen)),
                        BestandsAktionAnfrage.Aktionstyp.ZentaTor == ((BestandsAktionAnfrage.Aktionstyp.ZentaTor | ~anfrage.Aktionen) ^ (~anfrage.Aktionen))));
                    // Runs after every parallel worker has finished, on the records as they stand,
                    // failed ones included.
                    this.KundenDatenListeAbarbeitungSg2A();
                }
                string csvZielPfad = this.ErzeugeCsvAusKundenDaten();
                zuPackendeDateien.Add(csvZielPfad);
            }

            if (this.DruckFortschrittEvent != null)
            {
                this.DruckFortschrittEvent.BeginInvoke(this, EventArgsBauer.ArchivFortschritt(_anzahlVerarbeiteterKunden, _anzahlKunden), null, null);
            }

            // The source files are deleted only after zipping succeeds. Afterwards only the
            // archive path remains valid.
            antwort.ZipDateiPfad = ErzeugeArchivUndLöscheDateien(zuPackendeDateien);
            antwort.AnzahlThreads = _anzahlThreads;
            antwort.AnzahlKunden = _anzahlKunden;
            antwort.AnzahlVerarbeiteterKunden = _anzahlVerarbeiteterKunden;
            return antwort;
        }

        /// <summary>
        /// Erzeugt die Musterdatei der Bestandsaktion in Form von benötigten Byte[].
        /// </summary>
        public static byte[] ErzeugeCsvMusterdatei()
        {
            // Builds one sample record through the builder and writes it without optional columns,
            // so the template shows only the required fields.
            try
            {
                var liste = new List<TDatenBestandsAktion>();
                var musterDaten = new TDatenBestandsAktion();
                musterDaten.GetKrankenDatenBuilder(new BT_Kranken()).SetMusterKundenDaten();
                liste.Add(musterDaten);
                return new CsvVonObjektBestücker<TDatenBestandsAktion>
                {
                    OptionaleSpaltenSchreiben = false
                }.BestückeCsvVonObjekt(liste);
            }
            catch (Exception exception)
            {
                // Any failure, including one from the builder, is rewrapped with the same message
                // id and a fixed text.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BM_MIME_TYPE_MISSMATCH,
                    "Bei der Erzeugung der Musterdatei ist ein Fehler aufgetreten."), exception);
            }
        }

        /// <summary>
        /// Laden der Datensatz aus einem Csv-file mit Konfiguration.
        /// </summary>
        /// <param name="ba">Das Dokument als Byte[]</param>
        /// <exception cref="ArgumentNullException">Das übergebene Objekt ist null.</exception>
        /// <exception cref="BT_Exception">Falsches Dateiformat.</exception>
        public virtual IList<TDatenBestandsAktion> LadeKundendaten(byte[] ba)
        {
            if (ba == null)
            {
                throw new ArgumentNullException("ba");
            }

            try
            {
                // Virtual, because LadeKundendaten(anfrage) calls it, so a subclass can swap the
                // input format for the whole run.
                return new ObjektVonCsvBestücker<TDatenBestandsAktion>().BestückeObjektVonCsv(ba);
            }
            catch (CsvFileException exception)
            {
                // CSV format errors and all other errors get different message ids. Both carry the
                // inner message text.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.unbekannt,
                        string.Format("Beim Laden der Kundendaten ist ein Fehler aufgetreten.\n{0}", exception.Message)),
                    exception);
            }
            catch (Exception exception)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BM_INVALID_FILE,
                    string.Format("Beim Laden der Kundendaten ist ein Fehler aufgetreten.\n{0}", exception.Message)), exception);
            }
        }

        /// <summary>
        /// Erzeugen der Versicherungsbedingungen.
        /// </summary>
        /// <returns>Das temporäre PDF.</returns>
        private string ErzeugeMeltenexPdf()
        {
            try
            {
                // Starts from a new, empty record, because this PDF uses sample customer data
                // rather than a loaded record.
                var antragBauer = new TDatenBestandsAktion().GetKrankenDatenBuilder(new BT_Kranken((BT_Antrag)_musterAntrag.Clone()) { AktuellerBenutzer = _benutzer });
                // The order matters: the data and document requests go first, then persons, agent,
                // calculation and results, and only then printing.
                antragBauer.SetMusterKundenDatenMeltenex();
                antragBauer.SetDokumentanforderungenMeltenex();
                antragBauer.SetVersichertePersonen();
                antragBauer.SetVermittler();
                antragBauer.SetRechnung();
                antragBauer.SetErgebnisse();
                // false leaves ZentaTor off for this PDF. The returned path is what gets zipped.
                var druckErgebnis = antragBauer.SetDruck(false);
                return druckErgebnis;
            }
            catch (Exception exception)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BM_MIME_TYPE_MISSMATCH,
                    "Bei der Erzeugung der Allgemeinen Vertragsbedingungen ist ein Fehler aufgetreten."), exception);
            }
        }

        /// <summary>
        /// Erzeugen der CSV mit den neuen Beitragsdaten.
        /// </summary>
        /// <returns>Der (Temp-)Pfad der .csv Datei.</returns>
        private string ErzeugeCsvAusKundenDaten()
        {
            // The GUID in the name keeps concurrent runs from writing to the same file.
            string csvZielPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("_Bestandsaktion_Ergebnisse_{0}.csv", Guid.NewGuid()));
            if (!Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
            {
                Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }
            try
            {
                // Optional columns are included here, unlike in the sample file, so result and
                // info fields are written.
                var bytes = new CsvVonObjektBestücker<TDatenBestandsAktion>
                {
                    OptionaleSpaltenSchreiben = true
                }.BestückeCsvVonObjekt(_kundenDaten);
                // FileMode.Create overwrites a file of the same name if one exists.
                using (var fileStream = new FileStream(csvZielPfad, FileMode.Create, FileAccess.Write))
                using (var stream = new MemoryStream(bytes))
                {
                    stream.CopyTo(fileStream);
                }
            }
            catch (Exception exception)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BM_MIME_TYPE_MISSMATCH,
                    "Bei der Erzeugung der Ergebnisdatei ist ein Fehler aufgetreten."), exception);
            }
            return csvZielPfad;
        }

        /// <summary>
        /// Fasst die im Parameter übergebenen Dateien zu einem Zip-Archiv zusammen und löscht anschließend die übergebenen Dateien.
        /// </summary>
        /// <param name="zuZippendeDateien">Zu zippende Dateien.</param>
        /// <returns>Der Pfad zum erstellten Archiv</returns>
        private static string ErzeugeArchivUndLöscheDateien(IEnumerable<string> zuZippendeDateien)
        {
            // The sequence is enumerated twice, once for zipping and once for deleting, so it must
            // yield the same paths both times.
            if (zuZippendeDateien == null)
            {
                throw new ArgumentNullException("zuZippendeDateien");
            }

            string zielArchivPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("Bestandsaktion_Ergebnisse_{0}.zip", Guid.NewGuid()));

            if (!Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
            {
                Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }
            try
            {
                // ZipFile comes from DotNetZip. UpdateItem with an empty directory path puts each
                // file at the archive root and replaces an earlier entry with the same name.
                using (var zip = new ZipFile(zielArchivPfad))
                {
                    foreach (string datei in zuZippendeDateien)
                    {
                        // Skips blank or missing paths, such as a print step that returned
                        // nothing, instead of failing the whole archive.
                        if (!string.IsNullOrWhiteSpace(datei) && File.Exists(datei))
                        {
                            zip.UpdateItem(datei, string.Empty);
                        }
                    }
                    zip.Save();
                }
            }
            catch (Exception exception)
            {
                // If zipping fails, control leaves here before the deletion below, so the
                // temporary files stay on disk.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BM_MIME_TYPE_MISSMATCH,
                    "Bei der Erzeugung der Archivdatei ist ein Fehler aufgetreten."), exception);
            }

            // Löschen der temporären Quelldateien:
            LöscheDateien(zuZippendeDateien);

            // The caller owns this archive; nothing in this class deletes it.
            return zielArchivPfad;
        }

        /// <summary>
        /// Löscht alle Dateien im übergebenen IEnumerable<string>.
        /// </summary>
        /// <param name="zuLöschendeDateien"></param>
        private static void LöscheDateien(IEnumerable<string> zuLöschendeDateien)
        {
            if (zuLöschendeDateien == null)
            {
                throw new ArgumentNullException("zuLöschendeDateien");
            }

            // Every path is attempted; one failure does not stop the rest.
            foreach (string datei in zuLöschendeDateien)
            {
                LöscheDatei(datei);
            }
        }

        /// <summary>
        /// Löscht die übergebene Datei.
        /// </summary>
        /// <param name="zuLöschendeDatei">Die zu löschende Datei.</param>
        private static void LöscheDatei(string zuLöschendeDatei)
        {
            // File.Delete does not throw for a missing file. Other errors, such as a locked file
            // or a null path, are caught and dropped, so cleanup never aborts the run.
            try
            {
                File.Delete(zuLöschendeDatei);
            }
            catch (Exception)
            {//ignore
            }
        }

        private void LadeKundendaten(BestandsAktionAnfrage anfrage)
        {
            // Goes through the virtual byte-array loader, so a subclass's format is used here.
            this._kundenDaten = LadeKundendaten(anfrage.CsvInput);
            _anzahlKunden = _kundenDaten.Count;
            _anzahlVerarbeiteterKunden = 0;
        }

        private IEnumerable<string> KundenDatenListeAbarbeitung(bool druckenAktiviert, bool zentatorAktiviert = false)
        {
            // Read on every call, so a configuration change takes effect on the next run.
            _anzahlThreads = BT_Konfiguration.GetKonfiguration<BestandsAktionKonfiguration>("BestandsAktionKonfiguration").ThreadAnzahl;
            var options = new System.Threading.Tasks.ParallelOptions
            {
                MaxDegreeOfParallelism = _anzahlThreads
            };
            // A ConcurrentBag because workers add paths concurrently. The order of returned paths
            // does not follow the record order.
            var zielPdfPfade = new ConcurrentBag<string>();
            // OfType drops null entries, and the partitioner works on a copy of the list. The
            // records themselves are still shared, so changes to them show up in _kundenDaten.
            var partitioner = new SortierbarerListPartitioner<TDatenBestandsAktion>(_kundenDaten.OfType<TDatenBestandsAktion>().ToList());
            FortschrittSender<DruckFortschrittEventArgs> sender = null;
            // A progress sender is only created when someone subscribes to progress. It gets the
            // total record count and the interval value.
            if (this.DruckFortschrittEvent != null)
            {
                sender = new FortschrittSender<DruckFortschrittEventArgs>(DruckFortschrittEvent, EventArgsBauer.VerarbeitungFortschritt);
                sender.Start(_anzahlKunden, 2500);
            }
            System.Threading.Tasks.Parallel.ForEach(partitioner, options, (kundenDaten, schleifenStatus) =>
            {
                if (Abbruch && !schleifenStatus.ShouldExitCurrentIteration)
                {
                    schleifenStatus.Break();
                }
                // This tag goes both into the record's info text and into the log line, so a CSV
                // row can be matched to its log entry.
                string Id = string.Format("(ID: {0})", Guid.NewGuid());
                try
                {
                    // Each record gets its own builder on its own template clone, so the workers
                    // do not build on one shared application. Calculation and results run whether
                    // or not printing is on.
                    var personenBauer = kundenDaten.GetKrankenDatenBuilder(new BT_Kranken((BT_Antrag)_musterAntrag.Clone()) { AktuellerBenutzer = _benutzer });
                    personenBauer.SetPrüfungDatenAllgemein();
                    personenBauer.SetVersichertePersonen();
                    personenBauer.SetVermittler();
                    personenBauer.SetTarifdaten();
                    personenBauer.SetRechnung();
                    personenBauer.SetErgebnisse();

                    if (druckenAktiviert)
                    {
                        // The flag passed to SetDruck matches the one that later decides whether
                        // SetZentaTor derives a second file from this PDF.
                        var pdfZielPfad = personenBauer.SetDruck(zentatorAktiviert);
                        zielPdfPfade.Add(pdfZielPfad);
                        if (zentatorAktiviert)
                        {
                            var zentatorPdfZielPfad = personenBauer.SetZentaTor(pdfZielPfad);
                            // A blank ZentaTor result adds nothing, while the main PDF path has
                            // already been added.
                            if (!string.IsNullOrWhiteSpace(zentatorPdfZielPfad))
                            {
                                zielPdfPfade.Add(zentatorPdfZielPfad);
                            }
                        }
                        if (KundenergebnisEvent != null)
                        {
                            // Sends the PDF bytes and a header-less CSV row for this record.
                            this.KundenergebnisEvent.Invoke(this, new KundenErgebnisEventArgs(Path.GetFileName(pdfZielPfad), PdfAlsByteArray(pdfZielPfad), CsvOhneKopfzeileAlsByteArray(personenBauer.GetKundenDaten() as TDatenBestandsAktion)));
                        }
                    }
                }
                catch (BT_Exception exception)
                {
                    // Business errors keep their own message in the record and are logged as
                    // warnings. Any other exception gets a generic text and an error log entry.
                    kundenDaten.SetInfo(string.Format("{0} {1}", exception.Message, Id));
                    Log4BT.Warnung(BT_LogBereich.Bestandsaktion, string.Format("Fehler beim Drucken des Antrags. {0}\n{1}", Id, exception).ToString());
                }
                catch (Exception exception)
                {
                    kundenDaten.SetInfo(string.Format("Verarbeitung fehlgeschlagen. {0}", Id));
                    Log4BT.Fehler(BT_LogBereich.Bestandsaktion, exception, string.Format("Fehler beim Drucken des Antrags. {0}", Id));
                }
                finally
                {
                    // Every record is counted, whether it succeeded or failed, so the counter can
                    // reach _anzahlKunden even when errors occur.
                    Interlocked.Increment(ref _anzahlVerarbeiteterKunden);
                    if (sender != null)
                    {
                        sender.UpdateFortschritt(_anzahlVerarbeiteterKunden);
                    }
                }
            });
            // Disposed only after Parallel.ForEach returns, that is, after all workers are done.
            if (sender != null)
            {
                sender.Dispose();
                sender = null;
            }
            return zielPdfPfade;
        }
        private void KundenDatenListeAbarbeitungSg2A()
        {
            // An exact type comparison: subclasses that use another record type, such as
            // DatenBetrieblicheKranken, skip this step entirely.
            if (typeof(TDatenBestandsAktion) == typeof(DatenBestandsAktionKranken))
            {
                var krankenVersicherung = new BT_Kranken(_musterAntrag) { AktuellerBenutzer = _benutzer };
                // First() throws when the template has no BT_Person. The tariff check looks only
                // at that first person's product.
                if (krankenVersicherung.HoleKrankenProdukt(krankenVersicherung.PartnerListe.OfType<DM.Bipro.Partner.BT_Person>().First()).HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.SG2A))
                {
                    IList<IKrankenDatenBuilder> krankenVersicherungen = new List<IKrankenDatenBuilder>();
                    IKrankenDatenBuilder personenBauer = null;
                    // All records are attached to the one shared BT_Kranken. The first builder
                    // sets persons and agent, and each later one adds its person to the same
                    // application.
                    foreach (var kundenDaten in _kundenDaten.OfType<TDatenBestandsAktion>())
                    {
                        if (null == personenBauer)
                        {
                            personenBauer = kundenDaten.GetKrankenDatenBuilder(krankenVersicherung);
                            personenBauer.SetVersichertePersonen();
                            personenBauer.SetVermittler();
                        }
                        else
                        {
                            personenBauer = kundenDaten.GetKrankenDatenBuilder(krankenVersicherung);
                            personenBauer.AddVersichertePerson();
                        }
                        krankenVersicherungen.Add(personenBauer);
                    }
                    // Reset so the loop below can tell the first builder apart from the rest.
                    personenBauer = null;
                    foreach (var krankenVersicherungVarabeiten in krankenVersicherungen.OfType<IKrankenDatenBuilder>())
                    {
                        // Calculation and age surcharge run once, on the first builder, over the
                        // shared application that now holds every person. SetErgebnisse then runs
                        // on each builder.
                        if (null == personenBauer)
                        {
                            krankenVersicherungVarabeiten.SetRechnung();
                            krankenVersicherungVarabeiten.SetAlterszuschlag();
                        }
                        personenBauer = krankenVersicherungVarabeiten;
                        personenBauer.SetErgebnisse();
                    }
                }
            }
        }
        /// <summary>
        /// Reads the whole PDF into memory for the KundenErgebnis event.
        /// </summary>
        private static byte[] PdfAlsByteArray(string zielPdfPfad)
        {
            using (var ms = new MemoryStream())
            using (var inputStream = File.OpenRead(zielPdfPfad))
            {
                inputStream.CopyTo(ms);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Leaving out the header row yields a single data line per record, written with optional
        /// columns.
        /// </summary>
        private static byte[] CsvOhneKopfzeileAlsByteArray(TDatenBestandsAktion kundenDaten)
        {
            var csv = new CsvVonObjektBestücker<TDatenBestandsAktion>();
            csv.OptionaleSpaltenSchreiben = true;
            csv.KopfzeileSchreiben = false;
            IList<TDatenBestandsAktion> liste = new List<TDatenBestandsAktion> { kundenDaten };
            return csv.BestückeCsvVonObjekt(liste);
        }

        private static class EventArgsBauer
        {
            public static DruckFortschrittEventArgs MeltenexFortschritt(int anzahlVerarbeiteterKunden, int anzahlKunden)
            {
                return new DruckFortschrittEventArgs(anzahlVerarbeiteterKunden, anzahlKunden, "Allgemeine Vertragsbedingungen\nwerden erstellt..",
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BM_KONVERT_INFO, string.Empty));
            }

            public static DruckFortschrittEventArgs ArchivFortschritt(int anzahlVerarbeiteterKunden, int anzahlKunden)
            {
                return new DruckFortschrittEventArgs(anzahlVerarbeiteterKunden, anzahlKunden, "Archivdatei wird erstellt..",
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BM_KONVERT_INFO, string.Empty));
            }

            /// <summary>
            /// Example: anzF=3, anz=100 and zeit=90 s gives 3 percent and not more than 4 done, so
            /// the text is "wird berechnet". anzF=10 and zeit=75 s gives 10 percent, and the
            /// rounded 75 is at least 60, so the text shows 1 Min. und 15 Sek. anz is
            /// _anzahlKunden, which is above 0 whenever this runs.
            /// </summary>
            public static DruckFortschrittEventArgs VerarbeitungFortschritt(int anzF, int anz, TimeSpan? zeit)
            {
                string formatTexthinweiszeit = (zeit.HasValue
                    && zeit.Value.TotalSeconds > 0
                    && ((anzF * 100 / anz > 5) || anzF > 4))
                    ? string.Format(((int)Math.Round(zeit.Value.TotalSeconds) >= 60) ? "\nRestdauer: ca. {0:%m} Min. und {0:%s} Sek." : "\nRestdauer: ca. {0:%s} Sek.", zeit)
                    : "\nRestdauer wird berechnet...";

                string text = string.Format("Es sind {0} von {1} Anträgen erstellt.{2}", anzF, anz, formatTexthinweiszeit);
                return new DruckFortschrittEventArgs(anzF, anz, text, null);
            }
        }
        #endregion Methoden
        #region IStapelverarbeitungKranken

        /// <summary>
        /// This does the same as Start, but does not pass ZentaTor and does not zip; the caller
        /// receives the files and is responsible for them.
        /// </summary>
        public IEnumerable<string> StartfürStapel(BestandsAktionAnfrage anfrage)
        {
            if (anfrage == null)
            {
                throw new ArgumentNullException("anfrage");
            }
            // Same loading step as Start, so counters and records start fresh for this run.
            this.LadeKundendaten(anfrage);
            var zuPackendeDateien = new List<string>();

            if ((BestandsAktionAnfrage.Aktionstyp.Meltenex == ((BestandsAktionAnfrage.Aktionstyp.Meltenex | ~anfrage.Aktionen) ^ (~anfrage.Aktionen))))
            {
                if (this.DruckFortschrittEvent != null)
                {
                    this.DruckFortschrittEvent.BeginInvoke(this, EventArgsBauer.MeltenexFortschritt(_anzahlVerarbeiteterKunden, _anzahlKunden), null, null);
                }
                string meltenexZielPfad = this.ErzeugeMeltenexPdf();
                zuPackendeDateien.Add(meltenexZielPfad);
            }

            if ((BestandsAktionAnfrage.Aktionstyp.Drucken == ((BestandsAktionAnfrage.Aktionstyp.Drucken | ~anfrage.Aktionen) ^ (~anfrage.Aktionen))) ||
                (BestandsAktionAnfrage.Aktionstyp.Rechnen == ((BestandsAktionAnfrage.Aktionstyp.Rechnen | ~anfrage.Aktionen) ^ (~anfrage.Aktionen))))
            {
                if (this._anzahlKunden > 0)
                {
                    // The ZentaTor flag is left at its default of false here, whatever the request
                    // contains.
                    zuPackendeDateien.AddRange(this.KundenDatenListeAbarbeitung(BestandsAktionAnfrage.Aktionstyp.Drucken == ((BestandsAktionAnfrage.Aktionstyp.Drucken | ~anfrage.Aktionen) ^ (~anfrage.Aktionen))));
                    this.KundenDatenListeAbarbeitungSg2A();
                }
                string csvZielPfad = this.ErzeugeCsvAusKundenDaten();
                zuPackendeDateien.Add(csvZielPfad);
            }

            if (this.DruckFortschrittEvent != null)
            {
                // The archive progress message is still raised, although this path creates no
                // archive.
                this.DruckFortschrittEvent.BeginInvoke(this, EventArgsBauer.ArchivFortschritt(_anzahlVerarbeiteterKunden, _anzahlKunden), null, null);
            }

            // Nothing is zipped or deleted here; the caller gets the temporary paths and has to
            // clean them up.
            return zuPackendeDateien;
        }

        #endregion
    }


}
