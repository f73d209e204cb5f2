/*
 * Holds two flags, Elementar and Wohnflaechenmodell, serialized by XmlSerializer.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class VGSpez
	{
		
		private bool m_elementar;
		
		private bool m_wohnflmodell;
        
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
		/// The field is m_wohnflmodell but the element is Wohnflaechenmodell. Only the attribute
		/// string is matched against the XML.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Wohnflaechenmodell")]
		public bool Wohnflaechenmodell
		{
			get
			{
				return this.m_wohnflmodell;
			}
			set
			{
				this.m_wohnflmodell = value;
			}
		}
	}
}
