namespace SYRIVO.Net.BL.MELTENEX
{
    using SYRIVO.MELTENEX;
    using static SYRIVO.MELTENEX.Enumerationen;
    using SYRIVO.MELTENEX.Kommunikation;
    using System;
    using System.Globalization;

    /// <summary>
    /// Kommuniziert mit der MELTENEX-(ComComponent)
    /// Die Klasse wird im Dienst-Proxy verwendet, um mit der MELTENEX zu kommunizieren<p>
    /// Bekommt der MELTENEX-Dienst ein Dope-Datei übergeben, so ist die Art der Datei (XML_V30, CSV, CEF) unwichtig.
    /// Das Ergebnis des MELTENEX ist von dem eigentlichen Eingabetyp unabhängig.<p>
    /// Die Klase BT_MELTENEXKommunikator ist die Standartausführung zum MELTENEX. Es gibt noch andere Varianten. ZB eine gecachte Version
    /// </summary>
    public class BT_MELTENEXKommunikator
    {
        /// <summary>
        /// EndTag eines Elements vom Typ DruckstueckListe.
        /// </summary>
        private const string EndTagDruckstueckListe = "</DruckstueckListe>";

        /// <summary>
        /// Standardkonstruktor für die <see cref="BT_MELTENEXKommunikator"/>-Klasse
        /// <param name="_komDaten">Kommunikationsdaten zum meltenex</param>
        /// </summary>
        public BT_MELTENEXKommunikator(BT_MELTENEXKommuinikatorDatenBasis _komDaten)
        {
            if (_komDaten == null)
                throw new ArgumentNullException("_komDaten");

            this.KomDaten = _komDaten;
        }

        /// <summary>
        /// Ruft die Kommunikationdaten ab.
        /// </summary>
        /// <value>Die Komunikationsdaten mit dem Set wird die Kommunikation geändert.</value>
        public BT_MELTENEXKommuinikatorDatenBasis KomDaten { get; private set; }

        /// <summary>
        /// Greift auf ein IAVB-Objekt zu und kommuiziert mit diesem.
        /// Im Prinzip ist die Klasse dazu gedacht, die interne Kommunikation in Richtung meltenex zu übernehmen, damit ein Dienst wie V30, V40 nichts von der Art des meltenex-Zugriffs (direkt oder über Named Pipes) zu wissen braucht.
        /// </summary>
        /// <param name="_initClass">Init_Class die an meltenex geschickt wird.</param>
        /// <returns>Antwort des meltenex</returns>
        public virtual Init_Ergebnis SprichMitMELTENEX(InitClass _initClass)
        {
            if (_initClass == null)
                throw new ArgumentNullException("_initClass");

            // The web-service variant takes priority over the pipe path, although it also derives
            // from the service type.
            if (this.KomDaten is BT_MELTENEXKommunikatorDatenWebService)
            {
                return this.sprichMitMeltenexWebservice(_initClass);
            }

            var pipeName = this.buildPipeName();
            var serverName = this.buildServerName();

            // Authentication runs before the pipe is opened, so the ipc$ session exists for the
            // connect.
            if (this.KomDaten is BT_MELTENEXKommunikatorDatenServiceWithAuthentication)
            {
                this.logOn();
            }

            MELTENEXClient meltenexClient = new MELTENEXClient(serverName, pipeName);
            var xmlStr = _initClass.ToXMLString();

            var ergebnis = string.Empty;
            if (meltenexClient.VerbindeDich())
            {
                ergebnis = meltenexClient.Sende(xmlStr, true);
            }
            else
            {
                // No retry: an unreachable engine fails the call at once.
                throw new BT_MELTENEXKommunikatorException(string.Format(CultureInfo.CurrentCulture, Strings.Exception_MELTENEXServerNichtErreichbar, serverName, pipeName));
            }

            if (string.IsNullOrEmpty(ergebnis))
            {
                throw new BT_MELTENEXKommunikatorException(Strings.Exception_UnbekannterFehler);
            }

            Init_Ergebnis lRetErgebnis = null;

            try
            {
                getErgebnisVonMeltenexAntwort(_initClass, ref ergebnis, ref lRetErgebnis);
            }
            catch (Exception e)
            {
                // Only the first 255 characters of the reply go into the message to keep it
                // bounded.
                throw new BT_MELTENEXKommunikatorException(string.Format(CultureInfo.CurrentCulture, Strings.Exception_MELTENEXAntwortUngueltig, ergebnis.Substring(0, Math.Min(255, ergebnis.Length))), e);
            }

            return lRetErgebnis;


         
        }

        private static void getErgebnisVonMeltenexAntwort(InitClass _initClass, ref string antwort, ref Init_Ergebnis ergebnis)
        {
            // Only XML_P replies are trimmed to the print-piece list; all others are parsed whole.
            if (_initClass.xmlart != XMLWer.XML_P)
            {
                ergebnis = Init_Ergebnis.FromXMLString(antwort);
                return;
            }
            
            try
            {
                ergebnis = new Init_Ergebnis();
                // If the end tag is missing, IndexOf gives -1 and the cut keeps the first 18
                // characters, which then fails to parse.
                antwort = antwort.Substring(0, antwort.IndexOf(EndTagDruckstueckListe) + EndTagDruckstueckListe.Length);
                var dl = DruckstueckListe.FromXMLString(antwort);
                ergebnis.DruckstueckeListe = new System.Collections.Generic.List<DruckstueckListe>();
                ergebnis.DruckstueckeListe.Add(dl);

            }
            catch (Exception ex)
            {
                // Rethrows the inner cause so the caller sees the real parse error, at the cost of
                // its stack trace.
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
        }

        private Init_Ergebnis sprichMitMeltenexWebservice(InitClass _initClass)
        {
            if (this.KomDaten is BT_MELTENEXKommunikatorDatenWebService)
            {
                var wsKomDaten = this.KomDaten as BT_MELTENEXKommunikatorDatenWebService;
                // The URL is built from server name and version with the template of the appSetting
                // MELTENEXWebServiceUrl ({0} server name, {1} version), e.g.
                // "http://{0}/meltenex/{1}/EVNENEX_WebService.asmx".
                var adressVorlage = System.Configuration.ConfigurationManager.AppSettings["MELTENEXWebServiceUrl"];
                if (string.IsNullOrEmpty(adressVorlage))
                    throw new BT_MELTENEXKommunikatorException("Die Einstellung MELTENEXWebServiceUrl (appSettings) fehlt.");
                var adresseDesDienstes = string.Format(adressVorlage, wsKomDaten.ServerName, wsKomDaten.Version);
                var wsClient = new Webservice.MeltenexWebServiceClient(adresseDesDienstes);
                
                var xmlStr = _initClass.ToXMLString();

                var ergebnis = wsClient.GetAvbs(xmlStr);

                Init_Ergebnis lRetErgebnis = null;
                
                try
                {
                    lRetErgebnis = Init_Ergebnis.FromXMLString(ergebnis);
                }
                catch (Exception e)
                {
                    throw new BT_MELTENEXKommunikatorException(string.Format(CultureInfo.CurrentCulture, Strings.Exception_MELTENEXAntwortUngueltig, ergebnis), e);
                }

                return lRetErgebnis;
            }
            else
            {
                throw new BT_MELTENEXKommunikatorException("KommunikationsDaten sind nicht vom Typ BT_MELTENEXKommunikatorDatenWebService");
            }
        }

        /// <summary>
        /// Opens a session to the server's ipc$ share with the configured credentials so pipe
        /// access is authorised; failures are ignored and show up later as a failed connect.
        /// </summary>
        private void logOn()
        {
            try
            {
                aejw.Network.NetworkDrive networkDrive = new aejw.Network.NetworkDrive();
                networkDrive.LocalDrive = string.Empty;
                networkDrive.ShareName = string.Format("\\\\{0}\\ipc$", (this.KomDaten as BT_MELTENEXKommunikatorDatenServiceWithAuthentication).ServerName);

                networkDrive.MapDrive((this.KomDaten as BT_MELTENEXKommunikatorDatenServiceWithAuthentication).UserName, (this.KomDaten as BT_MELTENEXKommunikatorDatenServiceWithAuthentication).Password);
            }
            catch (Exception)
            {
                // Exception ignorieren da es einfach zu Fehlschlägen kommen kann
            }
        }

        /// <summary>
        /// Non-service data means the engine runs locally.
        /// </summary>
        private string buildServerName()
        {
            if (!(this.KomDaten is BT_MELTENEXKommunikatorDatenService))
                return Strings.MELTENEX_ServerLocalhost;
            return (this.KomDaten as BT_MELTENEXKommunikatorDatenService).ServerName;
        }

        private string buildPipeName()
        {
            var version = string.Empty;

            try
            {
                version = this.KomDaten.Version;
            }
            catch (Exception e)
            {
                throw new BT_MELTENEXKommunikatorException(Strings.Exception_VersionNichtErkennbar, e);
            }

            var benutzerName = string.Empty;
            if (this.KomDaten is BT_MELTENEXKommunikatorDatenEngine)
            {
                benutzerName = ((BT_MELTENEXKommunikatorDatenEngine)this.KomDaten).BenutzerName;
            }

            // The pipe name depends on version, service mode, server and, for engine data, the
            // user name, so both sides must agree on all four.
            PipeNameBuilder pnb = new PipeNameBuilder(version)
                {
                    IsService = this.KomDaten is BT_MELTENEXKommunikatorDatenService,
                    Server =
                        this.buildServerName(),
                    User = benutzerName
                };
            return pnb.BuildPipeName(PipeNameBuilder.PipeKunde.MELTENEXClient);
        }
    }

    /// <summary>
    /// Spezial-Exception für den <see cref="BT_MELTENEXKommunikator"/>.
    /// </summary>
    [Serializable]
    public class BT_MELTENEXKommunikatorException : Exception
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_MELTENEXKommunikatorException"/> Klasse.
        /// </summary>
        /// <param name="_message">Fehlermeldung</param>
        public BT_MELTENEXKommunikatorException(string _message)
            : base(_message)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_MELTENEXKommunikatorException"/> Klasse.
        /// </summary>
        /// <param name="_message">Fehlermeldung</param>
        /// <param name="_ex">Innerexception, die zumm Werfen der <see cref="BT_MELTENEXKommunikatorException"/> geführt hat.</param>
        public BT_MELTENEXKommunikatorException(string _message, Exception _ex)
            : base(_message, _ex)
        {
        }
    }

    /// <summary>
    /// Base for connection data; the concrete type selects pipe, authenticated pipe or web service.
    /// </summary>
    public abstract class BT_MELTENEXKommuinikatorDatenBasis
    {
        public string Version { get; set; }
    }

    public class BT_MELTENEXKommunikatorDatenEngine : BT_MELTENEXKommuinikatorDatenBasis
    {
        public string BenutzerName { get; set; }
    }

    public class BT_MELTENEXKommunikatorDatenService : BT_MELTENEXKommuinikatorDatenBasis
    {
        public string ServerName { get; set; }
    }

    public class BT_MELTENEXKommunikatorDatenServiceWithAuthentication : BT_MELTENEXKommunikatorDatenService
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }

    public class BT_MELTENEXKommunikatorDatenWebService : BT_MELTENEXKommunikatorDatenService
    {
    }
}
