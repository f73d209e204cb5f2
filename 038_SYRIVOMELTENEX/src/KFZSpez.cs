/*
 * Holds six strings and one flag for XmlSerializer. All the strings start as null, and
 * XmlSerializer leaves null strings out, so only assigned values appear in the output.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class KFZSpez
	{
		
		private string m_auslandplus;
		
		private string m_kaskoplus;

		private string m_gap;

		private string m_Rabattschutz;

		private string m_fairundfix;
        
        [System.Xml.Serialization.XmlElementAttribute("Auslandsplus")]
        public string Auslandsplus
        {
            get
            {
                return this.m_auslandplus;
            }
            set
            {
                this.m_auslandplus = value;
            }
        }
		
		[System.Xml.Serialization.XmlElementAttribute("KaskoPlus")]
		public string KaskoPlus
		{
			get
			{
				return this.m_kaskoplus;
			}
			set
			{
				this.m_kaskoplus = value;
			}
		}

		/// <summary>
		/// Three element names in this class contain a hyphen, which C# identifiers cannot. Their
		/// properties use an underscore instead, and the attribute keeps the XML spelling.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("GAP-Versicherung")]
		public string GAP_Versicherung
		{
			get
			{
				return this.m_gap;
			}
			set
			{
				this.m_gap = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("Rabattschutz")]
		public string Rabattschutz
		{
			get
			{
				return this.m_Rabattschutz;
			}
			set
			{
				this.m_Rabattschutz = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("FairundFix")]
		public string FairundFix
		{
			get
			{
				return this.m_fairundfix;
			}
			set
			{
				this.m_fairundfix = value;
			}
        }

        /// <summary>
        /// Kept as a string, so the code does no date parsing or format checking.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Ford-Kaufdatum")]
        public string Ford_Kaufdatum { get; set; }

        /// <summary>
        /// The only flag in this class; it is false when the element is missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Wechsel-KZ")]
        public bool Wechsel_KZ { get; set; }
        
	}
}
