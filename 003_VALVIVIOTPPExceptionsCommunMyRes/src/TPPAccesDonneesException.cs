using System;

namespace VALVIVIO.TPP.Exceptions.Commun
{
    /// <summary>
    /// Une requête à la base de données a échoué; le message nomme la requête.
    /// </summary>
    [Serializable]
    public class TPPAccesDonneesException : TPPException
    {
        private readonly string _Requete;

        public TPPAccesDonneesException(string requete, Exception innerException)
            : base("Erreur d'accès aux données lors de la requête : " + requete, innerException)
        {
            _Requete = requete;
        }

        public string Requete
        {
            get { return _Requete; }
        }
    }
}
