/*
 * Service input for AjusterStatutClientSelonAge, mirroring the workflow method's two nullable
 * parameters.
 */
using System;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete
{
    public class AjusterStatutClientSelonAgeRequete
    {
        public int? AssureId { get; set; }
        public DateTime? DateNaissance { get; set; }
    }
}
