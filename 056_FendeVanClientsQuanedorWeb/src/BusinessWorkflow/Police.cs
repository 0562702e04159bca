/*
 * Routes one field change on a policy to one of three paths, chosen by the field name. The
 * product-platform and health-care discount fields go through the injected policy component. Any
 * other name is mapped by AutoMapper into an update command, which is sent through the mediator.
 * The class keeps no state besides its two injected collaborators.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Infrastructure.Extensions;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary>
    /// Classe decrivant le workflow <see cref="Interface.IPolice" />.
    /// </summary>
    public class Police : Interface.IPolice
    {
        private readonly BusinessComponents.Interface.IPolice _police;
        private readonly IMediator _mediator;

        /// <summary>
        /// Contructeur <see cref="Police" />.
        /// </summary>
        public Police(BusinessComponents.Interface.IPolice police, IMediator mediator)
        {
            _police = police;
            _mediator = mediator;
        }

        /// <summary>
        /// Modifie un champ de la police.
        /// </summary>
        public async Task Modifier(FieldChangeInputModel fieldChangeModel)
        {
            // The match on FieldName is exact and case-sensitive, so a name that differs only in
            // case falls to the default branch.
            switch (fieldChangeModel.FieldName)
            {
                case "PlateFormeProduit":
                    await _police.ModifierPlateFormeProduit(fieldChangeModel.PolicyId, fieldChangeModel.FieldValue);
                    break;
                case "RMR":
                    // The value counts as true only when it is exactly "true" in lower case,
                    // because bool.TrueString is "True" lowered; "True", "1" or null all give
                    // false.
                    await _police.ModifierRabaisSoinsSante(
                        fieldChangeModel.PolicyId, fieldChangeModel.FieldValue == bool.TrueString.ToLower());
                    break;
                default:
                    UpdateIPAPolicyExCommand updatePolicyCommand = Mapper.Map<FieldChangeInputModel, UpdateIPAPolicyExCommand>(fieldChangeModel);
                    await _mediator.RequestThrowAsync(updatePolicyCommand);
                    break;
            }
        }
    }
}
