/*
 * Read view of one insured: identity and rating attributes plus decimal rate vectors, one per rate
 * kind and per base variant. Only StatutFumeur, ClasseProfessionnelle, InclusionCalculCommission
 * and FinProjectionFiscalite can be set through it.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    public interface IAssure
    {
        #region PROPRIÉTÉS

        string IDInsured { get; }
        int Age { get; }
        int Sexe { get; }
        int StatutFumeur { get; set; }
        int CategorieTaux { get; }
        int ClasseProfessionnelle { get; set; }
        decimal PourcentageSurprime { get; }
        /// <summary>
        /// Amount of the temporary surcharge, paired with DureeSurprimeTemporaire for its length.
        /// </summary>
        decimal MontantSurprimeTemporaire { get; }
        int DureeSurprimeTemporaire { get; }
        int InclusionCalculCommission { get; set; }

        /// <summary>
        /// The list properties have getters only, so a list cannot be replaced through this
        /// interface, though anyone holding it can still change its contents.
        /// </summary>
        List<decimal> TauxDePrimeAssure { get; }

        List<decimal> TauxDePrimeAssureSansRabais { get; }

        List<decimal> TauxDePrimeAssureBaseMG { get; }

        List<decimal> TauxDePrimeAssureBaseAvecGRPD { get; }

        List<decimal> TauxDePrimeAssureBaseAvecGMGE { get; }

        List<decimal> TauxDePrimeAssureBaseAvecGAV { get; }

        List<decimal> TauxAjustementDePrimeAssure { get; }

        List<decimal> TauxAjustementDePrimeAssureSansRabais { get; }

        List<decimal> TauxDePrimeAssureCie { get; }

        List<decimal> TauxDeSurprimeAllegeAssure { get; }

        List<decimal> TauxDeSurprimeAllegeAssureBaseMG { get; }

        List<decimal> TauxDeSurprimeAllegeAssureBaseAvecGMGE { get; }

        List<decimal> TauxDeSurprimeAllegeAssureBaseAvecGRPD { get; }

        List<decimal> TauxDeSurprimeAllegeAssureBaseAvecGAV { get; }

        List<decimal> VecteurQx { get; }

        int FinProjectionFiscalite { set; get; }

        #endregion PROPRIÉTÉS
    }
}
