using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Dokumentiert den Rechenweg eines Produktes: die Folge der Zwischenergebnisse in der Reihenfolge,
    /// in der sie ermittelt wurden. Jeder Rechenschritt wird als Kopie abgelegt und fortlaufend
    /// nummeriert, so dass spätere Änderungen am Zwischenergebnis des Rechners den Rechenweg nicht
    /// verändern.
    /// </summary>
    public class Rechenweg
    {
        #region Private Felder

        private readonly List<Zwischenergebnis> rechenschritte = new List<Zwischenergebnis>();

        #endregion Private Felder

        #region Eigenschaften

        /// <summary>
        /// Überschrift des Rechenweges, in der Regel die Bezeichnung des Produktes.
        /// </summary>
        public string Bezeichnung { get; set; }

        /// <summary>
        /// Die bisher aufgenommenen Rechenschritte in ihrer Reihenfolge.
        /// </summary>
        public ReadOnlyCollection<Zwischenergebnis> Rechenschritte
        {
            get { return rechenschritte.AsReadOnly(); }
        }

        /// <summary>
        /// Ergebnis des zuletzt aufgenommenen Rechenschrittes; 0, solange kein Schritt vorhanden ist.
        /// </summary>
        public decimal Endergebnis
        {
            get { return rechenschritte.Count == 0 ? 0 : rechenschritte[rechenschritte.Count - 1].Ergebnis; }
        }

        #endregion Eigenschaften

        #region Öffentliche Methoden

        /// <summary>
        /// Nimmt eine Kopie des Zwischenergebnisses als nächsten Rechenschritt auf und vergibt die
        /// laufende Nummer (beginnend bei 1).
        /// </summary>
        public void FügeRechenschrittHinzu(Zwischenergebnis zwischenergebnis)
        {
            Zwischenergebnis kopie = zwischenergebnis.ErstelleKopie();
            kopie.Reihenfolge = rechenschritte.Count + 1;
            rechenschritte.Add(kopie);
        }

        /// <summary>
        /// Übernimmt alle Rechenschritte eines anderen Rechenweges in dessen Reihenfolge; sie werden
        /// in diesem Rechenweg fortlaufend weiter nummeriert.
        /// </summary>
        public void FügeAlleRechenschritteHinzu(Rechenweg rechenweg)
        {
            if (rechenweg == null)
            {
                throw new ArgumentNullException(nameof(rechenweg));
            }
            foreach (Zwischenergebnis schritt in rechenweg.rechenschritte)
            {
                FügeRechenschrittHinzu(schritt);
            }
        }

        /// <summary>
        /// Gibt den Rechenweg als Text aus: die Bezeichnung als Überschrift, danach je Rechenschritt eine Zeile.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            if (!string.IsNullOrEmpty(Bezeichnung))
            {
                text.AppendLine(Bezeichnung);
            }
            foreach (Zwischenergebnis schritt in rechenschritte)
            {
                text.AppendLine(schritt.ToString());
            }
            return text.ToString();
        }

        #endregion Öffentliche Methoden
    }
}
