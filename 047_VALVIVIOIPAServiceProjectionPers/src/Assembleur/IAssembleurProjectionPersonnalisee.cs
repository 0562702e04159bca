/*
 * Declares how a ColonneProjectionPersonnalisee is built: from an IPAColonneProjection, from an
 * IPAProjectionPerso, or from computed column values.
 */
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.Assembleur
{
    public interface IAssembleurProjectionPersonnalisee
    {
        ColonneProjectionPersonnalisee AssemblerProjectionPersonnalisee(IPAColonneProjection colonneProjection);
        ColonneProjectionPersonnalisee AssemblerProjectionPersonnalisee(IPAProjectionPerso projectionPerso);
        /// <summary>
        /// The calculated values arrive as an untyped object, and doitRetournerValeurs tells the
        /// assembler whether to return them.
        /// </summary>
        ColonneProjectionPersonnalisee AssemblerColonneProjectionPersonnalisee(object colonnesCalcul, IPAColonneProjection colonne, bool doitRetournerValeurs);
    }
}
