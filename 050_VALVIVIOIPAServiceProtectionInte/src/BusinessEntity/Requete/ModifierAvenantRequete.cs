/*
 * Names the rider by coverage id, the field to change and its new value as text.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ModifierAvenantRequete
    {
        public int CoverageId { get; set; }

        public string ChampModifie { get; set; }

        public string Valeur { get; set; }
    }
}
