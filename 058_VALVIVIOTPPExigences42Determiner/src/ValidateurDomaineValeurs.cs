using System;
using System.Collections.Generic;
using VALVIVIO.TPP.Exceptions.Commun;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles
{
    /// <summary>
    /// Checks a value against a list of allowed values.
    /// </summary>
    public class ValidateurDomaineValeurs : IValidateurDomaineValeurs
    {
        public ValidateurDomaineValeurs()
        {
        }
        /// <summary>
        /// Valide qu'une valeur respecte un domaine de valeurs.  Lance une exception si ce n'est pas le cas.
        /// </summary>
        /// <param name="valeur">Valeur à vérifier</param>
        /// <param name="nomParam">Nom du paramètre dont la valeur est validée.  Sert à construire le message d'erreur.</param>
        /// <param name="domaine">Valeurs possibles.</param>
        public void ValiderValeurSelonDomaine(String valeur, String nomParam, List<String> domaine)
        {
            // Matching uses the list's default string equality, so it is case sensitive; a null
            // value passes only if the list holds null.
            if (!domaine.Contains(valeur))
            {
                // The rejected value and the parameter name are passed so the error message can
                // name both.
                throw new TPPValidationException(17607, new String[] { valeur, nomParam });
            }
        }
    }

    public interface IValidateurDomaineValeurs
    {
        void ValiderValeurSelonDomaine(String valeur, String nomParam, List<String> domaine);
    }
}
