/*
 * Base for the database access classes derived from it. It stores the connection string and
 * returns it through BT_AllgemeinerDataProvider.EntschluesselePasswortAusConString on every read.
 * It also defines the retry count, the transaction timeout and one static lock shared by all
 * subclasses and instances.
 */
using System;
using SYRIVO.Net.DB;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    public class BT_SplittingServiceDBZugriff
	{
		protected string Zugriffsinformation
		{
			get
			{
				return BT_AllgemeinerDataProvider.EntschluesselePasswortAusConString(m_zugriffsinformation);
			}
			set
			{
				m_zugriffsinformation = value;
			}
		} string m_zugriffsinformation = string.Empty;

		protected int RETRIES = 10;
		protected TimeSpan TIMEOUT = TimeSpan.FromSeconds(60);

        public BT_SplittingServiceDBZugriff()
            : this(string.Empty)
        {
        }

        public BT_SplittingServiceDBZugriff(string _zugriffsinformation)
        {
            this.Zugriffsinformation = _zugriffsinformation;
        }

		protected static object lockObject = new object();
    }
}
