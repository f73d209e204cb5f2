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
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	#region BT_GesetzlicherVersorgungsbaustein

	/// <summary>Datenklasse von GesetzlicherVersorgungsbaustein
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[XmlType(TypeName = "GesetzlicherVersorgungsbaustein", Namespace = "http://www.bipro.net/namespace/analyse")]

	public class BT_GesetzlicherVersorgungsbaustein : BT_Versorgungsbaustein
	{

		#region Attribute

		/// <summary>Attribut fuer VorgabeArt</summary>
		[XmlIgnore()]
		System.Nullable<BT_ST_NaeherungErfassung> m_VorgabeArt ;
		/// <summary>Attribut fuer BeamtenPension</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_BeamtenPension ;
		/// <summary>Attribut fuer BisherigeRentenanwartschaft</summary>
		[XmlIgnore()]
		System.Nullable<decimal> m_BisherigeRentenanwartschaft ;
		#endregion

		#region Konstruktoren

		#region BT_GesetzlicherVersorgungsbaustein
		/// <summary>Konstruktor
		/// <para>d_TXT_003805 : neue leere Instanz der Klasse BT_GesetzlicherVersorgungsbaustein</para> 
		/// </summary>
		public BT_GesetzlicherVersorgungsbaustein():base()
		{
		}
		#endregion // BT_GesetzlicherVersorgungsbaustein

		#region BT_GesetzlicherVersorgungsbaustein
		/// <summary>Konstruktor
		/// <para>d_TXT_003805 : neue leere Instanz der Klasse BT_GesetzlicherVersorgungsbaustein</para> 
		/// </summary>
		/// <param name="_initFlag">wenn true, dann werden alle nicht existierenden, aber notwendigen Instanzen erzeugt</para></param>
		public BT_GesetzlicherVersorgungsbaustein(bool _initFlag):base(_initFlag) 
		{
			// Only the flagged constructor applies the defaults; the parameterless one leaves all
			// three fields null for deserialization.
			if(_initFlag) 
			{
				Initialize();
			}
		}
		#endregion // BT_GesetzlicherVersorgungsbaustein


		#endregion // Konstruktoren

		#region Properties

		#region VorgabeArt
		/// <summary>Property für VorgabeArt. 
		/// <para>d_XML_000001_00003704_00220_00002 : gibt an, ob es sich bei der Bedarfsangabe angabe um Hoch-, Runter-,
		/// Zielinformationen handelt</para>
		/// <para>Hochinformation: Hochinformation
		/// Runterinformation: Runterinformation
		/// Zielinformation: Zielinformation
		/// </para>
		/// <para>d_TXT_003806 : Attribut für das Feld VorgabeArt</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "VorgabeArt", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<BT_ST_NaeherungErfassung> VorgabeArt
		{
			get {return m_VorgabeArt;}
			set 
			{
				m_VorgabeArt = value;
			}
		}
		#endregion // VorgabeArt

		#region BeamtenPension
		/// <summary>Property für BeamtenPension. 
		/// <para>d_XML_000001_00003704_00220_00004 : </para>
		/// <para>true: Ja
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003809 : Attribut für das Feld BeamtenPension</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "BeamtenPension", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> BeamtenPension
		{
			get {return m_BeamtenPension;}
			set 
			{
				m_BeamtenPension = value;
			}
		}
		#endregion // BeamtenPension

		#region BisherigeRentenanwartschaft
		/// <summary>Property für BisherigeRentenanwartschaft. 
		/// <para>d_XML_000001_00003704_00220_00005 : </para>
		/// <para></para>
		/// <para>d_TXT_003812 : Attribut für das Feld BisherigeRentenanwartschaft</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "BisherigeRentenanwartschaft", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public System.Nullable<decimal> BisherigeRentenanwartschaft
		{
			get {return m_BisherigeRentenanwartschaft;}
			set 
			{
				System.Nullable<decimal> _val = value;
				// Validation runs only when the value actually changes, so re-assigning an already
				// stored value never throws even if it would fail the check.
				if (m_BisherigeRentenanwartschaft != _val) 
				{
					// Prüfung der Länge
					BT_Exception _ex;
					// Null always passes; a value is checked by BT_ST_Betrag against the declared
					// range of at most 9999999999.99 with two decimal places.
					if(value.HasValue && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out _ex)) 
					{
						// The field is not assigned when validation fails, so the old value stays
						// in place.
						throw _ex;
					}
				}
				m_BisherigeRentenanwartschaft = value;
			}
		}
		#endregion // BisherigeRentenanwartschaft
		#endregion // Properties

		#region abgeleitete Methoden
	
		/// <summary>Initialisieren aller Attribute und Subklassen die notwendig sind
		/// <para>d_TXT_003813 : </para>
		/// </summary>
		public override void Initialize()
		{
			// Default-Initialisierung
			BeamtenPension = false;

			// Default-Initialisierung
			BisherigeRentenanwartschaft = 1.99M;
			// VorgabeArt gets no default and stays null even on the flagged path.
			return ;
		}// public override void Initialize()

		#endregion // abgeleitete Methoden
	}// public class BT_GesetzlicherVersorgungsbaustein : BT_Versorgungsbaustein
	#endregion // BT_GesetzlicherVersorgungsbaustein

}// namespace SYRIVO.Net.DM.Bipro.Analyse
