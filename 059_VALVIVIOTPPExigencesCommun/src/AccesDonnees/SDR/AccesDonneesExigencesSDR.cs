/*
 * Supplies data readers over the SDR query texts. Each public method sends one constant, with the
 * inherited ChaineConnexion, through ObtenirReader, which resolves an IReaderRequete from the
 * container on every call. The caller supplies the wrapper and owns the returned reader, disposing
 * it after reading as DeterminerExigencesAccesDonnees and ListesDonneesSDR do.
 */
using System.Data;
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun.AccesDonnees;
using Unity;

namespace VALVIVIO.TPP.Exigences.Commun.AccesDonnees.SDR
{
    public partial class AccesDonneesExigencesSDR : AccesDonneesBase, IAccesDonneesExigencesSDR
    {
        public IDataReader ObtenirReaderExigencesSelection(ISQLWrapper sqlWrapper)
        {
            return ObtenirReader(sqlWrapper, ChaineConnexion, SELECT_REQ_NM);
        }

        public IDataReader ObtenirReaderTableCodes(ISQLWrapper sqlWrapper)
        {
            return ObtenirReader(sqlWrapper, ChaineConnexion, SELECT_TABLE_CODE);
        }

        public IDataReader ObtenirReaderExigencesChartName(ISQLWrapper sqlWrapper)
        {
            return ObtenirReader(sqlWrapper, ChaineConnexion, SELECT_CHART_NAME_EXIGN);
        }

        /// <summary>
        /// Returns only requirements flagged in_excut_exign = 1.
        /// </summary>
        public IDataReader ObtenirReaderExigencesRequirement(ISQLWrapper sqlWrapper)
        {
            return ObtenirReader(sqlWrapper, ChaineConnexion, SELECT_REQUIREMENT_EXIGN);
        }

        public IDataReader ObtenirReaderRelationExigence(ISQLWrapper sqlWrapper)
        {
            return ObtenirReader(sqlWrapper, ChaineConnexion, SELECT_RELATION_EXIGENCE);
        }

        private IDataReader ObtenirReader(ISQLWrapper sqlWrapper, string chaineConnexion, string requete)
        {
            return Injection.Container.Resolve<IReaderRequete>().ObtenirReader(sqlWrapper, chaineConnexion, requete);
        }
    }
}
