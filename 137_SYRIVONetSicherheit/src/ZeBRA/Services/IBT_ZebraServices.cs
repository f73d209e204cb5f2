namespace SYRIVO.Net.Sicherheit.ZeBRA.Services
{
    /// <summary>
    /// Zugriff auf den ZeBRA-Anmeldeserver (zentrale Benutzer- und Rechteverwaltung).
    /// </summary>
    public interface IBT_ZebraServices
    {
        /// <summary>
        /// Tauscht ein ZeBRA-Ticket gegen eine ZeBRA-Session-Id.
        /// Kann keine Session geholt werden, wird eine BT_Exception geworfen.
        /// </summary>
        /// <param name="_uid">Die ZeBRA-Benutzer-Id</param>
        /// <param name="_sysid">Die System-Id</param>
        /// <param name="_ticket">Das ZeBRA-Ticket (aus dem RequestTicketServlet)</param>
        /// <returns>Die Session-Id</returns>
        string holeZebraSessionId(string _uid, string _sysid, string _ticket);
    }
}
