/*
 * Input to CopierClients: the insured ids to copy and the id of the destination policy.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete
{
    public class CopierClientsRequete
    {
        public IEnumerable<int> AssureIds { get; set; }
        public int PolicyIdDestination { get; set; }
    }
}
