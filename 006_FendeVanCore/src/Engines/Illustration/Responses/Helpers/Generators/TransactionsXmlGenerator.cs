/*
 * Produces a small XML element that flags whether a policy has any withdrawal and any loan
 * transaction, each written as "1" or "0". It uses the caller's database context when one is
 * given, otherwise one from the factory for the current schema. The two existence queries run one
 * after the other.
 */
namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators
{
    using System.Data.Entity;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Models.DatabaseContexts.Factory;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Constants;

    [Bind]
    public class TransactionsXmlGenerator : ITransactionsXmlGenerator
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public TransactionsXmlGenerator(IFendeVanDbContextFactory dbContextFactory)
        {
            this._dbContextFactory = dbContextFactory;
        }

        public async Task<XElement> GenerateXml(int policyId, IFendeVanDbContext fendeVanDbContext = null)
        {
            var dbContext = fendeVanDbContext ?? this._dbContextFactory.Get(SchemaName.CurrentDb);
            var planInformation = new XElement("PlanInformtion");
            // AnyAsync stops at the first match, so each flag costs one existence query rather
            // than loading rows. The loan query starts only after this one completes.
            var hasWithdrawals = await dbContext.Transactions.AnyAsync(ct => ct.PolicyId == policyId
                && ct.TransactionType == TransactionType.Withdrawal);
            var hasLoan = await dbContext.Transactions.AnyAsync(ct => ct.PolicyId == policyId
                && ct.TransactionType == TransactionType.Loan);

            planInformation.Add(new XElement("HasWithdrawal", hasWithdrawals ? "1" : "0"));
            planInformation.Add(new XElement("HasLoan", hasLoan ? "1" : "0"));

            return planInformation;
        }

    }
}
