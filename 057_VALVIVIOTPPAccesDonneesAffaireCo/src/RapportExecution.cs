using Microsoft.VisualBasic;
using System.Collections.Generic;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Classe sert à recueillir les erreurs métier lors des traitements
    /// </summary>
    public class RapportExecution<T>
    {
        #region Variables Privees
        /// <summary>
        /// The value 5 marks a general processing error, as tested below.
        /// </summary>
        private int _CodeResultat;
        private List<T> _CriteresEnErreur;
        private object _WildCard;
        private string _Message;
        private bool _RequeteValide;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur de base
        /// </summary>
        public RapportExecution()
        {
            // The list is created here and never replaced, so CriteresEnErreur is never null.
            _CriteresEnErreur = new List<T>();
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Gets or sets a value indicating whether [request valide].
        /// </summary>
        public bool RequeteValide
        {
            get
            {
                return _RequeteValide;
            }
            set
            {
                _RequeteValide = value;
            }
        }


        /// <summary>
        /// Retourne si la collection CriteresEnErreur contient au moins un critère
        /// </summary>
        /// <returns>True si elle contient au moins un élément</returns>
        public bool IsCritereEnErreur()
        {
            return (this._CriteresEnErreur.Count > 0);
        }

        /// <summary>
        /// Retourne si le rapport est en erreur
        /// </summary>
        /// <returns>True si le rapport est en erreur</returns>
        public bool IsRapportEnErreur()
        {
            // Any one condition is enough. A new report counts as in error until RequeteValide is
            // set to true, because it defaults to false.
            return this.IsCritereEnErreur() | !_RequeteValide | _CodeResultat.Equals(5);
        }

        /// <summary>
        /// Retourne si le rapport est en erreur générale de traitement
        /// </summary>
        /// <returns>True si le rapport est en erreur générale uniquement</returns>
        public bool IsErreurGenerale()
        {
            // True only when the request is valid, there are no failed criteria and the code is 5.
            // All three operands are always evaluated, since & does not short-circuit.
            return !this.IsCritereEnErreur() & _RequeteValide & _CodeResultat.Equals(5);
        }

        /// <summary>
        /// Peut contenir une information quelconque 
        /// </summary>
        public object WildCard
        {
            get
            {
                return _WildCard;
            }
            set
            {
                _WildCard = value;
            }
        }

        /// <summary>
        /// Accesseur sur la propriété Message
        /// </summary>
        /// <value>String - Message retour</value>
        /// <returns>String - Message</returns>
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;
            }
        }

        /// <summary>
        /// Accesseur en écrire sur la propriété CodeResultat
        /// </summary>
        /// <value>Integer - CodeRésultat</value>
        /// <returns>Integer - CodeRésultat</returns>
        public int CodeResultat
        {
            get
            {
                return _CodeResultat;
            }

            set
            {
                _CodeResultat = value;
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Ajoute un critère en erreur si celui-ci n'est pas déjà dans la collection
        /// </summary>
        /// <param name="Critere">Critère à ajouter</param>
        public void AjouterCritereEnErreur(T Critere)
        {
            // Duplicates are detected with T's Equals; reference types without an override are
            // compared by identity.
            if (!_CriteresEnErreur.Contains(Critere))
            {
                _CriteresEnErreur.Add(Critere);
            }
        }

        /// <summary>
        /// Accesseur en lecture sur la propriété CriteresEnErreur
        /// </summary>
        /// <value>List - CriteresEnErreur</value>
        /// <returns>List - CriteresEnErreur</returns>
        public List<T> CriteresEnErreur
        {
            // The live list is exposed, so adding to it directly skips the duplicate check.
            get
            {
                return _CriteresEnErreur;
            }
        }
        #endregion
    }
}
