/*
 * Removes from a list of requirement codes each child code whose parent code is also in the list,
 * using the parent-to-children map from the rules context.
 */
using System.Collections.Generic;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees;
using VALVIVIO.TPP.Exigences.Commun;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Exigences.RelationExigence
{
    public class RelationsExigence : IRelationsExigence
    {
        private readonly IDonneesRegles _donneesRegles;

        public RelationsExigence(IDonneesRegles donneesRegles)
        {
            this._donneesRegles = donneesRegles;
        }

        /// <summary>
        /// Edits the passed list in place and returns that same instance; e.g. with A mapped to [B,
        /// C], the list [A, B, D] becomes [A, D]. When a child is itself a parent, the result
        /// depends on the order in which the dictionary enumerates its keys.
        /// </summary>
        public List<CodesExigence> EliminerDoublonsParentEnfant(List<CodesExigence> listeCodes)
        {
            foreach (string codeParent in _donneesRegles.Context.DictionnaireRelationExigence.Keys)
            {
                if (listeCodes.Exists(x => Operators.CompareString(x.CodeVALVIVIO, codeParent, false) == 0))
                    EnleverEnfantsLiesAuCodeParent(listeCodes, codeParent);
            }
            return listeCodes;
        }

        private void EnleverEnfantsLiesAuCodeParent(List<CodesExigence> listeCodes, string codeParent)
        {
            List<string> codesEnfants = _donneesRegles.Context.DictionnaireRelationExigence[codeParent];
            listeCodes.RemoveAll(x => codesEnfants.Contains(x.CodeVALVIVIO));
        }
    }

}
