using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.BasisOF.Bildschirmausgabe
{
    /// <summary>
    /// Baut Tabellen der Bildschirmausgabe zeilen- und spaltenweise auf.
    /// </summary>
    public static class BT_TabErweiterungen
    {
        /// <summary>
        /// Hängt die Zeile an die Tabelle an.
        /// </summary>
        public static void AddZeile(this BT_Tabelle _tabelle, BT_Zeile _zeile)
        {
            _tabelle.ZeilenListe.Add(_zeile);
        }

        /// <summary>
        /// Fügt allen Wörtern der Zeile die Formatierung hinzu.
        /// </summary>
        public static void AddFormatierung(BT_Zeile _zeile, Formatierung _formatierung)
        {
            _zeile.AddFormatierung(_formatierung);
        }

        /// <summary>
        /// Setzt die Breite (Gewicht) der Spalte mit dem Index _spalte in allen Zeilen, die so viele Spalten haben.
        /// </summary>
        public static void SetSpaltenbreite(BT_Tabelle _tabelle, int _breite, int _spalte)
        {
            foreach (BT_Zeile zeile in _tabelle.ZeilenListe)
                if (_spalte < zeile.WortgruppenListe.Count)
                    zeile.WortgruppenListe[_spalte].HorizontaleGroesse = _breite;
        }

        /// <summary>
        /// Setzt die Ausrichtung der Spalte mit dem Index _spalte in allen Zeilen, die so viele Spalten haben.
        /// </summary>
        public static void SetSpaltenAusrichtung(BT_Tabelle _tabelle, HorizontaleAusrichtung _ausrichtung, int _spalte)
        {
            foreach (BT_Zeile zeile in _tabelle.ZeilenListe)
                if (_spalte < zeile.WortgruppenListe.Count)
                    zeile.WortgruppenListe[_spalte].Ausrichtung = _ausrichtung;
        }
    }
}
