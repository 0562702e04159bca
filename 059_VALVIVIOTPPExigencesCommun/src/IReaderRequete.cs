/*
 * Runs one SQL text against a connection string through a wrapper and returns its reader.
 */
using System.Data;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;

namespace VALVIVIO.TPP.Exigences.Commun
{
    public interface IReaderRequete
    {
        IDataReader ObtenirReader(ISQLWrapper sqlWrapper, string chaineConnexion, string requete);
    }
}
