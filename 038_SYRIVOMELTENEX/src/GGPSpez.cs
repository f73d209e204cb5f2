/*
 * Holds flags and one byte for XmlSerializer. Ten flags use explicit backing fields; three flags
 * and the byte are auto-properties, and both kinds map to XML the same way. Element names equal
 * the property names, but only the attribute strings decide what the XML must contain.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class GGPSpez
	{
		private bool m_feuer;
		
		private bool m_leitungswasser;
		
		private bool m_Sturm;
		
		private bool m_Elementar;
		
		private bool m_FeuerRohbau;
		
		private bool m_Deklaration;

		private bool m_GLNeuwert;

		private bool m_WZ;

		private bool m_Gastgewerbe;

		/// <summary>
		/// Uses an underscore prefix, unlike the m_ fields. Only the property and its element name
		/// matter to serialization.
		/// </summary>
		private bool _uVVerzicht;
		
		[System.Xml.Serialization.XmlElementAttribute("UVVerzicht")]
		public bool UVVerzicht
		{
			get
			{
				return this._uVVerzicht;
			}
			set
			{
				this._uVVerzicht = value;
			}
		}
		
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
		
		[System.Xml.Serialization.XmlElementAttribute("FeuerRohbau")]
		public bool FeuerRohbau
		{
			get
			{
				return this.m_FeuerRohbau;
			}
			set
			{
				this.m_FeuerRohbau = value;
			}
		}
		
		/// <summary>
		/// Deklaration is a bool here, while GGSpez has a string under the same element name. The
		/// two classes therefore read the same element as different types.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Deklaration")]
		public bool Deklaration
		{
			get
			{
				return this.m_Deklaration;
			}
			set
			{
				this.m_Deklaration = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("GLNeuwert")]
		public bool GLNeuwert
		{
			get
			{
				return this.m_GLNeuwert;
			}
			set
			{
				this.m_GLNeuwert = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("WZ")]
		public bool WZ
		{
			get
			{
				return this.m_WZ;
			}
			set
			{
				this.m_WZ = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("Gastgewerbe")]
		public bool Gastgewerbe
		{
			get
			{
				return this.m_Gastgewerbe;
			}
			set
			{
				this.m_Gastgewerbe = value;
			}
		}

		/// <summary>
		/// ExtendedCoverage and UnbenannteGefahr appear with the same element names in GGSpez and
		/// MVVSpez, and Sprinkler appears in GGSpez.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ExtendedCoverage")]
		public bool ExtendedCoverage { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("Sprinkler")]
		public bool Sprinkler { get; set; }

		/// <summary>
		/// Declared as byte, so PD_Index holds 0 to 255. Larger or negative numbers in the XML fail
		/// to deserialize, and a missing element leaves 0.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("PD_Index")]
		public byte PD_Index { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("UnbenannteGefahr")]
		public bool UnbenannteGefahr { get; set; }
	}
}
