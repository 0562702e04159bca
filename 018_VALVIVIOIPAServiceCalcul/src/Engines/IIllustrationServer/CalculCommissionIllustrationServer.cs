/*
 * Computes commissions for a request XML document and wraps the result in an IllustrationResponse.
 * The product platform read from the request selects both pieces through CalculFactory: the
 * ICouvertures that loads the request and computes, and the IReplyCommission that builds the
 * reply. Extraction must therefore come first.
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
    public class CalculCommissionIllustrationServer : ICommissionIllustrationServer
    {
        public CalculCommissionIllustrationServer()
        {
            _factory = new CalculFactory();
        }
        public IllustrationResponse CalculerCommissions(XDocument requeteCommission)
        {
            IllustrationResponse iRet;
            // Pre-set so the catch blocks can still read PlateformeProduit, which stays 0 if
            // extraction throws.
            IDonneesPolicyBase donneesPolice = new DonneesPolicyBase();

            try
            {
                donneesPolice = _factory.Resolve<IExtracteurPolicy>().ExtrairePlateFormeProduit(requeteCommission.ToString());

                ICouvertures Couvertures = _factory.Resolve<ICouvertures>(donneesPolice.PlateformeProduit);

                Couvertures.Charger(requeteCommission.ToString(SaveOptions.DisableFormatting));
                Couvertures.CalculerCommission();

                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, true, null, Couvertures, null);
            }
            catch (CalculException ex)
            {
                // A CalculException still counts as successful processing. Only its MessageCalcul
                // goes into the reply, and that is null for an exception built from a message
                // list.
                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, true, null, null, ex.MessageCalcul);
            }
            catch (Exception ex)
            {
                // Any other exception marks the response unsuccessful and carries the exception
                // itself.
                iRet = PrepareIllustrationResponse(donneesPolice.PlateformeProduit, false, ex, null, null);
            }

            return iRet;
        }

        private IllustrationResponse PrepareIllustrationResponse(int plateformeProduit, bool successful, Exception excep, ICouvertures couvertures, IMessageCalcul messageCalcul)
        {
            // The reply is assembled on every path, with null coverages on the error paths.
            return new IllustrationResponse
            {
                IsProcessSuccessful = successful,
                ProcessException = excep,
                Response = _factory.Resolve<IReplyCommission>(plateformeProduit).Assemble(couvertures, messageCalcul)
            };
        }
        private readonly CalculFactory _factory;
    }
}
