/*
 * Authorization policy that only carries an endpoint identifier: it has no issuer, adds no claims,
 * and reports evaluation as complete on the first call.
 */
using System;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Constants;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Policy
{
    public class EndpointAuthorizationPolicy : IAuthorizationPolicy
    {        private string _id;
        private string _endpointId;

        public string EndpointId
        {
            get { return _endpointId; }
        }

        ClaimSet IAuthorizationPolicy.Issuer
        {
            get { return null; }
        }

        string IAuthorizationComponent.Id
        {
            get { return _id; }
        }

        /// <summary>
        /// A null id is rejected; each instance gets a fresh System.Xml.UniqueId as its policy Id.
        /// </summary>
        public EndpointAuthorizationPolicy(string endpointId)
        {
            if ((endpointId == null)) throw new ArgumentNullException("endpointId");
            _endpointId = endpointId;
            System.Xml.UniqueId uniqueId = new System.Xml.UniqueId();
            _id = uniqueId.ToString();
        }

        /// <summary>
        /// Returning true tells the identity model that no further evaluation passes are needed.
        /// </summary>
        bool IAuthorizationPolicy.Evaluate(EvaluationContext evaluationContext, ref object state)
        {
            return true;
        }
    }
}
