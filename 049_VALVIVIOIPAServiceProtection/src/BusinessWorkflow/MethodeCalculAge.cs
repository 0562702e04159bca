using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using System;
using FendeVan.Clients.Quanedor.Core.Models;

using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    /// <summary>
    /// Responsable de déterminer la méthode de calcul d'âge d'une protection.
    /// </summary>
    public class MethodeCalculAge : IMethodeCalculAge
    {
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IMethodeCalculAge _methodeCalculAgeBC;

        /// <summary>
        /// Constructeur de la classe MethodeCalculAge
        /// </summary>
        /// <param name="methodeCalculAgeBC">Composant Business Component</param>
        public MethodeCalculAge(VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IMethodeCalculAge methodeCalculAgeBC)
        {
            _methodeCalculAgeBC = methodeCalculAgeBC;
        }

        /// <summary>
        /// Obtient la méthode de calcul d'âge pour une couverture.
        /// </summary>
        /// <param name="couverture">Couverture dont on désire obtenir la méthode de calcul d'âge.</param>
        /// <returns>La méthode de calcul d'âge de la couverture.</returns>
        public AgeCalculationMethod ObtenirMethode(IPACoverageEx couverture)
        {
            // Each coverage type is sent to its own business component method; a new type needs
            // its own case here or it throws.
            switch (couverture.CoverageType)
            {
                case CoverageType.Death:
                    return _methodeCalculAgeBC.ObtenirPourProtectionPrincipale(couverture);
                case CoverageType.PowerOfAttorney:
                    return _methodeCalculAgeBC.ObtenirPourOption(couverture);
                // Both sum-insured guarantee types use the same method.
                case CoverageType.SumInsuredUpTo100k:
                case CoverageType.SumInsuredUpTo25k:
                    return _methodeCalculAgeBC.ObtenirPourGarantie(couverture);
                default:
                    // Any other coverage type has no age method and throws instead of falling back
                    // to a default.
                    throw new NotSupportedException();
            }
        }
    }
}
