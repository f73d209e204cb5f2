/*
 * Holds the BiPRO KfzVersicherung product: a list of insured vehicles written as
 * VersichertesFahrzeug elements. It also exposes Tarifstufe, Produktschluessel, Sammelnummer and
 * Rahmennummer, which are XML-ignored here and stored in a KfzVersicherungErweiterung inside the
 * base class's Erweiterung. A private accessor creates that extension on first use and converts
 * one of another type through ErweiterungUmwandeln. It throws BT_Exception when conversion yields
 * null.
 */
namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net;
	using SYRIVO.Net.Global;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.Global.Meldung;
	using SYRIVO.Net.DM.Basis;

	/// <summary>
	/// KfzVersicherung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "KfzVersicherung", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_KfzVersicherung: SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt 
	{
		/// <summary>
		/// VersichertesFahrzeug
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_VersichertesFahrzeug> m_VersichertesFahrzeug;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_KfzVersicherung() : base()
		{
		}

		public BT_KfzVersicherung(bool _initFlag) : base(_initFlag)
		{
		    if (_initFlag)
		    {
				this.Initialize();
		    }
		}

		[DataMember()]
		[XmlElement(ElementName="VersichertesFahrzeug", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=false)]
		public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_VersichertesFahrzeug> VersichertesFahrzeug 
		{ 
			get 
			{
				// Created on first read, so the getter never returns null even after null was
				// assigned.
				if (this.m_VersichertesFahrzeug == null)
				{
					this.m_VersichertesFahrzeug = new BT_List<SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_VersichertesFahrzeug>();
				}
				return this.m_VersichertesFahrzeug;
			}
			
			set 
			{
				this.m_VersichertesFahrzeug = value;
			}
		} 


		[XmlIgnore] 
		private SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzVersicherungErweiterung KfzVersicherungErweiterung
		{
			get
			{
				if(this.Erweiterung == null)
				{
					this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzVersicherungErweiterung();
				}
				SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzVersicherungErweiterung xerw = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzVersicherungErweiterung;
				if (xerw == null)
				{
					xerw = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzVersicherungErweiterung>();
				}
				if (xerw == null)
				{
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, 
						string.Format(Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name)));
				}
				return xerw;
			}
		}


		/// <summary>
		/// Tarifstufe, Produktschluessel, Sammelnummer and Rahmennummer all forward to the
		/// extension, so each get or set first goes through the accessor above.
		/// </summary>
		[XmlIgnore]
		public SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_Tarifstufe? Tarifstufe
		{ 
			get 
			{ 
				return KfzVersicherungErweiterung.Tarifstufe; 
			}
			set 
			{ 
				KfzVersicherungErweiterung.Tarifstufe = value; 
			}
		}


		[XmlIgnore]
		public SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_Produktschluessel? Produktschluessel
		{ 
			get 
			{ 
				return KfzVersicherungErweiterung.Produktschluessel; 
			}
			set 
			{ 
				KfzVersicherungErweiterung.Produktschluessel = value; 
			}
		}


		[XmlIgnore]
		public Int32? Sammelnummer
		{ 
			get 
			{ 
				return KfzVersicherungErweiterung.Sammelnummer; 
			}
			set 
			{ 
				KfzVersicherungErweiterung.Sammelnummer = value; 
			}
		}


		[XmlIgnore]
		public Int32? Rahmennummer
		{ 
			get 
			{ 
				return KfzVersicherungErweiterung.Rahmennummer; 
			}
			set 
			{ 
				KfzVersicherungErweiterung.Rahmennummer = value; 
			}
		}

		public override void Initialize ()
		{
			// Replaces any existing list with a new one holding a single vehicle built with true,
			// so that vehicle fills its own sample values too.
			this.VersichertesFahrzeug = new BT_List<SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_VersichertesFahrzeug>();
			this.VersichertesFahrzeug.Add(new BT_VersichertesFahrzeug(true));
		}
	}
}
