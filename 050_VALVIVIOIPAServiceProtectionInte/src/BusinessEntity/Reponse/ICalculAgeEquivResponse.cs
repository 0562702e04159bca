/*
 * Equivalent-age result whose age, int-coded sex and smoker status may each be null.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public interface ICalculAgeEquivResponse
    {
        int? Age { get; set; }
        int? Sexe { get; set; }
        bool? StatutFumeur { get; set; }
    }
}
