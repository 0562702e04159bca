namespace FendeVan.Engine.Library.Interface
{
    /// <summary>
    /// Entry point of a generated transaction, found through its TransactionGuid attribute. The
    /// generated context is passed as object, so each transaction casts it to its own type.
    /// </summary>
    public interface ITransaction
    {
        void Process(IllustrationContext illusCtx, object genCtx);
    }
}
