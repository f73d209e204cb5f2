/*
 * Adds the serialized members of BT_Safe: a safe type and a free-text label whose setter validates
 * new text against BT_ST_Text060, in line with the 60-character limit in its BT_Valid attribute.
 * Initialize, called by the flag constructor, fills in a fixed label.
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
	public partial class BT_Safe : Allgemein.BT_Objekt
	{
		[XmlIgnore()]
		private string _Safebezeichnung;

		/// <summary>
		/// Safeart
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Safeart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public Datentypen.BT_EnumSafeartBasis Safeart { get; set; }

		/// <summary>
		/// Freies Textfeld
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Safebezeichnung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
		[BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
		public string Safebezeichnung
		{
			get { return _Safebezeichnung; }
			set
			{
				BT_Exception fehler;
				// Validation runs only for a changed, non-null value, so assigning null or the
				// same text never throws; invalid text throws the returned error before the field
				// is changed.
				if (_Safebezeichnung != value && value != null && !Datentypen.BT_ST_Text060.IsValid(value, out fehler))
					throw fehler;
				_Safebezeichnung = value;
			}
		}

		public override void Initialize()
		{
			Safebezeichnung = "Test";
		}
	}
}
