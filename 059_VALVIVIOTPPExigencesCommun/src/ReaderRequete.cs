/*
 * Opens the wrapper's connection, runs the SQL text as a SqlCommand with default behavior and
 * returns the resulting reader, wrapping any failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using VALVIVIO.TPP.Exceptions.Commun;

namespace VALVIVIO.TPP.Exigences.Commun
{
    public class ReaderRequete : IReaderRequete
    {
        public IDataReader ObtenirReader(ISQLWrapper sqlWrapper, string chaineConnexion, string requete)
        {
            try
            {
                return ObtenirReaderDeLaRequete(sqlWrapper, chaineConnexion, requete);
            }
            catch (Exception ex)
            {
                // Any exception, whether from opening or from executing, is rethrown as a
                // TPPAccesDonneesException built from the query text and the caught exception.
                throw new TPPAccesDonneesException(requete, ex);
            }
        }

        private IDataReader ObtenirReaderDeLaRequete(ISQLWrapper sqlWrapper, string chaineConnexion, string requete)
        {
            // The connection is opened before execution, and the reader is returned unread and not
            // closed here.
            sqlWrapper.OuvrirConnection(chaineConnexion);
            var sqlCommand = new SqlCommand(requete);
            return sqlWrapper.ExecuterSqlCommand(sqlCommand, CommandBehavior.Default);
        }
    }
}
