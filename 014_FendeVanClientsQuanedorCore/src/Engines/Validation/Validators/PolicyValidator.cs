#region

using VALVIVIO.APA.Generic;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.Interface.Messages.BusinessComponent;
using VALVIVIO.IPA.Service.Client.Models.BusinessComponent;
using VALVIVIO.IPA.Service.Client.Models.BusinessComponent.Enumerations;
using VALVIVIO.IPA.Service.Client.Models.Messages.BusinessComponent;
using VALVIVIO.IPA.Service.Client.Models.Messages.Enumerations;
using VALVIVIO.IPA.Service.Participation.Models.BusinessWorkflow;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Messages.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using VALVIVIO.IPA.Service.Protection.Models.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Models.Messages.BusinessWorkflow;
using VALVIVIO.IPA.Service.Rapport.Models.BusinessComponent.Enumerations;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Interface.Messages.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Models.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Models.Messages.BusinessComponent;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.Illustration.Protection;
using FendeVan.Clients.Quanedor.Core.Models.Message.Ipa;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Messages.Validation;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;
using PolicyProperty = FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers.PolicyProperty;

#endregion

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    public partial class PolicyValidator : AbstractValidator<IPAPolicyEx>, IFendeVanValidator
    {
        /// <summary>
        /// Services the validation rules draw on, held for the life of this validator. This part of
        /// the class assigns none of them, so each is set only where it is constructed; being
        /// readonly, none can be swapped once a rule has run.
        /// </summary>
        private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;
        private readonly IProtection _protectionBw;
        private readonly IDataProvider _dataProvider;
        /// <summary>
        /// ShortBus mediator, used to send request messages to their handlers instead of calling
        /// those handlers directly.
        /// </summary>
        private readonly IMediator _mediator;
        private readonly IResourceTool _resourceTool;
        private readonly IDateTool _dateTool;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IPlacement _servicePlacement;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        /// <summary>
        /// Written with its full namespace, as the imported namespaces hold other IIllustration
        /// types this name would otherwise clash with.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration _servicePolice;
        private readonly IValidationsCommunes _validationsCommunes;
        private readonly IPrestation _servicePrestation;
        /// <summary>
        /// Age-calculation service; rules that compare an insured's age with product limits should
        /// go through it rather than compute the age from dates directly.
        /// </summary>
        private readonly IMethodeCalculAge _methodeCalculAge;
        private readonly IMontantRenteMaximum _montantRenteMaximum;
        private readonly IClient _client;
    }
}
