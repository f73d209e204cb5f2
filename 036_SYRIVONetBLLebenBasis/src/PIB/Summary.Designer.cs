namespace SYRIVO.Net.BL.LebenBasis.PIB
{
    /// <summary>
    /// Ressourcen der Produktinformationsblätter (PIB): die gepackten Summary-Texttabellen.
    /// </summary>
    internal class Summary
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Summary()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.LebenBasis.PIB.Summary", typeof(Summary).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>Gepackte Tabelle der Summary-Texte je Tarifkennzeichen und Stufe (SL).</summary>
        internal static byte[] SummarySL => (byte[])ResourceManager.GetObject("SummarySL");

        /// <summary>Gepackte Tabelle der Summary-Texte (LO).</summary>
        internal static byte[] SummaryLO => (byte[])ResourceManager.GetObject("SummaryLO");
    }
}
