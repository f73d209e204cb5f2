/*
 * Wraps a prior insurance record and answers whether it ended through cancellation by the insurer.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Allgemein;
namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffVorversicherung : IBiPROZugriffVorversicherung
    {
        private BT_VorNebenVersicherung BiPROVorversicherung;

        public BiPROZugriffVorversicherung(BT_VorNebenVersicherung vorversicherung)
        {
            this.BiPROVorversicherung = vorversicherung;
        }

        public bool WurdeVomVersichererWegenMahnungOderSchadenGekündigt
        {
            get
            {
                // True only for KuendigungVUImSchadenfall_05 and KuendigungVUMangels39VVG_06;
                // every other Abgangsgrund yields false.
                return BiPROVorversicherung.Abgangsgrund == BT_ST_Abgangsgrund.KuendigungVUImSchadenfall_05
                || BiPROVorversicherung.Abgangsgrund == BT_ST_Abgangsgrund.KuendigungVUMangels39VVG_06;
            }
        }
    }
}
