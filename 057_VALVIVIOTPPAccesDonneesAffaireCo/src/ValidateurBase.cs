using VALVIVIO.TPP.Exceptions.Commun;
using System.Collections.Generic;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// La validation de base implemente la prochaine operation(chaine de responsabilite) et la liste de validation sous forme generique
    /// S correspond au critere tandis que T est la la requete .
    /// </summary> 
    public abstract class ValidateurBase<T, S> : IValidation<T, S>
    {
        private IOperation<T, S> _ProchaineOperation;
        private List<S> _Criteres;
        private bool _ContinuerChaineSiErreur;

        public abstract RapportExecution<S> Executer(T requete, RapportExecution<S> rapport = null);

        public IOperation<T, S> ProchaineOperation
        {
            get
            {
                return this._ProchaineOperation;
            }
            set
            {
                this._ProchaineOperation = value;
            }
        }

        public List<S> Criteres
        {
            get
            {
                return this._Criteres;
            }
            set
            {
                this._Criteres = value;
            }
        }

        /// <summary>
        /// Permet de controler si on veut ou non continuer l'execution de la chaine si une erreur a été rencontré.
        /// True = chaine continue
        /// False = La chaine s'arrete net.
        /// </summary>
        public bool ContinuerChaineSiErreur
        {
            get
            {
                return _ContinuerChaineSiErreur;
            }
            set
            {
                _ContinuerChaineSiErreur = value;
            }
        }

        /// <summary>
        /// Continues to the next validator when nothing failed, or when ContinuerChaineSiErreur is
        /// set.
        /// </summary>
        protected RapportExecution<S> ExecuterProchaineOperationSiNecessaire(T Commande, RapportExecution<S> Rapport = null)
        {
            // The report is null when no earlier step failed, so IsRapportEnErreur has to handle a
            // null report when it is called here.
            if (!Rapport.IsRapportEnErreur() || (Rapport.IsRapportEnErreur() && ContinuerChaineSiErreur))
            {
                return ContinuerChaineSiOperationSuivante(Commande, Rapport);
            }

            return Rapport;
        }

        private RapportExecution<S> ContinuerChaineSiOperationSuivante(T Commande, RapportExecution<S> Rapport = null)
        {
            if (ProchaineOperation != null)
            {
                // The same report is passed down the chain, so errors from all validators build up
                // in one report.
                return ProchaineOperation.Executer(Commande, Rapport);
            }

            return Rapport;
        }
    }
}
