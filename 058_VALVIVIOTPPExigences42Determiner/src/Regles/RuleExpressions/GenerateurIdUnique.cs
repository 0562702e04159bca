/*
 * Hands out random integers that do not repeat within one instance. Each value drawn from the
 * injected random wrapper is drawn again while it is already in the list of used ids, and each
 * returned id is added to that list. Uniqueness therefore holds only among ids taken from the same
 * instance.
 */
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions
{
    public class GenerateurIdUnique:IGenerateurIdUnique
    {
        #region Attributs
        #region Prives
        private List<int> _listeIdsUtilises;
        private IRandomWrapper _randomWrapper;

        #endregion
        #endregion

        #region Constructeurs
        public GenerateurIdUnique()
        {
            _listeIdsUtilises = new List<int>();
            _randomWrapper =  Injection.Container.Resolve<IRandomWrapper>();
        }
        #endregion

        #region Interface
        public int ObtenirUnIdUnique()
        {
            int uneIdUnique = ObtenirProchainUIntUnique();
            _listeIdsUtilises.Add(uneIdUnique);
            return uneIdUnique;
        }

        #endregion

        #region Prives
        private int ObtenirProchainUIntUnique()
        {
            int nombreAleatoireRng = _randomWrapper.prochainUInt();
            // Contains scans the whole list, so each draw takes longer as more ids are issued.
            while (_listeIdsUtilises.Contains(nombreAleatoireRng))
            {
                nombreAleatoireRng = _randomWrapper.prochainUInt();
            }

            return nombreAleatoireRng;
        }
        #endregion
    }
}
