/*
 * Data-access lookups of income bands: the min and max TrancheMontantRente for an income and
 * family as a tuple, the salary-insurance maximum as an int, and all maximum or minimum bands
 * keyed by int.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers
{
    public interface IMontantRenteMaximumBD
    {
        (TrancheMontantRente trancheMontantRenteMin, TrancheMontantRente trancheMontantRenteMax) ObtenirMontantRenteMax(int montantRevenu, int famille);

        int ObtenirMontantRenteMaxAssuranceSalaire(int montantRevenu);

        Dictionary<int, TrancheMontantRente> ObtenirTranchesMaximalesMontantRentes();

        Dictionary<int, TrancheMontantRente> ObtenirTranchesMinimalesMontantRentes();
    }
}
