/*
 * Builds the global projection table for an illustration by totalling the columns of every
 * coverage in the illustration. CalculerTableau creates one ProjectionGlobaleContext and passes it
 * to every call on the formula helper, in a fixed sequence. That sequence computes ages, dates and
 * durations first, then coverage totals for amounts, premiums, fees, surcharges and company
 * outlays, then annual cumulations scaled by FacteurFrequence, and finally the internal rates of
 * return. Columns returned by earlier calls are passed as inputs to later ones, so moving a call
 * above the one that produces its input breaks the chain. Discount columns are computed only when
 * the illustration's discount flags ask for them.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    /// <summary>
    /// Workflow for the global (all-coverage) table, driving the injected ICalculColonneProjGlobale
    /// in a fixed order.
    /// </summary>
    public class WorkflowFluxGlobale : Workflow
    {
        /// <summary>
        /// The helper is handed to the base Workflow; the calls below go through the inherited
        /// _formuleGlobaleHelper.
        /// </summary>
        public WorkflowFluxGlobale(ICalculColonneProjGlobale formuleProjectionGlobalHelper) : base(formuleProjectionGlobalHelper)
        {
        }

        /// <summary>
        /// Fills the given table from the data of every coverage in donneesCouvs;
        /// donneesCouvCourante is not read here.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Context shared by all helper calls: the projection end comes from the illustration
            // data, and the start date is the earliest DateEffectiveCouverture among the
            // coverages. For example, coverages effective on two different dates start the
            // illustration on the earlier one.
            var currentContext = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale
                {
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                },
                DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };
            // The guaranteed amount column is taken only from the first coverage, looked up by the
            // Id "MontantAssuranceVieGaranti". At least one coverage is required, because First
            // throws InvalidOperationException on an empty list. The ?. operators only absorb a
            // null first element, table or missing column, so the result may be null when it
            // reaches MontantAssuranceVieGarantiTotal.
            var montantAssuranceVieGarantiCouvs = donneesCouvs.ListeCouvertures.First()?.DonneesCouvCourante.TableauColonne?.ColonneElements.Find(c => c.Id == "MontantAssuranceVieGaranti");
            // The age column is kept because the next call derives the age-plus-one column from
            // it.
            var ageIllustrationProjGlobale = _formuleGlobaleHelper.AgeIllustration(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.AgeIllustrationPlusUn(ageIllustrationProjGlobale, currentContext);
            // Projection dates are kept so the illustration year column can be derived from them
            // on the next line.
            var dateProjectionIllustration = _formuleGlobaleHelper.DateProjectionIllustration(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.AnneeIllustration(dateProjectionIllustration, currentContext);
            _formuleGlobaleHelper.DureeIllustration(donneesCouvs.ListeCouvertures, currentContext);
            // The total life insurance amount is kept for the death IRR at the end of the method.
            var projMontantAssuranceViewTotale = _formuleGlobaleHelper.MontantAssuranceVieTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.MontantAssuranceMGLieeTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.MontantAssuranceVieGarantiTotal(montantAssuranceVieGarantiCouvs, currentContext);
            _formuleGlobaleHelper.MontantAssuranceOSTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.MontantGAVTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.MontantAssuranceEPITotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.RemboursementDesPrimesTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.RemboursementDesPrimesAuDecesTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.PourcentagePrestationSanteTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.RenteMensuelleAutonomieTotale(donneesCouvs.ListeCouvertures, currentContext);
            // Cost of insurance, coverage fees and the three surcharge columns are kept because
            // their annual cumulations below take them as inputs.
            var coutAssuranceModalTotal = _formuleGlobaleHelper.CoutAssuranceModalTotal(donneesCouvs.ListeCouvertures, currentContext);
            var fraisDeCouvertureTotal = _formuleGlobaleHelper.FraisDeCouvertureTotal(donneesCouvs.ListeCouvertures, currentContext);
            // The principal coverage fees total is needed only by the fee discount calculation.
            var fraisDeCouverturePrincipaleTotal = _formuleGlobaleHelper.FraisDeCouverturePrincipaleTotal(donneesCouvs.ListeCouvertures, currentContext);
            var surprimeTotaleTotal = _formuleGlobaleHelper.SurprimeTotale(donneesCouvs.ListeCouvertures, currentContext);
            var surprimePermTotale = _formuleGlobaleHelper.SurprimePermTotale(donneesCouvs.ListeCouvertures, currentContext);
            var surprimeTempTotale = _formuleGlobaleHelper.SurprimeTempTotale(donneesCouvs.ListeCouvertures, currentContext);
            // The total premium feeds the cumulative premium, the modal premium and, with
            // discounts, the modal discount.
            var primeTotale = _formuleGlobaleHelper.PrimeTotale(donneesCouvs.ListeCouvertures, currentContext);
            // These three stay null unless the matching discount flag is set, and are passed on as
            // null in that case.
            IColonne primeTotaleSansRabaisTotal = null;
            IColonne rabaisModalFraisTotal=null;
            IColonne rabaisModalTotal=null;
            if (donneesCouvs.RabaisPresentSurIllustration)
            {
                // Premium before discount exists only when the illustration shows a premium
                // discount.
                primeTotaleSansRabaisTotal = _formuleGlobaleHelper.PrimeTotaleSansRabais(donneesCouvs.ListeCouvertures, currentContext);
            }
            var debourseCieTotal = _formuleGlobaleHelper.DebourseCieTotal(donneesCouvs.ListeCouvertures, currentContext);
            var debourseActionnaireTotal = _formuleGlobaleHelper.DebourseActionnaireTotal(donneesCouvs.ListeCouvertures, currentContext);
            if (donneesCouvs.RabaisFraisPresentSurIllustration)
            {
                // The fee discount is derived from the principal coverage fees and the total fees
                // computed above.
                rabaisModalFraisTotal = _formuleGlobaleHelper.RabaisFraisModalTotal(fraisDeCouverturePrincipaleTotal, fraisDeCouvertureTotal, currentContext);
            }
            // Either flag alone reaches this call, so one of its discount inputs can be null. With
            // only the fee flag, primeTotaleSansRabaisTotal is null; with only the premium flag,
            // rabaisModalFraisTotal is null.
            if (donneesCouvs.RabaisPresentSurIllustration || donneesCouvs.RabaisFraisPresentSurIllustration)
            {
                rabaisModalTotal = _formuleGlobaleHelper.RabaisModalTotal(primeTotaleSansRabaisTotal, primeTotale, rabaisModalFraisTotal, currentContext);
            }
            // The guaranteed surrender value is kept for the surrender IRR at the end of the
            // method.
            var valeurRachatTotal = _formuleGlobaleHelper.ValeurRachatGarantieTotale(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.AssuranceLibereeGarantieTotale(donneesCouvs.ListeCouvertures, currentContext);
            // Per-benefit premium totals; each is checked for null below, and a null one skips its
            // modal cumulation.
            var primeAssuranceVieTotale = _formuleGlobaleHelper.PrimeAssuranceVieTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeOSTotale = _formuleGlobaleHelper.PrimeOSTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeOATotale = _formuleGlobaleHelper.PrimeOATotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeGRPTotale = _formuleGlobaleHelper.PrimeGRPTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeGRPDTotale = _formuleGlobaleHelper.PrimeGRPDTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeGMGETotale = _formuleGlobaleHelper.PrimeGMGETotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeGAVTotale = _formuleGlobaleHelper.PrimeGAVTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeBaseMGTotale = _formuleGlobaleHelper.PrimeBaseMGTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeFRTotale = _formuleGlobaleHelper.PrimeFRTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeFRETotale = _formuleGlobaleHelper.PrimeFRETotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeMMATotale = _formuleGlobaleHelper.PrimeMMATotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeACTotale = _formuleGlobaleHelper.PrimeACTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeMUTotale = _formuleGlobaleHelper.PrimeMUTotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeGATotale = _formuleGlobaleHelper.PrimeGATotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeGAETotale = _formuleGlobaleHelper.PrimeGAETotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeEPITotale = _formuleGlobaleHelper.PrimeEPITotale(donneesCouvs.ListeCouvertures, currentContext);
            var primeAETotale = _formuleGlobaleHelper.PrimeAETotale(donneesCouvs.ListeCouvertures, currentContext);
            // Unlike its neighbours, this total receives only the context and no coverage list.
            var primeGCTotale = _formuleGlobaleHelper.PrimeGCTotale(currentContext);
            // The results of the calls from here through PrimeDeBasePourCBRTotale are not kept in
            // this method.
            _formuleGlobaleHelper.PrimeAnnuelleTotale(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.PrimeMensuelleTotale(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.DebourseAnnuelCieTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.DebourseMensuelCieTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.DebourseAnnuelActionnaireTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.DebourseMensuelActionnaireTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.ReserveTheoriqueTotale(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.MNARTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.CNAPTotal(donneesCouvs.ListeCouvertures, currentContext);
            _formuleGlobaleHelper.PrimeDeBasePourCBRTotale(donneesCouvs.ListeCouvertures, currentContext);
            // The cumulative premium is built from the total premium column, not from the modal
            // one computed later.
            _formuleGlobaleHelper.PrimeCumulativeTotale(primeTotale, currentContext);
            // Each annual cumulation scales a total computed above by FacteurFrequence, so it must
            // come after the call that returned its input.
            _formuleGlobaleHelper.COIModalCumulAnnuel(coutAssuranceModalTotal, donneesCouvs.FacteurFrequence, currentContext);
            _formuleGlobaleHelper.FraisCouvertureModalCumulAnnuel(fraisDeCouvertureTotal, donneesCouvs.FacteurFrequence, currentContext);
            _formuleGlobaleHelper.SurprimePermCumulAnnuel(surprimePermTotale, donneesCouvs.FacteurFrequence, currentContext);
            _formuleGlobaleHelper.SurprimeTempCumulAnnuel(surprimeTempTotale, donneesCouvs.FacteurFrequence, currentContext);
            _formuleGlobaleHelper.SurprimeTotaleCumulAnnuel(surprimeTotaleTotal, donneesCouvs.FacteurFrequence, currentContext);
            _formuleGlobaleHelper.SurprimeAnnuelleTotale(donneesCouvs.ListeCouvertures, currentContext);
            // The modal premium feeds the company outlay percentage, the cumulative annual premium
            // and both IRRs.
            var primeModaleTotale = _formuleGlobaleHelper.PrimeModaleCumulAnnuel(primeTotale, donneesCouvs.FacteurFrequence, currentContext);
            // Stays null unless one of the discount flags is set.
            IColonne rabaisCumulatifTotale = null;
            if (donneesCouvs.RabaisPresentSurIllustration)
            {
                // Runs under the same flag that produced primeTotaleSansRabaisTotal, so its input
                // is never null here.
                _formuleGlobaleHelper.PrimeModaleSansRabaisCumulAnnuel(primeTotaleSansRabaisTotal, donneesCouvs.FacteurFrequence, currentContext);
            }
            // The modal company outlay is kept as the numerator input of the company percentage.
            var debourseModalCieTotale = _formuleGlobaleHelper.DebourseModalCieCumulAnnuel(debourseCieTotal, donneesCouvs.FacteurFrequence, currentContext);
            _formuleGlobaleHelper.DebourseModalActionnaireCumulAnnuel(debourseActionnaireTotal, donneesCouvs.FacteurFrequence, currentContext);
            // The company percentage compares the modal company outlay with the modal total
            // premium, and the shareholder percentage is then derived from it. The two calls must
            // stay in this order.
            var pctDebourseCie = _formuleGlobaleHelper.PctDebourseCie(debourseModalCieTotale, primeModaleTotale, currentContext);
            _formuleGlobaleHelper.PctDebourseActionnaire(pctDebourseCie, currentContext);
            if (donneesCouvs.RabaisFraisPresentSurIllustration)
            {
                _formuleGlobaleHelper.RabaisFraisModalCumulAnnuel(rabaisModalFraisTotal, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (donneesCouvs.RabaisPresentSurIllustration || donneesCouvs.RabaisFraisPresentSurIllustration)
            {
                rabaisCumulatifTotale = _formuleGlobaleHelper.RabaisModalCumulAnnuel(rabaisModalTotal, donneesCouvs.FacteurFrequence, currentContext);
            }
            // Modal cumulations run only for benefit premium totals that came back non-null, all
            // with the same FacteurFrequence.
            if (primeAssuranceVieTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleAssuranceVieCumulAnnuel(primeAssuranceVieTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeOSTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleOSCumulAnnuel(primeOSTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeOATotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleOACumulAnnuel(primeOATotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeGRPTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleGRPCumulAnnuel(primeGRPTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeGRPDTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleGRPDCumulAnnuel(primeGRPDTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeGMGETotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleGMGECumulAnnuel(primeGMGETotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeGAVTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleGAVCumulAnnuel(primeGAVTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeBaseMGTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleBaseMGCumulAnnuel(primeBaseMGTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeFRTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleFRCumulAnnuel(primeFRTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeFRETotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleFRECumulAnnuel(primeFRETotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeMMATotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleMMACumulAnnuel(primeMMATotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeACTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleACCumulAnnuel(primeACTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeMUTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleMUCumulAnnuel(primeMUTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeGATotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleGACumulAnnuel(primeGATotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeGAETotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleGAECumulAnnuel(primeGAETotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeAETotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleAECumulAnnuel(primeAETotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeEPITotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleEPICumulAnnuel(primeEPITotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            if (primeGCTotale != null)
            {
                _formuleGlobaleHelper.PrimeModaleGCCumulAnnuel(primeGCTotale, donneesCouvs.FacteurFrequence, currentContext);
            }
            _formuleGlobaleHelper.PrimeCumulativeCumulAnnuel(primeModaleTotale, currentContext);
            if (donneesCouvs.RabaisPresentSurIllustration || donneesCouvs.RabaisFraisPresentSurIllustration)
            {
                _formuleGlobaleHelper.RabaisCumulatifCumulAnnuel(rabaisCumulatifTotale, currentContext);
            }
            // The calculation flags from the illustration data are passed through to the helper.
            // These calls use FrequencePrime rather than FacteurFrequence. The surrender IRR pairs
            // the modal premium with the guaranteed surrender value.
            _formuleGlobaleHelper.TriAuRachat(donneesCouvs.CalculerTriRachat, primeModaleTotale, valeurRachatTotal, donneesCouvs.FrequencePrime, currentContext);
            _formuleGlobaleHelper.TriAuDeces(donneesCouvs.CalculerTriDeces, primeModaleTotale, projMontantAssuranceViewTotale, donneesCouvs.FrequencePrime, currentContext);
        }
    }
}
