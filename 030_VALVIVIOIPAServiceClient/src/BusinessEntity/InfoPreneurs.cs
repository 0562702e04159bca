/*
 * Groups the policyholders found for a policy into legal-person and natural-person sequences.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Client.BusinessEntity
{
    public class InfoPreneurs : IInfoPreneurs
    {
        public IEnumerable<IInfoPreneurMorale> ListeInfoPreneursMorales { get; set; }
        public IEnumerable<IInfoPreneurPhysique> ListeInfoPreneursPhysiques { get; set; }
        /// <summary>
        /// Both lists start empty rather than null, so callers can enumerate them unless a setter
        /// later assigns null.
        /// </summary>
        public InfoPreneurs()
        {
            ListeInfoPreneursMorales = new List<IInfoPreneurMorale>();
            ListeInfoPreneursPhysiques = new List<IInfoPreneurPhysique>();
        }
    }
}
