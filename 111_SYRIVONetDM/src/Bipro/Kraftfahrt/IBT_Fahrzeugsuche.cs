/*
 * Vehicle search criteria in the Kraftfahrt namespace, with the same name and range members as the
 * KontextFahrzeug interface of the same name.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_Fahrzeugsuche
	{
		String Herstellername { get; set; }
		String Modellname { get; set; }

		#region

		// 2. CodeGen: new property interface section
		Nullable< Int32 > MotorLeistungUntereGrenze { get; set; }
		Nullable< Int32 > MotorLeistungObereGrenze { get; set; }
		Nullable< BT_ST_Werteinheit > MotorLeistungEinheit { get; set; }
		Nullable< Int32 > HubraumUntereGrenze { get; set; }
		Nullable< Int32 > HubraumObereGrenze { get; set; }
		/// <summary>
		/// Unlike the KontextFahrzeug variant, this search object also holds its result.
		/// </summary>
		BT_FahrzeugsucheErgebnis FahrzeugsucheErgebnis { get; set; }
		#endregion
	}

}
