/*
 * Turns a TransactionConfiguration into a new Transaction by handing it whole to the injected
 * transaction mapper, so every conversion rule lives in that mapper rather than here.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.V2.Transactions.Mappers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Transactions.Helpers
{
  [Bind]
  public class CreateTransactionFromConfigurationHelper : ICreateTransactionFromConfigurationHelper
  {
    private readonly ITransactionMapper _transactionMapper;

    public CreateTransactionFromConfigurationHelper(ITransactionMapper transactionMapper)
    {
      _transactionMapper = transactionMapper;
    }

    public Transaction Create(TransactionConfiguration transactionConfiguration)
    {
      return _transactionMapper.MapToTransaction(transactionConfiguration);
    }
  }
}
