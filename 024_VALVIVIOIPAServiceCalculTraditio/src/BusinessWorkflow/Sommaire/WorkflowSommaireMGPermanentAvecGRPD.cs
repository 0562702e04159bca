namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
    using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
    using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

    /// <summary>
    /// Classe pour identifier le workflow sommaire mortalité-permanent avec GRPD
    /// </summary>
    public class WorkflowSommaireMGPermanentAvecGRPD : Workflow
    {
        /// <summary>
        /// Receives the formula helper from the base class; every calculation below is delegated to
        /// it through _formuleHelper, so this workflow only fixes which formulas run, in what order
        /// and with which inputs.
        /// </summary>
        public WorkflowSommaireMGPermanentAvecGRPD(IFormulesHelper formuleHelper)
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
            // One context per call binds the helper to this coverage's insured persons, its
            // tableau and its durations. All later steps share this instance, so what one step
            // writes into the tableau sits next to what the others write. A fresh instance per
            // call keeps coverages from mixing.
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

            //Formule : Taux de prime base Mortalité Générale
            //Output  : TauxPrimeBaseMG
            var TauxPrimeBaseMG = _formuleHelper.TauxDePrimeBaseMG(calculContext);

            //Formule : Taux de prime finale base Mortalité Générale et base Garanties
            //Input   : TauxPrimeBaseMG
            //Output  : TauxPrimeCouvBaseMG
            var TauxPrimeCouvBaseMG = _formuleHelper.TauxDePrimeCouvertureBaseMG(TauxPrimeBaseMG, calculContext);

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
            //Input   : TauxPrimeCouv, Niemm', StIemm', StuIemm', PrimeAux, FAIm'
            //Output  : Iemm'
            var Iemm = _formuleHelper.CoutAssurance(TauxPrimeCouv, 100000m, u, PrimeAux, calculContext);

            //Formule : Coût d'assurance base GMGB 
            //Input   : TauxPrimeCouvBaseMG, Niemm', StIemm', StuIemm', PrimeAux
            //Output  : IemmBaseMG
            var IemmBaseMG = _formuleHelper.CoutAssuranceBaseMG(TauxPrimeCouvBaseMG, 100000m, u, PrimeAux, calculContext);

            //Formule : Taux de surprime allégée finale
            //Input   : Jw1, St1B
            //Output  : TauxSurprimeAlleg
            var TauxSurprimeAlleg = _formuleHelper.TauxDeSurprimeAllege(calculContext);

            //Formule : Taux de surprime allégée finale base GMGB 
            //Input   : Jw1
            //Output  : TauxSurprimeAllegBaseMG
            var TauxSurprimeAllegBaseMG = _formuleHelper.TauxDeSurprimeAllegeBaseMG(calculContext);

            //Formule : Taux de surprime finale
            //Input   : TauxSurprimeNonAlleg, TauxSurprimeAlleg
            //Output  : TauxSurprime  
            var TauxSurprime = _formuleHelper.TauxDeSurprime(null, TauxSurprimeAlleg, calculContext);

            //Formule : Taux de surprime finale base GMGB 
            //Input   : TauxSurprimeNonAllegBaseMG, TauxSurprimeAllegBaseMG
            //Output  : TauxSurprimeBaseMG
            var TauxSurprimeBaseMG = _formuleHelper.TauxDeSurprimeBaseMG(null, TauxSurprimeAllegBaseMG, calculContext);

            //Formule : Surprime d'assurance permanente annuelle
            //Input   : TauxSurprime, Niemm', u, PrimeAux
            //Output  : Jemm'
            var Jemm = _formuleHelper.SurprimePermAn(100000m, TauxSurprime, u, PrimeAux, calculContext);

            //Formule : Surprime d'assurance permanente annuelle base GMGB 
            //Input   : TauxSurprimeBaseMG, Niemm', u, PrimeAux
            //Output  : JemmBaseMG
            var JemmBaseMG = _formuleHelper.SurprimePermAnBaseMG(100000m, TauxSurprimeBaseMG, u, PrimeAux, calculContext);

            //Formule : Surprime d'assurance permanente par couverture
            //Input   : Jemm'
            //Output  : Jemccg
            var Jemccg = _formuleHelper.SurprimePermAnCouv(Jemm, calculContext);

            //Formule : Surprime d'assurance permanente par couverture base GMGB 
            //Input   : JemmBaseMG
            //Output  : JemccgBaseMG
            var JemccgBaseMG = _formuleHelper.SurprimePermAnCouvBaseMG(JemmBaseMG, calculContext);

            //Formule : Frais de la couverture
            //Input   : FraisCouvAuxI, FraisCouvAuxSupI, Niemm', EstPremiereCouvI, EstPremiereCouvIndI    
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
            var JIPemm = _formuleHelper.PrimeAnnuelle(Iemm, Jemccg, null, FIc, calculContext);

            //Formule : Prime permanente annuelle mensuelle
            //Input   : Iemm', Jemccg, JemmGMGE', FacteurModal, Figamma', 
            //Output  : JIPemmMens
            var JIPemmMens = _formuleHelper.PrimeMensuelle(Iemm, Jemccg, null, donneesCouvCourante.FacteurModal, FIcm, calculContext);

            //Formule : Prime permanente annuelle base GMGB
            //Input   : IemmBaseMG, JemccgBaseMG, FIc
            //Output  : JIPemmBaseMG
            var JIPemmBaseMG = _formuleHelper.PrimeAnnuelleBaseMG(IemmBaseMG, JemccgBaseMG, FIc, calculContext);

            //Formule : Prime permanente annuelle mensuelle
            //Input   : IemmBaseMG, JemccgBaseMG, FacteurModal, Figamma',Figamma + Figamma' ou Figamma + Figamma' ou Figamma
            //Output  : JIPemmMensBaseMG
            var JIPemmMensBaseMG = _formuleHelper.PrimeMensuelleBaseMG(IemmBaseMG, JemccgBaseMG, donneesCouvCourante.FacteurModal, FIcm, calculContext);

            //Formule : Prime permanente annuelle GRPD
            //Input   : JIPemm, JIPemmBaseMG, JemmGRPD, StGRPD, IemmGRPD 
            //Output  : JIPemmGRPD 
            _formuleHelper.PrimeAnnuelleGRPD(JIPemm, JIPemmBaseMG, null, calculContext);

            //Formule : Prime permanente mensuel GRPD
            //Input   : JIPemmMens, JIPemmMensBaseMG, JemmGRPD, StGRPD, IemmGRPD 
            //Output  : JIPemmMensGRPD     
            _formuleHelper.PrimeMensuelleGRPD(JIPemmMens, JIPemmMensBaseMG, null, calculContext);

            //Formule : Prime permanente MODALE             
            //Input   : Jemccg, JemmGRPD, IemmGRPD, Iemm', ST2B, FraisModal    
            //Output  : JIPmodale
            var JIPmodale = _formuleHelper.PrimeModale(Iemm, Jemccg, null, donneesCouvCourante.ValeurModale, FIcsol, calculContext);

            //Formule : Prime permanente MODALE EXCEPTION
            //Input   : JIPmod, FacteurFrequence    
            //Output  : JmodaleExc
            _formuleHelper.PrimeModaleCumulAnnuelParCouv(JIPmodale, donneesCouvs.FacteurFrequence, calculContext);
        }
    }
}
