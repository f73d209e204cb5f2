/*
 * A process response in the kraftfahrt namespace that carries a single vehicle search, of the same
 * BT_Fahrzeugsuche type that BT_VehicleRequest uses, on top of the base response data. The bool
 * constructor runs the base constructor and then Initialize, which gives the response its own new
 * search object. With the parameterless constructor, Fahrzeugsuche stays null and is left out of
 * the XML.
 */
using System;

using SYRIVO.Net.DM;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Properties;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="VehicleResponse", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_VehicleResponse :
        SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAntwort {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private BT_Fahrzeugsuche m_Fahrzeugsuche;

        
        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        public BT_VehicleResponse() {
        }
    
        public BT_VehicleResponse(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        [DataMember()]
        [XmlElement(ElementName="Fahrzeugsuche", IsNullable=false, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public BT_Fahrzeugsuche Fahrzeugsuche
        {
            get { return m_Fahrzeugsuche; }
            set { m_Fahrzeugsuche = value; }
        }
        
        #endregion
    
        /// <summary>
        /// Creates the search with its own init flag set, so its defaults are filled in too; any
        /// search assigned earlier is replaced.
        /// </summary>
        public override void Initialize() {
            this.Fahrzeugsuche = new BT_Fahrzeugsuche(true);
        }
    }
}
