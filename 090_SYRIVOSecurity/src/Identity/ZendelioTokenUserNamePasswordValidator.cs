/*
 * User name and password validator that treats the password as a token and has the token service
 * check it. The system id comes from the user name when it carries one after '@', and otherwise
 * from the shared credentials. The service address always comes from those credentials.
 */
using System;
using System.IdentityModel.Selectors;
using System.ServiceModel;
using System.ServiceModel.Security;
using SYRIVO.Security.Identity;
using SYRIVO.Security.TmsService;

namespace SYRIVO.Security.Identity
{
    public class ZendelioTokenUserNamePasswordValidator : UserNamePasswordValidator
    {

        private ZendelioServiceCredentials _zendelioServiceCredentials;

        public ZendelioTokenUserNamePasswordValidator(ZendelioServiceCredentials credentials)
        {
            _zendelioServiceCredentials = credentials;
        }

        public ZendelioServiceCredentials ZendelioServiceCredentials
        {
            get
            {
                return _zendelioServiceCredentials;
            }
            set
            {
                _zendelioServiceCredentials = value;
            }
        }

        public override void Validate(string userName, string password)
        {
            // Nulls are rejected here, before the user name is split, because splitting a null
            // string would fail.
            if (userName == null || password == null)
            {
                throw new ArgumentNullException();
            }
            var systemId = ZebraSystemIdDetector.GetZebraSystemId(userName, _zendelioServiceCredentials.ZebraSystemId);           
            try
            {
                var tokenValidator = new TokenValidator
                {
                    AddressOfTokenService = _zendelioServiceCredentials.TmsAddress,
                    SystemId = systemId
                };
                // A token that the service reports as invalid becomes a MessageSecurityException,
                // whose inner FaultException carries the same message.
                if (!tokenValidator.IsTokenValid(password))
                {
                    throw new MessageSecurityException(Strings.UseridOrPasswordIsInvalid,
                                                       new FaultException(Strings.UseridOrPasswordIsInvalid));
                }
            }
            catch
            {


                throw;
            }
        }

    }

}
