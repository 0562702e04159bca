using System;
using System.Collections.Generic;
using System.Linq;

using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessService;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;

using static VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent.GestionListeValeur;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    /// <summary>
    /// Classe contenant les méthodes de calcul des colonnes de la projection globale
    /// </summary>
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        #region Méthodes publiques

        /// <summary>
        /// Calcul de la colonne Portion1FMax250VU
        /// </summary>
        /// <returns></returns>
        public IColonne Portion1FMax250VU(IColonne colPortion1FMax250VU,
            int iDuree,
            IColonne colFondsAccumulePoliceApresTestVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            colPortion1FMax250VU = CreerColonneSiInexistante(colPortion1FMax250VU, "Portion1FMax250VU", context.ScenarioEnCours);

            decimal be = 0;

            // Months with iDuree % 12 == 1 and iDuree > 97 are the first month of each policy year
            // from month 109 (start of year 10) onward. Every other month stores 0, so the column
            // keeps exactly one element per month.
            if (iDuree % 12 == 1 && iDuree > 97)
            {
                // Example at month 109: the accumulated fund is read at month 84, and the total
                // reserve at month 121, which is the first month of the next policy year.
                be = _formulesGlobale.Portion1FMax250VU(ObtenirElement(colFondsAccumulePoliceApresTestVU, iDuree - 25),
                    ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12));
            }
            // One element is appended on each call, so element n matches month n only if this is
            // called once per month, in increasing order, on the same column.
            colPortion1FMax250VU.Elements.Add(be);

            return colPortion1FMax250VU;
        }

        /// <summary>
        /// Calcul de la colonne Portion2FMax250VU
        /// </summary>
        /// <returns></returns>
        public IColonne Portion2FMax250VU(IColonne colPortion2FMax250VU,
            int iDuree,
            IColonne colFondsMaxRespectantPTEVU,
            IColonne colFondsMaxRespectant8PctVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            colPortion2FMax250VU = CreerColonneSiInexistante(colPortion2FMax250VU, "Portion2FMax250VU", context.ScenarioEnCours);

            decimal be = 0m;

            if (iDuree % 12 == 1 && iDuree > 97)
            {
                // Both fund maximums are read at the current month, and the total reserve at the
                // same month of the following year (109 reads 121).
                be = _formulesGlobale.Portion2FMax250VU(ObtenirElement(colFondsMaxRespectantPTEVU, iDuree),
                    ObtenirElement(colFondsMaxRespectant8PctVU, iDuree),
                    ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12));
            }
            colPortion2FMax250VU.Elements.Add(be);

            return colPortion2FMax250VU;
        }

        /// <summary>
        /// Calcul de la colonne Portion3FMax250VU
        /// </summary>
        /// <returns></returns>
        public IColonne Portion3FMax250VU(IColonne colPortion3FMax250VU,
            int iDuree,
            IColonne colMontantAssuranceVieTotalVU,
            List<IColonne> colsTauxReservePTEVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            colPortion3FMax250VU = CreerColonneSiInexistante(colPortion3FMax250VU, "Portion3FMax250VU", context.ScenarioEnCours);

            decimal be = 0m;

            if (iDuree % 12 == 1 && iDuree > 97)
            {
                // Only the first reserve-rate column is used. First() throws if the list is empty,
                // but only in the months that reach this branch.
                IColonne colTauxReservePTEVU = colsTauxReservePTEVU.First();
                // The insured amount is read at the current month, while the reserve rate and
                // total reserve are read one year ahead.
                be = _formulesGlobale.Portion3FMax250VU(ObtenirElement(colMontantAssuranceVieTotalVU, iDuree),
                    ObtenirElement(colTauxReservePTEVU, iDuree + 12),
                    ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 12));
            }
            colPortion3FMax250VU.Elements.Add(be);

            return colPortion3FMax250VU;
        }

        /// <summary>
        /// Calcul de la colonne Prime commissionable de la projection globale
        /// </summary>
        public IColonne PrimeCommissionableVU(IColonne colVersementDeBaseDansPoliceVUCumulAnnuel,
            IColonne colVersementForfaitaireDansPoliceVUCumulAnnuel,
            IColonne colDeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel,
            IProjectionGlobaleContext context)
        {
            var colonne = CreerColonneSiInexistante(null, "PrimeCommissionableVU");

            // This loop covers policy year 1 only, so the column ends up with a single element.
            for (int iDuree1 = 1, max = 1; iDuree1 <= max; iDuree1++)
            {
                decimal valeur = _formulesGlobale.PrimeCommissionableVU(
                    ObtenirElement(colVersementDeBaseDansPoliceVUCumulAnnuel, iDuree1),
                    ObtenirElement(colVersementForfaitaireDansPoliceVUCumulAnnuel, iDuree1),
                    ObtenirElement(colDeductionMensuelleCOICouverturePourCommissionTotalVUCumulAnnuel, iDuree1));

                colonne.Elements.Add(valeur);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Calcule la colonne de la prime maximale annuelle VU
        /// </summary>
        /// <returns></returns>
        public IColonne PrimeMaximaleAnnuelleVU(IColonne colPrimeMaximaleAnnuelleVU,
            int iDuree,
            IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU,
            IColonne colFondsMaxVU,
            IColonne colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel,
            IColonne colFondsAccumuleFinVU,
            List<decimal> tauxRendementAnnuelPrimeMaxVU,
            decimal tauxTaxe,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context)
        {
            colPrimeMaximaleAnnuelleVU = CreerColonneSiInexistante(colPrimeMaximaleAnnuelleVU, "PrimeMaximaleAnnuelleVU", context.ScenarioEnCours);
            decimal primeMax = 0;
            // Month 1 has no previous month-end fund, so it uses a separate formula. Here the
            // yield is read at index iDuree, which equals year 1.
            if (iDuree == 1)
            {
                primeMax = _formulesGlobale.PrimeMaximaleAnnuelleVUDuree1(
                    ObtenirElement(colFondsMaxVU, iDuree),
                    ObtenirElement(colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, ((iDuree - 1) / 12) + 1),
                    ObtenirElement(tauxRendementAnnuelPrimeMaxVU, iDuree),
                    tauxTaxe,
                    valeurUniteTaux);
            }
            else if (iDuree % 12 == 1)
            {
                // From year 2 on, the fund at the end of the previous month (the last month of the
                // prior year) feeds the formula. Months that are not the start of a year store 0.
                primeMax = _formulesGlobale.PrimeMaximaleAnnuelleVUMod12(
                    ObtenirElement(colFondsMaxVU, iDuree),
                    ObtenirElement(colValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel, ((iDuree - 1) / 12) + 1),
                    ObtenirElement(colFondsAccumuleFinVU, iDuree - 1),
                    ObtenirElement(tauxRendementAnnuelPrimeMaxVU, ((iDuree - 1) / 12) + 1),
                    tauxTaxe,
                    valeurUniteTaux);
            }
            colPrimeMaximaleAnnuelleVU.Elements.Add(primeMax);
            // The available-deposit counter is overwritten at the same month with this premium,
            // including 0 in the months that do not start a year.
            MettreAJourElement(colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, iDuree, primeMax);

            return colPrimeMaximaleAnnuelleVU;
        }

        /// <summary>
        /// Calcul la colonne PrimeMaximaleAnnuelleVU Cumul Annuel
        /// </summary>
        /// <returns></returns>
        public IColonne PrimeMaximaleAnnuelleVUCumulAnnuel(IColonne colPrimeMaximaleAnnuelleVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = null;
            // The yearly total is built only for scenario 1. Other scenarios get null, and no
            // column is added.
            if (context.ScenarioEnCours == 1)
            {
                colonne = CreerColonneSiInexistante(colonne, "PrimeMaximaleAnnuelleVUCumulAnnuel", context.ScenarioEnCours);

                // The number of years is the lower of the first lapse duration and the end of the
                // illustration.
                for (int iDuree = 1, max = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); iDuree <= max; iDuree++)
                {
                    // Year y covers months 12(y - 1) + 1 through 12y, for example year 3 is months
                    // 25 to 36. Only the first month of a year holds a nonzero premium, so the sum
                    // equals that month's value.
                    int iDureeDebutAnnee = 12 * (iDuree - 1) + 1;
                    int iDureeFinAnnee = 12 * iDuree;

                    decimal somme = 0;
                    for (int iDureeMois = iDureeDebutAnnee; iDureeMois <= iDureeFinAnnee; iDureeMois++)
                    {
                        somme += ObtenirElement(colPrimeMaximaleAnnuelleVU, iDureeMois);
                    }

                    colonne.Elements.Add(somme);
                }

                ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Calcul la colonne PrimeMaximaleMensuelleVUCumulAnnuel
        /// </summary>
        /// <returns></returns>
        public IColonne PrimeMaximaleMensuelleVUCumulAnnuel(IColonne colPrimeMaximaleAnnuelleVUCumulAnnuel, IProjectionGlobaleContext context)
        {
            IColonne colonne = null;
            if (context.ScenarioEnCours == 1)
            {
                colonne = CreerColonneSiInexistante(colonne, "PrimeMaximaleMensuelleVUCumulAnnuel", context.ScenarioEnCours);

                // This loop covers year 1 only. The monthly figure is derived from the year 1
                // annual total alone.
                for (int iDuree = 1, max = 1; iDuree <= max; iDuree++)
                {
                    decimal somme = _formulesGlobale.PrimeMaximaleMensuelleVUCumulAnnuel(
                        ObtenirElement(colPrimeMaximaleAnnuelleVUCumulAnnuel, iDuree));

                    colonne.Elements.Add(somme);
                }

                ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Calcule la colonne de PTEMaxVU
        /// </summary>
        /// <returns></returns>
        public IColonne PTEMaxVU(IColonne colPTEMaxVU,
            int iDuree,
            IColonne colFondsMaxVU,
            IColonne colReserveTheoriqueTotaleVU,
            IProjectionGlobaleContext context)
        {
            colPTEMaxVU = CreerColonneSiInexistante(colPTEMaxVU, "PTEMaxVU", context.ScenarioEnCours);
            decimal ptemaxVU = 0;
            // The value is set only in the last month of each policy year.
            if (iDuree % 12 == 0)
            {
                // Example at month 24: the fund maximum is read at month 13 (start of the same
                // year), and the reserve at month 25 (start of the next year).
                ptemaxVU = _formulesGlobale.PTEMaxVU(
                    ObtenirElement(colFondsMaxVU, ((iDuree - 1) / 12) * 12 + 1),
                    ObtenirElement(colReserveTheoriqueTotaleVU, iDuree + 1));
            }
            colPTEMaxVU.Elements.Add(ptemaxVU);

            return colPTEMaxVU;
        }

        /// <summary>
        /// Calcule la colonne PTEMaxVUCumulAnnuel
        /// </summary>
        /// <param name="colPTEMaxVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne PTEMaxVUCumulAnnuel(IColonne colPTEMaxVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = null;

            if (context.ScenarioEnCours == 1)
            {
                colonne = CreerColonneSiInexistante(colonne, "PTEMaxVUCumulAnnuel", context.ScenarioEnCours);

                // This uses the same year bound as the other annual totals: the lower of the first
                // lapse duration and the illustration end.
                for (int iDuree = 1, max = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); iDuree <= max; iDuree++)
                {
                    decimal somme = PTEMaxVUCumulAnnuel_ObtenirSommePTEMaxVU(colPTEMaxVU, iDuree);

                    colonne.Elements.Add(somme);
                }

                ((Tableau)context.Tableau).ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Obtient la somme de la colonne PTEMaxVU.
        /// </summary>
        /// <param name="colPTEMaxVU"></param>
        /// <param name="iDuree"></param>
        /// <returns></returns>
        private decimal PTEMaxVUCumulAnnuel_ObtenirSommePTEMaxVU(IColonne colPTEMaxVU, int iDuree)
        {
            // Year iDuree spans months 12(iDuree - 1) + 1 to 12·iDuree. Only month 12·iDuree is
            // nonzero in PTEMaxVU.
            int iDureeDebutAnnee = 12 * (iDuree - 1) + 1;
            int iDureeFinAnnee = 12 * iDuree;

            decimal somme = 0;
            for (int iDureeMois = iDureeDebutAnnee; iDureeMois <= iDureeFinAnnee; iDureeMois++)
            {
                somme += ObtenirElement(colPTEMaxVU, iDureeMois);
            }

            return _formulesGlobale.PTEMaxVUCumulAnnuel(somme);
        }

        /// <summary>
        /// Calcule la colonne PxPTEVU du bloc Couverture
        /// </summary>
        /// <param name="colQxPTEVU"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne PxPTEVU(IColonne colQxPTEVU, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "PxPTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            // The cast applies to duration + 1 before multiplying by 12, so any fraction is
            // dropped. Example: a duration of 5 gives 72 months, one year past the endowment
            // duration.
            var rang = (int)(ObtenirElement(colDureeDotationPTEVU) + 1) * 12;
            for (int iDuree = 1; iDuree <= rang; iDuree++)
            {
                decimal px = 0;
                if (iDuree == 1)
                {
                    // Survival at month 1 is 1 by definition. Later it is computed only at the
                    // start of each year, and every other month stores 0.
                    px = Decimal.One;
                }
                else if (iDuree % 12 == 1)
                {
                    // Survival at the start of a year uses the mortality rate stored at that same
                    // month.
                    px = _formulesGlobale.PxPTEVU(ObtenirElement(colQxPTEVU, iDuree));
                }
                colonne.Elements.Add(px);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Calcule la colonne QxICA8692PTEVU du bloc Couverture
        /// </summary>
        /// <param name="matriceQxVU"></param>
        /// <param name="ageAtteintReservePTEVU"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="valeurUnitaire"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne QxICA8692PTEVU(List<List<decimal>> matriceQxVU, List<List<decimal>> ageAtteintReservePTEVU, decimal valeurUniteTaux, decimal valeurUnitaire, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "QxICA8692PTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            // The row count matches PxPTEVU, so both columns line up month for month.
            var rang = (int)(ObtenirElement(colDureeDotationPTEVU) + 1) * 12;
            for (int iDuree = 1; iDuree <= rang; iDuree++)
            {
                decimal tauxMortalite = 0;
                // Month 1 is skipped. Mortality is taken only at the start of years 2 and beyond.
                if (iDuree != 1 && iDuree%12 == 1)
                {
                    // The matrix row is the attained age of the current layer relative to layer 1,
                    // plus 1. Layer 1 therefore always maps to row 1.
                    int rangX = (int)ObtenirElement(ageAtteintReservePTEVU, context.ScenarioEnCours, context.CoucheEnCours) - (int)ObtenirElement(ageAtteintReservePTEVU, context.ScenarioEnCours, 1) + 1;
                    // Integer division gives the number of completed years: month 13 reads column
                    // 1, and month 25 reads column 2.
                    decimal elem = ObtenirElement(matriceQxVU, rangX, iDuree/12);
                    tauxMortalite = _formulesGlobale.QxICA8692PTEVU(elem, valeurUniteTaux, valeurUnitaire);
                }
                colonne.Elements.Add(tauxMortalite);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colonne);

            return colonne;
        }


        /// <summary>
        /// Calcule la colonne QxPTEVU du bloc Couverture
        /// </summary>
        /// <param name="colQxICA8692PTEVU"></param>
        /// <param name="colDureeDotationPTEVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne QxPTEVU(IColonne colQxICA8692PTEVU, IColonne colDureeDotationPTEVU, IProjectionGlobaleContext context)
        {
            IColonne colonne = CreerColonneSiInexistante(null, "QxPTEVU", context.ScenarioEnCours, context.CoucheEnCours);

            // Only the first coverage and its first insured are used. First() throws if either
            // list is empty.
            ICouverture couverture = context.ListeCouvertures.First();

            IAssure assure = couverture.DonneesCouvCourante.Assures.First();

            // If no column has this id, Find returns null, and the result of the lookup below
            // depends on ObtenirElement.
            IColonne tauxSurprime = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "TauxSurprimeTemporaireVU");

            // The bound is recomputed as a decimal on each pass. It equals the PxPTEVU row count
            // when the duration is a whole number.
            for (int iDuree = 1; iDuree <= (ObtenirElement(colDureeDotationPTEVU) + 1) * 12; iDuree++)
            {
                decimal qx = 0;
                if (iDuree != 1 && iDuree % 12 == 1)
                {
                    // The temporary extra-premium rate is read at the start of the previous year
                    // (month 25 reads month 13).
                    qx = _formulesGlobale.QxPTEVU(ObtenirElement(colQxICA8692PTEVU, iDuree), assure.PourcentageSurprime, ObtenirElement(tauxSurprime, iDuree - 12));
                }
                colonne.Elements.Add(qx);
            }
            ((Tableau)context.Tableau).ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Réserve théorique totale de la projection globale
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveTheoriqueTotaleVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            IColonne colTrouvee = null;
            // One extra year past the illustration end is built, so lookups at iDuree + 12 or
            // iDuree + 1 from the last year still land on computed months.
            int nbMois = (context.Durees.FinProjectionIllustrationVU + 1) * 12;

            // Reserve columns from every coverage are summed month by month.
            var colReserve = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "ReserveTheoriqueVU").ToArray();

            // If no coverage has a reserve column, the method returns null and adds nothing to the
            // table.
            if (colReserve.Any())
            {
                colTrouvee = CreerColonneSiInexistante(colTrouvee, "ReserveTheoriqueTotaleVU");

                for (int iDuree = 1; iDuree <= nbMois; iDuree++)
                {
                    decimal valeur = colReserve.Sum(x => ObtenirElement(x, iDuree));

                    colTrouvee.Elements.Add(valeur);
                }

                ((Tableau)context.Tableau).ColonneElements.Add(colTrouvee);
            }

            return colTrouvee;
        }

        /// <summary>
        /// Réserve théorique totale de la projection globale CumulAnnuel
        /// </summary>
        /// <param name="colReserveTheoriqueTotaleVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveTheoriqueTotaleVUCumulAnnuel(IColonne colReserveTheoriqueTotaleVU, IProjectionGlobaleContext context)
        {
            // Unlike the other annual totals, this one is built for every scenario.
            IColonne colTrouvee = CreerColonneSiInexistante(null, "ReserveTheoriqueTotaleVUCumulAnnuel");

            for (int iDuree = 1, nbAn = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU); iDuree <= nbAn; iDuree++)
            {
                // The annual figure is the reserve at the first month of the year, not a sum: year
                // 2 reads month 13.
                decimal valeur = ObtenirElement(colReserveTheoriqueTotaleVU, 12 * (iDuree - 1) + 1);

                colTrouvee.Elements.Add(valeur);
            }

            ((Tableau)context.Tableau).ColonneElements.Add(colTrouvee);

            return colTrouvee;
        }

        /// <summary>
        /// Calcul de la colonne RetraitBrutVU de la projection globale
        /// </summary>
        /// <param name="colRetraitVU"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne RetraitBrutVU(IColonne colRetraitBrutVU, 
            int iDuree, 
            IColonne colTempBoolAjustementRetraitNetPourRetraitBrutVU,
            IColonne colRetraitVU,
            int typeRetrait,
            IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU,
            List<decimal> pourcentageFraisRachatFonds,
            decimal valeurUniteTaux,
            IColonne colCBRAvantRetraitAvantTransfertCTVU,
            IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
            IColonne colTauxImpositionVU,
            IProjectionGlobaleContext context)
        {
            colRetraitBrutVU = CreerColonneSiInexistante(colRetraitBrutVU, "RetraitBrutVU", context.ScenarioEnCours);
            decimal retraitBrutVU = 0;
            // The adjustment flag is reset to 0 every month. Only the helper below can set it, and
            // only in a year-end month with a withdrawal.
            MettreAJourElement(colTempBoolAjustementRetraitNetPourRetraitBrutVU, iDuree, 0);
            if (iDuree % 12 == 0)
            {
                // The withdrawal requested for the year is stored in the year's first month (month
                // 24 reads month 13). It is processed in the last month.
                decimal retraitVUType1 = ObtenirElement(colRetraitVU, (iDuree - 1) / 12 * 12 + 1);
                decimal fondsAccumuleAvantRetraitAvantTransfertCT = ObtenirElement(colFondsAccumuleAvantRetraitAvantTransfertCTVU, iDuree);
                // A zero withdrawal leaves the gross amount at 0 and skips the helper.
                if (retraitVUType1 != 0)
                {
                    retraitBrutVU = RetraitBrutVU_RetraitVUDifferentZero(
                        iDuree,
                        colTempBoolAjustementRetraitNetPourRetraitBrutVU,
                        typeRetrait,
                        pourcentageFraisRachatFonds,
                        valeurUniteTaux,
                        colCBRAvantRetraitAvantTransfertCTVU,
                        colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU,
                        colTauxImpositionVU,
                        context,
                        retraitBrutVU,
                        retraitVUType1,
                        fondsAccumuleAvantRetraitAvantTransfertCT);
                }
            }
            colRetraitBrutVU.Elements.Add(retraitBrutVU);

            return colRetraitBrutVU;
        }

        #endregion
    }
}
