/*
 * Supplies the chart-name and requirement value lists that become SQL IN filters.
 */
using System.Collections.Generic;

namespace VALVIVIO.TPP.Exigences.Commun.AccesDonnees.SDR
{
    public interface IListesDonneesSDR
    {
        List<string> ObtenirListeChartNameValeursExign();
        List<string> ObtenirListeRequirementValeursExign();
    }
}
