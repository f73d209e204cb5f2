using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Komposit;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
	#region UnfallVersicherungJeVP
	/// <summary>
	/// Definition Unfallversicherung je Person
	/// </summary>
	[DataContract()]
	[XmlType(TypeName="UnfallVersicherungJeVP",Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
	[Serializable]
	public class BT_UnfallVersicherungJeVP : BT_UnfallVersicherungJe
	{
		#region Konstruktoren
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public BT_UnfallVersicherungJeVP() : base(){}
		
		/// <summary>
		/// Because the base constructor already calls the virtual Initialize, which resolves to
		/// this override, passing true runs this class's Initialize, and with it the base
		/// Initialize, three times: from the BT_Objekt, the BT_UnfallVersicherungJe and this
		/// constructor.
		/// </summary>
		public BT_UnfallVersicherungJeVP(bool _initFlag)
			: base(_initFlag)
		{ 
			if(_initFlag)
				Initialize();
		}
		#endregion
		#region Felder
		/// <summary>
		/// Datentyp BT_VersichertePerson: <see cref="SYRIVO.Net.DM.Bipro.Komposit.BT_VersichertePerson"/>
		/// </summary>
		[XmlIgnore]
		private BT_VersichertePerson m_VersichertePerson;
		#endregion
		
		#region VersichertePerson
		/// <summary>
		/// BT_VersichertePerson: VersichertePerson
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="VersichertePerson",IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		[BT_NichtOeffentlichAttribute()]
		public BT_VersichertePerson VersichertePerson
		{
			get 
			{ 
				return m_VersichertePerson;
			}
			set 
			{
				m_VersichertePerson = value; 
			}
		} //VersichertePerson
		#endregion
		
		#region Methoden
		/// <summary>
		/// Initialisierung mit Standardwerten
		/// </summary>
		public override void Initialize()
		{
			// Dates, Beitrag and Kondition are filled by the base Initialize; the person is set here.
			base.Initialize();
			this.VersichertePerson = new BT_VersichertePerson(true);
		}
		#endregion
	} //BT_UnfallVersicherungJeVP
	#endregion
	#region BT_STE_VarianteErweitert
	/// <summary>
	/// Auswahl des Produkts.
	/// </summary>
	[BT_EnumKlasseAttribute()]
	public class BT_EnumVarianteErweitert: SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVarianteBasis
	{
		/// <summary>
		/// Each access builds a new instance, so compare entries by Wert, not by reference.
		/// </summary>
		public static BT_EnumVarianteErweitert Grundtarif_0 { get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.Grundtarif_0, EnumTyp = typeof(BT_STE_VarianteErweitert) }; } }
		public static BT_EnumVarianteErweitert Haustarif_2 { get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.Haustarif_2, EnumTyp = typeof(BT_STE_VarianteErweitert) }; } }
		public static BT_EnumVarianteErweitert Autohaustarif_4 { get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.Autohaustarif_4, EnumTyp = typeof(BT_STE_VarianteErweitert) }; } }
		/// <summary>
		/// Hides the base method; only callers using this type get the three added variants,
		/// anything else falls through to BT_EnumVarianteBasis.
		/// </summary>
		public static new BT_EnumItem GetEnumItem(string enumItem)
		{
			// Matching uses the enum name from Wert.ToString(), ordinal and case-sensitive.
			if (enumItem == BT_EnumVarianteErweitert.Grundtarif_0.Wert.ToString())
				return BT_EnumVarianteErweitert.Grundtarif_0;
			if (enumItem == BT_EnumVarianteErweitert.Haustarif_2.Wert.ToString())
				return BT_EnumVarianteErweitert.Haustarif_2;
			if (enumItem == BT_EnumVarianteErweitert.Autohaustarif_4.Wert.ToString())
				return BT_EnumVarianteErweitert.Autohaustarif_4;
			
			return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVarianteBasis.GetEnumItem(enumItem);
		}
	} //BT_EnumVarianteErweitert
	#endregion
}
