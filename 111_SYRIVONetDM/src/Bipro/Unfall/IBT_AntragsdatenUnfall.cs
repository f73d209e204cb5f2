/*
 * Accident application data holds a Nullable confidentiality-waiver flag, where null keeps "not
 * answered" apart from false, and a list of question groups.
 */
namespace SYRIVO.Net.DM.Bipro.Unfall
{
	public interface IBT_AntragsdatenUnfall
	{
		System.Nullable<System.Boolean> Schweigepflichtsentbindung
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex> Fragenkomplex
		{
			get;
			set;
		}
	}
}
