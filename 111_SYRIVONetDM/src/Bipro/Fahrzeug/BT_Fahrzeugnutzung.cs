/*
 * Abstract base for vehicle-usage records: it serializes a Garage value and exposes
 * Fahrzeugverwendung through a BT_FahrzeugnutzungErweiterung, created on first use and kept in the
 * inherited Erweiterung member.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Fahrzeugnutzung", Namespace="http://www.bipro.net/namespace/fahrzeug")]
	public abstract class BT_Fahrzeugnutzung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{		
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumGarageBasis m_Garage;

		public BT_Fahrzeugnutzung()
			: base()
		{
		}

		public BT_Fahrzeugnutzung(Boolean _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		[DataMember]
		[XmlElement(ElementName="Garage", IsNullable=true, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumGarageBasis Garage
		{
			get
			{
				return this.m_Garage;
			}
			set
			{
				this.m_Garage = value;
			}
		}

		/// <summary>
		/// Same resolution as in BT_Fahrzeug: create the extension if Erweiterung is null,
		/// otherwise cast it or convert it via ErweiterungUmwandeln, and throw the
		/// FalscheErweiterung error when neither gives this type.
		/// </summary>
		[XmlIgnore]
		private SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugnutzungErweiterung FahrzeugnutzungErweiterung
		{
			get
			{
				if (Erweiterung == null)
					Erweiterung = new global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugnutzungErweiterung();
				var thisNvg_XYZ = this.Erweiterung as global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugnutzungErweiterung;
				if (thisNvg_XYZ == null)
				{
					thisNvg_XYZ = ErweiterungUmwandeln<global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugnutzungErweiterung>();
				}
				if (thisNvg_XYZ == null)
				{
					var tmpFactory = global::SYRIVO.Net.Global.BT_Singleton<global::SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance;
					var tmpMeldung = String.Format(global::SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(tmpFactory.GetBT_Meldung(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, tmpMeldung));
				}
				return thisNvg_XYZ;
			}
		}

		/// <summary>
		/// Reading this on a fresh object creates the extension as a side effect; the value is
		/// XML-ignored here and lives only in the extension.
		/// </summary>
		[XmlIgnore]
		public global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_Fahrzeugverwendung? Fahrzeugverwendung
		{
			get
			{
				return FahrzeugnutzungErweiterung.Fahrzeugverwendung;
			}
			set
			{
				FahrzeugnutzungErweiterung.Fahrzeugverwendung = value;
			}
		}

		/// <summary>
		/// Empty, so at this level the init flag adds no sample data beyond what the base
		/// constructor does.
		/// </summary>
		public override void Initialize()
		{
		}
	}
}
