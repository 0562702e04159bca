using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Same projection as the other premium variants, with the FRE modal premium and its
    /// per-coverage yearly total.
    /// </summary>
    public class WorkflowProjectionFRE : Workflow
    {
        public WorkflowProjectionFRE(Interfaces.Traditionnel.Formules.BusinessWorkflow.IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Interfaces.Traditionnel.BusinessEntities.Tableau tableau, Interfaces.Traditionnel.BusinessEntities.IDonneesCouverture donneesCouvCourante,
            Interfaces.Traditionnel.BusinessEntities.IDonneesCouvertures donneesCouvs)
        {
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

            // Dates and ages must be set before the rate steps, which depend on them through the
            // context.
            var age = _formuleHelper.Age(context);
            _formuleHelper.AgePlusUn(age, context);
            _formuleHelper.DateFinPrimes(donneesCouvCourante.DateEffectiveCouverture, donneesCouvs.NombreMois, context);
            _formuleHelper.DateExpiration(donneesCouvCourante.DateEffectiveCouverture, context);
            var dp = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, context);
            _formuleHelper.Annee(dp, context);
            _formuleHelper.Duree(context);

            var tdp = _formuleHelper.TauxDePrime(context);
            var rdc = _formuleHelper.TauxDePrimeCouverture(tdp, context);
            var ds = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            var du = _formuleHelper.NbrUnite(ds, null, donneesCouvCourante.ValeurUnitaire, context);
            var rda = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The rate here is scaled by the units, the adjustment percentage and the 100000 base
            // shared by all variants.
            var ca = _formuleHelper.CoutAssurance(rdc, 100000, du, rda, context);
            _formuleHelper.PrimeAnnuelle(ca, null, null, null, context);
            _formuleHelper.PrimeMensuelle(ca, null, null, donneesCouvCourante.FacteurModal, null, context);
            var pm = _formuleHelper.PrimeModale(ca, null, null, donneesCouvCourante.ValeurModale, null, context);
            // Only this call and its cumulative counterpart differ from the other variants.
            var pmf = _formuleHelper.PrimeModaleFRE(pm, context);
            _formuleHelper.PrimeCumulative(pm, context);
            var prmc = _formuleHelper.PrimeModaleCumulAnnuelParCouv(pm, donneesCouvs.FacteurFrequence, context);
            // The returned total is unused here; the column is written by the helper.
            var prfmc = _formuleHelper.PrimeModaleFRECumulAnnuelParCouv(pmf, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(prmc, context);
        }
    }
}
