/*
 * Handles BiPRO offer and order requests by validating the contained offer or application and, if
 * validation finds no errors, running the tariff calculation on it. It returns that object
 * together with the messages and an OK status, and it also answers vehicle lookups by hsn and tsn
 * through a DAO. GetOffer and GetOrder wrap their payload in an access object and hand it to
 * RufeBusinesslogikAuf, where the validation engine and the tariff calculator are combined. Every
 * public method except RufeBusinesslogikAuf times itself with a Stopwatch and writes the duration
 * at debug level in finally, so the time is logged on success and on failure. Failures are logged
 * as errors and rethrown.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.Plausi.Engine;
using SYRIVO.Net.TarifrechnerOBRENIX;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;
using BusinesslogikDAO;
using System.Diagnostics;

namespace OBRENIX.Businesslogik.BiPRO.Service
{
    public class BusinesslogikAufrufer : IBusinesslogikAufrufer
    {
        /// <summary>
        /// Created once per instance and used only by the two vehicle lookups.
        /// </summary>
        private readonly IBusinesslogikDao businesslogikDao = new BusinesslogikDao();
        private Log4BTMitVorgangsnummer logger = null;

        public BusinesslogikAufrufer()
        {
            // The logger reads the Vorgangsnummer here, once, so every entry written through this
            // instance carries the number of the request that was current when the instance was
            // built.
            logger = new Log4BTMitVorgangsnummer();
        }
        
        /// <summary>
        /// Macht eine Anfrage an die Businesslogik.
        /// </summary>
        public BT_OfferResponse GetOffer(BT_OfferRequest request)
        {
            // Started before the try so that the finally block can stop it on every path.
            var stoppy = new Stopwatch();
            stoppy.Start();
            
            BT_OfferResponse response = new BT_OfferResponse();

            try
            {
                // The response later gets this same reference, not an object returned by the
                // engines, so whatever RufeBusinesslogikAuf changes on it is what the caller
                // receives.
                BT_Angebot angebot = request.Angebot;

                BiPROZugriffAngebot zugriff = new BiPROZugriffAngebot(angebot);
                BiPROZugriffMeldungsliste zugriffsMeldungsListe = RufeBusinesslogikAuf(zugriff);
                
                // The status is OK even when the message list holds errors; errors reach the
                // caller only through Meldung.
                response.Status = InitialisiereStatus();
                response.Status.Meldung = zugriffsMeldungsListe.Meldungsliste;

                response.Angebot = angebot;
            }
            catch (Exception ex)
            {
                // The exception overload files the entry under ErreichbarkeitDesSystems before the
                // exception goes on to the caller; the finally block still logs the timing.
                logger.LogFehler(ex, "Angebot konnte nicht erstellt werden.");
                throw ex;
            }
            finally
            {
                stoppy.Stop();
                logger.LogDebug("[PERF] GetOffer(): {0}ms", stoppy.ElapsedMilliseconds);
            }

            return response;
        }

        /// <summary>
        /// Macht eine Anfrage an die Businesslogik zum Anlegen eines Antrags.
        /// </summary>
        public BT_OrderResponse GetOrder(BT_OrderRequest request)
        {
            var stoppy = new Stopwatch();
            stoppy.Start();

            BT_OrderResponse response = new BT_OrderResponse();

            try
            {
                BT_Antrag antrag = request.Antrag;

                // Same flow as GetOffer, using the application access object.
                BiPROZugriffAntrag zugriff = new BiPROZugriffAntrag(antrag);
                BiPROZugriffMeldungsliste zugriffsMeldungsListe = RufeBusinesslogikAuf(zugriff);
                
                response.Status = InitialisiereStatus();
                response.Status.Meldung = zugriffsMeldungsListe.Meldungsliste;
                
                response.Antrag = antrag;
            }
            catch (Exception ex)
            {
                logger.LogFehler(ex, "Antrag konnte nicht erstellt werden.");
                throw ex;
            }
            finally
            {
                stoppy.Stop();
                logger.LogDebug("[PERF] GetOrder(): {0}ms", stoppy.ElapsedMilliseconds);
            }

            return response;
        }
        
        public bool IstFahrzeugVorhanden(string hsn, string tsn)
        {
            var stoppy = new Stopwatch();
            stoppy.Start();

            // Returned as false only when the DAO says so; if the DAO throws, nothing is returned.
            var isFahrzeugVorhanden = false;

            try
            {
                isFahrzeugVorhanden = businesslogikDao.IstFahrzeugVorhanden(hsn, tsn);
            }
            catch (Exception ex)
            {
                logger.LogFehler(ex, "Fahrzeug konnte nicht überprüft werden.");
                throw ex;
            }
            finally
            {
                stoppy.Stop();
                logger.LogDebug("[PERF] IstFahrzeugVorhanden(): {0}ms", stoppy.ElapsedMilliseconds);
            }

            return isFahrzeugVorhanden;
        }

        public IFahrzeugdaten GetFahrzeugdaten(string hsn, string tsn)
        {
            var stoppy = new Stopwatch();
            stoppy.Start();

            IFahrzeugdaten fahrzeugDaten = null;

            try
            {
                // The DAO result is passed on unchanged, so a null from the DAO reaches the caller
                // as null.
                fahrzeugDaten = businesslogikDao.BestimmeFahrzeugdaten(hsn, tsn);
            } 
            catch (Exception ex)
            {
                logger.LogFehler(ex, "Fahrzeug-Daten konnten nicht gefunden werden.");
                throw ex;
            }
            finally
            {
                stoppy.Stop();
                logger.LogDebug("[PERF] GetFahrzeugdaten(): {0}ms", stoppy.ElapsedMilliseconds);
            }

           return fahrzeugDaten;
        }

       
        /// <summary>
        /// Ruft die Businesslogik auf.
        /// </summary>
        /// <param name="taaZugriff"></param>
        /// <returns></returns>
        public BiPROZugriffMeldungsliste RufeBusinesslogikAuf(IBiPROZugriffTAA taaZugriff)
        {
            // Aufruf der Businesslogik

            // "PlausiEngine und TarifierungsEngine aufrufen"

            IPlausiEngine plausiEngine = new PlausiEngine();
            // A new engine is created per call; its message list decides below whether tariffing
            // runs.
            BT_List<SYRIVO.Net.Global.Meldung.IBT_Meldung> meldungsListe = plausiEngine.Validiere(taaZugriff);

            //Tarifierungsengine soll nur aufgerufen werden, wenn bis jetzt keine Meldungen des Typ Fehler in Liste vorhanden sind
            if (plausiEngine.HatMeldungsListeFehler(meldungsListe) == false)
            {
                //Aufruf der Engine, um den Preis im Angebot entsprechend der Eingaben zu setzen, Aufteilung auf Einmal- und Laufbeiträge.
                Tarifrechner.BerechneAngebotMitDetailErgebnissen(taaZugriff.TaaDaten);
            }

            // The list is wrapped whether or not tariffing ran, so callers tell a priced result
            // from a rejected one only by the message types.
            return new BiPROZugriffMeldungsliste(meldungsListe);
        }

        /// <summary>
        /// Initialisiert den Status der Businesslogik-Antwort.
        /// </summary>
        private BT_Status InitialisiereStatus()
        {
            BT_Status logikState = new BT_Status();
            // A fixed process id; the timestamp is local time at the moment the status is built.
            logikState.ProzessID = "BL OBRENIX";
            logikState.Zeitstempel_DateTime = DateTime.Now;
            // Every response built here is marked as processed OK and not pending.
            logikState.StatusID = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Status.DieVerarbeitungKonnte_OK;
            logikState.Schwebe = false;

            return logikState;
        }
    }
}
