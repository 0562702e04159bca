/*
 * Processes an illustration request through one of two paths. When the local calculation engine
 * service is running, the request goes to it over HTTP. Otherwise the in-process engine library
 * handles it directly. The HTTP path wraps the request XML and file id in an
 * OfflineIllustrationRequest, posts it as JSON to api/process, and reads back an
 * IllustrationResponse. It logs the elapsed time together with the policy product code. Any
 * failure on that path is logged and rethrown as CommunicationException. The fallback path passes
 * its exceptions through unchanged.
 */
using FendeVan.Core.Engines.Illustration.IllustrationServer.Offline;
using FendeVan.Engine.Library.Engines.Illustration.IllustrationServer;
using FendeVan.Core.Engines.Illustration.Helpers;
using log4net;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Illustration.IllustrationServer
{
    public class OfflineIllustrationServer : IIllustrationServer
    {
        #region Dependent variables

        private readonly IOfflineIllustrationServerHelper _offlineIllustrationServerHelper;
        private readonly Engine.Library.Engines.Illustration.IllustrationServer.IOfflineIllustrationServer _offlineIllustrationServer;
        private readonly IXmlHelper _xmlHelper;
        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection when the
        /// instance is constructed.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Dependent variables

        #region Constructors

        public OfflineIllustrationServer(IOfflineIllustrationServerHelper offlineIllustrationServerHelper, Engine.Library.Engines.Illustration.IllustrationServer.IOfflineIllustrationServer offlineIllustrationServer, IXmlHelper xmlHelper)
        {
            _offlineIllustrationServerHelper = offlineIllustrationServerHelper;
            _offlineIllustrationServer = offlineIllustrationServer;
            _xmlHelper = xmlHelper;
        }

        #endregion Constructors

        #region IIllustrationServer interface

        /// <summary>
        /// Process a well formated illustration request with a sucess/error response.
        /// </summary>
        /// <param name="illustrationServerRequest"></param>
        /// <seealso cref="OfflineIllustrationServerHelper"/>
        public async Task<IllustrationResponse> Process(IllustrationServerRequest illustrationServerRequest)
        {
            #region Error handling

            // Verify if the Offline Illustration Engine is started, if not just use plain old non service version.
            if (_offlineIllustrationServerHelper.IsStarted() == false)
            {
                _log.Info("OfflineIllustrationServer service is not running, use the calc engine library directly. This is a fail safe.");

                // The fallback receives the same request object and returns the same response
                // type, so callers cannot tell which path served them.
                return await _offlineIllustrationServer.Process(illustrationServerRequest);
            }

            #endregion Required argument verifications

            #region Global variables + client definition

            try
            {
                OfflineIllustrationRequest offlineIllustrationRequest = new OfflineIllustrationRequest()
                {
                    IllustrationRequest = illustrationServerRequest.Request.ToString(),
                    IllustrationServerFileId = illustrationServerRequest.RequestFileId
                };

                // The product code is read only for the log messages below and does not change
                // what is sent.
                string requestProductCode = _xmlHelper.GetChildText(illustrationServerRequest.Request.Root, "/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductCode");

                // The timer covers client creation, the post and deserializing the response, but
                // not the service check or the XML read above it.
                Stopwatch dengineTimer = new Stopwatch();
                dengineTimer.Start();

                HttpResponseMessage httpResponseMessage = await _offlineIllustrationServerHelper.GetHttpClient().PostAsJsonAsync("api/process", offlineIllustrationRequest);

                // The body is deserialized whatever the HTTP status. Success is judged only by
                // IsProcessSuccessful, and an unreadable body throws into the catch below.
                IllustrationResponse response = await httpResponseMessage.Content.ReadAsAsync<IllustrationResponse>();

                dengineTimer.Stop();

                // An unsuccessful response is logged as an error but still returned to the caller,
                // not thrown.
                if (response.IsProcessSuccessful)
                {
                    _log.InfoFormat("Successful execution time : {0}ms [{1}]", dengineTimer.ElapsedMilliseconds, requestProductCode);
                }
                else
                {
                    _log.ErrorFormat("Error will executing time {0}", requestProductCode);
                }

                return response;
            }
            catch (Exception ex)
            {
                _log.Error("Error executing calc", ex);
                // Every exception on the HTTP path, including connection and deserialization
                // errors, reaches callers as CommunicationException with the original kept as the
                // inner exception.
                throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", ex);
            }

            #endregion
        }

        #endregion IIllustrationServer interface
    }
}
