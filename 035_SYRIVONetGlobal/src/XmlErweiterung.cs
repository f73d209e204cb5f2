using System.Xml;
using System.Xml.Linq;

namespace SYRIVO.Net.Global
{
	///<summary>
	/// Erweiterungsklasse für XML-Elemente
	///</summary>
	public static class XmlErweiterung
	{
		///<summary>
		/// Wandelt ein XElement in ein XmlElement (Wurzelelement eines eigenen XmlDocument) um.
		///</summary>
		public static XmlElement ToXmlElement(this XElement element)
		{
			var dokument = new XmlDocument();
			using (XmlReader reader = element.CreateReader())
			{
				dokument.Load(reader);
			}
			return dokument.DocumentElement;
		}
	}
}
