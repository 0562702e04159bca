/*
 * Authorization policy that wraps one claim in a claim set, exposes that set as its issuer, and
 * adds the same set to the evaluation context.
 */
using System;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Constants;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Policy
{
    public class SctAuthorizationPolicy : IAuthorizationPolicy
    {
        private string _id;

        private ClaimSet _issuer;

        ClaimSet IAuthorizationPolicy.Issuer
        {
            get { return _issuer; }
        }

        string IAuthorizationComponent.Id
        {
            get { return _id; }
        }

        internal SctAuthorizationPolicy(Claim claim)
        {
            // The single claim becomes the only member of the issuer set; each instance also gets
            // a fresh unique id.
            _issuer = new DefaultClaimSet(new Claim[] { claim });
            System.Xml.UniqueId uniqueId = new System.Xml.UniqueId();
            _id = uniqueId.ToString();
        }

        bool IAuthorizationPolicy.Evaluate(EvaluationContext evaluationContext, ref object state)
        {
            // A null context throws; otherwise the claim set is added once, and returning true
            // ends evaluation for this policy.
            if ((evaluationContext == null)) throw new ArgumentNullException("evaluationContext");
            evaluationContext.AddClaimSet(this, _issuer);
            return true;
        }
    }
}
