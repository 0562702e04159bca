/*
 * A minimal id and name pair; IReseau exposes a sequence of these.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    public interface IDesignationProfessionnelle
    {
        int Id { get; set; }
        string Nom { get; set; }
    }
}
