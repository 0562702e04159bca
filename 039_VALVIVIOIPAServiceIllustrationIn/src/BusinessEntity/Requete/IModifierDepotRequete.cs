
/*
 * One-field edit: FieldName is a string and FieldValue an object, so this contract does not fix
 * the value's type.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public interface IModifierDepotRequete
    {
        string ConnectionId { get; set; }

        int EpargneId { get; set; }

        int PoliceId { get; set; }

        string FieldName { get; set; }

        object FieldValue { get; set; }
    }
}
