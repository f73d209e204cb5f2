/*
 * Authorization policy that copies the principal attached to the current incoming message into the
 * WCF evaluation context. It stores the principal under its own property key, and a one-item list
 * with the principal's identity under "Principal".
 */
using System.Collections.Generic;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using System.Security.Principal;
using System.ServiceModel;

namespace SYRIVO.Security.Identity.Sc
{

    public class ZendelioAuthorizationPolicy123 : IAuthorizationComponent, IAuthorizationPolicy
    {
        ClaimSet issuer = ClaimSet.System;
        System.Guid id = System.Guid.NewGuid();
        System.Collections.Generic.IEnumerable<ClaimSet> other;

        public bool Evaluate(EvaluationContext evaluationContext, ref object state)
        {
            // Expects an earlier step to have stored an IPrincipal under this key on the current
            // operation's incoming message.
            IPrincipal zendelioPrincipal = OperationContext.Current.IncomingMessageProperties[ZendelioPrincipalMessageProperty.Name] as IPrincipal;
            evaluationContext.Properties[ZendelioPrincipalMessageProperty.Name] = zendelioPrincipal;

            evaluationContext.Properties["Principal"] = new List<IIdentity> { zendelioPrincipal.Identity };
            // Returning true reports the evaluation as complete.
            return true;
        }

        public ClaimSet Issuer
        {
            get { return this.issuer; }
        }

        public string Id
        {
            get { return this.id.ToString(); }
        }
    }
}
