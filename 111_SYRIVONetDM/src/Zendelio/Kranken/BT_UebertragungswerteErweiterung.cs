/*
 * Extends BT_Erweiterung with a single text field, KVNr, for XML and DataContract serialization.
 * The setter validates changed non-null values with BT_ST_Text060 and throws the validator's
 * exception on failure. The bool constructor fills in a sample value through Initialize.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "UebertragungswerteErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
    public class BT_UebertragungswerteErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
    {
        #region Felder

        [XmlIgnore]
        private string m_KVNr;

        #endregion
        #region Konstruktoren

        /// <summary>
        /// Konstruktor zum De-Serialisieren der Klasse
        /// </summary>
        public BT_UebertragungswerteErweiterung() : base ()
        {
        }

        /// <summary>
        /// Konstruktor zum manuellen Initialisieren von Objekten
        /// </summary>
        /// <param name="_initFlag"></param>
        public BT_UebertragungswerteErweiterung(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                 Initialize();
            }
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// IsNullable = false, so XmlSerializer leaves the KVNr element out when the value is null.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "KVNr", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        [BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
        public string KVNr
        {
            get
            {
                return m_KVNr;
            }
            set
            {
                BT_Exception ex;
                // Null or the current value bypass the check; starting from null, assigning "Test"
                // twice validates only the first time.
                if (m_KVNr != value && value != null)	
                {
                	if(!BT_ST_Text060.IsValid(value, out ex))
                	{
                		throw ex;
                	}
                }
                m_KVNr = value;
            }
        }

        #endregion
        #region Methoden

        /// <summary>
        /// Sets the sample value through the validating setter, so it must satisfy BT_ST_Text060.
        /// </summary>
        public override void Initialize()
        {
            KVNr = "Test";

        }
        #endregion
    }
}
