/*
 * Turns a custom projection response into a result table view model. Each column is taken in Ordre
 * order and becomes a keyed list of cell values, with a display format obtained from the
 * projection service. Columns whose value is a single int are expanded to fill every row. All
 * other columns must be lists and are copied as they are.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class AssembleurTableauResultat : IAssembleurTableauResultat
    {
        /// <summary>
        /// The projection service is used only to translate each column's format code.
        /// </summary>
        public IProjection _serviceProjection;
        public AssembleurTableauResultat(IProjection serviceProjection)
        {
            _serviceProjection = serviceProjection;
        }

        /// <summary>
        /// RowCount is taken from the first column holding a list of values, as returned by the service, before any sorting.
        /// At least one column must therefore hold a list of values.
        /// </summary>
        public ResultatViewModel AssemblerViewModel(bool estPaiementAbrege, string plateforme, ObtenirColonnesDonneesProjectionReponse colonnes, bool estCPP)
        {
            var resultatViewModel = new ResultatViewModel
            {
                Plateforme = plateforme,
                EstPaiementAbrege = estPaiementAbrege,
                RowCount = colonnes.ColonnesProjectionPersonnalisees.Select(c => c.Valeurs).OfType<IList>().First().Count,
                EstCPP = estCPP
            };

            foreach (var colonne in colonnes.ColonnesProjectionPersonnalisees.OrderBy(o => o.Ordre))
            {
                // A scalar int column is repeated to the table height. For example, value 5 with a
                // RowCount of 3 gives [5, 5, 5].
                if (colonne.Valeurs is int)
                {
                    resultatViewModel.Colonnes.Add(new ResultatColonneViewModel
                    {
                        Key = colonne.Nom,
                        Format = _serviceProjection.ObtenirFormat(colonne.Format),
                        Data = Enumerable.Repeat<object>(colonne.Valeurs, resultatViewModel.RowCount).ToList()
                    });
                }
                else
                {
                    // Any value that is not an int must be an IList, or the cast throws
                    // InvalidCastException. Its items are copied in order.
                    resultatViewModel.Colonnes.Add(new ResultatColonneViewModel
                    {
                        Key = colonne.Nom,
                        Format = _serviceProjection.ObtenirFormat(colonne.Format),
                        Data = ((IList)colonne.Valeurs).Cast<object>().ToList()
                    });
                }
            }

            return resultatViewModel;
        }
    }
}
