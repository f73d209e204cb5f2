namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net.DM.Bipro;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Properties;
	using SYRIVO.Net.Global;
	using SYRIVO.Net.Global.Meldung;

	/// <summary>
	/// Klasse: BT_ST_Depotnummer
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "ST_Depotnummer", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
	public partial class BT_ST_Depotnummer
	{
		#region statische Eigenschaften

		/// <summary>
		/// Despite the name this is the largest allowed value, not a digit count: 999999 is the
		/// biggest number with six digits.
		/// </summary>
		private static decimal m_TotalDigits = 999999;

		#endregion statische Eigenschaften

		#region Is-Valid Methode

		/// <summary>
		/// IsValid method for Depotnummer.
		/// TotalDigits = 6, precision = 0.
		/// </summary>
		/// <param name="_depotnummer">input to verify</param>
		/// <param name="_e">out: error if value is not valid</param>
		/// <returns>true if valid, else false</returns>
		public static bool IsValid(int? _depotnummer, out BT_Exception _e)
		{
			_e = null;

			// TotalDigits
			decimal? _laenge = _depotnummer;
			// A null number lifts to a null comparison, which is false, so null is accepted.
			// Negative numbers are never rejected here; only values above 999999 fail, e.g.
			// 1000000.
			if (_laenge > m_TotalDigits)
			{
				// The error is returned through the out parameter rather than thrown, leaving it
				// to the caller whether to throw.
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.WertZuGross);
				_e = new BT_Exception(_meldung);
				return false;
			}

			return true;
		}
		#endregion Is-Valid Methode

		#region Initialize Methode
		/// <summary>
		/// Initialize
		/// </summary>
		public virtual void Initialize()
		{

		}
		#endregion Initialize Methode
	}
}
