/*
 * Fills the projection table of one coverage through an ordered series of formula-helper calls
 * that all receive the same CalculContext. That context is created here from the current
 * coverage's insured, minimum age and durations and carries the Tableau to fill. Returned columns
 * flow forward: age and projection date, then premium rate, units and adjustment, then cost of
 * insurance and premiums. The MU variant adds a modal premium derived from the general one and its
 * own per-coverage annual accumulation.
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
    public class WorkflowProjectionMU : Workflow
    {
        public WorkflowProjectionMU(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Built anew on each call from the current coverage only; the coverage set is read
            // later for NombreMois and FacteurFrequence.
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
            // The only step of this block that needs the coverage set, through its month count.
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
            // Combines the three columns computed just above, so they must exist first; 100000 is
            // passed unchanged as in the other workflows here.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, nbrUnite, pourcentageAjustementPrime, c);

            // These null arguments match the slots where the OptSanteAutres workflow passes its
            // permanent surcharge; the returned columns are not used afterwards.
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, c);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, c);
            IColonne primeModalePrime = _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, c);
            // Derived from the general modal premium; only the MU accumulation below reads it.
            IColonne primeModaleMUPrime = _formuleHelper.PrimeModaleMU(primeModalePrime, c);

            _formuleHelper.PrimeCumulative(primeModalePrime, c);
            IColonne primeModalCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModalePrime, donneesCouvs.FacteurFrequence, c);

            // calcul pour les outputs (cumul modal pour chaque/couverture === chaque facture)
            _formuleHelper.PrimeModaleMUCumulAnnuelParCouv(primeModaleMUPrime, donneesCouvs.FacteurFrequence, c);
            // Relies on the column from PrimeModaleCumulAnnuelParCouv and therefore runs last.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModalCumulAnnuelParCouv, c);
        }
    }
}
