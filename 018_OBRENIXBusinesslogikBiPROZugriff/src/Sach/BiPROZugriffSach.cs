/*
 * Shared base for the property products. It keeps the product data in SachVersicherung and
 * requires each subclass to name, through GetGefahrenDeckung, the cover ID that serves as its main
 * hazard cover.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;

namespace OBRENIX.Businesslogik.BiPROZugriff.Sach
{
    public abstract class BiPROZugriffSach : BiPROZugriffSUHProdukt, IBiPROZugriffSach
    {
        public BT_SUHVersicherung SachVersicherung { get; }

        public BiPROZugriffSach(BT_SUHVersicherung produktDaten, Interfaces.IBiPROZugriffTAA antragsZugriff, BT_Verkaufsprodukt verkaufsprodukt) : base(produktDaten, antragsZugriff, verkaufsprodukt)
        {
            SachVersicherung = produktDaten;
        }

        protected internal abstract BT_EnumDeckungBasis GetGefahrenDeckung();
    }
}
