namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
    using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
    using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

    /// <summary>
    /// Classe pour identifier le workflow sommaire mortalité-permanent
    /// </summary>
    public class WorkflowSommaireMGPermanent : Workflow
    {
        /// <summary>
        /// Receives the formula helper from the base class; this workflow fixes only the order and
        /// the inputs of the helper calls below.
        /// </summary>
        public WorkflowSommaireMGPermanent(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        /// <summary>
        /// Calculer le tableau
        /// </summary>
        /// <param name="tableau"></param>
        /// <param name="donneesCouvCourante"></param>
        /// <param name="donneesCouvs"></param>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // One context per call gives every step the same insured persons, tableau and
            // durations for this coverage. Because it is built again on each call, two coverages
            // of a quote never share one tableau through it.
            ICalculContext calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                Tableau = tableau,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime,
                },
            };

            //Formule : Taux de prime
            //Input   : Jm0, m, u, GarCT, Julématu, Julématu*, BFtaux
            //Output  : TauxPrime
            var TauxPrime = _formuleHelper.TauxDePrime(calculContext);

            //Formule : Taux de prime couverture
            //Input   : TauxPrime
            //Output  : TauxPrimeCouv
            var TauxPrimeCouv = _formuleHelper.TauxDePrimeCouverture(TauxPrime, calculContext);

            //Formule : Montant assurance 
            //Input   : KbaseI
            //Output  : Kbase
            var Kbase = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);

            //Formule : Nombre unité
            //Input   : KbaseI
            //Output  : u
            var u = _formuleHelper.NbrUnite(Kbase, null, donneesCouvCourante.ValeurUnitaire, calculContext);

            //Formule : Pourcentage ajustement couverture
            //Input   : PrimeAuxI
            //Output  : PrimeAux
            var PrimeAux = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);

            //Formule : Coût d'assurance générale
            //Input   : TauxPrimeCouv, Niemm, StIemm, StuIemm, PrimeAux, FAIm'
            //Output  : Iemm'
            var Iemm = _formuleHelper.CoutAssurance(TauxPrimeCouv, 100000m, u, PrimeAux, calculContext);

            //Formule : Taux de surprime allégée finale
            //Input   : Jw1, St1B
            //Output  : TauxSurprimeAlleg
            var TauxSurprimeAlleg = _formuleHelper.TauxDeSurprimeAllege(calculContext);

            //Formule : Taux de surprime finale
            //Input   : TauxSurprimeNonAlleg, TauxSurprimeAlleg
            //Output  : TauxSurprime
            var TauxSurprime = _formuleHelper.TauxDeSurprime(null, TauxSurprimeAlleg, calculContext);

            //Formule : Surprime d'assurance permanente annuelle
            //Input   : TauxSurprime, Niemm, u, PrimeAux
            //Output  : Jemm'
            var Jemm = _formuleHelper.SurprimePermAn(100000m, TauxSurprime, u, PrimeAux, calculContext);

            //Formule : Surprime d'assurance permanente par couverture
            //Input   : Jemm'
            //Output  : Jemccg
            var Jemccg = _formuleHelper.SurprimePermAnCouv(Jemm, calculContext);

            //Formule : Frais de la couverture
            //Input   : FraisCouvAuxI, FraisCouvAuxSupI, Niemm, EstPremiereCouvI, EstPremiereCouvIndI
            //Output  : FIc
            var FIc = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000m, donneesCouvCourante.EstPremiereCouverture,
                                    donneesCouvs.IndicateurFraisDeBase, calculContext);

            //Formule : Frais de la couverture annuel
            //Input   : FIc, FacteurModal
            //Output  : FIcm
            var FIcm = _formuleHelper.FraisCouvertureMensuel(FIc, donneesCouvCourante.FacteurModal, calculContext);

            //Formule : Frais de la couverture modal
            //Input   : FIc, ST2B
            //Output  : FIcsol
            var FIcsol = _formuleHelper.FraisCouvertureModal(FIc, donneesCouvCourante.ValeurModale, calculContext);

            //Formule : Frais de la couverture principale
            //Input   : FraisCouvAux,Niemm 
            //Output  : FIccg
            var FIccg = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000m, calculContext);

            //Formule : Frais de la couverture modal principale
            //Input   : FIccg, ST2B
            //Output  : FIccgsol
            _formuleHelper.FraisCouverturePrincipaleModal(FIccg, donneesCouvCourante.ValeurModale, calculContext);

            //Formule : Prime permanente annuelle
            //Input   : Iemm', Jemccg, JemmGMGE', FIc
            //Output  : JIPemm'
            _formuleHelper.PrimeAnnuelle(Iemm, Jemccg, null, FIc, calculContext);

            //Formule : Prime permanente annuelle mensuelle
            //Input   : Iemm', Jemccg, JemmGMGE', FacteurModal, Figamma',
            //Output  : JIPemmMens
            _formuleHelper.PrimeMensuelle(Iemm, Jemccg, null, donneesCouvCourante.FacteurModal, FIcm, calculContext);

            //Formule : Prime permanente MODALE             
            //Input   : Jemccg, JemmGMGE, IemmGMGE, Iemm', ST2B, FraisModal
            //Output  : JIPmodale
            var JIPmodale = _formuleHelper.PrimeModale(Iemm, Jemccg, null, donneesCouvCourante.ValeurModale, FIcsol, calculContext);

            //Formule : Prime permanente MODALE EXCEPTION
            //Input   : JIPmod, FacteurFrequence
            //Output  : JmodaleExc
            _formuleHelper.PrimeModaleCumulAnnuelParCouv(JIPmodale, donneesCouvs.FacteurFrequence, calculContext);
        }
    }
}
