/*
 * Gathers, in its constructor, the products and configurations needed to apply an update-coverage
 * command to one protection of a policy. It first loads the protection's product as it was before
 * the change and fills in a missing protection code from it. It then loads the policy product, the
 * coverage product and the coverage configuration, but only when the command's field names include
 * the fields that need them. A failed lookup stops construction early and stores its response in
 * ReponseService, so callers must check that field before using the others. The field stays null
 * when every step succeeds, and later steps overwrite PolicyProduct and CoverageConfiguration set
 * by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Common;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper
{
    public class ContexteModifierProtection
    {
        #region Attributes

        public readonly Policy Police;
        public readonly BusinessEntity.Protection Protection;
        public readonly CoverageConfiguration CoverageConfiguration;
        public readonly PolicyProduct PolicyProduct;
        public readonly CoverageProduct Produit;

        #endregion

        #region Attributes

        public readonly UpdateCoverageCommand Command;
        /// <summary>
        /// Product code of the protection before the command; it is used to load
        /// _produitProtectionAvantModifs.
        /// </summary>
        public readonly CoverageProductCode _productCodeAvantModifs;
        public readonly CoverageProduct _produitProtectionAvantModifs;
        /// <summary>
        /// Null after a complete construction; otherwise holds the first failing response, or a new
        /// response with EstSucces false when a lookup returned no product.
        /// </summary>
        public readonly ReponseService ReponseService;
        /// <summary>
        /// These sets and the message list start empty and are not filled by the constructor; the
        /// HashSet instances drop duplicate rule-set names.
        /// </summary>
        public readonly ICollection<string> NotificationRuleSet = new HashSet<string>();
        public readonly ICollection<string> ValidationRuleSet = new HashSet<string>();
        public readonly List<ValidationMessage> ValidationMessages = new List<ValidationMessage>();

        #endregion

        #region Constructor

        public ContexteModifierProtection(Policy police,
            BusinessEntity.Protection protection,
            IConfigurationProduit serviceConfigurationProduit,
            IProduitProtection serviceProduitProtection,
            IProduitPolice serviceProduitPolice,
            UpdateCoverageCommand command,
            CoverageProductCode productCodeAvantModifs,
            bool estCotationSpeciale)
        {
            _productCodeAvantModifs = productCodeAvantModifs;
            Command = command;
            Protection = protection;

            Police = police;

            //Avant modif
            var reponseServiceAvantModifs = serviceProduitProtection.ObtenirProduit(_productCodeAvantModifs, estCotationSpeciale);
            _produitProtectionAvantModifs = reponseServiceAvantModifs.Donnees;
            // Failure stops construction only when the protection has no code of its own. For
            // example, a null CodeProtection and a successful call with no data end with a new
            // response whose EstSucces is false.
            if (Protection.CodeProtection == null && (!reponseServiceAvantModifs.EstSucces || _produitProtectionAvantModifs == null))
            {
                // A failed call is passed on unchanged; a successful call without a product gets a
                // bare failure response instead.
                if (!reponseServiceAvantModifs.EstSucces)
                {
                    ReponseService = reponseServiceAvantModifs;
                    return;
                }

                ReponseService = new ReponseService
                {
                    EstSucces = false
                };
                return;
            }
            // Keeps an existing code, otherwise takes the prior product's IPA protection code; the
            // check above ensures that product is loaded whenever the code is null here.
            Protection.CodeProtection = Protection.CodeProtection ?? _produitProtectionAvantModifs.OLifEExtension.IPACodeProtection;

            #region PolicyProductCode

            // The command's model field names decide which lookups run; a name absent from the
            // list skips its lookup and leaves unassigned any field that only that lookup sets.
            if (Command.ModelFieldNames.Contains("PolicyProductCode"))
            {
                // The policy product is selected by the policy's product code and the protection's
                // category; its configuration supplies the coverage configuration.
                var reponseServiceObtenirProduit = serviceProduitPolice.ObtenirProduit(police.PolicyProductCode, protection.CategorieId);
                if (!reponseServiceObtenirProduit.EstSucces)
                {
                    ReponseService = reponseServiceObtenirProduit;
                    return;
                }

                CoverageConfiguration = reponseServiceObtenirProduit.Donnees.OLifEExtension.PolicyProductConfiguration.CoverageConfiguration;
                PolicyProduct = reponseServiceObtenirProduit.Donnees;
            }

            #endregion

            #region Produit Protection 

            // Any of these five field names triggers a reload of the policy product by protection
            // code, which replaces the one loaded above when both regions run.
            if (Command.ModelFieldNames.Contains("OffrePreferentielle")
                || Command.ModelFieldNames.Contains(nameof(Coverage.CoverageLivesType))
                || Command.ModelFieldNames.Contains("SolvedAmount")
                || Command.ModelFieldNames.Contains("EstTransformation")
                || Command.ModelFieldNames.Contains("TermID")
                )
            {
                var reponseServiceObtenirProduit = serviceProduitPolice.ObtenirProduitPourCodeProtection(protection.CodeProtection);
                if (!reponseServiceObtenirProduit.EstSucces)
                {
                    ReponseService = reponseServiceObtenirProduit;
                    return;
                }

                PolicyProduct = reponseServiceObtenirProduit.Donnees;
            }

            #endregion


            #region CoverageLivesType

            // Loads the coverage product for the new protection type, starting from the prior
            // product's protection code rather than Protection.CodeProtection.
            if (Command.ModelFieldNames.Contains(nameof(Coverage.CoverageLivesType)))
            {
                var obtenirProduitResultat = serviceProduitProtection.ObtenirProduit(_produitProtectionAvantModifs.OLifEExtension.IPACodeProtection, protection.TypeProtection, estCotationSpeciale);
                if (!obtenirProduitResultat.EstSucces)
                {
                    ReponseService = obtenirProduitResultat;
                    return;
                }

                Produit = obtenirProduitResultat.Donnees;
                // A successful call can still return no product; that case becomes a bare failure
                // response.
                if (Produit == null)
                {
                    ReponseService = new ReponseService
                    {
                        EstSucces = false
                    };
                    return;
                }

                // PolicyProduct was set by the region above, which always runs when
                // CoverageLivesType is listed and returns early if its lookup fails.
                CoverageConfiguration = PolicyProduct.OLifEExtension.PolicyProductConfiguration.CoverageConfiguration;
            }
            #endregion

            #region TermID

            // Runs last, so the platform configuration for the protection code wins. For example,
            // a command listing PolicyProductCode, CoverageLivesType and TermID sets
            // CoverageConfiguration three times and keeps this value.
            if (Command.ModelFieldNames.Contains("TermID"))
            {
                var responseConfigurationPlateForme = serviceConfigurationProduit.ObtenirConfigurationProtection(protection.CodeProtection);
                if (!responseConfigurationPlateForme.EstSucces)
                {
                    ReponseService = responseConfigurationPlateForme;
                    return;
                }

                CoverageConfiguration = responseConfigurationPlateForme.Donnees;
            }

            #endregion
        }

        #endregion
    }
}
