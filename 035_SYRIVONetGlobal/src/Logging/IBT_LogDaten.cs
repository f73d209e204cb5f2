/*
 * Shape of one log record: time, machine, application and level are read-only, area and entries
 * can be replaced, and ToXml returns the record as a string.
 */
using System;

namespace SYRIVO.Net.Global.Logging
{
    public interface IBT_LogDaten
    {
        DateTime Zeitpunkt { get; }

        BT_LogBereich LogBereich { get; set; }

        String MaschinenName { get; }

        BT_LogLevel LogLevel { get; }

        BT_LogEintraege LogEintraege { get; set; }

        String Applikation { get; }

        String ToXml ();
    }
}
