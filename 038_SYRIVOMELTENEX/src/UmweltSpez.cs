/*
 * Holds one ushort, serialized as USVZusatz.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class UmweltSpez
	{
		
		private ushort m_Zusatz;
        
        /// <summary>
        /// The field is named m_Zusatz but the element is USVZusatz. The range is 0 to 65535, and a
        /// missing element leaves 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("USVZusatz")]
        public ushort USVZusatz
        {
            get
            {
                return this.m_Zusatz;
            }
            set
            {
                this.m_Zusatz = value;
            }
        }
	}
}
