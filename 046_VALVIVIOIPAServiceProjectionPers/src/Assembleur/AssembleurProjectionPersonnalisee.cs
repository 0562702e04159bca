/*
 * Turns projection-column records into ColonneProjectionPersonnalisee response objects. The column
 * overload copies the fields one to one. The personalised-projection overload reuses it on the
 * attached column, then changes the order. The third method builds a column that can carry
 * computed values.
 */
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.Assembleur;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Assembleur
{
    public class AssembleurProjectionPersonnalisee : IAssembleurProjectionPersonnalisee
    {
        public ColonneProjectionPersonnalisee AssemblerProjectionPersonnalisee(IPAColonneProjection colonneProjection)
        {
            return new ColonneProjectionPersonnalisee
            {
                Id = colonneProjection.IdColonneProjection,
                Nom = colonneProjection.Nom,
                Ordre = colonneProjection.Ordre,
                Format = colonneProjection.Format,
                AvecScenario = colonneProjection.AvecScenario,
                RegleAffichage = colonneProjection.RegleAffichage,
                RegleNote = colonneProjection.RegleNote,
                RegleRapport = colonneProjection.RegleRapport,
                LargeurColonneRapport = colonneProjection.LargeurColonneRapport
            };
        }

        public ColonneProjectionPersonnalisee AssemblerProjectionPersonnalisee(IPAProjectionPerso projectionPerso)
        {
            // The attached column must be non-null, because the called overload reads its members
            // directly.
            var colonne = AssemblerProjectionPersonnalisee(projectionPerso.IPA_ColonneProjection);
            // The order stored on the personalised projection replaces the column's own order.
            colonne.Ordre = projectionPerso.Ordre;
            return colonne;
        }

        /// <summary>
        /// Because colonnesCalcul is dynamic, its assignment to Valeurs is checked only at run
        /// time.
        /// </summary>
        public ColonneProjectionPersonnalisee AssemblerColonneProjectionPersonnalisee(dynamic colonnesCalcul, IPAColonneProjection colonne, bool doitRetournerValeurs)
        {
            // Unlike the first overload, this one leaves LargeurColonneRapport at its default
            // value. It also sets Valeurs to null whenever doitRetournerValeurs is false.
            var colonneStandard = new ColonneProjectionPersonnalisee()
            {
                Nom = colonne.Nom,
                Ordre = colonne.Ordre,
                RegleAffichage = colonne.RegleAffichage,
                AvecScenario = colonne.AvecScenario,
                Valeurs = doitRetournerValeurs ? colonnesCalcul : null,
                RegleNote = colonne.RegleNote,
                RegleRapport = colonne.RegleRapport,
                Format = colonne.Format,
                Id = colonne.IdColonneProjection
            };
            return colonneStandard;
        }
    }
}
