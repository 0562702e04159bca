namespace FendeVan.Clients.Quanedor.Core.Infrastructure.AutoMapper
{

    public class AutoMapperConfiguration
    {
        /// <summary>
        /// Forces the model mappings in the other assembly to be set up at startup.
        /// </summary>
        public static void Configure()
        {
            //Obsolète car il n'est pas à la bonne place.
            //Depuis que notre main application assembly est avec FendeVan,
            //on oblige de s'assurer au démarrage des mapper dans les autres assemblé sont instaurés.
            
            IPAModelsMapper.Configure();
        }
    }
}
