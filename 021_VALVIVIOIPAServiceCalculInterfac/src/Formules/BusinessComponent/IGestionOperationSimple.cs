using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent
{
    /// <summary>
    /// Basic decimal arithmetic behind an interface so formulas can be swapped or tested without
    /// changing callers.
    /// </summary>
    public interface IGestionOperationSimple
    {
        /// <summary>
        /// Additionner la valeur1 avec la valeur2
        /// </summary>
        decimal Additionner(decimal valeur1, decimal valeur2);

        /// <summary>
        /// Diviser la valeur1 par la valeur2
        /// </summary>
        decimal Diviser(decimal valeur1, decimal valeur2);

        /// <summary>
        /// Multiplier la valeur1 par la valeur2
        /// </summary>
        decimal Multiplier(decimal valeur1, decimal valeur2);

        /// <summary>
        /// Soustraire la valeur1 par la valeur2
        /// </summary>
        decimal Soustraire(decimal valeur1, decimal valeur2);
        
        /// <summary>
        /// Retourner la valeur minimum entre valeur1 et valeur2
        /// </summary>
        decimal Minimum(decimal valeur1, decimal valeur2);

        /// <summary>
        /// Retourner la valeur maximum entre valeur1 et valeur2
        /// </summary>
        decimal Maximum(decimal valeur1, decimal valeur2);
    }
}
