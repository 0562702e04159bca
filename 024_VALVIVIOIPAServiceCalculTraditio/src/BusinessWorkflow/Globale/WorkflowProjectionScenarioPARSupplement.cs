/*
 * Projects, year by year, the participation and balance columns for one scenario's supplement,
 * based on the first coverage only. Its inputs come from two places: the first coverage's own
 * column table (insured amounts, modal and annual premiums) and the shared table, under ids
 * suffixed with the current scenario. Each helper in the yearly loop receives the column built so
 * far, the year and its inputs, and returns the extended column. Calls within a year are ordered
 * by dependency, and the balance column links one year to the next. After the loop, the thirteen
 * resulting columns are appended to the shared table.
 */
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Linq;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowProjectionScenarioPARSupplement : Workflow
    {
        public WorkflowProjectionScenarioPARSupplement(ICalculColonneProjGlobale formuleProjectionGlobalHelper) : base(formuleProjectionGlobalHelper)
        {

        }
        
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            IProjectionGlobaleContext context = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale
                {
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                },
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                Tableau = tableau
            };
            
            // Enumerable.First throws InvalidOperationException on an empty ListeCouvertures. The
            // null-conditional operators below therefore only cover a null first element, which
            // makes every lookup yield null.
            var premiereCouverture = donneesCouvs.ListeCouvertures.First();
            // TableauColonne is cast to the non-aliased Interfaces.BusinessEntities.Tableau type
            // to reach its ColonneElements. A null coverage gives a null column here rather than
            // an exception.
            IColonne montantAssuranceCouvPrincipal = ((VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau)premiereCouverture?.DonneesCouvCourante.TableauColonne)?.ColonneElements.Find(c => c.Id == "MontantAssurance");
            IColonne montantAssuranceSoldeBase = ((VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau)premiereCouverture?.DonneesCouvCourante.TableauColonne)?.ColonneElements.Find(c => c.Id == "MontantAssuranceAmeliore");
            IColonne supplementAssurance = ((VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau)premiereCouverture?.DonneesCouvCourante.TableauColonne)?.ColonneElements.Find(c => c.Id == "SupplementAssurance");
            IColonne MontantAssuranceVieGaranti = ((VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau)premiereCouverture?.DonneesCouvCourante.TableauColonne)?.ColonneElements.Find(c => c.Id == "MontantAssuranceVieGaranti");
            var primeModale = ((VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau)premiereCouverture?.DonneesCouvCourante.TableauColonne)?.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            var primeAnnuelleCoupPrinc = ((VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau)premiereCouverture?.DonneesCouvCourante.TableauColonne)?.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");
            // Scenario-specific columns in the shared table are found by their name plus "_" plus
            // ScenarioEnCours.
            IColonne primeAnnuelleVerseePARColonne = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "PrimeAnnuelleVerseePAR", context.ScenarioEnCours));
            
            // PrimeAnnuelleTotale has no scenario suffix, so every scenario reads the same total
            // premium column.
            IColonne primeAnnuelleTotale = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelleTotale");
            IColonne primePayeeParPart = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "PrimePayeeParParticipationsArgentBALT1Depot", context.ScenarioEnCours));
            IColonne tauxT1BAL = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VecteurTauxT1BAL", context.ScenarioEnCours));
            IColonne tauxT1ValeurRachat = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "VecteurTauxT1ValeurRachatBAL", context.ScenarioEnCours));
            IColonne eclipsePrimes = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "EclipseDePrimes", context.ScenarioEnCours));
            IColonne dureeTentative = tableau.ColonneElements.Find(c => c.Id == string.Format("{0}_{1}", "DureeTentative", context.ScenarioEnCours));

            // Each starts as null, so every helper receives null as its column in year 1 and
            // builds it from there.
            IColonne participationsAnnuelles = null;
            IColonne primeOuvrantDroitAuxParticipations = null;
            IColonne primePayeeParParticipationsTotale = null;
            IColonne primePayable = null;
            IColonne primePayableCumulative = null;
            IColonne indicateurRachatBAL = null;
            IColonne bnfAssorParBalAnnuelle = null;
            IColonne dividendeNetEclipseT1 = null;
            IColonne soldeBAL = null;
            IColonne beneficePayableAuDeces = null;
            IColonne valeurRachatBAL = null;
            IColonne dispositionParticipations = null;
            IColonne problemeEclipse = null;

            // Years run from 1 to FinProjectionIllustration inclusive. If that value is below 1,
            // the body never runs and all thirteen columns stay null when they are added.
            for (int annee = 1; annee <= context.Durees.FinProjectionIllustration; annee++)
            {
                // soldeBAL is only updated later in the loop body. This call therefore sees the
                // previous year's balance, which is null in year 1.
                participationsAnnuelles = _formuleGlobaleHelper.ParticipationsAnnuelles(participationsAnnuelles, annee, premiereCouverture?.DonneesCouvCourante.TauxDividende, 100000, montantAssuranceCouvPrincipal, premiereCouverture?.DonneesCouvCourante.TauxDividendeBAL, soldeBAL, premiereCouverture?.DonneesCouvCourante.TauxDeValeurRachatBAL, context);
                // This call uses the scenario's IgnorerEclipse and DureeEclipse entries, and the
                // DureeTentative value at the current iteration, which is the value the iterative
                // workflow adjusts.
                primeOuvrantDroitAuxParticipations = _formuleGlobaleHelper.PrimeOuvrantDroitAuxParticipations(primeOuvrantDroitAuxParticipations, annee, donneesCouvs.IgnorerEclipse.ObtenirElement(context.ScenarioEnCours), primeModale, donneesCouvs.DureeEclipse.ObtenirElement(context.ScenarioEnCours), dureeTentative.ObtenirElement(donneesCouvs.Iteration), donneesCouvs.FrequencePrime, primeAnnuelleCoupPrinc, context);
                primePayeeParParticipationsTotale = _formuleGlobaleHelper.PrimePayeeParParticipationsTotale(primePayeeParParticipationsTotale, annee, primePayeeParPart, null, context);
                // The payable premium for a year depends on the participation-paid total computed
                // just above for that same year.
                primePayable = _formuleGlobaleHelper.PrimePayableClient(primePayable, annee, primeAnnuelleVerseePARColonne, primePayeeParParticipationsTotale, context);
                primePayableCumulative = _formuleGlobaleHelper.PrimePayableClientCumulative(primePayableCumulative, annee, primePayable, context);
                // IndicateurRachatBAL also reads the prior-year balance and this year's
                // participations. T1 on the next line consumes its result, so the two calls cannot
                // be swapped.
                indicateurRachatBAL = _formuleGlobaleHelper.IndicateurRachatBAL(indicateurRachatBAL, annee, supplementAssurance, soldeBAL, null, premiereCouverture?.DonneesCouvCourante.TauxCoutT1, primePayeeParParticipationsTotale, 100000, participationsAnnuelles, context);
                bnfAssorParBalAnnuelle = _formuleGlobaleHelper.T1(bnfAssorParBalAnnuelle, annee, supplementAssurance, MontantAssuranceVieGaranti, montantAssuranceCouvPrincipal, participationsAnnuelles, primePayeeParParticipationsTotale, soldeBAL, premiereCouverture?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000, premiereCouverture?.DonneesCouvCourante.TauxCoutT1, null, tauxT1BAL, indicateurRachatBAL, tauxT1ValeurRachat, context);
                dividendeNetEclipseT1 = _formuleGlobaleHelper.DividendeNetEclipseT1(dividendeNetEclipseT1, annee, participationsAnnuelles, primePayeeParParticipationsTotale, premiereCouverture?.DonneesCouvCourante.TauxCoutT1, 100000, bnfAssorParBalAnnuelle, context);
                // The balance is updated here from this year's net dividend. Calls after this
                // point in the same year see the new balance, while the calls before it saw last
                // year's.
                soldeBAL = _formuleGlobaleHelper.BAL(soldeBAL, annee, dividendeNetEclipseT1, premiereCouverture?.DonneesCouvCourante.TauxCoutBAL, premiereCouverture?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000, context);
                beneficePayableAuDeces = _formuleGlobaleHelper.BeneficePayableAuDeces(beneficePayableAuDeces, annee, montantAssuranceCouvPrincipal, null, soldeBAL, bnfAssorParBalAnnuelle, context);
                valeurRachatBAL = _formuleGlobaleHelper.ValeurRachatBAL(valeurRachatBAL, annee, premiereCouverture?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000, soldeBAL, dividendeNetEclipseT1, premiereCouverture?.DonneesCouvCourante.TauxCoutBAL, context);
                dispositionParticipations = _formuleGlobaleHelper.DispositionSurParticipations(dispositionParticipations, annee, null, null, context);
                // ProblemeEclipse runs last because it needs this year's death benefit and updated
                // balance, along with the eclipse-of-premiums column and the total annual premium.
                problemeEclipse = _formuleGlobaleHelper.ProblemeEclipse(problemeEclipse, annee, beneficePayableAuDeces, montantAssuranceSoldeBase, soldeBAL, participationsAnnuelles, premiereCouverture?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000, null, primeAnnuelleTotale, eclipsePrimes, context);
            }

            // The order of these Add calls sets the order of the columns in ColonneElements.
            tableau.ColonneElements.Add(participationsAnnuelles);
            tableau.ColonneElements.Add(primeOuvrantDroitAuxParticipations);
            tableau.ColonneElements.Add(primePayeeParParticipationsTotale);
            tableau.ColonneElements.Add(primePayable);
            tableau.ColonneElements.Add(primePayableCumulative);
            tableau.ColonneElements.Add(indicateurRachatBAL);
            tableau.ColonneElements.Add(bnfAssorParBalAnnuelle);
            tableau.ColonneElements.Add(dividendeNetEclipseT1);
            tableau.ColonneElements.Add(soldeBAL);
            tableau.ColonneElements.Add(beneficePayableAuDeces);
            tableau.ColonneElements.Add(valeurRachatBAL);
            tableau.ColonneElements.Add(dispositionParticipations);
            tableau.ColonneElements.Add(problemeEclipse);
        }
    }
}
