/*
 * Holds two flags, Montage and Ertragsgarantie, mapped to XML elements by XmlSerializer.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class SolarSpez
	{
		
		private bool _montage;
		
		private bool _ertragsGarantie;

		[System.Xml.Serialization.XmlElementAttribute("Montage")]
		public bool Montage {
			get {
				return this._montage;
			}
			set {
				this._montage = value;
			}
		}

		/// <summary>
		/// The element name Ertragsgarantie uses a lower-case g, unlike the backing field. The
		/// attribute string is what the XML input must match.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Ertragsgarantie")]
		public bool Ertragsgarantie {
			get {
				return this._ertragsGarantie;
			}
			set {
				this._ertragsGarantie = value;
			}
		}
	}
}
