namespace SYRIVO.Net.SG { public enum Enum_fd_tabAdditionalUsageMode { EDITOR_FORMULARMODUS } }
namespace CalneDex.AgenturWS { public class VermittlerAuswahlType{} }
