/*
 * Collects the lower and upper limits that the BUZ percentage and the main insurance sum must keep
 * for one life offer. The constructor takes the product and the tariff limits from the BT_Leben,
 * and the current user, the first insured person and the BU form from the Vorgaben. It then fixes
 * the main-insurance sum range once. The pension limits are worked out anew on every read, so they
 * follow the state of the product and person at that moment. EinschlussProzentZvs reads RMaxProz,
 * RMaxsum, RMinProz and RMinsum from the Begrenzungen of its Tarifproperties.
 */
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Basis
{
// ReSharper disable UnusedMember.Local
    internal class Begrenzungen
// ReSharper restore UnusedMember.Local
    {


        #region Attribute

        private readonly BT_Produkt _produkt;
        private readonly BT_Elementarprodukt _hv;
        private readonly BT_Person _person;
        private readonly BT_ArbeitskraftAbsicherung _buz;

        private readonly IBT_Benutzer _aktuellerBenutzer;

        private readonly BT_TarifBegrenzungen _tarifBegrenzungen;

        #endregion
        public Begrenzungen(BT_Leben leben, Vorgaben vorgabe)
        {
            _produkt = leben.LebenProdukt;
            
            _aktuellerBenutzer = vorgabe.Daten.Personen.AktuellerBenutzer;

            //Der erste Versicherte
            _person = vorgabe.Daten.Personen.VersichertePerson;

            _tarifBegrenzungen = leben.TarifBegrenzungen;

            //Die erste HV
            _hv = _produkt.GetHauptVersicherung();

            //Zuordnung der Eigenschaften
            _buz = new BT_ArbeitskraftAbsicherung
                       {
                           Auspraegung = vorgabe.Daten.BuDaten.BuAuspraegung,
                       };

            //HVmin und HVmax holen
            decimal? maxLeistung, minSumme; 
            // The out parameters come back as minimum sum first and maximum benefit second, and
            // either may be null.
            _tarifBegrenzungen.SucheVersicherungssummeOderLeistung(_produkt, out minSumme, out maxLeistung);

            HvMinsum = minSumme ?? decimal.Zero;
            // Missing values widen the range: no minimum gives zero, and no maximum gives
            // 100000000.
            HvMaxsum = maxLeistung ?? 100000000m;

        }

        public decimal HvMinsum { get; private set; }
        public decimal HvMaxsum { get; private set; }

        public decimal RMinsum
        {
            get
            {
                return BT_BuzRenteEurVorgabe.MinMtlSumme(_produkt, _aktuellerBenutzer);
            }
        }

        public decimal RMaxsum
        {
            get
            {
                // A null maximum from BT_BuzRenteEurVorgabe becomes zero, which in
                // EinschlussProzentZvs caps the BUZ percentage at zero before the minimum bounds
                // are applied.
                return BT_BuzRenteEurVorgabe.MaxMtlBuRente(_person, _buz, _aktuellerBenutzer) ?? decimal.Zero;
            }
        }

        public decimal RMinProz
        {
            get
            {
                return 0m;
            }
        }

        /// <summary>
        /// Stammende Vorgabe von RU "Der Vorgabewert muss im Bereich von 0,00... bis 99,9... Prozent liegen."
        /// </summary>
        public decimal RMaxProz
        {
            get
            {
                return 999;
            }
        }

    }
}
