using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessComponent
{
    /// <summary>
    /// Composante d'affaires des renseignements professionnels.
    /// </summary>
    public class RenseignementsProfessionnels : Interface.BusinessComponent.IRenseignementsProfessionnels
    {
        /// <summary>
        /// Met à jour l'enregistrement de renseignements professionnels.
        /// </summary>
        /// <param name="enregistrement">Enregistrement à modifier.</param>
        /// <param name="renseignementsProfessionnelsRequete">Requête.</param>
        public void MettreAJour(RenseignementProfessionnel enregistrement, RenseignementsProfessionnelsRequete renseignementsProfessionnelsRequete)
        {
            enregistrement.IdProfession = renseignementsProfessionnelsRequete.IdProfession;
            // Classe is kept only when no profession is given. Once IdProfession is set, the
            // stored class is cleared, so the record never holds both.
            enregistrement.Classe = (renseignementsProfessionnelsRequete.IdProfession != null) ? null : renseignementsProfessionnelsRequete.Classe;
            enregistrement.ClasseRelevee = renseignementsProfessionnelsRequete.ClasseRelevee;
            enregistrement.Revenu = renseignementsProfessionnelsRequete.Revenu;
            enregistrement.ChoixHeureSemaine = renseignementsProfessionnelsRequete.ChoixHeureSemaine;
            enregistrement.EstParental = renseignementsProfessionnelsRequete.EstParental;
            // SituationEmploi is stored as the sum of the selected values. A null list throws, and
            // an empty list gives 0.
            enregistrement.SituationEmploi = this.AssemblerSituationEmploi(renseignementsProfessionnelsRequete.SituationEmploi);
            enregistrement.MajorationRevenu = renseignementsProfessionnelsRequete.MajorationRevenu;
            enregistrement.ChoixTravailDomicile = renseignementsProfessionnelsRequete.ChoixTravailDomicile;
            enregistrement.RecoitClientele = renseignementsProfessionnelsRequete.RecoitClientele;
            enregistrement.RegroupeContrat = renseignementsProfessionnelsRequete.RegroupementContrat;
            enregistrement.CouvertAssuranceEmploi = renseignementsProfessionnelsRequete.CouvertAssuranceEmploi;
            enregistrement.CouvertRegimeIndemnisation = renseignementsProfessionnelsRequete.CouvertRegimeIndemnisation;
            // A null list stores null rather than 0. A null element counts as 0, so
            // [1, null, 4] gives 5.
            enregistrement.ChoixAdmissibiliteEssentiel = this.AssemblerListeVersInt(renseignementsProfessionnelsRequete.AdmissibiliteEssentiel);
        }

        /// <summary>
        /// Supprime l'enregistrement des renseignements professionnels.
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer.</param>
        /// <param name="contexteBD">Contexte BD où il est rattaché.</param>
        public void Supprimer(RenseignementProfessionnel enregistrement, IIPAFendeVanDbContext contexteBD)
        {
            // This only marks the entity as deleted in the context. Nothing reaches the database
            // until the caller saves the context.
            contexteBD.IEBT2008_RenseignementProfessionnel.Remove(enregistrement);
        }

        /// <summary>
        /// Assèmble les situations d'emploi.
        /// </summary>
        /// <param name="situations">Situations d'emploi.</param>
        /// <returns>Somme des situations d'emploi.</returns>
        private int AssemblerSituationEmploi(List<int> situations)
        {
            // Duplicates are not removed, so [2, 2] stores 4.
            int retour = 0;

            foreach (int situation in situations)
            {
                retour = retour + situation;
            }

            return retour;
        }

        /// <summary>
        /// Assemble la liste des entiers auquel est rattaché un libellé pour en retourner une int.
        /// </summary>
        /// <param name="entiers">Entiers.</param>
        /// <returns>Somme des entiers dans la liste.</returns>
        private int? AssemblerListeVersInt(List<int?> entiers)
        {
            return entiers?.Aggregate(0, (d, i) => d + (i ?? 0));
        }
    }
}
