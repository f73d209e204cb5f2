namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

    /// <summary>
    /// BtBenutzer Depot  im Sinne von der Benutzerverwaltung
    /// </summary>
    public class BT_Depot : IBT_Depot
    {
        /// <summary>
        /// private id
        /// </summary>
        private int? m_Id;

        /// <summary>
        /// private Depotnummer
        /// </summary>
        private long m_Depotnummer;

        /// <summary>
        /// private Beschreibung
        /// </summary>
        private string m_Beschreibung;

        /// <summary>
        /// private Depottext
        /// </summary>
        private string m_Depottext;

        /// <summary>
        /// Default- Konstruktor
        /// </summary>
        /// <param name="id">ID/PK</param>
        /// <param name="Depotnummer">Depotnummer</param>
        /// <param name="Beschreibung">Beschreibung des Depots</param>
        /// <param name="Depottext">Depottext</param>
        public BT_Depot(int? id, long Depotnummer, string Beschreibung, string Depottext)
        {
            // The depot is read-only once created; a null id means there is no stored key.
            this.m_Id = id;
            this.m_Depotnummer = Depotnummer;
            this.m_Beschreibung = Beschreibung;
            this.m_Depottext = Depottext;
        }

        /// <summary>
        /// Gets Id die ID/PK
        /// </summary>
        public int? Id
        {
            get
            {
                return this.m_Id;
            }
        }

        /// <summary>
        /// Gets Depotnummer die Depotnummer
        /// </summary>
        public long Depotnummer
        {
            get
            {
                return this.m_Depotnummer;
            }
        }

        /// <summary>
        /// Gets Beschreibung die Beschreibung
        /// </summary>
        public string Beschreibung
        {
            get
            {
                return this.m_Beschreibung;
            }
        }

        /// <summary>
        /// Gets Depottext der Depottext
        /// </summary>
        public string Depottext
        {
            get
            {
                return this.m_Depottext;
            }
        }
    }
}
