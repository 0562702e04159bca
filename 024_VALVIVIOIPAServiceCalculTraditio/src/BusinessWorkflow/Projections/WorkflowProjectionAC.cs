/*
 * Builds the projection table for one coverage by running a fixed chain of formula-helper calls
 * against one shared calculation context. CalculerTableau copies the current coverage's insured,
 * minimum age and four projection durations into a new CalculContext that also holds the target
 * Tableau, and passes it to every call. Columns returned by earlier calls are the inputs of later
 * ones, so the order of the calls must be kept. The AC step derives its own modal premium from the
 * general one and accumulates it per coverage.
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
    public class WorkflowProjectionAC : Workflow
    {
        public WorkflowProjectionAC(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // A fresh context is built on every call; the durations come from the current
            // coverage, not from the set of coverages.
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
            // Within this date block, only this call reads the set of coverages (NombreMois); the
            // others use the current coverage's effective date.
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
            // Needs the rate, unit and adjustment columns built just above; the constant 100000 is
            // passed the same way by every workflow in this folder.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, nbrUnite, pourcentageAjustementPrime, c);

            // The null slots are the ones WorkflowProjectionOptSanteAutres fills with its
            // permanent surcharge column; the annual and monthly results are not kept, since
            // nothing below reads them.
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, c);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, c);
            IColonne primeModalePrime = _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, c);
            // The AC modal premium is computed from the general modal premium and is read again
            // only by the AC annual accumulation below.
            IColonne primeModaleACPrime = _formuleHelper.PrimeModaleAC(primeModalePrime, c);

            _formuleHelper.PrimeCumulative(primeModalePrime, c);
            IColonne primeModalCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModalePrime, donneesCouvs.FacteurFrequence, c);

            // calcul pour les outputs (cumul modal pour chaque/couverture === chaque facture)
            _formuleHelper.PrimeModaleACCumulAnnuelParCouv(primeModaleACPrime, donneesCouvs.FacteurFrequence, c);
            // Must come after PrimeModaleCumulAnnuelParCouv, whose returned column is its only
            // column input.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModalCumulAnnuelParCouv, c);
        }     
    }
}
