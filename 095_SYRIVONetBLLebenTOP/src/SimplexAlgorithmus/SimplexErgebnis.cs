namespace SYRIVO.Net.BL.LebenTOP.SimplexAlgorithmus
{
    /// <summary>
    /// Das Ergebnis des Simplex-Algorithmus: das Endtableau und die Basisvariablen.
    /// Variablen: 1 bis Oq Entscheidungsvariablen, danach die Schlupfvariablen der Zeilen 1 bis Om,
    /// danach die Hilfsvariablen der ersten Phase.
    /// </summary>
    internal class SimplexErgebnis
    {
        public SimplexErgebnis(bool loesungExistiert, int om, int[] mue, decimal[,] gamma)
        {
            LoesungExistiert = loesungExistiert;
            Om = om;
            Mue = mue;
            Gamma = gamma;
        }

        /// <summary>
        /// Ob ein endliches Optimum gefunden wurde (false: keine zulässige Lösung oder unbeschränkt)
        /// </summary>
        public bool LoesungExistiert { get; private set; }

        /// <summary>
        /// Anzahl der Bedingungszeilen
        /// </summary>
        public int Om { get; private set; }

        /// <summary>
        /// Mue[i] (i = 1 bis Om) ist der Index der Basisvariablen der Zeile i
        /// </summary>
        public int[] Mue { get; private set; }

        /// <summary>
        /// Das Endtableau: Zeile 1 ist die Zielfunktionszeile, Zeile i + 1 die Bedingung i;
        /// Spalte 1 ist die rechte Seite, Spalte j + 1 die Variable j.
        /// Gamma[i + 1, 1] ist also der Wert der Basisvariablen Mue[i], Gamma[1, 1] der Zielfunktionswert.
        /// </summary>
        public decimal[,] Gamma { get; private set; }
    }
}
