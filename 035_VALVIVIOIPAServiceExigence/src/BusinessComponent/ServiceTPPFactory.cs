#region

using VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent;
using TPP42;

#endregion

namespace VALVIVIO.IPA.Service.Exigence.BusinessComponent
{
    /// <summary>
    /// classe factory du service TPP
    /// </summary>
    public class ServiceTPPFactory : IServiceTPPFactory
    {
        /// <summary>
        /// contient la valeur pour indiquer si le service tpp est local
        /// </summary>
        private bool _EstLocal;

        /// <summary>
        /// initialise une nouvelle instance du service
        /// </summary>
        /// <param name="estLocal">indique si service TPP est local</param>
        public ServiceTPPFactory(bool estLocal)
        {
            // The choice is fixed when the factory is built; every later call to Obtenir returns
            // the same kind of service.
            _EstLocal = estLocal;
        }

        /// <summary>
        /// obtenir une instance du service TPP
        /// </summary>
        /// <returns>service TPP</returns>
        public IServiceTPP Obtenir()
        {
            if (_EstLocal)
            {
                // The in-process engine needs no endpoint configuration.
                return new ServiceTPPLocal();
            }
            else
            {
                // "ServiceTpp42" must match the name of a client endpoint in the application
                // configuration, or the client constructor throws. Each call creates a new client.
                return new ServiceTPP(new GestionReglesExigencesClient("ServiceTpp42"));
            }
        }
    }
}
