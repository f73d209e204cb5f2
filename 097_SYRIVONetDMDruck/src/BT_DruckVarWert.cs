using System.Collections.Generic;

namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Der Name mit dem Wert für das Druckobjekt
    /// </summary>
    public class BT_DruckVarWert
    {
        private string m_Name;
        private object m_Wert;
        private string m_FeldName;
        private int m_FeldBreite;
        private bool m_FormularfeldBleiben;
        private bool m_Checkbox;
        private bool m_SeitenzaehlerAusgeben;
        private List<BT_DruckVarWert> m_ListeFuerTabelle;

        /// <summary>
        /// Der Name mit dem Wert für das Druckobjekt
        /// </summary>
        public BT_DruckVarWert()
        {
            m_Checkbox = false;
            m_SeitenzaehlerAusgeben = false;
            m_FormularfeldBleiben = false;
        }
        /// <summary>
        /// Der Name mit dem Wert für das Druckobjekt
        /// </summary>
        public BT_DruckVarWert(string _name)
        {
            m_Name = _name;
            m_Checkbox = false;
            m_SeitenzaehlerAusgeben = false;
            m_FormularfeldBleiben = false;
        }
        /// <summary>
        /// Der Name mit dem Wert für das Druckobjekt
        /// </summary>
        public BT_DruckVarWert(string _name, object _wert)
        {
            m_Name = _name;            
            m_Wert = _wert;
            m_Checkbox = false;
            m_SeitenzaehlerAusgeben = false;
            m_FormularfeldBleiben = false;
        }

        /// <summary>
        /// Der Name mit dem Wert für das Druckobjekt
        /// </summary>
        public BT_DruckVarWert(string _name, List<BT_DruckVarWert> _werteListe)
        {
            m_Name = _name;            
            m_ListeFuerTabelle = _werteListe;
            m_Checkbox = false;
            m_SeitenzaehlerAusgeben = false;
            m_FormularfeldBleiben = false;
        }
        /// <summary>
        /// der name des Objektes im Baustein
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Dert der gesetzt wird
        /// </summary>
        public object Wert
        {
            get { return m_Wert; }
            set { m_Wert = value; }            
        }

        public string FeldName
        {
            get { return m_FeldName; }
            set { m_FeldName = value; }            
        }

        public string FeldQuickInfo { get; set; }

        public int FeldBreite
        {
            get { return m_FeldBreite; }
            set { m_FeldBreite = value; }            
        }

        public bool FormularfeldBleiben
        {
            get { return m_FormularfeldBleiben; }
            set { m_FormularfeldBleiben = value; }            
        }

        public bool Checkbox
        {
            get { return m_Checkbox; }
            set { m_Checkbox = value; }
        }

        public bool SeitenzaehlerAusgeben
        {
            get { return m_SeitenzaehlerAusgeben; }
            set { m_SeitenzaehlerAusgeben = value; }
        }

        /// <summary>
        /// The getter never returns null: an empty list is created on first read, and also after
        /// null has been assigned.
        /// </summary>
        public List<BT_DruckVarWert> Liste
        {
            get
            {
                if (m_ListeFuerTabelle == null)
                {
                    m_ListeFuerTabelle = new List<BT_DruckVarWert>();
                }
                return m_ListeFuerTabelle;
            }
            set { m_ListeFuerTabelle = value; }
        }
    }
}
