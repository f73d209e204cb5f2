/*
 * Extends BT_Fahrzeug with two weights, a body type and its text, trailer operation and a
 * BT_LKWNutzung, all mapped to XML in the fahrzeug namespace and to a data contract. Members are
 * plain properties over private fields, except AufbautenText, whose setter checks new values
 * through BT_ST_Text030. The constructor taking true runs the base constructor with that flag and
 * then this class's Initialize, which sets sample values for four of the members.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    [XmlType(TypeName = "Zugmaschine", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    [Serializable()]
    [DataContract()]
    public class BT_Zugmaschine : BT_Fahrzeug
    {
        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private decimal? m_ZulaessigesGesamtgewicht;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private decimal? m_Nutzlast;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private BT_EnumAufbautenBasis m_Aufbauten;



        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private string m_AufbautenText;



        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private BT_ST_JaNeinKeineAntwort? m_AnhaengerBetrieb;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private BT_LKWNutzung m_LKWNutzung;


        public BT_Zugmaschine()
            : base()
        {
        }

        /// <summary>
        /// Initialize runs only when the flag is true; with the parameterless constructor every
        /// field declared here stays null.
        /// </summary>
        public BT_Zugmaschine(bool _initFlag) : base(_initFlag)
            {
            if (_initFlag)
                Initialize();
            }

        /// <summary>
        /// Nullable decimal with IsNullable true, written as nil while unset; no range check runs
        /// on it or on Nutzlast.
        /// </summary>
        [XmlElement(ElementName = "ZulaessigesGesamtgewicht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public decimal? ZulaessigesGesamtgewicht
            {
            get { return m_ZulaessigesGesamtgewicht; }
            set { m_ZulaessigesGesamtgewicht = value; }
            }


        [XmlElement(ElementName = "Nutzlast", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public decimal? Nutzlast
            {
            get { return m_Nutzlast; }
            set { m_Nutzlast = value; }
            }


        /// <summary>
        /// Initialize sets neither Aufbauten nor AnhaengerBetrieb, so they keep their default until
        /// assigned.
        /// </summary>
        [XmlElement(ElementName = "Aufbauten", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public BT_EnumAufbautenBasis Aufbauten
            {
            get { return m_Aufbauten; }
            set { m_Aufbauten = value; }
            }


        /// <summary>
        /// BT_Valid records 0 to 30 as length bounds on the member, while the setter enforces its
        /// own rule by calling BT_ST_Text030.
        /// </summary>
        [XmlElement(ElementName = "AufbautenText", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        [BT_Valid(MaxLaenge = "30",MinLaenge="0")]
        public string AufbautenText
            {
            get { return m_AufbautenText; }
            set 
                {
                BT_Exception ex;
                // Validation is skipped for null and for a value equal to the current one, so
                // clearing the text or assigning it again never throws; any other string that
                // fails BT_ST_Text030 throws the returned exception before the assignment, so the
                // old text stays.
                if ((m_AufbautenText != value) && (value != null) && (!BT_ST_Text030.IsValid(value, out ex)))
                    throw ex;
                
                m_AufbautenText = value; 
                }
            }


        [XmlElement(ElementName = "AnhaengerBetrieb", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public BT_ST_JaNeinKeineAntwort? AnhaengerBetrieb
            {
            get { return m_AnhaengerBetrieb; }
            set { m_AnhaengerBetrieb = value; }
            }

        /// <summary>
        /// With IsNullable false a null LKWNutzung is left out of the XML instead of being written
        /// as nil.
        /// </summary>
        [XmlElement(ElementName = "LKWNutzung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public BT_LKWNutzung LKWNutzung
            {
            get { return m_LKWNutzung; }
            set { m_LKWNutzung = value; }
            }


        /// <summary>
        /// Does not call base.Initialize(), so this call sets only 1.99 for both weights, the text
        /// "Test", which goes through the checking setter, and a new BT_LKWNutzung built with true.
        /// </summary>
        public override void Initialize()
            {
            ZulaessigesGesamtgewicht = 1.99m;

            Nutzlast = 1.99m;

            AufbautenText = "Test";

            LKWNutzung = new BT_LKWNutzung(true);

            }






        }
}
