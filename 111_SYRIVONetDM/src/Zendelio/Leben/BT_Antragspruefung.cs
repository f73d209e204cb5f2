/*
 * Holds the application-check data of a request as a serializable record that extends
 * BT_ZusaetzlicheAntragsdaten with six optional values, each kept in a private field behind a
 * plain get/set property. Attributes map every property to an element in the zendelio-leben XML
 * namespace and to a data-contract member, so the same object can pass through XmlSerializer and
 * DataContractSerializer. Construction with true fills all six values, including a nested
 * BT_Pruefergebnis that builds its own filled lists.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	#region using

	using SYRIVO.Net.DM.Bipro.Tarifierung;

	#endregion

	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName="Antragspruefung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Antragspruefung : BT_ZusaetzlicheAntragsdaten
	{
        #region private Felder
        
        /// <summary>
        /// Fields start as null so an unset value stays distinct from false or 0; the serializers
        /// work from the public properties, not from these fields.
        /// </summary>
        [XmlIgnore]
        private Boolean? m_fragenAmPOS = null;
        
        [XmlIgnore]
        private String m_technischeDaten = null;
        
        [XmlIgnore]
        private BT_Pruefergebnis m_Pruefergebnis = null;
        
        [XmlIgnore]
        private int? m_AnzahlPruefungen = null;
        
        [XmlIgnore]
        private Boolean? m_ScanAntrag = null;
        
        [XmlIgnore]
        private Boolean? m_Voranfrage = null;
        
        #endregion

		
		#region Konstruktoren

		/// <summary>
		/// Leaves every value null; XmlSerializer needs a public parameterless constructor like
		/// this one to create the object before filling it.
		/// </summary>
		public BT_Antragspruefung()
			: base()
		{
		}
		
		/// <summary>
		/// The base constructor runs first with the same flag; only after it, and only for true,
		/// does Initialize fill this class's values.
		/// </summary>
		public BT_Antragspruefung(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}

		}
		#endregion

		#region Properties

		[DataMemberAttribute()]
		[XmlElement(ElementName="fragenAmPOS", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? fragenAmPOS
		{
		    get
		    {
		        return m_fragenAmPOS;
		    }
		    set
		    {
		        m_fragenAmPOS = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="technischeDaten", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public String technischeDaten
		{
		    get
		    {
		        return m_technischeDaten;
		    }
		    set
		    {
		        m_technischeDaten = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Pruefergebnis", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[BT_NichtOeffentlich()]
		public BT_Pruefergebnis Pruefergebnis
		{
		    get
		    {
		        return m_Pruefergebnis;
		    }
		    set
		    {
		        m_Pruefergebnis = value;
		    }
		}
		
		/// <summary>
		/// No range check is made, so zero and negative counts are stored as given; null is written
		/// as an element marked xsi:nil because IsNullable is true.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="AnzahlPruefungen", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public int? AnzahlPruefungen
		{
		    get
		    {
		        return m_AnzahlPruefungen;
		    }
		    set
		    {
		        m_AnzahlPruefungen = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="ScanAntrag", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? ScanAntrag
		{
		    get
		    {
		        return m_ScanAntrag;
		    }
		    set
		    {
		        m_ScanAntrag = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Voranfrage", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? Voranfrage
		{
		    get
		    {
		        return m_Voranfrage;
		    }
		    set
		    {
		        m_Voranfrage = value;
		    }
		}
		
		#endregion

        /// <summary>
        /// Assigns fixed values in one pass; the last step constructs BT_Pruefergebnis with true,
        /// which runs that class's Initialize, so one call here yields a result holding one detail
        /// entry in each of its two lists.
        /// </summary>
        public override void Initialize()
        {
          technischeDaten = "Test";
          fragenAmPOS = false;
          AnzahlPruefungen = 1;
          ScanAntrag = false;
          Voranfrage = false;
            Pruefergebnis = new BT_Pruefergebnis(true);
        }

	}


}
