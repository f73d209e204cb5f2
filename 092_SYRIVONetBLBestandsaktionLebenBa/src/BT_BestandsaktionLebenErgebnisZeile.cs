using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Klasse zur Darstellung der Anzahl der gelesenen Anträge, Berater, Agenturen
    /// </summary>
    [Serializable]
    public class BT_BestandsaktionLebenErgebnisZeile
    {
        /// <summary>
        /// Private Liste für die Einzelergebnisdaten der gelesenen Records
        /// </summary>
        private List<BT_BestandsaktionLebenErgebnisWert> m_Einzelergebnisdaten;
        /// <summary>
        /// Die Liste die die Anzahl der Einzelergebnisdaten enthält, z.B.KDSch, KDSt, Agentur, etc.
        /// </summary>
        public List<BT_BestandsaktionLebenErgebnisWert> Einzelergebnisdaten
        {
            // The list is created lazily, so the getter never returns null unless null was set
            // explicitly.
            get
            {
                if (m_Einzelergebnisdaten == null)
                {
                    m_Einzelergebnisdaten = new List<BT_BestandsaktionLebenErgebnisWert>();
                }
                return m_Einzelergebnisdaten;
            }
            // Assigning null is allowed; the next read then replaces it with a new empty list.
            set { m_Einzelergebnisdaten = value; }
        }

        /// <summary>
        /// Private Varialbe für die Beschreibung der Zeile, in der z.B. die Luecken und Summe beschrieben sind.
        /// </summary>
        private string m_Beschreibung;
        /// <summary>
        /// Gets or sets die Beschreibung der Ergebnisspalte
        /// </summary>
        public string Beschreibung
        {
            get { return m_Beschreibung; }
            set { m_Beschreibung = value; }
        }
    }   
}
