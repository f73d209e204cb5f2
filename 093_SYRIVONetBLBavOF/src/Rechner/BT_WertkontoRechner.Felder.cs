using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// Rechenklasse für die Berechnung von Wertkonto, Gehaltsumwandlung und Entgeltumwandlung
    /// </summary>
    public partial class BT_WertkontoRechner : BT_BavOF
    {
        #region Felder

        private BT_JuristischePerson arbeitgeber;
        private BT_Unternehmensdaten unternehmensdaten;
        /// <summary>
        /// The employer advice record uses the time-value account type, while the employee record
        /// at the next field uses the general advice type BT_Beratung.
        /// </summary>
        private BT_BeratungArbeitgeberWertkonto beratungsbogenArbeitgeber;
        private BT_Beratung beratungsbogenArbeitnehmer;

        /// <summary>
        /// Fixed text kept in one constant, so every use in this class shares the same spelling.
        /// </summary>
        private const string SOZIALVERSICHERUNG = "Sozialversicherung";

        /// <summary>
        /// Es besteht keine Möglichkeit in der Softwaere ein zusätzliche Sperre für die direkte Kombination von 
        /// Einmal- und Laufendezahlungen bei Gehaltsumwandlungen auszulösen.
        /// Schalter, um nachträgliche Änderungen schnell umzusetzen.
        /// </summary>
        private const bool KOMBINIERTE_ZAHLWEISEN_SPERREN = false;

        /// <summary>
        /// True, wenn Beitrag zurückgestellt wird. False, wenn laufende Zahlung hochgezählt wird. Null, wenn auf Beginn der Gehaltszahlung gewartet wird.
        /// </summary>
        private bool? einmalbeitragseingabe = null;

        /// <summary>
        /// The list is created with the object, so code in any part of this partial class can add
        /// to it without first checking for null.
        /// </summary>
        private List<int> debugVerlaeufe = new List<int>();

        #endregion
    }
}
