/*
 * Abstract base for the allgemein types. It adds an optional extension object on top of
 * BT_BasisObjekt and a virtual Initialize hook that overrides can use to fill placeholder values.
 */
namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    using global::System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM;

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Objekt",
    Namespace = "http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_Objekt : global::SYRIVO.Net.DM.Basis.BT_BasisObjekt
    {
        
        [XmlIgnore]
        private BT_Erweiterung m_Erweiterung;        

        public BT_Objekt()
        {
        }

        public BT_Objekt(bool _initFlag)
        {
            if (_initFlag)
            {
                // Initialize is virtual, so an override in a subclass runs here, before that
                // subclass's own constructor body.
                this.Initialize();
            }
        }
        
        [DataMember]
        [XmlElement(ElementName = "Erweiterung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public BT_Erweiterung Erweiterung
        { 
            get
            {
                return m_Erweiterung;
             }
            set
            {
                m_Erweiterung = value;
             }
        }

        /// <summary>
        /// Converts the stored extension to T and stores it; a failed conversion keeps the stored
        /// one.
        /// </summary>
        protected T ErweiterungUmwandeln<T>() where T : BT_Erweiterung
        {
            // A null from Clone passes the cast and reaches the caller as null. A result of
            // another type makes the cast throw InvalidCastException.
            T umgewandelt = (T)Erweiterung.Clone(typeof(T));
            if (umgewandelt != null)
                Erweiterung = umgewandelt;
            return umgewandelt;
        }
        
        public virtual void Initialize()
        {
        }
    }
}
