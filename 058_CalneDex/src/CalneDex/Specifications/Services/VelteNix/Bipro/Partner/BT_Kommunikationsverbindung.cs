/*
 * Serializable communication connection holding one validated address string. The string is filled
 * from the data model or, through the init flag, with a fixed text.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Partner
{
	[Serializable]
	[XmlType(TypeName="Kommunikationsverbindung", Namespace="http://www.bipro.net/namespace/partner")]
	[DataContract]
	public class BT_Kommunikationsverbindung : Allgemein.BT_Objekt
	{
		[XmlIgnore]
		private string m_Kommunikationsadresse;

		[XmlElement(ElementName="Kommunikationsadresse", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge="0", MaxLaenge="60")]
		[DataMember]
		public string Kommunikationsadresse
		{
			get
			{
				return m_Kommunikationsadresse;
			}
			set
			{
				// Validation runs only for a changed, non-null value, so null is stored unchecked.
				// A value that fails the BT_ST_Text060 check is thrown as its message object, and
				// the field keeps its old value. BT_Valid declares a length of 0 to 60.
				if (m_Kommunikationsadresse != value && value != null && !Datentypen.BT_ST_Text060.IsValid(value, out var _Meldung))
				{
					throw _Meldung;
				}
				m_Kommunikationsadresse = value;
			}
		}

		public BT_Kommunikationsverbindung()
		{
		}

		public BT_Kommunikationsverbindung(SYRIVO.Net.DM.Bipro.Partner.BT_Kommunikationsverbindung _kommunikationsVerbindungDM)
		{
			// A null source leaves the address unset.
			if (_kommunikationsVerbindungDM != null)
			{
				Kommunikationsadresse = _kommunikationsVerbindungDM.Kommunikationsadresse;
			}
		}

		public BT_Kommunikationsverbindung(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		/// <summary>
		/// Sets the address to the fixed text "Test". The flag constructor calls this only when the
		/// flag is true.
		/// </summary>
		public override void Initialize()
		{
			Kommunikationsadresse = "Test";
		}
	}
}
