/*
 * Defines and runs an AutoMapper map from TransactionConfiguration to Transaction that turns "no
 * value" markers into nulls and leaves some members unset. The constructor registers the map in
 * the inherited Store and then builds the engine from it, so Configure has to run first.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Transactions.Mappers
{
  [Bind]
  public class TransactionMapper : BaseMapper, ITransactionMapper
  {
    public TransactionMapper()
    {
      Configure();
      MappingEngine = new AutoMapper.Mapper(new AutoMapper.MapperConfiguration(Store));
    }

    public void Configure()
    {
			// PremiumOffsetNone and each enum left at its default (the member equal to zero) mean
			// no selection, so they become null; for example a MnemonicStartAge at default maps to
			// null while any other value is copied. StartAge, StartYear, SolveType and Unit are
			// ignored and keep the new Transaction's own values.
			Store.CreateMap<TransactionConfiguration, Transaction>()
			  .ForMember(dest => dest.SubType, opts => opts.MapFrom(src => src.SubType != TransactionSubType.PremiumOffsetNone ? src.SubType : (TransactionSubType?)null))
        .ForMember(dest => dest.TertiaryType, opts => opts.MapFrom(src => src.TertiaryType != default(TransactionTertiaryType) ? src.TertiaryType : (TransactionTertiaryType?)null))
        .ForMember(dest => dest.StartAge, opts => opts.Ignore())
        .ForMember(dest => dest.StartYear, opts => opts.Ignore())
        .ForMember(dest => dest.SolveType, opts => opts.Ignore())
        .ForMember(dest => dest.MnemonicStartAge, opts => opts.MapFrom(src => src.MnemonicStartAge == default(MnemonicAge) ? (MnemonicAge?)null : src.MnemonicStartAge))
        .ForMember(dest => dest.MnemonicEndAge, opts => opts.MapFrom(src => src.MnemonicEndAge == default(MnemonicAge) ? (MnemonicAge?)null : src.MnemonicEndAge))
        .ForMember(dest => dest.Unit, opts => opts.Ignore());
    }

    public Transaction MapToTransaction(TransactionConfiguration transactionConfiguration)
    {
      return MappingEngine.Map<Transaction>(transactionConfiguration);
    }
  }
}
