/*
 * Builds a new, unsaved Insured from an insured configuration. The mapper fills in the entity,
 * then one InsuredRoleCodeType is added for each role code type option in the configuration.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.Insureds.Mappers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Insureds.Helpers
{
    [Bind]
    public class CreateInsuredFromConfigurationHelper : ICreateInsuredFromConfigurationHelper
    {
        private readonly IInsuredsMapper _insuredsMapper;

        public CreateInsuredFromConfigurationHelper(IInsuredsMapper insuredsMapper)
        {
            _insuredsMapper = insuredsMapper;
        }

        public Insured Create(InsuredConfiguration insuredConfiguration)
        {
            var insured = _insuredsMapper.MapToInsured(insuredConfiguration);

            // Snapshot the role code types that were selected for this product configuration.
            foreach (var roleCodeTypeOption in insuredConfiguration.RoleCodeTypeOptionList)
            {
                // Each entry points back to the insured object itself rather than carrying an id,
                // so the relationship comes from the object graph whenever that graph is saved.
                insured.InsuredRoleCodeTypes.Add(new InsuredRoleCodeType
                {
                    RoleCodeType = roleCodeTypeOption.RoleCodeType,
                    Insured = insured
                });
            }

            return insured;
        }
    }
}
