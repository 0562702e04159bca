/*
 * Declares the single call that maps calculation messages for a policy to an ordered sequence of
 * UI validation messages.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.Calcul;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Assembleurs.Calcul
{
    public interface IAssembleurMessageCalcul
    {
        IEnumerable<ValidationMessage> AssemblerListeValidationMessageUI(Messages messages, IPAPolicyEx police);
    }
}
