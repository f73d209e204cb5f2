/*
 * Describes one security device: a nullable category key, three BT_Enum...Basis values for kind,
 * level and alarm method, and a free-text name.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sach
{
	public interface IBT_Sicherung
	{
		Nullable<BT_ST_Sicherungseinrichtung> KategorieID { get; set; }
		BT_EnumSicherungBasis ArtID { get; set; }
		BT_EnumSicherheitsstufeBasis Sicherheitsstufe { get; set; }
		BT_EnumAlarmierungsartBasis Alarmierungsart { get; set; }
		string Sicherungsbezeichnung { get; set; }
	}
}
