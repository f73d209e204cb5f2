/*
 * Vehicle search criteria: manufacturer and model names plus optional engine power and
 * displacement ranges.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KontextFahrzeug
{
	public interface IBT_Fahrzeugsuche
	{
		String Herstellername { get; set; }
		String Modellname { get; set; }

		#region

		// 2. CodeGen: new property interface section
		Nullable< Int32 > MotorLeistungUntereGrenze { get; set; }
		/// <summary>
		/// Each bound is its own nullable Int32, so the lower and upper ends can be set or left
		/// unset independently; the power unit is held apart in MotorLeistungEinheit.
		/// </summary>
		Nullable< Int32 > MotorLeistungObereGrenze { get; set; }
		Nullable< BT_ST_Werteinheit > MotorLeistungEinheit { get; set; }
		Nullable< Int32 > HubraumUntereGrenze { get; set; }
		Nullable< Int32 > HubraumObereGrenze { get; set; }
		#endregion
	}

}
