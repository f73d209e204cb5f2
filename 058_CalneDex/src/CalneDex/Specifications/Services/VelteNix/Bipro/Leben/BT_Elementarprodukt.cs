/*
 * Abstract base for the Leben elementary products. It adds the nullable IstHauptversicherung flag
 * to the Tarifierung base and copies that flag, then the base fields, from a data-model object.
 * Each subclass only forwards its own source object to Initialize.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="Elementarprodukt", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public abstract class BT_Elementarprodukt : Tarifierung.BT_Elementarprodukt
	{
		[XmlIgnore]
		private bool? m_IstHauptversicherung;

		/// <summary>
		/// With IsNullable=true, the XML serializer writes a null value as an empty element marked
		/// xsi:nil instead of omitting it.
		/// </summary>
		[XmlElement(ElementName="IstHauptversicherung", IsNullable=true, Namespace="http://www.bipro.net/namespace/leben")]
		[System.Runtime.Serialization.DataMember]
		public bool? IstHauptversicherung
		{
			get
			{
				return m_IstHauptversicherung;
			}
			set
			{
				m_IstHauptversicherung = value;
			}
		}

		public BT_Elementarprodukt()
		{
		}

		public BT_Elementarprodukt(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _epDM)
		{
			Initialize(_epDM);
		}

		public void Initialize(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _epDM)
		{
			// Null input is ignored entirely, so neither this flag nor the base fields are
			// touched.
			if (_epDM != null)
			{
				IstHauptversicherung = _epDM.IstHauptversicherung;
				base.Initialize(_epDM);
			}
		}
	}
}
