using AutoMapper;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FluentValidation.Results;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.CovOptions.Commands;
using FendeVan.Core.Workflows.CovOptions.Queries;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Ninject;
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using CommonValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public partial class Protection : IProtection, IAssure
    {
        private void InitialiserChampsInvalidite(CreerProtectionRequete requete, IPACoverageEx protection)
        {
            // Only policies on this product code get disability fields filled; for any other
            // product the coverage is left untouched.
            if (requete.PoliceEntite.PolicyProductCode == "1037400004")
            {
                //recuperation de valeur par defaut
                var produitPrincipal = _serviceProduitPolice.ObtenirProduitPourProductCode(protection.ProductCode).Donnees;
                // The cast assumes the product extension is the IPA type; another type throws
                // InvalidCastException.
                IPAPolicyProductOLifEExtension olifeExtension = (IPAPolicyProductOLifEExtension)produitPrincipal.OLifEExtension;
                IPAInvalidite ipaInvalidite = olifeExtension.IPAInvalidite;
                // An empty or null requested waiting period falls back to the product's default
                // code from the "A" definition. First throws InvalidOperationException if that
                // definition or a code flagged default is missing, so the product data must hold
                // exactly what this lookup expects.
                string periodeAttente =
                    string.IsNullOrEmpty(requete.PeriodeAttente) ?
                    ipaInvalidite.IPAListeIPADefinitionCIA.First(d => d.Attributes.IPATypeCIA == "A").IPAListeIPACodeCIA
                    .First(f=>f.Attributes.IPAEstDefaut.HasValue && f.Attributes.IPAEstDefaut.Value).Attributes.IPACodeCapsil
                    : requete.PeriodeAttente;
                // Unlike the waiting period, the benefit period is always the product default; any
                // value the request carries for it is not read here. If no "I" definition or no
                // default code exists, First throws InvalidOperationException.
                string periodeIndemnisation = ipaInvalidite.IPAListeIPADefinitionCIA.First(d => d.Attributes.IPATypeCIA == "I")
                    .IPAListeIPACodeCIA.First(f => f.Attributes.IPAEstDefaut.HasValue && f.Attributes.IPAEstDefaut.Value).Attributes.IPACodeCapsil;
                protection.PeriodeAttente = periodeAttente;
                protection.PeriodeIndemnisation = periodeIndemnisation;
            }
        }

        public void AjouterTransactionProtection(IPACoverageEx protection,
            string plateforme, PolicyProductType typeProduit, decimal? amount)
        {
            var configurationTransaction = _configurationProduitService
                .ObtenirConfigurationTransaction(plateforme, typeProduit);

            // A failed configuration lookup stops here, before any transaction is built or added
            // to the coverage.
            if (!configurationTransaction.EstSucces)
            {
                throw new ServiceException(configurationTransaction);
            }

            // A null amount takes the configured amount; an explicit amount, even zero, overrides
            // it. For example, passing 0 stores 0, not the configured value.
            var transaction = new CaseTransaction()
            {
                Amount = amount ?? configurationTransaction.Donnees.Amount,
                MnemonicStartAge = configurationTransaction.Donnees.MnemonicStartAge,
                MnemonicEndAge = configurationTransaction.Donnees.MnemonicEndAge,
                TransactionType = configurationTransaction.Donnees.TransactionType,
                SubType = configurationTransaction.Donnees.SubType == CaseTransactionSubType.Undefined ? null as CaseTransactionSubType? : configurationTransaction.Donnees.SubType
            };
        protection.CaseTransactions.Add(transaction);
    }

        public async Task Notifier(ICreerProtectionRequete requete, IPAPolicyEx policeEntite, IPACoverageEx protectionAjout)
        {
            // A connection id of "-1" means there is no client to notify, so the notification is
            // skipped even when requested.
            if (requete.ConnectionId != "-1" && requete.DoitEffectuerNotification)
            {
                // Clients get the policy, portfolio and coverage ids so they can refresh the added
                // coverage option.
                await _mediateur.NotifyAsync(new EntityAddedOrRemovedNotification
                {
                    ActionType = CommandActionType.NotifyAdd,
                    EntityType = EntityType.CoverageOption,
                    ConnectionId = requete.ConnectionId,
                    PortfolioId = policeEntite.PortfolioId,
                    EntityId = protectionAjout.CoverageId,
                    EntityAddRemoveType = EntityAddRemoveType.Added,
                    PolicyId = policeEntite.PolicyId
                });
            }
        }

        private CoverageConfiguration ObtenirConfigurationProtection(IPAPolicyEx policeEntite, PolicyProductType typeProduit)
        {
            var reponseCoverageConfiguration = _configurationProduitService
                .ObtenirConfigurationProtection(policeEntite.PolicyProductCode, typeProduit);

            // The configuration depends on both the policy's product code and the product type; an
            // unsuccessful lookup throws rather than returning null.
            if (!reponseCoverageConfiguration.EstSucces)
            {
                throw new ServiceException(reponseCoverageConfiguration);
            }

            return reponseCoverageConfiguration.Donnees;
        }

        private IPAPolicyProductConfiguration ObtenirConfigurationPlateforme(IPAPolicyEx policeEntite)
        {
            var reponseConfigurationPlateforme = _configurationProduitService
                .ObtenirConfigurationPlateforme(policeEntite.PolicyProductCode);

            // Platform settings depend only on the policy's product code; a failure is raised as a
            // ServiceException carrying the response.
            if (!reponseConfigurationPlateforme.EstSucces)
            {
                throw new ServiceException(reponseConfigurationPlateforme);
            }

            return reponseConfigurationPlateforme.Donnees;
        }
    }
}
