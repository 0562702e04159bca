using System;

namespace VALVIVIO.TPP.Exceptions.Commun
{
    /// <summary>
    /// Exception de base de TPP. Elle porte un numéro d'erreur et les paramètres du message; le
    /// message est celui du numéro dans les messages d'erreur, ou un message général s'il n'y en a
    /// pas.
    /// </summary>
    [Serializable]
    public class TPPException : Exception
    {
        private readonly int _NoErreur;
        private readonly string[] _Parametres;

        /// <summary>
        /// Exception dont le message est déjà construit, sans numéro d'erreur.
        /// </summary>
        public TPPException(string message)
            : base(message)
        {
            _Parametres = new string[0];
        }

        protected TPPException(string message, Exception innerException)
            : base(message, innerException)
        {
            _Parametres = new string[0];
        }

        public TPPException(int noErreur, params string[] parametres)
            : this(noErreur, null, parametres)
        {
        }

        public TPPException(int noErreur, Exception innerException, params string[] parametres)
            : base(Commun.Message.ObtenirMessageErreur(noErreur, parametres), innerException)
        {
            _NoErreur = noErreur;
            _Parametres = parametres ?? new string[0];
        }

        /// <summary>
        /// Numéro de l'erreur; 0 quand l'exception a été créée à partir d'un message.
        /// </summary>
        public int NoErreur
        {
            get { return _NoErreur; }
        }

        /// <summary>
        /// Valeurs insérées dans le message, par exemple le nom du paramètre absent.
        /// </summary>
        public string[] Parametres
        {
            get { return _Parametres; }
        }
    }
}
