/*
 * Specialises IBiPROZugriffTAA for a BT_Antrag. It adds a nullable BT_ST_Antragsart, read and
 * written through the Geschäftsvorfall pair, and a policyholder setter overload taking the access
 * interface.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    public interface IBiPROZugriffAntrag : IBiPROZugriffTAA
    {
		BT_Antrag Antragsdaten { get; }

		void SetGeschäftsvorfall(BT_ST_Antragsart? antragsart);

        void SetVersicherungsnehmer(IBiPROZugriffVersicherungsnehmer versicherungsnehmer);
        BT_ST_Antragsart? GetGeschäftsvorfall();
    }
}
