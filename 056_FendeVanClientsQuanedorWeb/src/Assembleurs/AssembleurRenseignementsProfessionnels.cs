/*
 * Converts professional-information data between the service layer and the web layer in both
 * directions. The view model side localizes the profession and industry names by the current
 * two-letter language and folds the service's list of employment-situation flags into one integer
 * by summing them. The request side reverses this by splitting an integer into its set bits, each
 * as a power of two. A round trip keeps the flags only when the service list holds distinct powers
 * of two, because the sum then equals a bitwise OR.
 */
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using System;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class AssembleurRenseignementsProfessionnels : IAssembleurRenseignementsProfessionnels
    {
        public RenseignementsProfessionnelsViewModel AssemblerRenseignementsProfessionnels(ReponseObtenirRenseignementsProfessionnels reponseObtenirRenseignementsProfessionnels)
        {
            var renseignementsProfessionnelsViewModel = new RenseignementsProfessionnelsViewModel
            {
                Classe = reponseObtenirRenseignementsProfessionnels.ClasseProfession,
                NomProfession = reponseObtenirRenseignementsProfessionnels.ProfessionNoms?[LocalizationHelper.GetTwoLetterLanguageFromCulture()] ?? string.Empty,
                Industrie = reponseObtenirRenseignementsProfessionnels.IndustrieNoms?[LocalizationHelper.GetTwoLetterLanguageFromCulture()] ?? string.Empty,
                ChoixHeureSemaine = reponseObtenirRenseignementsProfessionnels.ChoixHeureSemaine,
                ClasseReleve = reponseObtenirRenseignementsProfessionnels.ClasseRelevee,
                EstRelevable = reponseObtenirRenseignementsProfessionnels.EstRelevable,
                EstParental = reponseObtenirRenseignementsProfessionnels.EstParental,
                Revenu = (int?)reponseObtenirRenseignementsProfessionnels.Revenu,
                Majoration = reponseObtenirRenseignementsProfessionnels.MajorationRevenu,
                Situation = AssemblerSituationEmploi(reponseObtenirRenseignementsProfessionnels.SituationEmploi),
                ChoixTravailDomicile = reponseObtenirRenseignementsProfessionnels.ChoixTravailDomicile,
                RecoitClientele = reponseObtenirRenseignementsProfessionnels.RecoitClientele,
                RegroupeContrat = reponseObtenirRenseignementsProfessionnels.RegroupeContrat,
                CouvertAssuranceEmploi = reponseObtenirRenseignementsProfessionnels.CouvertAssuranceEmploi,
                CouvertRegimeIndemnisation = reponseObtenirRenseignementsProfessionnels.CouvertRegimeIndemnisation,
                AdmissibiliteSoloEssentiel = reponseObtenirRenseignementsProfessionnels.AdmissibiliteEssentiel
            };
            return renseignementsProfessionnelsViewModel;
        }

        /// <summary>
        /// Builds the service request from individual form values. The employment situation is a
        /// plain int, so it goes through the int overload of AssemblerIntVersListe and always
        /// yields a list. The admissibility value is int? and goes through the nullable overload,
        /// which returns null when there is no value. famille is cast straight to
        /// PolicyProductType, so any integer is accepted even if it names no member.
        /// </summary>
        public RenseignementsProfessionnelsRequete AssemblerRenseignementsProfessionnelsRequete(int policeId, int? professionId, string classeId, bool? estParental, int? choixHeureSemaine, string classeReleveId, int situation, int? revenu, bool? majoration, int? choixTravailDomicile, bool? recoitClientele, bool? regroupeContrat, bool? couvertAssuranceEmploi, bool? couvertRegimeIndemnisation, bool indicateurMajRentes, int famille, int? admissibiliteEssentiel)
        {
            var requete = new RenseignementsProfessionnelsRequete
            {
                PoliceId = policeId,
                IdProfession = professionId,
                Classe = classeId,
                ClasseRelevee = classeReleveId,
                EstParental = estParental,
                ChoixHeureSemaine = choixHeureSemaine,
                SituationEmploi = this.AssemblerIntVersListe(situation),
                Revenu = (decimal?)revenu,
                MajorationRevenu = majoration,
                ChoixTravailDomicile = choixTravailDomicile,
                RecoitClientele = recoitClientele,
                RegroupementContrat = regroupeContrat,
                CouvertAssuranceEmploi = couvertAssuranceEmploi,
                CouvertRegimeIndemnisation = couvertRegimeIndemnisation,
                MiseAJourRentes = indicateurMajRentes,
                CodeFamille = (PolicyProductType)famille,
                AdmissibiliteEssentiel = this.AssemblerIntVersListe(admissibiliteEssentiel)
            };
            return requete;
        }

        /// <summary>
        /// Adds the flags rather than OR-ing them: [1, 4, 8] gives 13, an empty list gives 0, and a
        /// repeated flag counts twice, so [4, 4] gives 8. A null list throws when the foreach
        /// starts.
        /// </summary>
        private int AssemblerSituationEmploi(List<int> situations)
        {
            int retourSituation = 0;
            foreach (var situation in situations)
            {
                retourSituation += situation;

            }
            return retourSituation;
        }

        /// <summary>
        /// Splits a bit mask into one entry per set bit, lowest first: 13 (binary 1101) gives [1,
        /// 4, 8], and 0 gives an empty list. The loop checks all 32 bits of an int.
        /// </summary>
        private List<int> AssemblerIntVersListe(int situation)
        {
            List<int> AssembleSituations = new List<int>();
            for (int i = 0; i < 32; i++)
            {
                if ((situation & (1 << i)) != 0)
                {
                    AssembleSituations.Add((int)Math.Pow(2, (double)i));
                }
            }
            return AssembleSituations;
        }

        /// <summary>
        /// Does the same decomposition for an optional value, except that no value gives null
        /// instead of an empty list. The request can therefore tell an absent answer from a mask
        /// with no bits set.
        /// </summary>
        private List<int?> AssemblerIntVersListe(int? situation)
        {
            if (!situation.HasValue)
            {
                return null;
            }

            List<int?> AssembleSituations = new List<int?>();
            for (int i = 0; i < 32; i++)
            {
                var comparaisonBits = situation & (1 << i);
                if (comparaisonBits != 0)
                {
                    AssembleSituations.Add((int)Math.Pow(2, (double)i));
                }
            }

            return AssembleSituations;
        }
    }
}
