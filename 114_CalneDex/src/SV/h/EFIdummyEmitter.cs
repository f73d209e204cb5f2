using System.Collections.Generic;
using System.Web;
using SYRIVO.Net.BL.Basis;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;




namespace CalneDex.SV.h
{
    /// <summary>
    /// Diese Klasse stellt die Methoden und deren Argumente für das 'Schnittstellenquerverweisscript' zur verfügung
    /// </summary>
    public partial class EFIdummyEmitter
    {
         
        /// <summary>
        /// Assigned nowhere in this class; with partial, other parts may use it.
        /// </summary>
        private bool _val_allDisabled;

        /// <summary>
        /// Default: Enabled 
        ///                                     
        /// true:  aktiviert,
        /// false: deaktiviert,
        /// null: wird nicht evaluiert (z.B. BG-Routinedaten deaktiviert)
        /// Vorgang Reiter 'Prüfung'
        /// </summary>
        public bool? ShowWeiterOhnePruefung(string tab)
        {
            // Always true whatever tab is passed, null included, so the review step can always be
            // skipped; the null outcome in the summary never occurs here.
            return true;
        }

        /// <summary>
        /// true:  sichtbar,
        /// false: unsichtbar,
        /// null:  nicht evaluiert
        /// Vorgang Reiter 'Annahme'
        /// </summary>
        public bool? ShowWeiterOhneBeratungsbogen(string tab)
        {
            // Always true for any tab, so continuing without the consultation form is always
            // offered.
            return true;
        }

        public List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // Each call returns a new list, so callers may change it freely; both steps carry the
            // enum default as their step value.
            return new List<WorkFlowSchrittDaten>()
                {
                    new WorkFlowSchrittDaten {DisplayName = "Schritt 1", IstVoreinstellungsSeite=false, EfiName="EFI Schritt 1", WorkFlowSchritt = default(BT_WorkFlowSchritt)},
                    new WorkFlowSchrittDaten {DisplayName = "Schritt 2 (2 zu 1)", IstVoreinstellungsSeite=false , EfiName="EFI Schritt 2", WorkFlowSchritt = default(BT_WorkFlowSchritt)},
                };
        }

    }
}
