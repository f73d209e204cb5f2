using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.AnalyseOF
{
	/// <summary>
	/// Diese Klasse nimmt die Parameter für den Aufruf der Analyse entgegen: 
	/// die Person, den bestehenden Vertrag und die Analyse.
	/// </summary>
	public class BT_Analyseparameter
	{
		/// <summary>
		/// The parameter object only holds these three references; it never checks them for null,
		/// so callers must set what the analysis call needs.
		/// </summary>
		private BT_Person person;

		private BT_BestehenderVertrag vertrag;

		private BT_Analyse analyse;

		/// <summary>
		/// Die Person als Bezugspunkt für die Partnerdaten.
		/// </summary>
		public BT_Person Person
		{
			get
			{
				return person;
			}
			set
			{
				person = value;
			}
		}

		/// <summary>
		/// Der bestehende Vertrag.
		/// </summary>
		public BT_BestehenderVertrag Vertrag
		{
			get
			{
				return vertrag;
			}
			set
			{
				vertrag = value;
			}
		}

		/// <summary>
		/// Die Analyse.
		/// </summary>
		public BT_Analyse Analyse
		{
			get
			{
				return analyse;
			}
			set
			{
				analyse = value;
			}
		}
	}
}
