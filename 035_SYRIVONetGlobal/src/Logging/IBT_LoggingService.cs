/*
 * Logging service that takes IBT_LogDaten records and carries a replaceable
 * IBT_LogServiceKonfiguration.
 */
namespace SYRIVO.Net.Global.Logging
{
    public interface IBT_LoggingService
    {
        void Log (IBT_LogDaten _logDaten);

        IBT_LogServiceKonfiguration Konfiguration { get; set; }
    }
}
