using System.Collections.Generic;
using FluentValidation;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    public partial class CoverageValidator : AbstractValidator<IPACoverageEx>, IFendeVanValidator
    {
        private readonly IResourceTool _resourceTool;
        private readonly IDateTool _dateTool;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IDeterminationCodePlan _serviceDeterminationCodePlan;
        private readonly IOffrePreferentielleHelper _offrePreferentielleHelper;
        private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;
        private readonly IValidationsCommunes _validationsCommunes;
        private readonly IMethodeCalculAge _methodeCalculAge;
        private readonly IProtection _serviceProtection;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMontantRenteMaximum _montantRenteMaximum;

    #region Constructors
        /// <summary>
        /// All collaborators arrive through the constructor so the container can build the
        /// validator; only serviceProtection is called during construction, while the others are
        /// just stored for the rules.
        /// </summary>
        public CoverageValidator(IProduitProtection serviceProduitProtection, IProduitPolice serviceProduitPolice, IConfigurationProduit serviceConfigurationProduit, IProduitGarantie serviceProduitGarantie, IDeterminationCodePlan serviceDeterminationCodePlan, IResourceTool resourceTool, IDateTool dateTool, IOffrePreferentielleHelper offrePreferentielleHelper, IUtilitaireIllustration serviceUtilitaireIllustration, IValidationsCommunes validationsCommunes, IMethodeCalculAge methodeCalculAge, IProtection serviceProtection, ICurrentInformationService currentInformationService)
            : base()
        {
            this._serviceProduitProtection = serviceProduitProtection;
            this._serviceProduitPolice = serviceProduitPolice;
            this._serviceConfigurationProduit = serviceConfigurationProduit;
            this._serviceProduitGarantie = serviceProduitGarantie;
            this._serviceDeterminationCodePlan = serviceDeterminationCodePlan;
            this._resourceTool = resourceTool;
            this._dateTool = dateTool;
            this._offrePreferentielleHelper = offrePreferentielleHelper;
            this._serviceUtilitaireIllustration = serviceUtilitaireIllustration;
            this._validationsCommunes = validationsCommunes;
            this._methodeCalculAge = methodeCalculAge;
            this._serviceProtection = serviceProtection;
            this._currentInformationService = currentInformationService;
            // The maximum annuity amount is read once here, at construction, and then reused by
            // every validation this instance runs; a change in the protection service afterwards
            // is not seen until a new validator is built.
            this._montantRenteMaximum = this._serviceProtection.ObtenirMontantRenteMaximum();
        }
        #endregion

        /// <summary>
        /// This field is never assigned in this constructor, so it stays null unless set elsewhere
        /// in the class.
        /// </summary>
        private readonly IEnumerable<IValidator> _policyValidators;
    }
}
