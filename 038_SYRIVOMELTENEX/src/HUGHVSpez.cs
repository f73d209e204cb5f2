/*
 * Holds a flag and a ushort with the same element names and types as BauherrenSpez, though the
 * fields are declared in the other order.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class HUGHVSpez
	{
		
		private ushort m_Nutzung;
		
		private bool m_usvbasis;
        
        /// <summary>
        /// The property Usvbasis maps to the element USV_Basis, so the XML name and the C# name
        /// differ.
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
