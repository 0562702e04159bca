/*
 * Declares an empty implementation of the IProduit assembler contract; it adds no fields or
 * methods of its own.
 */
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.Assembleur;
using IProduit = VALVIVIO.IPA.Service.Produit.Interface.Assembleur.IProduit;

namespace VALVIVIO.IPA.Service.Produit.Assembleur
{
    public class Produit : IProduit
    {
    }
}
