/*
 * Two plain data holders: one describes a company policyholder, the other groups individual and
 * company policyholders into separate lists.
 */
using System.Collections.Generic;
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class PreneurEntrepriseViewModel
    {
        public string RaisonSocialeNom { get; set; }
        public int TypeRaisonSociale { get; set; }
        public int EntrepriseId { get; set; }
        public int PolicyId { get; set; }
        public bool EstPreneur { get; set; }
    }

    public class PreneursViewModel
    {
        /// <summary>
        /// Neither list is created here, so both stay null until assigned.
        /// </summary>
        public List<PreneurViewModel> Individus { get; set; }

        public List<PreneurEntrepriseViewModel> PreneursEntreprises { get; set; }
    }
}
