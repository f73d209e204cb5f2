/*
 * Holds one flag for XmlSerializer in the same namespace as the other Spez classes.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class EBUSpez
	{
		
		private bool m_ebuPlus;
        
        /// <summary>
        /// The element name EBU-Plus contains a hyphen, which C# identifiers cannot, so the
        /// property is named EBUplus and the attribute carries the XML name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EBU-Plus")]
        public bool EBUplus
        {
            get
            {
                return this.m_ebuPlus;
            }
            set
            {
                this.m_ebuPlus = value;
            }
        }
	}
}
