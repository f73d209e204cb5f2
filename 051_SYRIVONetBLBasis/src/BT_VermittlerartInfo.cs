using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.Basis
{
	using DM.Bipro.Datentypen;

	/// <summary>
	/// Klasse zur Verwaltung der eigenen Vermittlerarten (für "User.Text1" und die Combobox in BT_Profil.cs (Flow)).
	/// Diese entsprechen den BiPRO Types BT_ST_Vermittlerart_ENUM, sind aber bzgl. De-/Serialisation vereinfacht sowie
	/// bzgl. Benennung um den Namen "SYRIVO" verlängert, so dass es im Projekt Types sowie in den SSP's keine Konflikte gibt.
	/// </summary>
	public class BT_VermittlerartInfo : BT_InfoBasis
	{
		private BT_ST_Vermittlerart m_vermittlerart;

		private BT_VermittlerartInfo(string _text, BT_ST_Vermittlerart _vermittlerart)
			: base(_text)
		{
			m_vermittlerart = _vermittlerart;
		}

		public BT_ST_Vermittlerart Vermittlerart { get { return m_vermittlerart; } }

		public static BT_VermittlerartInfo Create(string _text)
		{
			if (String.IsNullOrWhiteSpace(_text))
				return null;

			if (Enum.GetNames(typeof(BT_ST_Vermittlerart)).Contains(_text))
				return Create((BT_ST_Vermittlerart)Enum.Parse(typeof(BT_ST_Vermittlerart), _text));
			else
				return null;
		}

		public static BT_VermittlerartInfo Create(BT_ST_Vermittlerart _vermittlerart)
		{
			switch (_vermittlerart)
			{
				case BT_ST_Vermittlerart.AngestellterImInnendienst_01:
					return new BT_VermittlerartInfo("Angest. im Innendienst (VU)", _vermittlerart);
				case BT_ST_Vermittlerart.Generalagent_02:
					return new BT_VermittlerartInfo("Generalagent", _vermittlerart);
				case BT_ST_Vermittlerart.Hauptagent_03:
					return new BT_VermittlerartInfo("Hauptagent", _vermittlerart);
				case BT_ST_Vermittlerart.Makler_04:
					return new BT_VermittlerartInfo("Makler", _vermittlerart);
				case BT_ST_Vermittlerart.Mehrfachagent_05:
					return new BT_VermittlerartInfo("Mehrfachagent", _vermittlerart);
				case BT_ST_Vermittlerart.Vertriebsorganisation_06:
					return new BT_VermittlerartInfo("Vertriebsorganisation", _vermittlerart);
				case BT_ST_Vermittlerart.SonstigerVermittler_99:
					return new BT_VermittlerartInfo("Sonstiger Vermittler", _vermittlerart);
				default:
					return null;
			}
		}

		public static List<string> Liste()
		{
			return new List<string>() {
				Create(BT_ST_Vermittlerart.AngestellterImInnendienst_01).Text,
				Create(BT_ST_Vermittlerart.Generalagent_02).Text,
				Create(BT_ST_Vermittlerart.Hauptagent_03).Text,
				Create(BT_ST_Vermittlerart.Makler_04).Text,
				Create(BT_ST_Vermittlerart.Mehrfachagent_05).Text,
				Create(BT_ST_Vermittlerart.Vertriebsorganisation_06).Text,
				Create(BT_ST_Vermittlerart.SonstigerVermittler_99).Text
			};
		}
	}
}
