using SYRIVO.Net.DM.Bipro.Datentypen;

namespace ProduktModell.Privat.Allgemein
{
    /// <summary>
    /// Modell für das Angebot
    /// </summary>
    public class Angebot : Allgemeine
    {
        #region Felder

        /// <summary>
        /// Die Zahlungsart
        /// </summary>
        public BT_ST_Zahlungsart? Zahlweg { get; set; }
        #endregion

        /// <summary>
        /// Konstruktor des Angebots
        /// </summary>
        public Angebot()
        {
        }
    }
}
