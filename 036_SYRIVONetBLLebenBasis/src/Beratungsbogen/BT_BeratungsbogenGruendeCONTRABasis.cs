using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis.Beratungsbogen
{
	/// <summary>
	/// Gründe, die gegen die Berufsunfähigkeitsabsicherung sprechen
	/// </summary>
	public class BT_BeratungsbogenGruendeCONTRABasis : BT_BeratungsbogenGruendeBasis
	{
		/// <summary>
		/// Grund ID
		/// </summary>
		public BT_ST_GrundContra? ArtID { get; set; }

		/// <summary>
		/// Eindeutiger Schlüssel
		/// </summary>
		public string Schluessel
		{
			// Prefixing with "CONTRA" keeps these keys distinct from other reason keys built from
			// enum names; with no ArtID the key is null.
			get { return ArtID.HasValue ? "CONTRA" + ArtID.ToString() : default(string); }
		}
	}
}
