using System.Linq;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class DeterminationCodeGarantieOscar : Interface.BusinessComponent.IDeterminationCodeGarantieOscar
    {
        #region dependances

        private readonly Produit.Interface.Service.IProduitProtection _serviceProduitProtection;
        private readonly Produit.Interface.Service.IProduitPolice _serviceProduitPolice;
        private readonly Produit.Interface.Service.IProduitGarantie _serviceProduitGarantie;

        #endregion dependances

        #region Constructeurs

        public DeterminationCodeGarantieOscar(Produit.Interface.Service.IProduitProtection serviceProduitProtection, Produit.Interface.Service.IProduitPolice serviceProduitPolice, Produit.Interface.Service.IProduitGarantie serviceProduitGarantie)
        {
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitPolice = serviceProduitPolice;
            _serviceProduitGarantie = serviceProduitGarantie;
        }

        #endregion Constructeurs

        #region Methodes

        public FendeVan.Clients.Quanedor.Core.Types.Services.ReponseService<Interface.BusinessEntity.Reponse.DeterminerCodeGarantieOscarReponse> DeterminerCodeGarantieOscar(Interface.BusinessEntity.Requete.DeterminerCodeGarantieOscarRequete requete)
        {
            FendeVan.Clients.Quanedor.Core.Models.IPACoverageEx protection = requete.Protection;
            // The cast assumes the coverage's policy is an IPAPolicyEx; any other policy type
            // throws InvalidCastException.
            FendeVan.Clients.Quanedor.Core.Models.IPAPolicyEx police = (FendeVan.Clients.Quanedor.Core.Models.IPAPolicyEx)protection.Policy;

            //Il faut obtenir le regime puisque les codes oscar changes en fonction du sexe/classification, alors qu'il n'y a de ces attributs que sur les protections de base (le fameux vo) le reste du temps on doit les trouver dans le ipa_produit_regime
            string regime = string.IsNullOrEmpty(requete.Regime) ? ObtenirRegime(protection, police) : requete.Regime;

            //On obtient la liste des codes oscar selon le produit
            FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPAPolicyProductOLifEExtension olifExtension = ObtenirExtensionProduit(protection, police);

            //On trouve l'item du code oscar via le code de produit et le regime trouvé et on trouve la bonne valeur dans IPAAttribut a partir de la valeur de situation familiale de la police
            FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPAProduit produitSelectionne = olifExtension.IPAListeProduitsRegime.FirstOrDefault(x => x.Attributes.ProductCode == (int)protection.ProductCode && x.Attributes.Regime == regime);
            // When no product entry matches the product code and plan, or no code matches the
            // policy's family situation, the result is null rather than an error, so callers must
            // handle a null code.
            FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPACodeOscar codeOscarSelectionne = produitSelectionne != null ? produitSelectionne.IPAListeCodeOscar.FirstOrDefault(x => x.Attributes.SituationFamiliale == police.SituationFamiliale) : null;

            // EstSucces is always true here, even when no code was found; failures only surface as
            // exceptions from the product services or the cast.
            return new FendeVan.Clients.Quanedor.Core.Types.Services.ReponseService<Interface.BusinessEntity.Reponse.DeterminerCodeGarantieOscarReponse>
            {
                EstSucces = true,
                Donnees = new Interface.BusinessEntity.Reponse.DeterminerCodeGarantieOscarReponse
                {
                    CodeOscar = codeOscarSelectionne?.Value
                }
            };
        }

        /// <summary>
        /// Virtual so the catalogue lookup can be overridden. Protection coverages need their
        /// family from the protection service first; every other coverage type is looked up as a
        /// guarantee product.
        /// </summary>
        public virtual FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPAPolicyProductOLifEExtension ObtenirExtensionProduit(FendeVan.Clients.Quanedor.Core.Models.IPACoverageEx protection, FendeVan.Clients.Quanedor.Core.Models.IPAPolicyEx police)
        {
            //Si c'est une protection on donne la famille dans le service
            if (protection.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage)
            {
                // The special-quote flag is passed so the family matches the catalogue variant
                // used for this policy.
                var enumTypePolice = _serviceProduitProtection.ObtenirFamille(protection.ProductCode, police.EstCotationSpeciale).Donnees;

                return _serviceProduitPolice.ObtenirProduit(police.PolicyProductCode, enumTypePolice).Donnees.OLifEExtension;
            }

            //Sinon, on donne que CoverageType=garantie
            return _serviceProduitPolice.ObtenirProduit(police.PolicyProductCode, FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType.GarantiesComplementaires).Donnees.OLifEExtension;
        }

        /// <summary>
        /// Used only when the request carries no plan; an empty string in the request is treated
        /// the same as a missing one.
        /// </summary>
        public virtual string ObtenirRegime(FendeVan.Clients.Quanedor.Core.Models.IPACoverageEx protection, FendeVan.Clients.Quanedor.Core.Models.IPAPolicyEx police)
        {
            FendeVan.Clients.Quanedor.Core.Types.Services.ReponseService<Core.Models.Models.ACORD2.CoverageProduct> produit = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, police.EstCotationSpeciale);

            // The cast assumes the coverage product's extension is an
            // IPACoverageProductOLifEExtension; a null Donnees or another extension type throws.
            return ((FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPACoverageProductOLifEExtension)produit.Donnees.OLifEExtension).IPARegime;
        }

        #endregion Methodes
    }
}
