/*
 * Coverage entity and an optional date for looking up its plan code.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using System;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class DeterminerCodePlanRequete
    {
        public IPACoverageEx Protection { get; set; }

        public DateTime? Date { get; set; }
    }
}
