/*
 * Holds the processing unit and its ContexteExecution for business services, checking the unit
 * once at construction. Each subclass supplies the work through Executer, which returns T.
 */
using System;
using VALVIVIO.LORREVEX.Fwk.Configuration;
using Microsoft.VisualBasic;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.Affaire
{
    /// <summary>
    /// Classe regroupant les éléments communs à l'ensemble des services de l'application Sélection risques pour particuliers.
    /// </summary>
    [CLSCompliant(true)]
    public abstract class ServiceAffaireBase<T> : IServiceAffaire<T>
    {

        #region Variables privées

        private string mUniteTraitement;
        private ContexteExecution mContexteExecution;

        #endregion

        #region Accesseurs publics

        public string UniteTraitement
        {
            get
            {
                return mUniteTraitement;
            }
        }

        public ContexteExecution ContexteExecution
        {
            get
            {
                return mContexteExecution;
            }
        }


        #endregion

        #region Méthodes du constructeur

        /// <summary>
        /// Throws when uniteTraitement is null or empty, so every service that gets built has a
        /// unit and a context.
        /// </summary>
        public ServiceAffaireBase(string uniteTraitement)
        {

            if (string.IsNullOrEmpty(uniteTraitement))
            {
                throw new Exception("Le paramètre 'uniteTraitement' doit être renseigné.");
            }

            mUniteTraitement = uniteTraitement;
            mContexteExecution = new ContexteExecution(uniteTraitement);

        }

        #endregion

        #region Méthodes publiques
        /// <summary>
        /// Each subclass defines the processing and what T holds; this base neither calls it nor
        /// catches its exceptions.
        /// </summary>
        public abstract T Executer();

        #endregion

    }
}
