using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;


namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    /// <summary> 
    /// Berater, der die im Beratungswunsch beschriebene Beratung für den Arbeitgeber und/oder Arbeitnehmer durchführt.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName = "Erfasser", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_Erfasser : BT_Partnerrolle  
    {
         ///<summary>
         /// Default Constructor. Tries to be minimalistic.
         ///</summary>
        public BT_Erfasser()
                : base()
        {
        }

        /// <summary>
        /// Constructor with InitalizeFlag
        /// </summary>
        public  BT_Erfasser(bool _initFlag): base(_initFlag)
        {
            // The class adds no fields of its own, so all its data comes from the base role.
            if (_initFlag)
                {
                   // Initialize is empty here, so apart from whatever the base constructor does,
                   // the flag has no effect for this type.
                   Initialize();
                }
        } //BT_Erfasser 

        #region Eigenschaften

        #endregion

        /// <summary>
        /// Operation für die Erzeugung reiner Demodaten.
        /// </summary>
        public override void Initialize( )
        {
        } //Initialize

    } // BT_Erfasser
} // SYRIVO.Net.DM.Zendelio.Tarifierung
