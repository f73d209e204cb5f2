/*
 * Holds an amount together with a lower and an upper age, as a data object for both XmlSerializer
 * and DataContract serialization. The age fields are stored without checks. Only Betrag is
 * validated, through BT_ST_Betrag, and only when it changes to a non-null value. The bool
 * constructor fills the object with fixed sample values via Initialize.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "BeitragNachAltersgruppe", Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
    public class BT_BeitragNachAltersgruppe : BT_Objekt
    {
		#region Felder

        [XmlIgnore]
        private Int32? m_AlterVon;
        [XmlIgnore]
        private Int32? m_AlterBis;
        [XmlIgnore]
        private decimal? m_Betrag;

		#endregion
		#region Konstruktoren

		/// <summary>
		/// Konstruktor zum De-Serialisieren der Klasse
		/// </summary>
		public BT_BeitragNachAltersgruppe() : base ()
		{
		}

		/// <summary>
		/// Konstruktor zum manuellen Initialisieren von Objekten
		/// </summary>
		/// <param name="_initFlag"></param>
		public BT_BeitragNachAltersgruppe(bool _initFlag) : base(_initFlag)
		{
			// Only runs Initialize when asked; with false the object keeps whatever state the base
			// constructor leaves.
			if (_initFlag)
			{
				 Initialize();
			}
		}

		#endregion

		#region Eigenschaften

        /// <summary>
        /// IsNullable = true makes XmlSerializer write a null value as an element marked xsi:nil
        /// instead of leaving it out.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "AlterVon", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        public Int32? AlterVon
        {
            get
            {
                return m_AlterVon;
            }
            set
            {
                m_AlterVon = value;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "AlterBis", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        public Int32? AlterBis
        {
            get
            {
                return m_AlterBis;
            }
            set
            {
                m_AlterBis = value;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "Betrag", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public decimal? Betrag
        {
            get
            {
                return m_Betrag;
            }
            set
            {
                BT_Exception ex;
                // Validation is skipped for null and for a value equal to the current one. With
                // Betrag at 1.99, assigning 1.99 again stores it without calling
                // BT_ST_Betrag.IsValid, while assigning 2.50 validates first.
                if ((m_Betrag != value) && (value != null))	
                {
                	if(!BT_ST_Betrag.IsValid(value, out ex))
                	{
                		// Throws the exception produced by the validator, leaving m_Betrag
                		// unchanged.
                		throw ex;
                	}
                }
                m_Betrag = value;
            }
        }

		#endregion
		#region Methoden

        /// <summary>
        /// Sample values: both ages 1 and Betrag 1.99; the Betrag assignment goes through the
        /// validating setter.
        /// </summary>
        public override void Initialize()
        {
            AlterVon = 1;

            AlterBis = 1;

            Betrag = 1.99M;

        }
		#endregion
    }
}
