/*
 * Holds a Berufsgruppe in the BiPRO leben XML namespace. ArtID is serialized by this class, while
 * Ermittlung is not serialized here and is kept in a BT_BerufsgruppeErweiterung. The private
 * accessor creates that extension when the inherited Erweiterung is empty and otherwise casts it
 * or converts it through ErweiterungUmwandeln, throwing a BT_Exception that names the found type
 * when both fail. Initialize sets nothing, so the true-flag constructor adds only what the base
 * class initializes.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	[Serializable]
	[DataContract()]
	[XmlType(TypeName = "Berufsgruppe", Namespace = "http://www.bipro.net/namespace/leben")]
	public class BT_Berufsgruppe : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		#region Attribute, nicht serialisierbar
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBerufsgruppeBasis m_ArtID;
		#endregion

		#region Konstruktoren
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		public BT_Berufsgruppe()
		{}
		
		/// <summary>
		/// _initFlag = true ruft die Methode "Initialize" auf
		/// </summary>
		public BT_Berufsgruppe(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion
		#region serialisierbare Attribute

		/// <summary>
		/// Serialized with IsNullable = true.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBerufsgruppeBasis ArtID
		{
			get
			{
				return m_ArtID;
			}
			set
			{
				m_ArtID = value;
			}
		}

		#endregion

		#region Abkürzungen Erweiterung

		[XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Leben.BT_BerufsgruppeErweiterung BerufsgruppeErweiterung
		{
			get
			{
				// Creating the extension on demand means even reading Ermittlung assigns
				// Erweiterung on an object that had none.
				if (this.Erweiterung == null) this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Leben.BT_BerufsgruppeErweiterung();
				SYRIVO.Net.DM.Zendelio.Leben.BT_BerufsgruppeErweiterung berufsgruppeErweiterung;
				berufsgruppeErweiterung = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Leben.BT_BerufsgruppeErweiterung;
				if (berufsgruppeErweiterung == null)
				{
					// The shortcut below reads and writes the object this conversion returns.
					berufsgruppeErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Leben.BT_BerufsgruppeErweiterung>();
				}
				if (berufsgruppeErweiterung == null)
				{
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name)));
				}
				return berufsgruppeErweiterung;
			}
		}
		#endregion
		#region Abkürzungen der Erweiterung
		[XmlIgnore()]
		public SYRIVO.Net.DM.Zendelio.Leben.BT_ST_ErmittlungsartBerufsgruppe? Ermittlung
		{
			get
			{
				// The accessor is evaluated on each get and set, so every access repeats the type
				// check and any conversion.
				return BerufsgruppeErweiterung.Ermittlung;
			}
			set
			{
				BerufsgruppeErweiterung.Ermittlung = value;
			}
		}
        #endregion

		#region Methoden

		/// <summary>
		/// Left empty: a true init flag adds no sample values at this level.
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion
	}
}
