/*
 * Builds the participating life view model from a participation record, in two overloads. The
 * first overload is for a base or additional protection and reads the amount from the first
 * protection view model. The second is for a rider and reads the amount from the coverage's first
 * case transaction. Both copy the same participation fields, use a default duration type when none
 * is set, and add the supplement to the amount to get the total insured amount.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;


namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class AssembleurOptionParticipationViewModel : IAssembleurOptionParticipationViewModel
    {
        /// <summary>
        /// Retourne la view model pour une protection de base ou supplémentaire
        /// </summary>
        public VieParticipanteViewModel AssemblerOptionParticipation(IPAParticipation participation, IEnumerable<Models.ProtectionViewModel> protections)
        {
            // A null duration type falls back to DureeExemptionPRIP. Otherwise the value is
            // carried into the UI enum by its number, not by its name.
            var typeDureePaiementAbrege = (TypeDureePaiementAbrege)((int?)participation.TypeDureePaiementAbrege ?? (int)TypeDureePaiementAbrege.DureeExemptionPRIP);
            // Only the first protection's amount is used. An empty list or a null first entry
            // gives 0.
            int montant = protections?.FirstOrDefault()?.Montant ?? 0;

            // The abbreviated-payment section is editable only when at least one protection exists
            // and the option is not AucuneParticipation. Total example: amount 100000 with
            // supplement 25000 gives 125000, and a null supplement leaves 100000.
            return new VieParticipanteViewModel
            {
                IdParticipation = participation.IdParticipation,
                SectionPaiementAbregeModifiable = protections.Any() && participation.CodeOptionParticipation != Core.Types.Enums.CodeOptionParticipation.AucuneParticipation,
                CodeOptionParticipation = participation.CodeOptionParticipation,
                CodeDureeSupplement = participation.CodeDureeSupplement,
                CodePaiementAbrege = participation.CodePaiementAbrege,
                DureePaiementAbrege = participation.DureePaiementAbrege,
                EstMontantMaxSupplement = participation.EstMontantMaxSupplement,
                MontantSupplement = participation.MontantSupplement,
                TauxImpot = participation.TauxImpot,
                TypeDureePaiementAbrege = typeDureePaiementAbrege,
                Montant = montant,
                MontantTotalAssurance = montant + (int) (participation.MontantSupplement ?? 0)
            };
        }

        /// <summary>
        /// Retourne la view model pour un rider
        /// </summary>
        public VieParticipanteViewModel AssemblerOptionParticipation(IPAParticipation participation, IPACoverageEx protection)
        {
            // CaseTransactions must hold at least one entry, or First throws. The transaction
            // amount is cast to int.
            var montant = (int) protection.CaseTransactions.First().Amount;
            var typeDureePaiementAbrege = (TypeDureePaiementAbrege) ((int?) participation.TypeDureePaiementAbrege ?? (int) TypeDureePaiementAbrege.DureeExemptionPRIP);

            // Unlike the other overload, editability here depends on the option code alone.
            return new VieParticipanteViewModel
            {
                IdParticipation = participation.IdParticipation,
                SectionPaiementAbregeModifiable = participation.CodeOptionParticipation != Core.Types.Enums.CodeOptionParticipation.AucuneParticipation,
                CodeOptionParticipation = participation.CodeOptionParticipation,
                CodeDureeSupplement = participation.CodeDureeSupplement,
                CodePaiementAbrege = participation.CodePaiementAbrege,
                DureePaiementAbrege = participation.DureePaiementAbrege,
                EstMontantMaxSupplement = participation.EstMontantMaxSupplement,
                MontantSupplement = participation.MontantSupplement,
                TauxImpot = participation.TauxImpot,
                TypeDureePaiementAbrege = typeDureePaiementAbrege,
                Montant = montant,
                MontantTotalAssurance = montant + (int) (participation.MontantSupplement ?? 0)
            };
        }
    }
}
