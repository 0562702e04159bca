/*
 * Network with its default designation and centre ids, and its lists of designations and financial
 * centres.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class Reseau: IReseau
    {
        public int Id { get; set; }
        public string Nom { get; set; }
        /// <summary>
        /// Default ids are plain ints, not references to the listed objects.
        /// </summary>
        public int DesignationProfessionnelleParDefaut { get; set; }
        public int CentreFinancierParDefaut { get; set; }
        public IEnumerable<IDesignationProfessionnelle> DesignationsProfessionnelles { get; set; }
        public IEnumerable<ICentreFinancier> CentresFinanciers { get; set; }
    }
}
