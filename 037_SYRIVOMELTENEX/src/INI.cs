using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Text;
using SYRIVO.MELTENEX;

namespace SYRIVO.MELTENEX
{
	/// <summary>
	/// Static configuration loaded from MELTENEX_INI.XML under CommonApplicationData. If the file is not
	/// found, defaults from IniDaten stay in effect and IsLoaded stays false.
	/// </summary>
	public static class INI
	{
		#region Konstanten
		/// <summary>
		/// Fallback pipe count, used when AnzahlPipes in the file lies outside
		/// ANZAHL_PIPES_MIN..ANZAHL_PIPES_MAX.
		/// </summary>
		private const int ANZAHL_PIPES = 4;
		private const int ANZAHL_PIPES_MIN = 1;
		private const int ANZAHL_PIPES_MAX = 256;

		private const string XML_MELTENEX_ROOT = "MELTENEX_INI";
		private const string MELTENEX_INI_FILE_NAME = "MELTENEX_INI.XML";
		private const string MELTENEX_LOGFILE_NAME = "meltenex_log.txt";
        private const string MELTENEX_TESTLOGFILE_NAME = "meltenex_test_log.xml";
        /// <summary>
        /// Same file name as the test log, so Cache and Test logging both write to meltenex_test_log.xml
        /// in the temp folder.
        /// </summary>
        private const string MELTENEX_CACHE_LOGFILE_NAME = "meltenex_test_log.xml";
        private const string DOPE_DEFAULT_PFAD = @"\DOPE-Mobile\";
		private const string APPDATA_NBG_PFAD = "Evrador";
		private const string APPDATA_MELTENEX_PFAD = "MELTENEX_Steuerung";

		private const string FEHLERMELDUNG_INI_DATEI_NICHT_GEFUNDEN = "Die Datei MELTENEX_INI.xml wurde nicht gefunden";

		#endregion

		#region private Variablen

		private static IniDaten m_ini;
		private static string m_logdatei;
		private static FileSystemWatcher m_fileWatcher;
		private static bool m_loaded;
		/// <summary>
		/// Assigned only by the static constructor; if the path cannot be resolved it stays null
		/// and Load fails inside its own catch.
		/// </summary>
		private static readonly string m_s_inifile;

		#endregion

		#region Eigenschaften

		public static string Logdatei
		{
			get { return m_logdatei; }
			set { m_logdatei = value; }
		}

		#endregion

		#region Ini Exception

		public class IniException : System.ApplicationException
		{
			public IniException(string _meldung)
				: base(_meldung)
			{
			}
			public IniException(Exception ex)
				: base(ex.Message ,ex)
			{
			}
			
			public IniException(string _meldung, Exception ex) : base(_meldung, ex)
			{
			}
		}

		#endregion

        #region private Methoden

        /// <summary>
        /// Gets the folder path and combines it with <see cref="INI.MELTENEX_INI_FILE_NAME" /> to a path to the MELTENEX_ini file
        /// </summary>
        /// <exception cref="INI.IniException" />
        /// <returns></returns>
        private static string GetPfadZurIniDatei()
        {
            // Returns the folder with a trailing backslash, e.g.
            // "<CommonAppData>\Evrador\<Version>\MELTENEX_Steuerung\", to which the file name is
            // appended.
            string retValue = string.Empty;        
            try
            {                
                string version = getVersionVonConfigDatei();

                // "C:\ProgramData"
                string commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                
                // "C:\ProgramData\Evrador"
                StringBuilder pfadBuilder = new StringBuilder(commonApplicationData);
                pfadBuilder.Append(@"\");
                pfadBuilder.Append(APPDATA_NBG_PFAD);

                // "C:\ProgramData\Evrador\20.x.x"
                pfadBuilder.Append(@"\");
                pfadBuilder.Append(version);

                // "\ProgramData\Evrador\20.x.x\MELTENEX_Steuerung\meltenex_ini.xml""
                pfadBuilder.Append(@"\");
                pfadBuilder.Append(APPDATA_MELTENEX_PFAD);
                pfadBuilder.Append(@"\");

                retValue = pfadBuilder.ToString();
            }
            catch (Exception ex)
            {
                throw new INI.IniException(FEHLERMELDUNG_INI_DATEI_NICHT_GEFUNDEN, ex);
            }
           
            // Existence is checked outside the try, so this IniException is thrown directly rather
            // than wrapped.
            if (!File.Exists(retValue + MELTENEX_INI_FILE_NAME))
            {
                throw new INI.IniException(FEHLERMELDUNG_INI_DATEI_NICHT_GEFUNDEN);
            }

            return retValue;
        }

        /// <summary>
        /// Itrerates over the SystemInformations of the config file. If Key="Version", it returns the value.
        /// 
        /// MELTENEX_INI makes use of this feature, when it wants to create the path to it's ini-file. E.g. MELTENEX_INI is at: "C:\ProgramData\Evrador\20.0.0\MELTENEX_Steuerung\MELTENEX_INI.xml"
        /// </summary>
        /// <returns>"20.1.x" for example</returns>
        private static string getVersionVonConfigDatei()
        {
            string retValue = string.Empty;
            ConfigReader reader = new ConfigReader();
            
            try
            {
                //
                // Hole Versionsnummer
                //								
                retValue = reader.GetSetting("Version");
            }
            catch (ConfigReader.ConfigReaderException ex)
            {
                // reflect and rethrow
                throw new IniException(ex);
            }

            return retValue;
        }

        /// <summary>
        /// Testet, ob der Pfad, der im meltenex_ini.xml angeben worde auf dem lokalen Rechner
        /// liegt, oder auf einem anderen =
        /// 
        /// Gibt true zrück, wenn es ein Netzwerkpfad ist, andernfalls false
        /// </summary>
        /// <param name="_pfad">Der zu prüfende Pfad</param>
        /// <returns></returns>
        private static bool isNetzwerkPfad(string _pfad)
        {
            // Defaults to true: a path whose root matches no drive, or matches a non-fixed drive,
            // counts as a network path.
            bool retValue = true;
                       
            foreach (DriveInfo driveInfo in System.IO.DriveInfo.GetDrives())
            {
                if (driveInfo.RootDirectory.FullName.ToUpper() == System.IO.Path.GetPathRoot(_pfad).ToUpper())
                {
                    if (driveInfo.DriveType != DriveType.Fixed)
                    {
                        break; ;
                    }

                    retValue = false;
                    break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Evtl veraltete
        /// </summary>
        private static void GenerateDefDBConString()
		{
			string exePfad = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
			// Takes the parent of the exe folder, e.g. "C:\App\bin" gives
			// "C:\App\Global\STTtab\db\meltenex_ddb.sdf". Nothing is set when the exe folder has no
			// backslash beyond position 0.
			int i = exePfad.LastIndexOf(@"\");
			if (i > 0)
			{
				string cepfad = exePfad.Substring(0, i) + @"\Global\STTtab\db\";
                // Writes into m_ini directly, so it must run after m_ini is created and is
                // overwritten by the next Load unless the file leaves the value empty.
                m_ini.MELTENEX_ConnectionString = "Provider=Microsoft.SQLSERVER.CE.OLEDB.3.5;Data Source=" + cepfad + "meltenex_ddb.sdf";
			}
		}

		#endregion

		#region static ctor

		static INI()
		{
			m_ini = new IniDaten();
			m_logdatei = string.Empty;
			m_loaded = false;
			try
			{
				m_s_inifile = GetPfadZurIniDatei() + MELTENEX_INI_FILE_NAME;

				// Called before Load; Load replaces m_ini, which discards this value and
				// regenerates it only when the file has an empty connection string.
				GenerateDefDBConString();

				m_fileWatcher = new System.IO.FileSystemWatcher(Path.GetDirectoryName(m_s_inifile), Path.GetFileName(m_s_inifile));
				m_fileWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite | System.IO.NotifyFilters.LastAccess;
				m_fileWatcher.Changed += OnChanged;

				// Events are enabled only after the first Load, so a change during startup cannot
				// trigger a concurrent reload.
				Load();

				m_fileWatcher.EnableRaisingEvents = true;
			}
			catch (INI.IniException _ex)
			{
				// Only IniException is caught; any other exception here escapes as
				// TypeInitializationException and makes INI unusable for the whole process.
				System.Diagnostics.Trace.WriteLine(_ex.ToString());
			}
		}

		#endregion

		#region Events

		private static void OnChanged(object source, System.IO.FileSystemEventArgs e)
		{
			// Clears the flag while reloading; if Load throws past its own catch, the flag stays
			// false. The event can fire several times for a single save.
			m_loaded = false;
			try
			{
				Load();
				m_loaded = true;
			}
			catch
			{
			}
		}

		#endregion

		#region public Methoden

		/// <summary>
		/// Rereads the file and derives paths. All errors are swallowed, so on failure m_ini keeps
		/// whatever state it reached and m_loaded is not set.
		/// </summary>
		public static void Load()
		{
            FileStream fs = null;
            XmlSerializer serializer;
			try
			{
				fs = new FileStream(m_s_inifile, FileMode.Open, FileAccess.Read);

				// Die Xml-Datei hat als Roottag MELTENEX_INI
				serializer = new XmlSerializer(typeof(IniDaten), new XmlRootAttribute(XML_MELTENEX_ROOT));
				
				// The lock is taken on the old instance while m_ini is replaced, so a second Load
				// locks the new object; readers of the properties never take this lock.
				lock (m_ini)
				{
					m_ini = (IniDaten)serializer.Deserialize(fs);

					// An element that is present but empty yields "", which triggers the default
					// database path; a missing element keeps the IniDaten default "".
					if (m_ini.MELTENEX_ConnectionString == string.Empty)
						GenerateDefDBConString();
			
					if ((m_ini.AnzahlPipes<ANZAHL_PIPES_MIN) || (m_ini.AnzahlPipes>ANZAHL_PIPES_MAX))
						m_ini.AnzahlPipes = ANZAHL_PIPES;
				}
				
				// Anpassung um im Dotnet-Umfeld %TEMP% aufloesen zu können
				// wird für das Logging benutzt, wenn noch kein Logfile vorgegeben wurde, wie etwa
				// trial_test.xml u.ä.
				try
				{
					// Only EventLog, Test and Cache get a log file under %TEMP%; for Datei,
					// Logdatei must be set through the property, otherwise it stays empty.
					if (m_ini.LoggingArt == LogArt.EventLog)
					{
						string eventLogPfad = Path.GetTempPath();
						m_logdatei = eventLogPfad + @"\" + MELTENEX_LOGFILE_NAME;
					}
					else if (m_ini.LoggingArt == LogArt.Test)
					{
						string testLogPfad = Path.GetTempPath();
						m_logdatei = testLogPfad + @"\" + MELTENEX_TESTLOGFILE_NAME;
 					}
					else if (m_ini.LoggingArt == LogArt.Cache)
					{
						string cacheLogPfad = Path.GetTempPath();
						m_logdatei = cacheLogPfad + @"\" + MELTENEX_CACHE_LOGFILE_NAME;
 					}
				}
				catch
				{
				}

				// Den DOPE-Progpfad ermitteln
				try
				{
					if (m_ini.DOPE_PFAD != string.Empty)
					{
						// Uppercased before the substitution, so only the uppercase token "%TEMP%"
						// is replaced; GetTempPath already ends with a backslash.
						m_ini.DOPE_PFAD = m_ini.DOPE_PFAD.ToUpper();
						m_ini.DOPE_PFAD = m_ini.DOPE_PFAD.Replace("%TEMP%", Path.GetTempPath());
						// Guarantees a trailing backslash, since every subpath below is appended
						// by plain string concatenation.
						if (m_ini.DOPE_PFAD.Substring(m_ini.DOPE_PFAD.Length - 1, 1) != @"\")
							m_ini.DOPE_PFAD = m_ini.DOPE_PFAD + @"\";
					}

					// An empty or nonexistent DOPE_PFAD falls back to "<exe folder>\DOPE-Mobile\".
					if (!Directory.Exists(m_ini.DOPE_PFAD))
					{
						string cepfad = Process.GetCurrentProcess().MainModule.FileName;
						cepfad = Path.GetDirectoryName(cepfad);
						
						m_ini.DOPE_PFAD = cepfad + DOPE_DEFAULT_PFAD;
					}

					// DopeUnterPfad, DopeJREUnterPfad and DopeJavaPfad are relative to DOPE_PFAD
					// in the file and become absolute here; running Load on already absolute
					// values would prefix them again.
					m_ini.DopeUnterPfad = m_ini.DOPE_PFAD + m_ini.DopeUnterPfad;

					// Test auf existenz des Programmverzeichnisses
					if (!Directory.Exists(m_ini.DopeUnterPfad))
					{
						// auf der Entwicklungsmaschine sind die DOPE Unterverzeichnisse anders benannt
						m_ini.DopeUnterPfad = m_ini.DOPE_PFAD + @"dope\V3.02.0097.NLVBT\";
					}

					// Wenn eine relativer Pfad (mit Hilfe des DOPE-Basispfades) gefunden
					// wird, zu einem relativen (relativ zum DopeUnterPfad, umwandeln
					if (Directory.Exists(m_ini.DOPE_PFAD + m_ini.DopeJREUnterPfad))
					{
						m_ini.DopeJREUnterPfad = m_ini.DOPE_PFAD + m_ini.DopeJREUnterPfad;
					}
					else
					{
						m_ini.DopeJREUnterPfad = m_ini.DOPE_PFAD + @"DOPE\Java\jre1.5.0_10\";
					}

					if (File.Exists(m_ini.DOPE_PFAD + m_ini.DopeJavaPfad))
					    m_ini.DopeJavaPfad = m_ini.DOPE_PFAD + m_ini.DopeJavaPfad;
                    else
                         m_ini.DopeJavaPfad = m_ini.DOPE_PFAD + @"utils\java_jdk_windows-x86-32\bin\javaw.exe";

					// "." as the server name stands for the local machine.
					if (m_ini.SERVER_Name == string.Empty)
						m_ini.SERVER_Name = ".";
				}
				
				catch
				{
				}

				m_loaded = true;
			}
					
			catch
			{
			}	
			finally
			{
				// The stream is closed here on every path, including when deserialization throws.
				if (fs != null && fs.SafeFileHandle.IsInvalid == false && fs.SafeFileHandle.IsClosed == false)
					fs.Close();
			}
		}

		public static bool IsLoaded()
		{
			return m_loaded;
		}

		#endregion

		#region Properties

		public static bool LogJN
		{
			get { return m_ini.LogJN; }
		}

		public static int Timeout_Dope
		{
			get { return m_ini.Timeout_Dope; }
		}


		/// <summary>
		/// Max Anzahl von Verbindungs-
		/// Versuchen zum Dope-Server
		/// </summary>
		public static int DopeMaxVerbindungsVersuche
		{
			get { return m_ini.DopeMaxVerbindungsVersuche; }
		}

		/// <summary>
		/// Max Zeit in s, die ein
		/// Verbindungsversuch dauern darf, bevor er sich selbst 
		/// terminiert. 
		/// </summary>
		public static int DopeMaxZeitProVerbindungsVersuch
		{
			get { return m_ini.DopeMaxZeitProVerbindungsVersuch; }
		}

		public static String MELTENEX_ConnectionString 
		{ 
			get { return m_ini.MELTENEX_ConnectionString; }
			set { m_ini.MELTENEX_ConnectionString = value; }
		}

		public static String Version
		{
			get { return m_ini.Version; }
		}

		public static String SERVER_Name
		{
			get { return m_ini.SERVER_Name; }
		}

		public static int AnzahlPipes
		{
			get { return m_ini.AnzahlPipes; }
		}

        public static int MaxDopeRequests
        {
            get { return m_ini.MaxDopeRequests; }
        }

		/// <summary>
		/// time2wait in millisec zw. der Ausgabe einzelner Bytes im Outputstream
		/// (StdOut)
		/// </summary>
		public static int DopeTimeToWaitInMs
		{
			get { return m_ini.DopeTimeToWaitInMs; }
		}

		public static string DOPE_PFAD
		{
			get { return m_ini.DOPE_PFAD; }
			set { m_ini.DOPE_PFAD = value; }
		}

		public static string DOPE_PROG_PFAD
		{
			get { return m_ini.DopeUnterPfad; }
			set { m_ini.DopeUnterPfad = value; }
		}

		public static string DOPE_JRE_PFAD
		{
			get { return m_ini.DopeJREUnterPfad; }
			set { m_ini.DopeJREUnterPfad = value; }
		}

		public static string DOPE_JAVA_PFAD
		{
			get { return m_ini.DopeJavaPfad; }
			set { m_ini.DopeJavaPfad = value; }
		}
		
		public static String SERVER_PDF_PFAD
		{
			get { return m_ini.SERVER_PDF_PFAD; }
		}

		public static String SERVER_User_Name
		{
			get { return m_ini.SERVER_User_Name; }
		}

		public static LogArt LoggingArt
		{
			get { return m_ini.LoggingArt; }
		}

		public static bool MailBeiFehler
		{
			get { return m_ini.MailBeiFehler; }
		}

		public static bool IsService
		{
			get { return m_ini.IsService; }
		}

		/// <summary>
		/// Returns null whenever MailBeiFehler is false, even if a Mailing section exists.
		/// </summary>
		public static IniDaten.MailServerDaten MailDaten
		{
			get 
			{
				if (m_ini.MailBeiFehler)
				{
					return m_ini.Mailing;
				}
				else
				{
					return null;
				}
			}
		}

		public static IniDaten.CacheDaten CacheDaten
		{
			get { return m_ini.Cache; }
		}

		#endregion
	}
}
