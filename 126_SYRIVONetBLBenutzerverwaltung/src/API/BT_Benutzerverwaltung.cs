namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.DB;
    using SYRIVO.Net.DB.DataProvider;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Konfiguration;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Sicherheit.ZeBRA.Services;
	using System.Transactions;
    using System.ServiceModel;
    using System.IO;
    #endregion


    /// <summary>
    /// Die Verwaltungsklasse der Benutzerverwaltung
    /// Sie stellt einen Wrapper um die API, die die Persistenz übernimmt, dar
    /// </summary>
    public class BT_Benutzerverwaltung : IBT_Benutzerverwaltung, IDisposable
    {
		private const Boolean ArbeiteMitCache = true;
        private const string RechtRolleOfflineNichtErlaubt = "RechtRolleOfflineNichtErlaubt";

        #region Felder

        /// <summary>
        /// Die Instanz der Benutzerverwaltung
        /// </summary>
        private IBT_Benutzerverwaltung benutzerVerwaltungInstanz;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Initializes a new instance of the BT_Benutzerverwaltung class.
        /// Richtet die Benutzerverwaltung ein.
        /// </summary>
        public BT_Benutzerverwaltung()
        {
            //Umstellung des Handlings der SQLCE, für SQL CE
            AppDomain.CurrentDomain.SetData("SQLServerCompactEditionUnderWebHosting", true);
        }
        #endregion


        #region Implementierung der IBT_Benutzerverwaltung

		#region Eigenschaften der IBT_Benutzerverwaltung
		/// <summary>
		/// Gibt die Instanz der Benutzerverwaltung an das API weiter
		/// </summary>
		public IBT_Benutzerverwaltung BenutzerVerwaltungInstanz
		{
			get
			{
				if (this.benutzerVerwaltungInstanz == null)
				{
					this.benutzerVerwaltungInstanz = InitialisiereBenutzerverwaltung();
				}

				return this.benutzerVerwaltungInstanz;
			}
		}

		/// <summary>
		/// Gibt zurück, dass das API Cache-fähig ist
		/// </summary>
		public Boolean ArbeitetMitCache
		{
			get
			{
				return ArbeiteMitCache; 
			}
		}
		#endregion Eigenschaften der IBT_Benutzerverwaltung

		#region Methoden der IBT_Benutzerverwaltung

		
		/// <summary>
		/// Liefert die größte Rollen-Id
		/// </summary>
		/// <returns>Die größte Rollen-Id</returns>
        public int HoleMaximaleRollenId()
        {
			try
			{
				return this.BenutzerVerwaltungInstanz.HoleMaximaleRollenId();
			}
			catch (Exception ex)
			{
				Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
				throw ex;
			}      
        }

        /// <summary>
        /// Holt den über seine Kennung ausgewählten Benutzer und belegt ihn mit Rollen und Rechten.
        /// </summary>
        /// <param name="agenturnummer">Die Kennung des Benutzers</param>
        /// <returns>Der über seine Kennung ausgewählte Benutzer</returns>
        public IBT_Benutzer HoleBenutzer(string agenturnummer)
        {
			try
			{
				return HoleBenutzer(agenturnummer, null);
			}
			catch (Exception ex)
			{
				Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
				throw ex;
			}
        }

        /// <summary>
        /// Holt den über seine Kennung ausgewählten Benutzer und belegt ihn mit Rollen und Rechten.
        /// </summary>
        /// <param name="agenturnummer">Die Kennung des Benutzers</param>
        /// <param name="fremdnummer">Die Fremdnummer</param>
        /// <returns>Der über seine Kennung ausgewählte Benutzer</returns>
        public IBT_Benutzer HoleBenutzer(string agenturnummer, string fremdnummer)
        {
			throw new NotSupportedException("Wird nicht mehr unterstützt!");
        }

        /// <summary>
        /// Holt den über seine Kennung ausgewählten Benutzer und belegt ihn mit Rollen und Rechten.
        /// </summary>
        /// <param name="_kennung">Die Kennung des Benutzers</param>
        /// <returns>Der über seine Kennung ausgewählte Benutzer</returns>
        public IBT_Benutzer HoleBenutzerZuKennung(string _kennung)
        {
            try
            {
                // prüfen ob es benutzer schon im servercache liegt, wenn ja gehtdie abfrage nicht mehr an die DB.
                IBT_Benutzer _benutzer = null;

                _benutzer = BT_BenutzerverwaltungCache.BenutzerByKennungAusCache(_kennung);

                if (_benutzer == null)
                {
                    // Erzeugen eines neuen Benutzers mit den gewünschten Rollen und Rechten
                    _benutzer = this.BenutzerVerwaltungInstanz.HoleBenutzerZuKennung(_kennung);

                    // Falls der Benutzer gefunden wurde, wird er wird zwischengespeichert
                    if (_benutzer != null)
                    {
                        BT_BenutzerverwaltungCache.AddBenutzerByKennung(_benutzer, _kennung);
                    }
                }

                return _benutzer;
            }
            catch (BT_Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                ex = null;
                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Holt den über seine Kennung ausgewählten Benutzer. In der Offline-Version wird null geliefert, wenn die aktuell gültige Rolle keinen Offline-Betrieb erlaubt.
        /// </summary>
        /// <param name="_kennung">Benutzerkennug</param>
        /// <param name="onlineVersion">Gibt an, ob die Online-Version verwendet wird</param>
        /// <returns>Der Benutzer</returns>
        public IBT_Benutzer HoleBenutzerZuKennung(string _kennung, bool onlineVersion = true)
        {
            try
            {
                // prüfen ob es benutzer schon im servercache liegt, wenn ja gehtdie abfrage nicht mehr an die DB.
                IBT_Benutzer _benutzer = null;
                _benutzer = BT_BenutzerverwaltungCache.BenutzerByKennungAusCache(_kennung);

                if (_benutzer == null)
                {
                    // Erzeugen eines neuen Benutzers mit den gewünschten Rollen und Rechten
                    _benutzer = this.BenutzerVerwaltungInstanz.HoleBenutzerZuKennung(_kennung);

                    // Falls der Benutzer gefunden wurde, wird er wird zwischengespeichert
                    if (_benutzer != null)
                    {
                        BT_BenutzerverwaltungCache.AddBenutzerByKennung(_benutzer, _kennung);
                    }
                }

                if (!onlineVersion && _benutzer != null && _benutzer.Rollen != null)
                {
                    var rollen = _benutzer.Rollen.Where(item => item.Status.Equals("Freigabe") && (item.GueltigAb == null || item.GueltigAb < DateTime.Now)
                            && (item.GueltigBis == null || item.GueltigBis > DateTime.Now)).OrderByDescending(x => x.Id);

                    if (rollen != null && rollen.Count() > 0 && rollen.First().Rechte != null) 
                    { 
                        if (rollen.First().Rechte.Any(recht => recht.Name.Equals(RechtRolleOfflineNichtErlaubt)))
                        {
                            return null;
                        }
                    }
                }


                return _benutzer;
            }
            catch (BT_Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                ex = null;
                return null;
            }

        }

        /// <summary>
        /// Liefert den Standardbenutzer
        /// </summary>
        /// <returns>Liefert den Standardbenutzer</returns>
        public static IBT_Benutzer HoleDefaultBenutzer()
        {
            try
            {
                return new BT_Benutzer();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert alle Rechte
        /// </summary>
        /// <returns>Liste der Rechte</returns>
        public List<IBT_Recht> HoleAlleRechte()
        {
            try
            {
                // prüfen ob sie schon im servercache liegen, wenn ja gehtdie abfrage nicht mehr an die DB.
                List<IBT_Recht> _rechte = null;

                _rechte = BT_BenutzerverwaltungCache.RechteAusCache();

                if (_rechte == null)
                {

                    _rechte = this.BenutzerVerwaltungInstanz.HoleAlleRechte();

                    // Falls die Daten gefunden wurden, wird er wird zwischengespeichert
                    if (_rechte != null)
                    {
                        BT_BenutzerverwaltungCache.AddRechte(_rechte);
                    }
                }
                return _rechte;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Rechte einer Rolle holen
        /// </summary>
        /// <param name="id">ID des Benutzers</param>
        /// <returns>Rechte einer Rolle</returns>
        public List<IBT_Recht> HoleRechteByRolle(int? id)
        {
            try
            {
                // prüfen ob sie schon im servercache liegen, wenn ja gehtdie abfrage nicht mehr an die DB.
                List<IBT_Recht> _rechte = null;

                _rechte = BT_BenutzerverwaltungCache.RechteByBenutzerIdAusCache(id);

                if (_rechte == null)
                {

                    _rechte = this.BenutzerVerwaltungInstanz.HoleRechteByRolle(id);

                    // Falls die Daten gefunden wurden, wird er wird zwischengespeichert
                    if (_rechte != null)
                    {
                        BT_BenutzerverwaltungCache.AddRechteByBenutzerId(_rechte, id);
                    }
                }
                return _rechte;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Tarife holen
        /// </summary>
        /// <param name="id">ID der Tarife</param>
        /// <returns>Tarife einer Rolle</returns>
        public List<IBT_Tarif> HoleTarifeByRolle(int? id)
        {
            try
            {
                // prüfen ob sie schon im servercache liegen, wenn ja gehtdie abfrage nicht mehr an die DB.
                List<IBT_Tarif> _tarife = null;
                _tarife = BT_BenutzerverwaltungCache.TarifeByBenutzerIdAusCache(id);

                if (_tarife == null)
                {
                    _tarife = this.BenutzerVerwaltungInstanz.HoleTarifeByRolle(id);

                    // Falls die Daten gefunden wurden, wird er wird zwischengespeichert
                    if (_tarife != null)
                    {
                        BT_BenutzerverwaltungCache.AddTarifeByBenutzerId(_tarife, id);
                    }
                }
                return _tarife;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Depots holen
        /// </summary>
        /// <param name="id">ID der Depots</param>
        /// <returns>Depots einer Rolle</returns>
        public List<IBT_Depot> HoleDepotsByRolle(int? id)
        {
            try
            {
                // prüfen ob sie schon im servercache liegen, wenn ja gehtdie abfrage nicht mehr an die DB.
                List<IBT_Depot> _depots = null;
                _depots = BT_BenutzerverwaltungCache.DepotsByBenutzerIdAusCache(id);

                if (_depots == null)
                {
                    _depots = this.BenutzerVerwaltungInstanz.HoleDepotsByRolle(id);

                    // Falls die Daten gefunden wurden, wird er wird zwischengespeichert
                    if (_depots != null)
                    {
                        BT_BenutzerverwaltungCache.AddDepotsByBenutzerId(_depots, id);
                    }
                }
                return _depots;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }



        /// <summary>
        /// Freigaben holen
        /// </summary>
        /// <param name="id">ID der Kennung</param>
        /// <returns>Freigaben einer Kennung</returns>
        public List<IBT_KennungZuFreigabe> HoleFreigabenByKennung(int? id)
        {
            try
            {

                return this.BenutzerVerwaltungInstanz.HoleFreigabenByKennung(id);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }


        /// <summary>
        /// Liefert alle Kennungen einer Rolle
        /// </summary>
        /// <param name="id">ID der Rolle</param>
        /// <returns>Liste der Kennungen</returns>
        public List<IBT_Kennung> HoleKennungByRolle(int? id)
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.HoleKennungByRolle(id);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert alle Kennungen
        /// </summary>
        /// <returns>Liste der Kennungen</returns>
        public List<IBT_Kennung> HoleAlleKennungen()
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.HoleAlleKennungen();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert die letzte Rolle eines Rollennamens
        /// </summary>
        /// <param name="rollenname">Der Rollenname</param>
        /// <param name="status">Der Status</param>
        /// <returns>Die Rolle</returns>
        public IBT_Rolle HoleLetzteRolle(string rollenname, string status = null)
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.HoleLetzteRolle(rollenname, status);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }


        /// <summary>
        /// Liefert die Kennung anhand des Kennwortes (Schlüssel)
        /// </summary>
        /// <param name="kennwort">Das Kennwort</param>
        /// <returns>Die Kennung</returns>
        public IBT_Kennung HoleKennung(string kennwort)
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.HoleKennung(kennwort);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert die Kennung anhand des Kennwortes (Schlüssel) und speichert sie zwischen. In der Offline-Version wird null geliefert, wenn die aktuell gültige Rolle keinen Offline-Betrieb erlaubt.
        /// </summary>
        /// <param name="kennwort">Das Kennwort</param>
        /// <param name="onlineVersion">Gibt an, ob die Online-Version verwendet wird</param>
        /// <returns>Liefert die Kennung anhand des Kennwortes (Schlüssel)</returns>
        public IBT_Kennung HoleKennung(string kennwort, bool onlineVersion = true)
        {
            try
            {   // prüfen ob sie schon im servercache liegen, wenn ja gehtdie abfrage nicht mehr an die DB.
                IBT_Kennung _kennung = null;

                _kennung = BT_BenutzerverwaltungCache.BenutzerKennungAusCache(kennwort);

                if (_kennung == null)
                {
                    _kennung = this.BenutzerVerwaltungInstanz.HoleKennung(kennwort);

                    // Falls der Benutzer gefunden wurde, wird er wird zwischengespeichert
                    if (_kennung != null)
                    {
                        BT_BenutzerverwaltungCache.AddBenutzerkennung(_kennung, kennwort);
                    }
                }

                //ticket 19747
                if (!onlineVersion && _kennung != null && _kennung.Rollen != null)
                {
                    var rollen = _kennung.Rollen.Where(item => item.Status.Equals("Freigabe") && (item.GueltigAb == null || item.GueltigAb < DateTime.Now)
                          && (item.GueltigBis == null || item.GueltigBis > DateTime.Now)).OrderByDescending(x => x.Id);

                    if (rollen != null && rollen.Count() > 0 && rollen.First().Rechte != null)
                    {
                        if (rollen.First().Rechte.Any(recht => recht.Name.Equals(RechtRolleOfflineNichtErlaubt)))
                        {
                            return null;
                        }
                    }
                }

                return _kennung;
            }
            catch (Exception ex) 
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }

        }



        /// <summary>
        /// Liefert alle Rollen
        /// </summary>
        /// <returns>Liste der Rollen</returns>
        public List<IBT_Rolle> HoleAlleRollen()
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.HoleAlleRollen();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert alle WergibtFrei-Datensätze
        /// </summary>
        /// <returns>Liste der Werbtfrei-Datensätze</returns>
        public List<IBT_WergibtFrei> HoleAlleWergibtFrei()
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.HoleAlleWergibtFrei();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }


        /// <summary>
        /// Liefert alle Tarife
        /// </summary>
        /// <returns>Liste der Tarife</returns>
        public List<IBT_Tarif> HoleAlleTarife()
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.HoleAlleTarife();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert alle Depots
        /// </summary>
        /// <returns>Liste der Depots</returns>
        public List<IBT_Depot> HoleAlleDepots()
        {
            try
            {
                // prüfen ob sie schon im servercache liegen, wenn ja gehtdie abfrage nicht mehr an die DB.
                List<IBT_Depot> _depots = null;

                _depots = BT_BenutzerverwaltungCache.DepotsAusCache();

                if (_depots == null)
                {
                    _depots = this.BenutzerVerwaltungInstanz.HoleAlleDepots();

                    // Falls die Daten gefunden wurden, wird er wird zwischengespeichert
                    if (_depots != null)
                    {
                        BT_BenutzerverwaltungCache.AddDepots(_depots);
                    }
                }

                return _depots;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert alle Standarddepots
        /// </summary>
        /// <returns>Liste der Standarddepots</returns>
        public List<IBT_StandardDepot> HoleAlleStandardDepots()
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.HoleAlleStandardDepots();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Eine Kennung speichern
        /// </summary>
        /// <param name="kennung">Die Kennung</param>
        public void SpeicherKennung(IBT_Kennung kennung)
        {
            try
            {
                this.BenutzerVerwaltungInstanz.SpeicherKennung(kennung);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }


        /// <summary>
        /// Agenturnummer speichern
        /// </summary>
        /// <param name="agenturnummer">Die Agenturnummer</param>
        public void SpeicherAgenturnummer(IBT_Agenturnummer agenturnummer)
        {
            try
            {
                this.BenutzerVerwaltungInstanz.SpeicherAgenturnummer(agenturnummer);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }



        /// <summary>
        /// Liefert eine Liste der WergibtFrei-Datensätze anhand einer Rechte-ID.
        /// </summary>
        /// <param name="rechtId">Die ID des Rechts</param>
        /// <returns>Liste von WergibtFrei-Datensätzen</returns>
        public List<IBT_WergibtFrei> WerGibtFrei(int? rechtId)
        {
            try
            {
                return this.BenutzerVerwaltungInstanz.WerGibtFrei(rechtId);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }





        #endregion

		#endregion


        #region Hilfsmethoden

        /// <summary>
        /// Initialisiert die Benutzerverwaltung
        /// </summary>
        /// <returns>Die vollständig initialisierte Benutzerverwaltung</returns>
        private IBT_Benutzerverwaltung InitialisiereBenutzerverwaltung()
        {
            try
            {
                IBT_Benutzerverwaltung benutzerVerwaltung = null;

                // Einsprungspunkt festlegen, auf Datenbankart achten
                var dbKonfig = (BT_DBKonfiguration)BT_Konfiguration.GetKonfiguration("DB_Konfiguration");

                if (dbKonfig != null)
                {
                    switch (dbKonfig.DB_Konfig.DatenbankTyp)
                    {
                        case BT_DbConnectionFactory.VerbindungsArt.SQLServer:
                            Log4BT.Debug(BT_LogBereich.Benutzerverwaltung, "Datenbanktyp: " + BT_DbConnectionFactory.VerbindungsArt.SQLServer.ToString());
                            benutzerVerwaltung = new BT_BenutzerverwaltungSqlServer();
                            break;
                        case BT_DbConnectionFactory.VerbindungsArt.SqlCE:
                            Log4BT.Debug(BT_LogBereich.Benutzerverwaltung, "Datenbanktyp: " + BT_DbConnectionFactory.VerbindungsArt.SqlCE.ToString());
                            benutzerVerwaltung = new BT_BenutzerverwaltungSqlCE();
                            break;
                        default:
                            throw new NotImplementedException("Dieser Datenbanktyp wird nicht unterstützt!");
                    }
                }

                return benutzerVerwaltung;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Benutzerverwaltung, ex, "Fehler " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        #endregion


        #region IBT_Benutzerverwaltung Member

        public string SmtpServerAusConfig
        {
            get
            {
                BT_BnvKonfiguration bnvKonfig = BT_Konfiguration.GetKonfiguration("BnvKonfiguration") as BT_BnvKonfiguration;

                if (bnvKonfig != null && bnvKonfig.BnvSmtpServer.Length > 0)
                {
                    return bnvKonfig.BnvSmtpServer;
                }

                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.KonfigurationKeoenneNichtGelesenWerden,
                    string.Format("{0} {1}", "Die Konfiguration konnte nicht gelesen werden.", "BnvSmtpServer konnte nicht automatisch gelesen werden.")));
            }
        }

        #endregion

        public void Dispose()
        {
        }

        #region ZeBRA

        /// <summary>
        /// Holt eine ZeBRA-Session und legt Session, Benutzer und System im Zustand ab
        /// </summary>
        /// <param name="_uid">Die ZeBRA-Benutzer-Id</param>
        /// <param name="_sysid">Die System-Id</param>
        /// <param name="_ticket">Das ZeBRA-Ticket</param>
        protected static void konfiguriereZebra(string _uid, string _sysid, string _ticket)
        {
            string sessionId;
            IBT_ZebraServices zebraService = BT_ZebraServicesFactory.Erzeuge();

            try
            {
                sessionId = zebraService.holeZebraSessionId(_uid, _sysid, _ticket);
            }
            catch (BT_Exception ex)
            {
                Console.WriteLine("Fehler: " + ex.Message);
                return;
            }

            ZustandsbehaftungEntities entities = new BT_ZustandsbehaftungDataProvider().MapperEntities;
            ObjectParameter guidParameter;

            using (TransactionScope scope = new TransactionScope())
            {
                guidParameter = new ObjectParameter("Guid", typeof(Guid));
                entities.ErzeugeGuid(guidParameter);
                scope.Complete();
            }

            Guid id = Guid.Parse(guidParameter.Value.ToString());
            OperationContext.Current.IncomingMessageProperties.Add("Id", id);

            ObjectParameter zeitstempel = new ObjectParameter("Zeitstempel", typeof(string));

            using (TransactionScope scope = new TransactionScope())
            {
                entities.BefuelleZustandCalneDexMitPruefung(id, "ZeBRASessionId", sessionId, zeitstempel);
                entities.BefuelleZustandCalneDexMitPruefung(id, "UserId", "<UserId>" + _uid + "</UserId>", zeitstempel);
                entities.BefuelleZustandCalneDexMitPruefung(id, "SystemId", "<SystemId>" + _sysid + "</SystemId>", zeitstempel);
                scope.Complete();
            }
        }

        /// <summary>
        /// Holt ein ZeBRA-Ticket
        /// </summary>
        /// <param name="_uid">Die ZeBRA-Benutzer-Id</param>
        /// <returns>Das Ticket oder ein Leerstring</returns>
        protected static string zebraTicketHolen(string _uid)
        {
            string ticket = "";

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(System.Configuration.ConfigurationManager.AppSettings["ZebraServerUrl"] + "/zebra_app/zss/RequestTicketServlet?SessionUserID=ZEBRA_USER_PLACEHOLDER&SystemID=CALNEDEX-ADMIN&Password=ZEBRA_PASSWORD_PLACEHOLDER"));
                request.Credentials = new NetworkCredential("ZEBRA_USER_PLACEHOLDER", "ZEBRA_PASSWORD_PLACEHOLDER");

                string antwort;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    antwort = reader.ReadToEnd();
                int anfang = antwort.IndexOf("TICKET");
                int ende = antwort.LastIndexOf("TICKET");
                ticket = antwort.Substring(anfang + 7, ende - anfang - 9);
            }
            catch (Exception)
            {
            }

            return ticket;
        }

        #endregion

	}
}
