/*
 * Collects, per instance, the XPert code for each mapping category, converted from a coverage and
 * a request through the code tables. The parameter generator later reads them back by category.
 * Values from fixed domains are validated before mapping. Each category slot is overwritten on a
 * repeat call, so the last coverage mapped wins. ObtenirValeurXPert works only for categories
 * filled by an earlier MapperValeursCouverture or MapperValeursRequest call.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request;
using VALVIVIO.TPP.Exigences.Commun;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes
{
    public class ValeursXPert : IValeursXPert
    {
        /// <summary>
        /// Category name to XPert code; created empty in the constructor and filled only by
        /// MapperValeur.
        /// </summary>
        private Dictionary<string, string> _dictCodesXPert;
        private readonly IMapperCodes _mapperCodes;
        private readonly IValidateurDomaineValeurs _validateurDomaineValeurs;

        public ValeursXPert(IMapperCodes mapperCodes, IValidateurDomaineValeurs validateurDomaineValeurs)
        {
            this._mapperCodes = mapperCodes;
            this._validateurDomaineValeurs = validateurDomaineValeurs;
            _dictCodesXPert = new Dictionary<string, string>();
        }

        public void MapperValeursCouverture(string systeme, Couverture couverture)
        {
            MapperIndTauxPref(systeme, couverture.IndTauxPref);
            // The plan is mapped twice, under Plan_Code and Chart_Name, with a separate code-table
            // lookup for the same source value.
            MapperValeur(systeme, ConstantesExigences.CategoriesAMapper.Plan_Code.ToString(), couverture.Plan);
            MapperValeur(systeme, ConstantesExigences.CategoriesAMapper.Chart_Name.ToString(), couverture.Plan);
            MapperTypeDemande(systeme, couverture.TypeDemande);

            //S'il y a une indication de taux prefere et que c'est pour une demande d'assurance vie on map le param special Taux_prefere
            if (Operators.CompareString(couverture.IndTauxPref, "O", false) == 0 && Operators.CompareString(couverture.TypeProtection, "Life", false) == 0)
                MapperValeur("Individuel", ConstantesExigences.CategoriesAMapper.Couverture_Code.ToString(), "Life_Pref");
            else
                MapperValeur(systeme, ConstantesExigences.CategoriesAMapper.Couverture_Code.ToString(), couverture.TypeProtection);
        }

        private void MapperIndTauxPref(string systeme, string indTauxPref)
        {
            List<string> valeursPossiblesIndTauxPref = Enum.GetNames(typeof(ConstantesExigences.DomaineIndTauxPref)).ToList();
            _validateurDomaineValeurs.ValiderValeurSelonDomaine(indTauxPref, "IndicateurTauxPeferentiel", valeursPossiblesIndTauxPref);
            MapperValeur(systeme, ConstantesExigences.CategoriesAMapper.Ind_Taux_Pref.ToString(), indTauxPref);
        }

        private void MapperTypeDemande(string systeme, string typeDemande)
        {
            List<string> valeursPossiblesTypeDemande = Enum.GetNames(typeof(ConstantesExigences.DomaineTypeDemande)).ToList();
            _validateurDomaineValeurs.ValiderValeurSelonDomaine(typeDemande, "TypeDemande", valeursPossiblesTypeDemande);
            MapperValeur(systeme, ConstantesExigences.CategoriesAMapper.Type_Demande.ToString(), typeDemande);
        }

        public void MapperValeursRequest(ObtenirReglesExigencesRequest request)
        {
            List<string> valeursPossibles = Enum.GetNames(typeof(ConstantesExigences.DomainePreneur)).ToList();
            _validateurDomaineValeurs.ValiderValeurSelonDomaine(request.TypePreneur, "TypePreneur", valeursPossibles);
            // The same TypePreneur value is mapped under two categories, Type_Preneur and
            // Ind_Preneur, each with its own code-table lookup.
            MapperValeur(request.Systeme, ConstantesExigences.CategoriesAMapper.Type_Preneur.ToString(), request.TypePreneur);
            MapperValeur(request.Systeme, ConstantesExigences.CategoriesAMapper.Ind_Preneur.ToString(), request.TypePreneur);

        }

        private void MapperValeur(string systeme, string categorie, string valeurSystSource)
        {
            // The lookup runs before the slot is written, so a failing lookup leaves any earlier
            // value for the category unchanged.
            if (!_dictCodesXPert.Keys.Contains(categorie))
                _dictCodesXPert.Add(categorie, ObtenirCodeXPert(systeme, categorie, valeurSystSource));
            else
                _dictCodesXPert[categorie] = ObtenirCodeXPert(systeme, categorie, valeurSystSource);
        }

        private string ObtenirCodeXPert(string systeme, string categorie, string valeurSystSource)
        {
            return _mapperCodes.ObtenirCodeXPert(systeme, categorie, valeurSystSource);
        }

        public object ObtenirValeurXPert(ConstantesExigences.CategoriesAMapper categorie)
        {
            // Throws KeyNotFoundException for a category that has not been mapped yet.
            return _dictCodesXPert[categorie.ToString()];
        }
    }
}
