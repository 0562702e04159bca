using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        #region Méthodes

        /// <summary>
        /// [[Formule F_TAUXRESERVEPTEVU]]
        /// Calcul de la colonne TAUXRESERVEPTEVU selon la formule F_TAUXRESERVEPTEVU
        /// </summary>
        /// <returns></returns>
        public IColonne TauxReservePTEVU(IColonne colDureePaiementDotationPTEVU
            , IColonne colDureeDotationPTEVU
            , IColonne colMomentInterpolationPTEVU
            , IColonne colSommeVPCashFlowBeneficeTotalPourReservePTEVU
            , decimal valeurUnitaireFiscalite
            , IProjectionGlobaleContext context)
        {
            // Builds the monthly TauxReservePTEVU column. Months up to the payment horizon take a
            // rate only on the first month of each year. After it, first months take the
            // end-of-dotation rate until the dotation duration, then 1. Every other month stays 0.
            var newCol = CreerColonneSiInexistante(null, "TauxReservePTEVU", context.ScenarioEnCours, context.CoucheEnCours);
            // Monthly length of the projection, taken from the first coverage only. Example:
            // FinProjectionVU 40 gives (40 + 1) * 12 = 492 months.
            var dureeProjection = (context.ListeCouvertures.First().DonneesCouvCourante.FinProjectionVU + 1) * 12;
            // The payment horizon adds 1 so that the first month of the year after the last
            // payment year is still treated as a payment month. Example: 10 years gives 121, so
            // month 121 uses the start-of-dotation formula.
            int dureePaiementPTEDotation = (int)colDureePaiementDotationPTEVU.ObtenirElement(1) * 12 + 1;
            // Unlike the payment horizon, this bound has no +1. Month 12n+1 with n equal to the
            // dotation duration in years is therefore not below it and takes the value 1.
            int dureeDotationPTEVU = (int)colDureeDotationPTEVU.ObtenirElement(1) * 12;
            for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
            {
                var elementTemp = 0m;
                if (iDuree <= dureePaiementPTEDotation)
                {
                    if (iDuree % 12 == 1)
                    {
                        // During the payment period, every yearly rate is read from the present
                        // value at the payment horizon month, not the current month. Only the
                        // interpolation moment varies with iDuree.
                        elementTemp = _formulesGlobale.TauxReservePTEVUDebutDotationPTE(colMomentInterpolationPTEVU.ObtenirElement(iDuree), colSommeVPCashFlowBeneficeTotalPourReservePTEVU.ObtenirElement(dureePaiementPTEDotation), valeurUnitaireFiscalite);
                    }
                }
                else
                {
                    if (iDuree % 12 == 1)
                    {
                        // The comparison is strict. The first month of the year that starts at the
                        // end of the dotation already falls in the else branch and takes 1.
                        if (iDuree < dureeDotationPTEVU)
                        {
                            elementTemp = _formulesGlobale.TauxReservePTEVUFinDotationPTE(colSommeVPCashFlowBeneficeTotalPourReservePTEVU.ObtenirElement(iDuree), valeurUnitaireFiscalite);
                        }
                        else
                        {
                            elementTemp = 1;
                        }
                    }
                }
                // One element is added per month, so element iDuree lines up with month iDuree as
                // read by ObtenirElement.
                newCol.Elements.Add(elementTemp);
            }
            context.Tableau.ColonneElements.Add(newCol);
            return newCol;
        }

        /// <summary>
        /// [[Formule F_PTEVU]]
        /// Calcul de la colonne PTEVU selon la formule F_PTEVU
        /// </summary>
        /// <returns></returns>
        public IColonne tPxPTEVU(IColonne colPxPTEVU,
            IColonne colDureeDotationPTEVU,
            IProjectionGlobaleContext context)
        {
            // Builds the monthly survival column tPxPTEVU, which is cumulative. It is set only on
            // the first month of each year; the other months stay 0.
            var newCol = CreerColonneSiInexistante(null, "tPxPTEVU", context.ScenarioEnCours, context.CoucheEnCours);

            // The length here comes from the dotation duration plus one year, not from the
            // projection end used by TauxReservePTEVU. Example: dotation 20 years gives 252
            // months.
            var dureeProjection = ((int)(ObtenirElement(colDureeDotationPTEVU) + 1)) * 12;
            for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
            {
                var elementTemp = 0m;

                if (iDuree == 1)
                {
                    // Survival starts at 1 at month 1, the base of the product chain.
                    elementTemp = 1;
                }
                else if (iDuree % 12 == 1)
                {
                    // Reads this column's own value 12 months earlier, which is the previous
                    // year's first month. Elements must therefore be added in month order. The 11
                    // months in between hold 0 and are never used as a base.
                    elementTemp = _formulesGlobale.tPxPTEVU(newCol.Elements.ObtenirElement(iDuree - 12), colPxPTEVU.ObtenirElement(iDuree));
                }
                newCol.Elements.Add(elementTemp);
            }
            context.Tableau.ColonneElements.Add(newCol);
            return newCol;
        }

        /// <summary>
        /// [[Formule F_TRANSFERTPOLICEVERSCTVU]]
        /// Calcul de la colonne TRANSFERTPOLICEVERSCTVU selon la formule F_TRANSFERTPOLICEVERSCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne TransfertPoliceVersCTVU(IColonne colTransfertPoliceVersCTVU, int iDuree
            , IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFondsMaxVU, IProjectionGlobaleContext context)
        {
            // Called once per month with the running column. Each call appends exactly one
            // element, so calls must come in month order starting at 1.
            colTransfertPoliceVersCTVU = CreerColonneSiInexistante(colTransfertPoliceVersCTVU, "TransfertPoliceVersCTVU", context.ScenarioEnCours);
            var elementTemp = 0m;
            var dureeCourante = iDuree;
            // A transfer is possible only on the last month of a policy year, for example months
            // 12, 24 and 36.
            if (dureeCourante % 12 == 0)
            {
                // The fund at year end is compared with the maximum fund read at the first month
                // of the same year (dureeCourante - 11). Example: month 24 reads the maximum at
                // month 13. A transfer is made only when the fund strictly exceeds that maximum.
                if (colFondsAccumuleApresRetraitAvantTransfertCTVU.ObtenirElement(dureeCourante) > colFondsMaxVU.ObtenirElement(dureeCourante - 11))
                {
                    elementTemp = _formulesGlobale.TransfertPoliceVersCTVU(colFondsAccumuleApresRetraitAvantTransfertCTVU.ObtenirElement(dureeCourante), colFondsMaxVU.ObtenirElement(dureeCourante - 11));
                }
            }
            colTransfertPoliceVersCTVU.Elements.Add(elementTemp);
            return colTransfertPoliceVersCTVU;            
        }

        /// <summary>
        /// [[Formule F_TRANSFERTPOLICEVERSCTVUCUMULANNUEL]]
        /// Calcul de la colonne cumul annuel TRANSFERTPOLICEVERSCTVU selon la formule F_TRANSFERTPOLICEVERSCTVUCUMULANNUEL
        /// </summary>
        /// <returns></returns>
        public IColonne TransfertPoliceVersCTVUCumulAnnuel(IColonne colTransfertPoliceVersCTVU, IProjectionGlobaleContext context)
        {
            IColonne newCol = null;
            // Only scenario 1 builds this column. Other scenarios return null, so callers must
            // handle a null result.
            if (context.ScenarioEnCours == 1) //Illustration seulement...
            {
                newCol = CreerColonneSiInexistante(newCol, "TransfertPoliceVersCTVUCumulAnnuel", context.ScenarioEnCours);
                // Yearly length, capped at both the lapse duration of scenario 0 and the end of
                // the illustration.
                var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
                {
                    var elementTemp = 0m;
                    // Years past the current scenario's lapse duration keep 0. The cap above uses
                    // index 0, while this check uses the current scenario.
                    if (iDuree <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        // The yearly value is the monthly value at the last month of the year
                        // (year 3 reads month 36), not a sum of the 12 months.
                        elementTemp = _formulesGlobale.TransfertPoliceVersCTVUCumulAnnuel(colTransfertPoliceVersCTVU.ObtenirElement(iDuree * 12));
                    }
                    newCol.Elements.Add(elementTemp);
                }
                context.Tableau.ColonneElements.Add(newCol);
            }
            return newCol;
        }

        /// <summary>
        /// [[Formule F_TRIAURACHATVU]]
        /// Calcul de la colonne "TriAuRachatVU" selon la formule F_TRIAURACHATVU
        /// </summary>
        /// <returns></returns>
        public IColonne TriAuRachatVU(bool calculerTriRachat, IColonne colVersementTotalVUCumulAnnuel, IColonne colVersementTotalVU
            , IColonne colValeurDeRachatDuFondsPlusCTVUCumulAnnuel, int frequencePrime, IProjectionGlobaleContext context)
        {
            // Null is returned unless this is scenario 1 and the surrender IRR is requested.
            IColonne newCol = null;
            if (context.ScenarioEnCours == 1) //Illustration seulement...
            {
                if (calculerTriRachat)
                {
                    newCol = CreerColonneSiInexistante(newCol, "TriAuRachatVU", context.ScenarioEnCours);
                    var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                    var elementsTemp = new List<decimal>();

                    // With annual premiums, the IRR uses the yearly cumulative deposits. With
                    // quarterly payments, it uses the monthly deposit column. Any other frequency
                    // leaves the list empty, which produces an empty column that is still added to
                    // the table.
                    if (frequencePrime == (int)OptionsFormules.FrequenceVersement.Annuel)
                    {
                        elementsTemp = _formuleHelperBase.CalculIRR(colVersementTotalVUCumulAnnuel.Elements, colValeurDeRachatDuFondsPlusCTVUCumulAnnuel.Elements, frequencePrime, dureeProjection, (int)CodeSousTypeAffaireEnum.VieUniverselle, null);
                    }
                    else if (frequencePrime == (int)OptionsFormules.FrequenceVersement.Paye4Fois)
                    {
                        elementsTemp = _formuleHelperBase.CalculIRR(colVersementTotalVU.Elements, colValeurDeRachatDuFondsPlusCTVUCumulAnnuel.Elements, frequencePrime, dureeProjection, (int)CodeSousTypeAffaireEnum.VieUniverselle, null);
                    }

                    newCol.Elements.AddRange(elementsTemp);
                    context.Tableau.ColonneElements.Add(newCol);
                }
            }
            return newCol;
        }

        /// <summary>
        /// [[Formule F_TRIAUDECESVU]]
        /// Calcul de la colonne "TriAuDecesVU" selon la formule F_TRIAUDECESVU
        /// </summary>
        /// <returns></returns>
        public IColonne TriAuDecesVU(bool calculerTriDeces, IColonne colVersementTotalVUCumulAnnuel, IColonne colVersementTotalVU
            , IColonne colBeneficePayableAuDecesVUCumulAnnuel, IColonne colFondsAccumuleCTVUCumulAnnuel, int frequencePrime, IProjectionGlobaleContext context)
        {
            // Null is returned unless this is scenario 1 and the death IRR is requested.
            IColonne newCol = null;
            if (context.ScenarioEnCours == 1) //Illustration seulement...
            {
                if (calculerTriDeces)
                {
                    newCol = CreerColonneSiInexistante(newCol, "TriAuDecesVU", context.ScenarioEnCours);
                    var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                    var elementsTemp = new List<decimal>();
                    var elementsBeneficeEtCTV = new List<decimal>();

                    // The death flow per year is the death benefit plus the side-account fund. The
                    // side-account column must have at least as many elements as the benefit
                    // column, or indexing throws.
                    for (var i = 0; i < colBeneficePayableAuDecesVUCumulAnnuel.Elements.Count; i++)
                    {
                        elementsBeneficeEtCTV.Add(colBeneficePayableAuDecesVUCumulAnnuel.Elements[i] + colFondsAccumuleCTVUCumulAnnuel.Elements[i]);
                    }

                    // The frequency handling is the same as in TriAuRachatVU. An unsupported
                    // frequency yields an empty column.
                    if (frequencePrime == (int)OptionsFormules.FrequenceVersement.Annuel)
                    {
                        elementsTemp = _formuleHelperBase.CalculIRR(colVersementTotalVUCumulAnnuel.Elements, elementsBeneficeEtCTV, frequencePrime, dureeProjection, (int)CodeSousTypeAffaireEnum.VieUniverselle, null);
                    }
                    else if (frequencePrime == (int)OptionsFormules.FrequenceVersement.Paye4Fois)
                    {
                        elementsTemp = _formuleHelperBase.CalculIRR(colVersementTotalVU.Elements, elementsBeneficeEtCTV, frequencePrime, dureeProjection, (int)CodeSousTypeAffaireEnum.VieUniverselle, null);
                    }

                    newCol.Elements.AddRange(elementsTemp);
                    context.Tableau.ColonneElements.Add(newCol);
                }
            }
            return newCol;
        }

        /// <summary>
        /// [[Formule F_VALEURCUMULEEANNUELLEDEDUCTIONCOICOUVERTURETOTALEVU]]
        /// Calcul de la colonne "ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel" selon la formule F_VALEURCUMULEEANNUELLEDEDUCTIONCOICOUVERTURETOTALEVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Creation de la colonne
            IColonne newCol = CreerColonneSiInexistante(null, "ValeurCumuleeAnnuelleDeductionCOICouvertureTotaleVUCumulAnnuel");
            // Unlike the other yearly columns, this one is built for every scenario and is not
            // limited by the current scenario's lapse duration.
            var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

            // Collects the per-coverage COI columns by their Id. If no coverage has one, every
            // year sums to 0.
            var colonnesCOI = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "ValeurCumuleeAnnuelleDeductionCOICouvertureVU").ToArray();

            // Boucle sur les éléments de la colonne (pour les projections demandées)
            for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
            {
                // ObtenirElement is called with a year index here, so the per-coverage columns are
                // expected to be yearly.
                var sommeCOI = colonnesCOI.Sum(x => x.ObtenirElement(iDuree));
                newCol.Elements.Add(sommeCOI);
            }

            // Affectation finale et mise au pot du résultat
            context.Tableau.ColonneElements.Add(newCol);
            return newCol;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSVU]]
        /// Calcul de la colonne VALEURDERACHATDUFONDSVU selon la formule F_VALEURDERACHATDUFONDSVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsVU(IColonne colValeurDeRachatDuFondsVU, int iDuree
            , IColonne colFondsAccumuleFinVU, IColonne colFraisRachatVU, IProjectionGlobaleContext context)
        {
            colValeurDeRachatDuFondsVU = CreerColonneSiInexistante(colValeurDeRachatDuFondsVU, "ValeurDeRachatDuFondsVU", context.ScenarioEnCours);
            // One element per call. The surrender value for month iDuree combines the fund and the
            // surrender fee of that same month.
            var elementTemp = _formulesGlobale.ValeurDeRachatDuFondsVU(colFondsAccumuleFinVU.ObtenirElement(iDuree), colFraisRachatVU.ObtenirElement(iDuree));
            colValeurDeRachatDuFondsVU.Elements.Add(elementTemp);
            return colValeurDeRachatDuFondsVU;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSVUCUMULANNUEL]]
        /// Calcul de la colonne cumul annuel VALEURDERACHATDUFONDSVU selon la formule F_VALEURDERACHATDUFONDSVUCUMULANNUEL
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsVUCumulAnnuel(IColonne colValeurDeRachatDuFondsVU, IProjectionGlobaleContext context)
        {
            IColonne newCol = null;
            if (context.ScenarioEnCours == 1) //Illustration seulement...
            {
                // This column is built only for scenario 1; otherwise null is returned.
                newCol = CreerColonneSiInexistante(newCol, "ValeurDeRachatDuFondsVUCumulAnnuel", context.ScenarioEnCours);
                var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);
                for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
                {
                    var elementTemp = 0m;
                    if (iDuree <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                    {
                        // Year n takes the surrender value at month n * 12.
                        elementTemp = _formulesGlobale.ValeurDeRachatDuFondsVUCumulAnnuel(colValeurDeRachatDuFondsVU.ObtenirElement(iDuree * 12));
                    }
                    newCol.Elements.Add(elementTemp);
                }
                context.Tableau.ColonneElements.Add(newCol);
            }
            return newCol;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSAPRESRETRAITAVANTTRANSFERTCTVU]]
        /// Calcul de la colonne VALEURDERACHATDUFONDSAPRESRETRAITAVANTTRANSFERTCTVU selon la formule F_VALEURDERACHATDUFONDSAPRESRETRAITAVANTTRANSFERTCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU(IColonne colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, int iDuree
            , IColonne colFondsAccumuleApresRetraitAvantTransfertCTVU, IColonne colFraisRachatApresRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU, "ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            var elementTemp = _formulesGlobale.ValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU(colFondsAccumuleApresRetraitAvantTransfertCTVU.ObtenirElement(iDuree), colFraisRachatApresRetraitAvantTransfertCTVU.ObtenirElement(iDuree));
            colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU.Elements.Add(elementTemp);
            return colValeurDeRachatDuFondsApresRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSAVANTRETRAITAVANTTRANSFERTCTVU]]
        /// Calcul de la colonne VALEURDERACHATDUFONDSAVANTRETRAITAVANTTRANSFERTCTVU selon la formule F_VALEURDERACHATDUFONDSAVANTRETRAITAVANTTRANSFERTCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU(IColonne colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, int iDuree
            , IColonne colFondsAccumuleAvantRetraitAvantTransfertCTVU, IColonne colFraisRachatAvantRetraitAvantTransfertCTVU, IProjectionGlobaleContext context)
        {
            colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU = CreerColonneSiInexistante(colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU, "ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU", context.ScenarioEnCours);
            var elementTemp = _formulesGlobale.ValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU(colFondsAccumuleAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree), colFraisRachatAvantRetraitAvantTransfertCTVU.ObtenirElement(iDuree));
            colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU.Elements.Add(elementTemp);
            return colValeurDeRachatDuFondsAvantRetraitAvantTransfertCTVU;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSPLUSCTVU]]
        /// Calcul de la colonne VALEURDERACHATDUFONDSPLUSCTVU selon la formule F_VALEURDERACHATDUFONDSPLUSCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsPlusCTVU(IColonne colValeurDeRachatDuFondsPlusCTVU, int iDuree
            , IColonne colValeurDeRachatDuFondsVU, IColonne colFondsAccumuleCTVU, IProjectionGlobaleContext context)
        {
            colValeurDeRachatDuFondsPlusCTVU = CreerColonneSiInexistante(colValeurDeRachatDuFondsPlusCTVU, "ValeurDeRachatDuFondsPlusCTVU", context.ScenarioEnCours);
            var elementTemp = _formulesGlobale.ValeurDeRachatDuFondsPlusCTVU(colValeurDeRachatDuFondsVU.ObtenirElement(iDuree), colFondsAccumuleCTVU.ObtenirElement(iDuree));
            colValeurDeRachatDuFondsPlusCTVU.Elements.Add(elementTemp);
            return colValeurDeRachatDuFondsPlusCTVU;
        }

        /// <summary>
        /// [[Formule F_VALEURDERACHATDUFONDSPLUSCTVUCUMULANNUEL]]
        /// Calcul de la colonne cumul annuel VALEURDERACHATDUFONDSPLUSCTVU selon la formule F_VALEURDERACHATDUFONDSPLUSCTVUCUMULANNUEL
        /// </summary>
        /// <returns></returns>
        public IColonne ValeurDeRachatDuFondsPlusCTVUCumulAnnuel(IColonne colValeurDeRachatDuFondsPlusCTVU
         , IProjectionGlobaleContext context)
        {
            // This column is built for every scenario, unlike ValeurDeRachatDuFondsVUCumulAnnuel.
            // The TRI at surrender reads it only in scenario 1.
            var newCol = CreerColonneSiInexistante(null, "ValeurDeRachatDuFondsPlusCTVUCumulAnnuel", context.ScenarioEnCours);
            var dureeProjection = Math.Min(context.Durees.DureeLapse[0], context.Durees.FinProjectionIllustrationVU);

            for (var iDuree = 1; iDuree <= dureeProjection; iDuree++)
            {
                var elementTemp = 0m;
                if (iDuree <= ObtenirElement(context.Durees.DureeLapse, context.ScenarioEnCours))
                {
                    elementTemp = _formulesGlobale.ValeurDeRachatDuFondsPlusCTVUCumulAnnuel(colValeurDeRachatDuFondsPlusCTVU.ObtenirElement(iDuree * 12));
                }
                newCol.Elements.Add(elementTemp);
            }
            context.Tableau.ColonneElements.Add(newCol);
            return newCol;
        }

        /// <summary>
        /// [[Formule F_VARIATIONFONDSACCUMULEFINVU]]
        /// Calcul de la colonne VARIATIONFONDSACCUMULEFINVU selon la formule F_VARIATIONFONDSACCUMULEFINVU
        /// </summary>
        /// <returns></returns>
        public IColonne VariationFondsAccumuleFinVU(IColonne colVariationFondsAccumuleFinVU, int iDuree
            , IColonne colFondsAccumuleFinVU, IProjectionGlobaleContext context)
        {
            colVariationFondsAccumuleFinVU = CreerColonneSiInexistante(colVariationFondsAccumuleFinVU, "VariationFondsAccumuleFinVU", context.ScenarioEnCours);
            var elementTemp = 0m;
            // The variation is set only on year-end months; all other months hold 0.
            if (iDuree % 12 == 0)
            {
                if (iDuree == 12)
                {
                    // In the first year there is no prior year end, so the variation is the whole
                    // fund at month 12.
                    elementTemp = colFondsAccumuleFinVU.ObtenirElement(iDuree);
                }
                else
                {
                    // Later years compare with the previous year end. Example: month 36 uses
                    // months 36 and 24.
                    elementTemp = _formulesGlobale.VariationFondsAccumuleFinVU(colFondsAccumuleFinVU.ObtenirElement(iDuree), colFondsAccumuleFinVU.ObtenirElement(iDuree - 12));
                }
            }
            colVariationFondsAccumuleFinVU.Elements.Add(elementTemp);
            return colVariationFondsAccumuleFinVU;
        }

        /// <summary>
        /// [[Formule F_VERSEMENTANNUELDANSCTVU]]
        /// Calcul de la colonne VERSEMENTANNUELDANSCTVU selon la formule F_VERSEMENTANNUELDANSCTVU
        /// </summary>
        /// <returns></returns>
        public IColonne VersementAnnuelDansCTVU(IColonne colVersementAnnuelDansCTVU, int iDuree
            , IColonne colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU, IColonne colTempBoolAjustementDepotDansPoliceVU
            , IColonne colVersementDeBasePrevuVU, IProjectionGlobaleContext context)
        {
            colVersementAnnuelDansCTVU = CreerColonneSiInexistante(colVersementAnnuelDansCTVU, "VersementAnnuelDansCTVU", context.ScenarioEnCours);
            var elementTemp = 0m;
            // A deposit into the side account is decided only on the first month of each year.
            if (iDuree % 12 == 1)
            {
                var versementBasePrevu = colVersementDeBasePrevuVU.ObtenirElement(iDuree);
                var compteurEspaceDisponibleDepot = colTempCompteurEspaceDisponiblePourDepotPoliceAnnuelVU.ObtenirElement(iDuree);
                // This also fires when the planned deposit equals the available room. In that case
                // the adjustment flag is set to 1, even if the overflow formula yields 0.
                if (versementBasePrevu >= compteurEspaceDisponibleDepot)
                {
                    elementTemp = _formulesGlobale.VersementAnnuelDansCTVU(versementBasePrevu, compteurEspaceDisponibleDepot);
                    // The flag is written into the shared temp column at this month, so later
                    // formulas in the same month read it. Every month is set to 0 or 1 explicitly.
                    MettreAJourElement(colTempBoolAjustementDepotDansPoliceVU, iDuree, 1M);
                }
                else
                {
                    MettreAJourElement(colTempBoolAjustementDepotDansPoliceVU, iDuree, 0M);
                }
            }
            else
            {
                MettreAJourElement(colTempBoolAjustementDepotDansPoliceVU, iDuree, 0M);
            }
            colVersementAnnuelDansCTVU.Elements.Add(elementTemp);
            return colVersementAnnuelDansCTVU;
        }

        /// <summary>
        /// [[Formule F_VERSEMENTCTVERSPOLICEVU]]
        /// Calcul de la colonne VERSEMENTCTVERSPOLICEVU selon la formule F_VERSEMENTCTVERSPOLICEVU
        /// </summary>
        /// <returns></returns>
        public IColonne VersementCTVersPoliceVU(IColonne colVersementCTVersPoliceVU, int iDuree
            , IColonne colPrimeMaximaleAnnuelleVU, IColonne colVersementDeBaseDansPoliceDansAnneeVU, IColonne colVersementForfaitaireDansPoliceVU, IColonne colFondsAccumuleCTVU, IProjectionGlobaleContext context)
        {
            colVersementCTVersPoliceVU = CreerColonneSiInexistante(colVersementCTVersPoliceVU, "VersementCTVersPoliceVU", context.ScenarioEnCours);
            var elementTemp = 0m;
            // A transfer from the side account back to the policy is made only on the first month
            // of each year.
            if (iDuree % 12 == 1)
            {
                // x is the room left under the annual maximum premium after the base and lump-sum
                // deposits. Nothing moves unless it is positive.
                var x = _formulesGlobale.VersementCTVersPoliceVU(colPrimeMaximaleAnnuelleVU.ObtenirElement(iDuree), colVersementDeBaseDansPoliceDansAnneeVU.ObtenirElement(iDuree), colVersementForfaitaireDansPoliceVU.ObtenirElement(iDuree));
                if (x > 0)
                {
                    // The side-account fund is read at the previous month, the prior year end. The
                    // transfer is capped at that balance. Example: room 5,000 with a balance of
                    // 3,000 gives 3,000. This requires iDuree - 1 to be readable, so month 1 reads
                    // index 0.
                    var valeurFondAccumuleCTV = colFondsAccumuleCTVU.ObtenirElement(iDuree - 1);
                    elementTemp = valeurFondAccumuleCTV > x ? x : valeurFondAccumuleCTV;
                }
            }
            colVersementCTVersPoliceVU.Elements.Add(elementTemp);
            return colVersementCTVersPoliceVU;
        }

        #endregion
    }
}
