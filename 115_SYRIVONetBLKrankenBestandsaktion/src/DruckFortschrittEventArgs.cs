using System;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Argumente für den Event <see cref="IBestandsAktionKranken">DruckFortschritt</see>.
    /// </summary>
    public class DruckFortschrittEventArgs : EventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DruckFortschrittEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="anzahlVerarbeiteterKunden">Die Anzahl der verarbeiteten Kunden.</param>
        /// <param name="anzahlKunden">Die Anzahl der Kunden insgesamt.</param>
        /// <param name="infoText">Der Infotext.</param>
        /// <param name="status">Der Status.</param>
        public DruckFortschrittEventArgs(
            int anzahlVerarbeiteterKunden, int anzahlKunden, string infoText, IBT_Meldung status)
        {
            // The values are stored unchecked; the processed count may be anything relative to the
            // total, and infoText and status may be null.
            AnzahlVerarbeiteterKunden = anzahlVerarbeiteterKunden;
            AnzahlKunden = anzahlKunden;
            InfoText = infoText;
            Status = status;
        }

        /// <summary>
        /// Ruft die Anzahl der verarbeiteten Kunden ab.
        /// </summary>
        public int AnzahlVerarbeiteterKunden
        {
            get;
            private set;
        }

        /// <summary>
        /// Ruft die Anzahl der Kunden insgesamt ab.
        /// </summary>
        public int AnzahlKunden
        {
            get;
            private set;
        }

        /// <summary>
        /// Ruft den Infotext ab.
        /// </summary>
        public string InfoText
        {
            get;
            private set;
        }

        /// <summary>
        /// Ruft den Status ab.
        /// </summary>
        public IBT_Meldung Status
        {
            get;
            private set;
        }
    }
}
