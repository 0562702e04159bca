/*
 * Computes reserve figures for one coverage, reading premium and surcharge columns that must
 * already be in the tableau. The interest rate, the result of v and a mortality chain running from
 * QxICA8692 through Qx, Px and tPx feed present values of premium and benefit cash flows. Those
 * values are cumulated, summed and turned into TXP and TXR. From these come an interpolated
 * theoretical reserve, then MNAR and CNAP, and the last four calls receive those figures at
 * coverage level. Each step takes the earlier results it needs as arguments, which fixes the
 * order.
 */
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionFiscalite : Workflow
    {
        public WorkflowProjectionFiscalite(Interfaces.Traditionnel.Formules.BusinessWorkflow.IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
            
        }

        public override void CalculerTableau(Interfaces.Traditionnel.BusinessEntities.Tableau tableau, Interfaces.Traditionnel.BusinessEntities.IDonneesCouverture donneesCouvCourante,
            Interfaces.Traditionnel.BusinessEntities.IDonneesCouvertures donneesCouvs)
        {
            // This is the same context shape as in the premium workflows, built per call from the
            // coverage data.
            var context = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau
            };

            // These columns are only read here, so they must already be present. FindAll returns
            // every column with the id, or an empty list if none match. Find returns only the
            // first match, or the default value when there is none.
            var tauxSurprimeTemporaire = tableau.ColonneElements.FindAll(c => c.Id == "TauxSurprimeTemporaire");
            var tauxDePrime = tableau.ColonneElements.FindAll(c => c.Id == "TauxDePrime");
            var tauxDeSurprime = tableau.ColonneElements.FindAll(c => c.Id == "TauxDeSurprime");
            var pourcentageAjustementPrime = tableau.ColonneElements.Find(c => c.Id == "PourcentageAjustementPrimeCouv");
            var fraisCouvertures = tableau.ColonneElements.Find(c => c.Id == "FraisCouverture");
            var primeModaleCumulAnnuelParCouv = tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");

            var montantAssuranceFiscalite = _formuleHelper.MontantAssuranceFiscalite(donneesCouvCourante.MontantAssurance, context);
            var tauxInteret = _formuleHelper.TauxInteret(context);
            var v = _formuleHelper.v(tauxInteret, context);
            // The fixed constant 100000 is passed here and in several steps below, alongside the
            // coverage's unit value.
            var qxica8692 = _formuleHelper.QxICA8692(100000m, donneesCouvCourante.ValeurUnitaire, context);
            var qx = _formuleHelper.Qx(qxica8692, tauxSurprimeTemporaire, context);
            var px = _formuleHelper.Px(qx, context);
            var tpx = _formuleHelper.tPx(px, context);

            var vpCfPrime = _formuleHelper.VPCashFlowPrime(tauxDePrime, tauxDeSurprime, 100000m, pourcentageAjustementPrime, tauxSurprimeTemporaire, 100000m, donneesCouvCourante.ValeurUnitaire, fraisCouvertures, montantAssuranceFiscalite, v, tpx, context);
            var vpCfPrimeCumul = _formuleHelper.VPCashFlowPrimeCumul(vpCfPrime, context);
            var vpCfBenefice = _formuleHelper.VPCashFlowBenefice(100000m, v, tpx, qx, tauxInteret, context);
            var vpCfBeneficeCumul = _formuleHelper.VPCashFlowBeneficeCumul(vpCfBenefice, context);
            var somVpCfPrime = _formuleHelper.SommeVPCashFlowPrime(vpCfPrimeCumul, context);
            var somVpCfBenefice = _formuleHelper.SommeVPCashFlowBenefice(vpCfBeneficeCumul, context);
            var txp = _formuleHelper.TXP(somVpCfPrime, tpx, v, context);
            var txr = _formuleHelper.TXR(100000m, somVpCfBenefice, tpx, v, context);
            var momentInterpol = _formuleHelper.MomentInterpolation(context);
            // ReserveTheorique uses both this interpolated value and the raw TXR and TXP, plus the
            // interpolation moment, which is computed from the context alone.
            var reserveTheoriqueInterpol = _formuleHelper.ReserveTheoriqueInterpolation(txr, txp, context);
            var reserveTheorique = _formuleHelper.ReserveTheorique(momentInterpol, montantAssuranceFiscalite, 100000m, reserveTheoriqueInterpol, txr, txp, context);
            var mnar = _formuleHelper.MNAR(montantAssuranceFiscalite, reserveTheorique, context);
            var cnap = _formuleHelper.CNAP(qx, mnar, context);
            // This takes the single PrimeModaleCumulAnnuelParCouv column found above, which is the
            // default value when the tableau has no such column.
            _formuleHelper.PrimeDeBasePourCBR(primeModaleCumulAnnuelParCouv, context);
            _formuleHelper.ReserveTheoriqueCouverture(reserveTheorique, context);
            _formuleHelper.MNARCouverture(mnar, context);
            _formuleHelper.CNAPCouverture(cnap, context);
        }
    }
}
