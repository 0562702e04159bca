/*
 * Fills one coverage's projection table by running the formula helper through a fixed chain of
 * steps. The chain covers ages, premium-end, expiration and projection dates, year and duration,
 * premium rates, insured amount and units, and cost of insurance. It then produces the annual,
 * monthly, modal and AE modal premiums and their cumulations. Every step shares one context built
 * from the current coverage and pointing at the table passed in. Earlier results are passed into
 * later steps, so the call order has to be kept: for example, CoutAssurance needs the units from
 * NbrUnite.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Has no surcharge or fee steps. The premiums take only the cost of insurance, with null in
    /// the argument slots that WorkflowProjectionMGTemporaireAvecGRPD fills with surcharge and
    /// fees.
    /// </summary>
    public class WorkflowProjectionAE : Workflow
    {
        public WorkflowProjectionAE(IFormulesHelper formuleHelper) : base(formuleHelper) { }
        /// <summary>
        /// Coverage-level inputs (effective date, insured amount, unit value, adjustment
        /// percentage, modal factor and value) come from donneesCouvCourante. From donneesCouvs
        /// come only NombreMois, for DateFinPrimes, and FacteurFrequence, for the annual
        /// cumulations. The annual and monthly premiums are not kept in locals because no later
        /// step takes them.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Only Assures, AgeMinimum, the four durations and the table are set here.
            // PrimeModaleAE and PrimeModaleCumulAnnuelParCouv both start from primeModale, while
            // PrimeCumulativeCumulAnnuelParCouv takes the annual cumulation rather than
            // primeModale itself.
            ICalculContext calculContext = new CalculContext() {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {FinProjection = donneesCouvCourante.FinProjection, FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                 FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes, DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime},
                 Tableau = tableau
            };

            //Age(t)
            var age = _formuleHelper.Age(calculContext);
            //Age+1(t)
            _formuleHelper.AgePlusUn(age, calculContext);
            //DateFinPrimes(t)
            _formuleHelper.DateFinPrimes(donneesCouvCourante.DateEffectiveCouverture, donneesCouvs.NombreMois, calculContext);
            //DateExpiration(t)
            _formuleHelper.DateExpiration(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            //DateProjection(t)
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            //Annee(t)
            _formuleHelper.Annee(dateProjection, calculContext);
            //Duree(t)
            _formuleHelper.Duree(calculContext);
            //TdPrime(t)
            var tauxDePrime = _formuleHelper.TauxDePrime(calculContext);
            //TdPrimeCou(t)
            var tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, calculContext);
            //MontantAssurance(t)
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);
            //NbrUnite(t)
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            //PourcentageAjustementPrimeCouv(t)
            var pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            //CoutAssurance(t)
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            //PrimeAnnuelle(t)
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, calculContext);
            //PrimeMensuelle(t)
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, calculContext);
            //PrimeMod(t)
            var primeModale = _formuleHelper.PrimeModale(coutAssurance, null, null,  donneesCouvCourante.ValeurModale, null, calculContext);
            //PrimeModAE(t)
            var primeModAE =_formuleHelper.PrimeModaleAE(primeModale, calculContext);
            //PrimeCumulative(t)
            _formuleHelper.PrimeCumulative(primeModale, calculContext);
            //PrimeModCumulAnnuelParCouv(t)
            var primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, calculContext);
            //PrimeModAECumulAnnuelParCouv(t)
            _formuleHelper.PrimeModaleAECumulAnnuelParCouv(primeModAE, donneesCouvs.FacteurFrequence, calculContext);
            //PrimeCumulativeCumulAnnuelParCouv(t)
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, calculContext);
        }
    }
}
