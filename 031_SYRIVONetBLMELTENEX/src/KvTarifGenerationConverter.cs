/*
 * Maps the two supported tariff generations, _2008 and _2012, to fixed numbers and back. Any other
 * generation or number throws NotImplementedException instead of returning a default.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    using System;

    using SYRIVO.Net.DM.Zendelio.Kranken;

    public class KvTarifGenerationConverter : ConverterBase<BT_EnumTarifgenerationErweitert, int>
    {
        public override int Convert(BT_EnumTarifgenerationErweitert name)
        {
            // Null is rejected first, so the comparisons below only see real values.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (name == BT_EnumTarifgenerationErweitert._2008)
            {
                return 1503;
            }

            if (name == BT_EnumTarifgenerationErweitert._2012)
            {
                return 1619;
            }

            throw new NotImplementedException("Tarifjahr kann nicht konvertiert werden");
        }

        public override BT_EnumTarifgenerationErweitert ConvertBack(int name)
        {
            // Example: 1619 gives _2012, while 1500 matches neither check and reaches the final
            // throw.
            if (name == 1503)
            {
                return BT_EnumTarifgenerationErweitert._2008;
            }

            if (name == 1619)
            {
                return BT_EnumTarifgenerationErweitert._2012;
            }

            throw new NotImplementedException("Tarifjahr kann nicht konvertiert werden");
        }
    }
}
