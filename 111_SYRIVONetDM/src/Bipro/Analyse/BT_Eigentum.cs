using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	#region BT_Eigentum

	/// <summary>Datenklasse von Eigentum
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[XmlType(TypeName = "Eigentum", Namespace = "http://www.bipro.net/namespace/analyse")]

	public class BT_Eigentum : BT_Objekt
	{

		#region Attribute

		/// <summary>Attribut fuer HundeVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_HundeVorhanden ;
		/// <summary>Attribut fuer KfzVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_KfzVorhanden ;
		/// <summary>Attribut fuer MopedVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_MopedVorhanden ;
		/// <summary>Attribut fuer MotorbooteVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_MotorbooteVorhanden ;
		/// <summary>Attribut fuer MotorradVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_MotorradVorhanden ;
		/// <summary>Attribut fuer NeubauGeplant</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_NeubauGeplant ;
		/// <summary>Attribut fuer OldtimerVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_OldtimerVorhanden ;
		/// <summary>Attribut fuer PferdeVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_PferdeVorhanden ;
		/// <summary>Attribut fuer SegelbooteVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_SegelbooteVorhanden ;
		/// <summary>Attribut fuer VermieteteImmobilieVorhanden</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_VermieteteImmobilieVorhanden ;
		/// <summary>Attribut fuer VermieteteImmobilie</summary>
		[XmlIgnore()]
		BT_List<BT_VermieteteImmobilie> m_VermieteteImmobilie ;
		/// <summary>Attribut fuer GeplanterNeubau</summary>
		[XmlIgnore()]
		BT_List<BT_GeplanterNeubau> m_GeplanterNeubau ;
		#endregion

		#region Konstruktoren

		#region BT_Eigentum
		/// <summary>Konstruktor
		/// <para>d_TXT_003788 : neue leere Instanz der Klasse BT_Eigentum</para> 
		/// </summary>
		public BT_Eigentum():base()
		{
		}
		#endregion // BT_Eigentum

		#region BT_Eigentum
		/// <summary>Konstruktor
		/// <para>d_TXT_003788 : neue leere Instanz der Klasse BT_Eigentum</para> 
		/// </summary>
		/// <param name="_initFlag">wenn true, dann werden alle nicht existierenden, aber notwendigen Instanzen erzeugt</para></param>
		public BT_Eigentum(bool _initFlag):base(_initFlag) 
		{
			// Only the flagged constructor fills defaults; the parameterless one leaves every flag
			// null and both lists unset, which is what XML deserialization relies on.
			if(_initFlag) 
			{
				// Initialize is virtual, so a subclass override runs here before the subclass
				// constructor body has executed.
				Initialize();
			}
		}
		#endregion // BT_Eigentum


		#endregion // Konstruktoren

		#region Properties

		#region HundeVorhanden
		/// <summary>Property für HundeVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00016 : Gibt an, ob Hunde vorhanden sind. </para>
		/// <para>ja: Hund(e) sind vorhanden 
		/// true: Ja
		/// nein: Hund(e) sind nicht vorhanden 
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003789 : Attribut für das Feld HundeVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "HundeVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> HundeVorhanden
		{
			// Null means the answer is unknown, distinct from false; the element is written with
			// xsi:nil rather than omitted because IsNullable is true.
			get {return m_HundeVorhanden;}
			set 
			{
				m_HundeVorhanden = value;
			}
		}
		#endregion // HundeVorhanden

		#region KfzVorhanden
		/// <summary>Property für KfzVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00001 : Gibt an, ob ein KFZ im Eigentum vorhanden ist. </para>
		/// <para>true: Ja
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003795 : Attribut für das Feld KfzVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "KfzVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> KfzVorhanden
		{
			get {return m_KfzVorhanden;}
			set 
			{
				m_KfzVorhanden = value;
			}
		}
		#endregion // KfzVorhanden

		#region MopedVorhanden
		/// <summary>Property für MopedVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00004 : Gibt an, ob ein Moped im Eigentum vorhanden ist. </para>
		/// <para>true: Ja
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003798 : Attribut für das Feld MopedVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "MopedVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> MopedVorhanden
		{
			get {return m_MopedVorhanden;}
			set 
			{
				m_MopedVorhanden = value;
			}
		}
		#endregion // MopedVorhanden

		#region MotorbooteVorhanden
		/// <summary>Property für MotorbooteVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00006 : Gibt an, ob Motorboote vorhanden sind. </para>
		/// <para>ja: Motorboot(e) sind vorhanden 
		/// true: Ja
		/// nein: Motorboot(e) sind nicht vorhanden 
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003800 : Attribut für das Feld MotorbooteVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "MotorbooteVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> MotorbooteVorhanden
		{
			get {return m_MotorbooteVorhanden;}
			set 
			{
				m_MotorbooteVorhanden = value;
			}
		}
		#endregion // MotorbooteVorhanden

		#region MotorradVorhanden
		/// <summary>Property für MotorradVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00009 : Gibt an, ob ein MOTORRAD im Eigentum vorhanden ist. </para>
		/// <para>true: Ja
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003801 : Attribut für das Feld MotorradVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "MotorradVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> MotorradVorhanden
		{
			get {return m_MotorradVorhanden;}
			set 
			{
				m_MotorradVorhanden = value;
			}
		}
		#endregion // MotorradVorhanden

		#region NeubauGeplant
		/// <summary>Property für NeubauGeplant. 
		/// <para>d_XML_000001_00003705_00215_00012 : Gibt an, ob geplanter Neubau vorhanden ist. </para>
		/// <para>true: Ja 
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003803 : Attribut für das Feld NeubauGeplant</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "NeubauGeplant", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> NeubauGeplant
		{
			get {return m_NeubauGeplant;}
			set 
			{
				m_NeubauGeplant = value;
			}
		}
		#endregion // NeubauGeplant

		#region OldtimerVorhanden
		/// <summary>Property für OldtimerVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00018 : Gibt an, ob ein OLDTIMER im Eigentum vorhanden ist. </para>
		/// <para>true: Ja
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003805 : Attribut für das Feld OldtimerVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "OldtimerVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> OldtimerVorhanden
		{
			get {return m_OldtimerVorhanden;}
			set 
			{
				m_OldtimerVorhanden = value;
			}
		}
		#endregion // OldtimerVorhanden

		#region PferdeVorhanden
		/// <summary>Property für PferdeVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00025 : Gibt an, ob Pferde vorhanden sind. </para>
		/// <para>ja: Pferd(e) sind vorhanden 
		/// true: Ja
		/// nein: Pferd(e) sind nicht vorhanden 
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003808 : Attribut für das Feld PferdeVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "PferdeVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> PferdeVorhanden
		{
			get {return m_PferdeVorhanden;}
			set 
			{
				m_PferdeVorhanden = value;
			}
		}
		#endregion // PferdeVorhanden

		#region SegelbooteVorhanden
		/// <summary>Property für SegelbooteVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00027 : Gibt an, ob Segelboote vorhanden sind. </para>
		/// <para>ja: Segelboot(e) sind vorhanden 
		/// true: Ja
		/// nein: Segelboot(e) sind nicht vorhanden 
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003810 : Attribut für das Feld SegelbooteVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "SegelbooteVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> SegelbooteVorhanden
		{
			get {return m_SegelbooteVorhanden;}
			set 
			{
				m_SegelbooteVorhanden = value;
			}
		}
		#endregion // SegelbooteVorhanden

		#region VermieteteImmobilieVorhanden
		/// <summary>Property für VermieteteImmobilieVorhanden. 
		/// <para>d_XML_000001_00003705_00215_00032 : Gibt an, ob vermietete Immobilien vorhanden sind. </para>
		/// <para>ja: Immobilie(n) sind zur  Selbstnutzung vermietet. 
		/// true: Ja
		/// nein: keine Immobilie(n) zur Selbstnutzung vermietet. 
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003811 : Attribut für das Feld VermieteteImmobilieVorhanden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "VermieteteImmobilieVorhanden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> VermieteteImmobilieVorhanden
		{
			get {return m_VermieteteImmobilieVorhanden;}
			set 
			{
				m_VermieteteImmobilieVorhanden = value;
			}
		}
		#endregion // VermieteteImmobilieVorhanden

		#region VermieteteImmobilie
		/// <summary>Property für VermieteteImmobilie
		/// <para>d_TXT_003812 : Attribut für das Feld VermieteteImmobilie</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "VermieteteImmobilie", IsNullable = false, Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_List<BT_VermieteteImmobilie> VermieteteImmobilie
		{
			get 
			{
				// Lazy creation means the getter never returns null, so callers and the
				// XmlSerializer can add items without a check; reading the property alone already
				// allocates an empty list.
				if (m_VermieteteImmobilie == null)
				{
					m_VermieteteImmobilie = new BT_List<BT_VermieteteImmobilie>();
				}
				return m_VermieteteImmobilie;
			}
			set 
			{
				// A null assigned here is replaced by a fresh empty list on the next read, so null
				// cannot be observed through the property.
				m_VermieteteImmobilie = value;
			}
		}
		#endregion // VermieteteImmobilie

		#region GeplanterNeubau
		/// <summary>Property für GeplanterNeubau
		/// <para>d_TXT_003802 : Attribut für das Feld GeplanterNeubau</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "GeplanterNeubau", IsNullable = false, Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_List<BT_GeplanterNeubau> GeplanterNeubau
		{
			get 
			{
				if (m_GeplanterNeubau == null)
				{
					m_GeplanterNeubau = new BT_List<BT_GeplanterNeubau>();
				}
				return m_GeplanterNeubau;
			}
			set 
			{
				m_GeplanterNeubau = value;
			}
		}
		#endregion // GeplanterNeubau
		#endregion // Properties

		#region abgeleitete Methoden
	
		/// <summary>Initialisieren aller Attribute und Subklassen die notwendig sind
		/// <para>d_TXT_003813 : </para>
		/// </summary>
		public override void Initialize()
		{
			// Default-Initialisierung
			KfzVorhanden = false;

			// Default-Initialisierung
			OldtimerVorhanden = false;

			// Default-Initialisierung
			MotorradVorhanden = false;

			// Default-Initialisierung
			MopedVorhanden = false;

			// Default-Initialisierung
			SegelbooteVorhanden = false;

			// Default-Initialisierung
			MotorbooteVorhanden = false;

			// Default-Initialisierung
			PferdeVorhanden = false;

			// Default-Initialisierung
			HundeVorhanden = false;

			// Default-Initialisierung
			NeubauGeplant = false;

			// Default-Initialisierung
			VermieteteImmobilieVorhanden = false;

			// erzeuge alle obligatorischen Daten
			VermieteteImmobilie = new BT_List<BT_VermieteteImmobilie>();
			// The flagged constructor always starts with exactly one placeholder rented property,
			// even though VermieteteImmobilieVorhanden is set to false just above; nothing ties
			// the list to the flag.
			VermieteteImmobilie.Add(new BT_VermieteteImmobilie(true));
			GeplanterNeubau = new BT_List<BT_GeplanterNeubau>();
			// Likewise one placeholder planned new building is added while NeubauGeplant is false.
			GeplanterNeubau.Add(new BT_GeplanterNeubau(true));
			return ;
		}// public override void Initialize()

		#endregion // abgeleitete Methoden

		#region Methoden

		#region SetPferdeVorhanden
		/// <summary>Setzen des Wertes PferdeVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_pferdevorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetPferdeVorhanden(string _pferdevorhanden)
		{
			// Null or empty input clears the flag to null, meaning unknown, rather than leaving
			// the old value.
			if (String.IsNullOrEmpty(_pferdevorhanden)) 
			{
				PferdeVorhanden = null;
			}
			else 
			{
				// Only the first character counts, so "ja", "Nein" or "nope" are all accepted; for
				// example "Jagd" sets true.
				char c = _pferdevorhanden[0];
				// Case is ignored for j and n only; "y" or "t" are not recognised.
				if (c == 'j' || c == 'J') 
				{
					PferdeVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					// Any other first character, such as "x" or "1", leaves the current value
					// unchanged, so an unrecognised string is not the same as an empty one.
					PferdeVorhanden = false;
				}
			}
			return ;
		}// public void SetPferdeVorhanden(string _pferdevorhanden)
		#endregion // SetPferdeVorhanden 
		#region SetHundeVorhanden
		/// <summary>Setzen des Wertes HundeVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_hundevorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetHundeVorhanden(string _hundevorhanden)
		{
			// Same rules as SetPferdeVorhanden: empty gives null, first letter j or J gives true,
			// n or N gives false, anything else keeps the old value.
			if (String.IsNullOrEmpty(_hundevorhanden)) 
			{
				HundeVorhanden = null;
			}
			else 
			{
				char c = _hundevorhanden[0];
				if (c == 'j' || c == 'J') 
				{
					HundeVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					HundeVorhanden = false;
				}
			}
			return ;
		}// public void SetHundeVorhanden(string _hundevorhanden)
		#endregion // SetHundeVorhanden 
		#region SetSegelbooteVorhanden
		/// <summary>Setzen des Wertes SegelbooteVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_segelbootevorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetSegelbooteVorhanden(string _segelbootevorhanden)
		{
			// Same j/n parsing as the other setters; an unrecognised first letter keeps the
			// previous value.
			if (String.IsNullOrEmpty(_segelbootevorhanden)) 
			{
				SegelbooteVorhanden = null;
			}
			else 
			{
				char c = _segelbootevorhanden[0];
				if (c == 'j' || c == 'J') 
				{
					SegelbooteVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					SegelbooteVorhanden = false;
				}
			}
			return ;
		}// public void SetSegelbooteVorhanden(string _segelbootevorhanden)
		#endregion // SetSegelbooteVorhanden 
		#region SetMotorbooteVorhanden
		/// <summary>Setzen des Wertes MotorbooteVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_motorbootevorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetMotorbooteVorhanden(string _motorbootevorhanden)
		{
			// Same j/n parsing; empty or null input resets to unknown.
			if (String.IsNullOrEmpty(_motorbootevorhanden)) 
			{
				MotorbooteVorhanden = null;
			}
			else 
			{
				char c = _motorbootevorhanden[0];
				if (c == 'j' || c == 'J') 
				{
					MotorbooteVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					MotorbooteVorhanden = false;
				}
			}
			return ;
		}// public void SetMotorbooteVorhanden(string _motorbootevorhanden)
		#endregion // SetMotorbooteVorhanden 
		#region SetOldtimerVorhanden
		/// <summary>Setzen des Wertes OldtimerVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_oldtimervorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetOldtimerVorhanden(string _oldtimervorhanden)
		{
			// Same j/n parsing; only the first character is examined.
			if (String.IsNullOrEmpty(_oldtimervorhanden)) 
			{
				OldtimerVorhanden = null;
			}
			else 
			{
				char c = _oldtimervorhanden[0];
				if (c == 'j' || c == 'J') 
				{
					OldtimerVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					OldtimerVorhanden = false;
				}
			}
			return ;
		}// public void SetOldtimerVorhanden(string _oldtimervorhanden)
		#endregion // SetOldtimerVorhanden 
		#region SetKfzVorhanden
		/// <summary>Setzen des Wertes KfzVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_kfzvorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetKfzVorhanden(string _kfzvorhanden)
		{
			// Same j/n parsing; an unrecognised first letter keeps the previous value.
			if (String.IsNullOrEmpty(_kfzvorhanden)) 
			{
				KfzVorhanden = null;
			}
			else 
			{
				char c = _kfzvorhanden[0];
				if (c == 'j' || c == 'J') 
				{
					KfzVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					KfzVorhanden = false;
				}
			}
			return ;
		}// public void SetKfzVorhanden(string _kfzvorhanden)
		#endregion // SetKfzVorhanden 
		#region SetMotorradVorhanden
		/// <summary>Setzen des Wertes MotorradVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_motorradvorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetMotorradVorhanden(string _motorradvorhanden)
		{
			// Same j/n parsing; empty or null input resets to unknown.
			if (String.IsNullOrEmpty(_motorradvorhanden)) 
			{
				MotorradVorhanden = null;
			}
			else 
			{
				char c = _motorradvorhanden[0];
				if (c == 'j' || c == 'J') 
				{
					MotorradVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					MotorradVorhanden = false;
				}
			}
			return ;
		}// public void SetMotorradVorhanden(string _motorradvorhanden)
		#endregion // SetMotorradVorhanden 
		#region SetMopedVorhanden
		/// <summary>Setzen des Wertes MopedVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_mopedvorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetMopedVorhanden(string _mopedvorhanden)
		{
			// Same j/n parsing; only the first character is examined.
			if (String.IsNullOrEmpty(_mopedvorhanden)) 
			{
				MopedVorhanden = null;
			}
			else 
			{
				char c = _mopedvorhanden[0];
				if (c == 'j' || c == 'J') 
				{
					MopedVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					MopedVorhanden = false;
				}
			}
			return ;
		}// public void SetMopedVorhanden(string _mopedvorhanden)
		#endregion // SetMopedVorhanden 
		#region SetNeubauGeplant
		/// <summary>Setzen des Wertes NeubauGeplant aus einem String (j/n) </summary>		
		/// <param name = "_neubaugeplant">Ein String, der mit j oder n beginnt.</param> 
		public void SetNeubauGeplant(string _neubaugeplant)
		{
			// Same j/n parsing; the planned new building list is not touched by this setter.
			if (String.IsNullOrEmpty(_neubaugeplant)) 
			{
				NeubauGeplant = null;
			}
			else 
			{
				char c = _neubaugeplant[0];
				if (c == 'j' || c == 'J') 
				{
					NeubauGeplant = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					NeubauGeplant = false;
				}
			}
			return ;
		}// public void SetNeubauGeplant(string _neubaugeplant)
		#endregion // SetNeubauGeplant 
		#region SetVermieteteImmobilieVorhanden
		/// <summary>Setzen des Wertes VermieteteImmobilieVorhanden aus einem String (j/n) </summary>		
		/// <param name = "_vermieteteimmobilievorhanden">Ein String, der mit j oder n beginnt.</param> 
		public void SetVermieteteImmobilieVorhanden(string _vermieteteimmobilievorhanden)
		{
			// Same j/n parsing; the rented property list is not touched by this setter.
			if (String.IsNullOrEmpty(_vermieteteimmobilievorhanden)) 
			{
				VermieteteImmobilieVorhanden = null;
			}
			else 
			{
				char c = _vermieteteimmobilievorhanden[0];
				if (c == 'j' || c == 'J') 
				{
					VermieteteImmobilieVorhanden = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					VermieteteImmobilieVorhanden = false;
				}
			}
			return ;
		}// public void SetVermieteteImmobilieVorhanden(string _vermieteteimmobilievorhanden)
		#endregion // SetVermieteteImmobilieVorhanden 

		#endregion // Methoden
	}// public class BT_Eigentum : BT_Objekt
	#endregion // BT_Eigentum

}// namespace SYRIVO.Net.DM.Bipro.Analyse
