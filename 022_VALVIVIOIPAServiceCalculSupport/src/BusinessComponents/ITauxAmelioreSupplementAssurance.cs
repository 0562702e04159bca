/*
 * Declares the steps of the enhanced supplement rate calculation: validate the coverage, adjust it
 * for minors, then look up the rate.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents
{
    public interface ITauxAmelioreSupplementAssurance
    {
        List<IMessageCalcul> ValiderDonneesCouverture(Interfaces.Support.BusinessEntities.DonneesCouverture donneesCouverture);
        /// <summary>
        /// Changes the given coverage in place and returns nothing.
        /// </summary>
        void AjusterDonneesCouverturePourMineur(DonneesCouverture donneesCouverture);
        decimal ObtenirTauxAmelioreSupplementAssurance(DonneesCouverture donneesCouverture);
    }
}
