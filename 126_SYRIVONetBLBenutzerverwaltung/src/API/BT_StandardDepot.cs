using System;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    /// <summary>
    /// Objekt zum Übergeben eines Standarddepots.
    /// </summary>
    public class BT_StandardDepot : SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_StandardDepot
    {
        #region Interne Variablen

        /// <summary>
        /// Values are set once in the constructor and have no setters, so an instance never changes
        /// after creation. Id may be null.
        /// </summary>
        private Nullable<int> m_Id;
        private long m_Depotnummer;
        private string m_Beschreibung;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor des BT_StandardDepot-Objektes.
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="Depotnummer">Depotnummer</param>
        /// <param name="Beschreibung">Beschreibung</param>
        public BT_StandardDepot(Nullable<int> id, long Depotnummer, string Beschreibung)
        {
            m_Id = id;
            m_Depotnummer = Depotnummer;
            m_Beschreibung = Beschreibung;
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Die ID des Standarddepots.
        /// </summary>
        public Nullable<int> Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Die Depotnummer des Standarddepots
        /// </summary>
        public long Depotnummer
        {
            get { return m_Depotnummer; }
        }

        /// <summary>
        /// Die Beschreibung des Standarddepots.
        /// </summary>
        public string Beschreibung
        {
            get { return m_Beschreibung; }
        }

        #endregion
    }
}
