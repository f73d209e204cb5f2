using System;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// Gruppe von ZeinInfo's zum Tabelbeschreiben
    /// </summary>
    public class BT_GruppeInfo
    {
        /// <summary>
        /// Eigenschaften der Zellinformationen
        /// </summary>
        private List<BT_ZellInfo> liste = new List<BT_ZellInfo>();
        /// <summary>
        /// These settings are the defaults for cells added later; changing one also rewrites every
        /// cell already in the group.
        /// </summary>
        private int? ausreichendeBreite;
        private int? ausreichendeHoehe;
        private int? hoehe;
        private int? schriftgroesse;
        private bool fettDruck;
        private bool zeilenumbruch;
        private Tuple<int, int, int> farbe;
        private Tuple<int, int> zellenVerbinden;

        /// <summary>
        /// Legt fest ob der Inhalt der Zellen umgebrochen werden soll
        /// </summary>
        public bool Zeilenumbruch
        {
            get { return zeilenumbruch; }
            set
            {
                zeilenumbruch = value;
                // Pushes the new value onto every existing cell so the group and its cells stay in
                // step.
                liste.ForEach(x => x.Zeilenumbruch = value);
            }
        }

        /// <summary>
        /// Legt fest wie breit die Zelle(n) werden soll(en)
        /// </summary>
        public int? AusreichendeBreite
        {
            get { return ausreichendeBreite; }
            set
            {
                ausreichendeBreite = value;
                liste.ForEach(x => x.AusreichendeBreite = value);
            }
        }

        /// <summary>
        /// Legt fest wie hoch die Zelle(n) werden soll(en)
        /// </summary>
        public int? AusreichendeHoehe
        {
            get { return ausreichendeHoehe; }
            set
            {
                ausreichendeHoehe = value;
                liste.ForEach(x => x.AusreichendeHoehe = value);
            }
        }

        /// <summary>
        /// Legt fest wie hoch die Zelle(n) werden soll(en)
        /// </summary>
        public int? Hoehe
        {
            get { return hoehe; }
            set
            {
                hoehe = value;
                // Setting Hoehe on a cell clears that cell's AusreichendeHoehe, but the group
                // keeps its own ausreichendeHoehe field unchanged.
                liste.ForEach(x => x.Hoehe = value);
            }
        }

        /// <summary>
        /// Die Schriftgröße der Zelle(n)
        /// </summary>
        public int? Schriftgroesse
        {
            get { return schriftgroesse; }
            set
            {
                schriftgroesse = value;
                liste.ForEach(x => x.Schriftgroesse = value);
            }
        }

        /// <summary>
        /// Gibt an ob der Inhalt der Zelle Fett gedruckt werden soll.
        /// </summary>
        public bool FettDruck
        {
            get { return fettDruck; }
            set
            {
                fettDruck = value;
                liste.ForEach(x => x.FettDruck = value);
            }
        }

        /// <summary>
        /// Gibt die Hintergrudnfarbe der Zelle an.
        /// Die Farbe wird als RGB Wert übergeben. Mit angabe der Werte von 0 bis 255 
        /// </summary>
        public Tuple<int, int, int> Farbe
        {
            get { return farbe; }
            set
            {
                farbe = value;
                // The same tuple instance is shared by the group and all its cells.
                liste.ForEach(x => x.Farbe = value);
            }
        }

        /// <summary>
        /// Gibt an ob die Gruppe die angegebene Anzahl an Zeilen und Spalten
        /// miteinander verbunden werden sollen.
        /// </summary>
        public Tuple<int, int> ZellenVerbinden
        {
            get { return zellenVerbinden; }
            set
            {
                zellenVerbinden = value;
                liste.ForEach(x => x.ZellenVerbinden = value);
            }
        }


        /// <summary>
        /// Überträgt die einstellungen der Gruppe auf die Zelle und fügt sie der Gruppe hinzu
        /// </summary>
        /// <param name="x">Zeilenindex</param>
        /// <param name="y">Spaltenindex</param>
        public void ZelleHinzufuegen(int x, int y)
        {
            // Hoehe is copied after AusreichendeHoehe, the same way the group's Hoehe setter
            // treats existing cells.
            BT_ZellInfo zelle = new BT_ZellInfo(x, y);
            zelle.AusreichendeBreite = AusreichendeBreite;
            zelle.AusreichendeHoehe = AusreichendeHoehe;
            if (Hoehe.HasValue)
                zelle.Hoehe = Hoehe;
            zelle.Schriftgroesse = Schriftgroesse;
            zelle.FettDruck = FettDruck;
            zelle.Farbe = Farbe;
            zelle.ZellenVerbinden = ZellenVerbinden;
            // Copying the group's current values means the order matters: properties set after
            // this call still reach the cell through the setters.
            zelle.Zeilenumbruch = Zeilenumbruch;
            liste.Add(zelle);
        }

        /// <summary>
        /// Liefert die Zelleninformationen der Gruppe
        /// </summary>
        public List<BT_ZellInfo> ListeZellInfos { get { return liste; } }
    }
}
