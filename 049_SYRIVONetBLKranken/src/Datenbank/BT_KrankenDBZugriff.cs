/*
 * Base for database readers: stores a connection string and supplies a retry count, a transaction
 * timeout and one lock shared by all derived instances in the process.
 */
using System;
namespace SYRIVO.Net.BL.Kranken.Datenbank
{
    public class BT_KrankenDBZugriff
    {
        protected string Zugriffsinformation
        {
            get
            {
                // Every read passes the stored raw value through
                // EntschluesselePasswortAusConString; the setter stores it unchanged.
                return DB.BT_AllgemeinerDataProvider.EntschluesselePasswortAusConString(m_zugriffsinformation);
            }
            set
            {
                m_zugriffsinformation = value;
            }
        }

        protected int RETRIES = 10;
        protected TimeSpan TIMEOUT = TimeSpan.FromSeconds(60);

        protected static object lockObject = new object();

        string m_zugriffsinformation = string.Empty;

        public BT_KrankenDBZugriff()
        {
        }

        public BT_KrankenDBZugriff(string _zugriffsInformation)
        {
            Initialize(_zugriffsInformation);
        }

        public void Initialize(string _zugriffsInformation)
        {
            Zugriffsinformation = _zugriffsInformation;
        }
    }
}
