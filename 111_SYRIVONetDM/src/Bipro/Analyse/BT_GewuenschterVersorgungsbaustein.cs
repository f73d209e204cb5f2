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
	#region BT_GewuenschterVersorgungsbaustein

	/// <summary>Datenklasse von GewuenschterVersorgungsbaustein
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[XmlType(TypeName = "GewuenschterVersorgungsbaustein", Namespace = "http://www.bipro.net/namespace/analyse")]

	public class BT_GewuenschterVersorgungsbaustein : BT_Versorgungsbaustein
	{

		#region Attribute

		/// <summary>Attribut fuer VorgeschlagenerWert</summary>
		[XmlIgnore()]
		System.Nullable<decimal> m_VorgeschlagenerWert ;
		/// <summary>Attribut fuer VorgabeArt</summary>
		[XmlIgnore()]
		System.Nullable<BT_ST_NaeherungErfassung> m_VorgabeArt ;
		/// <summary>Attribut fuer NichtAbsichern</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_NichtAbsichern ;
		#endregion

		#region Konstruktoren

		#region BT_GewuenschterVersorgungsbaustein
		/// <summary>Konstruktor
		/// <para>d_TXT_003788 : neue leere Instanz der Klasse BT_GewuenschterVersorgungsbaustein</para> 
		/// </summary>
		public BT_GewuenschterVersorgungsbaustein():base()
		{
		}
		#endregion // BT_GewuenschterVersorgungsbaustein

		#region BT_GewuenschterVersorgungsbaustein
		/// <summary>Konstruktor
		/// <para>d_TXT_003788 : neue leere Instanz der Klasse BT_GewuenschterVersorgungsbaustein</para> 
		/// </summary>
		/// <param name="_initFlag">wenn true, dann werden alle nicht existierenden, aber notwendigen Instanzen erzeugt</para></param>
		public BT_GewuenschterVersorgungsbaustein(bool _initFlag):base(_initFlag) 
		{
			// Only the flagged constructor applies the defaults; VorgabeArt stays null on every
			// path.
			if(_initFlag) 
			{
				Initialize();
			}
		}
		#endregion // BT_GewuenschterVersorgungsbaustein


		#endregion // Konstruktoren

		#region Properties

		#region VorgeschlagenerWert
		/// <summary>Property für VorgeschlagenerWert. 
		/// <para>d_XML_000001_00003704_00227_00008 : </para>
		/// <para></para>
		/// <para>d_TXT_003789 : Attribut für das Feld VorgeschlagenerWert</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "VorgeschlagenerWert", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public System.Nullable<decimal> VorgeschlagenerWert
		{
			get {return m_VorgeschlagenerWert;}
			set 
			{
				System.Nullable<decimal> _val = value;
				// Validation runs only on a change, so assigning the stored value again never
				// throws.
				if (m_VorgeschlagenerWert != _val) 
				{
					// Prüfung der Länge
					BT_Exception _ex;
					// Null always passes; a value must stay within 9999999999.99 with at most two
					// decimal places, otherwise the exception is thrown and the field keeps its
					// old value.
					if(value.HasValue && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out _ex)) 
					{
						throw _ex;
					}
				}
				m_VorgeschlagenerWert = value;
			}
		}
		#endregion // VorgeschlagenerWert

		#region VorgabeArt
		/// <summary>Property für VorgabeArt. 
		/// <para>d_XML_000001_00003704_00227_00016 : gibt an, ob es sich bei der Bedarfsangabe angabe um Hoch-, Runter-,
		/// Zielinformationen handelt</para>
		/// <para>Hochinformation: Hochinformation 
		/// Runterinformation: Runterinformation 
		/// Zielinformation: Zielinformation 
		/// </para>
		/// <para>d_TXT_003790 : Attribut für das Feld VorgabeArt</para> 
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

		#region NichtAbsichern
		/// <summary>Property für NichtAbsichern. 
		/// <para>d_XML_000001_00003704_00227_00017 : gibt an, ob der Versorgungsbedarf abgesichert werden soll?
		/// </para>
		/// <para>true: nein
		/// false: ja
		/// </para>
		/// <para>d_TXT_003791 : Attribut für das Feld NichtAbsichern</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "NichtAbsichern", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> NichtAbsichern
		{
			// The meaning is inverted: true means the need is not to be covered, false means it
			// is.
			get {return m_NichtAbsichern;}
			set 
			{
				m_NichtAbsichern = value;
			}
		}
		#endregion // NichtAbsichern
		#endregion // Properties

		#region abgeleitete Methoden
	
		/// <summary>Initialisieren aller Attribute und Subklassen die notwendig sind
		/// <para>d_TXT_003792 : </para>
		/// </summary>
		public override void Initialize()
		{
			// Default-Initialisierung
			VorgeschlagenerWert = 1.99M;

			// Default-Initialisierung
			NichtAbsichern = false;
			return ;
		}// public override void Initialize()

		#endregion // abgeleitete Methoden
	}// public class BT_GewuenschterVersorgungsbaustein : BT_Versorgungsbaustein
	#endregion // BT_GewuenschterVersorgungsbaustein

}// namespace SYRIVO.Net.DM.Bipro.Analyse
