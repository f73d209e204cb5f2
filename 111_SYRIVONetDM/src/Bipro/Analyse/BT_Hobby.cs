/*
 * Holds a single free-text description for the BIPRO analysis namespace and serializes it as the
 * element "Bezeichnung". The setter checks each new non-null text with BT_ST_Text255 before
 * storing it.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    [Serializable, DataContract, XmlType(TypeName = "Hobby", Namespace = "http://www.bipro.net/namespace/analyse")]
    public class BT_Hobby : BT_Objekt
    {
        #region Member Variables
        [XmlIgnore]
        private String m_Bezeichnung;
        #endregion

        #region Constructors

        public BT_Hobby()
        {
        }

        /// <summary>
        /// With the flag set, Initialize fills in a sample value after the base constructor has
        /// run. The parameterless constructor leaves the description null.
        /// </summary>
        public BT_Hobby(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag) Initialize();
        }
        #endregion

        #region Properties
        [XmlElement(ElementName = "Bezeichnung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        public String Bezeichnung
        {
            get
            {
                return m_Bezeichnung;
            }
            set
            {
                // The check runs only when the value changes and is not null. A null value clears
                // the field without a check. An invalid text throws the validator's BT_Exception
                // before the assignment, so the old value stays.
                if(m_Bezeichnung != value)
                {
                    if (value != null)
                    {
                        BT_Exception ex;

                        if (!BT_ST_Text255.IsValid(value, out ex))
                        {
                            throw ex;
                        }
                    }
                }
                m_Bezeichnung = value;
            }
        }

        #endregion

        public override void Initialize()
        {
            Bezeichnung = "Test";
        }
    }
}
