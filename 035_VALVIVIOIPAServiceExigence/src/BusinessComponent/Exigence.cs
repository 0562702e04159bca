using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Exigence.BusinessEntity;
using VALVIVIO.IPA.Service.Exigence.Properties;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation;
using FendeVan.Core.Models.ACORD2;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Exigence.BusinessComponent
{
    /// <summary>
    /// Classe métier Exigence
    /// </summary>
    public class Exigence : IExigence
    {
        /// <summary>
        /// Code système
        /// </summary>
        const string CodeSysteme = "IPA";

        /// <summary>
        /// Code ligne d'affaire
        /// </summary>
        const string LigneAffaire = "AP";

        /// <summary>
        /// Type de demande, ici fixé à nouvelle affaire
        /// </summary>
        const string TypeDemandeNouvelleAffaire = "NA";

        /// <summary>
        /// PolicyProductCode pour la famille Vie Participant 
        /// </summary>
        const string PolicyProductCodeVieParticipant = "1037400003";

        /// <summary>
        /// Attribut d'accès aux DAOs
        /// </summary>
        readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// Attribut de l'interface <see cref="IDateTool"/>
        /// </summary> 
        readonly IDateTool _dateTool;

        /// <summary>
        /// Attribut de l'interface du ServiceProduitProtection
        /// </summary>
        readonly IProduitProtection _serviceProduitProtection;

        /// <summary>
        /// Attribut de l'interface du ServiceProduitGarantie
        /// </summary>
        readonly IProduitGarantie _serviceProduitGarantie;

        /// <summary>
        /// Attribut de l'interface du ServiceDeterminationCodePlan
        /// </summary>
        readonly IDeterminationCodePlan _serviceDeterminationCodePlan;

        /// <summary>
        /// Attribut de l'interface du ServiceParticipation
        /// </summary>
        readonly IParticipation _serviceParticipation;

        /// <summary>
        /// Attribut de l'interface du methodeCalculAge
        /// </summary>
        readonly IMethodeCalculAge _methodeCalculAge;

        /// <summary>
        /// Attribut de l'interface du service RenseignementsProfessionnels
        /// </summary>
        readonly IObtenirRenseignementsProfessionnels _serviceObtenirRenseignementsProfessionnels;

        /// <summary>
        /// Constructeur dee la classe Exigence
        /// </summary>
        /// <param name="dbContextFactory">Paramètre e classe IInsurancElementsDbContextFactory</param>
        /// <param name="dateTool">Paramètre e l'interface IDateTool</param>
        /// <param name="serviceProduitProtection">Paramètre e l'interface IProduitProtection</param>
        /// <param name="serviceProduitGarantie">Paramètre e l'interface IProduitGarantie</param>
        /// <param name="serviceDeterminationCodePlan">Paramètre e l'interface IDeterminationCodePlan</param>
        /// <param name="serviceParticipation">Paramètre e l'interface IParticipation</param>
        /// <param name="methodeCalculAge">Paramètre e l'interface IMethodeCalculAge</param>
        /// <param name="serviceObtenirRenseignementsProfessionnels">Paramètre e l'interface IObtenirRenseignementsProfessionnels</param>
        public Exigence(IFendeVanDbContextFactory dbContextFactory, IDateTool dateTool, IProduitProtection serviceProduitProtection, IProduitGarantie serviceProduitGarantie, IDeterminationCodePlan serviceDeterminationCodePlan, IParticipation serviceParticipation, IMethodeCalculAge methodeCalculAge, IObtenirRenseignementsProfessionnels serviceObtenirRenseignementsProfessionnels)
        {
            _dbContextFactory = dbContextFactory;
            _dateTool = dateTool;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceDeterminationCodePlan = serviceDeterminationCodePlan;
            _serviceParticipation = serviceParticipation;
            _methodeCalculAge = methodeCalculAge;
            _serviceObtenirRenseignementsProfessionnels = serviceObtenirRenseignementsProfessionnels;
        }

        /// <summary>
        /// Construire l'objet ExigenceRequest à partir de l'id de police
        /// </summary>
        /// <param name="policyId">Identifiant de police</param>
        /// <returns>objet de classe ExigencesRequest</returns>
        public IExigencesRequest ObtenirExigencesRequest(int policyId)
        {
            using(var dbContext = _dbContextFactory.Get(SchemaName.IPA) as IPAFendeVanDbContext)
            {
                var policyEntity = dbContext.IPAPolicyEx.FirstOrDefault(p => p.PolicyId == policyId); 

                return new ExigencesRequest
                {
                    CodeSysteme = CodeSysteme,
                    LigneAffaire = LigneAffaire,
                    ReseauDistribution = ObtenirCodeReseau(dbContext,policyEntity).ToString(),
                    TypePreneur = DeterminerTypePreneur(ObtenirListeInfoPreneurXPert(policyEntity)),
                    ListeInfoAssureXPert = ObtenirListeInfoAssureXPert(policyEntity)
                };
            }
        }
        
        /// <summary>
        /// Obtenir le code entier dans l'Xml_200 qui decrit le reseau. 
        /// </summary>
        /// <param name="dbContext">Attribut contenant le context de la bd</param>
        /// <param name="policyEntity">Entitée de la police</param>
        /// <returns>Code du réseau de distribution</returns>
        public int ObtenirCodeReseau(IPAFendeVanDbContext dbContext,IPAPolicyEx policyEntity)
        {
            var idAgent = policyEntity.Portfolio.Agent.AgentId;
            var entiteCarteAffaire = dbContext.IPABusinessCardsEx.FirstOrDefault(p => p.AgentId == idAgent);
            // Throws if the agent has no business card or the card has no network id. The first
            // card found for the agent decides the network.
            return entiteCarteAffaire.IPA_ReseauId.Value;
        }

        /// <summary>
        /// Déterminer le type de preneur du XPert W selon les règles d'affaires. 
        /// Si une seule lettre E est présente dans la liste XMLDoc_01000_31795/Persons[./RoleCode[@tc="19"]], alors transmettre un «E » sinon transmettre un «P ».
        /// </summary>
        /// <param name="listeTypePreneur">Liste de chaine de caractère du type de preneurs</param>
        /// <returns>Type de preneur: Entreprise si une seule entreprise est preneur sinon personne</returns>
        public string DeterminerTypePreneur(List<string> listeTypePreneur)
        {
            // A single company policyholder is enough to report the whole policy as a company,
            // even when persons are also policyholders. An empty list reports a person.
            return listeTypePreneur.Any(x => x == "E") ? "E" : "P";
        }

        /// <summary>
        /// Obtenir la liste des preneurs de la police quel que soit leur type (participant ou entrepise).
        /// </summary>
        /// <param name="policyEntity">Entité d'une police</param>
        /// <returns>Retourne la liste des types des preneurs de la police</returns>
        public List<string> ObtenirListeInfoPreneurXPert(IPAPolicyEx policyEntity)
        {
            var preneurXPert = new List<string>();
            // Produces one entry per policyholder: "P" for each insured who is a policyholder and
            // "E" for each legal entity that is a policyholder.
            foreach (var participant in policyEntity.Insureds.Where(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur))
            {
                preneurXPert.Add("P");
            }

            foreach (var entreprise in policyEntity.IPA_PersonnesMorales.Where(i => i.IPA_EstPreneur))
            {
                preneurXPert.Add("E");
            }
            return preneurXPert;
        }

        /// <summary>
        /// Obtenir la liste des assurees de la police et de leurs couvertures associées à la date du jour. 
        /// </summary>
        /// <param name="policyEntity">Entité d'une police</param>
        /// <returns>Liste des assures de la police</returns>
        public List<IInfoAssureXPert> ObtenirListeInfoAssureXPert(IPAPolicyEx policyEntity)
        {
            var listeAssuresXPert = new List<IInfoAssureXPert>();
            foreach (var assure in policyEntity.Insureds)
            {
                // The age method is taken from the policy's first coverage for every insured.
                // First() throws on a policy without coverages.
                var ageCalcul = _methodeCalculAge.ObtenirMethode((IPACoverageEx) policyEntity.Coverages.First());
                var assureXPert = new InfoAssureXPert
                {
                    IdentifiantAssure = assure.InsuredId.ToString(),
                    AgeAssuree = _dateTool.GetAge(ageCalcul, assure.Participant.DateOfBirth.Value, DateTimeIPA.Today),
                    ListeCouvertureXPert = ObtenirCouvertureAssureXPert(assure)
                };

                //On exclut l'assuré si aucune couverture n'est à transmettre.
                if (assureXPert.ListeCouvertureXPert.Count > 0)
                {
                    listeAssuresXPert.Add(assureXPert);
                }
                
            }

            return listeAssuresXPert;
        }
        
        /// <summary>
        /// Obtenir la liste des couvertures de l'assurée courant à transmettre.
        /// </summary>
        /// <param name="assure">Assurée à transmettre</param>
        /// <returns>Liste des couvertures de l'assuree</returns>
        public List<ICouvertureXPert> ObtenirCouvertureAssureXPert(Insured assure)
        {
            var listeCouverturesXpert = new List<ICouvertureXPert>();
            foreach (var couvertureAssure in assure.InsuredCoverages)
            {
                var couvertureXPert = new CouvertureXPert();

                // The configuration is read before the filter because the filter needs its
                // equivalence percentage.
                var xmlConfig = ObtenirConfigCouvertureXML201(couvertureAssure);

                //On extrait si une couverture est à envoyée à XPert selon les règles d'affaires
                if (CouvertureEstAtraiter(couvertureAssure, assure,xmlConfig))
                {
                    var codePlan = _serviceDeterminationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete { Protection = (IPACoverageEx) couvertureAssure.Coverage }).Donnees;
                     
                    couvertureXPert.CategorieProtection = xmlConfig.CategorieProtection;
                    couvertureXPert.CodePlan = codePlan.CodePlanSansBareme;
                    couvertureXPert.IndicateurPreferentiel = DeterminerIndicateurPreferentiel(xmlConfig.FamilleProtection);
                    couvertureXPert.MontantCouvertureEquivalent = ObtenirMontantCouvertureEquivalent(couvertureAssure, xmlConfig.PourcentageEquivalence);
                    couvertureXPert.TypeDemande = TypeDemandeNouvelleAffaire;
                    couvertureXPert.FamilleProtection = xmlConfig.FamilleProtection;
                    listeCouverturesXpert.Add(couvertureXPert);
                }
            }
            return listeCouverturesXpert;
        }
        
        /// <summary>
        /// Déterminer si l'indicateur préférentiel pour une protection vie d'appel.
        /// </summary>
        /// <param name="familleProtection">famille de la protection de la couverture courante</param>
        /// <returns>Retourne O si l'indicateur préférentiel pour une protection vie d'appel sinon N</returns>
        public string DeterminerIndicateurPreferentiel(int familleProtection)
        {
            // Family code 2 is the only one flagged as preferred. Options always get family
            // 1037409000 in ObtenirConfigCouvertureXML201, so they are never flagged.
            return familleProtection == 2 ? "O" : "N"; 
        }
        
        /// <summary>
        /// Obtenir le montant de la couverture converti. ex: Le calcul de la conversion des couvertures d'appels a la famille vie permanante sera récupéré dans la transaction fille entrante de la table atrcase. 
        /// </summary>
        /// <param name="couvertureAssure">Couverture de l'assuree traitée</param>
        /// <param name="pourcentageEquivalence"> pourcentage d'équivalence de l'assuré courant </param>
        /// <returns>Montant équivalent de la protection convertie</returns>
        public double ObtenirMontantCouvertureEquivalent(InsuredCoverage couvertureAssure, int pourcentageEquivalence)
        {
            // The amount starts as null so that any failure reading it can be detected after the
            // try block. That includes an empty transaction list, a missing parent coverage or an
            // error from the participation service.
            decimal? montant = null;
            try
            {
                // Si c'est une couverture enfant
                if (couvertureAssure.Coverage.CoverageType == CoverageType.ChildCovOption)
                {
                    // An option with no cost has no amount of its own. The amount of the first
                    // transaction of its parent coverage is used instead.
                    montant = couvertureAssure.Coverage.ParentCoverage.CaseTransactions.FirstOrDefault().Amount;                    
                }
                else
                {
                    montant = couvertureAssure.Coverage.CaseTransactions.FirstOrDefault().Amount;
                }
                

                // For a base coverage in the participating life family, the total insurance amount
                // from the participation service replaces the transaction amount. It does so only
                // when that service returns a value, which happens only for participation type 3.
                if (couvertureAssure.Coverage.Policy.PolicyProductCode == PolicyProductCodeVieParticipant &&
                    couvertureAssure.Coverage.CoverageType == CoverageType.Coverage)
                {
                    var montantAssuranceTotal = ObtenirMontantAssuranceTotal(couvertureAssure.Coverage.PolicyId);
                    if (montantAssuranceTotal != null)
                        montant = montantAssuranceTotal;
                    }
                
            }
            catch (Exception)
            {
                montant = null;
            }

            // All read errors above are swallowed and end up here. A coverage without a readable
            // amount therefore always surfaces as this data exception, never as the underlying
            // exception.
            if (montant == null)
            {
                throw new System.Data.DataException(Resources.journal_0050);
            }            

            // Worked example: an amount of 250000 with an equivalence percentage of 40 gives
            // 250000 × 0.40 = 100000. The division stays in decimal until the final conversion to
            // double, so a percentage such as 33 is not truncated to zero by integer division.
            return Convert.ToDouble(montant * (Convert.ToDecimal(pourcentageEquivalence) / 100));
        }

        /// <summary>
        /// Fonction permettant d'aller chercher le montant de l'assurance totale au socle de participation. Spécifications Référence 5.18.2
        /// </summary>
        /// <param name="policyId">Identifiant de la police</param>
        /// <returns>Montant de l'assurance total</returns>
        public int? ObtenirMontantAssuranceTotal(int policyId)
        {
            var resultat = _serviceParticipation.ObtenirParticipation(new ObtenirParticipationRequete { IdPolice = policyId });

            // Si le service est en erreur on genere une erreur
            if (!resultat.EstSucces || resultat.Donnees == null)
            {
                // This exception is thrown inside the caller's try block and swallowed there. The
                // caller then discards any transaction amount already read and reports the missing
                // amount.
                throw new Exception("Erreur dans service Exigence : methode ObtenirMontantAssuranceTotal: appel du service 5.18.2 - ObtenirParticipation en erreur");
            }

            if (resultat.Donnees.Participation.CodeOptionParticipation == CodeOptionParticipation.BonificationAssuranceLiberee)
            { return resultat.Donnees.MontantAssuranceTotal; }

            // Any participation option other than type 3 yields null, so the caller keeps the
            // transaction amount.
            return null;
        }

        /// <summary>
        /// Validation si la couverture courante rencontre les critères à être partagée à XPert. 
        /// </summary>
        /// <param name="couvertureAssure">Couverture courante à envoyer à XPert</param>
        /// <param name="assure">Assuree traitée</param>
        /// <param name="xmlConfig">Attributs de la couverture courante</param>
        /// <returns>Retourne vrai si la couverture courante rencontre les critères à être partagée à XPert</returns>
        public bool CouvertureEstAtraiter(InsuredCoverage couvertureAssure, Insured assure, Xml201ConfigCouverture xmlConfig)
        {
            // A coverage whose equivalence percentage is zero is never sent, since its converted
            // amount would always be zero.
            var avalider = xmlConfig.PourcentageEquivalence != 0;

            //Si le plan appel possède un plan parent on l'ignore dans la transmission XPert. Il sera déjà grandchild de la cotation d'appel et transmis dans celle-ci à XPert.  
            if (couvertureAssure.Coverage.Policy.Coverages.Any(c => c.ParentCoverageId == couvertureAssure.Coverage.CoverageId && c.CoverageType == CoverageType.ChildCovOption)) {
                avalider = false;
            }

            // Si la couverture est l'un de ces produits et que l'assuré détient plusieurs couvertures, on ne la transmet pas
            if ((couvertureAssure.Coverage.ProductCode == CoverageProductCode.RenteJumelierMax1037419005 ||
                couvertureAssure.Coverage.ProductCode == CoverageProductCode.RenteJumelierMax1037429012) &&
                assure.InsuredCoverages.Count > 1)
            {
                avalider = false;
            }

            return avalider;
        }

        /// <summary>
        /// Obtenir les attributs de la couverture courante dans le XML 201.
        /// </summary>
        /// <param name="couvertureAssure">Couverture de l'assuree a traitée</param>
        /// <returns>Les attributs de la couverture courante de l'assure</returns>
        public Xml201ConfigCouverture ObtenirConfigCouvertureXML201(InsuredCoverage couvertureAssure)
        {
            var xmlConfig = new Xml201ConfigCouverture();
            
            // si protection
            if (couvertureAssure.Coverage.CoverageType == CoverageType.Coverage)
            {
                CoverageProduct produitPourNC = _serviceProduitProtection.ObtenirProduit(
                    couvertureAssure.Coverage.ProductCode,
                    ((IPAPolicyEx)couvertureAssure.Coverage.Policy).EstCotationSpeciale).Donnees;

                xmlConfig.PourcentageEquivalence = produitPourNC.OLifEExtension.IPAPourcentageEquivalence;
                // The category is the product family category, followed by "_" and the suffix when
                // a suffix exists. For example, category "Life" with suffix "X" gives "Life_X".
                xmlConfig.CategorieProtection = string.IsNullOrEmpty(produitPourNC.OLifEExtension.IPASuffixeCategorie) ? produitPourNC.OLifEExtension.IPAFamilleProduit.IPACategorie : string.Format("{0}_{1}", produitPourNC.OLifEExtension.IPAFamilleProduit.IPACategorie, produitPourNC.OLifEExtension.IPASuffixeCategorie);

                xmlConfig.FamilleProtection = Convert.ToInt32(produitPourNC.OLifEExtension.IPAFamilleProduit.PolicyProductTypeCode.Attributes.tc);
            }
            
            //si option
            else
            {
                CovOptionProduct option = _serviceProduitGarantie.ObtenirGarantie(
                    couvertureAssure.Coverage.Policy.PolicyProductCode, 
                    couvertureAssure.Coverage.ProductCode, 
                    ((IPAPolicyEx)couvertureAssure.Coverage.Policy).EstCotationSpeciale).Donnees;
                xmlConfig.PourcentageEquivalence = option.OLifEExtension.IPAGarantieComp.IPAPourcentageEquivalence;
                xmlConfig.CategorieProtection = string.IsNullOrEmpty(option.OLifEExtension.IPAGarantieComp.IPASuffixeCategorie) ? 
                    option.OLifEExtension.IPAGarantieComp.IPACategorie : 
                    string.Format("{0}_{1}", option.OLifEExtension.IPAGarantieComp.IPACategorie, option.OLifEExtension.IPAGarantieComp.IPASuffixeCategorie);
                
                // Options get a fixed family code instead of one read from the product.
                xmlConfig.FamilleProtection = 1037409000;
            }
            
            return xmlConfig;
        }

        /// <summary>
        /// Supprimer les exigences réservées à notre service.
        /// </summary>
        /// <param name="replyServiceTpp">Reponse des exigences obtenues avec xpert w</param>
        /// <returns>Retourner les exigences hors exigences réservées à notre service</returns>
        public IExigencesReply FiltreExigencesInterne(IExigencesReply replyServiceTpp)
        {
            var reponse = new ExigencesReply
            {
                CodeRetour = replyServiceTpp.CodeRetour,
                Message = replyServiceTpp.Message,
            };

            // Internal requirements are removed from both lists. The return code and message are
            // copied as they are.
            foreach (var exigence in replyServiceTpp.ListeExigencesXPertAssure.Where(exigenceXPertAssure => !exigenceXPertAssure.ExigenceInterne))
            {
                reponse.ListeExigencesXPertAssure.Add(exigence);
            }

            foreach (var exigence in replyServiceTpp.ListeExigencesXPertGlobale.Where(exigenceXPertGlobale => !exigenceXPertGlobale.ExigenceInterne))
            {
                reponse.ListeExigencesXPertGlobale.Add(exigence);
            }


            return reponse;
        }

        /// <summary>
        /// Règles d'affaires associées à l'obtention des exigences financières supplémentaires via XPert-W.
        /// Retourner les exigences financières supplémentaire de l'ACORD 860 et 1037423101. 
        /// </summary>
        /// <param name="policyId">identifiant de la police</param>
        /// <param name="exigencesReply">offre d'exigence obtenue par XPertW</param>
        public void AjouterExigencesFinancieresSupplementaires(int policyId, IExigencesReply exigencesReply)
        {
            //recuperation du policy
            var dbContext = _dbContextFactory.Get(SchemaName.IPA) as IPAFendeVanDbContext;
            // Only a policy whose product code matches the product context is considered. Any
            // other policy, or a context that is not the IPA one, leaves the reply unchanged.
            var policyEntity = dbContext != null ? 
                dbContext.IPAPolicyEx.Include(p => p.Coverages).Include(p => p.IPA_PersonnesMorales).FirstOrDefault(p => p.PolicyId == policyId && p.PolicyProductCode==PolicyContextProductCategory.FieldValue) : null;

            if (policyEntity != null && policyEntity.Coverages.Any())
            {
                //Match obtenu via xpertW sur le produit de base
                var familleCouverture = _serviceProduitProtection.ObtenirFamille(policyEntity.Coverages.First(x => x.CoverageType == CoverageType.Coverage).ProductCode, policyEntity.EstCotationSpeciale).Donnees;

                //si Personne
                if (familleCouverture == PolicyProductType.Investissement)
                {
                    var renseignementsProfessionnels = _serviceObtenirRenseignementsProfessionnels.Obtenir(policyId, familleCouverture);

                    // For an individual investment policy, both financial requirements are added
                    // only when the service succeeds and at least one employment situation is
                    // something other than none.
                    if (renseignementsProfessionnels.EstSucces && renseignementsProfessionnels.Donnees.SituationEmploi.Any(x=>x!= SituationEmploi.Aucune))
                    {
                        exigencesReply.ListeExigencesXPertGlobale.Add(new ExigenceXPertGlobale() 
                                                                    { CodeAcord = CodeExigenceFinancière.DEM021BOE, CodeExigence = CodeExigenceFinancière.DEM021BOE});

                        exigencesReply.ListeExigencesXPertGlobale.Add(new ExigenceXPertGlobale() 
                                                                    { CodeAcord = CodeExigenceFinancière.DEM037BOE, CodeExigence = CodeExigenceFinancière.DEM037BOE});
                    }
                }
                // Si grand compte
                else if (familleCouverture == PolicyProductType.ContratCadreInvestissement)
                {
                    // For a framework investment contract, DEM037BOE is always added. DEM021BOE is
                    // added only when a policyholder legal entity is of a type other than a
                    // company.
                    exigencesReply.ListeExigencesXPertGlobale.Add(new ExigenceXPertGlobale() 
                                                                    { CodeAcord = CodeExigenceFinancière.DEM037BOE, CodeExigence = CodeExigenceFinancière.DEM037BOE});

                    if (policyEntity.IPA_PersonnesMorales.Any( x =>x.IPA_EstPreneur && x.IPA_TypeRaisonSociale != (int)TypeRaisonSociale.EntrepriseIndividuelle))
                    {
                        exigencesReply.ListeExigencesXPertGlobale.Add(new ExigenceXPertGlobale() 
                                                                    { CodeAcord = CodeExigenceFinancière.DEM021BOE, CodeExigence = CodeExigenceFinancière.DEM021BOE});
                    }
                }
            }
        }

        /// <summary>
        /// Obtenir montant d'ecrasement d'exigence par assuré
        /// </summary>
        /// <param name="exigencesRequest">Entité exigence request</param>
        /// <returns>Une entité GrilleParAssure contenant les grilles equivalentes par Assure</returns>
        public IEnumerable<GrilleParAssure> ObtenirGrilleMontantParAssure(IExigencesRequest exigencesRequest)
        {
            var result = new List<GrilleParAssure>();
            
            //Boucle sur chaque assuré
            foreach (var assure in exigencesRequest.ListeInfoAssureXPert)
            {
                //Groupe par type (tpp 40s) et somme des montants par type
                var grilleByType =
                    assure.ListeCouvertureXPert.GroupBy(x => x.CategorieProtection).Select(x => new GrilleParType()
                                                                                         {
                                                                                             Type = x.First().CategorieProtection,
                                                                                             IndPreferentiel = x.Any(y => y.CategorieProtection == "Life" && y.FamilleProtection == 2) ? "O" : "N",
                                                                                             Montant = x.Sum(c => c.MontantCouvertureEquivalent)
                                                                                         }).ToList();

                //Ajout du résultat à la liste de retour
                var grilleParAssure = new GrilleParAssure()
                                      {
                                          IdAssure = assure.IdentifiantAssure,
                                          GrilleType = grilleByType
                                      };
                result.Add(grilleParAssure);
            }
            return result;
        }
    }
}
