/*
 * Declares how a special-rating entity is applied onto a stored policy record, with the adjustment
 * returning a sequence of strings.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface IModifierCotationSpecialePoliceRequete
    {
        IEnumerable<string> AjusterCotationSpecialePolice(ICotationSpecialePolice source, IPAPolicyEx destination);
    }
}
