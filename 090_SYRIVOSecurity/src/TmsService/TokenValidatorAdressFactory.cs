namespace SYRIVO.Security.TmsService
{
    using System;

    /// <summary>
    /// Factory class to create TokenValidator address.
    /// </summary>
    public static class TokenValidatorAdressFactory
    {
        /// <summary>
        /// Creates new adress for TokenValidator.
        /// </summary>
        /// <param name="stage">The stage since which tms stage should be used.</param>
        /// <returns>
        /// Returns the token validator address which should be used for the stage.
        /// </returns>
        public static Uri NewAdress(ZendelioStages stage)
        {
            switch (stage)
            {
                case ZendelioStages.TestIntern:
                    return new Uri("http://nue.evrador.de/TokenManager/services/TokenManagerService");

                case ZendelioStages.Test:
                    return new Uri("http://test.bt-systems.de/TokenManager/services/TokenManagerService");

                case ZendelioStages.VorprodIntern:
                    return new Uri("http://vor.evrador.de/TokenManager/services/TokenManagerService");

                case ZendelioStages.Vorprod:
                    return new Uri("http://vor.bt-systems.de/TokenManager/services/TokenManagerService");

                case ZendelioStages.ProdIntern:
                    return new Uri("http://tms.evrador.de/TokenManager/services/TokenManagerService");

                case ZendelioStages.Prod:
                    return new Uri("http://cp.../services/TokenManagerService");

                default:
                    throw new NotImplementedException();
            }
        }
    }
}
