/*
 * Holds validation messages from a premium structure change; Messages is null until assigned.
 */
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ModifierStructurePrimeReponse
    {
        public List<ValidationMessage> Messages { get; set; }
    }
}
