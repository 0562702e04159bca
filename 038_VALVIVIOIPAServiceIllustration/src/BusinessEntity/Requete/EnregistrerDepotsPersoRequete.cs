/*
 * Request holding a policy id and its list of duration-amount deposit pairs.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class EnregistrerDepotsPersoRequete : IEnregistrerDepotsPersoRequete
    {
        public int PoliceId { get; set; }

        /// <summary>
        /// Name spelled as declared; callers must use this exact name.
        /// </summary>
        public List<IDureeMontant> ListeDureeeMontantDeporspecifie { get; set; }
    }
}
