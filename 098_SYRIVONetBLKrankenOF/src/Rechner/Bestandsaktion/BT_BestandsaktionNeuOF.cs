/*
 * Runs a bulk calculation over an uploaded CSV file and returns the resulting ZIP archive.
 * DateiHochladen must run first, because it decodes the upload into Eingabe. AngeboteErstellen
 * then checks the tariff and the input and admits the run only while a process-wide counter is
 * below the configured session maximum. It picks an action implementation by variant flags, runs
 * it on a cloned Antrag, copies the ZIP to the target and reports every failure as an error field.
 * Progress state is guarded by _lockObject, an AutoResetEvent wakes the progress loop, and Stop
 * ends it by clearing the volatile _continue flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Bestandsaktion
{
    public class BT_BestandsaktionNeuOF : BT_BestandsaktionOF
    {
        #region private fields

        /// <summary>
        /// Count of AngeboteErstellen runs in progress across all instances in the process; the cap
        /// check and increment happen under _counterLock, and the decrement happens in the finally
        /// of the second try.
        /// </summary>
        private static int _counter;
        
        /// <summary>
        /// Action of the current run, created in AngeboteErstellen; Abbruch uses it to request
        /// cancellation.
        /// </summary>
        private IBestandsAktionKranken _aktion;
        /// <summary>
        /// Last accepted progress report; read and written only under _lockObject.
        /// </summary>
        private Fortschritt _fortschritt = new Fortschritt();
        /// <summary>
        /// Each Set releases a single WaitOne in SendeFortschritt and then resets; Stop also calls
        /// Set so a waiting loop wakes and sees _continue is false.
        /// </summary>
        private readonly AutoResetEvent _resetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Volatile so other threads see Stop's write without a lock; nothing here sets it back to
        /// true, so after one run this instance ignores progress, results and Abbruch.
        /// </summary>
        private volatile bool _continue = true;

        #endregion

        #region lock fields

        private readonly object _lockObject = new object();
        private static readonly object _counterLock = new object();

        #endregion

        #region konstruktoren

        public BT_BestandsaktionNeuOF()
        {
        }

        public BT_BestandsaktionNeuOF(BT_Antrag antrag) : base(antrag)
        {
        }

        #endregion

        #region public properties

        internal override bool IstBestandsaktionOfNeu => true;
        #endregion

        #region public methods

        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo efi, string zielPdf)
        {
            // Prints only the single template KV537.pdf into zielPdf.
            return DruckePDFDatei(new List<string> ( new[] { "KV537.pdf" }), zielPdf);
        }

        public override IEnumerable<BT_ErfassungsfeldInfo> ButtonDokument(string callPara, string ziel)
        {
            // Only "Musterdatei" is handled; blank arguments or any other value yield null rather
            // than an empty list.
            if (string.IsNullOrWhiteSpace(callPara) || string.IsNullOrWhiteSpace(ziel)) return null;
            switch (callPara)
            {
                case "Musterdatei":
                    return this.ErzeugeMusterdatei(ziel);
            }
            return null;
        }

        public override IEnumerable<BT_ErfassungsfeldInfo> AngeboteErstellen(bool nurBeitraege, string ziel)
        {
            var ergebnis = new List<BT_ErfassungsfeldInfo>();
            try
            {
                // Fails when there is no insured-person product or no BT_Tarif with a non-blank
                // TarifID other than Kein_Tarif.
                if (KrankenProduktVersichertePerson == null || !KrankenProduktVersichertePerson.Elementarprodukt.OfType<BT_Tarif>().Any(t => !string.IsNullOrWhiteSpace(t.TarifID) && t.TarifID != BT_Tarif.KV_TARIFE.Kein_Tarif.ToString()))
                {
                    // Phone sales and the BKV-Syvizo variant may run without a chosen tariff; all
                    // others need at least one tariff other than Kein_Tarif.
                    if (!this.IstTelefonverkauf && !this.IstZentatorBkvSyvizo)
                        throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Information, default(BT_ST_Meldung), "Kein Tarif gewählt."));
                }

                // Eingabe is filled by DateiHochladen, so an upload must come before this call.
                if (Eingabe == null)
                    throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Information, default(BT_ST_Meldung), "Kein Kundenpotenzial geladen."));

                lock (_counterLock)
                {
                    // The cap check and the increment form one atomic step across all instances,
                    // so concurrent runs cannot exceed the configured maximum.
                    if (_counter >= BT_Konfiguration.GetKonfiguration<BestandsAktionKonfiguration>("BestandsAktionKonfiguration").SessionAnzahlMaximum)
                        throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Information, default(BT_ST_Meldung), "Leider sind unsere Server zur Zeit ausgelastet.\nBitte versuchen Sie es zu einem späteren Zeitpunkt erneut."));
                    // Example: with a maximum of 2 and two runs active, a third caller sees
                    // _counter == 2 and gets the busy message without incrementing.
                    Interlocked.Increment(ref _counter);
                }
            }
            catch (Exception exCheck)
            {
                // A failed check returns just this one error field, and the counter is left
                // unchanged.
                ergebnis.Add(BT_ErfassungsfeldFabrik.InfoFehler(exCheck.Message));
                return ergebnis;
            }

            try
            {
                // _counter was incremented with the check above, after all precondition checks
                // pass; an early return from the first try block happens before that increment.
                // The action works on a clone, so whatever it changes stays out of the Antrag held
                // by this instance.
                var tmpAntrag = Antrag.Clone() as BT_Antrag;

                // The flags are tested in this order and the first true one wins, so a central
                // action takes precedence over BKV, phone sales and BKV-Syvizo; the KV-data action
                // is the fallback.
                if (IstZentraleAktion)
                {
                    _aktion = new BestandsAktionKrankenMitLvDaten(tmpAntrag, AktuellerBenutzer);
                }
                else if (IstZentatorBkv)
                {
                    _aktion = new BestandsAktionKrankenMitBKvDaten(tmpAntrag, AktuellerBenutzer);
                }
                else if (IstTelefonverkauf)
                {
                    _aktion = new BestandsAktionKrankenTelefonverkaufDaten(tmpAntrag, AktuellerBenutzer);
                }
                else if (IstZentatorBkvSyvizo)
                {
                    _aktion = new BestandsAktionKrankenMitBKvSyvizoDaten(tmpAntrag, AktuellerBenutzer);
                }
                else
                {
                    _aktion = new BestandsAktionKrankenMitKvDaten(tmpAntrag, AktuellerBenutzer);
                }

                // nurBeitraege (premiums only) takes precedence; otherwise BKV, BKV-Syvizo and phone
                // sales also build their ZentaTor files, and every other variant calculates, prints
                // and adds the general terms.
                var aktion = nurBeitraege ? BestandsAktionAnfrage.Aktionstyp.Rechnen : IstZentatorBkv || IstZentatorBkvSyvizo || IstTelefonverkauf ? (BestandsAktionAnfrage.Aktionstyp.Rechnen | BestandsAktionAnfrage.Aktionstyp.Drucken | BestandsAktionAnfrage.Aktionstyp.Meltenex) | BestandsAktionAnfrage.Aktionstyp.ZentaTor : (BestandsAktionAnfrage.Aktionstyp.Rechnen | BestandsAktionAnfrage.Aktionstyp.Drucken | BestandsAktionAnfrage.Aktionstyp.Meltenex);

                // The raw uploaded CSV bytes are passed unchanged to the action.
                BestandsAktionAnfrage anfrage = new BestandsAktionAnfrage { CsvInput = Eingabe, Aktionen = aktion };
                
                BestandsAktionAntwort antwort = _aktion.Start(anfrage);

                //Kopiere fertige Zip-Datei
                try
                {
                    // File.Copy does not overwrite, so an existing target file throws IOException,
                    // which ends up as an error field in the general catch below.
                    System.IO.File.Copy(antwort.ZipDateiPfad, ziel);
                }
                finally
                {
                    // The temporary ZIP is deleted whether or not the copy succeeds.
                    System.IO.File.Delete(antwort.ZipDateiPfad);
                }
            }
            catch (BT_Exception ex)
            {
                // Both catch blocks add the same kind of field, so the list contains only errors
                // and a successful run returns it empty.
                ergebnis.Add(BT_ErfassungsfeldFabrik.InfoStringPflicht("Fehler", ex.Message));
            }
            catch (Exception ex)
            {
                ergebnis.Add(BT_ErfassungsfeldFabrik.InfoStringPflicht("Fehler", ex.Message));
            }
            finally
            {
                // Pairs with the increment in the first try, so every admitted run releases its
                // slot; Stop then ends the progress loop.
                Interlocked.Decrement(ref _counter);
                Stop();
            }

            return ergebnis;
        }


        public override string ZielDateiname(string callPara)
        {
            if (string.IsNullOrWhiteSpace(callPara)) return null;
            switch (callPara)
            {
                case "Musterdatei":
                    // The GUID keeps names unique across calls; "Antrag" names the ZIP that
                    // AngeboteErstellen copies to its target.
                    return "Bestandsaktion_Musterdatei_" + Guid.NewGuid() + ".csv";
                case "Antrag":
                    return "Bestandsaktion_Ergebnisse_" + Guid.NewGuid() + ".zip";
                default:
                    return null;
            }
        }

        public override void DateiHochladen(string base64, string name, string id)
        {
            Dateiname = name;
            // Convert.FromBase64String throws on null or malformed input; in that case Dateiname
            // is already updated but Eingabe keeps its old value.
            Eingabe = Convert.FromBase64String(base64);
        }

        public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string id)
        {
            // No screen output is produced; both lists are always empty.
            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(), new List<BT_ErfassungsfeldInfo>());
        }

        public void Abbruch()
        {
            // This only sets the action's flag, and the action decides when to stop; before a run,
            // or once Stop has run, the call does nothing.
            if (_continue && _aktion != null)
                _aktion.Abbruch = true;
        }
        #endregion

        #region private methods

        private void UpdateFortschritt(object sender, DruckFortschrittEventArgs e)
        {
            if (!_continue) return;
            lock (_lockObject)
            {
                if (e == null) return;
                // Accepts only forward progress, except that a final report where processed equals
                // total is always taken. Example: at position 5, an event with 3 of 10 is ignored,
                // but 10 of 10 is accepted.
                if (_fortschritt.Position < e.AnzahlVerarbeiteterKunden || e.AnzahlVerarbeiteterKunden == e.AnzahlKunden)
                {
                    _fortschritt.Position = e.AnzahlVerarbeiteterKunden;
                    _fortschritt.Anzahl = e.AnzahlKunden;
                    _fortschritt.Text = e.InfoText;
                    // Wakes SendeFortschritt only when the stored progress actually changed.
                    _resetEvent.Set();
                }
            }
        }

        private void SendeFortschritt(object o)
        {
            while (_continue)
            {
                // The 30-second timeout makes the loop run at least every 30 seconds even without
                // reports; after Stop, the Set wakes it and the while check exits.
                _resetEvent.WaitOne(30000);

                lock (_lockObject)
                {
                    try
                    { 
                    }
                    catch (Exception ex)
                    {
                        Log4BT.Applikation = Modul.BestandsachtionNeu.ToString();
                        Log4BT.Fehler(BT_LogBereich.Kern, ex);
                        Abbruch();
                        break;
                    }
                }
            }
        }

        private void SendeKundenergebnis(object sender, KundenErgebnisEventArgs e)
        {
            if (!_continue) return;

            var kundenergebnis = new Kundenergebnis();
            kundenergebnis.PdfName = e.PdfName;
            kundenergebnis.PdfDatei = e.PdfDatei;
            kundenergebnis.CsvDatei = e.CsvDatei;

            try
            {
            }
            catch (Exception ex)
            {
                Log4BT.Applikation = Modul.BestandsachtionNeu.ToString();
                Log4BT.Fehler(BT_LogBereich.Kern, ex);
                Abbruch();
            }
        }

        private void Stop()
        {
            // The flag is cleared before Set so the woken loop already sees false and leaves.
            _continue = false;
            _resetEvent.Set();
        }

        /// <summary>
        /// Orders progress by Position only; Anzahl and Text are ignored, and a null comparand
        /// counts as smaller.
        /// </summary>
        private class Fortschritt : IComparable<Fortschritt>
        {
            public Fortschritt()
            {
                // A Position of -1 means nothing has been reported yet, so a first event with 0
                // processed customers still passes the 0 > -1 check.
                Position = -1;
                Anzahl = -1;
                Text = string.Empty;
            }

            public int Position { get; set; }
            public int Anzahl { get; set; }
            public string Text { get; set; }
            public int CompareTo(Fortschritt mit)
            {
                if (mit == null) return 1;
                return Position.CompareTo(mit.Position);
            }
        }

        /// <summary>
        /// Holds one customer's PDF name and its PDF and CSV bytes as taken from a
        /// KundenErgebnisEventArgs.
        /// </summary>
        private class Kundenergebnis
        {
            public Kundenergebnis()
            {
                PdfName = string.Empty;
                PdfDatei = null;
                CsvDatei = null;
            }

            public string PdfName { get; set; }
            public byte[] PdfDatei { get; set; }
            public byte[] CsvDatei { get; set; }
        }
        #endregion
    }
}
