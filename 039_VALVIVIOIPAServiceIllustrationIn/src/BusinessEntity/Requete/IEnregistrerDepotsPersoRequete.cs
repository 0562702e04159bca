using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input shared by EnregistrerDepotsPersonnalises and both of its Valider methods: a PoliceId
    /// and a list of IDureeMontant.
    /// </summary>
    public interface IEnregistrerDepotsPersoRequete
    {
        int PoliceId { get; set; }

        List<IDureeMontant> ListeDureeeMontantDeporspecifie { get; set; }
    }
}
