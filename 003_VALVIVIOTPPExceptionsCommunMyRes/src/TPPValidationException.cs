using System;

namespace VALVIVIO.TPP.Exceptions.Commun
{
    /// <summary>
    /// Une requête ou un fichier ne respecte pas une règle de validation.
    /// </summary>
    [Serializable]
    public class TPPValidationException : TPPException
    {
        public TPPValidationException(int noErreur, params string[] parametres)
            : base(noErreur, parametres)
        {
        }
    }
}
