/*
 * Checks a nullable decimal percentage against a lower bound. IsValid returns false with a
 * WertZuKlein error exception when the value falls below that bound.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="ST_Prozent", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Prozent
	{
		static BT_ST_Prozent()
		{
		}
		/// <summary>
		/// It is never assigned, so it holds the decimal default 0m.
		/// </summary>
		private static decimal m_MinValue;
		[XmlIgnore]
		public decimal MinValue { get { return m_MinValue; } }
		public static bool IsValid(decimal? _prozent, out BT_Exception _e)
		{
			_e = null;
			// For null the lifted comparison yields false, so null passes. -0.5 is below 0 and
			// fails.
			if (_prozent < m_MinValue && _prozent != null)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.WertZuKlein);
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}
	}
}
