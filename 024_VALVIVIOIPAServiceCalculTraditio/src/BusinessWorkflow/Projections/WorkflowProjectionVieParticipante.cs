/*
 * Fills one coverage's projection table for a participating life product through an ordered chain
 * of formula-helper calls. The calls share one calculation context built from the coverage data
 * and the target Tableau. The premium path matches the Temporaire workflow, with both permanent
 * and temporary surcharges. However, permanent surcharge rates come from the allege tables, and
 * supplement-based insurance amounts are added. After the premiums, the chain derives ValeurRachat
 * and AssuranceLiberee columns. It finishes with annual cumulations, the last of which feeds
 * ValeurRachatEnPctPrimeCumulative.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Collections.Generic;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionVieParticipante : Workflow
    {
        public WorkflowProjectionVieParticipante(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        /// <summary>
        /// Returns nothing; results reach the table only through the helpers working on
        /// calculContext.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The context holds the same four horizons and the target tableau as in the other
            // projection workflows.
            var calculContext = (ICalculContext)new CalculContext()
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

            // Age feeds AgePlusUn and the projection date feeds Annee, so these calls keep this
            // order.
            var age = _formuleHelper.Age(calculContext);
            _formuleHelper.AgePlusUn(age, calculContext);
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            _formuleHelper.Annee(dateProjection, calculContext);
            _formuleHelper.Duree(calculContext);

            IEnumerable<IColonne> tauxDePrime = _formuleHelper.TauxDePrime(calculContext);
            IColonne tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, calculContext);

            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);
            _formuleHelper.MontantAssuranceVie(donneesCouvCourante.MontantAssurance, calculContext);
            // The supplement amount comes from donneesCouvs rather than the current coverage. Its
            // column feeds both the improved and the guaranteed amounts, and
            // MontantAssuranceVieGaranti also takes DureeGarantieSupplement.
            IColonne prixSupplementAssurance = _formuleHelper.SupplementAssurance(donneesCouvs.MontantSupplement, calculContext);
            _formuleHelper.MontantAssuranceAmeliore(montantAssurance, prixSupplementAssurance, calculContext);
            _formuleHelper.MontantAssuranceVieGaranti(donneesCouvCourante.MontantAssurance,donneesCouvs.DureeGarantieSupplement, prixSupplementAssurance,calculContext);
            // Units are still computed from the base montantAssurance, not from the improved
            // amount.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            IColonne pourcentageAjustementPrimeCouverture = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);

            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrimeCouverture, calculContext);
            IColonne coutAssuranceModal = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, calculContext);

            // Permanent surcharge rates come from the allege tables, with null in the non-allege
            // slot that Temporaire fills.
            IEnumerable<IColonne> tauxSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(calculContext);
            IEnumerable<IColonne> tauxSurprime = _formuleHelper.TauxDeSurprime(null, tauxSurprimeAllege, calculContext);
            IEnumerable<IColonne> tauxSurprimeTemp = _formuleHelper.TauxSurprimeTemporaire(calculContext);
            IEnumerable<IColonne> surprimeTempAn = _formuleHelper.SurprimeTempAn(tauxSurprimeTemp, nbrUnite, calculContext);
            IColonne surprimeTempAnCouv = _formuleHelper.SurprimeTempAnCouv(surprimeTempAn, calculContext);
            IEnumerable<IColonne> surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxSurprime, nbrUnite, pourcentageAjustementPrimeCouverture, calculContext);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, calculContext);
            // Combines the temporary and permanent coverage surcharges and is called without
            // keeping a result.
            _formuleHelper.SurprimeTotaleAnCouv(surprimeTempAnCouv, surprimePermAnCouv, calculContext);

            IColonne fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, calculContext);
            IColonne fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, calculContext);
            IColonne fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, calculContext);
            IColonne fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, calculContext);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, calculContext);
            IColonne primeModSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, calculContext);
            // As in Temporaire, the Perm variant receives the temporary surcharge column and the
            // Temp variant receives the permanent one.
            _formuleHelper.PrimeModSansSurprimePerm(coutAssurance, surprimeTempAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            IColonne primeModSansSurprimeTemp = _formuleHelper.PrimeModSansSurprimeTemp(coutAssurance, surprimePermAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, fraisCouverture, calculContext);
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculContext);

            IColonne primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            // SurprimePermMod takes surprimeTempMod, so the temporary modal surcharge must be
            // computed first.
            IColonne surprimeTempMod = _formuleHelper.SurprimeTempMod(primeModale, primeModSansSurprimeTemp, calculContext);
            IColonne surprimePermMod = _formuleHelper.SurprimePermMod(primeModale, primeModSansSurprime, surprimeTempMod, calculContext);
            IColonne surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurprime, calculContext);
            _formuleHelper.PrimeCumulative(primeModale, calculContext);

            // This column, held as taux50Pourcent, feeds only AssuranceLibereeGarantie below.
            IColonne taux50Pourcent = _formuleHelper.TauxDePrimeUniqueNetteAnnuel(donneesCouvCourante.TauxDePrimeUniqueNetteAssure, calculContext);

            // ValeurRachatAnnuel
            IColonne tauxValeurRachat = _formuleHelper.TauxDeValeurRachatAnnuel(donneesCouvCourante.TauxDeValeurRachatAssure, calculContext);
            // The guarantee and its display variant take the same rate column, 100000 and
            // nbrUnite; the display column is the one reused at the end.
            IColonne garantie = _formuleHelper.ValeurRachatGarantie(tauxValeurRachat, 100000, nbrUnite, calculContext);
            IColonne garantieAffichage = _formuleHelper.ValeurRachatGarantieAffichage(tauxValeurRachat, 100000, nbrUnite, calculContext);
            // Combines the guarantee with taux50Pourcent, montantAssurance and the literals 100000
            // and 1000.
            IColonne garantieAssuranceLiberee = _formuleHelper.AssuranceLibereeGarantie(garantie, taux50Pourcent, 100000, 1000, montantAssurance, calculContext);

            // Cumulations run after every modal column they take is final, each together with the
            // shared FacteurFrequence.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.SurprimeTempModCumulAnnuelParCouv(surprimeTempMod, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, calculContext);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, calculContext);
            IColonne primeModaleCumulAnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, calculContext);
            // The one cumulation result reused: ValeurRachatEnPctPrimeCumulative needs it together
            // with garantieAffichage, so it must stay after this call.
            IColonne primeCumulative = _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnuelParCouv, calculContext);
            _formuleHelper.ValeurRachatEnPctPrimeCumulative(garantieAffichage, primeCumulative, calculContext);


        }
    }
}
