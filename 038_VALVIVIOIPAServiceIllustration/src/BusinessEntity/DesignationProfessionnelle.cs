/*
 * Id and name pair, listed by Reseau through DesignationsProfessionnelles.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class DesignationProfessionnelle : Interface.BusinessEntity.IDesignationProfessionnelle
    {
        public int Id { get; set; }

        public string Nom { get; set; }
    }
}
