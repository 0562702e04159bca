using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Requete utilisée pour enregistrer une projection personnalisée pour une police.
    /// </summary>
    public class EnregistrerColonnesProjectionRequete
    {
        public int PoliceId { get; set; }
        /// <summary>
        /// Each entry pairs a column id with its display position.
        /// </summary>
        public List<ColonneSauvegardee> ColonnesSauvegardees { get; set; }
    }

    public class ColonneSauvegardee
    {
        public int Id { get; set; }
        /// <summary>
        /// Position of the column in the saved projection.
        /// </summary>
        public int Ordre { get; set; }
    }
}
