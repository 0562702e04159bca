using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Service permettant de connaitre la méthode de calcul de l'age à utiliser
    /// </summary>
    public interface IMethodeCalculAge
    {
        /// <summary>
        /// Obtenir la méthode de calcul de l'age pour une garantie
        /// </summary>
        /// <param name="garantie">La garantie</param>
        /// <returns>La méthode de calcul de l'age de la garantie</returns>
        AgeCalculationMethod ObtenirPourGarantie(IPACoverageEx garantie);

        /// <summary>
        /// Obtenir la méthode de calcul de l'age pour une option
        /// </summary>
        /// <param name="option">L'option</param>
        /// <returns>La méthode de calcul de l'age de l'option</returns>
        AgeCalculationMethod ObtenirPourOption(IPACoverageEx option);

        /// <summary>
        /// Obtenir la méthode de calcul de l'age pour une protection principale
        /// </summary>
        /// <param name="protection">La protection principale</param>
        /// <returns>La méthode de calcul de l'age de la protection</returns>
        AgeCalculationMethod ObtenirPourProtectionPrincipale(IPACoverageEx protection);
    }
}
