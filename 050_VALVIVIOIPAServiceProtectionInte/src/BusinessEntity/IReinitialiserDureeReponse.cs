/*
 * Response holding one nullable int duration, so callers must handle null.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity
{
    public interface IReinitialiserDureeReponse
    {
        int? Duree { get; set; }
    }
}
