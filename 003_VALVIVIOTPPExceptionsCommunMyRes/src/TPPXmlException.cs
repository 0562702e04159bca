using System;

namespace VALVIVIO.TPP.Exceptions.Commun
{
    /// <summary>
    /// Un fichier XML est absent ou illisible.
    /// </summary>
    [Serializable]
    public class TPPXmlException : TPPException
    {
        public TPPXmlException(int noErreur, Exception innerException, params string[] parametres)
            : base(noErreur, innerException, parametres)
        {
        }
    }
}
