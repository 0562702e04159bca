/*
 * Declares how stored financial-centre records become financial-centre entities, either one at a
 * time or as a whole sequence, with a language string passed to each call.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface ICentreFinancier
    {
        IEnumerable<BusinessEntity.ICentreFinancier> AssemblerCentresFinanciers(IEnumerable<IPACentreFinancier> centresFinanciers, string langue);
        BusinessEntity.ICentreFinancier AssemblerCentreFinancier(IPACentreFinancier centreFinancier, string langue);
    }
}
