/*
 * Sets an insured's status from their age. Parameters are validated first. The insured's
 * establishment date is then fetched and used as the reference date for the age at the nearest
 * birthday, and that age goes back to the client business component. Both components are required
 * at construction.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Client.BusinessWorkflow
{
    public class ClientRefacto : IClientRefacto
    {
        private BusinessComponent.IClientRefacto _clientBC;
        private BusinessComponent.IAge _ageBC;

        public BusinessComponent.IClientRefacto ClientBC
        {
            get
            {
                return _clientBC;
            }
        }

        public BusinessComponent.IAge AgeBC
        {
            get
            {
                return _ageBC;
            }
        }

        public ClientRefacto(BusinessComponent.IClientRefacto clientBC, BusinessComponent.IAge ageBC)
        {
            _clientBC = clientBC ?? throw new ArgumentNullException(@"clientBC");
            _ageBC = ageBC ?? throw new ArgumentNullException(@"ageBC");
        }
        
        public void AjusterStatutClientSelonAge(int? assureId, DateTime? dateNaissance)
        {
            List<FendeVan.Clients.Quanedor.Core.Types.Services.Message> validationMessages = _clientBC.ValiderParametres(assureId, dateNaissance);

            if (validationMessages.Any())
            {
                throw new FendeVan.Clients.Quanedor.Core.Types.Exceptions.ServiceException(validationMessages);
            }

            // Value is read only after validation returned no messages; the age is measured
            // against this date rather than the current date.
            DateTime dateEtablissement = _clientBC.ObtenirDateEtablissement(assureId.Value);
            int ageEnAnnee = _ageBC.CalculerAgePlusProcheAnniversaire(dateNaissance.Value, dateEtablissement);

            // Runs only after both lookups return, so an exception from either skips the status
            // update.
            _clientBC.AjusterStatutAssureSelonAge(assureId.Value, ageEnAnnee);
        }
    }
}
