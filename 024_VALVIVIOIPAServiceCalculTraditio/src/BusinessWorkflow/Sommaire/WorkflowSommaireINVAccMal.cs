/*
 * Fills one coverage's table like the other summaries, but adds a surcharge chain and a fee chain
 * to the premiums. The rate list feeds both the coverage rate and the surcharge rates. The
 * surcharge amounts are reduced to one column. Fees are built once, then turned into monthly and
 * modal variants so each premium call receives a fee of matching frequency. The modal premium is
 * then accumulated with the coverage set's frequency factor.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireINVAccMal : Workflow
    {
        public WorkflowSommaireINVAccMal(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            ICalculContext calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                Tableau = tableau,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                }
            };
            IEnumerable<IColonne> listeTauxDePrime = _formuleHelper.TauxDePrime(calculContext);
            IColonne tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(listeTauxDePrime, calculContext);
            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);
            IColonne montantInvaliditePartielle = _formuleHelper.MontantInvaliditePartielle(donneesCouvCourante.MontantAssurance, calculContext);
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            IColonne pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            // The unit and adjustment columns computed here are reused by SurprimePermAn below, so
            // they must exist before the surcharge chain runs.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000M, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);

            // The surcharge chain starts from the same rate list as the coverage rate. It passes
            // through TauxDeSurprime with null as its second argument, then a per-column cost,
            // reduced by SurprimePermAnCouv to one column.
            IEnumerable<IColonne> listeTauxDeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(listeTauxDePrime, calculContext);
            IEnumerable<IColonne> listeTauxDeSurprime = _formuleHelper.TauxDeSurprime(listeTauxDeSurprimeNonAllege, null, calculContext);
            IEnumerable<IColonne> listeCoutSurprimePermAn = _formuleHelper.SurprimePermAn(100000M, listeTauxDeSurprime, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            IColonne coutSurprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(listeCoutSurprimePermAn, calculContext);
            // The fee depends on the coverage's base and supplementary policy fees and on
            // EstPremiereCouverture. It also depends on the coverage set's IndicateurFraisDeBase,
            // so the same coverage can get a different fee inside another set.
            IColonne fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000M, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, calculContext);
            // The monthly fee uses FacteurModal and the modal fee uses ValeurModale, the same
            // factors the matching premium calls take below.
            IColonne fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, calculContext);
            IColonne fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, calculContext);
            IColonne fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000M, calculContext);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, calculContext);

            // Each premium call pairs the cost and surcharge columns with the fee of its own
            // frequency: the annual fee here, the monthly fee with FacteurModal, and the modal fee
            // with ValeurModale. The third slot stays null in all three.
            _formuleHelper.PrimeAnnuelle(coutAssurance, coutSurprimePermAnCouv, null, fraisCouverture, calculContext);
            _formuleHelper.PrimeMensuelle(coutAssurance, coutSurprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculContext);
            IColonne montantPrimeModale = _formuleHelper.PrimeModale(coutAssurance, coutSurprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);

            // Only the modal premium is kept, since the accumulation needs it.
            _formuleHelper.PrimeModaleCumulAnnuelParCouv(montantPrimeModale, donneesCouvs.FacteurFrequence, calculContext);
        }
    }
}
