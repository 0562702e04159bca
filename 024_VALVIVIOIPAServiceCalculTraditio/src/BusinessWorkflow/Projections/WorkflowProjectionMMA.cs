/*
 * Computes the projection table for one coverage as a fixed chain of formula-helper calls that
 * share one CalculContext. The context holds the target Tableau plus the current coverage's
 * insured, minimum age and durations. Age, dates, premium rate, units, adjustment and cost of
 * insurance are produced in that order, each feeding the next. From the resulting modal premium,
 * an MMA modal premium is derived and accumulated per coverage with the coverage-set frequency
 * factor.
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
    public class WorkflowProjectionMMA : Workflow
    {
        public WorkflowProjectionMMA(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Each call gets a new context, so values are not carried between coverages through
            // it; only the Tableau passed in is shared with the caller.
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
            // NombreMois comes from the whole set of coverages, while the effective date belongs
            // to the current one.
            _formuleHelper.DateFinPrimes(donneesCouvCourante.DateEffectiveCouverture, donneesCouvs.NombreMois, c);
            _formuleHelper.DateExpiration(donneesCouvCourante.DateEffectiveCouverture, c);

            IColonne d = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, c);
            _formuleHelper.Annee(d, c);

            // globaux
            _formuleHelper.Duree(c);
            IEnumerable<IColonne> tauxDePrime = _formuleHelper.TauxDePrime(c);
            IColonne tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, c);
            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, c);
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, c);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, c);
            // Depends on the coverage rate, unit count and adjustment columns, so it cannot move
            // above those three calls.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, nbrUnite, pourcentageAjustementPrime, c);

            // Null is passed where the OptSanteAutres workflow supplies a surcharge column; the
            // returned annual and monthly columns are discarded.
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, c);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, c);
            IColonne primeModalePrime = _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, c);
            // Takes the general modal premium as its input; the result is used only by the MMA
            // accumulation further down.
            IColonne primeModaleMMAPrime = _formuleHelper.PrimeModaleMMA(primeModalePrime, c);

            _formuleHelper.PrimeCumulative(primeModalePrime, c);
            IColonne primeModalCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModalePrime, donneesCouvs.FacteurFrequence, c);

            // calcul pour les outputs (cumul modal pour chaque/couverture === chaque facture)
            _formuleHelper.PrimeModaleMMACumulAnnuelParCouv(primeModaleMMAPrime, donneesCouvs.FacteurFrequence, c);
            // Consumes the column returned by PrimeModaleCumulAnnuelParCouv, so it has to stay
            // after that call.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModalCumulAnnuelParCouv, c);
        }
    }
}
