using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Rechenweg eines ganzen Angebotes: die Rechenwege aller berechneten Produkte in der Reihenfolge,
    /// in der die Produktrechner gelaufen sind.
    /// </summary>
    public class Gesamtrechenweg
    {
        #region Private Felder

        private readonly List<Rechenweg> produktDokumentationen = new List<Rechenweg>();

        #endregion Private Felder

        #region Eigenschaften

        /// <summary>
        /// Überschrift des Gesamtrechenweges, in der Regel die Angebotsbezeichnung.
        /// </summary>
        public string Bezeichnung { get; set; }

        /// <summary>
        /// Die Rechenwege der einzelnen Produkte.
        /// </summary>
        public ReadOnlyCollection<Rechenweg> ProduktDokumentationen
        {
            get { return produktDokumentationen.AsReadOnly(); }
        }

        #endregion Eigenschaften

        #region Öffentliche Methoden

        /// <summary>
        /// Hängt den Rechenweg eines Produktes an. Ein Produkt ohne Rechenweg (null) wird übergangen.
        /// </summary>
        public void FügeProduktDokumentationHinzu(Rechenweg produktDokumentation)
        {
            if (produktDokumentation != null)
            {
                produktDokumentationen.Add(produktDokumentation);
            }
        }

        /// <summary>
        /// Gibt Überschrift und alle Produktrechenwege, durch Leerzeilen getrennt, als Text aus.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            if (!string.IsNullOrEmpty(Bezeichnung))
            {
                text.AppendLine(Bezeichnung);
                text.AppendLine();
            }
            foreach (Rechenweg dokumentation in produktDokumentationen)
            {
                text.AppendLine(dokumentation.ToString());
            }
            return text.ToString();
        }

        #endregion Öffentliche Methoden
    }
}
