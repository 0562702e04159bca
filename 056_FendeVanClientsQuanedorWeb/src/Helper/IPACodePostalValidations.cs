/*
 * Checks, as a data-annotation attribute on a postal-code property, that the code's first letter
 * belongs to the province held in a sibling property named in the constructor. IsValid reads that
 * sibling through reflection on each call and looks up the allowed letters in a table rebuilt per
 * call.
 */
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Web.Helper
{
    /// <summary>
    /// Validation d'un code postal par rapport à une province selon les spécifications Postes canada
    /// </summary>
    public class IPACodePostalValidations : ValidationAttribute
    {
        private string _NomAttributProvince { get; set; }

        /// <summary>
        /// Maps each province to the letters its postal codes may start with, and NU and NT share
        /// 'X'. A province missing from this table makes the lookup in IsValid throw
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<ProvinceAbrg, char[]> AssociationProvinceCodePostal()
        {
            return new Dictionary<ProvinceAbrg, char[]>
            {
                {ProvinceAbrg.NL, new char[]{ 'A' } },
                {ProvinceAbrg.NS, new char[]{ 'B' } },
                {ProvinceAbrg.PE, new char[]{ 'C' } },
                {ProvinceAbrg.NB, new char[]{ 'E' } },
                {ProvinceAbrg.QC, new char[]{ 'G','H','J' } },
                {ProvinceAbrg.ON, new char[]{ 'K','L','M','N','O','P' } },
                {ProvinceAbrg.MB, new char[]{ 'R' } },
                {ProvinceAbrg.SK, new char[]{ 'S' } },
                {ProvinceAbrg.AB, new char[]{ 'T' } },
                {ProvinceAbrg.BC, new char[]{ 'V' } },
                {ProvinceAbrg.NU, new char[]{ 'X' } },
                {ProvinceAbrg.NT, new char[]{ 'X' } },
                {ProvinceAbrg.YT, new char[]{ 'Y' } }
            };
        }

        /// <summary>
        /// Constructeur de la validation permettant d'initialiser le nom de l'attribut province
        /// </summary>
        /// <param name="NomAttributProvince"></param>
        public IPACodePostalValidations(string NomAttributProvince)
        {
            this._NomAttributProvince = NomAttributProvince;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var infos = validationContext.ObjectType.GetProperty(this._NomAttributProvince);
            // A null postal code passes, and the province property is consulted only when a code
            // is present. A present code with a null province fails.
            if (value != null)
            {
                if (infos.GetValue(validationContext.ObjectInstance) != null)
                {
                    var abrgProvince = (int)infos.GetValue(validationContext.ObjectInstance);
                    var codePostal = ((string)value).ToUpperInvariant();
                    // For province QC and code "h1a", the uppercased "H1A" starts with 'H', which
                    // is in {G,H,J}, so it passes. An empty string fails before codePostal[0] is
                    // read.
                    if (string.IsNullOrEmpty(codePostal) || !AssociationProvinceCodePostal()[(ProvinceAbrg)abrgProvince].Contains(codePostal[0]))
                    {
                        return new ValidationResult("");
                    }
                }
                else
                {
                    return new ValidationResult("");
                }
            }

            return ValidationResult.Success;
        }
    }
}
