using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// Klase die Infos für das [Excel]Zellenformatierung enthält 
    /// </summary>
    public class BT_ZellInfo
    {
        /// <summary>
        /// Ausreichende Zellhöhe
        /// </summary>
        private Nullable<int> ausreichendeHoehe;
        /// <summary>
        /// Zellhöhe
        /// </summary>
        private Nullable<int> hoehe;

        /// <summary>
        /// X Zelle
        /// </summary>
        public int PositionX { get; private set; }

        /// <summary>
        /// Y Zelle
        /// </summary>
        public int PositionY { get; private set; }

        /// <summary>
        /// Ausreichende Zellbreite
        /// </summary>
        public Nullable<int> AusreichendeBreite { get; set; }

        /// <summary>
        /// Schriftgröße
        /// </summary>
        public Nullable<int> Schriftgroesse { get; set; }

        /// <summary>
        /// Muss Fett gedruckt werden wenn true
        /// </summary>
        public bool FettDruck { get; set; }

        /// <summary>
        /// Zellhintergurndfarbe
        /// </summary>
        public Tuple<int, int, int> Farbe { get; set; }

        /// <summary>
        /// Zellen verbinden 
        /// </summary>
        public Tuple<int, int> ZellenVerbinden { get; set; }

        /// <summary>
        /// Zeilenumbruch muss verwendet werden wenn true
        /// </summary>
        public bool Zeilenumbruch { get; set; }

        /// <summary>
        /// Ermittelt oder Festlegen des Ausreichenden zellenhöhe
        /// </summary>
        public Nullable<int> AusreichendeHoehe
        {
            get { return ausreichendeHoehe; }
            set
            {
                ausreichendeHoehe = value;
                // Hoehe and AusreichendeHoehe exclude each other: setting one clears the other.
                hoehe = null;
            }
        }

        /// <summary>
        /// Festlegen wenn Zellinfo nicht in Format Zeilenlogik passt
        /// </summary>
        public Nullable<int> ThemeIndex { get; private set; }

        /// <summary>
        /// Kompletter Zeilenverschiebung für Zeilenumbrüche
        /// </summary>
        public int VerschiebungZellumbruch { get; private set; }

        /// <summary>
        /// Ermittelt oder Festlegen des zellenhöhe
        /// </summary>
        public Nullable<int> Hoehe
        {
            get { return hoehe; }
            set
            {
                hoehe = value;
                ausreichendeHoehe = null;
            }
        }

        /// <summary>
        /// Tabellenblatt für Excel setzen oder ermitteln
        /// </summary>
        public int Tabellenblatt { get; set; }

        /// <summary>
        /// Erstellt einer Zellformatklase
        /// </summary>
        /// <param name="x">x position der zelle</param>
        /// <param name="y">y position der zelle</param>
        public BT_ZellInfo(int x, int y)
        {
            this.PositionX = x;
            this.PositionY = y;
        }

        /// <summary>
        /// ermittelt ob für diese Zelle informationen gesetzt sind
        /// </summary>
        public bool HatInfos { get { return (Schriftgroesse.HasValue || FettDruck || Farbe != null); } }

        /// <summary>
        /// Verschiebt die Spalte um den angegebenen Wert nach oben.
        /// Die Methode entspricht einer Verringerung der Spaltenindexierung um den übergebenen wert.
        /// Ist der entstehende Index kleiner als 0 so wird eine Exception geschmissen.
        /// </summary>
        /// <param name="anzahlZeilen">Anzahl der Zeilen die verschoben werden sollen</param>
        public void hochSchieben(int anzahlZeilen)
        {
            if (anzahlZeilen <= 0)
                return;

            // A shift that would give a negative row throws; a count of zero or less does nothing.
            if (anzahlZeilen > this.PositionX)
                throw new Exception("Die X-Position darf nicht kleiner als 0 sein");

            this.PositionX -= anzahlZeilen;
        }

        /// <summary>
        /// Verschiebt die Spalte um den angegebenen Wert nach unten.
        /// Die Methode entspricht einer Vergrößerung der Spaltenindexierung um den übergebenen wert.
        /// </summary>
        /// <param name="anzahlZeilen">Anzahl der Zeilen die verschoben werden sollen</param>
        public void runterSchieben(int anzahlZeilen)
        {
            if (anzahlZeilen <= 0)
                return;

            this.PositionX += anzahlZeilen;
        }

        /// <summary>
        /// Verschiebt die Spalte um den angegebenen Wert nach rechts.
        /// Die Methode entspricht einer Vergrößerung der Indexierung der Zeilen um den übergebenen wert.
        /// </summary>
        /// <param name="anzahlSpalten">Anzahl der Spalten die verschoben werden sollen</param>
        public void nachRechtsSchieben(int anzahlSpalten)
        {
            // Unlike the vertical moves, the column moves do not check their argument, so a
            // negative or too large count can give a negative PositionY.
            this.PositionY += anzahlSpalten;
        }

        /// <summary>
        /// Verschiebt die Spalte um den angegebenen Wert nach links.
        /// Die Methode entspricht einer Verringerung der Indexierung der Zeilen um den übergebenen wert.
        /// </summary>
        /// <param name="anzahlSpalten">Anzahl der Spalten die verschoben werden sollen</param>
        public void nachLinksSchieben(int anzahlSpalten)
        {
            this.PositionY -= anzahlSpalten;
        }

        /// <summary>
        /// Erstellt den Schlüssel zum Ordnen der Zeile mit gleichen Formatierungseigenschaften
        /// </summary>
        /// <returns>String Schlüssel</returns>
        public string schluesselErstellen()
        {
            string schluessel = string.Empty;

            if (FettDruck)
                schluessel += "1_";
            else
                schluessel += "0_";

            // 256 lies outside the RGB range 0 to 255, so "no colour" never gets the same key as a
            // real colour; for example bold, no colour, no size gives "1_256_256_256_10_".
            if (Farbe == null)
                schluessel += 256 + "_" + 256 + "_" + 256 + "_";
            else
                schluessel += Farbe.Item1 + "_" + Farbe.Item2 + "_" + Farbe.Item3 + "_";

            // With no size the key uses 10, so a cell without a size and one with size 10 fall
            // into the same group.
            if (!Schriftgroesse.HasValue)
                schluessel += "10_";
            else
                schluessel += Schriftgroesse.Value + "_";

            return schluessel;
        }

        /// <summary>
        /// Theme Verschiebungen berechnen und festlegen
        /// </summary>
        /// <param name="liste">Information über die Zellen die geplottet werden müssen</param>
        private static void themeVerschiebungenEinbauen(List<BT_ZellInfo> liste)
        {
            int akttheme = 0, index = 0;
            // Theme null holds the cells without format; the loop then visits themes 1, 2, ... in
            // order and stops at the first theme number from 1 on with no cells.
            List<BT_ZellInfo> currentinfos = liste.Where(x => x.ThemeIndex == null).ToList();
            while (currentinfos.Count > 0 || akttheme == 0)
            {
                currentinfos.ForEach(x => x.VerschiebungZellumbruch = index);
                var anderezeilen = currentinfos.Where(x => x.Zeilenumbruch == true).ToList();
                if (anderezeilen.Count > 0)
                {
                    // Within each theme, cells with Zeilenumbruch get one more step than the
                    // others; index keeps growing over all themes, so shifts add up.
                    index++;
                    anderezeilen.ForEach(x => x.VerschiebungZellumbruch = index);
                }
                akttheme++;
                currentinfos = liste.Where(x => x.ThemeIndex == akttheme).ToList();
            }
        }

        /// <summary>
        /// Ordnet die Informationsobjekte für Zellen anhand ihrer Formatinformationen
        /// </summary>
        /// <param name="liste">File Struktur</param>
        public static void zellInfosOrdnen(List<BT_ZellInfo> liste)
        {
            Dictionary<string, List<BT_ZellInfo>> dict = new Dictionary<string, List<BT_ZellInfo>>();

            foreach (BT_ZellInfo zelle in liste)
            {
                // Cells without format keep ThemeIndex null and go to the front of the list in the
                // sorting below.
                if (!(zelle.HatInfos))
                    continue;

                string schluessel = zelle.schluesselErstellen();

                if (dict.Keys.Contains(schluessel))
                {
                    List<BT_ZellInfo> liste_temp = null;
                    dict.TryGetValue(schluessel, out liste_temp);
                    liste_temp.Add(zelle);
                }
                else
                {
                    List<BT_ZellInfo> liste_new = new List<BT_ZellInfo>();
                    liste_new.Add(zelle);
                    dict.Add(schluessel, liste_new);
                }
            }

            List<string> keys = dict.Keys.ToList();
            for (int i = 0; i < keys.Count; i++)
            {
                List<BT_ZellInfo> liste_temp = null;
                dict.TryGetValue(keys[i], out liste_temp);
                // Theme numbers start at 1 in dictionary key order, because 0 stands for the cells
                // without format.
                liste_temp.ForEach(x => x.ThemeIndex = (i + 1));
            }

            int theme = 0, j = 0;
            // Sorts the list in place so it runs from theme 0 (null) up to the higher themes,
            // using swaps; the order within a theme is not kept. The loop stops once theme reaches
            // keys.Count, so the last theme's cells stay behind the others.
            while (j < liste.Count && theme < keys.Count)
            {
                if (liste[j].ThemeIndex == null && theme == 0 ||
                    liste[j].ThemeIndex != null && liste[j].ThemeIndex == theme)
                {
                    j++;
                    continue;
                }

                for (int i = j + 1; i < liste.Count; i++)
                {
                    if (liste[i].ThemeIndex == null && theme == 0 ||
                       liste[i].ThemeIndex != null && liste[i].ThemeIndex == theme)
                    {
                        BT_ZellInfo zelle = liste[j];
                        liste[j++] = liste[i];
                        liste[i] = zelle;
                    }
                }
                theme++;
            }

            // Needs ThemeIndex to be set first, so it has to run after the grouping above.
            themeVerschiebungenEinbauen(liste);
        }
    }
}
