namespace SYRIVO.Net.BL.Kranken
{
	public partial class BT_Kranken
	{
		/// <summary>
		/// Identification numbers (<c>BT_Meldung.Identifikationsnummer</c>, as the member's name) of the
		/// care-allowance messages: while one of them is present, the calculators keep the stored
		/// allowance of that care level instead of taking the form value.
		/// </summary>
		public enum BT_MeldungsID
		{
			/// <summary>Care allowance of care level 1 (PTF 1) is not allowed as entered.</summary>
			Pflegestufe_PTF_1,
			/// <summary>Care allowance of care level 2 (PTF 2) is not allowed as entered.</summary>
			Pflegestufe_PTF_2,
			/// <summary>Care allowance of care level 3 (PTF 3) is not allowed as entered.</summary>
			Pflegestufe_PTF_3,
			/// <summary>A total sum was set although single care allowances are entered.</summary>
			GesamtSummeFaelschlicherweiseGesetzt,
			/// <summary>PTF 2 is entered without PTF 1.</summary>
			PTF2_Keine_PTF1,
			/// <summary>PTF 3 is entered without PTF 1.</summary>
			PTF3_Keine_PTF1
		}
	}
}
