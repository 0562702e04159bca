namespace FendeVan.Engine.Library.Interface
{
    /// <summary>
    /// Marks the generated context class of a transaction: the public fields that its copybooks
    /// and functions read and write.
    /// </summary>
    public interface IGeneratedContext
    {
    }
}
