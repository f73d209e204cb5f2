using System;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
	#region BT_KennzeichenErweiterung

	/// <summary>
	/// Klasse BT_KennzeichenErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "KennzeichenErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt")]
	public class @BT_KennzeichenErweiterung : BT_Erweiterung
	{
		#region Private Membervariablen
		/// <summary>
		/// Nullable, so null means the flag was not given, unlike false, which states the plate is
		/// known.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_AmtlichesKennzeichenNichtBekannt;
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Konstruktor
		/// </summary>
		public @BT_KennzeichenErweiterung() : base() {}
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		/// <param name="_initFlag">Flag zur Initialisierung</param>
		public @BT_KennzeichenErweiterung(bool _initFlag) : base(_initFlag)
		{
			// The parameterless constructor skips this, so deserialised or default-built objects
			// keep null until a value is read or set.
			if(_initFlag)
			{
				// Initialize is virtual and runs after the base constructor; a subclass override
				// would run before that subclass's own constructor body.
				Initialize();
			}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Kennzeichen noch nicht bekannt bzw. nicht zugeteilt (noch nicht in der Zulassungsstelle bearbeitet).
		/// </summary>
		[DataMember]		
		[XmlElement(ElementName = "AmtlichesKennzeichenNichtBekannt", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<bool> AmtlichesKennzeichenNichtBekannt 
		{
			get 
			{
				return m_AmtlichesKennzeichenNichtBekannt;
			}
			set 
			{
				m_AmtlichesKennzeichenNichtBekannt = value;
			}
		}
		#endregion
		
		#region public Methoden
		/// <summary>
		/// Initialisierung der Standardwerte
		/// </summary>
		public override void Initialize()
		{
			// The default assumes the plate is known; set true only while registration is still
			// pending.
			AmtlichesKennzeichenNichtBekannt = false;
		}
		#endregion
	}
	#endregion
}
