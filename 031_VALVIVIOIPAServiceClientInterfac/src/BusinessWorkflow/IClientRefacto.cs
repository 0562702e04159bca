using System;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow
{
    /// <summary>
    /// Interface des services pour les opérations sur le clients
    /// Cette interface contient les méthodes retravaillés en utilisant l'architecture AutoMapper + Workflow + NoSql
    /// </summary>
    public interface IClientRefacto
    {

        #region Méthodes de statuts assurés

        /// <summary>
        /// Ajuster le statut de fumeur des assurés concernés par rapport à une liste de date de référence.
        /// </summary>
        /// <param name="assureId">id unique d'un client pour mettre à jour son statut.</param>
        /// <param name="dateNaissance">date de naissance qui nous informe sur l'age du client.</param>
        void AjusterStatutClientSelonAge(int? assureId, DateTime? dateNaissance);

        #endregion
    }
}
