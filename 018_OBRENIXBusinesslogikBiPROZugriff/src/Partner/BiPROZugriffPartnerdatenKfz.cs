/*
 * Wraps a BT_PartnerdatenKfz and writes its BezugZuVN and Tarifgruppe straight through to the
 * wrapped object without any check.
 */
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;

namespace OBRENIX.Businesslogik.BiPROZugriff.Partner
{
    public class BiPROZugriffPartnerdatenKfz : IBiPROZugriffPartnerdatenKfz
    {
        public BT_PartnerdatenKfz PartnerdatenKfz { get; }

        public BiPROZugriffPartnerdatenKfz(BT_PartnerdatenKfz partnerdatenKfz)
        {
            PartnerdatenKfz = partnerdatenKfz;
        }

        /// <summary>
        /// BiPROZugriffPerson.IstLebenspartnerDesVN reads this value: Ehepartner or Lebenspartner
        /// marks the person as partner of the VN.
        /// </summary>
        public void SetBezugZuVN(BT_ST_BezugZuVN bezugZuVN)
        {
            PartnerdatenKfz.BezugZuVN = bezugZuVN;
        }

        public void SetTarifgruppe(BT_EnumTarifgruppeBasis tarifgruppe)
        {
            PartnerdatenKfz.Tarifgruppe = tarifgruppe;
        }
    }
}
