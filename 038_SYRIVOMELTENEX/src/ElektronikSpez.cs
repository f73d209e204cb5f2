/*
 * Holds three independent flags, serialized by XmlSerializer as the Sachgefahren, Heilwesen and
 * Software elements.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class ElektronikSpez
	{
		private bool _software;
		
		private bool _sachgefahren;
		
		private bool _heilwesen;

		/// <summary>
		/// Each flag is false unless set, or read as true from the XML. No code ties one flag to
		/// another.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Sachgefahren")]
		public bool Sachgefahren {
			get {
				return this._sachgefahren;
			}
			set {
				this._sachgefahren = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("Heilwesen")]
		public bool Heilwesen {
			get {
				return this._heilwesen;
			}
			set {
				this._heilwesen = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("Software")]
		public bool Software {
			get {
				return this._software;
			}
			set {
				this._software = value;
			}
		}
	}
}
