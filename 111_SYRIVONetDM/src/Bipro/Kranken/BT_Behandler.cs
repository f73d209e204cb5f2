/*
 * Describes a practitioner as a partner role with two values, a nullable Hausarzt flag and a
 * Fachrichtung text declared with length bounds 0 to 60. Both are serialised as XML elements in
 * the kranken namespace and as data members. A changed, non-null Fachrichtung goes through a
 * validator, so rejected text raises an exception instead of being stored. Constructing with true
 * runs the base constructor and then Initialize, which sets Hausarzt to false and Fachrichtung to
 * "Test".
 */
using System;
using System.Xml;
using System.Xml.Serialization;


using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;

using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kranken {
	[Serializable]
	[DataContract]
	[XmlType (TypeName = "Behandler", Namespace="http://www.bipro.net/namespace/kranken")]
	public class BT_Behandler : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
	{
		#region private Attributes
		/// <summary>
		/// Nullable, so an unknown value stays distinct from false; because IsNullable is true on
		/// the property, null is written as an xsi:nil element.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_Hausarzt;

		[XmlIgnore]
		private string m_Fachrichtung;
		#endregion private Attributes

		#region Constructors
		public BT_Behandler()
		{
		}
		public BT_Behandler(bool _initFlag) : base(_initFlag)
	  {
		  if (_initFlag)
		    Initialize();
		}
		#endregion  Constructors

		#region Implementierung: public Accessors
		/// <summary>
		/// Der Behandler, Hausarzt 
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Hausarzt", IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
		public System.Nullable<bool> Hausarzt
		{
			set { m_Hausarzt = value; }
			get{ return m_Hausarzt; }
		}

		/// <summary>
		/// der Fachrichtung bzw. das Fachgebiet des Behandlers 
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Fachrichtung", IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
		[BT_Valid (MinLaenge = "0", MaxLaenge = "60")]
		public string Fachrichtung
		{
			// Validation runs only when the value differs from the stored one and is not null.
			// Null clears the field without a check, and assigning the current value again skips
			// it. For example, "Test" from Initialize differs from the initial null and is
			// validated.
			set 
			{
				//ggf. Prüfung auf Gültigkeit und Schnittstellenkonformität
				if ((m_Fachrichtung != value) && (value != null))
				{
					BT_Exception btEx;
					// When IsValid fails it hands back the exception in btEx, which is thrown
					// before the assignment, so m_Fachrichtung keeps its previous value.
					if (!BT_ST_Text060.IsValid(value, out btEx)) throw btEx;  
				}
				m_Fachrichtung = value; 
			}
			get{ return m_Fachrichtung; }
		}
			
		#endregion  public Accessors

		#region Implementierung: public Initialization
	  /// <summary>
	  /// Assigns through the properties, so "Test" passes the same Fachrichtung check as any
	  /// caller's value.
	  /// </summary>
	  public override void Initialize() 
	  {
      Hausarzt = false;
      Fachrichtung = "Test";
	  }
		#endregion public Initialization
	}
}
