/*
 * Residential-building product whose main hazard cover is fixed. GetGefahrenDeckung always returns
 * VerbundeneWohngebaeudeVGV_1401, whatever the product data holds, and everything else comes from
 * the property base.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;

namespace OBRENIX.Businesslogik.BiPROZugriff.Sach
{
    public class BiPROZugriffWohngebäude : BiPROZugriffSach, IBiPROZugriffWohngebäude
    {
        public BiPROZugriffWohngebäude(BT_SUHVersicherung produktDaten, Interfaces.IBiPROZugriffTAA antragsZugriff, BT_Verkaufsprodukt verkaufsprodukt) : base(produktDaten, antragsZugriff, verkaufsprodukt)
        {
        }

        protected internal override BT_EnumDeckungBasis GetGefahrenDeckung()
        {
            return BT_EnumDeckungBasis.VerbundeneWohngebaeudeVGV_1401;
        }
    }
}
