/*
 * Computes the projection table of one coverage, adding surcharges and surrender values to the
 * base premium chain. A CalculContext built from the current coverage carries the Tableau through
 * every formula-helper call. Premium rates feed both the coverage rate and a surcharge-rate chain
 * that ends in one permanent annual surcharge column. That column is then passed into the annual,
 * monthly and modal premium calls, where the other workflows pass null. Premiums with and without
 * surcharge are compared to produce surcharge columns. These are accumulated per coverage with the
 * coverage-set frequency factor, as are the modal cost of insurance and the modal premium.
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
    public class WorkflowProjectionOptSanteAutres : Workflow
    {
        public WorkflowProjectionOptSanteAutres(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Created fresh on each call; only the Tableau passed in is shared with the caller.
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
            // Takes the raw coverage amount rather than the column returned just above; its result
            // is not used.
            _formuleHelper.MontantAssuranceOS(donneesCouvCourante.MontantAssurance, c);

            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, c);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, c);
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouv, 100000, nbrUnite, pourcentageAjustementPrime, c);
            // The modal cost of insurance becomes the base of the premium without surcharge and is
            // also accumulated near the end.
            IColonne COIModalePrime = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, c);

            // Surcharge chain: the premium-rate columns give non-reduced surcharge rates, then
            // surcharge rates, then permanent annual surcharges built from the same 100000, unit
            // and adjustment inputs as the cost of insurance. These are then combined into one
            // coverage column.
            IEnumerable<IColonne> tauxDeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, c);
            IEnumerable<IColonne> tauxDeSurprime = _formuleHelper.TauxDeSurprime(tauxDeSurprimeNonAllege, null, c);
            IEnumerable<IColonne> SurprimePerm = _formuleHelper.SurprimePermAn(100000, tauxDeSurprime, nbrUnite, pourcentageAjustementPrime, c);
            IColonne surprimePermAn = _formuleHelper.SurprimePermAnCouv(SurprimePerm, c);

            // The premium without surcharge is taken from the modal cost of insurance. The Temp
            // variant below is instead built from the annual cost plus the surcharge and the modal
            // value, and its result is discarded.
            IColonne primeModSansSurprimePrime = _formuleHelper.PrimeModSansSurprime(COIModalePrime, null, c);
            _formuleHelper.PrimeModSansSurprimeTemp(coutAssurance, surprimePermAn, donneesCouvCourante.ValeurModale, null, c);

            // The permanent surcharge goes into the second argument, the slot that the AC, MMA, MU
            // and OptAutonomie workflows leave null.
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAn, null, null, c);
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAn, null, donneesCouvCourante.FacteurModal, null, c);
            IColonne primeModalePrime = _formuleHelper.PrimeModale(coutAssurance, surprimePermAn, null, donneesCouvCourante.ValeurModale, null, c);

            _formuleHelper.PrimeModaleOS(primeModalePrime, c);
            // Both surcharge columns take the modal premium with surcharge and the modal premium
            // without it, so they must follow both calls.
            IColonne SurprimePermMod = _formuleHelper.SurprimePermMod(primeModalePrime, primeModSansSurprimePrime, null, c);
            IColonne SurprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModalePrime, primeModSansSurprimePrime, c);

            _formuleHelper.PrimeCumulative(primeModalePrime, c);

            // The surrender-rate column comes from the insured's surrender rate. Both
            // guaranteed-value calls then receive identical inputs: that rate, 100000 and the unit
            // count.
            IColonne tauxDeValeurRachatAnnuelAssure = _formuleHelper.TauxDeValeurRachatAnnuel(donneesCouvCourante.TauxDeValeurRachatAssure, c);
            _formuleHelper.ValeurRachatGarantie(tauxDeValeurRachatAnnuelAssure, 100000, nbrUnite, c);
            _formuleHelper.ValeurRachatGarantieAffichage(tauxDeValeurRachatAnnuelAssure, 100000, nbrUnite, c);
      
            // The frequency factor of the coverage set is applied uniformly to the cost of
            // insurance, the two surcharge columns and the modal premium.
            _formuleHelper.COIModalCumulAnnuelParCouv(COIModalePrime, donneesCouvs.FacteurFrequence, c);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(SurprimePermMod, donneesCouvs.FacteurFrequence, c);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(SurprimeTotaleMod, donneesCouvs.FacteurFrequence, c);
            IColonne primeModalCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModalePrime, donneesCouvs.FacteurFrequence, c);

            // calcul pour les outputs (cumul modal pour chaque/couverture === chaque facture)            
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModalCumulAnnuelParCouv, c);
        }
    }
}
