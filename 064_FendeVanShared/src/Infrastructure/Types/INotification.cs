namespace FendeVan.Shared.Infrastructure.Types
{
    /// <summary>
    /// A notification the mediator can hold back (stack) and send later.
    /// </summary>
    public interface INotification
    {
    }
}
