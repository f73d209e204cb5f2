using System.Xml;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Erweiterung.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Erweiterung", Namespace="http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_Erweiterung : Basis.BT_BasisObjekt
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_Erweiterung() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_Erweiterung(bool _initFlag)
        {
            // Gibt es etwas zu initialisieren?
            if (_initFlag)
            {
                // Initialisierung ausführen.
                Initialize();
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public virtual void Initialize()
        {
        }
    }
}
