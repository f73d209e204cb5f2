using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;


namespace SYRIVO.Net.DM.Bipro.Analyse
{
    /// <summary>
    /// Ein BT_BeihilfeVertrag ist ein spezieller Krankenversicherungsvertrag, der zus&auml;tzlich spezielle Beihilfeangaben wie den Beihilfesatz enth&auml;lt.
    /// 
    /// 25.05.2006 - added Initialize() 
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "BeihilfeVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
    [DataContract]
    public class BT_BeihilfeVertrag : BT_PkvVertrag

    {

        #region members  

        [XmlIgnore]
        private Nullable<decimal> m_Beihilfesatz;

        #endregion


        /// <summary>
        /// <para>Konstruktor</para>
        /// Der Konstruktor kann au&szlig;erhalb von standalone Projekten auch mit Parameter versorgt werden, in diesem Fall erfolgt
        /// automatisch ein Aufruf von Initialize().
        /// </summary>
        public BT_BeihilfeVertrag()
            : base()
        {

        }

        /// <summary>
        /// Konstruktor mit Initialisierungsmoeglichkeit
        /// </summary>
        /// <param name="_initFlag">falls true, erfolgt Aufruf von Initialize()</param>
        public BT_BeihilfeVertrag(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }



        /// <summary>
        /// <para>Satzangabe der Beihilfe in Prozent, z.B. 75 (%).</para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Beihilfesatz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_Valid(MinWert = "0")]
        public Nullable<decimal> Beihilfesatz
        {
            get { return m_Beihilfesatz; }
            set
            {
                // The percentage check is skipped when the value is unchanged or null, so null
                // always clears the rate and an unchanged value is never revalidated.
                if (m_Beihilfesatz != value && value.HasValue)
                {
                    BT_Exception bt_Exception;
                    // An invalid percentage throws before assignment, leaving the previous rate in
                    // place.
                    if (!BT_ST_Prozent.IsValid(value, out bt_Exception))
                    {
                        throw bt_Exception;
                    }
                }
                m_Beihilfesatz = value;
            }
        }


        /// <summary>
        /// Mitglied initialisieren
        /// </summary>
        public override void Initialize()
        {

            // Assigning through the property makes the initial value pass the same percentage
            // check as any other input.
            Beihilfesatz = 1.99M;

        } // public override void Initialize()

        public void SetBeihilfesatz(string _satz)
        {
            Nullable<decimal> result = null;

            try
            {
                // Convert.ToDecimal uses the current culture, so "75,5" and "75.5" may be read
                // differently; a null string yields 0, not null.
                result = Convert.ToDecimal(_satz);
            }
            catch (FormatException)
            {
                // Only a format error maps to null and thus clears the rate; an overflow or an
                // invalid percentage still throws.
                result = null;
            }
            Beihilfesatz = result;
        }



    } // Ende class BT_BeihilfeVertrag



}
