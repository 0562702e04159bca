/*
 * Turns a Coverage entity into a CovOptionInformation. An AutoMapper map copies the plain members
 * and maps Transactions onto CovOptionTransactions, while the insured relations and the unique
 * identifier are filled in by hand after mapping. The maps are registered in Configure and read
 * when the mapping engine is built, so the constructor has to call Configure first.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.CovOptions.Common;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Linq;

namespace FendeVan.Core.Workflows.V2.CovOptions.Mappers
{
    [Bind]
    public class CovOptionMapper : BaseMapper, ICovOptionMapper
    {
        public CovOptionMapper()
        {
            Configure();
            // Built after Configure so the configuration sees both maps. A map added to Store
            // after this point would not reach this engine.
            MappingEngine = new AutoMapper.Mapper(new AutoMapper.MapperConfiguration(Store));
        }

        public void Configure()
        {
            Store.CreateMap<Coverage, CovOptionInformation>()
                .ForMember(dest => dest.CovOptionTransactions,
                    opts => { opts.MapFrom(src => src.Transactions); })
                .ForMember(dest => dest.CovOptionInsuredRelations,
                    opts => { opts.Ignore(); });
            Store.CreateMap<Transaction, CovOptionTransactionInformation>();
        }

        public CovOptionInformation MapToCovOptionInformation(Coverage coverageEntity)
        {
            var covOptionInformation = MappingEngine.Map<CovOptionInformation>(coverageEntity);
            // The map ignores CovOptionInsuredRelations, so a null InsuredCoverages leaves that
            // member as the destination type sets it. Otherwise each link becomes a relation
            // carrying only its insured id and type.
            if (coverageEntity.InsuredCoverages != null)
            {
                covOptionInformation.CovOptionInsuredRelations = coverageEntity
                    .InsuredCoverages
                    .Select(x =>
                        new CovOptionInsuredRelationInformation()
                        {
                            InsuredId = x.InsuredId,
                            InsuredType = x.InsuredType
                        }).ToList();
            }

            covOptionInformation.UniqueIdentifier = coverageEntity.CovOptionProductIdentifier();

            return covOptionInformation;
        }
    }
}
