/*
 * Computes an illustration from a request XML document and returns an IllustrationResponse. The
 * request is computed as projections or as a summary. The platform code and CPP indicator read
 * from the request pick the ICouvertures, with a binding key, and the IReply that assembles the
 * output. Process adapts the library's server-request type to the same path. A CalculException
 * gives a successful response carrying its message; any other exception gives an unsuccessful one.
 */
using VALVIVIO.IPA.Service.Calcul.Exceptions;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using FendeVan.Engine.Library.Interface;
using System;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Engines.IIllustrationServer;

namespace VALVIVIO.IPA.Service.Calcul.Engines.IIllustrationServer
{
    public class CalculIllustrationServer : global::FendeVan.Engine.Library.Interface.IIllustrationServer, global::FendeVan.Engine.Library.Engines.Illustration.IllustrationServer.IIllustrationServer
    {
        public CalculIllustrationServer()
        {
            _factory = new CalculFactory();
        }

        /// <summary>
        /// With no await inside, the body runs synchronously and the returned task is already
        /// completed.
        /// </summary>
        public async Task<IllustrationResponse> ProcessIllustrationRequest(XDocument illustrationRequest)
        {
            IllustrationResponse iRet;
            IDonneesPolicyBase donneesPolice = new DonneesPolicyBase();

            try
            {
                donneesPolice = _factory.Resolve<IExtracteurPolicy>().ExtrairePlateFormeProduit(illustrationRequest.ToString());

                // The second argument is the key from BindingCalculCouvertures, either
                // "CalculProj" or an empty string.
                ICouvertures Couvertures = _factory.Resolve<ICouvertures>(donneesPolice.PlateformeProduit, BindingCalculCouvertures(donneesPolice));

                Couvertures.Charger(illustrationRequest.ToString(SaveOptions.DisableFormatting));

                // The flag comes from the current HTTP request's items. If it is missing or not a
                // bool, it is null and the summary runs. With no HttpContext, this access throws
                // and lands in the general catch.
                var calculProjection = HttpContext.Current.Items["CalculProjection"] as bool?;

                if (calculProjection.HasValue && calculProjection.Value)
                {
                    Couvertures.CalculerProjections();
                }
                else
                {
                    Couvertures.CalculerSommaire();
                }

                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, true, null, Couvertures, null);
            }
            catch (CalculException ex)
            {
                // Success with only the MessageCalcul, which is null when the exception was built
                // from a message list.
                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, true, null, null, ex.MessageCalcul);
            }
            catch (Exception ex)
            {
                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, false, ex, null, null);
            }

            return iRet;
        }

        /// <summary>
        /// The core's request (RunIllustrationHelper, when an illustration is opened) is calculated
        /// as ProcessIllustrationRequest calculates it; the server file id names no engine here.
        /// </summary>
        public async Task<global::FendeVan.Engine.Library.Engines.Illustration.IllustrationServer.IllustrationResponse> Process(global::FendeVan.Engine.Library.Engines.Illustration.IllustrationServer.IllustrationServerRequest illustrationServerRequest)
        {
            // Awaits the same processing and copies the three result fields into the library's
            // response type.
            var reponse = await ProcessIllustrationRequest(illustrationServerRequest.Request);
            return new global::FendeVan.Engine.Library.Engines.Illustration.IllustrationServer.IllustrationResponse { IsProcessSuccessful = reponse.IsProcessSuccessful, ProcessException = reponse.ProcessException, Response = reponse.Response };
        }

        /// <summary>
        /// Maps the CPP indicator to a binding key: 1 gives "CalculProj", and 0 or any other number
        /// gives an empty string.
        /// </summary>
        private string BindingCalculCouvertures(IDonneesPolicyBase donneesPoliceBase)
        {
            string cleBinding = string.Empty;
            if (donneesPoliceBase.IndicateurCPP == 1)
            {
                cleBinding = "CalculProj";
            }

            return cleBinding;
        }

        private IllustrationResponse PrepareIllustrationResponse(int plateformeProduit, bool successful, Exception excep, ICouvertures couvertures, IMessageCalcul messageCalcul)
        {
            return new IllustrationResponse
            {
                IsProcessSuccessful = successful,
                ProcessException = excep,
                Response = _factory.Resolve<IReply>(plateformeProduit).Assemble(couvertures, messageCalcul)
            };
        }
        private readonly CalculFactory _factory;
    }
}
