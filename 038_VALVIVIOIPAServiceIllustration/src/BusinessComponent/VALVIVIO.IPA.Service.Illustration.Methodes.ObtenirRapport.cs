using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.XPath;

using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

using System.Data.Entity;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Properties;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public partial class Illustration
    {
        private void InitObtenirNomRapport()
        {
            // By default the holder is treated as not a natural person until one is found.
            infosNomRapport = new BusinessEntity.InfosNomRapport
            {
                EstPersonnePhysique = false,
            };

            policyEntity = new IPAPolicyEx();
        }

        /// <summary>
        /// Obtenir le nom du rapport en fonction des renseignements venant de la base de données
        /// </summary>
        /// <param name="requete">Requête venant du Service</param>
        /// <returns>Obtenir le nom du rapport généré</returns>
        public async Task<ReponseService<IObtenirNomRapportReponse>> ObtenirNomRapport(IObtenirNomRapportRequete requete)
        {
            InitObtenirNomRapport();

            ReponseService<IObtenirNomRapportReponse> retourService = new ReponseService<IObtenirNomRapportReponse>();

            string nomRapport = string.Empty;

            string policyProductCode = string.Empty;

            bool EstParametresValide;

            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Live))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // A missing policy leaves the product code empty and is reported by ValiderParametres.
                policyEntity = contexteBD.Policies.FirstOrDefault(p => p.PolicyId == requete.PoliceId) as IPAPolicyEx;

                policyProductCode = policyEntity != null ? policyEntity.PolicyProductCode : string.Empty;

                // Invalid parameters are returned to the caller with their messages.
                EstParametresValide = this.ValiderParametres(policyEntity, requete.TypeRapport, retourService);
            }

            if (EstParametresValide)
            {
                IEnumerable<Protection.Interface.BusinessEntity.Protection> listeProtections = await ObtenirProtectionsPrincipales(requete.PoliceId);

                // An empty or null list keeps the default category of 0.
                if (listeProtections != null && listeProtections.Count() > 0)
                {
                    ObtenirInfoProtection(listeProtections);
                }

                // The name comes from the insured marked as holder first. If there is none, it
                // falls back to the service's holders. This call enumerates the list.
                bool assureTrouve = ObtenirAssurePreneur(listeProtections);
                if (!assureTrouve)
                {
                    await ObtenirPreneur(requete.PoliceId, listeProtections);
                }

                nomRapport = ObtenirNomFichierPDF(requete.TypeRapport, requete.LangueUtilisee, policyProductCode);
            }

            retourService.EstSucces = EstParametresValide;
            retourService.Donnees = _assembleurRapport.AssemblerNomRapportReponse(nomRapport);
            return retourService;
        }

        public bool ValiderParametres(IPAPolicyEx policyEntity, string typeRapport, ReponseService retourService)
        {
            bool policyDataValide = true;
            bool requeteDataValide = true;
            bool requeteTypeRapportValide = true;

            // A single Message instance is reused, so each failure adds the same object again and
            // the later description overwrites the earlier one.
            Message message = new Message();

            if (policyEntity == null)
            {
                message.Description = Resources.journal_0004;
                retourService.Messages.Add(message);
                policyDataValide = false;
            }

            if (typeRapport == null)
            {
                message.Description = Resources.journal_0044;
                retourService.Messages.Add(message);
                requeteDataValide = false;
            }

            // Only "I" and "C" are accepted; null also fails this check.
            if (typeRapport != "I" && typeRapport != "C")
            {
                message.Description = Resources.journal_0044;
                retourService.Messages.Add(message);
                requeteTypeRapportValide = false;
            }

            return policyDataValide && requeteDataValide && requeteTypeRapportValide;
        }

        /// <summary>
        /// Obtenir les protections de la police principale par id de police
        /// </summary>
        /// <param name="policyId">Id de la police principale</param>
        /// <returns>La liste des protections de la police principale</returns>
        private async Task<IEnumerable<Protection.Interface.BusinessEntity.Protection>> ObtenirProtectionsPrincipales(int policyId)
        {
            VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ObtenirProtectionsRequete requete = new ObtenirProtectionsRequete()
            {
                PoliceId = policyId
            };

            return (await _serviceProtectionPrincipale.ObtenirProtections(requete)).Donnees;
        }

        /// <summary>
        /// Obtenir la ou les plus jeunes protections et les informations qui en découlent
        /// </summary>
        /// <param name="listeProtections">Liste des protections de la police principale</param>
        private void ObtenirInfoProtection(IEnumerable<Protection.Interface.BusinessEntity.Protection> listeProtections)
        {
            // Ordering is by Id, and the lowest Id is taken.
            var plusJeuneProtection = listeProtections.OrderBy(c => c.Id).FirstOrDefault();

            infosNomRapport.CategorieProtectionFamille = (int)plusJeuneProtection.CategorieId;
        }

        /// <summary>
        /// Recherche un assuré avec l'attribut Preneur est à vrai
        /// </summary>
        /// <param name="listeProtections">Liste des protections</param>
        /// <returns>Est ce que l'assuré Preneur est trouvé</returns>
        private bool ObtenirAssurePreneur(IEnumerable<Protection.Interface.BusinessEntity.Protection> listeProtections)
        {
            listeProtections = listeProtections.OrderBy(ob => ob.Id);
            foreach (var protection in listeProtections)
            {
                // Protections and insureds are scanned in Id order, and the first insured flagged
                // as holder wins.
                var assure = protection.Assures.OrderBy(ob => ob.Id).Where(w => w.EstPreneur).FirstOrDefault();

                if (assure != null)
                {
                    infosNomRapport.NomPreneur = assure.Nom;
                    infosNomRapport.PrenomPreneur = assure.Prenom;
                    infosNomRapport.EstPersonnePhysique = true;

                    return true;
                }
            }
            return false;
        }

        private async Task<IInfoPreneurs> ObtenirInfoPreneur(int policeId)
        {
            ReponseService<IObtenirPreneursReponse> reponseService = await _servicePreneur.ObtenirPreneurs(_assembleurPreneurs.AssemblerObtenirPreneurRequete(policeId));
            if (reponseService.EstSucces)
            {
                return reponseService.Donnees.InfoPreneur;
            }
            else
            {
                // A failed holder lookup throws instead of falling back to the insured's name.
                throw new Exception("Erreur lors de l'appel du service ObtenirInfoPreneur");
            }
        }

        /// <summary>
        /// Obtenir les informations des preneurs
        /// </summary>
        /// <param name="policeId">ID de la police principale</param>
        /// <param name="listeProtections">Liste des protections de la police principale</param>
        private async Task ObtenirPreneur(int policeId, IEnumerable<Protection.Interface.BusinessEntity.Protection> listeProtections)
        {
            IInfoPreneurs infoPreneurs = await this.ObtenirInfoPreneur(policeId);

            // Natural-person holders take priority over legal entities. Within each group, the
            // lowest id is used.
            var premierPreneurPhysique = infoPreneurs.ListeInfoPreneursPhysiques
                                        .OrderBy(o => o.participantId)
                                        .FirstOrDefault();


            if (premierPreneurPhysique != null)
            {
                infosNomRapport.NomPreneur = premierPreneurPhysique.NomPreneur;
                infosNomRapport.PrenomPreneur = premierPreneurPhysique.PrenomPreneur;
                infosNomRapport.EstPersonnePhysique = true;
            }
            else
            {
                var premierPreneurMorale = infoPreneurs.ListeInfoPreneursMorales
                                            .OrderBy(o => o.PersonneMoraleId)
                                            .FirstOrDefault();

                if (premierPreneurMorale != null)
                {
                    infosNomRapport.RaisonSociale = premierPreneurMorale.RaisonSociale;
                    infosNomRapport.EstPersonnePhysique = false;
                }
                else
                {
                    // With no holders at all, the first insured of the first protection is used.
                    // An empty list of protections or insureds throws.
                    infosNomRapport.PrenomPreneur = listeProtections
                            .FirstOrDefault()
                            .Assures
                            .FirstOrDefault()
                            .Prenom;

                    infosNomRapport.NomPreneur = listeProtections
                                                .FirstOrDefault()
                                                .Assures
                                                .FirstOrDefault()
                                                .Nom;
                    infosNomRapport.EstPersonnePhysique = true;
                }
            }
        }

        /// <summary>
        /// Obtenir le nom du rapport pdf généré
        /// </summary>
        /// <param name="typeRapport"> Contient le type de rapport</param>
        /// <param name="langueUtilisee"> Le langue choisi </param>
        /// <param name="policyProductCode">Code du produit</param>
        /// <returns>Le nom du rapport</returns>
        private string ObtenirNomFichierPDF(string typeRapport, string langueUtilisee, string policyProductCode)
        {
            string nomRapport = string.Empty;

            string prenomNom;
            if (infosNomRapport.EstPersonnePhysique)
            {
                prenomNom = infosNomRapport.PrenomPreneur + " " + infosNomRapport.NomPreneur;
            }
            else
            {
                prenomNom = infosNomRapport.RaisonSociale;
            }

            //verifier les characteres incmpatibles au nom d'un fichier
            string prenomNomVerifie = RetirerCaracteresInvalides(prenomNom);

            // The language must be a valid culture name, or CultureInfo throws.
            var cultureInfo = new System.Globalization.CultureInfo(langueUtilisee);

            string typeRapportProduit = ObtenirTypeRapportProduit(typeRapport, cultureInfo);

            // Example: 14:05 on 7 March 2024 gives "24-03-07_14h05". The name is "<holder> <type>
            // <category> <date>".
            string dateCourante = DateTimeIPA.Now.ToString("yy-MM-dd_HH'h'mm");

            // The resource key is built from the product and the category. For example, product P
            // and category 2 give "famille.P.2.rech".
            string categorieProtectionFamille = this._resourceTool.GetStringByCulture(string.Format("famille.{0}.{1}.rech", policyProductCode, infosNomRapport.CategorieProtectionFamille), cultureInfo);

            nomRapport = prenomNomVerifie + " " + typeRapportProduit + " " + categorieProtectionFamille + " " + dateCourante;

            return nomRapport;
        }

        /// <summary>
        /// Permet d'enleve les caracteres speciaux du nom d'un fichier
        /// </summary>
        /// <param name="chaineSource">Chaine à verifier</param>
        /// <returns>Retourne la chaine sans caracteres speciaux</returns>
        private string RetirerCaracteresInvalides(string chaineSource)
        {
            // The character class removes * | \ : < > ? / . and ". Removing the dot also strips
            // the dots from names.
            string pattern = "[" + "*" + "|" + @"\\\\" + @"|" + ":" + "|" + "<" + "|" + ">" + "|" + "?" + "|" + "/" + "|" + "." + "|" + @"""" + @"""" + "]";
            // A null name, such as a company with no legal name, makes Regex.Replace throw.
            return Regex.Replace(chaineSource, pattern, "");
        }

        /// <summary>
        /// Obtenir le type de rapport dans la langue que l'utilisateur
        /// </summary>
        /// <param name="typeRapport">Type du rapport</param>
        /// <param name="cultureInfoUtilisee">Type de langue chosi par l'utilisateur</param>
        /// <returns>Le type de rapport</returns>
        private string ObtenirTypeRapportProduit(string typeRapport, System.Globalization.CultureInfo cultureInfoUtilisee)
        {
            string typeRapportString = string.Empty;

            typeRapportString = _resourceTool.GetStringByCulture("Type." + typeRapport, cultureInfoUtilisee);

            return typeRapportString;
        }

        /// <summary>
        /// Modifier le status de l'illustration
        /// </summary>
        /// <param name="requete">Requête d'une illustration</param>
        public async Task ModifierStatus(IModifierIllustrationRequete requete, SchemaName schema)
        {
            using (IFendeVanDbContext contexteDB = _dbContextFactory.Get(schema))
            {
                IPAPortfolioEx illustration = await contexteDB
                    .Portfolios
                    .OfType<IPAPortfolioEx>()
                    .Where(x => x.PortfolioId == requete.PortfolioId)
                    .FirstOrDefaultAsync();

                if (illustration == null)
                {
                    throw new ServiceException(Resources.journal_0004);
                }

                illustration.ModifiedDate = DateTimeIPA.UtcNow;
                // Status.Value throws when no status is given. Only the schema passed in is
                // updated.
                illustration.StatutIllustration = requete.Status.Value;

                await contexteDB.SaveChangesAsync();
            }
        }

        public async Task<bool> EstCPP(int policeId)
        {
            var requete = new ObtenirProtectionsRequete { PoliceId = policeId, };

            var protections = await _serviceProtectionPrincipale.ObtenirProtections(requete);

            // Products are looked up lazily, one call per protection (Coverage). A failed or empty lookup
            // is skipped rather than raising an error.
            var reponseProduits = protections.Donnees.Where(w => w.NiveauProtection == FendeVan.Core.Models.Constants.CoverageType.Coverage)
                .Select(s => s.ProductCode)
                .Select(x => _serviceProduitPolice.ObtenirProduitPourProductCode(x))
                .Where(x => x.EstSucces && x.Donnees != null);

            // A nonzero IPACPP on any basic product means true.
            return (reponseProduits.Any(x => ((IPAPolicyProductOLifEExtension)x.Donnees.OLifEExtension).IPACPP != 0));
        }
    }
}
