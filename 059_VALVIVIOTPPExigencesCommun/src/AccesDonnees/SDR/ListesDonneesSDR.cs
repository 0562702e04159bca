/*
 * Reads one column of an SDR query into a flat list of strings, for the chart-name XPert values
 * and for requirements flagged for execution. Both public methods follow the path used by
 * DeterminerExigencesAccesDonnees. A wrapper is resolved for each call and a reader is obtained
 * from it. Every row is read before the reader and then the wrapper are disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using Unity;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.TPP.Exigences.Commun.AccesDonnees.SDR
{
    public class ListesDonneesSDR : IListesDonneesSDR
    {
        private IAccesDonneesExigencesSDR _accesDonneesSDR;
        public ListesDonneesSDR(IAccesDonneesExigencesSDR accesDonneesSDR)
        {
            _accesDonneesSDR = accesDonneesSDR;
        }

        public List<string> ObtenirListeChartNameValeursExign()
        {
            return ObtenirListeExigences(_accesDonneesSDR.ObtenirReaderExigencesChartName, "va_co_xpert"); 
        }

        public List<string> ObtenirListeRequirementValeursExign()
        {
            return ObtenirListeExigences(_accesDonneesSDR.ObtenirReaderExigencesRequirement, "va_exign");
        }

        private List<string> ObtenirListeExigences(Func<ISQLWrapper, IDataReader> obtenirReader, string nomParam)
        {
            using (ISQLWrapper sqlWrapper = Injection.Container.Resolve<ISQLWrapper>())
            {
                return ConstruireListeExigences(obtenirReader(sqlWrapper), nomParam);
            }
        }

        /// <summary>
        /// nomParam must name a column the query selects; an empty result gives an empty list, and
        /// repeated values are kept in row order.
        /// </summary>
        private List<string> ConstruireListeExigences(IDataReader reader, string nomParam)
        {
            List<string> listeCodes = new List<string>();

            using (reader)
            {
                while (reader.Read())
                {
                    listeCodes.Add(Conversions.ToString(reader[nomParam]));
                }
            }

            return listeCodes;
        }
    }
}
