using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.BasisOF.Bildschirmausgabe
{
    /// <summary>
    /// Setzt Formatierung und Umbruch für alle Wörter bzw. Wortgruppen eines Ausgabeobjekts.
    /// </summary>
    public static class BT_AusgabeObjektErweiterungen
    {
        /// <summary>
        /// Setzt den Umbruch für alle Wortgruppen der Zeile.
        /// </summary>
        public static void SetUmbruch(this BT_Zeile _zeile, bool _umbruch)
        {
            foreach (BT_Wortgruppe wortgruppe in _zeile.WortgruppenListe)
                wortgruppe.Umbruch = _umbruch;
        }

        /// <summary>
        /// Fügt allen Wörtern der Zeile die Formatierung hinzu (bestehende Formatierungen bleiben).
        /// </summary>
        public static void AddFormatierung(this BT_Zeile _zeile, Formatierung _formatierung)
        {
            foreach (BT_Wortgruppe wortgruppe in _zeile.WortgruppenListe)
                wortgruppe.AddFormatierung(_formatierung);
        }

        /// <summary>
        /// Fügt allen Wörtern der Wortgruppe die Formatierung hinzu (bestehende Formatierungen bleiben).
        /// </summary>
        public static void AddFormatierung(this BT_Wortgruppe _wortgruppe, Formatierung _formatierung)
        {
            foreach (BT_Wort wort in _wortgruppe.WortListe)
                wort.Formatierung = wort.Formatierung.HasValue ? wort.Formatierung.Value | _formatierung : _formatierung;
        }

        /// <summary>
        /// Entfernt die Formatierung aller Wörter des Ausgabeobjekts (Zeile, Wortgruppe oder Wort).
        /// </summary>
        public static void ResetFormatierung(this BT_AusgabeObjekt _ausgabeObjekt)
        {
            foreach (BT_Wort wort in Woerter(_ausgabeObjekt))
                wort.Formatierung = null;
        }

        private static IEnumerable<BT_Wort> Woerter(BT_AusgabeObjekt _ausgabeObjekt)
        {
            BT_Wort wort = _ausgabeObjekt as BT_Wort;
            if (wort != null)
                return new[] { wort };

            BT_Wortgruppe wortgruppe = _ausgabeObjekt as BT_Wortgruppe;
            if (wortgruppe != null)
                return wortgruppe.WortListe;

            BT_Zeile zeile = _ausgabeObjekt as BT_Zeile;
            if (zeile != null)
                return zeile.WortgruppenListe.SelectMany(wg => wg.WortListe);

            return Enumerable.Empty<BT_Wort>();
        }
    }
}
