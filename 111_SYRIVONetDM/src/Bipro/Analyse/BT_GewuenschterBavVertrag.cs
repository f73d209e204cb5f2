using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	#region BT_GewuenschterBavVertrag

	/// <summary>Datenklasse von GewuenschterBavVertrag
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[XmlType(TypeName = "GewuenschterBavVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]

	public class BT_GewuenschterBavVertrag : BT_GewuenschterVertrag
	{

		#region Attribute

		/// <summary>Attribut fuer VwlVerwenden</summary>
		[XmlIgnore()]
		System.Nullable<BT_ST_VwlVerwenden> m_VwlVerwenden ;
		/// <summary>Attribut fuer AgSvErsparnisErhoehtBeitrag</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_AgSvErsparnisErhoehtBeitrag ;
		#endregion

		#region Konstruktoren

		#region BT_GewuenschterBavVertrag
		/// <summary>Konstruktor
		/// <para>d_TXT_003807 : neue leere Instanz der Klasse BT_GewuenschterBavVertrag</para> 
		/// </summary>
		public BT_GewuenschterBavVertrag():base()
		{
		}
		#endregion // BT_GewuenschterBavVertrag

		#region BT_GewuenschterBavVertrag
		/// <summary>Konstruktor
		/// <para>d_TXT_003807 : neue leere Instanz der Klasse BT_GewuenschterBavVertrag</para> 
		/// </summary>
		/// <param name="_initFlag">wenn true, dann werden alle nicht existierenden, aber notwendigen Instanzen erzeugt</para></param>
		public BT_GewuenschterBavVertrag(bool _initFlag):base(_initFlag) 
		{
			// Only the flagged constructor sets AgSvErsparnisErhoehtBeitrag to false; VwlVerwenden
			// stays null either way.
			if(_initFlag) 
			{
				Initialize();
			}
		}
		#endregion // BT_GewuenschterBavVertrag


		#endregion // Konstruktoren

		#region Properties

		#region VwlVerwenden
		/// <summary>Property für VwlVerwenden. 
		/// <para>d_XML_000001_00003705_00223_00001 : </para>
		/// <para></para>
		/// <para>d_TXT_003808 : Attribut für das Feld VwlVerwenden</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "VwlVerwenden", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<BT_ST_VwlVerwenden> VwlVerwenden
		{
			get {return m_VwlVerwenden;}
			set 
			{
				m_VwlVerwenden = value;
			}
		}
		#endregion // VwlVerwenden

		#region AgSvErsparnisErhoehtBeitrag
		/// <summary>Property für AgSvErsparnisErhoehtBeitrag. 
		/// <para>d_XML_000001_00003705_00223_00002 : Gibt an, ob durch die Abzufuehrenden AG SV Anteile der Beitrag
		/// steigt.</para>
		/// <para>true: Ja
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003809 : Attribut für das Feld AgSvErsparnisErhoehtBeitrag</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "AgSvErsparnisErhoehtBeitrag", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> AgSvErsparnisErhoehtBeitrag
		{
			get {return m_AgSvErsparnisErhoehtBeitrag;}
			set 
			{
				m_AgSvErsparnisErhoehtBeitrag = value;
			}
		}
		#endregion // AgSvErsparnisErhoehtBeitrag
		#endregion // Properties

		#region abgeleitete Methoden
	
		/// <summary>Initialisieren aller Attribute und Subklassen die notwendig sind
		/// <para>d_TXT_003810 : </para>
		/// </summary>
		public override void Initialize()
		{
			// Default-Initialisierung
			AgSvErsparnisErhoehtBeitrag = false;
			return ;
		}// public override void Initialize()

		#endregion // abgeleitete Methoden
		/// <summary>Prüft, ob die VWL im Bruttobeitrag enthalten sind.
		/// </summary>
		/// <returns>
		/// VwlVerwenden ist BeitragInklVwl: <c>true</c>,<br />
		/// Sonst: <c>false</c>.
		/// </returns>
		public bool IstVwlInklBruttoBeitrag ()
		{
			var vwlVerwenden = VwlVerwenden;
			// A null VwlVerwenden compares unequal, so an unset value yields false here and in
			// IstVwlExklBruttoBeitrag.
			return vwlVerwenden == BT_ST_VwlVerwenden.BeitragInklVwl;
		}

		/// <summary>Prüft, ob die VWL zusätzlich zum Bruttobeitrag gezahlt werden.
		/// </summary>
		/// <returns>
		/// VwlVerwenden ist BeitragZzgllVwl: <c>true</c>,<br />
		/// Sonst: <c>false</c>.
		/// </returns>
		public bool IstVwlExklBruttoBeitrag ()
		{
			var vwlVerwenden = VwlVerwenden;
			return vwlVerwenden == BT_ST_VwlVerwenden.BeitragZzgllVwl;
		}
		public BT_ST_Durchfuehrungsweg? GetDurchfuehrungsweg()
		{
			// Only the first life product is consulted; further products are ignored.
			var produktBAV = AbfrageLebenProdukt().FirstOrDefault();
			// Returns null both when there is no product and when it has no BAV part, so callers
			// cannot tell these cases apart.
			if (produktBAV == null || produktBAV.BAV == null)
				return null;
			return produktBAV.BAV.Durchfuehrungsweg;
		}
		
		public BT_ST_Zusageform? GetZusageform()
		{
			var produktBAV = AbfrageLebenProdukt().FirstOrDefault();
			if (produktBAV == null || produktBAV.BAV == null)
				return null;
			return produktBAV.BAV.Zusageform;
		}
		
		public BT_ST_Finanzierungsform? GetFinanzierungsform()
		{
			var produktBAV = AbfrageLebenProdukt().FirstOrDefault();
			if (produktBAV == null || produktBAV.BAV == null)
				return null;
			return produktBAV.BAV.Finanzierungsform;
		}
		
		public void SetAvwlBeitrag(decimal? avwlBeitrag, decimal? alterAvwlBeitrag)
		{
			// At most one AVWL share entry is kept; a new one is created only if none exists yet.
			var avwlBeitragObjekt = GetAvwlBeitragObjekt();
			if (avwlBeitrag != null) 
			{
				if (avwlBeitragObjekt == null) 
				{
					// The new entry takes the contract's payment frequency so it matches the other
					// premiums.
					var zahlungsweise = GetZahlweise();
					avwlBeitragObjekt = new BT_Beitrag 
							{ 
								ArtID = BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL,
								Zahlungsweise = zahlungsweise
							};
					Beitrag.Add(avwlBeitragObjekt);
				}
				avwlBeitragObjekt.Betrag = avwlBeitrag;
			} 
			else if (avwlBeitragObjekt != null) 
			{
				// Passing null removes the AVWL share entirely instead of storing an empty amount.
				this.Beitrag.Remove(avwlBeitragObjekt);
			}
			var vwlVerwenden = VwlVerwenden;

			// When VWL is paid on top, the total premium moves with the share. Example: total 200,
			// old share 40, new share 26.59 gives 200 - 40 + 26.59 = 186.59. A null old or new
			// share counts as 0.
			if (vwlVerwenden == BT_ST_VwlVerwenden.BeitragZzgllVwl) 
			{
				var beitrag = GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
				// No total premium means nothing is adjusted; a total is not created from the
				// share alone.
				if (beitrag != null) 
				{
					var neuerBeitrag = (beitrag - (alterAvwlBeitrag ?? 0M)) + (avwlBeitrag ?? 0M);
					SetBeitrag(neuerBeitrag, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
				}
			} 
			else if (vwlVerwenden == BT_ST_VwlVerwenden.BeitragInklVwl) 
			{
				var arbeitnehmerbeitrag = GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
				// When VWL is included in the premium, the employee part moves the other way.
				// Example: employee 150, old share 40, new share 26.59 gives 150 + 40 - 26.59 =
				// 163.41.
				var neuerBeitrag = (arbeitnehmerbeitrag + (alterAvwlBeitrag ?? 0M)) - (avwlBeitrag ?? 0M);
				if (arbeitnehmerbeitrag != null) {
					// The employee premium is written only if one already existed; the ?? 0
					// fallback therefore never applies here.
					SetBeitrag(neuerBeitrag ?? 0, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
				}
			}
		}
	}// public class BT_GewuenschterBavVertrag : BT_GewuenschterVertrag
	#endregion // BT_GewuenschterBavVertrag

}// namespace SYRIVO.Net.DM.Bipro.Analyse
