/*
 * Adds no members; it gives co-benefits their own type.
 */
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class OptionalCoBenefit : OptionalBenefitBase
    {
    }
}
