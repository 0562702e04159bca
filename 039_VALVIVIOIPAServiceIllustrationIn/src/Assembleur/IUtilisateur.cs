/*
 * Declares how business-card records become user entities, using two id-to-name dictionaries that
 * supply network and financial-centre names.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface IUtilisateur
    {
        IEnumerable<BusinessEntity.IUtilisateur> Assembler(IEnumerable<IPABusinessCardEx> utilisateurs, Dictionary<int, string> nomsReseau, Dictionary<int, string> nomsCentreFinancier);
    }
}
