/*
 * Holds a water sports object of the liability schema together with its list of insured sport
 * boats, mapped for XML and data-contract serialization. The list getter creates an empty list on
 * first read, so callers can add boats without a null check. The bool constructor runs the base
 * constructor and then Initialize, which fills the list with one boat built through its own
 * initialization.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
    /// <summary>
    /// Datenelement für das Transportschema
    /// <p>Enthält Angaben des Produktes Wassersport</p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "Wassersport",Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public class BT_Wassersport : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        #region Field
        /// <summary>
        /// Mindestens 1 muss angegeben werden.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Basis.BT_List<BT_VersichertesSportboot> m_VersichertesSportboot;
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Wassersport()
        {
        }
        /// <inheritdoc/>> 
        public BT_Wassersport(bool _initFlag):base(_initFlag)
        {
            // The parameterless constructor, which XmlSerializer needs, leaves the list null until
            // the getter first runs.
            if(_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion Constructor
        #region Property
        /// <summary>
        /// Mindestens 1 muss angegeben werden.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VersichertesSportboot",IsNullable = false,Namespace = "http://www.bipro.net/namespace/haftpflicht")]
        public SYRIVO.Net.DM.Basis.BT_List<BT_VersichertesSportboot> VersichertesSportboot
        {
            get 
            {
                // Lazy creation means a read never returns null, even after null has been assigned
                // through the setter.
                if(m_VersichertesSportboot == null)
                {
                    m_VersichertesSportboot = new SYRIVO.Net.DM.Basis.BT_List<BT_VersichertesSportboot>();
                }
                return m_VersichertesSportboot;
            }
            set 
            {
                // Null is accepted here; the next read replaces it with a new empty list.
                m_VersichertesSportboot = value;
            }
        }
        #endregion Property
        #region Methods
        /// <summary>
        /// Initialisiert die Properties, die nicht NULL zulässig sind.
        /// </summary>
        public override void Initialize()
        {
            // Replaces any existing list, so boats added before a later call to Initialize are
            // dropped. The new list then holds exactly one boat.
            VersichertesSportboot = new SYRIVO.Net.DM.Basis.BT_List<BT_VersichertesSportboot>();
            VersichertesSportboot.Add(new SYRIVO.Net.DM.Bipro.Haftpflicht.BT_VersichertesSportboot(true));
        }
        #endregion Methods
    }
}
