namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Der Name mit dem Wert für das Druckobjekt
    /// </summary>
    public class BT_DruckIntWert
    {
        /// <summary>
        /// Nullable, so an instance can exist with no variable number.
        /// </summary>
        private int? m_VarNr;
        private object m_Wert;

        /// <summary>
        /// Der Name mit dem Wert für das Druckobjekt
        /// </summary>
        public BT_DruckIntWert()
        {
        }
        /// <summary>
        /// Der Name mit dem Wert für das Druckobjekt
        /// </summary>
        public BT_DruckIntWert(int? _varNr)
        {
            m_VarNr = _varNr;
        }
        /// <summary>
        /// Der Name mit dem Wert für das Druckobjekt
        /// </summary>
        public BT_DruckIntWert(int? _varNr, object _wert)
        {
            m_VarNr = _varNr;           
            m_Wert = _wert;
        }

        /// <summary>
        /// die Nummer der Variable im Baustein
        /// </summary>
        public int? VarNr
        {
            get { return m_VarNr; }
            set { m_VarNr = value; }
        }

        /// <summary>
        /// Dert der gesetzt wird
        /// </summary>
        public object Wert
        {
            get { return m_Wert; }
            set { m_Wert = value; }            
        }
    }
}
