/*
 * Validates a birth date and a reference date with the age business component, then asks the same
 * component for the age at the nearest birthday.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Client.BusinessWorkflow
{
    public class Age : IAge
    {
        private BusinessComponent.IAge _ageBC;

        public Age(BusinessComponent.IAge ageBC)
        {
            _ageBC = ageBC;
        }

        public int CalculerAgePlusProcheAnniversaire(DateTime? dateNaissance, DateTime? dateReference)
        {
            List<FendeVan.Clients.Quanedor.Core.Types.Services.Message> messages = _ageBC.ValiderParametres(dateNaissance, dateReference);

            // A non-empty message list stops the call here as a ServiceException carrying every
            // message.
            if (messages.Any())
            {
                throw new FendeVan.Clients.Quanedor.Core.Types.Exceptions.ServiceException(messages);
            }

            return _ageBC.CalculerAgePlusProcheAnniversaire(dateNaissance.Value, dateReference.Value);
        }
    }
}
