/*
 * Wraps each member of the BT_STE_AlarmierungsartBasis enumeration in a BT_EnumItem subclass
 * object, and maps a string back to such an object. Each static property builds an instance with
 * Wert set to one enum member and EnumTyp set to the enum type. GetEnumItem compares its input
 * with the string form of each Wert in turn, returns the first match, and throws if none matches.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[BT_EnumKlasse]
	public class BT_EnumAlarmierungsartBasis : BT_EnumItem
	{
		#region ValueType Enummember
		/// <summary>
		/// Every read creates a new object, so two reads give separate instances, and changing one
		/// of them does not affect later reads. The other four properties follow the same pattern.
		/// </summary>
		public static BT_EnumAlarmierungsartBasis AlleinigerOertlicherAlarm_01
		{
			get
			{
				return new BT_EnumAlarmierungsartBasis()
				{
					Wert = BT_STE_AlarmierungsartBasis.AlleinigerOertlicherAlarm_01,
					EnumTyp = typeof(BT_STE_AlarmierungsartBasis)
				};
			}
		}
		public static BT_EnumAlarmierungsartBasis AlarmierungAlsFernalarm_02
		{
			get
			{
				return new BT_EnumAlarmierungsartBasis()
				{
					Wert = BT_STE_AlarmierungsartBasis.AlarmierungAlsFernalarm_02,
					EnumTyp = typeof(BT_STE_AlarmierungsartBasis)
				};
			}
		}
		public static BT_EnumAlarmierungsartBasis AlarmierungAlsFernalarm_03
		{
			get
			{
				return new BT_EnumAlarmierungsartBasis()
				{
					Wert = BT_STE_AlarmierungsartBasis.AlarmierungAlsFernalarm_03,
					EnumTyp = typeof(BT_STE_AlarmierungsartBasis)
				};
			}
		}
		public static BT_EnumAlarmierungsartBasis AlarmierungAlsFernalarm_04
		{
			get
			{
				return new BT_EnumAlarmierungsartBasis()
				{
					Wert = BT_STE_AlarmierungsartBasis.AlarmierungAlsFernalarm_04,
					EnumTyp = typeof(BT_STE_AlarmierungsartBasis)
				};
			}
		}
		public static BT_EnumAlarmierungsartBasis AlarmierungAlsFernalarm_05
		{
			get
			{
				return new BT_EnumAlarmierungsartBasis()
				{
					Wert = BT_STE_AlarmierungsartBasis.AlarmierungAlsFernalarm_05,
					EnumTyp = typeof(BT_STE_AlarmierungsartBasis)
				};
			}
		}
		#endregion
		/// <summary>
		/// The comparison uses string ==, so it is exact and case-sensitive. A null or unknown
		/// input falls through every branch to the exception, whose message is the
		/// EnummemberNichtGefunden resource formatted with the input. Each branch that is tested
		/// builds two instances, one to compare and one to return.
		/// </summary>
		public static BT_EnumItem GetEnumItem(string enumItem)
		{
			if (enumItem == BT_EnumAlarmierungsartBasis.AlleinigerOertlicherAlarm_01.Wert.ToString())
			{
				return BT_EnumAlarmierungsartBasis.AlleinigerOertlicherAlarm_01;
			}
			else if (enumItem == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_02.Wert.ToString())
			{
				return BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_02;
			}
			else if (enumItem == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_03.Wert.ToString())
			{
				return BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_03;
			}
			else if (enumItem == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_04.Wert.ToString())
			{
				return BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_04;
			}
			else if (enumItem == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_05.Wert.ToString())
			{
				return BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_05;
			}
			else
			{
				throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null,
					string.Format(SYRIVO.Net.DM.Properties.Resources.EnummemberNichtGefunden, enumItem)));
			}
		}
	}
}
