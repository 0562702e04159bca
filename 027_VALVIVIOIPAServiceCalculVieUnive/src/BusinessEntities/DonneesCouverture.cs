/*
 * Holds the inputs and derived projection values for one coverage: product identity, dates,
 * insured amount, premium and commission adjustments, its insureds, expiry and release codes, age
 * bounds, projection ends and commission rates. It also declares constants shared by the rate and
 * projection code.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using System;
using System.Collections.Generic;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    public class DonneesCouverture : IDonneesCouverture
    {
        public const int OliCovLivesSingles = 1;

        /// <summary>
        /// WorkflowProjectionVUTemporaire passes ValeurUniteTaux, together with the unit count, to
        /// the annual cost and permanent surprime formulas.
        /// </summary>
        public static readonly decimal ValeurUniteTaux = 100000;
        public static readonly decimal ValeurUnitaireFiscalite = 100000;

        public const int MaxFinProjectionDesTaux = 100;
        /// <summary>
        /// TauxZero builds MaxFinProjectionDesTauxFiscalite + 1 entries, so changing this constant
        /// changes the length of every zero vector it returns.
        /// </summary>
        public const int MaxFinProjectionDesTauxFiscalite = 120;

        public const int MaxNombreDeMoisVU = 12;
        public const int MinNombreDeMoisVU = 1;

        public Tableau TableauColonne { get; set; }

        public string IDCouverture { get; set; }
        public string CodeProduit { get; set; }
        public string CodeVersionProduit { get; set; }
        public int TypeDeCouverture { get; set; }
        public DateTime DateEffectiveCouverture { get; set; }
        public DateTime DateTarificationCouverture { get; set; }
        public decimal MontantAssurance { get; set; }
        public decimal PourcentageAjustementPrime { get; set; }
        public int DureeAjustementPrime { get; set; }
        public decimal PourcentageAjustementCommission { get; set; }
        public FamilleProtection FamilleProtection { get; set; }

        public int DureeSaisieCouverture { get; set; }
        public List<IAssure> Assures { get; set; }
        public bool EstPremiereCouverture { get; set; }

        /// <summary>
        /// The workflow passes FacteurModal to each monthly deduction formula and ValeurUnitaire to
        /// the unit count formula.
        /// </summary>
        public decimal FacteurModal { get; set; }
        public decimal ValeurUnitaire { get; set; }

        public string CodeTypeExpiration { get; set; }
        public int ValeurTypeExpiration { get; set; }
        public string CodeTypeLiberation { get; set; }
        public int ValeurTypeLiberation { get; set; }
        public int InclusionCalculCommissionVU { get; set; }


        public int AgeMaximum { get; set; }
        public int AgeMinimum { get; set; }

        public int FinPmtDesPrimesVU { get; set; }
        public int FinProjectionVU { get; set; }
        public int FinProjectionDesTauxVU { get; set; }
        public int NombreDeMoisVU { get; set; }

        public List<decimal> TauxDeCommissionVU { get; set; }

        public int FinProjectionDesTauxFiscaliteVU { get; set; }
        public decimal ValeurModale { get; set; }
        public int OmegaVU { get; set; }

        /// <summary>
        /// The constructor sets nothing, so Assures, TauxDeCommissionVU and TableauColonne stay
        /// null, and the dates stay at DateTime.MinValue until assigned.
        /// </summary>
        public DonneesCouverture()
        {
            
        }
    }
}
