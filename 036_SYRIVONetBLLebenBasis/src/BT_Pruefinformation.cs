using System;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Container für den Prüfungsrückgabeparamter.
    /// </summary>
    public class BT_Pruefinformation
    {
        #region Konstruktor

        /// <summary>
        /// Erstellt eine Instanz.
        /// </summary>
        public BT_Pruefinformation()
        {
        }

        /// <summary>
        /// Erstellt eine Instanz.
        /// </summary>
        /// <param name="_meldung">Meldung der Prüfung.</param>
        /// <param name="_termin">Terminangabe.</param>
        public BT_Pruefinformation(Global.Meldung.IBT_Meldung _meldung, DateTime? _termin)
        {
            // Both values are stored as given; null is allowed for either one.
            Meldung = _meldung;
            Termin = _termin;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Terminangabe.
        /// </summary>
        public DateTime? Termin { get; set; }

        /// <summary>
        /// Meldung der Prüfung.
        /// </summary>
        public Global.Meldung.IBT_Meldung Meldung { get; set; }

        #endregion
    }
}
