namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    /// <summary>
    /// Registers the AutoMapper maps of the representative screens.
    /// </summary>
    public class RepresentantMapper
    {
        /// <summary>
        /// The representative view models are built by their assemblers (RepresentantViewModel,
        /// RechercheRepresentantViewModel), not through Mapper, so no map is added to Store.
        /// </summary>
        public static void Configure()
        {
        }
    }
}
