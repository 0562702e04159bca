/*
 * Calculates one insurance coverage in three modes (summary, projections and commission after
 * sale), keeping all of that coverage's state in DonneesCouvCourante. InitialiserInfosCouverture
 * must run first: it sets the platform, family, product and version keys that every CalculFactory
 * lookup uses, and it has an extractor fill the coverage and its insured from XML. Each mode then
 * calls its Initialiser method, which reads the product's first database row, derives durations
 * and modal values, and calls AssignerTaux to load rate vectors per insured and per coverage. The
 * matching Calculer method then resolves a workflow and calls CalculerTableau to fill
 * TableauColonne. Several steps read or write flags across every coverage in
 * donneesCouvs.ListeCouvertures, so results depend on the order in which coverages are
 * initialised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow
{
    /// <summary>
    /// Every component this class uses is resolved through _factory, keyed by the coverage's
    /// platform, protection family, product code and version, so each product can supply its own
    /// rate tables and workflows.
    /// </summary>
    public class Couverture : ICouverture
    {
        #region Variables de classe

        /// <summary>
        /// Each Initialiser method resolves this again for the current product keys, then uses it
        /// only to fetch the product's database row.
        /// </summary>
        private IDonneesBdCalcul _donneesBDCalcul;
        /// <summary>
        /// Created in the constructor and used for every Resolve and TryResolve call; Resolve
        /// results are used without a null check, while TryResolve results are checked for null.
        /// </summary>
        protected CalculFactory _factory;

        /// <summary>
        /// Expiration type codes as read from CO_TYP_EXPIR. Code "0" forces the expiry value to
        /// 100; codes "B" and "0" make projection ends count in years from the insured's age; other
        /// codes use the stored value directly.
        /// </summary>
        const string CodeTypeExpirationCouvPasFin = "0";
        const string CodeTypeExpirationFinAnneePredetermine = "A";
        const string CodeTypeExpirationFinAgePredetermine = "B";

        /// <summary>
        /// Liberation type codes as read from CO_TYP_LIBRT. Code "0" makes the liberation value
        /// min(100, expiry value); codes "B" and "0" choose the age-based premium-end formula, and
        /// any other code takes the minimum of the liberation value and the years left to expiry.
        /// </summary>
        const string CodeTypeLiberationPrimeTermineJamais = "0";
        public const string CodeTypeLiberationFinAnneePredetermine = "A";
        const string CodeTypeLiberationFinAgePredetermine = "B";

        /// <summary>
        /// Compared as a string with donneesCouvs.DureeGarantieOptionSupplement; when it matches,
        /// the first coverage sets the supplementary guarantee duration to 9.
        /// </summary>
        const string DureeGarantieOptionSupplement10Ans = "10";
        #endregion

        #region proprietes
        /// <summary>
        /// Created with empty lists in the constructor, filled by the XML extractor, then by the
        /// Initialiser methods and AssignerTaux, and finally read and written by the workflows
        /// through CalculerTableau.
        /// </summary>
        public IDonneesCouverture DonneesCouvCourante { get; set; }

        /// <summary>
        /// The backing field for IndicateurRegle120Pct, which is resolved only on first read and
        /// without product keys; a value assigned through the setter beforehand is used instead of
        /// resolving one.
        /// </summary>
        IIndicateurRegle120Pct _IndicateurRegle120Pct;
        public IIndicateurRegle120Pct IndicateurRegle120Pct
        {
            get
            {
                if (_IndicateurRegle120Pct == null)
                {
                    _IndicateurRegle120Pct = _factory.Resolve<IIndicateurRegle120Pct>();
                }
                return _IndicateurRegle120Pct;
            }
            set { _IndicateurRegle120Pct = value; }
        }

        #endregion

        #region Methodes PRIVEES

        /// <summary>
        /// Applies only to the first coverage on the VieParticipante platform, and only to insured
        /// under 18. With insured aged 12 and 40, only the 12-year-old is changed. It runs after
        /// XML extraction, so it replaces the status the extractor set.
        /// </summary>
        private void TraiterStatutFumeurVieParticipante(int plateformeProduit)
        {
                if (DonneesCouvCourante.EstPremiereCouverture && plateformeProduit == (int)Enumere.Plateforme.VieParticipante)
                {
                    foreach (IAssure assure in DonneesCouvCourante.Assures.Where(assure => assure.Age < 18))
                    {
                        assure.StatutFumeur = (int)Enumere.StatutFumeur.NonFumeurSuperieur; //Dans VieParticipante, le Non Fumeur Supérieur est toujours à 1
                    }
                }
        }

        /// <summary>Méthode permettant d'appeler le composant pour obtenir le taux de prime d'un assuré ainsi que son taux RMC respectif.
        /// </summary>
        /// <param name="donneesCouvs">Données sur la couverture courant incluant les infos de la soumission.</param>
        /// <param name="assure">Assuré pour lequel on recherche l'information.</param>
        /// <returns>Retourne un type de données avec d'une part la liste du taux de prime avec RMC et d'autre part la liste de taux sans RMC (si existe)</returns>
        protected IRetourTauxRMC ObtenirTauxAvecRMC<ITauxPrimeAssure>(IDonneesCouvertures donneesCouvs, IAssure assure)
            where ITauxPrimeAssure : class, ITauxDePrimeAssure
        {
            // ITauxPrimeAssure is the type parameter, so each caller picks which rate component
            // gets resolved; the platform comes from donneesCouvs, while family, product and
            // version come from the current coverage.
            ITauxPrimeAssure objTauxPrimeAssure = _factory.Resolve<ITauxPrimeAssure>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);
                
            // The result carries three things that AssignerTaux reads separately: the rates with
            // the discount, the rates without it, and the verified potential RMC flag.
            IRetourTauxRMC retour = objTauxPrimeAssure.ObtenirTaux(donneesCouvs.PlateformeProduit, donneesCouvs, DonneesCouvCourante, assure);

            return retour;
        }

        protected IEnumerable<decimal> ObtenirTauxPrime<ITauxPrimeAssure>(IDonneesCouvertures donneesCouvs, IAssure assure)
            where ITauxPrimeAssure : class, ITauxDePrimeAssure
        {
            // Keeps only the rate list and drops the no-discount rates and the RMC flag, for
            // callers that need one vector only.
            return ObtenirTauxAvecRMC<ITauxPrimeAssure>(donneesCouvs, assure).Taux;
        }
        /// <summary>
        /// This and the following single-vector helpers all work the same way: they resolve a
        /// product-specific component from the same four keys and return its vector unchanged for
        /// AssignerTaux to append.
        /// </summary>
        protected IEnumerable<decimal> ObtenirTauxAjustementDePrimeAssure(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            return _factory.Resolve<ITauxAjustementDePrimeAssure>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirTaux(donneesCouvs.PlateformeProduit, donneesCouvs, DonneesCouvCourante, assure).Taux;
        }

        protected IEnumerable<decimal> ObtenirTauxAjustementDePrimeAssureSansRabais(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            return _factory.Resolve<ITauxAjustementDePrimeAssureSansRabais>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirTaux(donneesCouvs.PlateformeProduit, donneesCouvs, DonneesCouvCourante, assure).Taux;
        }

        /// <summary>
        /// Unlike the premium lookups, the surcharge component receives the current coverage and
        /// the insured, but not the submission data.
        /// </summary>
        protected IEnumerable<decimal> ObtenirTauxSurprime<ITauxSurprimeAssure>(IDonneesCouvertures donneesCouvs, IAssure assure) 
            where ITauxSurprimeAssure : class, ITauxDeSurprimeAllegeAssure
        {
            return _factory.Resolve<ITauxSurprimeAssure>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirTaux(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure);
        }

        protected List<decimal> ObtenirTauxQXAssure(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            return _factory.Resolve<ITauxQXAssure>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirValeurTaux(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure);
        }

        protected IEnumerable<decimal> ObtenirTauxDePrimeUniqueNetteAssure(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            return _factory.Resolve<ITauxDePrimeUniqueNetteAssure>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirValeurTaux(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure);
        }

        protected IEnumerable<decimal> ObtenirTauxDeValeurRachatAssure(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            return _factory.Resolve<ITauxDeValeurRachatAssure>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirValeurTaux(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure);
        }

        /// <summary>
        /// Returns a decimal; AssignerTaux turns it into an int with Convert.ToInt32, which rounds
        /// to the nearest value and sends halves to the even one (62.5 becomes 62, 63.5 becomes
        /// 64).
        /// </summary>
        protected decimal ObtenirTauxFraisPoliceBase(IDonneesCouvertures donneesCouvs)
        {
            return _factory.Resolve<ITauxFraisPolice>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirTauxBase(donneesCouvs.PlateformeProduit, DonneesCouvCourante);
        }

        protected decimal ObtenirTauxFraisPoliceSupplementaire(IDonneesCouvertures donneesCouvs)
        {
            return _factory.Resolve<ITauxFraisPolice>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirTauxSupplementaire(donneesCouvs.PlateformeProduit, DonneesCouvCourante);
        }

        protected IEnumerable<decimal> ObtenirTauxCommission(IAssure assure, IDonneesCouvertures donneesCouvs)
        {
            return _factory.Resolve<ITauxDeCommission>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ObtenirCommission(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure, donneesCouvs.TypeCommission);
        }

        /// <summary>
        /// Builds four lists: [0] holds the DVR rates, [1] the DIVPE rates, and [2] and [3] are
        /// separate element copies of [0] and [1]. Changing one copy later does not affect its
        /// source list.
        /// </summary>
        protected List<List<decimal>> ObtenirTauxDividende(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            List<List<decimal>> listResult = new List<List<decimal>> { new List<decimal>(), new List<decimal>(), new List<decimal>(), new List<decimal>() };

            // Resolved once and queried twice, with only the rate code differing between the two
            // calls.
            ITauxDividende objTauxDividende = _factory.Resolve<ITauxDividende>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);
            listResult[0].AddRange(objTauxDividende.ObtenirTaux(donneesCouvs.PlateformeProduit, donneesCouvs, DonneesCouvCourante, assure, "DVR"));
            listResult[1].AddRange(objTauxDividende.ObtenirTaux(donneesCouvs.PlateformeProduit, donneesCouvs, DonneesCouvCourante, assure, "DIVPE"));
            listResult[2].AddRange(listResult[0]);
            listResult[3].AddRange(listResult[1]);
            return listResult;
        }

        protected List<decimal> ObtenirTauxDeValeurRachatBAL(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            // The BAL, T1 and premium-refund components take a fifth resolve key, the
            // participation option as a string, so each option can map to a different
            // implementation.
            return _factory.Resolve<ITauxDeValeurRachatBAL>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, donneesCouvs.OptionParticipation.ToString()).ObtenirValeurs(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure);
        }

        protected List<List<decimal>> ObtenirTauxDividendeBAL(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            // Same four-list layout as ObtenirTauxDividende, using the DVP and DIBLP codes: [2]
            // and [3] are copies of [0] and [1].
            List<List<decimal>> listRetourTaux = new List<List<decimal>> { new List<decimal>(), new List<decimal>(), new List<decimal>(), new List<decimal>() };
            ITauxDividendeBAL objTauxDividendeBAL = _factory.Resolve<ITauxDividendeBAL>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, donneesCouvs.OptionParticipation.ToString());
            listRetourTaux[0].AddRange(objTauxDividendeBAL.ObtenirValeursTaux(donneesCouvs.PlateformeProduit, donneesCouvs, DonneesCouvCourante, assure, "DVP"));
            listRetourTaux[1].AddRange(objTauxDividendeBAL.ObtenirValeursTaux(donneesCouvs.PlateformeProduit, donneesCouvs, DonneesCouvCourante, assure, "DIBLP"));
            listRetourTaux[2].AddRange(listRetourTaux[0]);
            listRetourTaux[3].AddRange(listRetourTaux[1]);
            return listRetourTaux;
        }

        /// <summary>
        /// Takes its vector from the same five-key lookup as the other BAL helpers, for the first
        /// insured passed in by AssignerTaux.
        /// </summary>
        protected List<decimal> ObtenirTauxCoutBAL(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            return _factory.Resolve<ITauxCoutBAL>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, donneesCouvs.OptionParticipation.ToString()).ObtenirTaux(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure);
        }

        protected List<decimal> ObtenirTauxCoutT1(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            return _factory.Resolve<ITauxCoutT1>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, donneesCouvs.OptionParticipation.ToString()).ObtenirTaux(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure);
        }

        protected List<decimal> ObtenirTauxRemboursementDesPrimes(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            return _factory.Resolve<ITauxRemboursementDesPrimes>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, donneesCouvs.OptionParticipation.ToString()).ObtenirTaux(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure);
        }

        /// <summary>
        /// Appends rates with AddRange and never clears, so each call adds onto whatever the lists
        /// already hold. Per-insured vectors are loaded for every insured, and coverage-level
        /// vectors use the first insured only. The coverage's product keys must be set before
        /// calling.
        /// </summary>
        private void AssignerTaux(IDonneesCouvertures donneesCouvs, TypeCalcul typeCalcul)
        {
            foreach (IAssure assure in DonneesCouvCourante.Assures)
            {
                // One call provides both the discounted rates used here and the no-discount rates
                // appended further down, so the component is queried only once per insured.
                IRetourTauxRMC retourTauxRMCAssure = ObtenirTauxAvecRMC<ITauxDePrimeAssure>(donneesCouvs, assure);

                assure.TauxDePrimeAssure.AddRange(retourTauxRMCAssure.Taux);

                // Overwritten for each insured, so after the loop the flag holds the last
                // insured's value. With two insured flagged true and then false, the result is
                // false. ProtectionCredit keeps whatever value the flag held before.
                if (donneesCouvs.PlateformeProduit != (int)Enumere.Plateforme.ProtectionCredit)
                    DonneesCouvCourante.IndicateurRMCPotentiel = retourTauxRMCAssure.IndicateurRMCPotentielVerifie;

                assure.TauxDePrimeAssureBaseAvecGAV.AddRange(
                    ObtenirTauxPrime<ITauxDePrimeAssureBaseAvecGAV>(donneesCouvs, assure)
                    );
                assure.TauxDePrimeAssureBaseAvecGMGE.AddRange(
                    ObtenirTauxPrime<ITauxDePrimeAssureBaseAvecGMGE>(donneesCouvs, assure)
                    );
                assure.TauxDePrimeAssureBaseAvecGRPD.AddRange(
                    ObtenirTauxPrime<ITauxDePrimeAssureBaseAvecGRPD>(donneesCouvs, assure)
                    );
                assure.TauxDePrimeAssureBaseMG.AddRange(
                    ObtenirTauxPrime<ITauxDePrimeAssureBaseMG>(donneesCouvs, assure)
                    );

                assure.TauxAjustementDePrimeAssure.AddRange(
                    ObtenirTauxAjustementDePrimeAssure(donneesCouvs, assure)
                );

                assure.TauxAjustementDePrimeAssureSansRabais.AddRange(
                    ObtenirTauxAjustementDePrimeAssureSansRabais(donneesCouvs, assure)
                );

                // Company premium rates are loaded only in projection mode, the one mode that may
                // also read a CIE product row.
                if (typeCalcul == TypeCalcul.ProjectionUniqueParticipante)
                {
                    assure.TauxDePrimeAssureCie.AddRange(
                        ObtenirTauxPrime<ITauxDePrimeAssureCie>(donneesCouvs, assure));
                }
                
                // Reuses the result from the first lookup in this loop instead of querying the
                // premium component again.
                assure.TauxDePrimeAssureSansRabais.AddRange(retourTauxRMCAssure.TauxSansRabais);
                
                assure.TauxDeSurprimeAllegeAssure.AddRange(
                    ObtenirTauxSurprime<ITauxDeSurprimeAllegeAssure>(donneesCouvs, assure));
                assure.TauxDeSurprimeAllegeAssureBaseMG.AddRange(
                    ObtenirTauxSurprime<ITauxDeSurprimeAllegeAssureBaseMG>(donneesCouvs, assure));
                assure.TauxDeSurprimeAllegeAssureBaseAvecGMGE.AddRange(
                    ObtenirTauxSurprime<ITauxDeSurprimeAllegeAssureBaseAvecGMGE>(donneesCouvs, assure));
                assure.TauxDeSurprimeAllegeAssureBaseAvecGRPD.AddRange(
                    ObtenirTauxSurprime<ITauxDeSurprimeAllegeAssureBaseAvecGRPD>(donneesCouvs, assure));
                assure.TauxDeSurprimeAllegeAssureBaseAvecGAV.AddRange(
                    ObtenirTauxSurprime<ITauxDeSurprimeAllegeAssureBaseAvecGAV>(donneesCouvs, assure));
                // VecteurQx receives the List<decimal> from the QX component for this insured.
                assure.VecteurQx.AddRange(
                    ObtenirTauxQXAssure(donneesCouvs, assure));
            }

            // First() throws InvalidOperationException when the coverage has no insured. Every
            // coverage-level vector below is looked up for this insured only.
            IAssure premierAssure = DonneesCouvCourante.Assures.First();

            DonneesCouvCourante.TauxDePrimeUniqueNetteAssure.AddRange(
                ObtenirTauxDePrimeUniqueNetteAssure(donneesCouvs, premierAssure)
            );
            DonneesCouvCourante.TauxDeValeurRachatAssure.AddRange(
                ObtenirTauxDeValeurRachatAssure(donneesCouvs, premierAssure)
            );

            DonneesCouvCourante.TauxRemboursementDesPrimes.AddRange(
                ObtenirTauxRemboursementDesPrimes(donneesCouvs, premierAssure)
            );

            // Commission rates are needed only by the commission workflow, so the other modes skip
            // this lookup.
            if (typeCalcul == TypeCalcul.CommissionApresVente)
            {
                DonneesCouvCourante.TauxDeCommission.AddRange(
                    ObtenirTauxCommission(premierAssure, donneesCouvs)
                );
            }

            // Both policy fees are rounded to whole numbers, using the rounding described on
            // ObtenirTauxFraisPoliceBase.
            DonneesCouvCourante.FraisPoliceSupplementaire = Convert.ToInt32(ObtenirTauxFraisPoliceSupplementaire(donneesCouvs));
            DonneesCouvCourante.FraisPolicePrincipal = Convert.ToInt32(ObtenirTauxFraisPoliceBase(donneesCouvs));

            // The principal fee is used when IndicateurFraisDeBase is set. Otherwise the
            // supplementary fee is used when IndicateurFraisSupplementaire is set. With both flags
            // false, the principal fee is used.
            DonneesCouvCourante.FraisPoliceBase = donneesCouvs.IndicateurFraisDeBase ? DonneesCouvCourante.FraisPolicePrincipal
                : donneesCouvs.IndicateurFraisSupplementaire ? DonneesCouvCourante.FraisPoliceSupplementaire : DonneesCouvCourante.FraisPolicePrincipal;


            // Appends the four inner lists from ObtenirTauxDividende, so TauxDividende gains four
            // entries for each call.
            DonneesCouvCourante.TauxDividende.AddRange(
                ObtenirTauxDividende(donneesCouvs, premierAssure)
                );
            DonneesCouvCourante.TauxDeValeurRachatBAL.AddRange(
                ObtenirTauxDeValeurRachatBAL(donneesCouvs, premierAssure)
                );

            DonneesCouvCourante.TauxDividendeBAL.AddRange(
                ObtenirTauxDividendeBAL(donneesCouvs, premierAssure)
                );

            DonneesCouvCourante.TauxCoutBAL.AddRange(
                ObtenirTauxCoutBAL(donneesCouvs, premierAssure)
                );
            DonneesCouvCourante.TauxCoutT1.AddRange(
                ObtenirTauxCoutT1(donneesCouvs, premierAssure)
                );
        }

        #endregion

        #region Methodes PUBLIQUES

        /// <summary>
        /// Starts the coverage with an empty insured list, empty coverage-level lists and a null
        /// parent ID. CalculerProjections treats a null parent ID as having no parent coverage.
        /// </summary>
        public Couverture()
        {
            _factory = new CalculFactory();
            DonneesCouvCourante = new DonneesCouverture
            {
                TableauColonne = new Interfaces.Traditionnel.BusinessEntities.Tableau(),
                Assures = new List<IAssure>(),
                TauxDePrimeUniqueNetteAssure = new List<decimal>(),
                TauxDeValeurRachatAssure = new List<decimal>(),
                TauxDeCommission = new List<decimal>(),
                TauxDividende = new List<List<decimal>>(),
                CouvertureParentID = null
            };
        }

        /// <summary>
        /// The keys are stored before the extractor is resolved because that lookup and every later
        /// factory call depend on them. The extractor receives this instance and fills
        /// DonneesCouvCourante, including Assures, from the XML in xml111.
        /// </summary>
        public void InitialiserInfosCouverture(string xml111, int plateformeProduit, FamilleProtection familleProtection, string idCouverture, string codeProduit, string codeVersionProduit, Boolean premiereCouverture)
        {
            DonneesCouvCourante.IDCouverture = idCouverture;
            DonneesCouvCourante.FamilleProtection = familleProtection;
            DonneesCouvCourante.CodeProduit = codeProduit;
            DonneesCouvCourante.CodeVersionProduit = codeVersionProduit;
            DonneesCouvCourante.EstPremiereCouverture = premiereCouverture;
            
            _factory.Resolve<IExtracteurCouverture>(plateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit).ExtraireInfos(xml111, plateformeProduit, this);

            // AgeMaximum is the age of the oldest insured, and the projection and premium-end
            // formulas subtract it from the expiry and liberation values.
            DonneesCouvCourante.AgeMaximum = DonneesCouvCourante.Assures.Max(x => x.Age);
            DonneesCouvCourante.AgeMinimum = DonneesCouvCourante.Assures.Min(x => x.Age);
            TraiterStatutFumeurVieParticipante(plateformeProduit);
        }

        /// <summary>
        /// Méthode Génériques publiques d'initialisation des inforamtions provenant de la base de données des tables de l'étude de produits sommaire.
        /// </summary>
        public virtual void InitialiserSommaire(IDonneesCouvertures donneesCouvs)
        {
            // Throws a DataException naming the product and version when no summary row exists;
            // only the first row is used.
            _donneesBDCalcul = _factory.Resolve<IDonneesBdCalcul>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);
            DataTable produitBDSommaire = _donneesBDCalcul.ObtenirDonneesProduitSommaire(DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);

            if (produitBDSommaire.Rows.Count == 0)
            {
                throw (new DataException(String.Format("Produits : «{0}_{1}» non trouvé dans la BD de calcul.",DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit)));             
            }
            DataRow donneeBdProduit = produitBDSommaire.Rows[0];

            // The content step runs before AssignerTaux. Flags it reads that AssignerTaux sets,
            // such as IndicateurRMCPotentiel and the policy fees, therefore still hold their
            // earlier values for this coverage.
            InitialiserContenuSommaire(donneeBdProduit, donneesCouvs);

            AssignerTaux(donneesCouvs, TypeCalcul.EtudeSommaire);
        }
        
        /// <summary>Méthode Génériques d'initialisation des informations provenant de la base de données des tables de l'étude de produits sommaire.
        /// </summary>
        /// <param name="donneeBdProduit">Datarow contenat la table de taux plus routines servant à calculer la prime et les frais de police</param>
        /// <param name="donneesCouvs">Informations de la couverture permettent d'optenir nombre d'assurés.</param>
        protected void InitialiserContenuSommaire(DataRow donneeBdProduit, IDonneesCouvertures donneesCouvs)
        {
            // The summary covers a single period, so the premium-payment end, projection end and
            // rate-projection end are all set to 1.
            DonneesCouvCourante.ValeurUnitaire = Convert.ToDecimal(donneeBdProduit["VA_UNITE_ASURN"]);
            DonneesCouvCourante.FacteurModal = Convert.ToDecimal(donneeBdProduit["VA_FACT_MODAL"]);
            DonneesCouvCourante.FinPmtDesPrimes = 1;
            DonneesCouvCourante.FinProjection = 1;
            DonneesCouvCourante.FinProjectionDesTaux = 1;
            
            // Annual frequency uses 1; any other frequency uses the product's modal factor from
            // VA_FACT_MODAL.
            DonneesCouvCourante.ValeurModale = donneesCouvs.FrequencePrime == (int)Enumere.FrequenceModal.Annuelle ? Decimal.One : DonneesCouvCourante.FacteurModal;

            DonneesCouvCourante.AgeMinimum = DonneesCouvCourante.Assures.Min(x => x.Age);
            // True when any coverage in the submission, including this one, currently has
            // IndicateurRMCPotentiel set.
            donneesCouvs.RabaisPresentSurIllustration = donneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.IndicateurRMCPotentiel == true);

            // Recomputed every time a coverage is initialised, so after the last coverage it
            // reflects the fees of the whole list.
            MettreAJourRabaisFraisPresentSurIllustration(donneesCouvs);
        }

        /// <summary>
        /// Calcul les informations selon le besoin requis du Sommaire.
        /// Doit obligatoirement exécuter la méthode InitialiserSommaire avant d'utiliser cette méthode.
        /// </summary>
        public virtual void CalculerSommaire(IDonneesCouvertures donneesCouvs)
        {
            // The "Sommaire" key selects the summary workflow. Resolve is used here, so this
            // workflow is required.
            IWorkflow workflow = _factory.Resolve<IWorkflow>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, "Sommaire");

            List<IWorkflow> listeWorkflow = new List<IWorkflow>();

            // The RMC sub-workflow is added only when some coverage in the submission has the
            // flag. Its key ends in _1 or _0 according to this coverage's own flag, so a coverage
            // without the flag gets the _0 variant, if one is registered.
            if (donneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.IndicateurRMCPotentiel))
            {

                IWorkflowRMC wflRMC = _factory.TryResolve<IWorkflowRMC>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, string.Format("{0}_{1}", Enumere.TypeWorkflow.RMCPotentiel, (DonneesCouvCourante.IndicateurRMCPotentiel) ? 1 : 0));

                if (wflRMC != null)
                {
                    listeWorkflow.Add(wflRMC);
                }
            }

            // The sub-workflow list may be empty, and the same TableauColonne is filled in place.
            workflow.CalculerTableau(DonneesCouvCourante.TableauColonne, DonneesCouvCourante, donneesCouvs, listeWorkflow);
        }


        /// <summary>
        /// Pour les actions à prendre une fois le sommaire MultiCouv ou Individuel est terminé.
        /// </summary>
        public void EtapePostSommaireCalcul(IDonneesCouvertures donneesCouvs)
        {
            // Must run after CalculerSommaire, because the 120% rule works on the TableauColonne
            // the summary has filled.
            CalculerSommaireIndicateurRegle120Pct(donneesCouvs);
        }

        /// <summary>
        /// Lance les étapes de calcul du sous-workflow d'indicateur de règle 120Pct dans le workflow de calcul de sommaire s'il y a lieu.
        /// </summary>
        /// <param name="donneesCouvs">
        /// Les données sur la soumission et ses couvertures.
        /// </param>
        public virtual void CalculerSommaireIndicateurRegle120Pct(IDonneesCouvertures donneesCouvs)
        {
            // A null workflow means the 120% rule does not apply to this coverage, and nothing is
            // computed.
            IWorkflow workFlowIndicRegle120Pct = IndicateurRegle120Pct.ObtenirFluxIndicateurRegle120Pct(DonneesCouvCourante, donneesCouvs);
            if (workFlowIndicRegle120Pct != null)
                workFlowIndicRegle120Pct.CalculerTableau(DonneesCouvCourante.TableauColonne, DonneesCouvCourante, donneesCouvs);
        }



        /// <summary>
        ///  Méthode Génériques publiques d'initialisation des inforamtions provenant de la base de données des tables de l'étude de produits Projections.
        /// </summary>
        public virtual void InitialiserProjections(IDonneesCouvertures donneesCouvs)
        {
            _donneesBDCalcul = _factory.Resolve<IDonneesBdCalcul>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);


            // Projections read a separate product row from the summary and commission modes; a
            // missing row throws DataException.
            DataTable produitBDProjections = _donneesBDCalcul.ObtenirDonneesProduitProjections(DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);

            if (produitBDProjections.Rows.Count == 0)
            {
                throw (new DataException(String.Format("Produits : «{0}_{1}» non trouvé dans la BD de calcul.", DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit)));
            }

            DataRow donneeBdProduit = produitBDProjections.Rows[0];
            DataRow donneeBdProduitCie = null;

            // The CIE row is fetched only when IndicateurCPP marks a CIE coverage replacing the
            // main one and a supplementary plan code exists. A missing row throws; otherwise
            // donneeBdProduitCie stays null.
            if (donneesCouvs.IndicateurCPP == (int)Enumere.IndicateurCPP.CouvertureCIEEnRemplacementCouverturePrincipale && ! string.IsNullOrEmpty(DonneesCouvCourante.PlanCodePlanSupp1))
            {
                DataTable produitBDProjectionsCie = _donneesBDCalcul.ObtenirDonneesProduitProjections(DonneesCouvCourante.PlanCodePlanSupp1, DonneesCouvCourante.BaremeCodePlanSupp1);
                if (produitBDProjectionsCie.Rows.Count == 0)
                {
                    throw (new DataException(String.Format("Produits : «{0}_{1}» non trouvé dans la BD de calcul.", DonneesCouvCourante.PlanCodePlanSupp1, DonneesCouvCourante.BaremeCodePlanSupp1)));
                }

                donneeBdProduitCie = produitBDProjectionsCie.Rows[0];
            }

            // As in the summary, the content step runs before AssignerTaux, so it sees the RMC and
            // fee values as they were before this coverage's rates were loaded.
            InitialiserContenuProjections(donneeBdProduit, donneeBdProduitCie, donneesCouvs);
            AssignerTaux(donneesCouvs, TypeCalcul.ProjectionUniqueParticipante);
        }

        /// <summary>
        /// Méthode Génériques pour initialiser les informations provenant de la base de données des tables de l'étude de produits Projections.
        /// </summary>
        protected void InitialiserContenuProjections(DataRow donneeBdProduit, DataRow donneeBdProduitCie, IDonneesCouvertures donneesCouvs)
        {
                        
            DonneesCouvCourante.FacteurModal = Convert.ToDecimal(donneeBdProduit["VA_FACT_MODAL"]);
            DonneesCouvCourante.ValeurUnitaire = Convert.ToDecimal(donneeBdProduit["VA_UNITE_ASURN"]);
            DonneesCouvCourante.CodeTypeLiberation = donneeBdProduit["CO_TYP_LIBRT"].ToString();
            DonneesCouvCourante.CodeTypeExpiration = donneeBdProduit["CO_TYP_EXPIR"].ToString();
            // Expiry code "0" forces 100. The liberation value below depends on this one, so this
            // line must run first. With both codes "0", both values are 100.
            DonneesCouvCourante.ValeurTypeExpiration = DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationCouvPasFin ? 100 : Convert.ToInt32(donneeBdProduit["VA_TYP_EXPIR"]);
            DonneesCouvCourante.ValeurTypeLiberation = DonneesCouvCourante.CodeTypeLiberation == CodeTypeLiberationPrimeTermineJamais ? Math.Min(100, DonneesCouvCourante.ValeurTypeExpiration) : Convert.ToInt32(donneeBdProduit["VA_TYP_LIBRT"]);

            // Both helpers read the expiry and liberation values set above and AgeMaximum from
            // InitialiserInfosCouverture.
            InitialiserProjsFinPmtDesPrimes();
            InitialiserProjsFinProjection();

            // Sets the CIE expiry, liberation and end fields only under the same condition used to
            // fetch the CIE row.
            InitialisationProjsSiIndicateurCPP(donneeBdProduitCie, donneesCouvs);

            // Omega is set only for term (to the expiry value) and permanent coverages (to 106).
            // Other families keep their previous Omega.
            if (DonneesCouvCourante.FamilleProtection == FamilleProtection.Temporaires)
            {
                DonneesCouvCourante.Omega = DonneesCouvCourante.ValeurTypeExpiration;
            }
            else if (DonneesCouvCourante.FamilleProtection == FamilleProtection.Permanentes)
            {
                DonneesCouvCourante.Omega = 106;
            }

            foreach (IAssure assure in DonneesCouvCourante.Assures)
            {
                // Age-based codes give each insured the years until Omega; other codes take Omega
                // directly. A term coverage with code "B" and expiry 75 gives Omega 75, so an
                // insured aged 40 gets 35. A permanent coverage with code "0" and an insured aged
                // 40 gets 106 - 40 = 66.
                assure.FinProjectionFiscalite = (DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationFinAgePredetermine ||
                    DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationCouvPasFin)
                        ? DonneesCouvCourante.Omega - assure.Age
                        : DonneesCouvCourante.Omega;
            }

            // Rates are projected up to index 100 here, against 1 in the summary and commission
            // modes.
            DonneesCouvCourante.FinProjectionDesTaux = 100;

            DonneesCouvCourante.ValeurModale = donneesCouvs.FrequencePrime == (int)Enumere.FrequenceModal.Annuelle ? Decimal.One : DonneesCouvCourante.FacteurModal;

            donneesCouvs.RabaisPresentSurIllustration = donneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.IndicateurRMCPotentiel);

            MettreAJourRabaisFraisPresentSurIllustration(donneesCouvs);

            // Only the first coverage sets the submission's supplementary guarantee duration. With
            // the "10" option it is 9; otherwise it is the expiry value minus the oldest age, so
            // expiry 100 and oldest insured 45 give 55.
            if (DonneesCouvCourante.EstPremiereCouverture)
            {
                if (donneesCouvs.DureeGarantieOptionSupplement.Equals(DureeGarantieOptionSupplement10Ans))
                    donneesCouvs.DureeGarantieSupplement = 9;
                else
                    donneesCouvs.DureeGarantieSupplement = DonneesCouvCourante.ValeurTypeExpiration - DonneesCouvCourante.AgeMaximum;
            }
        }

        /// <summary>
        /// True when any coverage's principal fee differs from the fee that applies to it: the base
        /// fee for the first coverage and the supplementary fee for the others. It is always false
        /// on the ValeurGaranties platform. With a second coverage at principal 75 and
        /// supplementary 50, the difference is 25, so the result is true.
        /// </summary>
        private void MettreAJourRabaisFraisPresentSurIllustration(IDonneesCouvertures donneesCouvs)
        {
            donneesCouvs.RabaisFraisPresentSurIllustration = donneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.FraisPolicePrincipal - (c.DonneesCouvCourante.EstPremiereCouverture ? c.DonneesCouvCourante.FraisPoliceBase : c.DonneesCouvCourante.FraisPoliceSupplementaire) != 0) && donneesCouvs.PlateformeProduit != (int)Enumere.Plateforme.ValeurGaranties;
        }

        private void InitialisationProjsSiIndicateurCPP(DataRow donneeBdProduitCie, IDonneesCouvertures donneesCouvs)
        {
            // When the CIE row is null, the CIE codes and values keep what they held before, and
            // the two end calculations below still run on them.
            if (donneesCouvs.IndicateurCPP == (int)Enumere.IndicateurCPP.CouvertureCIEEnRemplacementCouverturePrincipale && !string.IsNullOrEmpty(DonneesCouvCourante.PlanCodePlanSupp1))
            {
                if (donneeBdProduitCie != null)
                {
                    DonneesCouvCourante.CodeTypeLiberationCie = donneeBdProduitCie["CO_TYP_LIBRT"].ToString();
                    DonneesCouvCourante.CodeTypeExpirationCie = donneeBdProduitCie["CO_TYP_EXPIR"].ToString();
                    DonneesCouvCourante.ValeurTypeExpirationCie = DonneesCouvCourante.CodeTypeExpirationCie == CodeTypeExpirationCouvPasFin ? 100 : Convert.ToInt32(donneeBdProduitCie["VA_TYP_EXPIR"]);
                    DonneesCouvCourante.ValeurTypeLiberationCie = DonneesCouvCourante.CodeTypeLiberationCie == CodeTypeLiberationPrimeTermineJamais ? Math.Min(100, DonneesCouvCourante.ValeurTypeExpirationCie) : Convert.ToInt32(donneeBdProduitCie["VA_TYP_LIBRT"]);
                }
                
                InitialiserProjsFinPmtDesPrimesCie();
                InitialiserProjsFinProjectionCie();
            }
        }

        /// <summary>
        /// Follows the same rule as InitialiserProjsFinProjection, using the CIE expiry code and
        /// value together with the oldest age.
        /// </summary>
        private void InitialiserProjsFinProjectionCie()
        {
            if (DonneesCouvCourante.CodeTypeExpirationCie == CodeTypeExpirationFinAgePredetermine ||
                DonneesCouvCourante.CodeTypeExpirationCie == CodeTypeExpirationCouvPasFin)
            {
                DonneesCouvCourante.FinProjectionCie = DonneesCouvCourante.ValeurTypeExpirationCie - DonneesCouvCourante.AgeMaximum;
            }
            else
            {
                DonneesCouvCourante.FinProjectionCie = DonneesCouvCourante.ValeurTypeExpirationCie;
            }
        }

        private void InitialiserProjsFinProjection()
        {
            // Codes "B" and "0" give years left until the expiry value, counted from the oldest
            // insured. Code "B" with expiry 85 and oldest insured 40 gives 45. Other codes take
            // the stored value directly.
            if (DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationFinAgePredetermine ||
                DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationCouvPasFin)
            {
                DonneesCouvCourante.FinProjection = DonneesCouvCourante.ValeurTypeExpiration - DonneesCouvCourante.AgeMaximum;
            }
            else
            {
                DonneesCouvCourante.FinProjection = DonneesCouvCourante.ValeurTypeExpiration;
            }
        }

        /// <summary>
        /// A premium-renewal duration equal to one of the two VieParticipante renewal constants is
        /// used directly as the CIE premium end. Otherwise the CIE values follow the same rule as
        /// InitialiserProjsFinPmtDesPrimes.
        /// </summary>
        private void InitialiserProjsFinPmtDesPrimesCie()
        {
            if (DonneesCouvCourante.DureeRenouvellementPrimes == ConstantesVieParticipante.RenouvellementPrimesDix || DonneesCouvCourante.DureeRenouvellementPrimes == ConstantesVieParticipante.RenouvellementPrimesVingt)
            {
                DonneesCouvCourante.FinPmtDesPrimesCie = DonneesCouvCourante.DureeRenouvellementPrimes;
            }
            else
            {
                if (DonneesCouvCourante.CodeTypeLiberationCie == CodeTypeLiberationFinAgePredetermine ||
                    DonneesCouvCourante.CodeTypeLiberationCie == CodeTypeLiberationPrimeTermineJamais)
                {
                    DonneesCouvCourante.FinPmtDesPrimesCie = DonneesCouvCourante.CodeTypeExpirationCie == CodeTypeExpirationFinAnneePredetermine
                        ? DonneesCouvCourante.ValeurTypeLiberationCie
                        : DonneesCouvCourante.ValeurTypeLiberationCie - DonneesCouvCourante.AgeMaximum;
                }
                else
                {
                    DonneesCouvCourante.FinPmtDesPrimesCie = Math.Min(DonneesCouvCourante.ValeurTypeLiberationCie, (DonneesCouvCourante.ValeurTypeExpirationCie - DonneesCouvCourante.AgeMaximum));
                }
            }
        }

        /// <summary>
        /// Liberation codes "B" or "0" use the liberation value as is when the expiry code is "A",
        /// and subtract the oldest age otherwise: "B" 65 with oldest insured 40 gives 25. Any other
        /// liberation code takes the minimum with the years to expiry: "A" 20, expiry "B" 85 and
        /// oldest 70 give min(20, 15) = 15.
        /// </summary>
        private void InitialiserProjsFinPmtDesPrimes()
        {
            if (DonneesCouvCourante.CodeTypeLiberation == CodeTypeLiberationFinAgePredetermine ||
                DonneesCouvCourante.CodeTypeLiberation == CodeTypeLiberationPrimeTermineJamais)
            {
                DonneesCouvCourante.FinPmtDesPrimes = DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationFinAnneePredetermine
                    ? DonneesCouvCourante.ValeurTypeLiberation
                    : DonneesCouvCourante.ValeurTypeLiberation - DonneesCouvCourante.AgeMaximum;
            }
            else
            {
                DonneesCouvCourante.FinPmtDesPrimes = Math.Min(DonneesCouvCourante.ValeurTypeLiberation, (DonneesCouvCourante.ValeurTypeExpiration - DonneesCouvCourante.AgeMaximum));
            }
        }

        /// <summary>
        /// Méthode Génériques publique pour calculer les projections.
        /// Doit obligatoirement exécuter la méthode InitialiserProjections avant d'utiliser cette méthode.
        /// </summary>
        public virtual void CalculerProjections(IDonneesCouvertures donneesCouvs)
        {
            // The "Projections" workflow is the default and is required. A CIE-specific variant
            // found below replaces it rather than being added to it.
            IWorkflow workflow = _factory.Resolve<IWorkflow>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, "Projections");

            // The CIE variant's key is the Projections workflow type followed by an underscore and
            // the IndicateurCPP value; if none is registered, the default workflow is kept.
            if (donneesCouvs.IndicateurCPP == 1 && !string.IsNullOrEmpty(DonneesCouvCourante.PlanCodePlanSupp1))
            {
                IWorkflow wflProjCIE = _factory.TryResolve<IWorkflow>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, string.Format("{0}_{1}", Enumere.TypeWorkflow.Projections, donneesCouvs.IndicateurCPP));

                if (wflProjCIE != null)
                {
                    workflow = wflProjCIE;
                }
            }
            List<IWorkflow> wflList = new List<IWorkflow>();

            // Selects the RMC sub-workflow with the same rule as CalculerSommaire, but fetches it
            // with Resolve instead of TryResolve.
            if (donneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.IndicateurRMCPotentiel))
            {

                IWorkflowRMC wflRMC = _factory.Resolve<IWorkflowRMC>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, string.Format("{0}_{1}", Enumere.TypeWorkflow.RMCPotentiel, (DonneesCouvCourante.IndicateurRMCPotentiel) ? 1 : 0));

                if (wflRMC != null)
                {
                    wflList.Add(wflRMC);
                }
            }

            // The general tax workflow and the T1 tax workflow keyed by "FiscaliteT1-" plus the
            // participation option are both optional. They are added only when registered.
            var wflFiscalite = _factory.TryResolve<IWorkflow>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, Enumere.TypeWorkflow.Fiscalite);

            if (wflFiscalite != null)
                wflList.Add(wflFiscalite);

            var wflFiscaliteSpecifiqueT1 = _factory.TryResolve<IWorkflow>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit,
                    "FiscaliteT1-" + donneesCouvs.OptionParticipation);

            if (wflFiscaliteSpecifiqueT1 != null)
                wflList.Add(wflFiscaliteSpecifiqueT1);


            // A non-blank parent ID other than "0" links this coverage to a parent. First() throws
            // InvalidOperationException if no coverage in the submission has that ID.
            if (!string.IsNullOrWhiteSpace(DonneesCouvCourante.CouvertureParentID) && DonneesCouvCourante.CouvertureParentID.Trim() != "0")
            {
                var pereCouv = donneesCouvs.ListeCouvertures.First(c => c.DonneesCouvCourante.IDCouverture == DonneesCouvCourante.CouvertureParentID);
                // The parent-link workflow is resolved from the parent's four keys followed by
                // this coverage's four keys, so each combination of parent and child can have its
                // own workflow.
                IWorkflow wflCPPPere = _factory.Resolve<IWorkflow>(donneesCouvs.PlateformeProduit, pereCouv.DonneesCouvCourante.FamilleProtection, pereCouv.DonneesCouvCourante.CodeProduit, pereCouv.DonneesCouvCourante.CodeVersionProduit, donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);
                wflList.Add(wflCPPPere);
            }


            // Sub-workflows are passed in the order they were added: RMC, then tax, then T1 tax,
            // then the parent link.
            workflow.CalculerTableau(DonneesCouvCourante.TableauColonne, DonneesCouvCourante, donneesCouvs, wflList);
        }

        /// <summary>
        /// Must run after CalculerProjections. Only the maternity-leave family and the two
        /// salary-protection families get the linked MG insurance amount step.
        /// </summary>
        public void EtapePostProjectionsCalcul()
        {
            if (DonneesCouvCourante.FamilleProtection == FamilleProtection.ProtectionCongeMaternite ||
                DonneesCouvCourante.FamilleProtection == FamilleProtection.ProtectionSalairePasOption1 ||
                DonneesCouvCourante.FamilleProtection == FamilleProtection.ProtectionSalaireOption1)
            {
                EtapeAppelFormuleMontantAssuranceMGLiee();
            }
        }

        private void EtapeAppelFormuleMontantAssuranceMGLiee()
        {
            IFormulesHelper helper = _factory.Resolve<IFormulesHelper>();
            // The context carries only the projection end and the table, which is all this step
            // provides to the formula helper.
            ICalculContext calculContext =
                new CalculContext
                {
                    Durees = new DureesProjTemp
                    {
                        FinProjection = DonneesCouvCourante.FinProjection
                    },
                    Tableau = DonneesCouvCourante.TableauColonne
                };
            // Both columns are looked up by Id in the already computed table. The helper reads the
            // MG amount column and the payable linked-coverage column from it.
            var colMontantAssPayableMGCouvLiee =
                DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantAssurancePayableMGCouvLiee");
            var colMontantAssMG = 
                DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantAssuranceMG");
            helper.MontantAssuranceMGLiee(colMontantAssPayableMGCouvLiee, colMontantAssMG, calculContext);
        }


        /// <summary>
        /// Initialiser le projet pour le calcul de commission
        /// </summary>
        /// <param name="donneesCouvs">informations du proposant</param>
        public virtual void InitialiserCommission(IDonneesCouvertures donneesCouvs)
        {
            // The commission mode reads the same summary product row as the summary mode and
            // throws DataException when it is missing.
            _donneesBDCalcul = _factory.Resolve<IDonneesBdCalcul>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);
            
            DataTable produitBDSommaire = _donneesBDCalcul.ObtenirDonneesProduitSommaire(DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);

            if (produitBDSommaire.Rows.Count == 0)
            {
                throw (new DataException(String.Format("Produits : «{0}_{1}» non trouvé dans la BD de calcul.", DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit)));
            }
            DataRow donneeBdProduit = produitBDSommaire.Rows[0];

            InitialiserContenuCommission(donneeBdProduit, donneesCouvs);
            AssignerTaux(donneesCouvs, TypeCalcul.CommissionApresVente);
        }

        /// <summary>
        /// Initialiser le contenu pour le calcul de commission
        /// </summary>
        /// <param name="donneeBdProduit">Datarow contenant les info du produit</param>
        /// <param name="donneesCouvs">informations du proposant</param>
        protected void InitialiserContenuCommission(DataRow donneeBdProduit, IDonneesCouvertures donneesCouvs)
        {
            DonneesCouvCourante.ValeurUnitaire = Convert.ToDecimal(donneeBdProduit["VA_UNITE_ASURN"]);
            DonneesCouvCourante.FacteurModal = Convert.ToDecimal(donneeBdProduit["VA_FACT_MODAL"]);
            // As in the summary, the commission table covers one period, so all three ends are set
            // to 1.
            DonneesCouvCourante.FinProjection = 1;
            DonneesCouvCourante.FinPmtDesPrimes = 1;
            DonneesCouvCourante.FinProjectionDesTaux = 1;
            DonneesCouvCourante.ValeurModale = donneesCouvs.FrequencePrime == (int)Enumere.FrequenceModal.Annuelle
                ? Decimal.One
                : DonneesCouvCourante.FacteurModal;

            foreach (IAssure assure in DonneesCouvCourante.Assures)
            {
                // An insured whose temporary surcharge lasts under 6 is left out of the commission
                // calculation; 5 gives Non, and 6 or more gives Oui.
                assure.InclusionCalculCommission = (assure.DureeSurprimeTemporaire < 6) ? (int) Enumere.NonOui.Non : (int) Enumere.NonOui.Oui;
            }
        }

        /// <summary>
        /// Génère le tableau de calcul de commission
        /// </summary>
        /// <param name="donneesCouvs">informations du proposant</param>
        public virtual void CalculerCommission(IDonneesCouvertures donneesCouvs)
        {
            // Resolves the commission workflow, which is required, and runs it without any
            // sub-workflows. InitialiserCommission must have loaded the rates, including the
            // commission rates, beforehand.
            IWorkflow workflow = _factory.Resolve<IWorkflow>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit, Enumere.TypeWorkflow.Commission);

            workflow.CalculerTableau(DonneesCouvCourante.TableauColonne, DonneesCouvCourante, donneesCouvs);
        }

        #endregion
    }
}
