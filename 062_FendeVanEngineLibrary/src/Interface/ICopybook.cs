namespace FendeVan.Engine.Library.Interface
{
    /// <summary>
    /// Marks a generated copybook class; each one brings its own Process for its generated
    /// context.
    /// </summary>
    public interface ICopybook
    {
    }
}
