/*
 * Declares the blocking GET and POST calls that return a RetourRest<T>, plus the error-body shape
 * whose Message AppelREST.Get copies into the result when a request fails.
 */
using FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities;

namespace FendeVan.Clients.Quanedor.Core.BusinessComponent
{
    public interface IAppelREST
    {

        RetourRest<T> Get<T>(string url, string apiVersion, string langue, string token);
        RetourRest<T> Post<T>(string url, string apiVersion, string langue, string token, string uri, object postData);
    }

    #region  Modèles

    public class RetourErreurHttpResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public object Extensions { get; set; }
    }
    #endregion
}
