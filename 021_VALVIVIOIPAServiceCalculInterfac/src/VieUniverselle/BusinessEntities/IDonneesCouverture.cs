using System;
using System.Collections.Generic;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    /// <summary>
    /// Per-coverage input, plus the projection bounds worked out for that coverage.
    /// </summary>
    public interface IDonneesCouverture
    {

        /// <summary>
        /// Table of output columns that this coverage's calculations fill in.
        /// </summary>
        Tableau TableauColonne { get; set; }

        /// <summary>
        /// Identifiant unique d'une couverture
        /// </summary>
        string IDCouverture { get; set; }

        /// <summary>
        /// Code produit
        /// </summary>
        string CodeProduit { get; set; }


        /// <summary>
        /// Version du produit
        /// </summary>
        string CodeVersionProduit { get; set; }

        /// <summary>
        /// Type de couverture
        /// Norme code = COUVL1
        /// </summary>
        int TypeDeCouverture { get; set; }

        /// <summary>
        /// Date d'émission de la couverture
        /// </summary>
        DateTime DateEffectiveCouverture { get; set; }

        /// <summary>
        /// Date de la tarification de la couverture
        /// </summary>
        DateTime DateTarificationCouverture { get; set; }

         /// <summary>
        /// Montant d'assurance
        /// </summary>
        decimal MontantAssurance { get; set; }

        /// <summary>
        /// Pourcentage d'ajustement de la prime pour la couverture
        /// </summary>
        decimal PourcentageAjustementPrime { get; set; }

        /// <summary>
        /// Durée de l'ajustement de prime de la couverture
        /// </summary>
        int DureeAjustementPrime { get; set; }

        /// <summary>
        /// Pourcentage d'ajustement de la commission pour la couverture
        /// </summary>
        decimal PourcentageAjustementCommission { get; set; }

        /// <summary>
        /// Famille de protection de la couverture
        /// </summary>
        FamilleProtection FamilleProtection { get; set; }

        /// <summary>
        /// Durée de la saisie de la couverture
        /// </summary>
        int DureeSaisieCouverture { get; set; }

        /// <summary>
        /// Liste des assurés de la couverture
        /// contient la liste des assures de type IAssure
        /// </summary>
        List<IAssure> Assures { get; set; }

        /// <summary>
        /// Indicateur si c'est la première couverture
        /// </summary>
        bool EstPremiereCouverture { get; set; }

        //Infos de PolicyBE obtenu de l'enveloppe de communication
        decimal FacteurModal { get; set; }
        /// <summary>
        /// Coverage amount divided by this value gives the unit count (see NbrUniteVU).
        /// </summary>
        decimal ValeurUnitaire { get; set; }
        string CodeTypeExpiration { get; set; }
        int ValeurTypeExpiration { get; set; }
        string CodeTypeLiberation { get; set; }
        int ValeurTypeLiberation { get; set; }
        //Fin des infos de PolicyBE

        int AgeMaximum { get; set; }
        /// <summary>
        /// Age from which durations are counted; AgeVU adds the duration to it.
        /// </summary>
        int AgeMinimum { get; set; }
        int FinPmtDesPrimesVU { get; set; }
        /// <summary>
        /// End durations for the projection and the rate vectors; the rate lists must cover at
        /// least these lengths.
        /// </summary>
        int FinProjectionVU { get; set; }
        int FinProjectionDesTauxVU { get; set; }
        int NombreDeMoisVU { get; set; }
        /// <summary>
        /// One commission rate per duration, as given by ITauxDeCommission.
        /// </summary>
        List<decimal> TauxDeCommissionVU { get; set; }
        
        // Fin projection fiscalité VU
        int FinProjectionDesTauxFiscaliteVU { get; set; }

        //---- Valeur modale (réversion UL pour VU) 
        decimal ValeurModale { get; set; }

        /// <summary>
        /// Valeur indiquant si les couvertures de même assurés commission sont groupées pour le calcul de commission
        /// (sert pour le calcul du coût d'assurance et de la commission)
        /// </summary>
        int InclusionCalculCommissionVU { get; set; }

        /// <summary>
        /// Ending age of the mortality table for this coverage.
        /// </summary>
        int OmegaVU { get; set; }

    }
}
