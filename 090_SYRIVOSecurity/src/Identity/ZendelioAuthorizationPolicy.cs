/*
 * Turns a validated token into claims during WCF authorization. Evaluate keeps its progress in a
 * PolicyState and hands it out through the state argument, so repeated evaluations of one context
 * share a single state. It returns early when that state says so, or when the caller is already
 * authenticated and a ZendelioPropertyClaim is present. Otherwise it asks the token service for
 * the token's full information, records whether the status is valid and, if the state then allows
 * it, stores a ZendelioPrincipal under "UsrInf" and adds a claim set holding the user's data and
 * rights. Any exception is traced and makes Evaluate return false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using System.Linq;
using System.Security.Principal;
using SYRIVO.Helper.Common;
using SYRIVO.Security.TmsService;

namespace SYRIVO.Security.Identity
{
    public partial class ZendelioAuthorizationPolicy : IAuthorizationComponent, IAuthorizationPolicy
    {
        #region Fields
        private sealed partial class PolicyState
        {
            /// <summary>
            /// Индикатор проверки токена (токен уже проверя, для данного потока)
            /// </summary>
            private bool tokenChecked;

            /// <summary>
            /// Индикатор успешной проверки
            /// </summary>
            private bool tokenChecked_ValidToken;

            private string tokenValue;

            private string zebraSystemId;

            private Uri tmsAddress;

            /// <summary>
            /// Starts with both flags false and an empty token; the system id and address stay null
            /// until the policy sets them.
            /// </summary>
            public PolicyState()
            {
                tokenChecked = false;
                tokenChecked_ValidToken = false;
                tokenValue = string.Empty;
            }
        }

        private IEnumerable<ClaimSet> claimSets;


        /// <summary>
        /// Issuer of the claim set added in Evaluate; it stays ClaimSet.System unless the policy is
        /// built from issued claims.
        /// </summary>
        private ClaimSet issuer = ClaimSet.System;
        /// <summary>
        /// Built from a resource string, so a value that is not a valid GUID makes every
        /// construction of this class throw FormatException.
        /// </summary>
        private Guid id = new Guid(Strings.ZendelioAuthorizationPolicyId);

        /// <summary>
        /// Null after the parameterless and ClaimSet constructors; Evaluate creates it on first
        /// use.
        /// </summary>
        private PolicyState myState;
        #endregion Fields

        public ZendelioAuthorizationPolicy()
        {
        }

        /// <summary>
        /// Used by ZendelioAuthenticationManager. The credentials must not be null, because their
        /// address and system id are read at once.
        /// </summary>
        public ZendelioAuthorizationPolicy(string token, ZendelioServiceCredentials credentials)
        {
            if (myState == null)
            {
                myState = new PolicyState();
            }

            myState.ValToken(token);
            myState.ValZeSystemId(credentials.ZebraSystemId);
            myState.ValAddress(credentials.TmsAddress);
        }

        /// <summary>
        /// Wraps claims already issued elsewhere; a null claim set is rejected with
        /// ArgumentNullException.
        /// </summary>
        public ZendelioAuthorizationPolicy(ClaimSet issuedClaims)
        {
            if (issuedClaims == null)
                throw new ArgumentNullException("issuedClaims");

            issuer = issuedClaims.Issuer;
            claimSets = new ClaimSet[] { issuedClaims };
        }

        public ClaimSet Issuer
        {
            get { return issuer; }
        }

        /// <summary>
        /// Идентификатор контракта, на который происходит проверка
        /// </summary>
        public string Id { get { return id.ToString(); } }

        public bool Evaluate(EvaluationContext evaluationContext, ref object state)
        {
            try
            {
                // On the first evaluation the state is null, so the policy publishes its own state
                // through it. Later passes get that object back and cast it, and a foreign object
                // makes the cast throw, which ends in the catch below.
                if (state == null)
                {
                    myState = myState ?? new PolicyState();
                    state = myState;
                }
                else
                {
                    myState = (PolicyState)state;
                }
                // Первый вызов?
                if (myState.ValChk() || !myState.ValOk())
                    return true;

                // Throws when the context lists no identities, and the catch turns that into a
                // false result.
                var identity = FindIdentity(evaluationContext);
                
                var propertyClaimsFromClaimSets = evaluationContext.ClaimSets.SelectMany(cs => cs).Where(c => c.ClaimType.Equals(@"ZendelioPropertyClaim"));

                if (identity.IsAuthenticated && propertyClaimsFromClaimSets.Any()) // Если нет токена - добавляем необходимые клэймы
                    return true;

                var zeNumId = ZebraSystemIdDetector.GetZebraSystemId(identity.Name, myState.ValZSysId());

                var trustedIdentificationInformation = new TokenValidator
                {
                    AddressOfTokenService = myState.ValAdd(),
                    SystemId = zeNumId
                }.ValidateTokenGetFullInformation(myState.ValToken());

                // The outcome is stored through ValOk, which the early check at the top reads on
                // later passes over the same state.
                myState.ValOk(TokenValidator.IsValidStatus(trustedIdentificationInformation.Status));

                // При неверном статусе выдачи клэймов не будет
                if (!myState.ValChk() || myState.ValDat())
                    return true;

                InsertClaimsIntoEvaluationProperties(evaluationContext, identity, trustedIdentificationInformation);
                return true;
            }
            catch (Exception ex)
            {
                // Errors are written to the trace listeners and reported only as a false return;
                // nothing is rethrown.
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Claims for user data are listed before claims for rights. The principal stored under
        /// "UsrInf" is the one that FindPrincipal and ContainsClaimSets look for.
        /// </summary>
        private void InsertClaimsIntoEvaluationProperties(EvaluationContext evaluationContext, IIdentity identity, validateTokenResponse trustedIdentificationInformation)
        {
            evaluationContext.Properties["UsrInf"] = new ZendelioPrincipal(
                identity,
                RoleExtractor.Extract(trustedIdentificationInformation),
                myState.ValToken());

            IList<Claim> claims = new List<Claim>();

            AddPrincipalInformationIntoClaims(trustedIdentificationInformation, claims);

            //Проверка, если мы обнаружили источники утверждений, помеченные как эталонные, объявим о них
            foreach (var claimSet in evaluationContext.ClaimSets)
            {
                AddIdentificationInformationIntoClaims(trustedIdentificationInformation, claims, claimSet);
            }

            // The whole list goes in as one claim set issued by Issuer, with this policy as its
            // owner.
            evaluationContext.AddClaimSet(this, new DefaultClaimSet(Issuer, claims));
        }
        /// <summary>
        /// Adds every right once for each Name claim with PossessProperty in the given set, so a
        /// set without such a claim adds nothing. For example, one Name claim and two rights groups
        /// of three rights each give six claims, and two Name claims give twelve.
        /// </summary>
        private static void AddIdentificationInformationIntoClaims(validateTokenResponse trustedIdentificationInformation, IList<Claim> claims, ClaimSet claimSet)
        {
            foreach (var claim in claimSet.FindClaims(ClaimTypes.Name, Rights.PossessProperty))
            {
                foreach (var userRights in trustedIdentificationInformation.UserRights)
                {
                    foreach (var type in userRights.Right)
                    {
                        claims.Add(
                            new Claim(
                                Strings.ClaimsUserRightsType.FormatString(userRights.name),
                                Strings.ClaimsUserRights.FormatString(type.type, type.Value),
                                Rights.PossessProperty));
                    }
                }
            }
        }
        /// <summary>
        /// Adds one claim per UserData entry, with its type built from the entry name and its value
        /// taken as is.
        /// </summary>
        private static void AddPrincipalInformationIntoClaims(validateTokenResponse trustedIdentificationInformation, IList<Claim> claims)
        {
            foreach (var entryType in trustedIdentificationInformation.UserData)
            {
                claims.Add(
                    new Claim(
                        Strings.ClaimsDataType.FormatString(entryType.name),
                        entryType.Value,
                        Rights.PossessProperty));
            }
        }
        /// <summary>
        /// Only the first identity in the list is used. A missing key, a value that is not an
        /// IList&lt;IIdentity&gt;, or an empty list all throw.
        /// </summary>
        private IIdentity FindIdentity(EvaluationContext evaluationContext)
        {
            object obj;

            if (!evaluationContext.Properties.TryGetValue("Identities", out obj))
            {
                throw new Exception("The Evaluate method does not have access to a list of input identities");
            }

            var identities = obj as IList<IIdentity>;

            if (identities == null || identities.Count <= 0)
            {
                throw new Exception("The Evaluate method does not have access to a list of input identities");
            }

            return identities[0];
        }
        /// <summary>
        /// Reads back the principal stored by InsertClaimsIntoEvaluationProperties and throws when
        /// the key is absent or holds another type.
        /// </summary>
        private ZendelioPrincipal FindPrincipal(EvaluationContext evaluationContext)
        {
            object obj;

            if (!evaluationContext.Properties.TryGetValue("UsrInf", out obj))
            {
                throw new Exception("The Evaluate method does not have access to a ZendelioPrincipal");
            }

            var principal = obj as ZendelioPrincipal;

            if (principal == null)
            {
                throw new Exception("The Evaluate method does not have access to a ZendelioPrincipal data");
            }

            return principal;
        }
        private bool ContainsClaimSets(EvaluationContext evaluationContext)
        {
            return evaluationContext.Properties.Any(e => e.Key == "UsrInf");
        }
    }
}
