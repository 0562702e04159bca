/*
 * Returns a duration that is null when none is given.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse
{
    public class ReinitialiserDureeReponse : IReinitialiserDureeReponse
    {
        public int? Duree { get; set; }
    }
}
