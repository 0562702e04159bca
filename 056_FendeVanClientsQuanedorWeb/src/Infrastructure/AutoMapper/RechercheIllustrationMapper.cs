/*
 * Registers one AutoMapper map that turns an illustration search result into the view model for
 * the search list. Most members are copied directly. The map also chooses whose name to show as
 * the policyholder and formats names as "last, first" through FormatterNom. It looks up a
 * localized product category label in the resource file, using the product code as the key.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries;
using FendeVan.Clients.Quanedor.Web.Models;
using System;
using UIProperties = FendeVan.Clients.Quanedor.Web.Properties;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public static class RechercheIllustrationMapper
    {
        public static void Configure()
        {
            CreateMapSearchPortfolioInfoRechercheIllustrationViewModel();
        }

        /// <summary>
        /// Mapper pour la recherche d'un search portfolio dans le temps (One Shot)
        /// </summary>
        private static void CreateMapSearchPortfolioInfoRechercheIllustrationViewModel()
        {
            // NomPreneur takes the first usable name: the company name if it has non-blank text,
            // then the first policyholder if that last name is non-blank, otherwise the first
            // insured person. For example, an empty company name and policyholder last name
            // "Martin" give "Martin, <first name>". CategorieProduit is null when no resource
            // string matches the code.
            AutoMapperConfiguration.Store.CreateMap<RechercherIllustrationsInfo, RechercheIllustrationViewModel>()
                .ForMember(dest => dest.IdIllustration, m => m.MapFrom(src => src.PortfolioId))
                .ForMember(dest => dest.NomIllustration, m => m.MapFrom(src => src.Description))
                .ForMember(
                    dest => dest.NomPreneur,
                    m => m.MapFrom(src => !string.IsNullOrWhiteSpace(src.RaisonSocialeNom)
                        ? src.RaisonSocialeNom
                        : !string.IsNullOrWhiteSpace(src.PremierPreneurLastName)
                            ? FormatterNom(src.PremierPreneurFirstName, src.PremierPreneurLastName)
                            : FormatterNom(src.PremierAssureFirstName, src.PremierAssureLastName)))
                .ForMember(dest => dest.Date, m => m.MapFrom(src => src.ModifiedDate))
                .ForMember(dest => dest.EstCotationSpeciale, m => m.MapFrom(src => src.EstCotationSpeciale))
                .ForMember(dest => dest.CategorieProduit, m => m.MapFrom(src => UIProperties.Labels.ResourceManager.GetString(src.PolicyProductCode)))
                .ForMember(dest => dest.NomRepresentant, m => m.MapFrom(src =>
                    FormatterNom(src.RepresentantFirstName, src.RepresentantLastName)));
        }

        /// <summary>
        /// Formate le nom en enlevant les eventuels espace au bout qui nuiraient au format sortant
        /// </summary>
        /// <param name="prenom">Prenom</param>
        /// <param name="nom">Nom</param>
        /// <returns>Saisie pret a l'emploi</returns>
        private static string FormatterNom(string prenom, string nom)
        {
            // Returns an empty string, never null, when the last name is null or empty, and a
            // first name on its own is dropped. Only trailing spaces are removed. For example,
            // ("Luc ", "Martin ") gives "Martin, Luc", while ("Luc", null) gives "".
            string nomFormatte = string.Empty;
            bool prenomVide = string.IsNullOrEmpty(prenom);
            bool nomVide = string.IsNullOrEmpty(nom);
            if (!prenomVide && !nomVide)
            {
                nomFormatte = nom.TrimEnd() + ", " + prenom.TrimEnd();
            }
            else if (!nomVide)
            {
                nomFormatte = nom.TrimEnd();
            }
            return nomFormatte;
        }
    }
}
