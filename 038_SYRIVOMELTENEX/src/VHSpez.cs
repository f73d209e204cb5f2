/*
 * Holds three independent flags, each false until set, or read as true from the XML.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class VHSpez
	{
		
		/// <summary>
		/// Uses the same element name as Elementar in VGSpez, GGSpez, GGPSpez and MVVSpez, but each
		/// object keeps its own value.
		/// </summary>
		private bool m_elementar;
		
		private bool m_reiseschutz;
		
		private bool m_schutzengel;
        
        [System.Xml.Serialization.XmlElementAttribute("Elementar")]
        public bool Elementar
        {
            get
            {
                return this.m_elementar;
            }
            set
            {
                this.m_elementar = value;
            }
        }
		
		/// <summary>
		/// Reiseschutz and Schutzengel are stored separately, and the code allows any combination
		/// of the three flags.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Reiseschutz")]
		public bool Reiseschutz
		{
			get
			{
				return this.m_reiseschutz;
			}
			set
			{
				this.m_reiseschutz = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("Schutzengel")]
		public bool Schutzengel
		{
			get
			{
				return this.m_schutzengel;
			}
			set
			{
				this.m_schutzengel = value;
			}
		}
	}
}
