/*
 * Builds and logs error messages for the business logic, and keeps the list of document requests
 * in the current transaction data (Daten) in step with the pages to be output. The Fehler
 * overloads get a message of kind Fehler from the singleton BT_MeldungsFactory and write it
 * through Log4BT. When transaction data is present, they first serialize it into a memory stream
 * so the log entry carries a snapshot of the data. The GetFehler and
 * FehlerBiproDatenUnvollstaendigOderFehlerhaft variants only preset the message id, and the
 * Exception helpers create an exception, log it with a data snapshot and return it for the caller
 * to throw. SucheUndErzeugeDokAnf maps a page id to a document type, document id and source, then
 * adds a new request or removes existing ones, with GetDokumentQuelle as an overridable hook that
 * sets the final source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using System.Xml.Linq;
using System.Collections;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// -Klasse für allgemeine Fehlerbehandlung von Biprodaten
    /// </summary>
	public partial class BT_Basis : IBT_BiproTaaService, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Gets the warnung meldungen.
        /// </summary>
        /// <value>The warnung meldungen.</value>
        public IEnumerable<IBT_Meldung> WarnungMeldungen { get { return Meldungen.Where(_fehler => _fehler != null && _fehler.ArtID == BT_ST_Meldungsart.Warnung); } }

        /// <summary>
        /// Gets, und behandelt die BT_Exception
        /// </summary>
        /// <param name="_fehlerTxt">The _fehler TXT.</param>
        /// <returns>BT_Exception.</returns>
        public BT_Exception GetFehler(string _fehlerTxt)
        {
            // With no message id given, the text is reported under
            // DatenstrukturVersionSetzenFehler, whatever the actual cause.
            return GetFehler(_fehlerTxt, BT_ST_Meldung.DatenstrukturVersionSetzenFehler);
        }

        /// <summary>
        /// Gets, und behandelt die BT_Exception
        /// </summary>
        /// <param name="_fehlerTxt">Fehlertext in Logging und Biprodatei gesichert Wird</param>
        /// <param name="_fehlerArt">Biprodatafehler-Id</param>
        /// <returns>Fehler als BT_Exception</returns>
        public BT_Exception GetFehler(string _fehlerTxt, BT_ST_Meldung _fehlerArt)
        {


            // Only builds the exception; nothing is logged and nothing is thrown here, so the
            // caller must throw the returned BT_Exception itself.
            return new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, _fehlerArt, _fehlerTxt));
        }

        /// <summary>
        /// Erzeuge BT_Fehler. In Log-Datei und temporärer Biprodatei
        /// </summary>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <param name="_meldungTxt">Fehlertext</param>
        /// <param name="_biproMeldungId">Biproschlüsselwerte Ids</param>
        /// <returns>IBT_Fehler&gt;.</returns>
        public IBT_Meldung Fehler(BT_LogBereich _logBereich, string _meldungTxt, BT_ST_Meldung? _biproMeldungId)
        {
            // Passes the instance's own Daten, so the static overload decides from that object
            // whether a data snapshot goes into the log.
            return Fehler(_logBereich, _meldungTxt, _biproMeldungId, Daten);
        }

        /// <summary>
        /// Erzeuge BT_Fehler. In Log-Datei und temporärer Biprodatei
        /// </summary>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <param name="_meldungTxt">Fehlertext</param>
        /// <param name="_biproMeldungId">Biproschlüsselwerte Ids</param>
        /// <param name="_daten">Gesamtes Biproobjekt</param>
        /// <returns>BT_Meldung.</returns>
        public static IBT_Meldung Fehler(BT_LogBereich _logBereich, string _meldungTxt, BT_ST_Meldung? _biproMeldungId,
            BT_Geschaeftsvorgang _daten)
        {
            // The message is created before any logging and is returned unchanged in both
            // branches, so callers get the same object whether or not data was attached.
            var fehler = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, _biproMeldungId, _meldungTxt);

            // Without transaction data only the text is logged; no snapshot is written in that
            // case.
            if (_daten == null)
                Log4BT.Fehler(_logBereich, _meldungTxt);
            else
            {
                // The whole Geschaeftsvorgang is written into memory first, so the log call
                // receives the serialized data together with the error.
                MemoryStream strm = new MemoryStream();
                // The stream is disposed when this block ends, so the Log4BT call that reads it
                // must stay inside the using block.
                using (strm)
                {
                    _daten.Speichern(strm);

                    // The message is wrapped in a BT_Exception here because this Log4BT overload
                    // takes an exception plus the data stream rather than plain text.
                    Log4BT.Fehler(_logBereich, new BT_Exception(fehler), strm);
                }
            }

            // The message is returned and not thrown, so the caller decides how to continue.
            return fehler;
        }

        /// <summary>
        /// Erzeuge BT_Fehler. In Log-Datei und temporärer Biprodatei
        /// </summary>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <param name="_exception">Exception</param>
        /// <param name="_biproMeldungId">Biproschlüsselwerte Ids</param>
        /// <returns>IBT_Meldung</returns>
        public IBT_Meldung Fehler(BT_LogBereich _logBereich, Exception _exception, BT_ST_Meldung? _biproMeldungId)
        {
            // The exception's Message becomes the message text, so _exception must not be null, or
            // this line throws a NullReferenceException before anything is logged.
            var fehler = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, _biproMeldungId, _exception.Message);

            // Unlike the static text overload, this one always uses the instance's Daten and
            // cannot be given a different transaction object.
            if (Daten == null)
                Log4BT.Fehler(_logBereich, _exception, fehler.Text);
            else
            {
                MemoryStream strm = new MemoryStream();
                using (strm)
                {
                    Daten.Speichern(strm);

                    // The original exception is passed alongside the message text, so its type and
                    // stack trace reach the log together with the data snapshot.
                    Log4BT.Fehler(_logBereich, _exception, fehler.Text, strm);
                } 
            }

            return fehler;
        }


        /// <summary>
        /// Erzeuge BT_Fehler für unvollständige oder fehlerhafte Biprodaten. In Log-Datei und temporärer Biprodatei
        /// </summary>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <param name="_meldungTxt">Fehlertext</param>
        /// <returns>BT_Meldung.</returns>
        public IBT_Meldung FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich _logBereich, string _meldungTxt)
        {
            // Fixes the message id to FehlerDatenUnvollstaendig and snapshots the instance's Daten
            // when it is set.
            return Fehler(_logBereich, _meldungTxt, BT_ST_Meldung.FehlerDatenUnvollstaendig);
        }

        /// <summary>
        /// Erzeuge BT_Meldung für unvollständige oder fehlerhafte Biprodaten. In Log-Datei und temporärer Biprodatei
        /// </summary>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <param name="_meldungTxt">Fehlertext</param>
        /// <param name="_daten">Das Biproobjekt welches in Log-Datei gesichert wird</param>
        /// <returns>IBT_Meldung.</returns>
        public static IBT_Meldung FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich _logBereich, string _meldungTxt, BT_Geschaeftsvorgang _daten)
        {
            // Static form for callers without an instance; the passed object is the one serialized
            // into the log, and null means text-only logging.
            return Fehler(_logBereich, _meldungTxt, BT_ST_Meldung.FehlerDatenUnvollstaendig, _daten);
        }

        /// <summary>
        /// Erzeuge BT_Fehler für unvollständige oder fehlerhafte Biprodaten. In Log-Datei und temporärer Biprodatei
        /// </summary>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <param name="_exception">Exception</param>
        /// <returns>IBT_Meldung.</returns>
        public IBT_Meldung FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich _logBereich, Exception _exception)
        {
            // Exception-based form of the same FehlerDatenUnvollstaendig report; the exception's
            // Message becomes the text.
            return Fehler(_logBereich, _exception, BT_ST_Meldung.FehlerDatenUnvollstaendig);
        }  
        
        /// <summary>
        /// Exponiert.
        /// </summary>
        /// <param name="_paramName">Name des Parameters.</param>
        /// <param name="_message">Nachricht</param>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <returns>ArgumentNullException.</returns>
        private ArgumentNullException ExceptionArgumentNull(string _paramName, string _message, BT_LogBereich _logBereich)
        {
            // The exception is created, logged with a data snapshot and returned, but not thrown,
            // so the caller has to throw it.
            var e = new ArgumentNullException(_paramName, _message);

            // Logging happens at creation time, so the log entry exists even if the caller later
            // catches the exception.
            LogExceptionMitDaten(_logBereich, e);

            return e;
        }

        /// <summary>
        /// Speichert in Log-Datei, und in Datei wo Biprodaten sind
        /// </summary>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <param name="_ex"></param>
        private void LogExceptionMitDaten(BT_LogBereich _logBereich, Exception _ex)
        {
            // Called for every created argument or null-reference exception. Daten is serialized
            // with no null check, so Daten must be set before these helpers are used.
            MemoryStream strm = new MemoryStream();
            using (strm)
            {
                // The snapshot is taken at the moment the exception is created, so it shows the
                // data state that led to the failure.
                Daten.Speichern(strm);

                // Every exception logged here is recorded under the message id LetzteMeldungInLog,
                // with the exception's own message as its text.
                SYRIVO.Net.Global.Meldung.IBT_Meldung fehler =
                    SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.
                        Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                            SYRIVO.Net.Global.Meldung.BT_ST_Meldung.LetzteMeldungInLog,
                            _ex.Message);

                // The logged object is a new BT_Exception built from the message, not the original
                // exception, so the original stack trace is not passed on here.
                Log4BT.Fehler(_logBereich, new BT_Exception(fehler), strm);
            }  
        }

        /// <summary>
        /// Exponiert.
        /// </summary>
        /// <param name="_paramName">Name des Parameters.</param>
        /// <param name="_message">Nachricht</param>
        /// <returns>ArgumentNullException.</returns>
        protected ArgumentNullException ExceptionArgumentNullAnalyse(string _paramName, string _message)
        {
            // Logs under BT_LogBereich.Analyse.
            return ExceptionArgumentNull(_paramName, _message, BT_LogBereich.Analyse);
        }

        /// <summary>
        /// Exponiert.
        /// </summary>
        /// <param name="_paramName">Name des Parameters.</param>
        /// <param name="_message">Nachricht</param>
        /// <returns>ArgumentNullException.</returns>
        protected ArgumentNullException ExceptionArgumentNullLeben(string _paramName, string _message)
        {
            // Logs under BT_LogBereich.Biprodatei.
            return ExceptionArgumentNull(_paramName, _message, BT_LogBereich.Biprodatei);
        }

        /// <summary>
        /// Exponiert .
        /// </summary>
        /// <param name="_message">Message</param>
        /// <param name="_logBereich">Fehlerbereich</param>
        /// <returns>NullReferenceException.</returns>
        private NullReferenceException ExceptionNullReference(string _message, BT_LogBereich _logBereich)
        {
            // Same create, log and return pattern as ExceptionArgumentNull, but for a
            // NullReferenceException without a parameter name.
            var e = new NullReferenceException(_message);

            LogExceptionMitDaten(_logBereich, e);

            return e;
        }

        /// <summary>
        /// CreateNullReferenceException für Analyseschnittstelle
        /// </summary>
        /// <param name="_message">Message</param>
        /// <returns>NullReferenceException.</returns>
        protected NullReferenceException ExceptionNullReferenceAnalyse(string _message)
        {
            // Logs under BT_LogBereich.Analyse.
            return ExceptionNullReference(_message, BT_LogBereich.Analyse);
        }

        /// <summary>
        /// CreateNullReferenceException für den Bavservice-Webservice
        /// </summary>
        /// <param name="_message">DER Meldungstext</param>
        /// <returns>DIE Nullreferenzexception</returns>
        protected NullReferenceException ExceptionNullReferenceBav(string _message)
        {
            // Logs under BT_LogBereich.Service.
            return ExceptionNullReference(_message, BT_LogBereich.Service);
        }
        /// <summary>
        /// Gets the quelle der dokumentation.
        /// </summary>
        /// <returns>DIE Quelle der Dokumentation.</returns>
        public virtual BT_ST_Dokumentquelle GetDokumentQuelle(BT_ST_DokumentartID _artDesDokuments, String _zusatzBeiSonstigemDokument)
        {
            // The base implementation ignores both arguments and returns EinzelneFelder for every
            // document. Because it is virtual, a derived class can choose the source per document
            // type, and SucheUndErzeugeDokAnf applies that result just before adding a request.
            return BT_ST_Dokumentquelle.EinzelneFelder;
        }
        /// <summary>
        /// Sucht nach der Datein Dokumentanfrage die die SeitenID hat und erzeugt oder eliminiert diese
        /// </summary>
        /// <param name="_ausgabeSeite">Bezeichnung der Seite</param>
        /// <param name="_drucken">bool ob die Seite zu dru</param>
        /// <returns>bool</returns>
        public bool SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID _ausgabeSeite, bool _drucken, BT_Produktbaustein _produktbaustein)
        {
            #region Aufteilung der Seiten

            // Starts from a request built for type D920 and the given product. The code below
            // writes ArtID[0] and DokumentID[0] directly, so both lists must already hold at least
            // one element.
            BT_Dokumentanforderung TempDokAnf = ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.BT_ST_DokumentartID_D920, "", _produktbaustein,null);
            // For the general-information page with health data, the document id list is emptied
            // so that it is filled only by the Add calls in the matching switch case.
            if (_ausgabeSeite == BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationen)
            {
                if (this.Daten.HatKranken())
                    TempDokAnf.DokumentID.Clear();
            }
            else
            {
                // Every other page uses its enum name as the document id, for example
                // SeitenID.Antrag gives "Antrag". Some cases below overwrite this with a fixed id.
                TempDokAnf.DokumentID[0] = _ausgabeSeite.ToString();
            }

            // Each case sets the document type and, where needed, a source or a fixed document id.
            // Cases that only break keep type D920 from the template and the enum name as document
            // id.
            switch (_ausgabeSeite)
                {
                    case BT_Enumerationen.SeitenID.Angebot:
                    case BT_Enumerationen.SeitenID.Verlaufswerte:
                    case BT_Enumerationen.SeitenID.ErlaeuterungenHinweise:
                    case BT_Enumerationen.SeitenID.AufwandsLeistungsrechnung:
                    case BT_Enumerationen.SeitenID.Erlaeuterungen:
                    case BT_Enumerationen.SeitenID.Aktionsantrag:
                        // These pages share type D400 and keep their enum name as document id.
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D400;
                        break;
                    case BT_Enumerationen.SeitenID.Inhaltsverzeichnis:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D400;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.Antrag:
                    case BT_Enumerationen.SeitenID.BkvLeistungsbeschreibung:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D100;
                        break;
                    case BT_Enumerationen.SeitenID.KV813:
                    case BT_Enumerationen.SeitenID.X950:
                    case BT_Enumerationen.SeitenID.KV661:
                    case BT_Enumerationen.SeitenID.KV814:
                    case BT_Enumerationen.SeitenID.KV038_001:
                    case BT_Enumerationen.SeitenID.ErfassungslisteMitarbeiter:
                    case BT_Enumerationen.SeitenID.KV812:
                    case BT_Enumerationen.SeitenID.KV826:
                    case BT_Enumerationen.SeitenID.KV827:
                    case BT_Enumerationen.SeitenID.KV825:
                        // These pages take type D920 and keep their enum name as document id.
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D920;
                        break;
                    case BT_Enumerationen.SeitenID.IS023_001:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D920;
                        // The enum name is replaced by a fixed document id, so lookup and removal
                        // match entries with that id.
                        TempDokAnf.DokumentID[0] = "IS023_001";
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.Pdf;
                        break;
                    case BT_Enumerationen.SeitenID.Aktionsvertragsdatenblatt:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D100;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.UebertragungswertBescheinigung:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D100;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.VB720_100:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D920;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.Pdf;
                        break;
                    case BT_Enumerationen.SeitenID.Beratungsbogen:
                    case BT_Enumerationen.SeitenID.Aktionsberatungsbogen:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D001;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.Serienangebot_Angebotsliste:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D920;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.BeratungsbogenBavArbeitnehmer:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D001;
                        // Employee and employer pages keep the same type D001 but have different
                        // fixed ids, so each has its own request entry.
                        TempDokAnf.DokumentID[0] = "GN100_006";
                        TempDokAnf.Dokumentquelle =  BT_ST_Dokumentquelle.Pdf;
                        break;
                    case BT_Enumerationen.SeitenID.BeratungsbogenBavArbeitgeber:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D001;
                        TempDokAnf.DokumentID[0] = "GN100_021"; ;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.Pdf;
                        break;
                    case BT_Enumerationen.SeitenID.Anschreiben:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D400;
                        break;

                    case BT_Enumerationen.SeitenID.Dauerzulagenantrag:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D920;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.EinwilligungserklaerungTelefonEmail:
                        // Writes the same value that the code before the switch already set; only
                        // the type and source differ from the template.
                        TempDokAnf.DokumentID[0] = BT_Enumerationen.SeitenID.EinwilligungserklaerungTelefonEmail.ToString();
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D400;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.UebersichtVarianten:
                    case BT_Enumerationen.SeitenID.Gehaltsabrechnung:
                    case BT_Enumerationen.SeitenID.ErgebnisseArbeitnehmer:
                    case BT_Enumerationen.SeitenID.ErgebnisseArbeitgeber:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D920;
                        break;
                    case BT_Enumerationen.SeitenID.Verzichtserklaerung:
                        TempDokAnf.DokumentID[0] = "KV100_005";
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D920;
                        break;
                    case BT_Enumerationen.SeitenID.VVGInhaltsverzeichnis:
                    case BT_Enumerationen.SeitenID.Vertragsbedingungen:
                    case BT_Enumerationen.SeitenID.ZusatzinformationInvestmentorientierteRentenphase:
                    case BT_Enumerationen.SeitenID.Modellrechnung:
                    case BT_Enumerationen.SeitenID.VertragsspezifischeInformationen:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D200;
                        break;
                    case BT_Enumerationen.SeitenID.Produktinformationsblatt:
                    case BT_Enumerationen.SeitenID.AllgemeineVertragsdaten:
                    case BT_Enumerationen.SeitenID.Garantiewerte:
                    case BT_Enumerationen.SeitenID.GarantierteTodesfallleistungen:

                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D200;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.Verbraucherinformationen:
                        // The extra id is appended after the page name. The lookup below compares
                        // only the first id, so the appended one does not affect matching.
                        TempDokAnf.DokumentID.Add("X190");
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D920;
                        break;
                    case BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationen:
                        // Only a BT_Produkt instance adds extra ids: NBL products add X194 and
                        // X196, NLV products add X190 and X191. Any other module, or null, adds
                        // nothing here.
                        switch (_produktbaustein)
                        {
                            case BT_Produkt pd:
                                {
                                    if (pd.IstNbl())
                                    {
                                        TempDokAnf.DokumentID.Add("X194");
                                        TempDokAnf.DokumentID.Add("X196");
                                    }
                                    else if (pd.IstNlv())
                                    {
                                        TempDokAnf.DokumentID.Add("X190");
                                        TempDokAnf.DokumentID.Add("X191");
                                    }
                                    break;
                                }
                        }
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D200;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.Pdf;

                        // With health data the page name is appended and the source becomes
                        // Vorlagen. For example, with an NBL product the ids become X194, X196 and
                        // the page name, and X194 is then used for matching.
                        if (this.Daten.HatKranken())
                        {
                            TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D200;
                            TempDokAnf.DokumentID.Add(_ausgabeSeite.ToString());
                            TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.Vorlagen;
                        }

                        break;
                    case BT_Enumerationen.SeitenID.AusgabeKompassTabelle:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D400;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;
                    case BT_Enumerationen.SeitenID.InterneAngaben:
                        TempDokAnf.ArtID[0] = BT_ST_DokumentartID.BT_ST_DokumentartID_D400;
                        TempDokAnf.Dokumentquelle = BT_ST_Dokumentquelle.EinzelneFelder;
                        break;

                    // Pages from here on change nothing, so their request keeps the template type
                    // D920 with the enum name as document id.
                    case BT_Enumerationen.SeitenID.AngebotAbgeltungssteuerrechner:
                        break;
                    case BT_Enumerationen.SeitenID.AngebotDarlehensRechner:
                        break;
                    case BT_Enumerationen.SeitenID.Kurzbeschreibung:
                        break;
                    case BT_Enumerationen.SeitenID.Berechnungsgrundlagen:
                        break;
                    case BT_Enumerationen.SeitenID.ErgebnisVersorgungsberechtigter:
                        break;
                    case BT_Enumerationen.SeitenID.AngebotsblattWiederanlage:
                        break;
                    case BT_Enumerationen.SeitenID.Hinweise:
                        break;
                    case BT_Enumerationen.SeitenID.Versorgungsanalyse:
                        break;
                    case BT_Enumerationen.SeitenID.VeraenderungsmeldungGruppenvertrag:
                        break;
                    case BT_Enumerationen.SeitenID.Mitgliedserklaerung:
                        break;
                    case BT_Enumerationen.SeitenID.MitgliedserklaerungFreiwVers:
                        break;
                    case BT_Enumerationen.SeitenID.AngabenFeststellungFamilienvers:
                        break;
                    case BT_Enumerationen.SeitenID.Effektivkosten:
                        break;
                    case BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationenNPK:
                        break;
                    case BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationenKapitalisierungstarife:
                        break;
                    case BT_Enumerationen.SeitenID.Kundeninformationsseiten:
                        break;
                    case BT_Enumerationen.SeitenID.VorsorgeInfo:
                        break;
                    case BT_Enumerationen.SeitenID.Aktionsverkaufsunterlagen:
                        break;
                    case BT_Enumerationen.SeitenID.AktionsWerbebrief:
                        break;
                    case BT_Enumerationen.SeitenID.ProduktinformationsblattUndVertragsbedingungen:
                        break;
                    case BT_Enumerationen.SeitenID.LV000_800:
                        break;
                    case BT_Enumerationen.SeitenID.LV000_801:
                        break;
                    case BT_Enumerationen.SeitenID.LV000_811:
                        break;
                    case BT_Enumerationen.SeitenID.KV803:
                        break;
                    case BT_Enumerationen.SeitenID.KV805:
                        break;
                }
            #endregion
            // Existing entries match on the first type and the first document id only. When a
            // product module is given, its ID must also equal the entry's ProduktID; without a
            // module, entries of every product can match.
            IEnumerable<BT_Dokumentanforderung> eintraege;
            if (_produktbaustein == null)
                eintraege = Daten.Dokumentanforderung.Where(_eintrag => _eintrag.ArtID.First() == TempDokAnf.ArtID.First() && _eintrag.DokumentID.First() == TempDokAnf.DokumentID.First());
            else
                eintraege = Daten.Dokumentanforderung.Where(_eintrag => _eintrag.ProduktID == _produktbaustein.ID && _eintrag.ArtID.First() == TempDokAnf.ArtID.First() && _eintrag.DokumentID.First() == TempDokAnf.DokumentID.First());
            // Adds a request only when printing is wanted and no matching entry exists. If a match
            // is already there, control falls through to return false, so repeated calls never
            // create duplicates.
            if (_drucken == true && TempDokAnf.ArtID != null)
            {
                if (eintraege.Any() == false)
                {
                    //Nun "berechnet" er den Dokumententypen definitiv
                    TempDokAnf.Dokumentquelle = GetDokumentQuelle(TempDokAnf.ArtID[0], TempDokAnf.DokumentID.Count>0? TempDokAnf.DokumentID[0]:String.Empty);
                    Daten.Dokumentanforderung.Add(TempDokAnf);
                    return true;
                }
            }
            else
            {
                // When printing is not wanted, every matching entry is removed. The method returns
                // true whether or not anything was found.
                if (Daten.Dokumentanforderung.Count > 0 && eintraege.Any())
                {
                    //Das Dokument nicht gedruckt werden soll, muss er es
                    //aus der Collection dokumentanforderung eliminieren            
                    foreach (var eintrag in eintraege.ToList())
                        Daten.Dokumentanforderung.Remove(eintrag);
                }
                return true;
            }

            // Reached only when printing is requested and a matching request already exists. For
            // example, calling Antrag with printing twice returns true the first time and false
            // the second.
            return false;
        }
    }
}
