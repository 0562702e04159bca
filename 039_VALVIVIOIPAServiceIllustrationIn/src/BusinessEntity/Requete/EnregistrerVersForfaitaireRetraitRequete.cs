/*
 * Carries a policy id with two lists of duration-and-amount entries, one for lump-sum payments and
 * one for withdrawals, both using VersementForfaitaireRetrait.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class EnregistrerVersForfaitaireRetraitRequete
    {
        public int PoliceId { get; set; }
        public List<VersementForfaitaireRetrait> ListeVersementsForfaitaires { get; set; }
        public List<VersementForfaitaireRetrait> ListeRetrait { get; set; }
    }
}
