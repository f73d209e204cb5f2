using System.Windows;
using System.Collections.Generic;
namespace SYRIVO.Net.Global.Meldung
{
    /// <summary>
    /// Eventargs zum übermitteln von neu eingetretenen Meldungen
    /// </summary>
    public class BT_MeldungEventArgs : System.EventArgs
    {
        /// <summary>
        /// kapselt die neu eingetretenen Meldungen
        /// </summary>
        private readonly IList<IBT_Meldung> m_Meldungen;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="_meldung">die neu eingetretene Meldung</param>
        public BT_MeldungEventArgs(IBT_Meldung _meldung)
        {
            // Capacity 1 because this overload always holds exactly one message.
            m_Meldungen = new List<IBT_Meldung>(1);
            m_Meldungen.Add(_meldung);
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="_meldung">die neu eingetretenen Meldungen</param>
        public BT_MeldungEventArgs(IList<IBT_Meldung> _meldung)
        {
            // The caller's list is kept, not copied, so later changes to it show through Meldung;
            // a null list stays null.
            m_Meldungen = _meldung;
        }

        /// <summary>
        /// Gibt die eigetretenen neuen Fehlermeldungshinweise zurück.
        /// </summary>
        public IList<IBT_Meldung> Meldung
        {
            get { return m_Meldungen; }
        }
    }
}
