/*
 * Read-write shape of one illustration record: an id, a DateEffective, a PaymentMode Frequence,
 * product and platform strings, a protection counter and two flags. SituationFamiliale is nullable
 * but CodeProvince is not, so CodeProvince always holds a value, zero by default.
 */
using FendeVan.Core.Models.Constants;
using System;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    public interface IIllustration
    {
        int Id { get; set; }
        DateTime DateEffective { get; set; }
        PaymentMode Frequence { get; set; }
        bool EstCotationSpeciale { get; set; }
        string PolicyProductCode { get; set; }
        string Plateforme { get; set; }
        int CompteurProtections { get; set; }
        int? SituationFamiliale { get; set; }
        int CodeProvince { get; set; }
        bool AppliquerRabais { get; set; }
    }
}
