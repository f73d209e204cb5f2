using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.Basis
{
    public interface IBT_BiproWebservice 
    {
        /// <summary>
        /// This takes no arguments and returns nothing, so the implementation fills in the version
        /// information from its own state.
        /// </summary>
        void BestueckeBTVersionsinformationen();
        /// <summary>
        /// The value is a nullable bool, so callers can pass "not set" as well as yes or no.
        /// Implementations have to handle a null value.
        /// </summary>
        void SetBeratungsbogenJN(bool? _wertBool);
        /// <summary>
        /// Liefert die ConsumerID, die den Zugriff auf den Webservice berechtigt
        /// </summary>
        string ConsumerId { get; }
    }    
}
