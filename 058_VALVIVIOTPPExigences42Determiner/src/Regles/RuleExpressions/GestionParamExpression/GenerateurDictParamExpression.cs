/*
 * Builds the named parameter set that rule expressions are evaluated against. Each key is an XPert
 * variable name looked up in the code tables through INomVariablesXPert. Each value is a
 * ParamExpression holding text plus the type it is read as. Values come from the categories
 * already mapped in an IValeursXPert, all tagged string, and from the request DTO, which supplies
 * amounts, age, system, business line and network. Every entry goes through Dictionary.Add, so two
 * categories resolving to the same variable name raise an ArgumentException.
 */
using VALVIVIO.TPP.Exigences.Commun;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;
using System.Globalization;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions.GestionParamExpression
{
    public class GenerateurDictParamExpression : IGenerateurDictParamExpression
    {
        private readonly INomVariablesXPert _nomVariablesXPert;
        private readonly IValidateurDomaineValeurs _validateurDomaineValeurs;

        public GenerateurDictParamExpression(INomVariablesXPert nomVariablesXPert, IValidateurDomaineValeurs validateurDomaineValeurs)
        {
            this._nomVariablesXPert = nomVariablesXPert;
            this._validateurDomaineValeurs = validateurDomaineValeurs;
        }

        /// <summary>
        /// Mapped values are added first, then the direct ones. A missing code-table entry or an
        /// out-of-domain business line throws partway, and no dictionary is returned.
        /// </summary>
        public Dictionary<string, ParamExpression> ObtenirDictionnaire(IValeursXPert valeursXPert, InputReqtsRuleExpressionDTO inputReqtsRuleExpression)
        {
            Dictionary<string, ParamExpression> dictionnaireParam = new Dictionary<string, ParamExpression>();

            AjouterParamsAvecConvertion(dictionnaireParam, valeursXPert);
            
            AjouterParamsSansConvertion(dictionnaireParam, inputReqtsRuleExpression);

            return dictionnaireParam;           
        }

        private void AjouterParamsAvecConvertion(Dictionary<string, ParamExpression> dictionnaireParam, IValeursXPert valeursXPert)
        {
            // Iterates every member of CategoriesAMapper, so each one must already hold a value in
            // valeursXPert or its lookup fails. The boxed enum is converted to int and cast back
            // to recover the typed value.
            foreach (object categorieAMapper in Enum.GetValues(typeof(ConstantesExigences.CategoriesAMapper)))
            {
                dictionnaireParam.Add(
                    _nomVariablesXPert.ObtenirNomVariable(categorieAMapper.ToString()),
                    new ParamExpression(Conversions.ToString(valeursXPert.ObtenirValeurXPert((ConstantesExigences.CategoriesAMapper)Conversions.ToInteger(categorieAMapper))),
                        typeof(string))
                        );
            }
        }

        private void AjouterParamsSansConvertion(Dictionary<string, ParamExpression> dictionnaireParam, InputReqtsRuleExpressionDTO inputReqtsRuleExpression)
        {
            // AgeMontant and RequeteInfos are dereferenced without a null check, so both must be
            // set on the DTO.
            AjouterParamsAgeMontant(dictionnaireParam, inputReqtsRuleExpression.TypeProtection, inputReqtsRuleExpression.AgeMontant);

            AjouterParamsStringSansConvertion(
                dictionnaireParam,
                inputReqtsRuleExpression.RequeteInfos
                );
        }

        private void AjouterParamsAgeMontant(Dictionary<string, ParamExpression> dictParam, string typeProtection, Regles.AgeAndAmountView.AgeMontantDTO ageMontant)
        {
            // The en-CA culture fixes the amount's text format, with a period as decimal separator
            // (e.g. 250000.50 gives "250000.50"), whatever the server's current culture is.
            CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-CA");
            AjouterParamMontantSelonTypeProtection(dictParam, typeProtection, ageMontant.Montant.ToString(cultureInfo));

            string nomVariableCodeAge = _nomVariablesXPert.ObtenirNomVariable(ConstantesExigences.CategoriesNonAMapper.Age_Assure.ToString());
            // The age is stored as text but tagged int, unlike the mapped values, which are all
            // tagged string.
            dictParam.Add(nomVariableCodeAge, new ParamExpression(Conversions.ToString(ageMontant.Age), typeof(int)));          
        }

        private void AjouterParamMontantSelonTypeProtection(Dictionary<string, ParamExpression> dictionnaireParam, string typeProtection, string montant)
        {
            // Exact, case-sensitive match: only "CI" takes the CI branch. Any other value,
            // including null or "ci", takes the life branch.
            if (Operators.CompareString(typeProtection, "CI", false) == 0)
                AjouterParamMontantCasCI(dictionnaireParam, montant);
            else
                AjouterParamMontantCasVie(dictionnaireParam, montant);
        }

        /// <summary>
        /// Both amount variables are always added. Here the CI variable gets the amount and the
        /// life variable gets "0", e.g. CI with 100000 gives CI = "100000" and life = "0".
        /// </summary>
        private void AjouterParamMontantCasCI(Dictionary<string, ParamExpression> dictionnaireParam, string montant)
        {
            string nomVariableMontantPorteesCapitalCI = _nomVariablesXPert.ObtenirNomVariable(ConstantesExigences.CategoriesNonAMapper.Mnt_Couverture_CI.ToString());
            dictionnaireParam.Add(nomVariableMontantPorteesCapitalCI, new ParamExpression(montant, typeof(decimal)));

            string nomVariableMontantPorteesRenteVie = _nomVariablesXPert.ObtenirNomVariable(ConstantesExigences.CategoriesNonAMapper.Mnt_Couverture_Vie.ToString());
            dictionnaireParam.Add(nomVariableMontantPorteesRenteVie, new ParamExpression(Conversions.ToString(0), typeof(decimal)));
        }

        /// <summary>
        /// Mirror of the CI case: the life variable gets the amount and the CI variable gets "0".
        /// </summary>
        private void AjouterParamMontantCasVie(Dictionary<string, ParamExpression> dictionnaireParam, string montant)
        {
            string nomVariableMontantPorteesCapitalCI = _nomVariablesXPert.ObtenirNomVariable(ConstantesExigences.CategoriesNonAMapper.Mnt_Couverture_CI.ToString());
            dictionnaireParam.Add(nomVariableMontantPorteesCapitalCI, new ParamExpression(Conversions.ToString(0), typeof(decimal)));

            string nomVariableMontantPorteesRenteVie = _nomVariablesXPert.ObtenirNomVariable(ConstantesExigences.CategoriesNonAMapper.Mnt_Couverture_Vie.ToString());
            dictionnaireParam.Add(nomVariableMontantPorteesRenteVie, new ParamExpression(montant, typeof(decimal)));
        }

        /// <summary>
        /// System, business line and network are added as given, all tagged string.
        /// </summary>
        private void AjouterParamsStringSansConvertion(Dictionary<string, ParamExpression> dictionnaireParam, Affaire.RequeteInfosDTO requeteInfos)
        {
            dictionnaireParam.Add(
                _nomVariablesXPert.ObtenirNomVariable(ConstantesExigences.CategoriesNonAMapper.Systeme_Appelant.ToString()),
                new ParamExpression(requeteInfos.Systeme, typeof(string))
                );

            AjouterLigneAffaire(dictionnaireParam, requeteInfos.LigneAffaire);

            dictionnaireParam.Add(
                _nomVariablesXPert.ObtenirNomVariable(ConstantesExigences.CategoriesNonAMapper.Reseau_Distrib.ToString()),
                new ParamExpression(requeteInfos.Reseau, typeof(string))
                );
        }

        private void AjouterLigneAffaire(Dictionary<string, ParamExpression> dictionnaireParam, string ligneAffaire)
        {
            // Of these three, only the business line is checked, against the names of
            // DomaineLigneAffaire, before it is added.
            List<string> valeursPossibles = Enum.GetNames(typeof(ConstantesExigences.DomaineLigneAffaire)).ToList();
            _validateurDomaineValeurs.ValiderValeurSelonDomaine(ligneAffaire, "LigneAffaire", valeursPossibles);

            dictionnaireParam.Add(
                _nomVariablesXPert.ObtenirNomVariable(ConstantesExigences.CategoriesNonAMapper.Ligne_Affaire.ToString()),
                new ParamExpression(ligneAffaire, typeof(string))
                );
        }
    }
}
