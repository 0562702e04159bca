using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface IReseau
    {
        /// <summary>
        /// Assemble les réseaux depuis la BD
        /// </summary>
        IEnumerable<BusinessEntity.IReseau> AssemblerReseaux(IEnumerable<IPAReseau> reseaux);

        /// <summary>
        /// Assemble le réseau depuis la BD
        /// </summary>
        BusinessEntity.IReseau AssemblerReseau(IPAReseau reseau);
    }
}
