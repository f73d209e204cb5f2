/*
 * Holds the level and area a logging service is set to, plus a read-only type string.
 */
using System;

namespace SYRIVO.Net.Global.Logging
{
    public interface IBT_LogServiceKonfiguration
    {
        BT_LogLevel LogLevel { get; set; }

        BT_LogBereich LogBereich { get; set; }

        String type { get; }
    }
}
