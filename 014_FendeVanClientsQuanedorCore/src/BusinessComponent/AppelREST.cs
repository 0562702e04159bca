/*
 * Sends blocking JSON GET and POST requests through Flurl and returns the outcome as a
 * RetourRest<T>: the HTTP status, the deserialized body on success, and a message on failure. Both
 * calls build a fresh client with the same headers, wait on the async call, and read the body
 * through ReadFromJson. A failure raised as HttpResponseException or FlurlHttpException becomes a
 * status code in the result rather than an exception; any other exception reaches the caller.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Common.Logging;
using VALVIVIO.APA.Generic.Exceptions;
using FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities;
using Newtonsoft.Json;
using Flurl.Http;

namespace FendeVan.Clients.Quanedor.Core.BusinessComponent
{
    public class AppelREST : IAppelREST
    {   
        private readonly ILog _log = LogManager.GetLogger(typeof(AppelREST));

        public RetourRest<T> Get<T>(string url, string apiVersion, string langue, string token)
        {
            RetourRest<T> retour = new RetourRest<T>();
                       
            FlurlClient client = PreparationAppelRest(apiVersion, langue, token);
            try
            {
                // Waiting twice on the same task sends only one request; the second wait just
                // reads the finished response.
                var task = client.Request(url).GetAsync();                                
                retour.CodeHttpRetour = (int)task.GetAwaiter().GetResult().StatusCode;
                retour.ObjetRetourRequete = ReadFromJson<T>(task.GetAwaiter().GetResult());                                           
            }
            catch (HttpResponseException ex)
            {
                _log?.Trace($"Appel Get MS, Erreur generic http reçu : {retour.CodeHttpRetour}.");
                retour.CodeHttpRetour = (int)ex.HttpStatusCode;
                retour.Message = ex.Message;                
            }           
            catch (Flurl.Http.FlurlHttpException ex)
            {
                // By default Flurl throws FlurlHttpException for a non-success status, which is
                // how error statuses reach this block. A null status means no response came back,
                // as on a timeout or a lost connection, and the result then reports 500.
                if (ex.Call.HttpStatus == null)
                {
                    retour.CodeHttpRetour = (int)System.Net.HttpStatusCode.InternalServerError;
                }
                else
                {
                    retour.CodeHttpRetour = (int)ex.Call.HttpStatus;
                    // The error body is read as a RetourErreurHttpResponse and only its Message is
                    // kept. A body that is not JSON, such as plain text "Service down", is kept
                    // whole. JSON with no Message field leaves Message null.
                    string msg = ex.GetResponseStringAsync().GetAwaiter().GetResult();
                    try
                    {
                        retour.Message = DeserializeObject<RetourErreurHttpResponse>(msg)?.Message;
                    }
                    catch (JsonException)
                    {
                        retour.Message = msg;
                    }
                }

                if (_log != null)
                {
                    _log.Trace($"Appel Get MS, Erreur http reçu : {retour.CodeHttpRetour}.");
                }                            
            }
            return retour;     
        }

        public RetourRest<T> Post<T>(string url, string apiVersion, string langue, string token, string uri, object postData)
        {
            RetourRest<T> retour = new RetourRest<T>();                       
            try
            {
                FlurlClient client = PreparationAppelRest(apiVersion, langue, token, uri);
                // Newtonsoft serializes a string argument as a quoted JSON string, so the Base64
                // token from TokenGen is sent with surrounding quotes.
                string json = JsonConvert.SerializeObject(postData);
                var data = new StringContent(json);
                data.Headers.ContentType = new MediaTypeHeaderValue("application/json"); 
                // Set before sending; it is replaced by the real status once a response arrives.
                retour.CodeHttpRetour = (int)System.Net.HttpStatusCode.OK;
                var task = client.Request(url).PostAsync(data);
                retour.CodeHttpRetour = (int)task.GetAwaiter().GetResult().StatusCode;
                retour.ObjetRetourRequete = ReadFromJson<T>(task.GetAwaiter().GetResult());                                           
            }
            catch (HttpResponseException ex)
            {
                _log?.Trace($"Appel Post MS, Erreur generic http reçu : {retour.CodeHttpRetour}.");
                retour.CodeHttpRetour = (int)ex.HttpStatusCode;
                retour.Message = ex.Message;
            }            
            catch (Flurl.Http.FlurlHttpException ex)
            {
                // Unlike Get, this block does not read the error body, so Message stays null for a
                // Flurl failure.
                if (ex.Call.HttpStatus == null)
                {
                    retour.CodeHttpRetour = (int)System.Net.HttpStatusCode.InternalServerError;
                }
                else
                {
                    retour.CodeHttpRetour = (int)ex.Call.HttpStatus;
                }

                if (_log != null)
                {
                    _log.Trace($"Appel Post MS, Erreur http reçu : {retour.CodeHttpRetour}.");
                }
            }     
            
            return retour;

        }


        /// <summary>
        /// Each call gets a new client carrying API-Version and Accept-language. Authorization and
        /// URI are added only when non-empty, and the token goes in as given, with no scheme
        /// prefix.
        /// </summary>
        private FlurlClient PreparationAppelRest(string apiVersion, string langue, string token, string uri = null)
        {
            // Appel du REST
            FlurlClient client = new FlurlClient();

            client.WithHeader("API-Version", apiVersion)
                  .WithHeader("Accept-language", langue);

            if(!string.IsNullOrEmpty(token))
            {
                client.WithHeader("Authorization", token);
            }

            if(!string.IsNullOrEmpty(uri))
            {
                client.WithHeader("URI", uri);
            }


            return client;

        }

        /// <summary>
        /// A response with no content yields default(T), which is null for a class. Otherwise the
        /// whole body is read synchronously and deserialized with Newtonsoft.
        /// </summary>
        private T ReadFromJson<T>(HttpResponseMessage response)
        {
            if (response.Content == null)
                return default(T);

            var content = response.Content.ReadAsStringAsync().Result;

            return DeserializeObject<T>(content);
        }

        private T DeserializeObject<T>(string content)
        {            
            return JsonConvert.DeserializeObject<T>(content);
        }
    }
}
