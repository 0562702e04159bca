using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO;
using VALVIVIO.IPA.Service.Calcul.Interfaces.ProjectionGlobale;
using VALVIVIO.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        public IColonne MomentInterpolationPTEVU(IColonne colDureePaiementDotationPTEVU, IProjectionGlobaleContext context)
        {
            var colMomentInterpolationPTEVU = CreerColonneSiInexistante(null, nameColonne.MomentInterpolationPTEVU.ToString(), context.ScenarioEnCours, context.CoucheEnCours);
            // The column covers the payment duration in months plus one: 10 years gives 10 * 12 +
            // 1 = 121 elements. The extra element lets the value at the start of the year after
            // the last payment be computed.
            var nbPeriode = (int)colDureePaiementDotationPTEVU.ObtenirElement(1) * 12 + 1;

            for (int iPeriode = 1; iPeriode <= nbPeriode; iPeriode++)
            {
                var valeurCalculee = 0m;
                // Only months 1, 13, 25, … (the first month of each year) get a value; all other
                // months stay at 0.
                if (iPeriode % 12 == 1) valeurCalculee = _formulesGlobale.MomentInterpolationPTEVU(iPeriode, colDureePaiementDotationPTEVU.ObtenirElement(1));
               colMomentInterpolationPTEVU.Elements.Add(valeurCalculee);
            }
            // The column is added to the table here, so each call adds one more column instance.
            context.Tableau.ColonneElements.Add(colMomentInterpolationPTEVU);
            return colMomentInterpolationPTEVU;
        }

        /// <summary>
        /// Adds, month by month, the insured-amount column of every coverage carrying this id. With
        /// no coverages, every month is 0.
        /// </summary>
        public IColonne MontantAssuranceVieTotalVU(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // This column is created without the current scenario or layer, unlike the per-month
            // columns.
            var colMontantAssuranceVieTotalVU = CreerColonneSiInexistante(null, nameColonne.MontantAssuranceVieTotalVU.ToString());
            var nbPeriode = context.Durees.FinProjectionIllustrationVU * 12;
            var colEnfantsMontantAssuranceVieVUParCouverture = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == nameColonne.MontantAssuranceVieVU.ToString()).ToArray();
            for (int iDuree = 1; iDuree <= nbPeriode; iDuree++)
            {
                var valeurCalculee = colEnfantsMontantAssuranceVieVUParCouverture.Sum(x => x.ObtenirElement(iDuree)); 
                colMontantAssuranceVieTotalVU.Elements.Add(valeurCalculee);
            }
            context.Tableau.ColonneElements.Add(colMontantAssuranceVieTotalVU);
            return colMontantAssuranceVieTotalVU;
        }

        #region Section taxe projection globale

        /// <summary>
        /// Called once per month. Each call appends one element, so the caller must go through the
        /// months in order from 1 for element n to match month n. The first call creates the
        /// column, later calls reuse the one passed in.
        /// </summary>
        public IColonne MontantImposableFondsSiRachatTotalVU(IColonne colMontantImposableFondsSiRachatTotalVU, int iDuree,
            IColonne colValeurDeRachatDuFondsVU, IColonne colCBRRachatTotalVU, IProjectionGlobaleContext context)
        {
            // For any other scenario, nothing is computed and the column passed in is returned
            // unchanged, possibly null.
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableFondsSiRachatTotalVU = CreerColonneSiInexistante(colMontantImposableFondsSiRachatTotalVU, nameColonne.MontantImposableFondsSiRachatTotalVU.ToString(), context.ScenarioEnCours);
                var valeurCalculee = _formulesGlobale.MontantImposableFondsSiRachatTotalVU(colValeurDeRachatDuFondsVU.ObtenirElement(iDuree), colCBRRachatTotalVU.ObtenirElement(iDuree));
                colMontantImposableFondsSiRachatTotalVU.Elements.Add(valeurCalculee);
            }

            return colMontantImposableFondsSiRachatTotalVU;
        }

        /// <summary>
        /// Returns null for any scenario other than the first, so callers must not assume a column
        /// comes back.
        /// </summary>
        public IColonne MontantImposableFondsSiRachatTotalVUCumulAnnuel(IColonne colMontantImposableFondsSiRachatTotalVU, IProjectionGlobaleContext context)
        {
            IColonne colMontantImposableFondsSiRachatTotalVUCumulAnnuel = null;
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableFondsSiRachatTotalVUCumulAnnuel =
                    CreerColonneSiInexistante(colMontantImposableFondsSiRachatTotalVUCumulAnnuel, nameColonne.MontantImposableFondsSiRachatTotalVUCumulAnnuel.ToString(), context.ScenarioEnCours);
                // The yearly column stops at the earlier of the first lapse duration and the end
                // of the illustration. The value kept for a year is the end-of-year month: year 3
                // reads month 36.
                var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
                {
                    var valeurCalculee = _formulesGlobale.MontantImposableFondsSiRachatTotalVUCumulAnnuel(colMontantImposableFondsSiRachatTotalVU.ObtenirElement((iDuree) * 12));
                    colMontantImposableFondsSiRachatTotalVUCumulAnnuel.Elements.Add(valeurCalculee);
                }
                context.Tableau.ColonneElements.Add(colMontantImposableFondsSiRachatTotalVUCumulAnnuel);
            }

            return colMontantImposableFondsSiRachatTotalVUCumulAnnuel;
        }

        public IColonne MontantAssuranceVieTotalVUCumulAnnuel(IColonne colMontantAssuranceVieTotalVU, IProjectionGlobaleContext context)
        {
            var colMontantAssuranceVieTotalVUCumulAnnuel = CreerColonneSiInexistante(null, nameColonne.MontantAssuranceVieTotalVUCumulAnnuel.ToString());
            var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
            for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
            {
                // Unlike the taxable yearly columns, this one keeps the first month of each year:
                // year 3 reads month 25.
                var valeurCalculee = _formulesGlobale.MontantAssuranceVieTotalVUCumulAnnuel(colMontantAssuranceVieTotalVU.ObtenirElement((iDuree - 1) * 12 + 1));
                colMontantAssuranceVieTotalVUCumulAnnuel.Elements.Add(valeurCalculee);
            }
            context.Tableau.ColonneElements.Add(colMontantAssuranceVieTotalVUCumulAnnuel);
            return colMontantAssuranceVieTotalVUCumulAnnuel;
        }

        /// <summary>
        /// Per-month, first scenario only: appends one element per call in month order and returns
        /// the passed column untouched otherwise.
        /// </summary>
        public IColonne MontantImposableSurRetraitEtOuTransfertVersCTVU(IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVU, int iDuree, IColonne colMontantImposableSurRetraitVU, IColonne colMontantImposableSurTransfertCTVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableSurRetraitEtOuTransfertVersCTVU = CreerColonneSiInexistante(colMontantImposableSurRetraitEtOuTransfertVersCTVU, nameColonne.MontantImposableSurRetraitEtOuTransfertVersCTVU.ToString(), context.ScenarioEnCours);
                var valeurCalculee = _formulesGlobale.MontantImposableSurRetraitEtOuTransfertVersCTVU(colMontantImposableSurRetraitVU.ObtenirElement(iDuree), colMontantImposableSurTransfertCTVU.ObtenirElement(iDuree));
                colMontantImposableSurRetraitEtOuTransfertVersCTVU.Elements.Add(valeurCalculee);
            }

            return colMontantImposableSurRetraitEtOuTransfertVersCTVU;
        }

        public IColonne MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel(IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVU, IProjectionGlobaleContext context)
        {
            IColonne colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel = null;
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel =
                    CreerColonneSiInexistante(colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel, nameColonne.MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel.ToString(), context.ScenarioEnCours);
                var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
                {
                    // Each year sums its twelve months: year 2 adds months 13 to 24. The monthly
                    // column must therefore already hold every month up to iDureeMax * 12.
                    var firstMonth = (iDuree - 1) * 12 + 1;
                    var lastMonth = iDuree * 12;
                    var cumulTotal = 0m;
                    for (int month = firstMonth; month <= lastMonth; month++)
                    {
                        cumulTotal += colMontantImposableSurRetraitEtOuTransfertVersCTVU.ObtenirElement(month);
                    }
                    var valeurCalculee = _formulesGlobale.MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel(cumulTotal);
                    colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel.Elements.Add(valeurCalculee);
                }

                context.Tableau.ColonneElements.Add(colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel);
            }

            return colMontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel;
        }

        /// <summary>
        /// Computed for every scenario, unlike the other taxable columns. It appends one element
        /// per call, so calls must follow the month order.
        /// </summary>
        public IColonne MontantImposableSurRetraitVU(IColonne colMontantImposableSurRetraitVU, int iDuree, IColonne colRetraitVU, IColonne colDispositionRetraitVU, IColonne colCBRDispositionRetraitVU, IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            colMontantImposableSurRetraitVU = CreerColonneSiInexistante(colMontantImposableSurRetraitVU, nameColonne.MontantImposableSurRetraitVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee = 0m;
            // Only the last month of each policy year can carry a taxable withdrawal amount. The
            // withdrawal is read at the first month of that year: for iDuree = 24, (24 - 1) / 12 *
            // 12 + 1 = 13. Integer division is what makes this work. The amount is also taken only
            // when the surrender value before withdrawal and transfer is positive; every other
            // month gets 0.
            if (iDuree % 12 == 0 && colRetraitVU.ObtenirElement((iDuree - 1) / 12 * 12 + 1) != 0 && colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree) > 0)
            {
                valeurCalculee = _formulesGlobale.MontantImposableSurRetraitVU(colDispositionRetraitVU.ObtenirElement(iDuree), colCBRDispositionRetraitVU.ObtenirElement(iDuree));
            }

            colMontantImposableSurRetraitVU.Elements.Add(valeurCalculee);

            return colMontantImposableSurRetraitVU;
        }

        public IColonne MontantImposableSurRevenuInteretCTVU(IColonne colMontantImposableSurRevenuInteretCTVU, int iDuree, IColonne colFondsAccumuleCTVU, IColonne colVersementDeBaseDansCTVU, IColonne colVersementForfaitaireDansCTVU, IColonne colTransfertPoliceVersCTVU, IColonne colVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableSurRevenuInteretCTVU = CreerColonneSiInexistante(colMontantImposableSurRevenuInteretCTVU, nameColonne.MontantImposableSurRevenuInteretCTVU.ToString(), context.ScenarioEnCours);
                decimal valeurCalculee;
                // Month 1 has no previous accumulated fund to compare with, so it uses a separate
                // formula without the prior value.
                if (iDuree == 1)
                {
                    valeurCalculee = _formulesGlobale.MontantImposableSurRevenuInteretCTVUDuree1(colFondsAccumuleCTVU.ObtenirElement(iDuree), colVersementDeBaseDansCTVU.ObtenirElement(iDuree), colVersementForfaitaireDansCTVU.ObtenirElement(iDuree), colTransfertPoliceVersCTVU.ObtenirElement(iDuree), colVersementCTVersPoliceVU.ObtenirElement(iDuree));
                }
                else
                {
                    // From month 2 on, the interest comes from the change in the accumulated fund
                    // since the previous month, net of the deposits and transfers of the month.
                    valeurCalculee = _formulesGlobale.MontantImposableSurRevenuInteretCTVU(colFondsAccumuleCTVU.ObtenirElement(iDuree), colFondsAccumuleCTVU.ObtenirElement(iDuree - 1), colVersementDeBaseDansCTVU.ObtenirElement(iDuree), colVersementForfaitaireDansCTVU.ObtenirElement(iDuree), colTransfertPoliceVersCTVU.ObtenirElement(iDuree), colVersementCTVersPoliceVU.ObtenirElement(iDuree));
                }
                colMontantImposableSurRevenuInteretCTVU.Elements.Add(valeurCalculee);
            }

            return colMontantImposableSurRevenuInteretCTVU;
        }

        public IColonne MontantImposableSurRevenuInteretCTVUCumulAnnuel(IColonne colMontantImposableSurRevenuInteretCTVU, IProjectionGlobaleContext context)
        {
            IColonne colMontantImposableSurRevenuInteretCTVUCumulAnnuel = null;
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantImposableSurRevenuInteretCTVUCumulAnnuel =
                    CreerColonneSiInexistante(colMontantImposableSurRevenuInteretCTVUCumulAnnuel, nameColonne.MontantImposableSurRevenuInteretCTVUCumulAnnuel.ToString(), context.ScenarioEnCours);
                var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
                {
                    var firstMonth = (iDuree - 1) * 12 + 1;
                    var lastMonth = iDuree * 12;
                    var cumulTotal = 0m;
                    for (int month = firstMonth; month <= lastMonth; month++)
                    {
                        cumulTotal += colMontantImposableSurRevenuInteretCTVU.ObtenirElement(month);
                    }
                    var valeurCalculee = _formulesGlobale.MontantImposableSurRevenuInteretCTVUCumulAnnuel(cumulTotal);
                    colMontantImposableSurRevenuInteretCTVUCumulAnnuel.Elements.Add(valeurCalculee);
                }

                context.Tableau.ColonneElements.Add(colMontantImposableSurRevenuInteretCTVUCumulAnnuel);
            }

            return colMontantImposableSurRevenuInteretCTVUCumulAnnuel;
        }

        /// <summary>
        /// Computed for every scenario. It appends one element per call in month order.
        /// </summary>
        public IColonne MontantImposableSurTransfertCTVU(IColonne colMontantImposableSurTransfertCTVU, int iDuree, IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFondsMaxVU, IColonne colTransfertPoliceVersCTVU, IColonne colCBRDispositionTransfertCTVU, IProjectionGlobaleContext context)
        {
            colMontantImposableSurTransfertCTVU = CreerColonneSiInexistante(colMontantImposableSurTransfertCTVU, nameColonne.MontantImposableSurTransfertCTVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee = 0m;
            // Only the last month of each policy year can carry a taxable transfer amount. The
            // fund after withdrawal is compared with the maximum fund at the first month of the
            // same year: for iDuree = 24, 24 - 11 = 13. Any other month gets 0.
            if (iDuree % 12 == 0 && colFondsAccumuleApresRetraitAvantTransfertCTVU.ObtenirElement(iDuree) > colFondsMaxVU.ObtenirElement(iDuree - 11))
            {
                valeurCalculee = _formulesGlobale.MontantImposableSurTransfertCTVU(colTransfertPoliceVersCTVU.ObtenirElement(iDuree), colCBRDispositionTransfertCTVU.ObtenirElement(iDuree));
            }

            colMontantImposableSurTransfertCTVU.Elements.Add(valeurCalculee);

            return colMontantImposableSurTransfertCTVU;
        }

        /// <summary>
        /// Appends one element per call for every scenario. Months must be passed in order so the
        /// element index matches the month.
        /// </summary>
        public IColonne MontantTaxeSurVersementCTVersPoliceVU(IColonne colMontantTaxeSurVersementCTVersPoliceVU, int iDuree, decimal tauxTaxe, decimal valeurUniteTaux, IColonne colVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            colMontantTaxeSurVersementCTVersPoliceVU = CreerColonneSiInexistante(colMontantTaxeSurVersementCTVersPoliceVU, nameColonne.MontantTaxeSurVersementCTVersPoliceVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee =
                _formulesGlobale.MontantTaxeSurVersementCTVersPoliceVU(tauxTaxe, valeurUniteTaux, colVersementCTVersPoliceVU.ObtenirElement(iDuree));

            colMontantTaxeSurVersementCTVersPoliceVU.Elements.Add(valeurCalculee);

            return colMontantTaxeSurVersementCTVersPoliceVU;
        }

        public IColonne MontantTaxeSurVersementDeBasePoliceVU(IColonne colMontantTaxeSurVersementDeBasePoliceVU, int iDuree, decimal tauxTaxe, decimal valeurUniteTaux, int modeDepot, int dureeFinDepot, IColonne colDeductionCOIAComblerTotalVU, IColonne colVersementDeBaseDansPoliceVU, IProjectionGlobaleContext context)
        {
            colMontantTaxeSurVersementDeBasePoliceVU = CreerColonneSiInexistante(colMontantTaxeSurVersementDeBasePoliceVU, nameColonne.MontantTaxeSurVersementDeBasePoliceVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee = 0m;
            // Only the two deposit profiles below produce a tax. Any other profile gives 0 for the
            // month.
            if (modeDepot == (int)ProfilVersementPariodique.Selon_montant_COIA)
            {
                // In the minimum-annual profile, the tax is based on the amount of insurance cost
                // to cover, not on the deposit column.
                valeurCalculee =
                    _formulesGlobale.MontantTaxeSurVersementDeBasePoliceVUMinimumAnnuel(tauxTaxe, valeurUniteTaux, colDeductionCOIAComblerTotalVU.ObtenirElement(iDuree));
            }
            else if (modeDepot == (int)ProfilVersementPariodique.Specifie)
            {
                valeurCalculee = _formulesGlobale.MontantTaxeSurVersementDeBasePoliceVUSpecifie(tauxTaxe, valeurUniteTaux, colVersementDeBaseDansPoliceVU.ObtenirElement(iDuree));
            }

            colMontantTaxeSurVersementDeBasePoliceVU.Elements.Add(valeurCalculee);

            return colMontantTaxeSurVersementDeBasePoliceVU;
        }

        public IColonne MontantTaxeSurVersementForfaitairePoliceVU(IColonne colMontantTaxeSurVersementForfaitairePoliceVU, int iDuree, decimal tauxTaxe, decimal valeurUniteTaux, IColonne colVersementForfaitaireDansPoliceVU, IProjectionGlobaleContext context)
        {
            colMontantTaxeSurVersementForfaitairePoliceVU = CreerColonneSiInexistante(colMontantTaxeSurVersementForfaitairePoliceVU, nameColonne.MontantTaxeSurVersementForfaitairePoliceVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee =
                _formulesGlobale.MontantTaxeSurVersementForfaitairePoliceVU(tauxTaxe, valeurUniteTaux, colVersementForfaitaireDansPoliceVU.ObtenirElement(iDuree));

            colMontantTaxeSurVersementForfaitairePoliceVU.Elements.Add(valeurCalculee);

            return colMontantTaxeSurVersementForfaitairePoliceVU;
        }

        /// <summary>
        /// Fills the whole projection at once, FinProjectionIllustrationVU * 12 months, and adds
        /// the column to the table itself. The per-month tax methods leave that to the caller.
        /// </summary>
        public IColonne MontantTaxeSurVersementMinimumAnnuelVU(decimal tauxTaxe, decimal valeurUniteTaux, IColonne colDeductionCOIAComblerTotalVU, IProjectionGlobaleContext context)
        {
            var colMontantTaxeSurVersementMinimumAnnuelVU = CreerColonneSiInexistante(null, nameColonne.MontantTaxeSurVersementMinimumAnnuelVU.ToString());
            var nbPeriode = context.Durees.FinProjectionIllustrationVU * 12;
            for (int iPeriode = 1; iPeriode <= nbPeriode; iPeriode++)
            {
                var valeurCalculee =
                    _formulesGlobale.MontantTaxeSurVersementMinimumAnnuelVU(tauxTaxe, valeurUniteTaux, colDeductionCOIAComblerTotalVU.ObtenirElement(iPeriode));
                colMontantTaxeSurVersementMinimumAnnuelVU.Elements.Add(valeurCalculee);
            }

            context.Tableau.ColonneElements.Add(colMontantTaxeSurVersementMinimumAnnuelVU);

            return colMontantTaxeSurVersementMinimumAnnuelVU;
        }

        /// <summary>
        /// The three source columns must already hold month iDuree, so they have to be computed for
        /// that month before this call.
        /// </summary>
        public IColonne MontantTaxeTotalVU(IColonne colMontantTaxeTotalVU, int iDuree, IColonne colMontantTaxeSurVersementDeBasePoliceVU, IColonne colMontantTaxeSurVersementForfaitairePoliceVU, IColonne colMontantTaxeSurVersementCTVersPoliceVU, IProjectionGlobaleContext context)
        {
            colMontantTaxeTotalVU = CreerColonneSiInexistante(colMontantTaxeTotalVU, nameColonne.MontantTaxeTotalVU.ToString(), context.ScenarioEnCours);
            var valeurCalculee = _formulesGlobale.MontantTaxeTotalVU(colMontantTaxeSurVersementDeBasePoliceVU.ObtenirElement(iDuree), colMontantTaxeSurVersementForfaitairePoliceVU.ObtenirElement(iDuree), colMontantTaxeSurVersementCTVersPoliceVU.ObtenirElement(iDuree));

            colMontantTaxeTotalVU.Elements.Add(valeurCalculee);

            return colMontantTaxeTotalVU;
        }

        public IColonne MontantTaxeTotalVUCumulAnnuel(IColonne colMontantTaxeTotalVU, IProjectionGlobaleContext context)
        {
            // Returns null for any scenario other than the first.
            IColonne colMontantTaxeTotalVUCumulAnnuel = null;
            if (context.ScenarioEnCours == (int)EnumScenario.Scenario1)
            {
                colMontantTaxeTotalVUCumulAnnuel = CreerColonneSiInexistante(colMontantTaxeTotalVUCumulAnnuel, nameColonne.MontantTaxeTotalVUCumulAnnuel.ToString(), context.ScenarioEnCours);
                var iDureeMax = System.Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
                {
                    var firstMonth = (iDuree - 1) * 12 + 1;
                    var lastMonth = iDuree * 12;
                    var cumulTotal = 0m;
                    for (int month = firstMonth; month <= lastMonth; month++)
                    {
                        cumulTotal += colMontantTaxeTotalVU.ObtenirElement(month);
                    }
                    // The yearly tax total is the plain sum of the twelve months, with no further
                    // formula applied.
                    var valeurCalculee = cumulTotal;
                    colMontantTaxeTotalVUCumulAnnuel.Elements.Add(valeurCalculee);
                }
                context.Tableau.ColonneElements.Add(colMontantTaxeTotalVUCumulAnnuel);
            }

            return colMontantTaxeTotalVUCumulAnnuel;
        }
       
        #endregion
    }
}
