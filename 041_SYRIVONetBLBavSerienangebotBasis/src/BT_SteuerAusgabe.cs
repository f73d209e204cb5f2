/*
 * Builds one Excel output page that lists tax-related values in eight columns: name, monthly gross
 * income, tax class, church tax liability, childless surcharge, the health insurance extra
 * contribution, and two payout figures. The overrides give the header and footer text arrays, the
 * cell formatting lists for each area, the column titles by index, and the cell value for a given
 * title. Ueberschrift turns a column index into a title, and GetWert turns that same title back
 * into a value, so the labels in both switches must match exactly.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BavBasis;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// Zusammenstellung verschiedener Steuerwerte.
    /// </summary>
    public class BT_SteuerAusgabe : BT_ExcelAusgabeSeite
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_SteuerAusgabe(BT_Antrag antrag)
            : base(antrag)
        {
        }

        /// <summary>
        /// Anzahl der Spalten.
        /// </summary>
        protected override int AnzahlSpalten
        {
            // Sets the row width of the header and footer arrays and the loop bounds below; it
            // must agree with the eight titles (indices 0 to 7) in Ueberschrift.
            get { return 8; }
        }

        /// <summary>
        /// Kopfzeilen der Ausgabe.
        /// </summary>
        protected override string[][] ExcelKopf
        {
            get
            {
                // Two header rows are created; only the first cell of the first row is filled, so
                // every other cell stays null.
                int zeilenanzahl = 2;
                string[][] arr = new string[zeilenanzahl][];
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = new string[AnzahlSpalten];
                }

                // FormatInfosKopf makes exactly this cell (0,0) bold.
                arr[0][0] = "Verschiedene Steuerwerte";

                return arr;
            }
        }

        /// <summary>
        /// Fußzeilen der Ausgabe.
        /// </summary>
        protected override string[][] ExcelFuss
        {
            get
            {
                int zeilenanzahl = 2;
                string[][] arr = new string[zeilenanzahl][];
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = new string[AnzahlSpalten];
                }

                // Unlike the header, the footer title goes in the second row, and the first footer
                // row stays empty.
                arr[1][0] = "Verschiedene Steuerwerte";

                return arr;
            }
        }

        /// <summary>
        /// Musterung der oben definierten Zellen.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosKopf()
        {
            List<BT_ZellInfo> liste = new List<BT_ZellInfo>();

            BT_ZellInfo zi1 = new BT_ZellInfo(0, 0);
            zi1.FettDruck = true;
            liste.Add(zi1);

            return liste;
        }

        /// <summary>
        /// Musterung der Spaltenüberschriften.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosUeberschriften()
        {
            List<BT_ZellInfo> liste = new List<BT_ZellInfo>();

            BT_GruppeInfo gi1 = new BT_GruppeInfo();
            // Rows 0 and 1 hold the header, so the column titles sit in row 2, and all eight of
            // their cells are grouped and made bold.
            int zeile = 2;
            for (int i = 0; i < AnzahlSpalten; i++)
            {
                gi1.ZelleHinzufuegen(zeile, i);
            }
            gi1.FettDruck = true;
            liste.AddRange(gi1.ListeZellInfos);

            return liste;
        }

        /// <summary>
        /// Musterung der Ergebniszellen.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosErgebnisse()
        {
            List<BT_ZellInfo> liste = new List<BT_ZellInfo>();

            BT_GruppeInfo gi2 = new BT_GruppeInfo();
            // Result rows start at row 3, just below the titles, with one row per entry in daten.
            // For example, 4 entries cover rows 3 to 6, which is 32 cells. No bold flag is set on
            // this group.
            for (int i = 0; i < daten.Length; i++)
            {
                for (int j = 0; j < AnzahlSpalten; j++)
                {
                    gi2.ZelleHinzufuegen(i + 3, j);
                }
            }
            liste.AddRange(gi2.ListeZellInfos);

            return liste;
        }

        /// <summary>
        /// Musterung der unteren Seite.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosFuss()
        {
            // The footer gets no formatting, so an empty list is returned.
            List<BT_ZellInfo> liste = new List<BT_ZellInfo>();
            return liste;
        }

        /// <summary>
        /// Überschrift für die Spalte mit dem angegebenen Index.
        /// </summary>
        protected override string Ueberschrift(int index)
        {
            // Any index outside 0 to 7 falls through to the default and returns null.
            switch (index)
            {
                case 0:
                    return "Name, Vorname, Titel";
                case 1:
                    return "Bruttoeinkommen (mtl. in EUR)";
                case 2:
                    return "Steuerklasse";
                case 3:
                    return "Kirchensteuerpflichtig";
                case 4:
                    return "Kinderlosenzuschlag";
                case 5:
                    return "Zusatzbeitrag Krankenkasse";
                case 6:
                    return "Auszahlung ohne BAV";
                case 7:
                    return "Auszahlung mit BAV";
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Liefert den zur angegebenen Spalte gehörenden Wert.
        /// </summary>
        protected override string GetWert(string spaltenname)
        {
            // Matching is by exact title text. If a title in Ueberschrift changes without the same
            // change here, this method returns null for that column.
            switch (spaltenname)
            {
                case "Name, Vorname, Titel":
                    // Personal values come from vp, while gross income and the payouts are read
                    // from Antrag.
                    return BT_Sammlung.GetNameVornameTitel(vp);
                case "Bruttoeinkommen (mtl. in EUR)":
                    return BT_Sammlung.GetBruttoeinkommen(Antrag);
                case "Steuerklasse":
                    return BT_Sammlung.GetSteuerklasse(vp);
                case "Kirchensteuerpflichtig":
                    return BT_Sammlung.GetKirchensteuer(vp);
                case "Kinderlosenzuschlag":
                    return BT_Sammlung.GetKinderlosenzuschlag(vp);
                case "Zusatzbeitrag Krankenkasse":
                    return BT_Sammlung.GetZusatzbeitrag(vp);
                case "Auszahlung ohne BAV":
                    // Both payout columns use the same call and differ only in the comparison
                    // case: OhneBav here and GeaenderterBav below.
                    return BT_Sammlung.GetAuszahlung(Antrag, BT_BavAnalyseHelper.BT_VorNach.OhneBav);
                case "Auszahlung mit BAV":
                    return BT_Sammlung.GetAuszahlung(Antrag, BT_BavAnalyseHelper.BT_VorNach.GeaenderterBav);
                default:
                    break;
            }
            return null;
        }
    }
}
