/*
 * Holds a single ushort, serialized by XmlSerializer as the Nutzung element.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class GHVSpez
	{
		
		private ushort m_Nutzung;
        
        /// <summary>
        /// Range 0 to 65535, and a missing element leaves 0. The same element name appears in
        /// BauherrenSpez and HUGHVSpez.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Nutzung")]
        public ushort Nutzung
        {
            get
            {
                return this.m_Nutzung;
            }
            set
            {
                this.m_Nutzung = value;
            }
        }
	}
}
