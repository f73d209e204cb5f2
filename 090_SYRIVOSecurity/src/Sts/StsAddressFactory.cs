/*
 * Maps each of the five ZendelioStages values handled here to a fixed HTTP token service URI. The
 * internal stages use literal IP addresses, while the others use host names.
 */
using System;
using SYRIVO.Security.Identity;

namespace SYRIVO.Security.Sts
{
    public static class StsAddressFactory
    {
        public static Uri NewAddress(ZendelioStages stage)
        {
            switch (stage)
            {
                case ZendelioStages.TestIntern:
                    return new Uri("http://203.0.113.62:2002/TokenService");
                case ZendelioStages.Test:
                    return new Uri("http://preprodidmservices.example:2002/TokenService");
                case ZendelioStages.VorprodIntern:
                    return new Uri("http://203.0.113.163:2002/TokenService");
                case ZendelioStages.Vorprod:
                    return new Uri("http://uat-idmservices.example:2002/TokenService");
                case ZendelioStages.Prod:
                    return new Uri("http://idmservices.example:2002/TokenService");
                // Any value other than the five cases above, including undefined casts to the
                // enum, ends here.
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
