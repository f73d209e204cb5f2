/*
 * Keeps error message strings in one static list shared by all callers. AddMeldung appends to it,
 * GetMeldungen hands out that same list, and LoescheMeldungen empties it in place, so a list
 * obtained earlier also sees later adds and clears.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.BL.LebenTOP.Hilfsklassen
{
    /// <summary>
    /// A process-wide message list that is created on the first added message. Adding
    /// and clearing are locked; reading is not.
    /// </summary>
    public class Fehlermeldungen
    {
        private static readonly object ThisLock = new object();
        private static Fehlermeldungen _theInstance = null;
        private List<string> Meldungen { get; set; }

        public static void AddMeldung(string meldung)
        {
            lock (ThisLock)
            {
                if (_theInstance == null)
                {
                    _theInstance = new Fehlermeldungen();
                }
                _theInstance.Meldungen.Add(meldung);
            }
        }

        public static List<string> GetMeldungen()
        {
            if (_theInstance == null)
            {
                return new List<string>();
            }
            // Returns the stored list itself rather than a copy. Before the first AddMeldung, a
            // new empty list is returned instead, and that list is not connected to any later
            // messages.
            return _theInstance.Meldungen;
        }

        public static void LoescheMeldungen()
        {
            if (_theInstance == null)
            {
                return;
            }
            lock (ThisLock)
            {
                _theInstance.Meldungen.Clear();
            }
        }

        private Fehlermeldungen()
        {
            Meldungen = new List<string>();
        }
    }
}
