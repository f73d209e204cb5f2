/*
 * Holds one flag, serialized as the SB element.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class PHVSpez
	{
		
		private bool m_sb;
        
        /// <summary>
        /// SB is a bool here, while in BHVSpez the SB element is a uint, so the same element name
        /// carries different types in the two classes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SB")]
        public bool SB
        {
            get
            {
                return this.m_sb;
            }
            set
            {
                this.m_sb = value;
            }
        }
	}
}
