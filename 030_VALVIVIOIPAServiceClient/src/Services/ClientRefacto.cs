/*
 * Wraps the status-by-age workflow as a service call that returns a ServiceException's messages
 * inside a ReponseService instead of throwing; any other exception type still propagates to the
 * caller.
 */
using VALVIVIO.IPA.Service.Client.Interface.Services;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Client.Services
{
    public class ClientRefacto : IClientRefacto
    {
        private Interface.BusinessWorkflow.IClientRefacto _clientBW;

        public Interface.BusinessWorkflow.IClientRefacto ClientBW
        {
            get
            {
                return _clientBW;
            }
        }

        public ClientRefacto(Interface.BusinessWorkflow.IClientRefacto clientBW)
        {
            // The workflow is required, so a null argument fails at construction rather than on
            // the first request.
            _clientBW = clientBW ?? throw new ArgumentNullException(@"clientBW");
        }
        
        public FendeVan.Clients.Quanedor.Core.Types.Services.ReponseService AjusterStatutClientSelonAge(Interface.BusinessEntity.Requete.AjusterStatutClientSelonAgeRequete requete)
        {
            int estSucces = 0;
            List<FendeVan.Clients.Quanedor.Core.Types.Services.Message> messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>();

            try
            {
                _clientBW.AjusterStatutClientSelonAge(requete.AssureId, requete.DateNaissance);
            }
            catch (FendeVan.Clients.Quanedor.Core.Types.Exceptions.ServiceException e)
            {
                messages.AddRange(e.Messages);
                estSucces = 1;
            }

            // EstSucces is true only when no ServiceException was caught; for example, estSucces 1
            // gives false.
            return new FendeVan.Clients.Quanedor.Core.Types.Services.ReponseService { EstSucces = (estSucces == 0), Messages = messages };
        }
    }
}
