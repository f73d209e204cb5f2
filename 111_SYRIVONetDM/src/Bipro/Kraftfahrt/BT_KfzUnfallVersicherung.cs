/*
 * Holds the BiPRO KfzUnfallVersicherung elementary product, whose only own value is an optional
 * Deckungsart of type BT_ST_DeckungsartKU, written as nil when null.
 */
namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.Global.Meldung;

	/// <summary>
	/// KfzUnfallVersicherung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "KfzUnfallVersicherung", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_KfzUnfallVersicherung: BT_Elementarprodukt 
	{
		/// <summary>
		/// Deckungsart
		/// </summary>
		[XmlIgnore] 
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DeckungsartKU > m_Deckungsart;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_KfzUnfallVersicherung() : base()
		{
		}

		public BT_KfzUnfallVersicherung(bool _initFlag) : base(_initFlag)
		{
		    if (_initFlag)
		    {
				this.Initialize();
		    }
		}

		[DataMember()]
		[XmlElement(ElementName="Deckungsart", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DeckungsartKU > Deckungsart 
		{ 
			get 
			{
				return this.m_Deckungsart;
			}
			
			set 
			{
				this.m_Deckungsart = value;
			}
		}
		/// <summary>
		/// Sets no sample values, so constructing with true does nothing beyond what the base
		/// constructor does with the flag.
		/// </summary>
		public override void Initialize ()
		{
		}
	}
}
