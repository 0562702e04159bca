/*
 * Wraps a request result of type T with its HTTP status code and a message.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities
{
    public class RetourRest<T>
    {
        public T ObjetRetourRequete { get; set; }

        public int CodeHttpRetour { get; set; }

        public string Message { get; set; }

    }
}
