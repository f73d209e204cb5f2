/*
 * Computes civil-servant pay and pension figures for a person by running an external calculator
 * program and copying its results back into the person's data. RufeBrainForceAuf drives the whole
 * path: it checks for pay data, makes sure the exchange directory exists, builds a request from
 * the person (CreatePersonendaten, SetKirchensteuer, CreateBeamtenDaten), writes it as an XML
 * file, starts the program with the request and response file names, then reads the response in
 * UebernehmeErgebnis. UebernehmeErgebnis first clears earlier results through
 * LoescheAlteErgebnisse, then fills pay data, the list of projection results and the statutory
 * pension values of the analysis data. Errors are returned as a message object rather than thrown,
 * and null means success. Request and response files share one GUID per call and are deleted in a
 * finally block once the call ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.CytaVio.Request;
using System.Resources;
using System.Diagnostics;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.CytaVio.Response;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.CytaVio
{
    /// <summary>
    /// Solution für den Besoldungsrechner mit dem BrainForce.exe Prozess
    /// </summary>
    public class BT_BrainForceRechner : BT_Basis
    {
        /// <summary>
        /// Executable name; it is combined with the directory from
        /// BT_BeamtenFunktionen.BrainForcePfadAusConfig when the process is started.
        /// </summary>
        private const string BRAINFORCE_EXE = "beark.exe";
        /// <summary>
        /// File name prefix for request files; SchreibeRequestFile appends an underscore, a GUID
        /// and ".xml", and DeleteOldFiles searches by this prefix.
        /// </summary>
        private const string BRAINFORCE_REQUEST = "BeamtenRequest";
        /// <summary>
        /// Prefix for response files, built and searched the same way, so a request and its
        /// response differ only in this prefix.
        /// </summary>
        private const string BRAINFORCE_RESPONSE = "BeamtenResponse";

        #region Konstruktoren

        /// <summary>
        /// Initialisiert ein neues Objekt des Typs BT_BrainForceRechner.
        /// </summary>
        /// <param name="_daten">
        /// Daten des Geschäftsvorgangs.
        /// </param>
        public BT_BrainForceRechner(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
        }
        #endregion

        #region Public Methoden

        /// <summary>
        /// Ruft BrainForce auf
        /// </summary>
        /// <param name="_person">Person für die eine Berechnung vorgenommen wird</param>
        /// <param name="_verzeichnis">Verzeichnis in dem BrainForce Ein- und Ausgabedateien ablegt</param>
        /// <returns>Meldung im Fehlerfall</returns>
        public IBT_Meldung RufeBrainForceAuf(BT_Person _person, String _verzeichnis)
        {
            // Stays null on success; every error path returns or stores a message here instead of
            // throwing to the caller.
            IBT_Meldung meldung = null;

            // Only the pay data is checked here; the same object is read without further checks in
            // CreateBeamtenDaten and when results are written back.
            if (null == _person.Berufstaetigkeit.Besoldungsdaten)
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Keine Besoldungsdaten vorhanden.");
            }

            // On failure the directory helper has already built the error message, so it is passed
            // on unchanged.
            if (!LegeVerzeichnisAn(_verzeichnis, out meldung))
            {
                return meldung;
            }

            BeamtenversorgungRequestType request = new BeamtenversorgungRequestType();
            // Both start empty so the finally block can call DeleteFiles even when an exception
            // occurs before the names are assigned; deleting an empty path fails inside
            // DeleteFiles and is ignored there.
            String requestFile = String.Empty;
            String responseFile = String.Empty;

            // Exceptions from request building (such as the ArgumentException from
            // SetKirchensteuer or a missing birth date), from starting the program or from reading
            // the response all end up as an error message in the catch block.
            try
            {
                //Berechnung aufrufen
                request.Personendaten = CreatePersonendaten(_person);
                // CreateBeamtenDaten also writes the pay group and stage at retirement into
                // BesoldungsdatenImAlter, so those fields change even if the calculation later
                // fails.
                request.Eingabedaten.Item = CreateBeamtenDaten(_person);
                // Two failure signals are possible: a message when saving the XML fails, or a
                // false result with no message when the file does not become available; they are
                // checked in that order below.
                Boolean requestBereit = SchreibeRequestFile(request, _verzeichnis, out requestFile, out responseFile, out meldung);

                if (null != meldung)
                {
                    return meldung;
                }

                if (!requestBereit)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Das Requestfile für BrainForce ist nicht verfügbar.");
                }

                // On a timeout the external program is ended before returning.
                if (!StarteBrainForceProzess(requestFile, responseFile))
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Die BrainForce.exe wurde nicht im angegebenen Timeout beendet.");
                }

                // Ergebnisdaten auslesen und schreiben
                UebernehmeErgebnis(_person, responseFile, out meldung);
            }
            catch (Exception _ex)
            {
                // Only the exception message text is kept, without exception type or stack trace.
                meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _ex.Message);
            }
            finally
            {
                // Runs after success, error returns and exceptions alike, so no exchange files
                // from this call are left behind; failures while deleting are swallowed.
                DeleteFiles(requestFile, responseFile);
            }

            // Null here means the result was read and written to the person; otherwise it carries
            // the message set by UebernehmeErgebnis or by the catch block.
            return meldung;
        }
        #endregion

        #region Public Statics

        /// <summary>
        /// Löscht alte Berechungsergebnisse aus den Besoldungsdaten
        /// </summary>
        /// <param name="_person">Person der Kunde, bei der die Besoldungsdaten modifiziert werden</param>
        public static void LoescheAlteErgebnisse(BT_Person _person)
        {
            // A null person is ignored; missing employment or pay data is tolerated below, but the
            // income setters run whenever a person is given.
            if (null == _person)
            {
                return;
            }

            if (null != _person.Berufstaetigkeit
                && null != _person.Berufstaetigkeit.Besoldungsdaten
                && null != _person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis)
            {
                // The list is emptied, not replaced, so anyone holding a reference to it sees the
                // cleared state.
                _person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis.Clear();
            }

            // Monthly and yearly gross income are reset so no pay figure from an earlier run
            // survives when the new calculation fails.
            _person.SetEinkommenBruttoMonat(null);
            _person.SetEinkommenBruttoJahr(null, null);

            BT_AnalysePartnerDaten analyseDatenKunde = _person.GetAnalysePartnerDaten();
            if (null != analyseDatenKunde)
            {
                // The old-age pension is set to zero with the BrainForce approximation type rather
                // than deleted, while disability and death values are removed; the widow's and
                // half-orphan values written by SchreibeGesetzlicheVersorgung are not touched
                // here.
                analyseDatenKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.Alter, 0M, BT_ST_NaeherungErfassung.NaeherungBrainForce, true);
                analyseDatenKunde.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                analyseDatenKunde.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
            }
        }
        #endregion

        #region Private Methoden

        /// <summary>
        /// Stellt sicher das das Verzeichnis existiert
        /// </summary>
        /// <param name="_path"></param>
        /// <returns></returns>
        private bool LegeVerzeichnisAn(String _path, out IBT_Meldung _meldung)
        {
            // An already existing directory is accepted without further checks.
            _meldung = null;
            //Prüfung ob Verzeichnis existiert
            if (Directory.Exists(_path))
            {
                return true;
            }

            //Verzeichnis anlegen
            DirectoryInfo info = null;
            // Creation errors such as missing rights or an invalid path become an error message
            // carrying the exception text instead of propagating.
            try
            {
                info = Directory.CreateDirectory(_path);
            }
            catch (Exception _ex)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _ex.Message);
                return false;
            }
            // A second existence check covers a DirectoryInfo that does not report the directory
            // as present after creation.
            if (null != info && info.Exists)
            {
                return true;
            }
            else
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Das Verzeichnis für die Beamtenberechnung konnte nicht angelegt werden.");
                return false;
            }
        }

        /// <summary>
        /// Erzeugt das personenbezogene Objekt für die Übergabe von Personendaten nach BrainForce
        /// </summary>
        /// <param name="_person">Person für die eine Berechnung durchgeführt werden soll</param>
        /// <returns>Personenbezogener Objektbaum für BrainForce</returns>
        private PersonendatenType CreatePersonendaten(BT_Person _person)
        {
            //Dienstantrittsdatum ermitteln
            DateTime antritt = BT_BeamtenFunktionen.BerechneDienstantritt(_person);

            // Geburtsdatum_DateTime.Value throws when no birth date is set, and RufeBrainForceAuf
            // turns that into an error message. Occupational status and group are fixed to civil
            // servant and "other", and the child-allowance count defaults to 0 when not entered.
            PersonendatenType _personendaten = new PersonendatenType()
            {
                GeburtsdatumKunde = _person.Geburtsdatum_DateTime.Value,
                BerufsstatusKunde = PersonendatenTypeBerufsstatusKunde.Beamter,
                BerufsgruppeBeamteKunde = PersonendatenTypeBerufsgruppeBeamteKunde.Sonstige,
                BerufsgruppeBeamteKundeSpecified = true,
                AnzahlKinderKinderFreibetraege = _person.Einkommenssteuer.AnzahlKinderfreibetrag ?? 0M,
                AnzahlKinderKinderFreibetraegeSpecified = true,
                AnzahlKinderKindergeldberechtigt = AnzahlKinder.ToString(),
                Diensteintritt = antritt
            };

            // Gender and marital status are sent only when set; otherwise the request fields keep
            // their defaults.
            if (null != _person.Geschlecht)
            {
                _personendaten.GeschlechtKunde = BT_BeamtenFunktionen.KonvertiereGeschlecht(_person.Geschlecht);
            }

            if (null != _person.Familienstand)
            {
                _personendaten.Familienstand = BT_BeamtenFunktionen.KonvertiereFamilienstand(_person.Familienstand);
            }

            // Sets church tax and residence state; it may throw ArgumentException, which ends the
            // whole calculation with that message.
            SetKirchensteuer(_personendaten, _person);

            // Married, registered-partnership and separated persons all count as partnered here
            // and get tax class III; everyone else gets class I.
            if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft() || _person.IstGetrenntLebend())
            {
                DateTime? gebDaPartner = null;
                // The partner is taken from the base class, not from the person argument.
                BT_Person partnerPerson = EhegatteBzwLebenspartner;
                if (null != partnerPerson)
                {
                    gebDaPartner = partnerPerson.Geburtsdatum_DateTime;
                }

                // Without a partner or partner birth date the person's own birth date is used; it
                // was already read with .Value above, so after this step the partner date always
                // has a value.
                if (!gebDaPartner.HasValue)
                {
                    gebDaPartner = _person.Geburtsdatum_DateTime;
                }

                // The married-since date is always two years before the current local time; no
                // marriage date is read from the person.
                DateTime heiratsdatum = System.DateTime.Now.AddYears(-2);

                _personendaten.VerheiratetSeit = heiratsdatum;
                _personendaten.VerheiratetSeitSpecified = true;

                if (gebDaPartner.HasValue)
                {
                    _personendaten.GeburtsdatumPartner = gebDaPartner.Value;
                    _personendaten.GeburtsdatumPartnerSpecified = true;
                }
                _personendaten.Lohnsteuerklasse = PersonendatenTypeLohnsteuerklasse.III;
            }
            else
            {
                _personendaten.Lohnsteuerklasse = PersonendatenTypeLohnsteuerklasse.I;
            }
            return _personendaten;
        }

        /// <summary>
        /// Builds the civil-servant part of the request: current situation, situation at retirement
        /// and service periods. It also updates BesoldungsdatenImAlter on the person and lets
        /// BT_Teilzeitverwaltung add part-time periods to the same times object.
        /// </summary>
        private BeamteEingabedatenType CreateBeamtenDaten(BT_Person _person)
        {
            var person = _person;

            BT_Besoldungsdaten besoldungsdaten = _person.Berufstaetigkeit.Besoldungsdaten;

            String besoldungsgruppeBrainforceRequestType;
            String besoldungsstufeBrainforceRequestType;
            // The stored pay group string is split into two parts: the first selects the group
            // enum, the second is sent as Besoldungsstufe in both the current and the pension
            // situation.
            BT_BeamtenFunktionen.SplitBesoldungsgruppe(besoldungsdaten.Besoldungsgruppe, out besoldungsgruppeBrainforceRequestType, out besoldungsstufeBrainforceRequestType);

            Besoldungsgruppe besoldgruppe = BT_BeamtenFunktionen.GetBesoldungsgruppe(besoldungsgruppeBrainforceRequestType);

            // Versorgungsstatus is always BaL, whatever the person's data says.
            BeamteDerzeitigeSituationTypeVersorgungsstatus besoldungsstatus = BeamteDerzeitigeSituationTypeVersorgungsstatus.BaL;
            BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte besoldungsTabelle;

            // Bundesbeamter is compared with true, so null and false both fall back to the table
            // for the state where the person works.
            if (besoldungsdaten.Bundesbeamter == true)
            {
                besoldungsTabelle = BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Bund;
            }
            else
            {
                besoldungsTabelle = BT_BeamtenFunktionen.GetBezeichungBesoldungstabelle(_person.GetBundeslandArbeit());
            }

            // Allowances default to 0 when not entered and are marked as specified; transition
            // allowance, increase amount and both month counts are always sent as zero.
            BeamteDerzeitigeSituationType derzeitigeSituation = new BeamteDerzeitigeSituationType()
                {
                    Versorgungsstatus = besoldungsstatus,

                    BesoldungstabelleBeamte = besoldungsTabelle,
                    Besoldungsgruppe = besoldgruppe,
                    Besoldungsstufe = besoldungsstufeBrainforceRequestType,
                    Erfahrungsstufe = besoldungsdaten.Besoldungsstufe,
                    StellenzulageRuheghaltsfaehig = besoldungsdaten.RuhegehaltfaehigeZulagen ?? 0M,
                    StellenzulageRuheghaltsfaehigSpecified = true,
                    StellenzulageNichtRuheghaltsfaehig = besoldungsdaten.NichtRuhegehaltfaehigeZulagen ?? 0M,
                    StellenzulageNichtRuheghaltsfaehigSpecified = true,
                    Ueberleitungszulage = 0M,
                    Erhoehungsbetrag = 0M,
                    GesetzlicheRVMonate = "0",
                    PflichtbeitraegeMonate = "0"
                };


            BT_Person ehePartner = EhegatteBzwLebenspartner;
            // Unlike CreatePersonendaten, separated persons are not included here, so the
            // partner's public-service flag is set only for married or registered partners who are
            // civil servants or in public service.
            if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft())
            {
                if (ehePartner != null)
                {
                    if (ehePartner.IstBeamter() || ehePartner.IstOeffentlicherDienst())
                    {
                        derzeitigeSituation.EhepartnerOeffentlicherDienst = true;
                        derzeitigeSituation.EhepartnerOeffentlicherDienstSpecified = true;
                    }
                }
            }

            // Compute max erfahrungsstufe for given besldungsgruppe.
            string erfahrungsstufePensionSituation = BT_BeamtenFunktionen.GetMaxErfahrungsstufe(BT_BeamtenFunktionen.GetBesoldungstabelle(_person, DateTime.Now), besoldungsdaten.Besoldungsgruppe);

            // Erfahrungsstufe at retirement is the highest stage GetMaxErfahrungsstufe returns for
            // the pay group in the table valid now, while the current situation uses the stored
            // stage; a missing WartezeitErfuellt counts as false.
            BeamtePensionSituationType pensionSituation = new BeamtePensionSituationType()
            {
                Besoldungsgruppe = besoldgruppe,
                Besoldungsstufe = besoldungsstufeBrainforceRequestType,
                Erfahrungsstufe = erfahrungsstufePensionSituation,
                BesoldungsgruppeDauer2Jahre = besoldungsdaten.WartezeitErfuellt ?? false
            };

            // BesoldungsdatenImAlter is created when missing so the three fields below can be set.
            if (_person.Berufstaetigkeit.BesoldungsdatenImAlter == null)
            {
                _person.Berufstaetigkeit.BesoldungsdatenImAlter = new BT_Besoldungsdaten();
            }

            // Informationen an der Person hinterlegen, sodass spaeter im Testfall Katalog nachgeschaut werden kann.
            _person.Berufstaetigkeit.BesoldungsdatenImAlter.Besoldungsgruppe = besoldungsdaten.Besoldungsgruppe;
            // These values are written before the calculation runs and stay on the person even if
            // it fails; SchreibeBesoldungsdaten later fills further fields of the same object.
            _person.Berufstaetigkeit.BesoldungsdatenImAlter.Besoldungsstufe = erfahrungsstufePensionSituation;
            _person.Berufstaetigkeit.BesoldungsdatenImAlter.WartezeitErfuellt = besoldungsdaten.WartezeitErfuellt;
            
            BT_AnalysePartnerDaten anPartnerDatenKunde = _person.GetAnalysePartnerDaten();
            if (anPartnerDatenKunde != null)
            {
                // Don't add an early RB if a Regelrentenbeginn is wanted.
                if (anPartnerDatenKunde.GewuenschterRentenbeginnVorgabe != BT_ST_RentenBeginn.GrvRegelalter)
                {
                    // Compute early retirement age and use this.
                    if (anPartnerDatenKunde.GewuenschtesRentenbeginnAlter != null)
                    {
                        // The desired age is converted to int and sent as text in Jahre only; no
                        // months are set, and CalcDefaultOnError is set to true and marked
                        // specified.
                        pensionSituation.PensionsalterVorzeitig = new BeamtePensionsalterType()
                        {
                            Jahre = ((int)anPartnerDatenKunde.GewuenschtesRentenbeginnAlter).ToString(),
                            CalcDefaultOnErrorSpecified = true,
                            CalcDefaultOnError = true
                        };

                    }
                }
            }


            BeamteZeitenType beamteZeitenType = new BeamteZeitenType();

            // Both lists are set to null explicitly, so only Items carries periods from here on.
            beamteZeitenType.BeamteZeitenSonstige = null;
            beamteZeitenType.KindererziehungszeitenPartner = null;

            // Create sonstige Zeitraeume
            if (_person.Berufstaetigkeit.Besoldungsdaten.SonstigeZeiten != null)
            {
                // The pattern match skips a duration that is null or not positive, so a period is
                // added only for at least one month.
                if (_person.Berufstaetigkeit.Besoldungsdaten.SonstigeZeiten.GetDauerInMonaten() is int measurement && measurement > 0)
                {
                    // The period ends the day before service start and begins the given number of
                    // months earlier: for 24 months and service starting on the first of a month,
                    // it starts on the first of that month two years earlier and ends on the last
                    // day of the month before service.
                    BeamteZeitraumSonstigeType zeitraum = new BeamteZeitraumSonstigeType()
                    {
                        Zeitart = BeamteZeitraumSonstigeTypeZeitart.SonstigeAusbildungszeiten,

                        Bis = BT_BeamtenFunktionen.BerechneDienstantritt(_person).AddDays(-1),

                        Von = BT_BeamtenFunktionen.BerechneDienstantritt(_person)
                            .AddMonths(-measurement)
                    };

                    // A start day that the earlier month lacks (e.g. the 31st) is moved to the
                    // first of the following month.
                    if (zeitraum.Von.Day != zeitraum.Bis.AddDays(1).Day)
                    {
                        // Trace: service starting on day 31 and a duration reaching back into a
                        // 30-day month gives Von on day 30, while Bis plus one day is day 31; the
                        // days differ, so Von moves to day 1 of the following month.
                        zeitraum.Von = zeitraum.Von.AddDays(1);
                    }

                    // A period cannot start before birth and is moved to the day after the birth
                    // date; with no birth date the comparison is false and Von stays unchanged.
                    if (zeitraum.Von < _person.Geburtsdatum_DateTime)
                    {
                        zeitraum.Von = _person.Geburtsdatum_DateTime.Value.AddDays(1);
                    }

                    beamteZeitenType.Items.Add(zeitraum);
                }
            }

            // BT_Teilzeitverwaltung receives the same times object after the other-period entry
            // has been added, so anything it adds follows that entry.
            var teilzeitverwaltung = new BT_Teilzeitverwaltung(person, beamteZeitenType);
            teilzeitverwaltung.BelegeTeilzeiten();

            // Care input is always left null.
            BeamteEingabedatenType eingabedaten = new BeamteEingabedatenType()
            {
                BeamteDerzeitigeSituation = derzeitigeSituation,
                BeamtePensionSituation = pensionSituation,
                BeamteZeiten = beamteZeitenType,
                BeamtePflegeEingabedaten = null
            };

            return eingabedaten;
        }

        /// <summary>
        /// Setzt die Kirchensteuerdaten aus der Datenbasis im Request Objekt
        /// </summary>
        /// <param name="_personendaten">Request Personendatenobjekt, aus dem die Beamtenberechnung aufgerufen würde</param>
        /// <param name="_person">_Personenobjekt im Kundenverfahren</param>
        private void SetKirchensteuer(PersonendatenType _personendaten, BT_Person _person)
        {
            if (_personendaten == null)
            {
                _personendaten = new PersonendatenType();
            }

            BT_ST_Bundesland? bundesland = _person.GetBundesland();

            // An unknown church-tax status counts as not liable.
            Boolean zahltKiSt = _person.IstKirchensteuerpflichtig() ?? false;
            // Only a church-tax payer without a known state is rejected; others are sent with the
            // converted value of a possibly null state.
            if (zahltKiSt && null == bundesland)
            {
                throw new ArgumentException("Wenn Kirchensteuer gezahlt wird, muss das Bundesland gesetzt sein.");
            }

            _personendaten.Kirchensteuer = zahltKiSt;
            _personendaten.BundeslandWohnort =
                BT_BeamtenFunktionen.KonvertierePersonendatenBundesland(bundesland);
            // The residence state is always marked as specified, even when no state is known.
            _personendaten.BundeslandWohnortSpecified = true;
        }

        /// <summary>
        /// Schreibt die Datei für BrainForce
        /// </summary>
        /// <param name="_request">Berechnungen für die Dateneingabe erstellen</param>
        /// <param name="_verzeichnis">Verzeichnis in dem die BrainForce Datenaustausch stattfindet</param>
        /// <returns>Meldung im Fehlerfall</returns>
        private Boolean SchreibeRequestFile(BeamtenversorgungRequestType _request, String _verzeichnis, out String _requestFile, out String _responseFile, out IBT_Meldung _meldung)
        {
            // Remains null unless saving reports an error, so a false result with a null message
            // means the file did not become available.
            _meldung = null;
            //Eindeutige ID generieren
            String guid = Guid.NewGuid().ToString();

            // Both names share one GUID, so each call has its own file pair and calls in the same
            // directory do not overwrite each other's files.
            _requestFile = Path.Combine(_verzeichnis, String.Format("{0}_{1}.xml", BRAINFORCE_REQUEST, guid));
            _responseFile = Path.Combine(_verzeichnis, String.Format("{0}_{1}.xml", BRAINFORCE_RESPONSE, guid));

            //Dateien ggf. löschen
            File.Delete(_requestFile);
            // File.Delete does not throw for a missing file, so these calls only clear leftovers
            // of the same name.
            File.Delete(_responseFile);

            Exception requestException;

            //Request File erstellen
            _request.SaveToFile(_requestFile, out requestException);
            // SaveToFile reports errors through the out parameter instead of throwing; its message
            // text is passed on.
            if (requestException != null)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, requestException.Message);
                return false;
            }
            //Warten, bis die Datei benutzbar ist
            return WarteAufFreigabe(_requestFile, 1000);
        }

        /// <summary>
        /// Startet den BrainForce Prozess
        /// </summary>
        /// <param name="_requestFile">Datei für die Inputwerte</param>
        /// <param name="_responseFile">Datei aus der der Prozess der externen Applikation ihr Ergebnis schreibt</param>
        /// <returns>true, wenn die Berechung beendet ist</returns>
        private Boolean StarteBrainForceProzess(String _requestFile, String _responseFile)
        {
            // The program directory is read from configuration on each call; both file paths are
            // quoted in the arguments so paths containing spaces arrive as one value each.
            String pfad = Path.Combine(BT_BeamtenFunktionen.BrainForcePfadAusConfig, BRAINFORCE_EXE);
            String arguments = String.Format("REQUESTFILE=\"{0}\" RESPONSEFILE=\"{1}\"", _requestFile, _responseFile);

            using (Process prozess = new Process())
            {
                // UseShellExecute false starts the executable directly, and CreateNoWindow
                // suppresses a console window.
                prozess.StartInfo = new ProcessStartInfo()
                                        {
                                            FileName = pfad,
                                            Arguments = arguments,
                                            CreateNoWindow = true,
                                            UseShellExecute = false
                                        };
                prozess.Start();
                // Waits at most 15 seconds. On a timeout the process is ended and false is
                // returned.
                if (!prozess.WaitForExit(15000))
                {
                    try
                    {
                        prozess.Kill();
                        // After Kill the method waits without limit so the process is gone before
                        // the caller deletes the exchange files; errors, such as the process
                        // having ended in the meantime, are ignored.
                        prozess.WaitForExit();
                    }
                    catch (Exception)
                    {
                        //Fehler werden unterdrückt
                    }
                    return false;
                }
                // True only means the program exited within the wait; its exit code is not read,
                // and success is judged later from the response file.
                return true;
            }
        }

        /// <summary>
        /// Ergebnisse aus den BrainForce Datenbeständen auslesen und der Person zuweisen.
        /// </summary>
        /// <param name="_person">Person des Kunden im Kundenverfahren, für den die Berechung aufgerufen wird</param>
        /// <param name="_responseFile">Datei, in die BrainForce die Ergebnisse schreibt</param>
        private void UebernehmeErgebnis(BT_Person _person, String _responseFile, out IBT_Meldung _meldung)
        {
            // Old results are cleared before anything is read, so after a missing or failed
            // response the person has neither old nor new figures.
            _meldung = null;
            LoescheAlteErgebnisse(_person);

            // The response file is read only after WarteAufFreigabe reports it usable, with the
            // same 1000 value used for the request file.
            if (!WarteAufFreigabe(_responseFile, 1000))
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Kein Responsefile von BrainForce vorhanden. Die Berechnungsergebnisse könnnen nicht ausgelesen werden.");
                return;
            }

            BeamtenversorgungResponseType response = BeamtenversorgungResponseType.LoadFromFile(_responseFile);
            // Only status Ok is evaluated; any other status turns the program's error texts into a
            // message.
            if (response.Quittung.Berechnungsstatus == BerechnungsstatusType.Ok)
            {
                // Ergebnisdaten interpretieren
                BeamteErgebnisdatenType ergebnisse = response.Ergebnisdaten.Item as BeamteErgebnisdatenType;
                // When Item is not the civil-servant result type nothing is written and no message
                // is set, so the call counts as successful with cleared values.
                if (ergebnisse != null)
                {
                    BT_AnalysePartnerDaten analyseDatenKunde = _person.GetAnalysePartnerDaten();
                    // Analysis data is created and attached when missing so the pension values
                    // below always have a target.
                    if (null == analyseDatenKunde)
                    {
                        analyseDatenKunde = new BT_AnalysePartnerDaten();
                        _person.SetAnalysePartnerDaten(analyseDatenKunde);
                    }

                    // Besoldungsdaten überschreiben (nicht für ME.)
                    if (_person.Berufstaetigkeit.Besoldungsdaten.BruttoVorgabeArt != BT_ST_NaeherungErfassung.Manuell)
                    {
                        // Runs before SchreibeGesetzlicheVersorgung, which reads the
                        // FamilienzuschlagKinderanteil written here; with manual gross entry the
                        // previously stored share is used instead.
                        SchreibeBesoldungsdaten(_person, ergebnisse);
                    }

                    if (_person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis == null)
                    {                       
                        // HochrechnungAuslesen appends to this list directly, so it must exist
                        // before the calls below.
                        _person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis = new BT_List<BT_BrainForceErgebnis>();
                    }

                    // In der Berechnung sind alle Hochrechnungen enthalten, auch diejenigen, die vor der Heute sind
                    // Erste Hochrechnung = Heute, daher Min.
                    BeamteHochrechnungenType hochrechnungHeute = ergebnisse.BeamteHochrechnungen.MinBy(x => x.AlterJahre);
                    // Projections are picked by their AlterJahre values: the smallest is treated
                    // as today, the largest as the regular retirement age. Each call appends one
                    // entry, so with a single projection the same values are added twice.
                    BT_BrainForceErgebnis ergebnisHeute = HochrechnungAuslesen(hochrechnungHeute, _person, ergebnisse);
                    BeamteHochrechnungenType hochrechnungen67 = ergebnisse.BeamteHochrechnungen.MaxBy(x => x.AlterJahre);
                    BT_BrainForceErgebnis ergebnis67 = HochrechnungAuslesen(hochrechnungen67, _person, ergebnisse);

                    Int32 vorzeitigesalter;
                    // The maximum early age is parsed from text; if parsing fails it stays 0 and
                    // no positive desired age is less than or equal to it.
                    Int32.TryParse(response.BeamteAltersgrenzen.AltersgrenzeVorzeitig.Maximum.Jahre, out vorzeitigesalter);

                    // Early start applies for an individual choice, or when the regular age is not
                    // required and the desired age is at most the maximum early age. Example:
                    // desired 63 and maximum 64 give true, so the lowest-age projection's pension
                    // is used; desired 65 uses the highest-age projection. A null desired age
                    // makes the comparison false.
                    Boolean vorzeitigerRentenbeginn = analyseDatenKunde.GewuenschterRentenbeginnVorgabe == BT_ST_RentenBeginn.Individuell ||
                                                     (analyseDatenKunde.GewuenschterRentenbeginnVorgabe != BT_ST_RentenBeginn.GrvRegelalter &&
                                                      analyseDatenKunde.GewuenschtesRentenbeginnAlter <= vorzeitigesalter);
                    Decimal? pension = (vorzeitigerRentenbeginn) ? ergebnisHeute.Pension : ergebnis67.Pension;

                    // The disability and survivor figures for the analysis all come from this one
                    // result block.
                    BeamteVersorgungslueckenDUBruttoType duBruttoErgebnisse = ergebnisse.BeamteVersorgungslueckenBrutto.BeamteVersorgungslueckenDUBrutto;


                    SchreibeGesetzlicheVersorgung(
                        _person,
                        analyseDatenKunde,
                        pension,
                        duBruttoErgebnisse);


                    // A disability entry is added next to the old-age entries; it counts as
                    // minimum pension for either minimum-pension case, and the reduction is null
                    // when the program did not mark it as specified. Its Pension is RuhegehaltDU
                    // without the child share that SchreibeGesetzlicheVersorgung adds for the
                    // analysis.
                    BeamteDetailsRuhegehaltDUType beamteDetailsRuhegehaltDUType = ergebnisse.BeamteDetailsRuhegehaltDU;

                    _person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis.Add(new BT_BrainForceErgebnis()
                    {
                        Art = BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        IstMindestversorgung = beamteDetailsRuhegehaltDUType.Berechnungsfall == Berechnungsfall.AmtsabhängigeMindestversorgung ||
                                               beamteDetailsRuhegehaltDUType.Berechnungsfall == Berechnungsfall.AmtsunabhängigeMindestversorgung,

                        Versorgungsabschlag = beamteDetailsRuhegehaltDUType.VersorgungsabschlagSpecified ? beamteDetailsRuhegehaltDUType.Versorgungsabschlag : (decimal?)null,
                        Ruhegehaltssatz = beamteDetailsRuhegehaltDUType.Ruhegehaltssatz,
                        Pension = duBruttoErgebnisse.RuhegehaltDU
                    });
                    
                   

                    // Runs after all projection and disability entries are added, so the age
                    // limits are compared against the complete list.
                    AddAbsoluteAltersgrenzen(_person, response.BeamteAltersgrenzen);

                    // Returns early unless the lowest projected age exceeds the desired age or the
                    // start is individual; since ">" with a null desired age is false, a missing
                    // desired age also returns here unless the start is individual.
                    if (!(ergebnisHeute.AlterJahre > analyseDatenKunde.GewuenschtesRentenbeginnAlter) &&
                        analyseDatenKunde.GewuenschterRentenbeginnVorgabe != BT_ST_RentenBeginn.Individuell)
                        return;

                    //Der Zeitpunkt des gewünschten Rentenbeginns wird auf die erste Hochrechnung gesetzt
                    analyseDatenKunde.GewuenschtesRentenbeginnAlter = ergebnisHeute.AlterJahre;
                    // The person derives the start date from the newly assigned age, so this call
                    // must follow the assignment above.
                    _person.BerechneGewuenschterRentenBeginnAusAlter();                    
                }

            }
            else
            {
                String meldungstext = String.Empty;
                // Error texts are joined without any separator into one message.
                foreach (String fehler in response.Quittung.Fehlertext)
                {
                    meldungstext += fehler;
                }
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldungstext);
            }
        }

        /// <summary>
        /// Füllt die Daten aus der Hochrechnung für die Berechnung der Beamtenversorgung
        /// </summary>
        /// <param name="_hochrechnung">Ausgelesenes Hochrechnungsobjekt aus der Brainforcehochrechnung</param>
        /// <param name="_person">Person des Kunden im Kundenverfahren</param>
        /// <param name="_ergebnisse">BrainForce Ergebnisobjekt für die Zugriffe auf die Besonderheiten beim Witwengeld</param>
        /// <returns>Datenobjekt mit den Ergebnissen der Berechnung</returns>
        private BT_BrainForceErgebnis HochrechnungAuslesen(BeamteHochrechnungenType _hochrechnung, BT_Person _person, BeamteErgebnisdatenType _ergebnisse)
        {
            // Each call appends a new old-age entry to the person's list before filling it, so the
            // list must already exist.
            BT_BrainForceErgebnis ergebnis = new BT_BrainForceErgebnis() { Art = BT_ST_Versorgungsart.Alter };
            _person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis.Add(ergebnis);

            Int32 alterJahre;
            // Ages that do not parse as integers leave the entry's age fields unset.
            if (Int32.TryParse(_hochrechnung.AlterJahre, out alterJahre))
            {
                ergebnis.AlterJahre = alterJahre;
            }

            Int32 alterMonate;
            if (Int32.TryParse(_hochrechnung.AlterMonate, out alterMonate))
            {
                ergebnis.AlterMonate = alterMonate;
            }

            // Pensionable pay, pension rate and reduction are copied unchanged from the
            // projection.
            ergebnis.RuhegehaltfaehigeDienstbezuege = _hochrechnung.RuhegehaltfDienstbezuegeRuhestand;
            ergebnis.Ruhegehaltssatz = _hochrechnung.Ruhegehaltssatz;
            ergebnis.Versorgungsabschlag = _hochrechnung.Versorgungsabschlag;

            // Das gleiche Alter auswählen
            BeamteVerslueckenBruttoHochrechnungType hochrechnungDetails = _ergebnisse.BeamteVersorgungslueckenBrutto.BeamteVerslueckenBruttoHochrechnung.FirstOrDefault(x => x.AlterJahre == _hochrechnung.AlterJahre);

            // The pension is looked up in the gross gap projections by the same AlterJahre text,
            // taking the first match; with no match the entry's pension stays unset.
            if (hochrechnungDetails != null)
            {
                ergebnis.Pension = hochrechnungDetails.RuhegehaltAlter;
            }

            return ergebnis;
        }

        /// <summary>
        /// Schreibt die Berechnungsergebnisse des Brainforcemoduls in die Besoldungsdaten
        /// </summary>
        /// <param name="_person">Person des Kunden im Kundenverfahren</param>
        /// <param name="_ergebnisse">BrainForce Ergebnisobjekt für die Zugriffe auf die Besonderheiten beim Witwengeld</param>
        private void SchreibeBesoldungsdaten(BT_Person _person, BeamteErgebnisdatenType _ergebnisse)
        {
            //Zeitanteil bei Teilzeit
            Decimal teilzeitAnteil = _ergebnisse.BeamteBerechnungsgrundlagenHeute.TeilzeitquoteSpecified ? _ergebnisse.BeamteBerechnungsgrundlagenHeute.Teilzeitquote : 1M;

            //Familienzuschlag neue Sätze durch Zeitanteil bei Teilzeit
            Decimal familienzuschlagTeilzeit = Math.Round(_ergebnisse.BeamteBerechnungsgrundlagenHeute.Familienzuschlag * teilzeitAnteil, 2);

            //Kindergeld neuer Satz durch Zeitanteil bei Teilzeit
            Decimal kindergeldTeilzeit = Math.Round(_ergebnisse.BeamteBerechnungsgrundlagenHeute.Kinderzuschlag * teilzeitAnteil, 2);

            //Gesamtbezüge in Monaten
            Decimal monatszahlung = _ergebnisse.BeamteBerechnungsgrundlagenHeute.BezuegeBruttoGesamt + kindergeldTeilzeit;
            
            //Gesamtbezüge in Monaten
            _person.SetEinkommenBruttoMonat(monatszahlung);

            //Gesamtbezüge in Jahr
            _person.SetEinkommenBruttoJahr(monatszahlung * 12M, null);

            //Gültigkeitsdatum der Besoldungstabelle
            _person.Berufstaetigkeit.Besoldungsdaten.DatumBesoldungstabelle_DateTime = _ergebnisse.BeamteBerechnungsgrundlagenHeute.Rechtsstand;

            //Berechneter Familienzuschlag durch Zeitanteil bei Teilzeit
            _person.Berufstaetigkeit.Besoldungsdaten.FamilienzuschlagVerheiratet = familienzuschlagTeilzeit;

            //Davon der Kindergeldanteil (Nachteil neuer BrainForce)
            _person.Berufstaetigkeit.Besoldungsdaten.FamilienzuschlagKinderanteil = kindergeldTeilzeit;

            //Grundgehalt neu berechnet durch Zeitanteil bei Teilzeit
            _person.Berufstaetigkeit.Besoldungsdaten.Grundbesoldung = Math.Round(_ergebnisse.BeamteBerechnungsgrundlagenHeute.Grundgehalt * teilzeitAnteil, 2);


            //Wenn Besoldungsdaten im Alter null sind, wuerden Werte nicht gesetzt werden. Deshalb:
            if (_person.Berufstaetigkeit.BesoldungsdatenImAlter == null)
            {
                _person.Berufstaetigkeit.BesoldungsdatenImAlter = new BT_Besoldungsdaten();
            }

            //Im Alter
            _person.Berufstaetigkeit.BesoldungsdatenImAlter.DatumBesoldungstabelle_DateTime = _ergebnisse.BeamteBerechnungsgrundlagenAlter.Rechtsstand;
            // The current values above are scaled by the part-time quota (1 when not specified)
            // and rounded to two places: a family allowance of 160.50 at quota 0.75 gives 120.375,
            // which Math.Round's default to-even rounding makes 120.38. Monthly income is total
            // gross pay plus the scaled child share, e.g. 3000 + 125 = 3125, and yearly income
            // 3125 × 12 = 37500. The values at retirement age are copied unscaled.
            _person.Berufstaetigkeit.BesoldungsdatenImAlter.FamilienzuschlagVerheiratet = _ergebnisse.BeamteBerechnungsgrundlagenAlter.Familienzuschlag;
            _person.Berufstaetigkeit.BesoldungsdatenImAlter.Grundbesoldung = _ergebnisse.BeamteBerechnungsgrundlagenAlter.Grundgehalt;
            _person.Berufstaetigkeit.BesoldungsdatenImAlter.RuhegehaltfaehigeZulagen = _ergebnisse.BeamteBerechnungsgrundlagenAlter.RuhegehaltfaehigeZulagen;
        }

        /// <summary>
        /// Ergebnisdaten in die Analyse übernehmen
        /// </summary>
        /// <param name="_analyseDatenKunde">Analysedaten im Kundenverfahren</param>
        /// <param name="_pension">Zur Analyse zu übernehmende Pension</param>
        /// <param name="_duDaten">Ganzes Ergebnisobjekt von BrainForce für die Zugriffe auf die Besonderheiten beim Witwengeld</param>
        private void SchreibeGesetzlicheVersorgung(BT_Person _person, BT_AnalysePartnerDaten _analyseDatenKunde, Decimal? _pension, BeamteVersorgungslueckenDUBruttoType _duDaten)
        {
            // Anzahl in Partner hinterlegter Kinder (für den Datenbestand bekannte Kinder)
            Int32 kinderzahl = _person == null ? 0 : base.Daten.GetKinderZuPerson(_person.PartnerID).Count();

            // The child count is the number of children linked to the person's partner ID in the
            // business data, 0 for a null person. Half-orphan money is per child: 150 per child
            // and 2 children give 300.
            Decimal halbwaisengeld = _duDaten.HalbwaisengeldDU * kinderzahl;

            // The death benefit adds widow's money and all half-orphan money, e.g. 1200 + 300 =
            // 1500.
            Decimal witwengeld = _duDaten.WitwengeldDU + halbwaisengeld;

            Decimal ruhegehalt = _duDaten.RuhegehaltDU;

            Decimal kindergeld = 0M;

            // The child share of the family allowance is added to the disability pension only when
            // that pension is positive, e.g. 2000 + 250 = 2250; a zero pension stays zero.
            if (ruhegehalt > 0M)
            {
                kindergeld = (_person != null && _person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Besoldungsdaten != null) ?
                              _person.Berufstaetigkeit.Besoldungsdaten.FamilienzuschlagKinderanteil ?? 0M
                              : 0M;

                ruhegehalt = _duDaten.RuhegehaltDU + kindergeld;
            }

            // Speichern mit Naeherungserfassungsart Rechenprogramm
            _analyseDatenKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.Alter, _pension, BT_ST_NaeherungErfassung.NaeherungBrainForce, true);
            // The old-age value is the pension chosen by the caller and may be null when the
            // chosen projection had no matching gap entry; every value is saved with the
            // BrainForce approximation type.
            _analyseDatenKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.Berufsunfaehigkeit, ruhegehalt, BT_ST_NaeherungErfassung.NaeherungBrainForce, true);

            _analyseDatenKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.Witwengeld, _duDaten.WitwengeldDU, BT_ST_NaeherungErfassung.NaeherungBrainForce, true);
            _analyseDatenKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.Halbwaisengeld, halbwaisengeld, BT_ST_NaeherungErfassung.NaeherungBrainForce, true);
            // Tod holds the combined survivor sum, while Witwengeld and Halbwaisengeld are also
            // stored separately.
            _analyseDatenKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.Tod, witwengeld, BT_ST_NaeherungErfassung.NaeherungBrainForce, true);
        }

        /// <summary>
        /// Schreibt zusätzliche Regelaltersgrenzen in die Besoldungsdaten
        /// </summary>
        /// <param name="_person">Person des Kunden im Kundenverfahren</param>
        /// <param name="_altersgrenzen">BrainForce Ergebnis mit regülärer und vorzeitiger Altersgrenze</param>
        private void AddAbsoluteAltersgrenzen(BT_Person _person, AltersgrenzenResultType _altersgrenzen)
        {
            // The early limit here uses the minimum early age, while UebernehmeErgebnis uses the
            // maximum; a limit that does not parse skips its check.
            Int32 vorzeitigesalter;
            Boolean hatVorzeitigesAlter = Int32.TryParse(_altersgrenzen.AltersgrenzeVorzeitig.Minimum.Jahre, out vorzeitigesalter);
            Int32 regelaltersgrenzeJahre;
            Boolean hatRegelAlter = Int32.TryParse(_altersgrenzen.AltersgrenzeRegulaer.Maximum.Jahre, out regelaltersgrenzeJahre);

            // The checks below compare against the results returned by GetBrainForceErgebnisAlter.
            List<BT_BrainForceErgebnis> hochrechnungen = _person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter();

            // An entry with only the age is added when the lowest listed age is above the early
            // limit: lowest 64 with limit 63 adds 63, lowest 40 adds nothing.
            if (hatVorzeitigesAlter && hochrechnungen.Min(x => x.AlterJahre) > vorzeitigesalter)
            {
                _person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis.Add(new BT_BrainForceErgebnis()
                    {
                        Art = BT_ST_Versorgungsart.Alter,
                        AlterJahre = vorzeitigesalter
                    });
            }

            // Likewise the regular limit is added when the highest listed age is below it: highest
            // 65 with limit 67 adds 67. Entries added here carry no pension values.
            if (hatRegelAlter && hochrechnungen.Max(x => x.AlterJahre) < regelaltersgrenzeJahre)
            {
                _person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis.Add(new BT_BrainForceErgebnis()
                    {
                        Art = BT_ST_Versorgungsart.Alter,
                        AlterJahre = regelaltersgrenzeJahre
                    });
            }
        }

        /// <summary>
        /// Löscht alle die Dateieinträge, die als Parameter übergeben werden
        /// </summary>
        /// <param name="_pfade">Zu löschende Dateinamen</param>
        private void DeleteFiles(params String[] _pfade)
        {
            // Each path is deleted on its own, so a failure on one does not stop the others; a
            // null array does nothing.
            if (_pfade != null)
            {
                foreach (String pfad in _pfade)
                {
                    try
                    {
                        // Errors such as an empty path or a locked file are ignored, so cleanup
                        // never replaces the calculation's result or message.
                        File.Delete(pfad);
                    }
                    catch (Exception)
                    {
                        //Fehler werden unterdrückt
                    }
                }
            }
        }


        /// <summary>
        /// Liest das Verzeichnis das angegebene Verzeichnis für die Brainforce Ausgabedateien aus
        /// und löscht Dateien die älter als eine Stunde sind.
        /// </summary>
        /// <param name="_verzeichnis">Verzeichnis in welchem die BrainForce Ausgabedateien abgelegt werden</param>
        private void DeleteOldFiles(String _verzeichnis)
        {
            // Files are matched by prefix only, so every request or response file in the directory
            // qualifies, not just those of one call.
            String[] requestFiles = Directory.GetFiles(_verzeichnis, String.Format("{0}*", BRAINFORCE_REQUEST));
            String[] responseFiles = Directory.GetFiles(_verzeichnis, String.Format("{0}*", BRAINFORCE_RESPONSE));

            foreach (String file in requestFiles)
            {
                // Age is measured by last write time against local time: a file written 90 minutes
                // ago is deleted, one written 30 minutes ago is kept. Unlike DeleteFiles, delete
                // errors here are not caught.
                if (File.GetLastWriteTime(file) < System.DateTime.Now.AddHours(-1))
                {
                    File.Delete(file);
                }
            }

            foreach (String file in responseFiles)
            {
                if (File.GetLastWriteTime(file) < System.DateTime.Now.AddHours(-1))
                {
                    File.Delete(file);
                }
            }
        }
        #endregion
    }
}
