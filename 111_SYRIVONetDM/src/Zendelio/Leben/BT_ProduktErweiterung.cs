/*
 * Adds further parts to the product extension from the Tarifierung namespace, serialized as
 * elements of its own XML namespace and as data-contract members. Each part is a plain property
 * over a private field, except the two list properties, which create an empty list when first
 * read. Construct with true so that Initialize builds a default child object for each object-typed
 * part and seeds each list with one default entry. The parameterless constructor leaves the object
 * parts null until they are assigned. Risikoprofil is the only value-typed part, and Initialize
 * never sets it.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ServiceModel;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	///<summary>
	///Erweiterungen im Rahmen von Tarifanfrage, Antrag und Bestand.
	///</summary>
	[XmlType(TypeName="ProduktErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
	[Serializable]
	[DataContract]
	public class BT_ProduktErweiterung : Zendelio.Tarifierung.BT_ProduktErweiterung
	{
		public BT_ProduktErweiterung(): base() {}
		/// <summary>
		/// With true, Initialize is called once the base constructor has returned; with false no
		/// part is created here.
		/// </summary>
		public BT_ProduktErweiterung(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				this.Initialize();
			}
		}
				
		#region Properties
		/// <summary>
		/// Object parts use IsNullable false, so a null part is left out of the XML instead of
		/// being written as nil.
		/// </summary>
		[DataMember][XmlElement(ElementName="BieneMajaDaten", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		[BT_NichtOeffentlich]
		public BT_BieneMajaDaten BieneMajaDaten
		{
			get 
			{
				return this.m_BieneMajaDaten;
			}
			set
			{
				this.m_BieneMajaDaten = value;
			}
		}
		[XmlIgnore()]
		private BT_BieneMajaDaten m_BieneMajaDaten;
		
		[DataMember][XmlElement(ElementName="FirmenProdukt", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		[BT_NichtOeffentlich]
		public BT_FirmenProdukt FirmenProdukt
		{
			get 
			{
				return this.m_FirmenProdukt;
			}
			set
			{
				this.m_FirmenProdukt = value;
			}
		}
		[XmlIgnore()]
		private BT_FirmenProdukt m_FirmenProdukt;
		
		[DataMember][XmlElement(ElementName="VerlaufZuzahlung", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		[BT_NichtOeffentlich]
		public BT_List<Bipro.Leben.BT_Verlauf> VerlaufZuzahlung
		{
			get 
			{
				// This getter never returns null. A missing list, including one cleared by
				// assigning null, is replaced by a new empty list on read, so callers can Add
				// without a null check.
				if(this.m_VerlaufZuzahlung == null)
				{
					this.m_VerlaufZuzahlung = new BT_List<Bipro.Leben.BT_Verlauf>();
				}
				return this.m_VerlaufZuzahlung;
			}
			set
			{
				this.m_VerlaufZuzahlung = value;
			}
		}
		[XmlIgnore()]
		private BT_List<Bipro.Leben.BT_Verlauf> m_VerlaufZuzahlung;
		
		[DataMember][XmlElement(ElementName="Ergebnis", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		[BT_NichtOeffentlich]
		public BT_Ergebnis Ergebnis
		{
			get 
			{
				return this.m_Ergebnis;
			}
			set
			{
				this.m_Ergebnis = value;
			}
		}
		[XmlIgnore()]
		private BT_Ergebnis m_Ergebnis;
		
		[DataMember][XmlElement(ElementName="ADG", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		[BT_NichtOeffentlich]
		public BT_List<BT_ADG> ADG
		{
			get 
			{
				// Uses the same lazy creation as VerlaufZuzahlung, so reading ADG never yields
				// null.
				if(this.m_ADG == null)
				{
					this.m_ADG = new BT_List<BT_ADG>();
				}
				return this.m_ADG;
			}
			set
			{
				this.m_ADG = value;
			}
		}
		[XmlIgnore()]
		private BT_List<BT_ADG> m_ADG;
		
		/// <summary>
		/// This is the only part here without BT_NichtOeffentlich. Because IsNullable is true, a
		/// null value is written as a nil element.
		/// </summary>
		[DataMember][XmlElement(ElementName="Risikoprofil", IsNullable=true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		public BT_ST_Risikoprofil? Risikoprofil
		{
			get 
			{
				return this.m_Risikoprofil;
			}
			set
			{
				this.m_Risikoprofil = value;
			}
		}
		[XmlIgnore()]
		private BT_ST_Risikoprofil? m_Risikoprofil;
		
		[DataMember][XmlElement(ElementName="Beitragsdepot", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		[BT_NichtOeffentlich]
		public BT_Beitragsdepot Beitragsdepot
		{
			get 
			{
				return this.m_Beitragsdepot;
			}
			set
			{
				this.m_Beitragsdepot = value;
			}
		}
		[XmlIgnore()]
		private BT_Beitragsdepot m_Beitragsdepot;
		
		#endregion
		
		#region Methoden
		///<summary>
		///Standard-Initialisierung, die Datentypen mit definierten Default-Werten versorgt 
		///</summary>
		public override void Initialize()
		{this.FirmenProdukt = new BT_FirmenProdukt(true);
			this.BieneMajaDaten = new BT_BieneMajaDaten(true);
			// Assigning a fresh list discards any entries already present, so calling Initialize
			// again resets each list to exactly one default entry, as in the VerlaufZuzahlung
			// lines below.
			this.ADG = new BT_List<BT_ADG>();
			this.ADG.Add(new BT_ADG(true));
			this.VerlaufZuzahlung = new BT_List<Bipro.Leben.BT_Verlauf>();
			this.VerlaufZuzahlung.Add(new Bipro.Leben.BT_Verlauf(true));
			this.Ergebnis = new BT_Ergebnis(true);
			this.Beitragsdepot = new BT_Beitragsdepot(true);
		}
		
		#endregion
	}
}
