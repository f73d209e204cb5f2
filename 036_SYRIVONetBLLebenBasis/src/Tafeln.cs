using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Sterbetafeln für Rentenversicherungen (Basistafel 1999 mit Trendfunktion je Geschlecht und
    /// Unisex-Tafel 2013 mit Trend) samt Selektionsfaktoren für das erste Rentenbezugsjahr (F1) und
    /// die Jahre zwei bis fünf (F25). Die Werte stehen in der eingebetteten Tabelle Tafeln.csv:
    /// eine Zeile je Alter ab 0 ("Alter;QX_1999_M;QX_1999_W;FX_M;FX_W;QX_2013;FX_2013") und die
    /// Faktorzeilen "F1" und "F25" ("Faktor;Maenner;Frauen;Unisex").
    /// </summary>
    public static class Tafeln
    {
        private const string RessourcenName = "SYRIVO.Net.BL.LebenBasis.Tafeln.csv";

        private static readonly Lazy<TafelDaten> Daten = new Lazy<TafelDaten>(Einlesen);

        /// <summary>Anzahl der Alter der Tafel (Alter 0 bis Length - 1).</summary>
        public static int Length => Daten.Value.Zeilen.Count;

        /// <summary>Selektionsfaktor für das erste Rentenbezugsjahr (Tafel 1999).</summary>
        public static double F1_R(BT_ST_Geschlecht _geschlecht) => IstWeiblich(_geschlecht) ? Daten.Value.F1[1] : Daten.Value.F1[0];

        /// <summary>Selektionsfaktor für die Rentenbezugsjahre zwei bis fünf (Tafel 1999).</summary>
        public static double F25_R(BT_ST_Geschlecht _geschlecht) => IstWeiblich(_geschlecht) ? Daten.Value.F25[1] : Daten.Value.F25[0];

        /// <summary>Sterbewahrscheinlichkeit der Basistafel 1999 im Alter _alter.</summary>
        public static double QX_6_1999_R(BT_ST_Geschlecht _geschlecht, int _alter) => IstWeiblich(_geschlecht) ? Zeile(_alter)[1] : Zeile(_alter)[0];

        /// <summary>Trendfaktor der Tafel 1999 im Alter _alter (Sterblichkeitsrückgang je Kalenderjahr).</summary>
        public static double FX_A(BT_ST_Geschlecht _geschlecht, int _alter) => IstWeiblich(_geschlecht) ? Zeile(_alter)[3] : Zeile(_alter)[2];

        /// <summary>Selektionsfaktor für das erste Rentenbezugsjahr (Unisex-Tafel 2013).</summary>
        public static double F1_2013_R(IEnumerable<BT_ST_Produktattribut> _produktAttribute) => Daten.Value.F1[2];

        /// <summary>Selektionsfaktor für die Rentenbezugsjahre zwei bis fünf (Unisex-Tafel 2013).</summary>
        public static double F25_2013_R(IEnumerable<BT_ST_Produktattribut> _produktAttribute) => Daten.Value.F25[2];

        /// <summary>Sterbewahrscheinlichkeit der Unisex-Tafel 2013 im Alter _alter.</summary>
        public static double QX_2013_R(IEnumerable<BT_ST_Produktattribut> _produktAttribute, int _alter) => Zeile(_alter)[4];

        /// <summary>Trendfaktor der Unisex-Tafel 2013 im Alter _alter.</summary>
        public static double FX_2013_R(IEnumerable<BT_ST_Produktattribut> _produktAttribute, int _alter) => Zeile(_alter)[5];

        private static bool IstWeiblich(BT_ST_Geschlecht _geschlecht) => _geschlecht == BT_ST_Geschlecht.Weiblich_2;

        private static double[] Zeile(int _alter) => Daten.Value.Zeilen[_alter];

        private sealed class TafelDaten
        {
            public readonly List<double[]> Zeilen = new List<double[]>();
            public double[] F1;
            public double[] F25;
        }

        private static TafelDaten Einlesen()
        {
            var daten = new TafelDaten();
            using (Stream strom = typeof(Tafeln).Assembly.GetManifestResourceStream(RessourcenName))
            {
                if (strom == null)
                    throw new InvalidOperationException("Sterbetafel " + RessourcenName + " fehlt in der Assembly.");
                using (var leser = new StreamReader(strom))
                {
                    string zeile;
                    while ((zeile = leser.ReadLine()) != null)
                    {
                        string[] felder = zeile.Split(';');
                        if (felder.Length < 2 || zeile.StartsWith("#"))
                            continue;
                        int alter;
                        if (int.TryParse(felder[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out alter))
                        {
                            // Die Zeilen stehen lückenlos nach Alter, so dass der Index das Alter ist.
                            if (alter != daten.Zeilen.Count)
                                throw new InvalidDataException("Sterbetafel: Alter " + alter + " steht nicht an Position " + daten.Zeilen.Count + ".");
                            daten.Zeilen.Add(Werte(felder, 6));
                        }
                        else if (felder[0] == "F1")
                        {
                            daten.F1 = Werte(felder, 3);
                        }
                        else if (felder[0] == "F25")
                        {
                            daten.F25 = Werte(felder, 3);
                        }
                    }
                }
            }
            if (daten.Zeilen.Count == 0 || daten.F1 == null || daten.F25 == null)
                throw new InvalidDataException("Sterbetafel " + RessourcenName + " ist unvollständig.");
            return daten;
        }

        private static double[] Werte(string[] _felder, int _anzahl)
        {
            var werte = new double[_anzahl];
            for (int i = 0; i < _anzahl; i++)
                werte[i] = double.Parse(_felder[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture);
            return werte;
        }
    }
}
