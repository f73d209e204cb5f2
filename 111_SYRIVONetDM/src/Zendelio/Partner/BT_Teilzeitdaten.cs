/*
 * Holds part-time figures: part-time and full-time hours as decimals, the years of part-time until
 * pension, and a flag for calculating with part-time pay. All four are nullable and serialize with
 * IsNullable true, so a missing value appears as a nil element. The setters store any value
 * without range checks, and only when it differs from the current one.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Teilzeitdaten", Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
	public class BT_Teilzeitdaten : BT_Objekt
	{
		[XmlIgnore]
		private decimal? m_StundenTeilzeit;
		[XmlIgnore]
		private decimal? m_StundenVollzeit;
		[XmlIgnore]
		private int? m_JahreTeilzeitBisPension;
		[XmlIgnore]
		private Nullable<bool> m_BerechnungMitTeilzeitbezuegen;
		
		
		public BT_Teilzeitdaten() : base() {}
		
		/// <summary>
		/// With true, the base constructor runs and Initialize then sets all four properties;
		/// otherwise they stay null.
		/// </summary>
		public BT_Teilzeitdaten(bool _initFlag)
			: base(_initFlag)
		{
		if (_initFlag)
		{
		Initialize();
		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "StundenTeilzeit", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public decimal? StundenTeilzeit
		{
			get {return this.m_StundenTeilzeit;}
    		set {
    			// A null value passes the comparison like any other, so assigning null clears the
    			// hours.
    			if (!(this.m_StundenTeilzeit == value))
    			{
	    			this.m_StundenTeilzeit = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "StundenVollzeit", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public decimal? StundenVollzeit
		{
			get {return this.m_StundenVollzeit;}
    		set {
    			if (!(this.m_StundenVollzeit == value))
    			{
	    			this.m_StundenVollzeit = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "JahreTeilzeitBisPension", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public int? JahreTeilzeitBisPension
		{
			get {return this.m_JahreTeilzeitBisPension;}
    		set {
    			if (!(this.m_JahreTeilzeitBisPension == value))
    			{
	    			this.m_JahreTeilzeitBisPension = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "BerechnungMitTeilzeitbezuegen", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public Nullable<bool> BerechnungMitTeilzeitbezuegen
		{
			get {return this.m_BerechnungMitTeilzeitbezuegen;}
    		set {
    			if (!(this.m_BerechnungMitTeilzeitbezuegen == value))
    			{
	    			this.m_BerechnungMitTeilzeitbezuegen = value;
	    		}
    		}
		}
		
		/// <summary>
		/// Sets all four properties of this class to fixed values.
		/// </summary>
		public override void Initialize()
		{
			//Basisfelder
			this.StundenTeilzeit = new decimal( 1.99 );
			// Both hour fields get new decimal(1.99), which converts the double to 1.99.
			// JahreTeilzeitBisPension becomes 1 and the flag becomes false.
			this.StundenVollzeit = new decimal( 1.99 );
			this.JahreTeilzeitBisPension = 1;
			this.BerechnungMitTeilzeitbezuegen = false;
		}
	}
}
