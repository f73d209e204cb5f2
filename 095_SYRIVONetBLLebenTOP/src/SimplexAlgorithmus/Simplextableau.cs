namespace SYRIVO.Net.BL.LebenTOP.SimplexAlgorithmus
{
    /// <summary>
    /// Das Eingabe-Tableau des Simplex-Algorithmus, das die ZV-Kombinationen belegen
    /// (IZvKombination.BelegeSimplexTableau). Alle Indizes beginnen bei 1.
    /// Jede Zeile i (1 bis Om) ist eine Bedingung  Summe(j) Oa[i, j] * x[j] &lt;= Ob[i]  mit x[j] &gt;= 0;
    /// eine Grösser-Bedingung wird durch Negieren von Zeile und rechter Seite eingetragen.
    /// Gesucht ist das Minimum der Zielfunktion  Summe(j) Oc[j] * x[j]  über die Oq Entscheidungsvariablen.
    /// </summary>
    internal class Simplextableau
    {
        /// <summary>
        /// Legt ein leeres (mit 0 belegtes) Tableau an.
        /// </summary>
        /// <param name="maxZeilen">Höchster Zeilenindex, den die Kombination beschreiben darf</param>
        /// <param name="maxSpalten">Höchste Anzahl Entscheidungsvariablen</param>
        public Simplextableau(int maxZeilen, int maxSpalten)
        {
            Oa = new decimal[maxZeilen + 1, maxSpalten + 1];
            Ob = new decimal[maxZeilen + 1];
            Oc = new decimal[maxSpalten + 1];
        }

        /// <summary>
        /// Koeffizientenmatrix der Bedingungen [Zeile, Variable]
        /// </summary>
        public decimal[,] Oa { get; private set; }

        /// <summary>
        /// Rechte Seiten der Bedingungen [Zeile]
        /// </summary>
        public decimal[] Ob { get; private set; }

        /// <summary>
        /// Koeffizienten der zu minimierenden Zielfunktion [Variable]
        /// </summary>
        public decimal[] Oc { get; private set; }

        /// <summary>
        /// Anzahl der Bedingungen (letzte belegte Zeile)
        /// </summary>
        public int Om { get; set; }

        /// <summary>
        /// Anzahl der Entscheidungsvariablen (Spalte 1 = Hauptversicherungssumme, Spalte 2 = BU-Rente)
        /// </summary>
        public int Oq { get; set; }
    }
}
