using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701
{
	/// <summary>
	/// ElementId der Aktiv-Schadenhilfe für die Pakete Komfort, Kompakt und Mobil ab Tarifversion
	/// 2017-01. Die Leistung ist dort nicht mehr nach Versicherungssumme gestaffelt, daher wird keine
	/// Deckung gelesen und stets das Grundelement der Aktiv-Schadenhilfe (5018000) verwendet.
	/// </summary>
	internal class AktivSchadenhilfeElementIdFabrik : IElementIdFabrik
	{
		private const int ELEMENT_ID_AKTIVSCHADENHILFE = 5018000;

		public int BestimmeElementId()
		{
			return ELEMENT_ID_AKTIVSCHADENHILFE;
		}
	}
}
