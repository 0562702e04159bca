using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    /// <summary>
    /// Insured person as used by the VU calculation: underwriting data read from the request plus
    /// rate vectors computed later.
    /// </summary>
    public interface IAssure
    {
        /// <summary>
        /// Identifiant unique d'une assuré
        /// </summary>
        string IDInsured { get; }

        /// <summary>
        /// Âge de l'assuré
        /// </summary>
        int Age { get; }

        /// <summary>
        /// Sexe de l'assuré (Norme code=NORL001,NORL002)
        /// </summary>
        int Sexe { get; }

        /// <summary>
        /// Statut Fumeur de l'assuré (Norme code=NORL001,NORL002)
        /// </summary>
        int StatutFumeur { get; }

        /// <summary>
        /// Catégorie de taux de l'assuré (Norme code=9980001)
        /// </summary>
        int CategorieTaux { get; }

        /// <summary>
        /// % surprime attribuée à l'assuré (B.1.10.2)
        /// </summary>
        decimal PourcentageSurprime { get; }

        /// <summary>
        /// Montant de surprime temporaire (B.1.11.1)
        /// </summary>
        decimal MontantSurprimeTemporaire { get; }

        /// <summary>
        /// Durée de la surprime temporaire (B.1.11.2)
        /// </summary>
        int DureeSurprimeTemporaire { get; }

        /// <summary>
        /// Taux de prime VU pour l'assuré
        /// </summary>
        List<decimal> TauxDePrimeAssureVU { get; }

        /// <summary>
        /// Taux de surprime allégée VU pour l'assuré
        /// </summary>
        List<decimal> TauxDeSurprimeAllegeAssureVU { get; }

        /// <summary>
        /// Vecteur QX VU pour l'assuré
        /// </summary>
        List<decimal> VecteurQxVU { get; }

        /// <summary>
        /// Fin de projection fiscalité VU pour l'assuré
        /// </summary>
        int FinProjectionFiscaliteVU { get; set; }

        /// <summary>
        /// Fin de projection fiscalité pour réserve PTE VU pour l'assuré
        /// </summary>
        int FinProjectionFiscalitePourReservePTEVU { get; set; }
    }
}
