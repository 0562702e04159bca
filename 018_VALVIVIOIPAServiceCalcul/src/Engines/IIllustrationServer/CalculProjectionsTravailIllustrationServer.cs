/*
 * Runs projections for a request XML document on every call and returns the result as XML. The
 * platform code read from the request selects the ICouvertures, the IReply and the IAsXml
 * converter through CalculFactory. The converter also receives the unformatted request XML and the
 * coverage object, which is null on the error paths. A CalculException still gives a successful
 * response with its message; any other exception gives an unsuccessful one.
 */
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Exceptions;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Engines.IIllustrationServer;
using FendeVan.Engine.Library.Interface;
using System;
using System.Xml.Linq;


namespace VALVIVIO.IPA.Service.Calcul.Engines.IIllustrationServer
{
    public class CalculProjectionsTravailIllustrationServer : IProjectionsTravailIllustrationServer
    {
        public CalculProjectionsTravailIllustrationServer()
        {
            _factory = new CalculFactory();
        }

        public IllustrationResponse CalculerProjection(XDocument illustrationRequest)
        {
            IllustrationResponse iRet;
            IDonneesPolicyBase donneesPolice = new DonneesPolicyBase();

            try
            {
                // If this throws, PlateformeProduit keeps its default 0, and that value selects
                // the reply and the converter in the catch blocks.
                donneesPolice = _factory.Resolve<IExtracteurPolicy>().ExtrairePlateFormeProduit(illustrationRequest.ToString());

                ICouvertures Couvertures = _factory.Resolve<ICouvertures>(donneesPolice.PlateformeProduit);
                Couvertures.Charger(illustrationRequest.ToString(SaveOptions.DisableFormatting));
                Couvertures.CalculerProjections();

                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, true, null, Couvertures, null,illustrationRequest.ToString(SaveOptions.DisableFormatting));
            }
            catch (CalculException ex)
            {
                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, true, null, null, ex.MessageCalcul,illustrationRequest.ToString(SaveOptions.DisableFormatting));
            }
            catch (Exception ex)
            {
                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, false, ex, null, null, illustrationRequest.ToString(SaveOptions.DisableFormatting));
            }

            return iRet;
        }

        /// <summary>
        /// xml111 is the request serialised without formatting, computed again by each caller.
        /// </summary>
        private IllustrationResponse PrepareIllustrationResponse(int plateformeProduit, bool successful, Exception excep, ICouvertures couvertures, IMessageCalcul messageCalcul, string xml111)
        {
            // The IReply output is built first, then handed to IAsXml.ToXml to form the response
            // body.
            return new IllustrationResponse
            {
                IsProcessSuccessful = successful,
                ProcessException = excep,
                Response = _factory.Resolve<IAsXml>(plateformeProduit).ToXml(_factory.Resolve<IReply>(plateformeProduit).Assemble(couvertures, messageCalcul), xml111, couvertures)
            };
        }

        private readonly CalculFactory _factory;
    }
}
