/*
 * Builds the set of coverages for one policy from an XML request and runs their calculations
 * against one shared DonneesCouvs object. Charger stores the XML and resolves the product
 * platform, which keys every later factory lookup. It then reads policy-wide data and creates one
 * coverage per metadata entry, in SequenceCalcul order. CalculerSommaire and CalculerProjections
 * follow the same pattern: initialise every coverage, run the shared post-initialisation,
 * calculate every coverage, run a post step, then compute global flows and per-insured premium
 * totals into DonneesCouvs.TableauColonne. Coverages are calculated in list order on shared data,
 * so a later coverage can read columns produced by an earlier one. Charger must run before any
 * calculation.
 */
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Globale;
    using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Infrastructure;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale;
    using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

    #endregion


    public class Couvertures : ICouvertures
    {
        #region  Champs

        /// <summary>
        /// Component resolver, keyed by product platform and optionally by family, product code,
        /// version or a workflow name; created once in the constructor and used by every step.
        /// </summary>
        protected readonly CalculFactory _factory;

        #endregion

        #region  Propriétés

        /// <summary>
        /// Shared state handed to every coverage and workflow; coverages and global workflows read
        /// and append columns here, so its contents depend on the order of calls.
        /// </summary>
        public IDonneesCouvertures DonneesCouvs { get; set; }

        #endregion

        #region  Constructeurs & Destructeur

        /// <summary>
        /// Starts with empty lists and an empty table so later steps can add to them without null
        /// checks; the platform and policy fields stay unset until Charger runs.
        /// </summary>
        public Couvertures()
        {
            // Initialisation
            DonneesCouvs = new DonneesCouvertures
                           {
                               TableauColonne = new VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau(),
                               ListeCouvertures = new List<ICouverture>(),                               
                               ListeIdAssures = new List<string>()
                           };


            _factory = new CalculFactory();
        }

        #endregion

        #region  Méthodes publiques

        public void Charger(string xml111)
        {
            // Kept so each coverage can read the XML again in InitialiserInfosCouverture.
            DonneesCouvs.Xml111 = xml111;

            // On détermine la plateforme de produit          
            IExtracteurPolicy extracteurPolicy = _factory.Resolve<IExtracteurPolicy>();
            IDonneesPolicyBase baseDonnees = new DonneesPolicyBase();
            // The platform is extracted first because the policy extractor, the coverage extractor
            // and every coverage type are resolved by this value.
            baseDonnees = extracteurPolicy.ExtrairePlateFormeProduit(xml111);
            DonneesCouvs.PlateformeProduit = baseDonnees.PlateformeProduit;

            // Initialisation des propriétés des données de la couverture primaire (attention ces champs sont copiés sur la couverture)
            this.InitialiseCouvertures();

            // Etendu de couverture
            IList<IMetaDonneesCouvertureBE> metadonneCouv = _factory.Resolve<IExtracteur>(DonneesCouvs.PlateformeProduit).ObtenirMetaDonneesCouvertures(xml111);

            // initialisation des couvertures suivantes
            metadonneCouv = this.TrierMetaDonnees(metadonneCouv);
            // Read after InitialiseCouvertures, which fills SituationFamiliale; the same value is
            // then set on every coverage.
            int rabaisCouple = this.ObtenirRabaisCouple();
            // True only for the first coverage in sorted order and false for all later ones.
            bool premiereCouverture = true;
            foreach (IMetaDonneesCouvertureBE metadonnee in metadonneCouv)
            {
                // The coverage just added is the one Last() returns on the next statement, so it
                // receives the couple discount.
                DonneesCouvs.ListeCouvertures.Add(this.InitialiseCouverture(metadonnee, premiereCouverture));
                premiereCouverture = false;
                
                // On applique le rabais couple
                DonneesCouvs.ListeCouvertures.Last().DonneesCouvCourante.RabaisCouple = rabaisCouple;
            }
            // True when at least one coverage sets IndicateurRMCPotentiel; the same test is run
            // again after the calculations in CalculerSommaire and CalculerProjections.
            DonneesCouvs.RabaisPresentSurIllustration = DonneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.IndicateurRMCPotentiel);
        }

        /// <summary>
        /// Maps SituationFamiliale to the couple discount value: 1 or 4 gives 0, 2 or 3 gives 1,
        /// any other value gives -1.
        /// </summary>
        private int ObtenirRabaisCouple()
        {
            int rabaisCouple = -1;
            switch (DonneesCouvs.SituationFamiliale)
            {
                case 1:
                case 4:
                    rabaisCouple = 0;
                    break;
                case 2:
                case 3:
                    rabaisCouple = 1;
                    break;
            }

            return rabaisCouple;
        }

        /// <summary>
        /// Lets the platform's policy extractor fill DonneesCouvs through this object, then derives
        /// the frequency fields from FrequencePrime. A value of -1 stops the load with an
        /// ArgumentNullException.
        /// </summary>
        private void InitialiseCouvertures()
                {
                  
            IExtracteurPolicy extracteurPolicy = _factory.Resolve<IExtracteurPolicy>(DonneesCouvs.PlateformeProduit);

            extracteurPolicy.ExtraireInfos(this);

            if (DonneesCouvs.FrequencePrime == -1)
            {
                throw new ArgumentNullException(
                    "Fréquence paiement absent : « /TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc ».");
            }
            // FrequencePrime 1 gives FacteurFrequence 1 and NombreMois 12; any other value except
            // -1 gives FacteurFrequence 12 and NombreMois 1.
            if (DonneesCouvs.FrequencePrime == 1)
            {
                DonneesCouvs.FacteurFrequence = 1;
                DonneesCouvs.NombreMois = 12;
            }
            else
            {
                DonneesCouvs.FacteurFrequence = 12;
                DonneesCouvs.NombreMois = 1;
            }          
        }
          
        /// <summary>
        /// Initialisations infos généraux sur l'ensemble des couvertures
        /// </summary>      
        /// <param name="premiereCouverture"></param>
        /// <param name="metaDonnesCouv"></param>
        private ICouverture InitialiseCouverture(IMetaDonneesCouvertureBE metaDonnesCouv, bool premiereCouverture)
        {
            // The concrete coverage type depends on platform, protection family, product code and
            // product version.
            ICouverture couv = this.ObtenirCouverture(metaDonnesCouv);

            // Fournit les données pour l'initialisation des données courantes
            couv.InitialiserInfosCouverture(DonneesCouvs.Xml111,
                                     DonneesCouvs.PlateformeProduit,
                                     metaDonnesCouv.FamilleProtection,
                                     metaDonnesCouv.IDCouverture,
                                     metaDonnesCouv.CodeProduit,
                                     metaDonnesCouv.CodeVersionProduit,
                                     premiereCouverture);

            return couv;
        }
        /// <summary>
        /// Trier les méta-données des couvertures en fonction de la séquence de calcul de cahaque couverture
        /// </summary>
        /// <param name="listeMetaDonneesCouv"></param>
        public List<IMetaDonneesCouvertureBE> TrierMetaDonnees(IEnumerable<IMetaDonneesCouvertureBE> listeMetaDonneesCouv)
        {
            // OrderBy is a stable sort, so entries with equal SequenceCalcul keep the order in
            // which the extractor returned them.
            return listeMetaDonneesCouv.OrderBy(x => x.SequenceCalcul).ToList();
        }

        /// <summary>
        /// Renvoi le bon type de couverture en fonction de la couverture courante
        /// </summary>        
        public ICouverture ObtenirCouverture(IMetaDonneesCouvertureBE metaDonneesCouv)
        {            
            // Resolve is used, not TryResolve, so every combination found in the XML needs a
            // registered coverage type.
            return _factory.Resolve<ICouverture>(DonneesCouvs.PlateformeProduit, metaDonneesCouv.FamilleProtection, metaDonneesCouv.CodeProduit, metaDonneesCouv.CodeVersionProduit);
        }

        /// <summary>
        /// Calculer les totaux de la couverture
        /// </summary>
        public void CalculerSommaire()
        {
            // Calculer les couvertures
            foreach (ICouverture couverture in DonneesCouvs.ListeCouvertures)
            {
                // Every coverage is initialised before InitialisationPostCouverture, which reads
                // FinProjection, fees and insureds from the coverages.
                couverture.InitialiserSommaire(DonneesCouvs);
            }

            // Shared setup must sit between the two loops: it needs initialised coverages and must
            // finish before any coverage calculates.
            this.InitialisationPostCouverture();

            // Coverages calculate in SequenceCalcul order, so a coverage that copies columns from
            // a parent needs the parent sorted earlier.
            foreach (ICouverture couverture in DonneesCouvs.ListeCouvertures)
            {
                couverture.CalculerSommaire(DonneesCouvs);
            }

            // The explicit Couverture type in the foreach casts each element, so every coverage in
            // the list must derive from Couverture or an InvalidCastException is thrown.
            foreach (Couverture couverture in DonneesCouvs.ListeCouvertures)
            {
                // Etape post calcul spécifique au produit
                couverture.EtapePostSommaireCalcul(DonneesCouvs);
            }

            // Détermine si une couverture a du rabais RMC
            DonneesCouvs.RabaisPresentSurIllustration = DonneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.IndicateurRMCPotentiel);

            // Per-insured premium totals and the summary-level global workflow come last, after
            // all coverages are calculated.
            this.CalculerFluxGlobalSommaire();
        }

        /// <summary>
        /// For platform 1037400001 this is the largest FinProjection among coverages whose
        /// ExclusionExoInv is false: for example 20 and 35 with an excluded 40 gives 35. Any other
        /// platform uses the first coverage's FinProjection. With no qualifying coverage, Max or
        /// First throws InvalidOperationException.
        /// </summary>
        private int ObtenirFinProjectionIllustration()
        {
            int finProjectionIllustration;

            //TFSI 5190
            // Pour exoinvalidité Temporaire, la durée max sert pour l'illustré prestations
            // et il ne faut pas tenir compte des couverture en exo inval simple pour la projection illustré           
            if (DonneesCouvs.PlateformeProduit == 1037400001)
            {
                finProjectionIllustration = DonneesCouvs.ListeCouvertures
                    .Where(x => x.DonneesCouvCourante.ExclusionExoInv == false)
                    .Max(x => x.DonneesCouvCourante.FinProjection);
            }
            else
            {
                finProjectionIllustration = DonneesCouvs.ListeCouvertures.First().DonneesCouvCourante.FinProjection;
            }

            return finProjectionIllustration;
        }

        /// <summary>
        /// Mettre à jour RabaisFraisPresentSurIllustration
        /// </summary>
        private void MettreAJourRabaisFraisPresentSurIllustration()
        {            
            // True when any coverage's FraisPolicePrincipal differs from its base fee (first
            // coverage) or its supplementary fee (other coverages), and the platform is not
            // 1037400004. For example, a principal fee of 150 against a base fee of 120 leaves 30,
            // which sets the flag.
            DonneesCouvs.RabaisFraisPresentSurIllustration =
                        DonneesCouvs.ListeCouvertures.Any(
                                    c =>
                                    (c.DonneesCouvCourante.FraisPolicePrincipal -
                                     (c.DonneesCouvCourante.EstPremiereCouverture
                                      ? c.DonneesCouvCourante.FraisPoliceBase
                                      : c.DonneesCouvCourante.FraisPoliceSupplementaire)) != 0) &&
                                     DonneesCouvs.PlateformeProduit != 1037400004;
        }

        /// <summary>
        /// Shared setup run by both CalculerSommaire and CalculerProjections between the
        /// initialisation and calculation loops.
        /// </summary>
        private void InitialisationPostCouverture()
        {
            DonneesCouvs.FinProjectionIllustration = this.ObtenirFinProjectionIllustration();

            this.MettreAJourRabaisFraisPresentSurIllustration();
            
            // Platform 1037400003 gets one rate per projection year 1..FinProjectionIllustration,
            // converted from a percentage: 3.5 becomes 0.035 in each entry.
            if (DonneesCouvs.PlateformeProduit == 1037400003)
            {
                // Définir tableau des taux d'intérêts sur capitalisation
                for (int i = 1; i <= DonneesCouvs.FinProjectionIllustration; i++)
                {
                    DonneesCouvs.TauxInteretSurCapitalisation.Add(DonneesCouvs.TauxInteretCapitalisation / 100);
                }

            }

            // Adds one entry per scenario to each list; CalculerFluxGlobal runs scenarios 1 to 4.
            const int dureeEclips = 4;
            for (int i = 1; i <= dureeEclips; i++)
            {
                DonneesCouvs.DureeEclipse.Add(0);
                DonneesCouvs.IgnorerEclipse.Add(0);
            }
            // Iteration is set back to 1 on each calculation run.
            DonneesCouvs.Iteration = 1;
            // When CodePaiementAbrege is 2, DureeEclipseSpecifie is set. TypePaiementAbrege 2
            // gives DureePaiementAbrege minus the age of the first coverage's first insured (65
            // and 40 give 25). Any other type copies DureePaiementAbrege as given.
            if (DonneesCouvs.CodePaiementAbrege == 2)
            {
                // Primes limitées
                if (DonneesCouvs.TypePaiementAbrege == 2)
                {
                    // Nombre d'années de paiement
                    DonneesCouvs.DureeEclipseSpecifie = DonneesCouvs.DureePaiementAbrege -
                                                        DonneesCouvs.ListeCouvertures.First()
                                                                    .DonneesCouvCourante.Assures.First()
                                                                    .Age;

                }
                else
                {
                    // Age limite de paiement
                    DonneesCouvs.DureeEclipseSpecifie = DonneesCouvs.DureePaiementAbrege;
                }
            }
        }
        /// <summary>
        /// Calculer des données pour la projection
        /// </summary>
        public void CalculerProjections()
        {
            // Calculer les couvertures

            foreach (var couverture in DonneesCouvs.ListeCouvertures)
            {
                // All coverages are initialised before the shared setup reads their FinProjection
                // and fees.
                couverture.InitialiserProjections(DonneesCouvs);
            }

            // Same shared setup as the summary path, placed between initialisation and
            // calculation.
            this.InitialisationPostCouverture();

            foreach (var couverture in DonneesCouvs.ListeCouvertures)
            {
                // Coverages calculate in list order, so columns copied from a parent coverage
                // exist before an option reads them.
                couverture.CalculerProjections(DonneesCouvs);
            }

            // Étape post calcul de la couverture
            foreach (var couverture in DonneesCouvs.ListeCouvertures)
            {
                ((Couverture)couverture).EtapePostProjectionsCalcul();
            }


            // Détermine si une couverture a du rabais RMC
            DonneesCouvs.RabaisPresentSurIllustration = DonneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.IndicateurRMCPotentiel);


            // Calculer flux globale
            this.CalculerFluxGlobal();

            // Récalculer PrimeTotal selon le flux global
            // Optimisation - Balayer les couvertures 
            foreach (var couverture in DonneesCouvs.ListeCouvertures)
            {
                // Run after CalculerFluxGlobal so the per-insured totals use the coverage premium
                // columns left by the global flows.
                this.CalculPrimeTotalAssurees(couverture);
            }
        }

        /// <summary>
        /// Calculer flux global pour toutes les couvertures
        /// </summary>
        public void CalculerFluxGlobal()
        {

            // The Globale workflow is mandatory (Resolve) and writes into the shared table before
            // any scenario or tax workflow runs.
            _factory.Resolve<IWorkflow>(DonneesCouvs.PlateformeProduit, "Globale")
                .CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);

            ////TFS 9470 - Optimisation performance_Partiel 2
            ////Calculer les scénarios des produits des participants
            DureePaiementAbrege[] dureesPaiement = this.CalculerDureePaiementAbrege();

            // The abridged-payment durations are passed on; the array is null when the platform
            // has no duration component or CodePaiementAbrege is 0.
            this.CalculerScenariosProduitsParticipant(dureesPaiement);

            // Flux global scénario
            IWorkflow globaleScenario = _factory.TryResolve<IWorkflow>(DonneesCouvs.PlateformeProduit, "GlobaleScenario");
            // The scenario workflow is optional. Each pass sets ScenarioEnCours for the workflow
            // to read; scenarios 3 and 4 are skipped when CodePaiementAbrege is 0, so only 1 and 2
            // run.
            if (globaleScenario != null)
            {
                const int maxNbTableauScenario = 4;
                for (int i = 1; i <= maxNbTableauScenario; i++)
                {
                    if (i > 2 && DonneesCouvs.CodePaiementAbrege == 0)
                    {
                        continue;
                    }
                    DonneesCouvs.ScenarioEnCours = i;
                    globaleScenario.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
                }
            }

            // TFS 7051 Fiscalité - Vie - 3438_Correction_Vie_-_Fiscalité_-_tFS6028
            // Fiscalité global vie
            IWorkflow fiscalite = _factory.TryResolve<IWorkflow>(DonneesCouvs.PlateformeProduit, "FiscaliteGlobal");
            // Platform 1037400001 gets one tax pass over the whole table.
            if (fiscalite != null && DonneesCouvs.PlateformeProduit == 1037400001)
            {
                fiscalite.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
            }

            // Fiscalité par scénario
            if (fiscalite != null && DonneesCouvs.PlateformeProduit == 1037400003)
            {
                // Platform 1037400003 gets one tax pass per scenario, following the same skip rule
                // as the scenario workflow.
                const int maxNbTableauScenario = 4;
                for (int i = 1; i <= maxNbTableauScenario; i++)
                {
                    if (i > 2 && DonneesCouvs.CodePaiementAbrege == 0)
                    {
                        continue;
                    }
                    DonneesCouvs.ScenarioEnCours = i;
                    fiscalite.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
                }
            }
        }

        /// <summary>
        /// TFS 9470 - Optimisation performance_Partiel 2
        /// </summary>
        public virtual DureePaiementAbrege[] CalculerDureePaiementAbrege()
        {
            // Indexed by scenario minus one; only indices 2 and 3 (scenarios 3 and 4) are filled,
            // while 0 and 1 stay null.
            DureePaiementAbrege[] dureePaiementAbreges = null;

            IDureePaimentAbrege paimentAbrege = _factory.TryResolve<IDureePaimentAbrege>(DonneesCouvs.PlateformeProduit);
            if (paimentAbrege != null && DonneesCouvs.CodePaiementAbrege != 0)
            {
                dureePaiementAbreges = new DureePaiementAbrege[4];
                // ScenarioEnCours is set before each call because ObtenirDuree reads the scenario
                // from DonneesCouvs; it is left at 4 afterwards.
                DonneesCouvs.ScenarioEnCours = 3;
                dureePaiementAbreges[2] = paimentAbrege.ObtenirDuree(DonneesCouvs.TableauColonne, null, DonneesCouvs);
                DonneesCouvs.ScenarioEnCours = 4;
                dureePaiementAbreges[3] = paimentAbrege.ObtenirDuree(DonneesCouvs.TableauColonne, null, DonneesCouvs);
            }

            return dureePaiementAbreges;
        }

        public void CalculerScenariosProduitsParticipant(DureePaiementAbrege[] dureesPaiement)
        {
            // Optional per platform; without a registered component no participant scenarios are
            // calculated.
            IScenarioProduitsVieParticipant scenarioProduitsVie =
                _factory.TryResolve<IScenarioProduitsVieParticipant>(DonneesCouvs.PlateformeProduit);

            if (scenarioProduitsVie != null)
            {
                scenarioProduitsVie.Calculer(DonneesCouvs.TableauColonne, DonneesCouvs, dureesPaiement);
            }

        }

        /// <summary>
        /// Calculer les commissions de la couverture
        /// </summary>
        public void CalculerCommission()
        {
            // Every coverage is initialised before any calculates its commission.
            foreach (var couverture in DonneesCouvs.ListeCouvertures)
            {
                couverture.InitialiserCommission(DonneesCouvs);
            }

            // Each coverage is expected to leave a CommissionTotaleCouverture column, which
            // CalculerTotauxCommission reads next.
            foreach (var couverture in DonneesCouvs.ListeCouvertures)
            {
                couverture.CalculerCommission(DonneesCouvs);
            }
            // Calculer les totaux des couvertures
            this.CalculerTotauxCommission();
        }

        /// <summary>
        /// Calculer flux global pour toutes les couvertures lors du sommaire
        /// </summary>
        public void CalculerFluxGlobalSommaire()
        {
            // Récalculer PrimeTotal seon le flux globale
            foreach (var couverture in DonneesCouvs.ListeCouvertures)
            {
                // Per-insured totals are built before the GlobalSommaire workflow runs on the
                // shared table.
                this.CalculPrimeTotalAssurees(couverture);
            }

            // Mandatory for the platform: Resolve, not TryResolve, is used.
            _factory.Resolve<IWorkflow>(DonneesCouvs.PlateformeProduit, "GlobalSommaire")
                .CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
        }

        /// <summary>
        /// Calculer Totaux commission
        /// </summary>
        public void CalculerTotauxCommission()
        {
            // Adds up the value at index 1, read through GestionListeValeur.ObtenirElement, of
            // each coverage's CommissionTotaleCouverture column.
            decimal total = 0;
            IColonne colonne;

            foreach (var couverture in DonneesCouvs.ListeCouvertures)
            {
                total += GestionListeValeur.ObtenirElement(
                    couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(
                        c => c.Id == "CommissionTotaleCouverture"), 1);
            }

            // The sum is stored as a new single-element CommissionTotale column in the shared
            // table.
            colonne = new Colonne { Id = "CommissionTotale" };
            colonne.Elements.Add(total);
            DonneesCouvs.TableauColonne.ColonneElements.Add(colonne);
        }

        /// <summary>
        ///     Calcule les totaux : PrimeTotalAss, PrimeAnnuelleTotalAss et PrimeModaleTotalAss pour une couverture
        /// </summary>
        /// <param name="couverture">couverture pour laquelle on doit calculer le totales</param>
        private void CalculPrimeTotalAssurees(ICouverture couverture)
        {
            // Only coverages with TypeDeCouverture 1 add to the totals; they are credited to their
            // first insured, using the value at index 1 of PrimeMensuelle and PrimeAnnuelle.
            if (couverture.DonneesCouvCourante.TypeDeCouverture == 1)
            {
                // Assuré associé à la couverture courante
                string idAssure = couverture.DonneesCouvCourante.Assures.First().IDInsured;

                // Prime modale total
                decimal primeModaleTotal = GestionListeValeur.ObtenirElement(couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(x => x.Id == "PrimeMensuelle"), 1);


                // Prime annuel total
                decimal primeAnnuelTotal = GestionListeValeur.ObtenirElement(couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(x => x.Id == "PrimeAnnuelle"), 1);

                // Est-ce qu'on a déjà une entrée pour cet assuré ?
                if (DonneesCouvs.ListeIdAssures.Contains(idAssure))
                {
                    // Obtenir l'indice pour l'assuré courant
                    int indices = DonneesCouvs.ListeIdAssures.FindIndex(c => c == idAssure);
                    
                    // Prime modale
                    IColonne colonne = (from c in DonneesCouvs.TableauColonne.ColonneElements
                                        where c.Id == "PrimeModaleTotaleAss"
                                        select c).ToList()[indices];

                    // Rule: ListeIdAssures and the PrimeModaleTotaleAss and PrimeAnnuelleTotaleAss
                    // columns are added in the same order, so the insured's position selects its
                    // own columns. With insureds A then B, B's totals are the second column of
                    // each Id.
                    colonne.Elements[0] += primeModaleTotal;

                    // Prime annuelle
                    colonne = (from c in DonneesCouvs.TableauColonne.ColonneElements
                               where c.Id == "PrimeAnnuelleTotaleAss"
                               select c).ToList()[indices];

                    colonne.Elements[0] += primeAnnuelTotal;
                }
                else
                {
                    // The ID is added along with its two columns so list positions stay aligned
                    // with column order.
                    DonneesCouvs.ListeIdAssures.Add(idAssure);

                    // Ajouter la prime modale
                    IColonne colonne = new Colonne { Id = "PrimeModaleTotaleAss", IAss = idAssure };
                    colonne.Elements.Add(primeModaleTotal);
                    DonneesCouvs.TableauColonne.ColonneElements.Add(colonne);

                    // Ajouter la prime annuelle
                    colonne = new Colonne { Id = "PrimeAnnuelleTotaleAss", IAss = idAssure };
                    colonne.Elements.Add(primeAnnuelTotal);
                    DonneesCouvs.TableauColonne.ColonneElements.Add(colonne);
                }
            }
        }

        #endregion

       
    }
}
