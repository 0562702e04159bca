namespace FendeVan.Core.Workflows.Roles.Queries
{
    using ShortBus;

    /// <summary>
    /// The roles query.
    /// </summary>
    public class RolesQuery : IRequest<RolesQueryResponse>
    {
    }
}
