using System;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// EInheit zum Zellen Erzeugen
    /// </summary>
    public class BT_Reiheninfo
    {
        /// <summary>
        /// X position der spalte
        /// </summary>
        public int PositionX { get; private set; }

        /// <summary>
        /// Legt fest wie breit die Spalte werden soll
        /// </summary>
        public int? AusreichendeBreite { get; set; }

        /// <summary>
        /// Legt fest wie hoch die Zelle(n) werden soll(en)
        /// </summary>
        public int? AusreichendeHoehe { get; set; }

        /// <summary>
        /// Die Schriftgröße der Zelle(n)
        /// </summary>
        public int? Schriftgroesse { get; set; }

        /// <summary>
        /// Gibt an ob der Inhalt der Zelle Fett gedruckt werden soll.
        /// </summary>
        public bool FettDruck { get; set; }

        /// <summary>
        /// Gibt die Hintergrudnfarbe der Zelle an.
        /// Die Farbe wird als RGB Wert übergeben. Mit angabe der Werte von 0 bis 255 
        /// </summary>
        public Tuple<int, int, int> Farbe { get; set; }

        /// <summary>
        /// Gibt an ob für die Zeilen Infos vorgegeben sind
        /// </summary>
        public bool HatInfos { get { return (Schriftgroesse.HasValue || FettDruck); } }

        /// <summary>
        /// Erzeugt ein Infoobjekt für eine Zelle
        /// </summary>
        /// <param name="x">X position der spalte</param>
        public BT_Reiheninfo(int x)
        {
            // Only the column position is fixed at construction; all format values start empty or
            // false.
            PositionX = x;
        }
    }
}
