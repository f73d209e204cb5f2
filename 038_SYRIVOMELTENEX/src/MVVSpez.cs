/*
 * Holds six flags and a byte for XmlSerializer. Every flag's element name also appears in GGPSpez
 * and GGSpez, but each object keeps its own values.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class MVVSpez
	{
		
		private bool m_feuer;
		
		private bool m_leitungswasser;
		
		private bool m_Sturm;
		
		private bool m_Elementar;
		
		private byte m_HaftzeitMonate;

		[System.Xml.Serialization.XmlElementAttribute("Feuer")]
		public bool Feuer
		{
			get
			{
				return this.m_feuer;
			}
			set
			{
				this.m_feuer = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("Leitungswasser")]
		public bool Leitungswasser
		{
			get
			{
				return this.m_leitungswasser;
			}
			set
			{
				this.m_leitungswasser = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("Sturm")]
		public bool Sturm
		{
			get
			{
				return this.m_Sturm;
			}
			set
			{
				this.m_Sturm = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("Elementar")]
		public bool Elementar
		{
			get
			{
				return this.m_Elementar;
			}
			set
			{
				this.m_Elementar = value;
			}
		}

		/// <summary>
		/// A byte, so HaftzeitMonate holds 0 to 255, and the code sets no narrower limit. For
		/// example, 12 and 255 are both accepted, while 256 in the XML fails to deserialize. A
		/// missing element leaves 0.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("HaftzeitMonate")]
		public byte HaftzeitMonate
		{
			get
			{
				return this.m_HaftzeitMonate;
			}
			set
			{
				this.m_HaftzeitMonate = value;
			}
		}

		/// <summary>
		/// Auto-properties, serialized the same way as the field-backed flags above.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ExtendedCoverage")]
		public bool ExtendedCoverage { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("UnbenannteGefahr")]
		public bool UnbenannteGefahr { get; set; }
	}
}
