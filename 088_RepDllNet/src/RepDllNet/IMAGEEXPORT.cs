namespace RepDllNet
{
	public class IMAGEEXPORT
	{
        /// <summary>
        /// Name used for the export target.
        /// </summary>
        public string ExportFile;           // der Dateiname bzw. sonstiger Name

        public string CurExportFile;        // der aktuell benutzte Filename

        public bool Logging;                // Export logging

        public string LogFile;              // Logdateiname bei Logging=true

        public int Err;

        /// <summary>
        /// Export function that is called.
        /// </summary>
        public imageexportfunc func;        // Adresspointer auf Export

        public IMAGEEXPORT()
        {
        }
	}
}
