/*
 * Adds the serialized members of BT_Sicherung in the sach namespace: category, kind, security
 * level and alarm type, plus a free-text label whose setter validates new text against
 * BT_ST_Text060. Initialize, called by the flag constructor, assigns a fixed label through that
 * setter.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Sach
{
	public partial class BT_Sicherung : Allgemein.BT_Objekt
	{
		/// <summary>
		/// Backing field for Sicherungsbezeichnung; XmlIgnore keeps it out of the XML, which
		/// carries the public property instead.
		/// </summary>
		[XmlIgnore()]
		private string _Sicherungsbezeichnung;

		/// <summary>
		/// KategorieID
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "KategorieID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public Datentypen.BT_ST_Sicherungseinrichtung? KategorieID { get; set; }

		/// <summary>
		/// ArtID
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public Datentypen.BT_EnumSicherungBasis ArtID { get; set; }

		/// <summary>
		/// Sicherheitsstufe
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Sicherheitsstufe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public Datentypen.BT_EnumSicherheitsstufeBasis Sicherheitsstufe { get; set; }

		/// <summary>
		/// Alarmierungsart
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Alarmierungsart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public Datentypen.BT_EnumAlarmierungsartBasis Alarmierungsart { get; set; }

		/// <summary>
		/// Freies Textfeld
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Sicherungsbezeichnung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
		[BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
		public string Sicherungsbezeichnung
		{
			get { return _Sicherungsbezeichnung; }
			set
			{
				BT_Exception fehler;
				// For example, setting null clears the label with no check, and setting the
				// current text again skips IsValid; only new non-null text is checked, and a
				// failure throws before the field changes.
				if (_Sicherungsbezeichnung != value && value != null && !Datentypen.BT_ST_Text060.IsValid(value, out fehler))
					throw fehler;
				_Sicherungsbezeichnung = value;
			}
		}

		public override void Initialize()
		{
			// Goes through the property setter, so this default passes the same validation as any
			// caller's value.
			Sicherungsbezeichnung = "Test";
		}
	}
}
