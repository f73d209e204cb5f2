/*
 * Extends user-name authentication so that each successful user-name and password check also
 * yields a ZendelioAuthorizationPolicy built from the password and the validator's service
 * credentials, placed after the base policies. ClaimSetPolicy is an authorization policy that adds
 * either one claim set or a collection of claim sets to an evaluation context. It also appends its
 * identity to the context's shared identity list and records its expiration time.
 * XmlSettingsReader parses an XML string that must hold exactly one each of three configured
 * elements and keeps their inner text. NamedIdentityClaimSet pairs a GenericIdentity with
 * system-issued name claims.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Claims;
using System.IdentityModel.Selectors;
using System.Xml;
using System.Web;
using System.ServiceModel;
using SYRIVO.Helper.Common;
using SYRIVO.Security.Identity;
using System.IdentityModel.Policy;
using System.Collections.ObjectModel;
using System.Runtime;
using System.Security.Principal;

internal sealed class ZendelioUserNameAuthenticator : CustomUserNameSecurityTokenAuthenticator
{
    private ZendelioTokenUserNamePasswordValidator m_validator;

    public ZendelioUserNameAuthenticator(UserNamePasswordValidator validator) :
        base(validator)
    {
        // Stays null when the validator is not an ZendelioTokenUserNamePasswordValidator, and the next
        // validation call then throws a NullReferenceException when it reads
        // ZendelioServiceCredentials.
        m_validator = validator as ZendelioTokenUserNamePasswordValidator;
    }

    /// <summary>
    /// Runs the base validation first, so the extra policy is only built when that check returns
    /// without throwing. The result is the base policies followed by one
    /// ZendelioAuthorizationPolicy, as a read-only collection.
    /// </summary>
    protected override ReadOnlyCollection<IAuthorizationPolicy> ValidateUserNamePasswordCore(string userName,  string password)
    {
        return new List<IAuthorizationPolicy>(base.ValidateUserNamePasswordCore(userName, password))
        {
            new ZendelioAuthorizationPolicy(password, m_validator.ZendelioServiceCredentials)
        }.AsReadOnly();
    }
}

#region other

sealed class ClaimSetPolicy : IAuthorizationComponent, IAuthorizationPolicy, IDisposable
{
    /// <summary>
    /// True when the single claim set, or any claim set in the collection, is a WindowsClaimSet;
    /// Dispose does nothing unless this is set.
    /// </summary>
    bool m_isWindows;
    bool m_disposed;
    DateTime m_expirationTime;
    /// <summary>
    /// Created lazily by Id, so a policy that is never asked for its Id never draws a serial
    /// number.
    /// </summary>
    UniqueToken m_identityInfo;
    /// <summary>
    /// The constructors set exactly one of m_issuance and m_issuances; GetClaimSets can later fill
    /// m_issuances from m_issuance.
    /// </summary>
    ClaimSet m_issuance;
    ReadOnlyCollection<ClaimSet> m_issuances;
    ClaimSet m_issuer;
    IIdentity m_identity;

    public ClaimSetPolicy(ClaimSet issuance, DateTime expirationTime)
    {
        if (issuance == null)
        {
            throw new ArgumentNullException("issuance");
        }

        // Both public constructors use ClaimSet.System as the issuer.
        this.Initialize(ClaimSet.System, issuance, null, expirationTime);
    }

    public ClaimSetPolicy(ReadOnlyCollection<ClaimSet> issuances, DateTime expirationTime)
    {
        if (issuances == null)
        {
            throw new ArgumentNullException("issuances");
        }

        this.Initialize(ClaimSet.System, null, issuances, expirationTime);
    }

    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    internal ClaimSetPolicy(IIdentity identity, ReadOnlyCollection<ClaimSet> issuances, DateTime expirationTime)
        : this(issuances, expirationTime)
    {
        // Set after the chained constructor has checked the claim sets and called Initialize.
        this.m_identity = identity;
    }

    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    internal ClaimSetPolicy(IIdentity identity, ClaimSet issuance, DateTime expirationTime)
        : this(issuance, expirationTime)
    {
        this.m_identity = identity;
    }

    public void Dispose()
    {
        // For policies holding Windows claim sets, m_disposed is set first, so a second call is a
        // no-op and later Evaluate, GetClaimSets or GetIdentity calls throw
        // ObjectDisposedException.
        if (this.m_isWindows && !this.m_disposed)
        {
            this.m_disposed = true;
            // The identity is disposed only when it is a WindowsIdentity; other identity types are
            // left alone.
            DisposeResource(this.m_identity as WindowsIdentity);
            DisposeClaimSet(m_issuance);
            DisposeClaimSets(m_issuances);
        }
    }

    internal static void DisposeClaimSet(ClaimSet claims)
    {
        if (claims != null)
        {
            // Claim sets that are not WindowsClaimSet cast to null and DisposeResource skips them.
            DisposeResource(claims as WindowsClaimSet);
        }
    }

    internal static void DisposeClaimSets(ReadOnlyCollection<ClaimSet> claimsCollection)
    {
        if (claimsCollection != null)
        {
            for (int i = 0; i < claimsCollection.Count; i++)
            {
                DisposeResource(claimsCollection[i] as WindowsClaimSet);
            }
        }
    }

    public static void DisposeResource(IDisposable obj)
    {
        if (obj != null)
        {
            obj.Dispose();
        }
    }

    //
    // Public methods
    //

    public bool Evaluate(EvaluationContext evaluationContext, ref object state)
    {
        ThrowIfDisposed();

        // The single claim set takes precedence, so after GetClaimSets has filled m_issuances this
        // branch still adds that claim set only once.
        if (this.m_issuance != null)
        {
            evaluationContext.AddClaimSet(this, this.m_issuance);
        }
        else
        {
            for (int i = 0; i < this.m_issuances.Count; i++)
            {
                if (m_issuances[i] != null)
                {
                    evaluationContext.AddClaimSet(this, m_issuances[i]);
                }
            }
        }

        if (GetIdentity() != null)
        {
            IList<IIdentity> idents;
            object vorhandeneIdents;

            // Policies evaluated in the same context share one identity list under
            // AuthorizationPolicy.Identities: the first creates it and later ones append. If the
            // stored value is not an IList<IIdentity>, this identity is not added.
            if (!evaluationContext.Properties.TryGetValue(AuthorizationPolicy.Identities, out vorhandeneIdents))
            {
                idents = new List<IIdentity>(1);
                evaluationContext.Properties.Add(AuthorizationPolicy.Identities, idents);
            }
            else
            {
                idents = vorhandeneIdents as IList<IIdentity>;
            }

            if (idents != null)
            {
                idents.Add(GetIdentity());
            }
        }

        // The context keeps the earliest expiration time recorded by its policies.
        evaluationContext.RecordExpirationTime(this.m_expirationTime);
        // True tells the evaluator this policy is finished and need not be called again when other
        // policies add claims.
        return true;
    }

    // 
    // Private methods
    //

    void Initialize(ClaimSet issuer, ClaimSet issuance, ReadOnlyCollection<ClaimSet> issuances, DateTime expirationTime)
    {
        this.m_issuer = issuer;
        this.m_issuance = issuance;
        this.m_issuances = issuances;
        this.m_expirationTime = expirationTime;

        if (issuance != null)
        {
            this.m_isWindows = issuance is WindowsClaimSet;
        }
        else
        {
            // Reached only from the collection constructor, which has already rejected a null
            // collection.
            for (int i = 0; i < issuances.Count; i++)
            {
                if (issuances[i] is WindowsClaimSet)
                {
                    this.m_isWindows = true;
                    break;
                }
            }
        }
    }

    void ThrowIfDisposed()
    {
        if (this.m_disposed)
        {
            throw new ObjectDisposedException(this.GetType().FullName);
        }
    }

    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    public DateTime GetExpirationTime()
    {
        return this.m_expirationTime;
    }


    // <summary>
    // <para>Implements IAuthorizationComponent.Id.</para>
    // <para>Semantics: A unique identity for this authorization policy</para>
    // </summary>
    public string Id
    {
        get
        {
            // The token is created on first read and reused, so repeated reads return the same Id.
            if (this.m_identityInfo == null)
            {
                this.m_identityInfo = UniqueToken.Create();
            }
            return this.m_identityInfo.GetId();
        }
    }

    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    internal bool HasWindowsClaimSet()
    {
        return this.m_isWindows;
    }

    internal ReadOnlyCollection<ClaimSet> GetClaimSets()
    {
        ThrowIfDisposed();
        if (this.m_issuances == null)
        {
            // Wraps the single claim set in a one-item collection and caches it, so callers get
            // the same shape from either constructor.
            this.m_issuances = new List<ClaimSet>(1) { this.m_issuance }.AsReadOnly();
        }
        return this.m_issuances;
    }

    public ClaimSet Issuer
    {
        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        get
        {
            return this.m_issuer;
        }
    }

    internal IIdentity GetIdentity()
    {
        ThrowIfDisposed();
        return this.m_identity;
    }
}

sealed class XmlSettingsReader
{
    string _token;
    string _domain;
    string _srv;

    public XmlSettingsReader(string xmlCredentials)
    {
        // Null or empty input, malformed XML, and any element count other than exactly one each
        // all throw ArgumentNullException.
        if (string.IsNullOrEmpty(xmlCredentials))
            throw new ArgumentNullException("xmlCredentials");
        XmlDocument document = new XmlDocument();
        try
        {
            document.LoadXml(xmlCredentials);
        }
        catch(Exception) {
            throw new ArgumentNullException("xmlCredentials"); 
        }
        
        // GetElementsByTagName matches elements by name at any depth in the document.
        XmlNodeList tokenList1 = document.GetElementsByTagName(SecurityCommonDefaults.Credentials.AuthenticationToken.TokenNode);
        XmlNodeList userNameList1 = document.GetElementsByTagName(SecurityCommonDefaults.Credentials.AuthenticationToken.UserNameNode);
        XmlNodeList passwordList1 = document.GetElementsByTagName(SecurityCommonDefaults.Credentials.AuthenticationToken.PasswordNode);
        
        if (tokenList1.Count != 1 || userNameList1.Count != 1 || passwordList1.Count != 1)
            throw new ArgumentNullException("xmlCredentials");
        // The inner text of the token, user-name and password elements becomes the primary,
        // secondary and tertiary values, in that order.
        SetPrimaryValue(tokenList1[0].InnerText);
        SetSecondaryValue(userNameList1[0].InnerText);
        SetTertiaryValue(passwordList1[0].InnerText);
    }
    

    public string GetPrimaryValue()
    {
        return _token;
    }

    public void SetPrimaryValue(string value)
    {
        _token = value;
    }

    public string GetSecondaryValue()
    {
        return _domain;
    }

    public void SetSecondaryValue(string value)
    {
        _domain = value;
    }

    public string GetTertiaryValue()
    {
        return _srv;
    }

    public void SetTertiaryValue(string value)
    {
        _srv = value;
    }

}

sealed class NamedIdentityClaimSet : DefaultClaimSet
{
    IIdentity m_identity;
    public NamedIdentityClaimSet(string username, string domain)
        : base()
    {
        if (username == null)
        {
            throw new ArgumentNullException("identity");
        }
        // The domain argument becomes the GenericIdentity's authentication type.
        m_identity = new GenericIdentity(username, domain);
        // Two claims carry the same user name: one with Rights.Identity and one from
        // CreateNameClaim, which carries Rights.PossessProperty.
        List<Claim> claims = new List<Claim>(2) { new Claim(ClaimTypes.Name, username, Rights.Identity),  Claim.CreateNameClaim(username) };
        // The claims are issued by ClaimSet.System, the same issuer ClaimSetPolicy uses.
        Initialize(ClaimSet.System, claims);

    }

    public IIdentity GetIdentity()
    {
        return m_identity;
    }
}
#endregion
