using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz {
	/// <summary>
	/// Gebaeudeeinheit in der Schadenklausel
	/// </summary>
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "Gebaeudeeinheit", Namespace = "http://services.versicherer.example/bipro/zendelio-rechtsschutz")]
	public class BT_Gebaeudeeinheit : BT_Objekt {
		#region Elements

		/// <summary>
		/// ArtID is nullable and has no default, so an unset unit type is serialised as an explicit
		/// nil element rather than being omitted.
		/// </summary>
		[XmlIgnore()]
		private BT_ST_Gebaeudeeinheit? m_ArtID;
		/// <summary>
		/// <para>Beschreibung: </para>
		/// <para>- Gebäudeeinheit</para>
		/// <para></para>
		/// <para>Schadenklausel: </para>
		/// <para>- Artschlüssel: 0 = Keine Doppelhaushälfte, 1 = Haus links, 2 = Haus rechts, 3 = Haus Mitte</para>
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-rechtsschutz")]
		public BT_ST_Gebaeudeeinheit? ArtID {
			get { return m_ArtID; }
			set {
				m_ArtID = value;
			}
		}

		#endregion


		#region Constructors

		public BT_Gebaeudeeinheit()
			: base() {
		}

		// Konstruktor mit initFlag
		public BT_Gebaeudeeinheit(bool _initFlag)
			: base(_initFlag) {
			// Runs after the base constructor has finished, so base initialisation happens before
			// this override's values are set.
			if (_initFlag) Initialize();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Deliberately empty, so the flag constructor leaves ArtID null just like the
		/// parameterless one.
		/// </summary>
		override public void Initialize() {
		}

		#endregion
	}
}
