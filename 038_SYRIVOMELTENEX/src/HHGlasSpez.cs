/*
 * Holds one flag, ElektronikKochflaeche, written and read by XmlSerializer. It is false unless
 * set, or read as true.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class HHGlasSpez
	{
		private bool m_ElektronikKochflaeche;
		
		[System.Xml.Serialization.XmlElementAttribute("ElektronikKochflaeche")]
		public bool ElektronikKochflaeche
		{
			get
			{
				return this.m_ElektronikKochflaeche;
			}
			set
			{
				this.m_ElektronikKochflaeche = value;
			}
		}
	}
}
