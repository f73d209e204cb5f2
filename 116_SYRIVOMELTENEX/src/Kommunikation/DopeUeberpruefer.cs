/*
 * Checks a properties file under INI.DOPE_PROG_PFAD against runtime settings. The first
 * connector's pipe name must equal INI.Version, ignoring case and outer whitespace. Its pipe
 * server entry must not contain $USERNAME while INI.IsService is true. Any exception while reading
 * yields false instead of propagating.
 */
using System;
using SYRIVO.MELTENEX.Win32;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public static class DopeUeberpruefer
    {
        /// <summary>
        /// The folder path is concatenated directly, so it needs a trailing backslash.
        /// </summary>
        private static readonly string PROP_DATEI_PFAD = INI.DOPE_PROG_PFAD + @"config\" + "dope.properties";
        private static readonly string PROP_PIPE_SERVER_1 = "dope.client.connector.1.pipes.server";
        private static readonly string PROP_PIPE_SERVER_2 = "dope.client.connector.2.pipes.server";
        private static readonly string PROP_PIPE_NAME_1 = "dope.client.connector.1.pipes.name";
        private static readonly string PROP_PIPE_NAME_2 = "dope.client.connector.2.pipes.name";
        private static readonly string PROP_BENUTZER_PLATZHALTER = "$USERNAME";

        public static bool UeberpruefeDopeProperties()
        {
            bool istKorrekt = true;
            try
            {
                IniFile dope = getDopeProperties();
                // Short-circuit: the server check is skipped when the version check already fails.
                istKorrekt = ueberpruefeVersion(dope) && ueberpruefeServer(dope);
            }
            catch 
            {
                istKorrekt = false;
            }

            return istKorrekt;
        }

        private static bool ueberpruefeServer(IniFile iniFile)
        {
            string pipeServer = iniFile.GetValueFromIni(PROP_PIPE_SERVER_1) ?? "";
            // Upper-casing first lets the uppercase $USERNAME placeholder match entries written in
            // any case.
            pipeServer = pipeServer.ToUpper().Trim();
            if (pipeServer.IndexOf(PROP_BENUTZER_PLATZHALTER) >= 0 && INI.IsService) //DOPE kann nicht als Service laufen
            {
                return false;
            }

            return true;
        }

        private static bool ueberpruefeVersion(IniFile iniFile)
        {
            string pipeName = iniFile.GetValueFromIni(PROP_PIPE_NAME_1) ?? "";
            pipeName = pipeName.ToUpper().Trim();

            string version = INI.Version.ToUpper().Trim();

            // A missing entry becomes an empty string, which matches only an empty version.
            if (pipeName != version) //sind die Versionen ungleich?
            {
                return false;
            }

            return true;
        }

        public static IniFile getDopeProperties()
        {
            IniFile ini = new IniFile(PROP_DATEI_PFAD);
            return ini;
        }
    }
}
