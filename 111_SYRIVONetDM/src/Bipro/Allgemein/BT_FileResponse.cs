namespace SYRIVO.Net.DM.Bipro.Allgemein
{    
    /// <summary>
    /// FileResponse.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FileResponse", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_FileResponse : BT_ProzessAntwort
    {
        /// <summary>
        /// Backing field for the file list; it stays null until first read or assignment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Basis.BT_List<BT_Datei> m_Datei;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_FileResponse() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_FileResponse(bool _initFlag) : 
                base(_initFlag)
        {
            // Gibt es etwas zu initialisieren?
            if (_initFlag)
            {
                // Initialisierung ausführen.
                Initialize();
            }
        }
        
        /// <summary>
        /// Eine Übersicht der angehängten Datendateien zu dem Anhang.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Datei", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public Basis.BT_List<BT_Datei> Datei
        {
            get
            {
                // Lazy creation means reading Datei never returns null, even after null was
                // assigned through the setter.
                if (this.m_Datei == null)
                {
                    this.m_Datei = new Basis.BT_List<BT_Datei>();
                }
                
                return this.m_Datei;
            }
            set
            {
                // Null may be assigned; the next read replaces it with an empty list.
                this.m_Datei =  value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // A fresh list is assigned first so initialising always leaves exactly one sample
            // file, even if files were present before.
            this.Datei = new Basis.BT_List<BT_Datei>();
            this.Datei.Add(new BT_Datei(true));
        }
    }
}
