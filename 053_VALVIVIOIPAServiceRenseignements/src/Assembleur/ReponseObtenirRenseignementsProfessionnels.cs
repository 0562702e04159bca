using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Assembleur;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Assembleur
{
    /// <summary>
    /// Builds the occupation responses either from the client record alone or from the record
    /// combined with the occupation and industry cards and their names per language.
    /// </summary>
    public class ReponseObtenirRenseignementsProfessionnels : IReponseObtenirRenseignementsProfessionnels
    {
        /// <summary>
        /// Numéro de la famille de produit Essentiel
        /// </summary>
        private const int NoFamilleEssentiel = 1037442000;

        /// <summary>
        /// Assembler la réponse pour les renseignements professionnels contenant les informations du client
        /// </summary>
        /// <param name="renseignementProfessionnel">Renseignement professionnel</param>
        /// <returns>Réponse pour les renseignements professionnels</returns>
        public Interface.BusinessEntity.ReponseObtenirRenseignementsProfessionnels AssemblerReponseRenseignementsProfessionnels(RenseignementProfessionnel renseignementProfessionnel)
        {
            Interface.BusinessEntity.ReponseObtenirRenseignementsProfessionnels reponse = new Interface.BusinessEntity.ReponseObtenirRenseignementsProfessionnels
            {
                ClasseRelevee = renseignementProfessionnel.ClasseRelevee,
                Revenu = renseignementProfessionnel.Revenu,
                ClasseProfession = renseignementProfessionnel.Classe,
                EstParental = renseignementProfessionnel.EstParental,
                ChoixHeureSemaine = renseignementProfessionnel.ChoixHeureSemaine,
                SituationEmploi = AssemblerSituationEmploi(renseignementProfessionnel.SituationEmploi != null ?renseignementProfessionnel.SituationEmploi??0 : 0),
                MajorationRevenu = renseignementProfessionnel.MajorationRevenu,
                ChoixTravailDomicile = renseignementProfessionnel.ChoixTravailDomicile,
                RecoitClientele = renseignementProfessionnel.RecoitClientele,
                RegroupeContrat = renseignementProfessionnel.RegroupeContrat,
                CouvertAssuranceEmploi = renseignementProfessionnel.CouvertAssuranceEmploi,
                CouvertRegimeIndemnisation = renseignementProfessionnel.CouvertRegimeIndemnisation,
                AdmissibiliteEssentiel = AssemblerIntVersListe(renseignementProfessionnel.ChoixAdmissibiliteEssentiel)
            };
            return reponse;
        }

        /// <summary>
        /// Assembler la réponse de renseignement professionnel qui provient des cartes de profession et d'industrie grace aux identifiants obtenus des cartes client
        /// </summary>
        /// <param name="famille">Famille de produit</param>
        /// <param name="renseignementProfessionnel">Renseignements professionnels</param>
        /// <param name="profession">Carte de profession</param>
        /// <param name="professionNoms">Noms possibles pour une carte de profession</param>
        /// <param name="industrie">Carte d'indisutrie</param>
        /// <param name="industrieNoms">Noms possibles pour une carte d'industrie</param>
        /// <returns>Réponse des renseignements professionnels avec la carte de profession et d'industrie</returns>
        public Interface.BusinessEntity.ReponseObtenirRenseignementsProfessionnels AssemblerReponseRenseignementsProfessionnels(PolicyProductType famille, RenseignementProfessionnel renseignementProfessionnel, Profession profession, IEnumerable<IEBT1021_ProfessionNom> professionNoms, IEBT1018_Industrie industrie, IEnumerable<IEBT1019_IndustrieNom> industrieNoms)
        {
            // The card-based fields are filled first, then the client's own answers are copied on
            // top; here ClasseProfession comes from the occupation card, not from the client's
            // Classe as in the other overload.
            Interface.BusinessEntity.ReponseObtenirRenseignementsProfessionnels reponse = AssemblerBase<Interface.BusinessEntity.ReponseObtenirRenseignementsProfessionnels>(famille, profession, professionNoms, industrie, industrieNoms);
            reponse.ClasseRelevee = renseignementProfessionnel.ClasseRelevee;
            reponse.Revenu = renseignementProfessionnel.Revenu;
            reponse.ChoixHeureSemaine = renseignementProfessionnel.ChoixHeureSemaine;
            reponse.EstParental = renseignementProfessionnel.EstParental;
            // A null employment situation is read as 0, which gives an empty list rather than
            // null, unlike AdmissibiliteEssentiel.
            reponse.SituationEmploi = AssemblerSituationEmploi(renseignementProfessionnel.SituationEmploi??0);
            reponse.MajorationRevenu = renseignementProfessionnel.MajorationRevenu;
            reponse.ChoixTravailDomicile = renseignementProfessionnel.ChoixTravailDomicile;
            reponse.RecoitClientele = renseignementProfessionnel.RecoitClientele;
            reponse.RegroupeContrat = renseignementProfessionnel.RegroupeContrat;
            reponse.CouvertAssuranceEmploi = renseignementProfessionnel.CouvertAssuranceEmploi;
            reponse.CouvertRegimeIndemnisation = renseignementProfessionnel.CouvertRegimeIndemnisation;
            reponse.AdmissibiliteEssentiel = AssemblerIntVersListe(renseignementProfessionnel.ChoixAdmissibiliteEssentiel);
            return reponse;
        }

        /// <summary>
        /// Assembler la réponse des informations de profession et d'industrie
        /// </summary>
        /// <param name="famille">Famille de produit</param>
        /// <param name="profession">Carte de profession</param>
        /// <param name="professionNoms">Noms possibles pour une carte de profession</param>
        /// <param name="industrie">Carte d'indisutrie</param>
        /// <param name="industrieNoms">Noms possibles pour une carte d'industrie</param>
        /// <returns>Réponse des informations de profession et d'industrie</returns>
        public ReponseObtenirInfoProfessionIndustrie AssemblerReponseInfoProfessionIndustrie(PolicyProductType famille, Profession profession, IEnumerable<IEBT1021_ProfessionNom> professionNoms, IEBT1018_Industrie industrie, IEnumerable<IEBT1019_IndustrieNom> industrieNoms)
        {
            // Returns only the card data, with no client answers, using the same family rule for
            // the class.
            return AssemblerBase<ReponseObtenirInfoProfessionIndustrie>(famille, profession, professionNoms, industrie, industrieNoms);
        }

        /// <summary>
        /// Assembler la réponse de base contenant es informations communes aux deux réponses de renseignement professionnel
        /// </summary>
        /// <typeparam name="T">Type de la réponse</typeparam>
        /// <param name="famille">Famille de produit</param>
        /// <param name="profession">Carte de profession</param>
        /// <param name="professionNoms">Noms possibles pour une carte de profession</param>
        /// <param name="industrie">Carte d'indisutrie</param>
        /// <param name="industrieNoms">Noms possibles pour une carte d'industrie</param>
        /// <returns>Réponse des informations de profession et d'industrie</returns>
        private static T AssemblerBase<T>(PolicyProductType famille, Profession profession, IEnumerable<IEBT1021_ProfessionNom> professionNoms, IEBT1018_Industrie industrie, IEnumerable<IEBT1019_IndustrieNom> industrieNoms) where T : ReponseObtenirInfoProfessionIndustrie, new()
        {
            // T must derive from ReponseObtenirInfoProfessionIndustrie and have a public
            // parameterless constructor, so one builder serves both response types.
            return new T
            {
                ClasseProfession = (int) famille == NoFamilleEssentiel ? profession.ClasseEssentiel : profession.ClasseProfession ,
                CodeProfession = profession.CodeProfession,
                EstRelevable = profession.EstRelevable,
                Rente = profession.Rente,
                DateEffective = profession.DateEffective,
                DateExpiration = profession.DateExpiration,
                RegleIndemnisation = profession.RegleIndemnisation,
                ListeApplicable = profession.ListeApplicable,
                ProfessionId = profession.IdProfession,
                ProfessionNoms = professionNoms.ToDictionary(x => x.CodeLangue, x => x.Nom),
                MotsCles = professionNoms.ToDictionary(x => x.CodeLangue, x => x.MotsCles),
                CodeIndustrie = industrie.CodeIndustrie,
                IndustrieNoms = industrieNoms.ToDictionary(x => x.CodeLangue, x => x.Nom)
            };
        }

        /// <summary>
        /// Assembler le numéro représentant le choix de la situation d'emploi en une liste de numéro pour chaque choix cochée
        /// </summary>
        /// <param name="situation">Valeur de la situation d'emploi</param>
        /// <returns>Liste de situation d'emploi coché</returns>
        private List<int> AssemblerSituationEmploi(int situation)
        {
            // The list is always returned, never null, even when no bit is set.
            List<int> listeSituation = new List<int>();

            for (int i = 0; i < 32; i++)
            {
                if ((situation & (1 << i)) != 0)
                {
                    // Each flag is reported by its own value, never by its position, in ascending
                    // order: for example a situation of 6 (bits 1 and 2) gives [2, 4] and a
                    // situation of 0 gives an empty list.
                    listeSituation.Add((int)Math.Pow(2, i));
                }
            }

            return listeSituation;
        }

        /// <summary>
        /// Assembler un entier en une liste d'entier qui assemble individuellement les bits coché dans l'entier
        /// </summary>
        /// <param name="entier">Entier à assembler en liste d'entier</param>
        /// <returns>Liste d'entier pour les bits cochés de l'entier</returns>
        private List<int?> AssemblerIntVersListe(int? entier)
        {
            // The loop covers all 32 bits of the int, so any flag combination stored in the field
            // is split, whether or not it matches a known option.
            if (entier != null)
            {
                List<int?> listeEntiers = new List<int?>();

                for (int i = 0; i < 32; i++)
                {
                    if ((entier & (1 << i)) != 0)
                    {
                        listeEntiers.Add((int)Math.Pow(2, i));
                    }
                }

                return listeEntiers;
            }

            // A missing value stays null rather than becoming an empty list, so callers can tell
            // "never answered" from "answered with no option selected".
            return null;
        }
    }
}
