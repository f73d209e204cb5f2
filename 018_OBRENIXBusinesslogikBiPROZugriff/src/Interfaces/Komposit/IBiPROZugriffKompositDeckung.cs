/*
 * Reads one BT_Deckung together with its insured risks, insured objects and deductibles, each as a
 * List. The interface has no members for writing.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Basis;
using System.Collections.Generic;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit
{
	public interface IBiPROZugriffKompositDeckung
	{
		List<BT_VersichertesWagnis> GetVersicherteWagnisse();

		BT_Deckung GetDeckung();

		List<BT_VersichertesObjekt> GetVersicherteObjekte();

		List<BT_Selbstbeteiligung> GetSelbstbeteiligungen();

	}
}
