/*
 * Abstract base for one universal-life coverage in the calculation service. It keeps the
 * coverage's data in DonneesCouvCourante and gets every product-specific component from
 * CalculFactory, keyed by platform, protection family, product code and version. The calls run in
 * a fixed order. InitialiserInfosCouverture sets the identifiers, lets the extractor fill the data
 * from XML and derives the age range. InitialiserProjections then reads the product row, derives
 * the horizons from those ages and fills the QX, premium, extra-premium and commission rates.
 * CalculerProjections hands the result to the "Projections" workflow, and subclasses supply only
 * the per-insured premium and lightened extra-premium rates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow
{
    public abstract class Couverture : ICouverture
    {
        // ReSharper disable once InconsistentNaming
        private IDonneesBdCalcul _donneesBDCalcul;
        // ReSharper disable once InconsistentNaming
        protected CalculFactory _factory;

        /// <summary>
        /// Expiration codes are compared with CO_TYP_EXPIR and liberation codes with CO_TYP_LIBRT;
        /// the two sets share the values "0" and "B" but each is only checked against its own
        /// column.
        /// </summary>
        const string CodeTypeExpirationCouvPasFin = "0";
        const string CodeTypeExpirationFinAnneePredetermine = "A";
        const string CodeTypeExpirationFinAgePredetermine = "B";
        const string CodeTypeLiberationPrimeTermineJamais = "0";
        const string CodeTypeLiberationFinAgePredetermine = "B";

        /// <summary>
        /// AssignerTaux calls this once per insured after the horizons are set, and appends the
        /// returned list to that insured's TauxDePrimeAssureVU.
        /// </summary>
        protected abstract List<decimal> ObtenirTauxDePrimeAssureVU(
            IDonneesCouvertures donneesCouvs,
            IAssure assure);

        /// <summary>
        /// Called at the same point as the premium hook; the result is appended to the insured's
        /// TauxDeSurprimeAllegeAssureVU.
        /// </summary>
        protected abstract List<decimal> ObtenirTauxDeSurprimeAllegeAssureVU(
            IDonneesCouvertures donneesCouvs,
            IAssure assure);

        /// <summary>
        /// Shared state of the coverage: each step reads and writes this object, the extractor
        /// reaches it through this instance and CalculerProjections passes it to the workflow.
        /// </summary>
        public IDonneesCouverture DonneesCouvCourante { get; set; }

        /// <summary>
        /// Starts with an empty column table, insured list and commission list, so the extractor
        /// and AssignerTaux can add to them directly.
        /// </summary>
        public Couverture()
        {
            _factory = new CalculFactory();

            DonneesCouvCourante = new DonneesCouverture()
            {
                TableauColonne = new Tableau(),
                Assures = new List<IAssure>(),
                TauxDeCommissionVU = new List<decimal>()
            };
        }

        /// <summary>
        /// Imitation de l’initialisation d’un objet IDonneesCouverture depuis un flux XML (à l’aide de l’assembleur adéquat) 
        /// pour ne pas avoir à empiéter direct sur le protégé des couvertures par les objets Workflow (ex : Commission).
        /// </summary>
        /// <param name="plateformeProduit"></param>
        /// <param name="xml"></param>
        /// <param name="idCouverture">ID attribué lors de l’assemblage entrée pour l’obj équi, généré avant d’appeler cette méthode</param>
        /// <param name="familleProtection"></param>
        /// <param name="codeProduit"></param>
        /// <param name="codeVersionProduit"></param>
        /// <param name="premiereCouverture"></param>
        public void InitialiserInfosCouverture(
            string xml,
            int plateformeProduit,
            FamilleProtection familleProtection,
            string idCouverture,
            string codeProduit,
            string codeVersionProduit, 
            bool premiereCouverture
        )
        {
            // The identifiers are stored before the extractor is resolved and given this instance,
            // so they are already on DonneesCouvCourante while it runs.
            DonneesCouvCourante.IDCouverture = idCouverture;
            // ReSharper disable once PossibleInvalidOperationException
            DonneesCouvCourante.FamilleProtection = familleProtection;
            DonneesCouvCourante.CodeProduit = codeProduit;
            DonneesCouvCourante.CodeVersionProduit = codeVersionProduit;
            DonneesCouvCourante.EstPremiereCouverture = premiereCouverture;

            // Appel de l’assembleur 
            var extracteurCouverture = _factory.Resolve<IExtracteurCouverture>(plateformeProduit,
                familleProtection,
                codeProduit,
                codeVersionProduit);

            // Whatever Assures holds once extraction returns determines the age range computed
            // below.
            extracteurCouverture.ExtraireInfos(xml, plateformeProduit, this);

            // AgeMaximum drives the payment and projection horizons in
            // InitialiserContenuProjections; for insureds aged 35 and 42 it is 42 and AgeMinimum
            // is 35.
            DonneesCouvCourante.AgeMaximum = DonneesCouvCourante.Assures.Max(x => x.Age);
            DonneesCouvCourante.AgeMinimum = DonneesCouvCourante.Assures.Min(x => x.Age);
        }

        // ReSharper disable once InconsistentNaming
        protected List<List<decimal>> ObtenirMatriceQXAssure(IDonneesCouvertures donneesCouvs, IAssure assure)
        {

            // The matrix depends on one insured's age, sex and smoker status; the component that
            // computes it is chosen by the coverage keys.
            var matriceTauxQXAssure = _factory.Resolve<IMatriceTauxQXAssure>
                        (donneesCouvs.PlateformeProduit,
                            DonneesCouvCourante.FamilleProtection,
                            DonneesCouvCourante.CodeProduit,
                            DonneesCouvCourante.CodeVersionProduit);
            
            return matriceTauxQXAssure.ObtenirValeurTaux(
                        donneesCouvs.PlateformeProduit,
                        DonneesCouvCourante.FamilleProtection,
                        DonneesCouvCourante.CodeProduit,
                        DonneesCouvCourante.CodeVersionProduit,
                        assure.Age, assure.Sexe, assure.StatutFumeur);
        }

        // ReSharper disable once InconsistentNaming
        protected List<decimal> ObtenirTauxQXAssure(IDonneesCouvertures donneesCouvs)
        {
            // Computes the vector from the matrix already stored in donneesCouvs.MatriceQXVU and
            // from FinProjectionDesTauxFiscaliteVU. It therefore relies on AssignerTaux having
            // added the matrix and on InitialiserContenuProjections having set that limit to 120.
            var tauxQXAssure = _factory.Resolve<ITauxQXAssure>
                        (donneesCouvs.PlateformeProduit,
                            DonneesCouvCourante.FamilleProtection,
                            DonneesCouvCourante.CodeProduit,
                            DonneesCouvCourante.CodeVersionProduit);

            return tauxQXAssure.ObtenirValeurTaux(
                        donneesCouvs.MatriceQXVU,
                        DonneesCouvCourante.FinProjectionDesTauxFiscaliteVU);
        }

        /// <summary>
        /// Every addition here uses AddRange, so values are appended after any that are already
        /// present.
        /// </summary>
        private void AssignerTaux(IDonneesCouvertures donneesCouvs)
        {
            // The first insured alone drives the QX matrix and the commission; First throws
            // InvalidOperationException if Assures is empty.
            var assureFinanciable = DonneesCouvCourante.Assures.First();

            //matrice
            donneesCouvs.MatriceQXVU.AddRange(ObtenirMatriceQXAssure(donneesCouvs, assureFinanciable));

            // The matrix is added before this loop because ObtenirTauxQXAssure reads
            // donneesCouvs.MatriceQXVU. That call takes no insured, so each insured receives a QX
            // vector computed from the same inputs.
            foreach (var assure in DonneesCouvCourante.Assures)
            {
                assure.TauxDePrimeAssureVU.AddRange(
                    ObtenirTauxDePrimeAssureVU(donneesCouvs, assure)
                );

                assure.TauxDeSurprimeAllegeAssureVU.AddRange(
                    ObtenirTauxDeSurprimeAllegeAssureVU(donneesCouvs, assure)
                );

                assure.VecteurQxVU.AddRange(
                    ObtenirTauxQXAssure(donneesCouvs)
                );
            }

            // Commission rates are fetched only for a non-zero TypeCommission; with zero,
            // TauxDeCommissionVU keeps its current content.
            if (donneesCouvs.TypeCommission != 0)
            {
                DonneesCouvCourante.TauxDeCommissionVU.AddRange(
                    ObtenirTauxCommission(assureFinanciable, donneesCouvs)
                );
            }
        }

        /// <summary>
        /// Asks the commission component resolved for the coverage keys for rates, based on the
        /// given insured, the current coverage data and the commission type.
        /// </summary>
        private IEnumerable<decimal> ObtenirTauxCommission(IAssure assure,IDonneesCouvertures donneesCouvs)
        {
            var tauxDeCommission = _factory.Resolve<ITauxDeCommission>
                (donneesCouvs.PlateformeProduit,
                    DonneesCouvCourante.FamilleProtection,
                    DonneesCouvCourante.CodeProduit,
                    DonneesCouvCourante.CodeVersionProduit);

            return tauxDeCommission.ObtenirCommission(donneesCouvs.PlateformeProduit, DonneesCouvCourante, assure, donneesCouvs.TypeCommission);
        }

        /// <summary>
        /// Summary calculation is not available for this coverage, so both summary methods always
        /// throw.
        /// </summary>
        public void InitialiserSommaire(IDonneesCouvertures donneesCouvs)
        {
            throw new NotImplementedException("Calcul «Sommaire» impossible pour VU");
        }

        public void CalculerSommaire(IDonneesCouvertures donneesCouvs)
        {
            throw new NotImplementedException("Calcul «Sommaire» impossible pour VU");
        }

        /// <summary>
        /// Resolves the database access for the coverage keys and keeps it in _donneesBDCalcul.
        /// </summary>
        public void InitialiserProjections(IDonneesCouvertures donneesCouvs)
        {
            _donneesBDCalcul =
                _factory.Resolve<IDonneesBdCalcul>
                    (donneesCouvs.PlateformeProduit,
                        DonneesCouvCourante.FamilleProtection,
                        DonneesCouvCourante.CodeProduit,
                        DonneesCouvCourante.CodeVersionProduit);

            var dtDonneesProduit = _donneesBDCalcul.ObtenirDonneesProduitProjections(DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);

            // An unknown product and version stops the calculation with a DataException naming
            // CodeProduit_CodeVersionProduit; when several rows come back, only the first is used.
            if (dtDonneesProduit.Rows.Count == 0)
            {
                throw new DataException($"Produits : «{DonneesCouvCourante.CodeProduit}_{DonneesCouvCourante.CodeVersionProduit}» non trouvé dans la BD de calcul.");
            }

            var rowDonneesProduit = dtDonneesProduit.Rows[0];

            // Order matters: AssignerTaux's rate lookups read horizons set here, such as
            // FinPmtDesPrimesVU and FinProjectionDesTauxFiscaliteVU.
            InitialiserContenuProjections(rowDonneesProduit, donneesCouvs);

            AssignerTaux(donneesCouvs);
        }

        /// <summary>
        /// Copies product parameters from the row and derives the horizons in years; it needs
        /// AgeMaximum and the insured ages set by InitialiserInfosCouverture.
        /// </summary>
        protected void InitialiserContenuProjections(DataRow donneeBdProduit, IDonneesCouvertures donneesCouvs)
        {
            DonneesCouvCourante.FacteurModal = Convert.ToDecimal(donneeBdProduit["VA_FACT_MODAL"]);
            DonneesCouvCourante.ValeurUnitaire = Convert.ToDecimal(donneeBdProduit["VA_UNITE_ASURN"]);

            DonneesCouvCourante.CodeTypeLiberation = donneeBdProduit["CO_TYP_LIBRT"].ToString();
            DonneesCouvCourante.CodeTypeExpiration = donneeBdProduit["CO_TYP_EXPIR"].ToString();

            // Expiration code "0" gives a coverage value of 100 without reading VA_TYP_EXPIR; any
            // other code uses that column. Liberation code "0" takes min(100, coverage value)
            // instead of VA_TYP_LIBRT, so expiration "B" with VA_TYP_EXPIR 85 gives 85.
            var anneesCouvertureParProduit = DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationCouvPasFin ? 100 : Convert.ToInt32(donneeBdProduit["VA_TYP_EXPIR"]);
            var anneesTermPmtPrimesParProduit = DonneesCouvCourante.CodeTypeLiberation == CodeTypeLiberationPrimeTermineJamais ? Math.Min(100, anneesCouvertureParProduit) : Convert.ToInt32(donneeBdProduit["VA_TYP_LIBRT"]);

            // With AgeMaximum 40, liberation "B", VA_TYP_LIBRT 65 and expiration "B", payment ends
            // after 65 - 40 = 25 years. If expiration were "A", the 65 would be used as is.
            if (DonneesCouvCourante.CodeTypeLiberation == CodeTypeLiberationFinAgePredetermine ||
                DonneesCouvCourante.CodeTypeLiberation == CodeTypeLiberationPrimeTermineJamais)
            {
                if (DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationFinAnneePredetermine)
                {
                    DonneesCouvCourante.FinPmtDesPrimesVU = anneesTermPmtPrimesParProduit;
                }
                else
                {
                    DonneesCouvCourante.FinPmtDesPrimesVU = anneesTermPmtPrimesParProduit - DonneesCouvCourante.AgeMaximum;
                }
            }
            else
            {
                // Any other liberation code takes the smaller of its term and the remaining
                // coverage years: VA_TYP_LIBRT 20 with coverage 85 and AgeMaximum 40 gives min(20,
                // 45) = 20.
                DonneesCouvCourante.FinPmtDesPrimesVU = Math.Min(anneesTermPmtPrimesParProduit, anneesCouvertureParProduit - DonneesCouvCourante.AgeMaximum);
            }

            // Expiration "B" or "0" makes the coverage value relative to the oldest insured,
            // giving 85 - 40 = 45, or 100 - 40 = 60 for "0"; any other code uses the value
            // directly.
            if (DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationFinAgePredetermine ||
                DonneesCouvCourante.CodeTypeExpiration == CodeTypeExpirationCouvPasFin)
            {
                DonneesCouvCourante.FinProjectionVU = anneesCouvertureParProduit - DonneesCouvCourante.AgeMaximum;
            }
            else
            {
                DonneesCouvCourante.FinProjectionVU = anneesCouvertureParProduit;
            }

            // Each insured gets its own horizon from OmegaVU, so age 40 gives 106 - 40 = 66, while
            // the payment and projection horizons above use AgeMaximum.
            DonneesCouvCourante.OmegaVU = 106;
            foreach (var assure in DonneesCouvCourante.Assures)
            {
                assure.FinProjectionFiscaliteVU = DonneesCouvCourante.OmegaVU - assure.Age; //Fin de la projection Zero Fiscalite
            }
            DonneesCouvCourante.FinProjectionDesTauxVU = 100;
            // Premium frequency 1 gives 12 months and a modal value of 1; any other frequency
            // gives 1 month and the product's FacteurModal.
            DonneesCouvCourante.NombreDeMoisVU = donneesCouvs.FrequencePrime == 1 ? 12 : 1;
            DonneesCouvCourante.ValeurModale = donneesCouvs.FrequencePrime == 1 ? 1 : DonneesCouvCourante.FacteurModal;

            DonneesCouvCourante.FinProjectionDesTauxFiscaliteVU = 120;
        }
        
        /// <summary>
        /// Runs the "Projections" workflow on the column table. A "Fiscalite" workflow is added as
        /// a component only when the factory resolves one; otherwise an empty list is passed.
        /// </summary>
        public void CalculerProjections(IDonneesCouvertures donneesCouvs)
        {
            var calculeur = _factory.Resolve<IWorkflow>(donneesCouvs.PlateformeProduit,
                DonneesCouvCourante.FamilleProtection,
                DonneesCouvCourante.CodeProduit,
                DonneesCouvCourante.CodeVersionProduit,
                "Projections");

            var composanteWakala = new List<IWorkflow>();

            var wakalaZero = _factory.TryResolve<IWorkflow>(
                donneesCouvs.PlateformeProduit,
                DonneesCouvCourante.FamilleProtection,
                DonneesCouvCourante.CodeProduit,
                DonneesCouvCourante.CodeVersionProduit,
                "Fiscalite");

            if (wakalaZero != null)
            {
                composanteWakala.Add(wakalaZero);
            }

            calculeur.CalculerTableau(DonneesCouvCourante.TableauColonne, DonneesCouvCourante, donneesCouvs, composanteWakala);
        }

        /// <summary>
        /// Sets InclusionCalculCommissionVU from the first insured: a DureeSurprimeTemporaire of 5
        /// gives 0 and one of 6 gives 1. First throws if Assures is empty.
        /// </summary>
        public void InitialiserCommission(IDonneesCouvertures donneesCouvs)
        {
            var  assureFinanciable = DonneesCouvCourante.Assures.First();

            DonneesCouvCourante.InclusionCalculCommissionVU = assureFinanciable.DureeSurprimeTemporaire < 6 ? 
                0 : 
                1;
        }
        
        /// <summary>
        /// Always throws; commission rates are instead appended by AssignerTaux during
        /// InitialiserProjections when TypeCommission is non-zero.
        /// </summary>
        public void CalculerCommission(IDonneesCouvertures donneesCouvs)
        {
            throw new NotImplementedException("Calcul «Commission» passe par le calcul des projections en VU.");
        }
    }
}
