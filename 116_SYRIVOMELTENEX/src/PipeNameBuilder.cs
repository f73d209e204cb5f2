using System;
using System.Windows.Forms;

namespace SYRIVO.MELTENEX
{
    /// <summary>
    /// basic class for the use of anonymous pipes between theMELTENEX applications
    /// </summary>
    [Serializable]
    public class PipeNameBuilder
    {
        /// <summary>
        /// Numbering starts at 1, so MELTENEXClient is 1, Dope is 2 and MELTENEXServer is 3.
        /// </summary>
        public enum PipeKunde
        {
            MELTENEXClient = 1,
            Dope,
            MELTENEXServer
        }

        #region privates
        private string m_User = string.Empty;
        private string m_Server = ".";
        private string m_Version = string.Empty;
        private bool m_isService;
        /// <summary>
        /// Stands in for the user part of every pipe name when IsService is set, so all users share
        /// one service pipe per version.
        /// </summary>
        private const string SERVICEPIPEPART = "#KomService#";
        #endregion


        /// <summary>
        /// Konstruiert PipeNameBuilder Objekt mit der aktuellen Windows Benutzerkennung
        /// </summary>
        /// <param name="_version"></param>
        public PipeNameBuilder(string _version)
        {
            m_Server = ".";
            // Fills in the logged-on Windows user, so two users on one machine get different pipe
            // names.
            m_User = SystemInformation.UserName;
            m_Version = _version;
        }

        /// <summary>
        /// Konstruiert PipeNameBuilder Objekt für einen bestimmten Benutzer
        /// </summary>
        /// <param name="_user">Kennung des Windows Benutzer</param>
        /// <param name="_version"></param>
        public PipeNameBuilder(string _user, string _version)
        {
            m_Server = ".";
            m_User = _user;
            m_Version = _version;
        }

        #region properties

        /// <summary>
        /// Benutzername um Pipen zu Benutzern zu erhalten
        /// </summary>
        public string User
        {
            get { return m_User; }
            set { m_User = value; }
        }

        /// <summary>
        /// Serverbezeichnung um Pipen auf einem bestimmten Server zu erhalten
        /// </summary>
        public string Server
        {
            get { return m_Server; }
            set { m_Server = value; }
        }

        /// <summary>
        /// VersionMELTENEX um Pipen zu unterscheiden
        /// </summary>
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// true falls als dem serveice
        /// </summary>
        public bool IsService
        {
            get { return m_isService; }
            set { m_isService = value; }
        }
        #endregion

        #region methods

        /// <summary>
        /// Methode bestimmt die eigentlichen Pipenamen
        /// </summary>
        /// <param name="_kunde">Kunde der Pipepartnerseite MELTENEX oder Dope</param>
        /// <returns>Gibt Namen der Pipe zurück </returns>
        public string BuildPipeName(PipeKunde _kunde)
        {
            // Stays empty only if the enum value matches none of the branches; every known value
            // either returns a name or throws.
            string erg = string.Empty;

            if (_kunde == PipeKunde.MELTENEXClient)
            {
                // The client side also needs a server name; the user may be empty only in service
                // mode.
                if ((m_User == string.Empty && !this.m_isService) || m_Server == string.Empty || m_Version == string.Empty)
                    throw new ArgumentException("Nicht alle Daten zur Kommunikation mit dem PipeClient belegt. Prüfen Sie Version und Servername.");
                // Example: user "mm", version "5.1" gives "MELTENEX_mm_5.1"; in service mode it gives
                // "MELTENEX_#KomService#_5.1".
                if (this.m_isService)
                    erg = "MELTENEX_" + SERVICEPIPEPART + "_" + m_Version;
                else
                    erg = "MELTENEX_" + m_User + "_" + m_Version;
            }

           

            else if (_kunde == PipeKunde.MELTENEXServer)
            {
                // Unlike the client branch, the server name is not checked here.
                if ((m_User == string.Empty && !this.m_isService) || m_Version == string.Empty)
                    throw new ArgumentException(string.Format("{0} Version: <{1}>, User: <{2}>",
                                                              "Nicht alle Daten belegt", m_Version, this.m_User));
                if (this.m_isService)
                    erg = "MELTENEX_" + SERVICEPIPEPART + "_" + m_Version;
                else
                    erg = "MELTENEX_" + m_User + "_" + m_Version;
                
            }

            else if (_kunde == PipeKunde.Dope)
            {
                // Uses IsNullOrWhiteSpace, so null or blank values are rejected too, unlike the
                // plain empty-string checks above.
                if ((string.IsNullOrWhiteSpace(m_User) && !this.m_isService) || string.IsNullOrWhiteSpace(m_Version))
                {
                    string errorString = "Nicht alle Daten zur Kommunikation mit Dope belegt. ";
                    errorString += this.m_isService
                                       ? "Service benötigt Version"
                                       : "Enging benötigt User und Version";

                    throw new ArgumentException(errorString);
                }
                // Backslash-separated, e.g. user "mm", version "5.1" gives "dope\mm\5.1".
                if (this.m_isService)
                    erg = @"dope\" + SERVICEPIPEPART + @"\" + m_Version;
                else
                    erg = @"dope\" + m_User + @"\" + m_Version;
            }

            return erg;
        }


        #endregion

    }
}
