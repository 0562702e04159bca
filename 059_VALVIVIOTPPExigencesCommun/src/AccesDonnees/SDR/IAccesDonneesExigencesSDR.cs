/*
 * Declares queries that each return a forward-only data reader, obtained through the given SQL
 * wrapper, for one table: selection, codes, chart names, requirements or relations.
 */
using System.Data;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;

namespace VALVIVIO.TPP.Exigences.Commun.AccesDonnees.SDR
{
    public interface IAccesDonneesExigencesSDR
    {
        IDataReader ObtenirReaderExigencesSelection(ISQLWrapper sqlWrapper);
        IDataReader ObtenirReaderTableCodes(ISQLWrapper sqlWrapper);
        IDataReader ObtenirReaderExigencesChartName(ISQLWrapper sqlWrapper);
        IDataReader ObtenirReaderExigencesRequirement(ISQLWrapper sqlWrapper);
        IDataReader ObtenirReaderRelationExigence(ISQLWrapper sqlWrapper);
    }
}
