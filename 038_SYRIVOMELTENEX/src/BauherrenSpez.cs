/*
 * Holds a flag and a ushort that XmlSerializer maps to XML elements in the same namespace as the
 * other Spez classes.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class BauherrenSpez
	{
		
		private bool m_usvbasis;
		
		private ushort m_Nutzung;
        
        /// <summary>
        /// The property is named Usvbasis, but its element is USV_Basis, the same element name
        /// BHVSpez uses. Renaming the property leaves the XML unchanged; editing the attribute
        /// string does not.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("USV_Basis")]
        public bool Usvbasis
        {
            get
            {
                return this.m_usvbasis;
            }
            set
            {
                this.m_usvbasis = value;
            }
        }
		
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
