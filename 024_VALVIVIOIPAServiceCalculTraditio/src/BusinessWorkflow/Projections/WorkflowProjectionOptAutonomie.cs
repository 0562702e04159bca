/*
 * Computes the projection table of one coverage through ordered formula-helper calls sharing one
 * CalculContext that carries the Tableau and the current coverage's insured, minimum age and
 * durations. Unlike the AC, MMA and MU workflows, it makes no DateFinPrimes or DateExpiration
 * call. It adds an annuity step fed by the age column and the insured amount, and a modal cost of
 * insurance that is accumulated per coverage next to the modal premium. Its OA modal premium is
 * computed but not accumulated.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionOptAutonomie : Workflow
    {
        public WorkflowProjectionOptAutonomie(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // A new context per call; its durations come from the current coverage alone.
            ICalculContext c = new CalculContext()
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
                Tableau = tableau,
            };

            IColonne age = _formuleHelper.Age(c);
            _formuleHelper.AgePlusUn(age, c);

            IColonne d = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, c);
            _formuleHelper.Annee(d, c);

            // globaux
            _formuleHelper.Duree(c);
            IEnumerable<IColonne> tauxDePrime = _formuleHelper.TauxDePrime(c);
            IColonne tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, c);

            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, c);
            // Reuses the age column returned at the top together with the insured amount column;
            // its result is not kept.
            _formuleHelper.RenteMensuelleAutonomie(age, montantAssurance, c);

            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, c);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, c);
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, nbrUnite, pourcentageAjustementPrime, c);
            // Computed from the annual cost of insurance and the coverage's modal value; it is
            // read only by COIModalCumulAnnuelParCouv below.
            IColonne COIModalePrime = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, c);

            // Null fills the surcharge slots that the OptSanteAutres workflow provides; annual and
            // monthly results are discarded.
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, c);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, c);
            IColonne primeModalePrime = _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, c);
            // The OA result is not kept, and no per-coverage OA accumulation follows, unlike the
            // AC, MMA and MU variants.
            _formuleHelper.PrimeModaleOA(primeModalePrime, c);

            _formuleHelper.PrimeCumulative(primeModalePrime, c);
            // Both annual accumulations below use the frequency factor of the coverage set.
            _formuleHelper.COIModalCumulAnnuelParCouv(COIModalePrime, donneesCouvs.FacteurFrequence, c);
            IColonne primeModalCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModalePrime, donneesCouvs.FacteurFrequence, c);

            // calcul pour les outputs (cumul modal pour chaque/couverture === chaque facture)
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModalCumulAnnuelParCouv, c);
        }
    }
}
