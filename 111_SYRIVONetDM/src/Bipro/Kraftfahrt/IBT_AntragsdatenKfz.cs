/*
 * Motor application data: a fleet number string and an optional flag named IVKErwuenscht.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_AntragsdatenKfz
	{
		String Flottennummer { get; set; }
		Nullable< Boolean > IVKErwuenscht { get; set; }
	}

}
