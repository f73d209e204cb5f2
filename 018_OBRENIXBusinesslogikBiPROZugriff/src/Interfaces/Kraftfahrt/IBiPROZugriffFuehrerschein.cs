/*
 * Extends the additional partner data contract with the wrapped BT_Fuehrerschein and a setter that
 * takes a non-nullable DateTime.
 */
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
    public interface IBiPROZugriffFuehrerschein : IBiPROZugriffZusaetzlichePartnerdaten
	{
		BT_Fuehrerschein Fuehrerschein { get; }       

        void SetFuehrerscheinAusstellungDateTime(DateTime führerscheindatum);
	}
}
