using System;

namespace VALVIVIO.TPP.Exceptions.Commun
{
    /// <summary>
    /// Une clé cherchée dans un dictionnaire de règles est introuvable.
    /// </summary>
    [Serializable]
    public class TPPDictionnaireException : TPPException
    {
        public TPPDictionnaireException(int noErreur, Exception innerException, params string[] parametres)
            : base(noErreur, innerException, parametres)
        {
        }
    }
}
