/*
 * Holds two strings and a larger set of flags for XmlSerializer. Several flags come in pairs, a
 * plain one and one ending in KBU. Each member of a pair is stored and serialized separately, and
 * no code links the two. Deklaration starts as an empty string while Wagnis starts as null, and
 * this changes what is written when neither has been assigned.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class GGSpez
	{
		
		/// <summary>
		/// Initialized to string.Empty, so a fresh object writes an empty Deklaration element.
		/// XmlSerializer skips null strings, so Wagnis is left out until it is assigned. A missing
		/// Deklaration element in the input leaves the empty string, not null.
		/// </summary>
		private string m_Deklaration = string.Empty;

		private string m_wagnis;
		
		private bool m_feuer;
		
		private bool m_leitungswasser;
		
		private bool m_EinbruchDiebstahl;

		/// <summary>
		/// Backing field of the property EinbruchDiebstahKBU.
		/// </summary>
		private bool m_EinbruchDiebstahlKBU;
		
		private bool m_Sturm;
		
		private bool m_Elementar;
		
		private bool m_Elektronik;
		
		private bool m_FeuerKBU;
		
		private bool m_LeitungswasserKBU;
		
		private bool m_SturmKBU;
		
		private bool m_ElementarKBU;

		private bool m_Gastgewerbe;
        
        /// <summary>
        /// A string with the same element name as in BHVSpez.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Wagnis")]
        public string Wagnis
        {
            get
            {
                return this.m_wagnis;
            }
            set
            {
                this.m_wagnis = value;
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
		
		[System.Xml.Serialization.XmlElementAttribute("EinbruchDiebstahl")]
		public bool EinbruchDiebstahl
		{
			get
			{
				return this.m_EinbruchDiebstahl;
			}
			set
			{
				this.m_EinbruchDiebstahl = value;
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
		
		[System.Xml.Serialization.XmlElementAttribute("Elektronik")]
		public bool Elektronik
		{
			get
			{
				return this.m_Elektronik;
			}
			set
			{
				this.m_Elektronik = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("FeuerKBU")]
		public bool FeuerKBU
		{
			get
			{
				return this.m_FeuerKBU;
			}
			set
			{
				this.m_FeuerKBU = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("LeitungswasserKBU")]
		public bool LeitungswasserKBU
		{
			get
			{
				return this.m_LeitungswasserKBU;
			}
			set
			{
				this.m_LeitungswasserKBU = value;
			}
		}
		
		/// <summary>
		/// The element name EinbruchDiebstahKBU must appear in the XML exactly as given. XML
		/// written with any other spelling is not read into this flag.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("EinbruchDiebstahKBU")]
		public bool EinbruchDiebstahKBU
		{
			get
			{
				return this.m_EinbruchDiebstahlKBU;
			}
			set
			{
				this.m_EinbruchDiebstahlKBU = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("SturmKBU")]
		public bool SturmKBU
		{
			get
			{
				return this.m_SturmKBU;
			}
			set
			{
				this.m_SturmKBU = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("ElementarKBU")]
		public bool ElementarKBU
		{
			get
			{
				return this.m_ElementarKBU;
			}
			set
			{
				this.m_ElementarKBU = value;
			}
		}
		
		/// <summary>
		/// A string, so any text is accepted; the code does no checking of its content.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Deklaration")]
		public string Deklaration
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
		/// These auto-properties have no named backing fields and default to false when their
		/// elements are absent.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ExtendedCoverage")]
		public bool ExtendedCoverage { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("Sprinkler")]
		public bool Sprinkler { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("FremdesEigentum")]
		public bool FremdesEigentum { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("WertanalyseMitExcel")]
		public bool WertanalyseMitExcel { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("UnbenannteGefahr")]
		public bool UnbenannteGefahr { get; set; }
	}
}
