/*
 * Wraps one BT_VersichertePerson and reads or writes its BT_ST_Gefahrengruppe, where null is
 * allowed both in and out.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit
{
	public interface IBiPROZugriffVersichertePerson
	{
		BT_VersichertePerson VersichertePerson { get; }

		BT_ST_Gefahrengruppe? GetGefahrengruppe();

		void SetGefahrengruppe(BT_ST_Gefahrengruppe? gefahrengruppe);
	}
}
