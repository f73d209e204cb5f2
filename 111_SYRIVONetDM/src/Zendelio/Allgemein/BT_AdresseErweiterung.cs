namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.DM.Bipro.Kontext;
	using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
	using SYRIVO.Net.DM.Zendelio.KontextOrt;
	using SYRIVO.Net.DM.Zendelio.Partner;

	/// <summary>
	/// Erweitert den Adressentyp
	/// </summary>
	[Serializable()]
	[DataContractAttribute()]
	
	[XmlTypeAttribute(TypeName="AdresseErweiterung", Namespace="http://services.versicherer.example/bipro/zendelio-allgemein")]
	public class BT_AdresseErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
	{
		
		#region Member Felder
		///<summary>
		///Element Bundesland
		///</summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_Bundesland> m_Bundesland;
		#endregion Member Felder
	
		#region Constructors
		///<summary>
		///Konstruktor, der neues unbelegtes Objekt erzeugt.
		///</summary>
		public BT_AdresseErweiterung()
		{
		}
		
		///<summary>
		///Konstruktor, der neues Objekt erzeugt und ggf. initialisiert.
		///</summary>
		///<param name="_initFlag">false, neues unbelegtes Objekt wird erzeugt
		///<para>true, Objekt wird initialisiert (Belegung mit Standardwerten)</para>
		///</param>
		public BT_AdresseErweiterung(bool _initFlag) : base(_initFlag)
		{
			// The base BT_Erweiterung constructor runs first. Initialize below sets nothing, so
			// Bundesland remains null either way.
			if (_initFlag == true)
			{
				Initialize();
			}
		}
		#endregion Constructors
		
		#region Properties
		///<summary>
		///Element Bundesland vom Typ BT_ST_Bundesland
		///</summary>
		[DataMember()]
		[XmlElement(ElementName="Bundesland", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-allgemein")]
		public System.Nullable<BT_ST_Bundesland> Bundesland
		{
			get
			{
				return m_Bundesland;
			}
			set
			{
				// Null is kept and serialised as a nil Bundesland element, because IsNullable is
				// true.
				m_Bundesland = value;
			}
		}
		
		#endregion Properties
		
		#region Methods
		/// <summary>
		/// Intentionally sets no default for Bundesland. With _initFlag true or false, the result
		/// is the same as the empty constructor for this class's own field.
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion Methods
	}
}
