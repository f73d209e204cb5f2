namespace SYRIVO.Net.Sicherheit.ZeBRA.Services
{
    using System;
    using System.IO;
    using System.Net;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// HTTP-Zugriff auf die Servlets des ZeBRA-Servers. Die Antworten tragen den Wert zwischen
    /// gleichnamigen Markierungen, z.B. &lt;SESSIONID&gt;wert&lt;/SESSIONID&gt; (wie beim TICKET des
    /// RequestTicketServlet).
    /// </summary>
    public class BT_ZebraServices : IBT_ZebraServices
    {
        private const string SessionServlet = "/zebra_app/zss/RequestSessionServlet";
        private const string SessionMarke = "SESSIONID";

        private readonly string m_ServerUrl;

        /// <summary>
        /// Richtet den Zugriff ein.
        /// </summary>
        /// <param name="_serverUrl">Basisadresse des ZeBRA-Servers (Einstellung ZebraServerUrl)</param>
        public BT_ZebraServices(string _serverUrl)
        {
            m_ServerUrl = _serverUrl;
        }

        /// <summary>
        /// Holt mit Benutzer-Id, System-Id und Ticket eine Session-Id vom ZeBRA-Server.
        /// </summary>
        public string holeZebraSessionId(string _uid, string _sysid, string _ticket)
        {
            if (string.IsNullOrEmpty(m_ServerUrl))
                throw Fehler("Die Adresse des ZeBRA-Servers (ZebraServerUrl) ist nicht konfiguriert.", null);

            string adresse = m_ServerUrl.TrimEnd('/') + SessionServlet
                + "?SessionUserID=" + Uri.EscapeDataString(_uid ?? string.Empty)
                + "&SystemID=" + Uri.EscapeDataString(_sysid ?? string.Empty)
                + "&Ticket=" + Uri.EscapeDataString(_ticket ?? string.Empty);

            string antwort;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(adresse));
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    antwort = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                throw Fehler("Der ZeBRA-Server konnte nicht erreicht werden: " + ex.Message, ex);
            }

            string sessionId = LeseWert(antwort, SessionMarke);
            if (string.IsNullOrEmpty(sessionId))
                throw Fehler("Der ZeBRA-Server hat keine Session-Id geliefert.", null);

            return sessionId;
        }

        /// <summary>
        /// Liest den Text zwischen &lt;marke&gt; und &lt;/marke&gt;; null, wenn die Markierung fehlt.
        /// </summary>
        public static string LeseWert(string _antwort, string _marke)
        {
            if (string.IsNullOrEmpty(_antwort))
                return null;

            string anfangMarke = "<" + _marke + ">";
            string endeMarke = "</" + _marke + ">";
            int anfang = _antwort.IndexOf(anfangMarke, StringComparison.Ordinal);
            if (anfang < 0)
                return null;
            anfang += anfangMarke.Length;
            int ende = _antwort.IndexOf(endeMarke, anfang, StringComparison.Ordinal);
            if (ende < 0)
                return null;

            return _antwort.Substring(anfang, ende - anfang).Trim();
        }

        private static BT_Exception Fehler(string _text, Exception _innere)
        {
            IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _text);
            return _innere == null ? new BT_Exception(meldung) : new BT_Exception(meldung, _innere);
        }
    }
}
