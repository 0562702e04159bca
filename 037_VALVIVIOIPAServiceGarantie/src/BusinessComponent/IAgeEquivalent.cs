/*
 * Contract for the steps the workflow calls in order. They screen the group (single insured, size
 * and age limits, admissible plan code), adjust each insured's age, and combine two adjusted ages
 * into intermediate and final ages. They then apply minimum ages and map a plan code to its
 * product name.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Garantie.Entities;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Garantie.BusinessComponent
{
    public interface IAgeEquivalent
    {
        bool TraiterProtectIndiv(List<Assure> listeAssure);
        bool ValiderMaxAssureDepasse(List<Assure> listeInfosAssure, CoverageLivesType typeProtection);
        bool EstProduitAdmissible(int codeProduit);
        List<AssureAjuste> AjusterInfosAssure(List<Assure> listeAssure, CoverageLivesType typeProtection);
        int CalculerAgeEquivalentIntermediaire(AssureAjuste infosAssureAjustePlusJeune, AssureAjuste infosAssureAjustePlusVieux, CoverageLivesType typeProtection);
        int ObtenirValeurAjustementAgeEquivFinal(AssureAjuste infosAssureAjustePlusJeune, AssureAjuste infosAssureAjustePlusVieux, CoverageLivesType typeProtection);
        int CalculAgeEquivalentFinal(int ageIntermediaire, int ajustementAge);
        int AjusterAgeEquivalentFinal(CoverageLivesType typeProtection, string nomProduit, int ageEquivalentFinal);
        string ObtenirNomProduit(int codeProduit);
    }
}
