/*
 * Computes the maximum rent for a family code and income, and optionally the employment insurance
 * amount. It can first raise the income by a capped percentage. It then compares the income with
 * the family's highest and lowest tranches, and clamps to that tranche's amounts when the income
 * is outside them. One family code is priced by a direct database lookup instead. Any other income
 * is interpolated between the two stored tranches around it. The tranche tables are loaded lazily
 * and kept for the life of the instance, which the injection module makes a singleton.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests;
using VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows
{
    public class MontantRenteMaximum : IMontantRenteMaximum
    {
        private readonly VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.IMontantRenteMaximum _montantRenteMaximum;
        private readonly VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers.IMontantRenteMaximumBD _montantRenteMaximumBd;
        /// <summary>
        /// Cached tables keyed by family code. They stay null until their property is first read.
        /// </summary>
        private Dictionary<int, TrancheMontantRente> _tranchesMaximales;
        private Dictionary<int, TrancheMontantRente> _tranchesMinimales;

        public IDictionary<int, TrancheMontantRente> TranchesMinimales
        {
            get
            {
                // The table is loaded from the database only on the first read. Later reads reuse
                // the same dictionary, so changes made in the database afterwards are not seen.
                if (_tranchesMinimales == null)
                {
                    _tranchesMinimales = _montantRenteMaximumBd.ObtenirTranchesMinimalesMontantRentes();
                }
                return _tranchesMinimales;
            }
        }

        public IDictionary<int, TrancheMontantRente> TranchesMaximales
        {
            get
            {
                if (_tranchesMaximales == null)
                {
                    _tranchesMaximales = _montantRenteMaximumBd.ObtenirTranchesMaximalesMontantRentes();
                }
                return _tranchesMaximales;
            }
        }
        public MontantRenteMaximum(VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.IMontantRenteMaximum montantRenteMaximum, VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers.IMontantRenteMaximumBD montantRenteMaximumBd)
        {
            _montantRenteMaximum = montantRenteMaximum;
            _montantRenteMaximumBd = montantRenteMaximumBd;
        }
        public (int montantRente, int? montantAssuranceEmploi) Obtenir(MontantRenteMaximumRequete requete)
        {
            int montantRente;
            int? montantAssuranceEmploiRente = null;
            var montantRevenu = requete.MontantRevenu;

            // The increase applies only when the flag is set and a rate is given. The flag alone
            // does nothing.
            if (requete.IndicateurMajoration && requete.TauxMajoration.HasValue)
            {
                montantRevenu = _montantRenteMaximum.MajorerMontantRevenu(montantRevenu, requete.TauxMajoration.Value, requete.MontantMaxMajoration);
            }

            // A family code missing from the table makes the dictionary indexer throw
            // KeyNotFoundException.
            var trancheMaximale = TranchesMaximales[requete.CodeFamille];

            // Incomes at or above the top tranche's income get that tranche's amounts unchanged.
            // The minimum table is then never read.
            if (montantRevenu >= trancheMaximale.MontantRevenu)
            {
                if (requete.IndicateurAssuranceEmploi)
                {
                    montantAssuranceEmploiRente = trancheMaximale.MontantRenteAssuranceEmploi;
                }

                return (trancheMaximale.MontantRenteMaximale, montantAssuranceEmploiRente);
            }

            var trancheMinimale = TranchesMinimales[requete.CodeFamille];

            // Incomes strictly below the lowest tranche's income get the lowest tranche's amounts.
            if (montantRevenu < trancheMinimale.MontantRevenu)
            {
                if (requete.IndicateurAssuranceEmploi)
                {
                    montantAssuranceEmploiRente = trancheMinimale.MontantRenteAssuranceEmploi;
                }
                return (trancheMinimale.MontantRenteMaximale, montantAssuranceEmploiRente);
            }

            // This family code skips interpolation and never returns an employment insurance
            // amount.
            if (requete.CodeFamille == 1037442000)
            {
                montantRente = _montantRenteMaximumBd.ObtenirMontantRenteMaxAssuranceSalaire(montantRevenu);

                return (montantRente, null);
            }

            var (trancheInferieure, trancheSuperieure) = _montantRenteMaximumBd.ObtenirMontantRenteMax(montantRevenu, requete.CodeFamille);

            // With contract grouping, the grouped amounts are used instead. Nullable.Value throws
            // InvalidOperationException if a tranche has no grouped amount.
            var montantInferieur = !requete.IndicateurRegroupementContrat ? trancheInferieure.MontantRenteMaximale : trancheInferieure.MontantRenteMaximaleRegroupementContrat.Value;
            var montantSuperieur = !requete.IndicateurRegroupementContrat ? trancheSuperieure.MontantRenteMaximale : trancheSuperieure.MontantRenteMaximaleRegroupementContrat.Value;

            // The income is interpolated between the two tranche incomes and rounded down to the
            // request's multiple.
            montantRente = _montantRenteMaximum.CalculerMontant(montantInferieur, montantSuperieur, montantRevenu, trancheInferieure.MontantRevenu, trancheSuperieure.MontantRevenu, requete.MultipleArrondi);

            if (requete.IndicateurAssuranceEmploi)
            {
                // The employment insurance amount uses the same interpolation with the same
                // tranches, so both tranches must carry that amount.
                montantAssuranceEmploiRente =
                    _montantRenteMaximum.CalculerMontant(
                        trancheInferieure.MontantRenteAssuranceEmploi.Value, trancheSuperieure.MontantRenteAssuranceEmploi.Value,
                        montantRevenu,trancheInferieure.MontantRevenu, trancheSuperieure.MontantRevenu, requete.MultipleArrondi);
            }

            return (montantRente, montantAssuranceEmploiRente);
        }
    }
}
