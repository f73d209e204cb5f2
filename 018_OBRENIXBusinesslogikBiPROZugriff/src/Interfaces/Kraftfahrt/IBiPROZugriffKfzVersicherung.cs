/*
 * Extends the product contract with the wrapped BT_KfzVersicherung and three writers: one
 * BT_Beitrag, an insured-vehicle access object and an insurer access object. None of these writers
 * has a matching reader here.
 */
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
    public interface IBiPROZugriffKfzVersicherung : IBiPROZugriffProdukt
	{
		BT_KfzVersicherung KfzVersicherung { get; }

        void AddBeitrag(BT_Beitrag beitrag);

	    void AddVersichertesFahrzeug(IBiPROZugriffVersichertesFahrzeug VersichertesFahrzeug);

        void SetVersicherungsunternehmen(IBiPROZugriffVersicherungsunternehmen versicherungsunternehmen);
	}
}
