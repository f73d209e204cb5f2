/*
 * Thin wrapper that exposes a driving licence record through the licence interface and the
 * additional partner data interface; its only operation writes the issue date into the record.
 */
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using System;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffFuehrerschein : IBiPROZugriffFuehrerschein, IBiPROZugriffZusaetzlichePartnerdaten
    {
        public BT_Fuehrerschein Fuehrerschein { get; }

        public BiPROZugriffFuehrerschein(BT_Fuehrerschein fuehrerschein)
        {
            Fuehrerschein = fuehrerschein;
        }

        #region Methods

        public void SetFuehrerscheinAusstellungDateTime(DateTime führerscheindatum)
        {
            // Writes straight into the record passed to the constructor, so the caller who
            // supplied it sees the new date.
            Fuehrerschein.FuehrerscheinAusstellung_DateTime = führerscheindatum;
        }

        #endregion Methods
    }
}
