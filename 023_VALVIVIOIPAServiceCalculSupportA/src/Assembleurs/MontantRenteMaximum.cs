/*
 * Turns rows from an open data reader into TrancheMontantRente objects. One method reads every row
 * into a dictionary keyed by the integer in column 0. The other reads only the first row into a
 * single tranche. The two expect different column orders, so each must be given a query that
 * selects columns in that order.
 */
using System.Collections.Generic;
using System.Data;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Assembleurs;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.Assembleurs
{
    public class MontantRenteMaximum : IMontantRenteMaximum
    {
        #region Methodes
        public Dictionary<int, TrancheMontantRente> AssemblerTranchesMaximalesMontantRentes(
            IDataReader lecteur)
        {
            var dictionnaire = new Dictionary<int, TrancheMontantRente>();
            while (lecteur.Read())
            {
                // Add throws on a duplicate key, so the query must yield at most one row per key;
                // a NULL in column 3 becomes null instead of failing GetInt32.
                dictionnaire.Add(lecteur.GetInt32(0), new TrancheMontantRente
                {
                    MontantRevenu = lecteur.GetInt32(1),
                    MontantRenteMaximale = lecteur.GetInt32(2),
                    MontantRenteAssuranceEmploi = lecteur.IsDBNull(3) ? (int?)null : lecteur.GetInt32(3)
                });
            }
            return dictionnaire;
        }

        public TrancheMontantRente AssemblerTranche(IDataReader lecteur)
        {
            // Only the first row is consumed; the query is expected to produce a single row.
            lecteur.Read();
            var tranche = new TrancheMontantRente
            {
                MontantRenteMaximale = lecteur.GetInt32(0),
                MontantRevenu = lecteur.GetInt32(1),
                MontantRenteMaximaleRegroupementContrat = lecteur.IsDBNull(2) ? (int?)null : lecteur.GetInt32(2),
                MontantRenteAssuranceEmploi = lecteur.IsDBNull(3) ? (int?)null : lecteur.GetInt32(3),
            };

            return tranche;
        }
        #endregion
    }
}
