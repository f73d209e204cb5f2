/*
 * Wraps a single nullable BT_ST_Kennzeichenart value in an evb-namespace object over BT_Objekt.
 * This lets the kind of plate travel through both XmlSerializer and DataContractSerializer as its
 * own element.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using System.Runtime.Serialization;


    /// <summary>
    /// Die Art des Kennzeichens des Fahrzeuges
    /// </summary>
    [XmlType("Kennzeichenart", Namespace = "http://www.bipro.net/namespace/evb")]
    [DataContract(Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    public class BT_Kennzeichenart : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        #region Class-Level Fields
        [XmlIgnore()]        
        private Nullable<BT_ST_Kennzeichenart> m_MerkmalKennzeichenart;

        #endregion


        #region Constructors
        public BT_Kennzeichenart()
            : base() { }


        /// <param name="_initFlag"></param>
        public BT_Kennzeichenart(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize runs only for true, after base(_initFlag) has returned.
            if (_initFlag) Initialize();
        }

        #endregion


        #region Properties
        /// <summary>
        /// IsNullable = true makes an unset value appear as a nil element rather than being
        /// omitted.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "MerkmalKennzeichenart", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = true)]
        public Nullable<BT_ST_Kennzeichenart> MerkmalKennzeichenart
        {
            get { return this.m_MerkmalKennzeichenart; }
            set { this.m_MerkmalKennzeichenart = value; }
        }

        #endregion


        #region Initializers
        /// <summary>
        /// The body is empty, so even the flag constructor leaves MerkmalKennzeichenart null.
        /// </summary>
        public override void Initialize()
        {
        }

        #endregion


        #region Local Methods

        #endregion
    }
}
