/*
 * Builds one TrancheMontantRente, or a dictionary of maximum bands keyed by int, from an
 * IDataReader; it shares its name with the Services interface.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;
using System.Collections.Generic;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Assembleurs
{
    public interface IMontantRenteMaximum
    {
        TrancheMontantRente AssemblerTranche(IDataReader lecteur);

        Dictionary<int, TrancheMontantRente> AssemblerTranchesMaximalesMontantRentes(IDataReader lecteur);
    }
}
