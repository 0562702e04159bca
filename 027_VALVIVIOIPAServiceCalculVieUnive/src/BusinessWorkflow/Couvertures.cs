/*
 * Drives the universal-life illustration for a whole policy. It loads the policy XML into a shared
 * DonneesCouvertures, builds one coverage object per extracted coverage, then runs projections and
 * policy-level cash flows. Charger must run first: it sets the product platform that keys every
 * later factory lookup, then the tax rate, the fund surrender fee percentage and the coverage list
 * sorted by calculation sequence. CalculerProjections then initialises the coverages, fixes the
 * illustration end, prepares scenario and rate lists, projects each coverage, computes the global,
 * scenario and commission tables and finally truncates columns at the lapse duration. All of these
 * steps share DonneesCouvs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow
{
    public class Couvertures : ICouvertures
    {
        /// <summary>
        /// Created once in the constructor and used by every step except ObtenirCouverture.
        /// </summary>
        protected CalculFactory _factory;

        /// <summary>
        /// State handed to every coverage and workflow; it holds the policy inputs and the global
        /// column table that the workflows fill.
        /// </summary>
        public IDonneesCouvertures DonneesCouvs { get; set; }

        #region CTORs

        /// <summary>
        /// Starts with empty collections so later steps can append without null checks;
        /// ListeCouvertures stays empty until Charger runs.
        /// </summary>
        public Couvertures()
        {
            _factory = new CalculFactory();
            DonneesCouvs = new BusinessEntities.DonneesCouvertures()
            {
                TableauColonne = new Tableau()
                , ListeCouvertures = new List<ICouverture>()
                , ListeIdAssures = new List<String>()
                , DureeDepot = new List<int>()
                , MontantDepotSpecifieSubsequent = new List<decimal>()
            };
        }

        #endregion CTORs

        /// <summary>
        /// Order matters: the platform must be known before any platform-keyed resolve, and
        /// PreInitialisationCouverture runs on this object before the tax and fee lookups read
        /// DonneesCouvs.
        /// </summary>
        public void Charger(String xml111)
        {
            DonneesCouvs.Xml111 = xml111;

            var extracteurIPolicy = _factory.Resolve<IExtracteurPolicy>();

            Interfaces.BusinessEntities.IDonneesPolicyBase donneesPolicy = new Calcul.BusinessEntities.DonneesPolicyBase();

            // Only the product platform is kept from this extraction; it selects every
            // platform-specific implementation below.
            donneesPolicy = extracteurIPolicy.ExtrairePlateFormeProduit(xml111);
            DonneesCouvs.PlateformeProduit = donneesPolicy.PlateformeProduit;

            PreInitialisationCouverture();

            var selecteurTauxBdTaxe = _factory.Resolve<ITauxBdTaxe>(DonneesCouvs.PlateformeProduit);
            DonneesCouvs.TauxTaxe = selecteurTauxBdTaxe.ObtenirTauxTaxe
            (DonneesCouvs.ProvincePreneur
            , DonneesCouvs.DateEffectiveIllustration
            );

            var pourcentageFraisRachatFondsBd = _factory.Resolve<IPourcentageFraisRachatFondsBd>(DonneesCouvs.PlateformeProduit);
            DonneesCouvs.PourcentageFraisRachatFonds = pourcentageFraisRachatFondsBd.ObtenirPourcentageFraisRachatFonds
            (DonneesCouvs.DateTarification
            );

            var extracteur = _factory.Resolve<IExtracteur>(DonneesCouvs.PlateformeProduit);

            var listeMetaDonneesCouv = extracteur.ObtenirMetaDonneesCouvertures(xml111);
            // OrderBy is stable, so coverages with equal SequenceCalcul keep the extractor's
            // order; this order becomes the order of ListeCouvertures and of every later
            // per-coverage loop.
            listeMetaDonneesCouv = TrierMetaDonnees(listeMetaDonneesCouv);

            // Only the first coverage after sorting is initialised with premiereCouverture set to
            // true.
            bool premiereCouverture = true;
            foreach (var metaDonneCouv in listeMetaDonneesCouv)
            {
                DonneesCouvs.ListeCouvertures.Add(InitialiseCouverture(metaDonneCouv, premiereCouverture));
                premiereCouverture = false;
            }
        }

        /// <summary>
        /// Lets the platform's policy extractor fill this object from the XML, then stops the load
        /// with an exception if the payment frequency is still -1.
        /// </summary>
        private void PreInitialisationCouverture()
        {

            var extracteurInfosPolicy = _factory.Resolve<IExtracteurPolicy>(DonneesCouvs.PlateformeProduit);            
            extracteurInfosPolicy.ExtraireInfos(this);
            
            if (DonneesCouvs.FrequencePrime == -1) // On ne doit jamais passer ici, mais on refais une vérification au cas où le cas existe
            {
                throw new ArgumentNullException("Fréquence paiement absent : « /TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc ».");
            }  
                  
        }

        /// <summary>
        /// Resolves the concrete coverage type from the metadata keys, then hands it the XML and
        /// the identifiers it uses to read its own data.
        /// </summary>
        private ICouverture InitialiseCouverture(IMetaDonneesCouvertureBE metaDonnesCouv, bool premiereCouverture)
        {
            var couv = ObtenirCouverture(metaDonnesCouv);

            couv.InitialiserInfosCouverture(DonneesCouvs.Xml111, DonneesCouvs.PlateformeProduit, metaDonnesCouv.FamilleProtection,
                                            metaDonnesCouv.IDCouverture, metaDonnesCouv.CodeProduit,
                                            metaDonnesCouv.CodeVersionProduit, premiereCouverture);
            return couv;
        }


        public List<IMetaDonneesCouvertureBE> TrierMetaDonnees(IEnumerable<IMetaDonneesCouvertureBE> listeMetaDonneesCouv)
        {
            return listeMetaDonneesCouv.OrderBy(x => x.SequenceCalcul).ToList();
        }

        
        /// <summary>
        /// The concrete coverage class is chosen by platform, protection family, product code and
        /// version, using a new CalculFactory on each call.
        /// </summary>
        private ICouverture ObtenirCouverture(IMetaDonneesCouvertureBE metaDonnesCouv)
        {
            return (new CalculFactory()).Resolve<ICouverture>(DonneesCouvs.PlateformeProduit, metaDonnesCouv.FamilleProtection, metaDonnesCouv.CodeProduit, metaDonnesCouv.CodeVersionProduit);
        }


        public void CalculerSommaire()
        {
            CalculerProjections();
        }
        

        /// <summary>
        /// The steps depend on this order. Coverages are initialised before the illustration end is
        /// computed, InitialisationPostCouverture needs that end, the global flows read coverage
        /// projection columns, and truncation runs last on finished columns.
        /// </summary>
        public void CalculerProjections()
        {
            foreach(var couv in DonneesCouvs.ListeCouvertures)
            {
                couv.InitialiserProjections(DonneesCouvs);
            }

            // The illustration end is the longest coverage horizon, each horizon capped by its
            // entered duration, with policy fees ignored: horizons 80 capped at 20 and 50 capped
            // at 60 give max(20, 50) = 50. Max throws when no coverage other than PolicyFee
            // exists.
            DonneesCouvs.FinProjectionIllustrationVU = DonneesCouvs.ListeCouvertures.Where(c => c.DonneesCouvCourante.FamilleProtection != FamilleProtection.PolicyFee).Max(x => Math.Min(x.DonneesCouvCourante.FinProjectionVU, x.DonneesCouvCourante.DureeSaisieCouverture));

            InitialisationPostCouverture();

            foreach(var couv in DonneesCouvs.ListeCouvertures)
            {
                couv.CalculerProjections(DonneesCouvs);
            }

            CalculerFluxGlobal();
            CalculerFluxCommissions();


            AjustementLaspeColonneParCouverture();
            
        }


        /// <summary>
        /// Permet d'initialiser les éléments qui ne peuvent se faire qu'après que les couvertures soient intialisées et que FinProjectionIllustrationVU ai été calculé
        /// </summary>
        private void InitialisationPostCouverture()
        {
            int FinProjection = DonneesCouvs.FinProjectionIllustrationVU;


            // Sets up scenarios at indexes 0 to 2. Each lapses at the full projection end, starts
            // with one layer and one fund layer starting at duration 1, and records the age of the
            // first insured of the first coverage, so ListeCouvertures needs at least one coverage
            // with an insured.
            for (int i = 1; i <= 3; i++)
            {
                DonneesCouvs.DureeLapse[i - 1] = FinProjection;
                DonneesCouvs.Couche[i - 1] = 1;
                DonneesCouvs.AgeAtteintReservePTEVU[i - 1].Add(DonneesCouvs.ListeCouvertures[0].DonneesCouvCourante.Assures[0].Age);
                DonneesCouvs.NbrCoucheFondsVU[i - 1] = 1;
                DonneesCouvs.DureeDepartIemeCoucheFondsVU[i - 1].Add(1);
            }

            int FinProjectionMensuelle = FinProjection;

            // One annual rate per projection year, turning the percentage into a fraction (6
            // becomes 0.06); entries are appended, so each run adds to what the list already
            // holds.
            for (int i = 1; i <= FinProjectionMensuelle; i++ )
            {
                DonneesCouvs.TauxRendementAnnuelPrimeMaxVU.Add(DonneesCouvs.TxRendementPrimeMax / 100);
            }

            // Taux de rendemtn mensuel de la prime max
            FinProjectionMensuelle = FinProjection * 12;

            for (int j = 1; j <= FinProjectionMensuelle; j++)
            {
                // Month j uses the rate of year (j - 1) / 12 and converts it to the equivalent
                // monthly rate, rounded to 14 decimals: with 0.06, month 13 reads year index 1 and
                // gives 1.06^(1/12) - 1 ≈ 0.0048676.
                DonneesCouvs.TauxRendementPrimeMaxVU.Add(CalculHelper.RoundExacte((decimal)Math.Pow((double)(1 + DonneesCouvs.TauxRendementAnnuelPrimeMaxVU[((j - 1) / 12 + 1 - 1)]), (double)(1.0M / 12.0M)) - 1, 14));
            }

            // Projection s'arrete pour Commission au premier des deux: fin avant selon couv ou une année après le dernier depot.
            if (DonneesCouvs.TypeCommission != 0)
            {
                // DefaultIfEmpty leaves the end unchanged when DureeDepot is empty; with an end of
                // 50 and deposit durations 10 and 20, the end becomes min(50, 21) = 21. DureeLapse
                // and the rate lists above keep the full length.
                DonneesCouvs.FinProjectionIllustrationVU = Math.Min(FinProjection, DonneesCouvs.DureeDepot.DefaultIfEmpty(FinProjection).Max() + 1);
            }
        }


        /// <summary>
        /// Les flux globaux permettent de calculer les prestations ainsi que la prime totale payé de la policy
        /// </summary>
        private void CalculerFluxGlobal()
        {
            // Policy-level workflows are chosen by name, the first one by ModeDepot, and the
            // cumulative workflow then runs on the same global table.
            _factory.Resolve<IWorkflow>(DonneesCouvs.PlateformeProduit, $@"Globale_{DonneesCouvs.ModeDepot}").CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);

            _factory.Resolve<IWorkflow>(DonneesCouvs.PlateformeProduit, "GlobalCumul").CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);

            // Calcul des flux de prestation pour tous les scénarios
            var fluxGlobScenario = _factory.Resolve<IWorkflow>(DonneesCouvs.PlateformeProduit, "GlobaleScenario");

            // The scenario workflow reads ScenarioEnCours, so it runs once for each of scenarios
            // 1, 2 and 3, and all three finish before the cumulative scenario pass starts again at
            // 1.
            DonneesCouvs.ScenarioEnCours = 1;
            fluxGlobScenario.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
            DonneesCouvs.ScenarioEnCours++;
            fluxGlobScenario.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
            DonneesCouvs.ScenarioEnCours++;
            fluxGlobScenario.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);

            var fluxGlobScenarioCumul = _factory.Resolve<IWorkflow>(DonneesCouvs.PlateformeProduit, "GlobaleScenarioCumul");

            DonneesCouvs.ScenarioEnCours = 1;
            fluxGlobScenarioCumul.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
            DonneesCouvs.ScenarioEnCours++;
            fluxGlobScenarioCumul.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
            DonneesCouvs.ScenarioEnCours++;
            fluxGlobScenarioCumul.CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);

            // Per-insured totals are built after the global flows, from each coverage's own COI
            // deduction columns.
            foreach (var couv in DonneesCouvs.ListeCouvertures)
            {
                CalculPrimeTotalAssurees(couv);
            }
        }

        /// <summary>
        /// Les flux de commission permette de calculer le commission de rachat ainsi que de depôt 
        /// </summary>
        private void CalculerFluxCommissions()
        {
            // With TypeCommission 0 no commission table is computed; otherwise each coverage's
            // Commission workflow fills its own table before CommissionDepot runs on the global
            // table.
            if (DonneesCouvs.TypeCommission != 0)
            {
                foreach (var couv in DonneesCouvs.ListeCouvertures)
                {
                    _factory.Resolve<IWorkflow>(DonneesCouvs.PlateformeProduit, couv.DonneesCouvCourante.FamilleProtection, couv.DonneesCouvCourante.CodeProduit, couv.DonneesCouvCourante.CodeVersionProduit, "Commission")
                    .CalculerTableau(couv.DonneesCouvCourante.TableauColonne, couv.DonneesCouvCourante, DonneesCouvs);
                }

                _factory.Resolve<IWorkflow>(DonneesCouvs.PlateformeProduit, "CommissionDepot")
                .CalculerTableau(DonneesCouvs.TableauColonne, null, DonneesCouvs);
            }
        }

        /// <summary>
        /// Fonction qui permet l'ajustement des colonnes à l'échéance de l'assurance principale
        /// </summary>
        private void AjustementLaspeColonneParCouverture()
        {
            // En comptant seulement l'assurance principal fond et fee compris

            
            int dureeLapse = DonneesCouvs.DureeLapse[0];

            // Every column is cut at the first scenario's lapse duration, but only when the
            // coverage's correspondence maps the column Id to a non-empty value; through
            // TryResolve, a coverage without a correspondence keeps all its columns.
            foreach (var couv in DonneesCouvs.ListeCouvertures)
            {
                //On utilise la correspondance du dico pour vérifier si ont doit tronquer la colonne.
                foreach (Interfaces.BusinessEntities.IColonne colonne in couv.DonneesCouvCourante.TableauColonne.ColonneElements)
                {
                    ICorrespondanceColonnes correspondance = _factory.TryResolve<ICorrespondanceColonnes>(DonneesCouvs.PlateformeProduit, couv.DonneesCouvCourante.FamilleProtection,couv.DonneesCouvCourante.CodeProduit, couv.DonneesCouvCourante.CodeVersionProduit);
                    if (correspondance != null)
                    {
                        string valCorrespondanteColonnes = string.Empty;

                        correspondance.Obtenir(colonne.Id, out valCorrespondanteColonnes);
                        if (!string.IsNullOrEmpty(valCorrespondanteColonnes))
                        {
                            TronquerColonnes(colonne, dureeLapse);
                        }
                    }
                }
            }

            // Tronquer les colonnes du globale.
            foreach (var colonne in DonneesCouvs.TableauColonne.ColonneElements)
            {

                ICorrespondanceColonnes correspondance = _factory.Resolve<ICorrespondanceColonnes>(DonneesCouvs.PlateformeProduit, "Globale");
                if (correspondance != null)
                {
                    string valCorrespondanteColonnes = string.Empty;

                    correspondance.Obtenir(colonne.Id, out valCorrespondanteColonnes);
                    if (!string.IsNullOrEmpty(valCorrespondanteColonnes))
                    {
                        TronquerColonnes(colonne, dureeLapse);
                    }
                }
            }
        }


        /// <summary>
        /// Tronque les colonnes de l'elements de liste à la duré lapse
        /// </summary>
        /// <param name="colonne"></param>
        /// <param name="dureeLapse"></param>
        private void TronquerColonnes(Interfaces.BusinessEntities.IColonne colonne, int dureeLapse)
        {
            List<decimal> listeColonnes = colonne.Elements;
            int elementCountOriginal = listeColonnes.Count();
            // Keeps the first dureeLapse elements in the column's own list: 60 elements with
            // dureeLapse 50 lose indexes 50 to 59, and a list of 50 or fewer elements is left as
            // is.
            if (elementCountOriginal - dureeLapse > 0)
            {
                listeColonnes.RemoveRange(dureeLapse, elementCountOriginal - dureeLapse);
            }

        }

        /// <summary>
        /// Permet de calculer la commission d'une couverture dans l'ordre de la liste des couvertures définit
        /// </summary>
        public void CalculerCommission()
        {
            // Each coverage prepares its commission data first, then the whole projection run is
            // repeated.
            foreach (var couv in DonneesCouvs.ListeCouvertures)
            {
                couv.InitialiserCommission(DonneesCouvs);
            }

            CalculerProjections();
        }


        /// <summary>
        /// Cumul la colonne déduction mensuelle pour calculer la colonne cumulée du total par assuré
        /// Cette fonctionnalité est pour les calculettes qui utilise la reserve des fonds+pte
        /// </summary>
        /// <param name="couverture"></param>
        private void CalculPrimeTotalAssurees(ICouverture couverture)
        {
            // Totals are grouped by the coverage's first insured only.
            var idAssure = couverture.DonneesCouvCourante.Assures.First().IDInsured;

            Interfaces.BusinessEntities.IColonne colonne;
            // Both columns must exist in the coverage table, or Find returns null; only element 0
            // of each is added.
            decimal cumulAnnuelCouverture = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv").Elements[0];
            decimal cumuleMenCouverture = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "DeductionMensuelleCOICouvertureVU").Elements[0];

            if (DonneesCouvs.ListeIdAssures.Contains(idAssure))
            { 
                // The k-th total column of each Id belongs to the k-th entry of ListeIdAssures
                // because both are appended together below: with coverages for insureds A, B and
                // A, the third coverage adds to the columns at index 0.
                int index = DonneesCouvs.ListeIdAssures.FindIndex(c => c == idAssure);
                colonne = DonneesCouvs.TableauColonne.ColonneElements.FindAll(c => c.Id == "DeductionMensuelleCOICouvertureVUCumulAnnuelParCouvTotal")[index];
                colonne.Elements[0] += cumulAnnuelCouverture;

                colonne = DonneesCouvs.TableauColonne.ColonneElements.FindAll(c => c.Id == "DeductionMensuelleCOICouvertureVUCumulMensuelParCouvTotal")[index];
                colonne.Elements[0] += cumuleMenCouverture;
            }
            else
            {                                                              

                // First coverage for this insured: records the Id and creates both total columns,
                // tagged with IAss and seeded with this coverage's values.
                DonneesCouvs.ListeIdAssures.Add(idAssure);

                colonne = new Calcul.BusinessEntities.Colonne() { Id = "DeductionMensuelleCOICouvertureVUCumulAnnuelParCouvTotal", IAss = idAssure };
                colonne.Elements.Add(cumulAnnuelCouverture);
                DonneesCouvs.TableauColonne.ColonneElements.Add(colonne);

                colonne = new Calcul.BusinessEntities.Colonne() { Id = "DeductionMensuelleCOICouvertureVUCumulMensuelParCouvTotal", IAss = idAssure };
                colonne.Elements.Add(cumuleMenCouverture);
                DonneesCouvs.TableauColonne.ColonneElements.Add(colonne);
            }
        }
    }
}
