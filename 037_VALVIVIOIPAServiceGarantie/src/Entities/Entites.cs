/*
 * Plain data holders with public fields and no behaviour. Three row types feed the age adjustment
 * tables, Assure and AssureAjuste describe an insured person before and after adjustment,
 * AssureEquivalent carries the computed result, and Illustration brings the product and coverage
 * data into the calculation.
 */
using FendeVan.Core.Models.Constants;
using static VALVIVIO.IPA.Service.Garantie.Types.Enums;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Garantie.Entities
{
    public class AjustementAgeEquivFinalPD
    {
        public int AjustementPremierSerieAge;
        public int AjustementDeuxiemeSerieAge;
        public int AjustementTroisiemeSerieAge;
        public int AjustementQuatriemeSerieAge;
        public int AjustementCinquiemeSerieAge;
    }

    public class AjustementAgeEquivInter
    {
        public int AjustementPremierDeces;
        public int AjustementDernierDeces;
    }

    public class AjustementAgeCalcule
    {
        public int AjustementHommeNonFumeur;
        public int AjustementHommeFumeur;
        public int AjustementFemmeNonFumeuse;
        public int AjustementFemmeFumeuse;
    }

    public class Assure
    {
        public Sexe Sexe;
        public Int32 Age;
        public Boolean StatutFumeur;
    }

    public class AssureAjuste
    {
        public Assure InfosAssure;
        public Int32 AgeAjustee;
    }

    public class AssureEquivalent
    {
        /// <summary>
        /// The query handler treats a null or empty codeMessage as success, and only then copies
        /// Age, Sexe and StatutFumeur into its response.
        /// </summary>
        public String codeMessage;
        public Int32 Age;
        public Sexe Sexe;
        public Boolean StatutFumeur;
    }

    public class Illustration
    {
        /// <summary>
        /// The query handler fills only ListeAssure and never sets this list, so it stays null
        /// unless other code assigns it.
        /// </summary>
        public List<AssureAjuste> ListeAssureAjuste;
        public List<Assure> ListeAssure;
        public int CodePlanProtection;
        public string NomProduit;
        public CoverageLivesType TypeProtection;
    }
}
