namespace SYRIVO.Security.TmsService
{
    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// Object to communicate with TMS API
    /// </summary>
    public class TokenValidator
    {
        /// <summary>
        /// Die System-Id, die ohne Angabe an den TokenManager übergeben wird.
        /// </summary>
        public const string Default = "CP_SSO";

        private Uri _addressOfTokenService;

        private string _systemId = Default;

        public TokenValidator()
        {
        }

        /// <summary>
        /// Gets and sets the address of the token service.
        /// </summary>
        /// <value>
        /// The address of the token service.
        /// </value>
        public Uri AddressOfTokenService
        {
            get
            {
                return _addressOfTokenService;
            }

            set
            {
                _addressOfTokenService = value;
            }
        }

        /// <summary>
        /// Gets and sets the System id which should be given to the validator.
        /// </summary>
        /// <value>
        /// The <see cref="string"/> of the systemId.
        /// </value>
        public string SystemId
        {
            get
            {
                return _systemId;
            }

            set
            {
                _systemId = value;
            }
        }

        /// <summary>
        /// Determines whether the given status is valid.
        /// </summary>
        /// <param name="status">
        /// The status to check.
        /// </param>
        /// <returns>
        /// True if the status is valid, false otherwise.
        /// </returns>
        public static bool IsValidStatus(string status)
        {
            return status == "0";
        }

        /// <summary>
        /// Determines whether the specified token is valid in general and for the indicated user.
        /// </summary>
        /// <param name="userName">
        /// the username
        /// </param>
        /// <param name="token">
        /// the token.
        /// </param>
        /// <returns>
        /// True if token is valid, false otherwise.
        /// </returns>
        public bool IsTokenValid(string userName, string token)
        {
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(token))
            {
                return false;
            }

            var validateTokenOutresponse = this.ValidateToken(token, 1);

            return IsValidStatus(validateTokenOutresponse.Status) && this.ISIndicatedUser(userName, validateTokenOutresponse);
        }

        /// <summary>
        /// Determines whether the specified token is valid.
        /// </summary>
        /// <param name="token">
        /// the token.
        /// </param>
        /// <returns>
        /// True if token is valid, false otherwise.
        /// </returns>
        public bool IsTokenValid(string token)
        {
            return this.IsTokenValid(token, 0);
        }

        /// <summary>
        /// Determines whether the specified token is valid with the specified response type.
        /// </summary>
        /// <param name="token">
        /// The token.
        /// </param>
        /// <param name="responseType">
        /// Type of the response.:
        /// Status = 0,
        ///  UserData = 1,
        ///  UserRights = 2,
        ///  UserDataAndUserRights = 3,
        /// </param>
        /// <returns>
        /// True if token is valid, false otherwise.
        /// </returns>
        public bool IsTokenValid(string token, int responseType)
        {
            return IsValidStatus(this.ValidateToken(token, responseType).Status);
        }

        /// <summary>
        /// Validates the token.
        /// </summary>
        /// <param name="token">
        /// The token to validate.
        /// </param>
        /// <param name="responseType">
        /// Type of the response.:
        /// Status = 0,
        ///  UserData = 1,
        ///  UserRights = 2,
        ///  UserDataAndUserRights = 3,
        /// </param>
        /// <returns>
        /// The validateTokenResponse instance which is returned by TokenManager API
        /// </returns>
        public validateTokenResponse ValidateToken(string token, int responseType)
        {
            var binding = this.CreateBinding();
            var tokenValidationService = new EndpointAddress(this.AddressOfTokenService);
            var client = new TokenManagerServicePortTypeClient(binding, tokenValidationService);

            try
            {
                var result = client.validateToken(new validateTokenRequest { SystemID = this.SystemId, Token = token, ResponseType = responseType });

                return result;
            }
            finally
            {
                ((IDisposable)client).Dispose();
            }
        }

        /// <summary>
        /// Validates the token and passes all user information back in the xsd which is defined in the
        /// TokenManager Webservice documentation
        /// </summary>
        /// <param name="token">the token.</param>
        /// <returns>
        /// The validateTokenResponse instance which is returned by TokenManager API.
        /// </returns>
        public validateTokenResponse ValidateTokenGetFullInformation(string token)
        {
            return this.ValidateToken(token, 3);
        }

        /// <summary>
        /// Validates the token and passes all user user rigths back in the xsd which is defined in the
        /// TokenManager Webservice documentation.
        /// </summary>
        /// <param name="token">the token.</param>
        /// <returns>
        /// The validateTokenResponse instance which is returned by TokenManager API.
        /// </returns>
        public validateTokenResponse ValidateTokenGetUserRights(string token)
        {
            return this.ValidateToken(token, 2);
        }

        private static CustomBinding CreateBinding(bool isUsingHttps)
        {
            var transportBindingElement = isUsingHttps ? (TransportBindingElement)new HttpsTransportBindingElement() : new HttpTransportBindingElement();

            var textBindingElement = new TextMessageEncodingBindingElement(MessageVersion.Soap11, System.Text.Encoding.UTF8);

            return new CustomBinding(textBindingElement, transportBindingElement);
        }

        private CustomBinding CreateBinding()
        {
            return CreateBinding(this.AddressOfTokenService.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Determines whether the given user name matches the information which are given back from the validation request.
        /// </summary>
        /// <param name="userName">The username to check.</param>
        /// <param name="validateTokenOutresponse">The response.</param>
        /// <returns>True if the username matches one of the username entries back from the reponse, false otherwise.</returns>
        private bool ISIndicatedUser(string userName, validateTokenResponse validateTokenOutresponse)
        {
            if (validateTokenOutresponse == null || validateTokenOutresponse.UserData == null)
            {
                throw new ArgumentNullException("validateTokenOutresponse");
            }

            var valueList = validateTokenOutresponse.UserData.Where(inValue => inValue.name == "name").Select(o => o.Value);

            if (valueList.Any())
            {
                return valueList.First().Equals(userName);
            }

            throw new InvalidOperationException("validateTokenOutresponse does not contain username");
        }
    }
}
