using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface IDesignationProfessionnelle
    {
        /// <summary>
        /// Permet d'assembler les designations professionnelles.
        /// </summary>
        /// <param name="designationsProfessionnelles">Les designations professionnelles disponibles.</param>
        /// <param name="langue">La langue.</param>
        /// <returns>Une liste sur les designations professionnelles.</returns>
        IEnumerable<BusinessEntity.IDesignationProfessionnelle> AssemblerDesignationsProfessionnelles(IEnumerable<IPADesignationPro> designationsProfessionnelles, string langue);

        /// <summary>
        /// Permet d'assembler les designations professionnelles.
        /// </summary>
        /// <param name="designationProfessionnelle">La designation professionnelle disponible.</param>
        /// <param name="langue">La langue.</param>
        /// <returns>Une designation professionnelle.</returns>
        BusinessEntity.IDesignationProfessionnelle AssemblerDesignationProfessionnelle(IPADesignationPro designationProfessionnelle, string langue);

    }
}
