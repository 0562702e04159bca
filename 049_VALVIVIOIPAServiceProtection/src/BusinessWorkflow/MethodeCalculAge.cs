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
            // Each coverage level is sent to its own business component method: a protection reads
            // its own product family, an option its protection's, a guarantee (and a sub-option, whose
            // parent is an option) the policy's first protection's.
            switch (couverture.CoverageType)
            {
                case CoverageType.Coverage:
                    return _methodeCalculAgeBC.ObtenirPourProtectionPrincipale(couverture);
                case CoverageType.Option:
                    return _methodeCalculAgeBC.ObtenirPourOption(couverture);
                case CoverageType.CovOption:
                case CoverageType.ChildCovOption:
                case CoverageType.SousOption:
                    return _methodeCalculAgeBC.ObtenirPourGarantie(couverture);
                default:
                    // A coverage without a level (NonApplicable) has no age method and throws
                    // instead of falling back to a default.
                    throw new NotSupportedException();
            }
        }
    }
}
