/*
 * Exposes the age calculation as a service call. It forwards the request's dates to the age
 * workflow and turns a ServiceException into collected messages. The age assembler then builds the
 * response from the age, a status flag and those messages.
 */
using VALVIVIO.IPA.Service.Client.Interface.Services;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Client.Services
{
    public class Age : IAge
    {
        private BusinessWorkflow.IAge _ageBW;
        private Assembleur.IAge _ageAssembleur;

        public Age(BusinessWorkflow.IAge ageBW, Assembleur.IAge ageAssembleur)
        {
            _ageBW = ageBW;
            _ageAssembleur = ageAssembleur;
        }
        
        public FendeVan.Clients.Quanedor.Core.Types.Services.ReponseService<Interface.BusinessEntity.Reponse.CalculerAgeReponse> CalculerAgePlusProcheAnniversaire(Interface.BusinessEntity.Requete.CalculerAgeRequete requete)
        {
            // Stays 0 when the workflow call returns. It becomes 1 when a ServiceException is
            // caught, and age then stays 0.
            int estSucces = 0;
            int age = 0;
            List<FendeVan.Clients.Quanedor.Core.Types.Services.Message> messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>();

            try
            {
                age = _ageBW.CalculerAgePlusProcheAnniversaire(requete.DateNaissance, requete.DateReference);
            }
            catch (FendeVan.Clients.Quanedor.Core.Types.Exceptions.ServiceException e)
            {
                messages.AddRange(e.Messages);
                estSucces = 1;
            }

            return _ageAssembleur.AssemblerCalculAgeReponse(age, estSucces, messages);
        }
    }
}
