/*
 * Natural person that extends the partner base with a first name, an occupation and a birth date.
 * The birth date is kept once as a nullable DateTime and exposed as two strings: Geburtsdatum in
 * yyyy-MM-dd, which is serialized, and Geburtsdatum_Datum in dd.MM.yyyy, which is ignored by XML.
 * The data-model constructor fills the person fields first and then the partner fields.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Partner
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="Person", Namespace="http://www.bipro.net/namespace/partner")]
	public class BT_Person : BT_Partner
	{
		[XmlIgnore]
		private string m_Vorname;

		/// <summary>
		/// This single store backs both date strings. For example, 17 May 1980 reads as
		/// "1980-05-17" and as "17.05.1980".
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Geburtsdatum_DateTime;

		[XmlIgnore]
		private BT_Berufstaetigkeit m_Berufstaetigkeit;

		[XmlElement(ElementName="Vorname", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[DataMember]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge="0", MaxLaenge="30")]
		public string Vorname
		{
			get
			{
				return m_Vorname;
			}
			set
			{
				if (m_Vorname != value && value != null && !Datentypen.BT_ST_Text030.IsValid(value, out var _Meldung))
				{
					throw _Meldung;
				}
				m_Vorname = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Geburtsdatum", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		public string Geburtsdatum
		{
			get
			{
				if (m_Geburtsdatum_DateTime.HasValue)
				{
					return m_Geburtsdatum_DateTime.Value.ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{
				// Null is ignored and keeps the stored date. Any other value must pass the
				// data-model date check and then DateTime.TryParse with the current culture. If
				// that parse fails, the date silently stays unchanged.
				if (value != null)
				{
					if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out var _Meldung))
					{
						throw _Meldung;
					}
					DateTime result = default(DateTime);
					if (DateTime.TryParse(value, out result))
					{
						m_Geburtsdatum_DateTime = result;
					}
				}
			}
		}

		[XmlIgnore]
		public string Geburtsdatum_Datum
		{
			get
			{
				if (m_Geburtsdatum_DateTime.HasValue)
				{
					return m_Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				// The pattern is only a pre-check, and a non-matching string returns without any
				// change. The exact invariant-culture parse decides the rest: "31.02.1990" matches
				// the pattern but fails the parse and is dropped. A null value throws, because
				// Regex.IsMatch rejects null.
				Regex regex = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				if (!regex.IsMatch(value))
				{
					return;
				}
				DateTime result = default(DateTime);
				if (DateTime.TryParseExact(value, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
				{
					m_Geburtsdatum_DateTime = result;
				}
			}
		}

		[XmlElement(ElementName="Berufstaetigkeit", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[DataMember]
		public BT_Berufstaetigkeit Berufstaetigkeit
		{
			get
			{
				return m_Berufstaetigkeit;
			}
			set
			{
				m_Berufstaetigkeit = value;
			}
		}

		public BT_Person()
		{
		}

		/// <summary>
		/// The source must not be null. The birth date is taken from the source's dotted form, and
		/// only when its Geburtsdatum is set. Initialize then copies the name, salutation, ID,
		/// addresses and connections.
		/// </summary>
		public BT_Person(SYRIVO.Net.DM.Bipro.Partner.BT_Person _personDM)
		{
			Vorname = _personDM.Vorname;
			if (_personDM.Berufstaetigkeit != null)
			{
				Berufstaetigkeit = new BT_Berufstaetigkeit(_personDM.Berufstaetigkeit);
			}
			if (_personDM.Geburtsdatum != null)
			{
				Geburtsdatum_Datum = _personDM.Geburtsdatum_Datum;
			}
			Initialize(_personDM);
		}
	}
}
