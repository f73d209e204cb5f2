/*
 * One logged error: when it happened, on which server, for which user, its message, stack trace,
 * type and related BIPRO_XML text, with no links to other entities.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System;
    
    public partial class EXCEPTION_LOG
    {
        public int ID { get; set; }
        public System.DateTime ERSTELLUNGZEITPUNKT { get; set; }
        public string BENUTZER { get; set; }
        public string SERVER { get; set; }
        public string FEHLERMELDUNG { get; set; }
        public string STACKTRACE { get; set; }
        public string BIPRO_XML { get; set; }
        public string FEHLERTYP { get; set; }
    }
}
